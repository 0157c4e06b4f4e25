/*
 * Provides a settings form that reads the start balance and the backup retention choice from
 * setUpTable in Millionaire.dtz, writes them back on save along with an optional password change
 * in companyInformation, and can clear data tables across five database files. The constructor
 * points the one shared connection at Millionaire.dtz, either beside the executable or in
 * millionaireMain.is_dbFolder. Loading, saving and resetting open that connection only when it is
 * closed, then close it after their statements. A new OleDbCommand is created and disposed for
 * each statement. After a reset, each file is compacted into a temporary copy that replaces it.
 * Then the parent form's setBackUpExit runs and restartEvent is raised.
 */
namespace millionaireMain
{
	using System;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using System.Drawing;
	using JRO;

	public class FormFileSetUp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private bool ib_retrieve;
		/// <summary>
		/// Read by labelSave_Click, together with ib_iconSelected, to decide whether the parent
		/// form's toolbar is rebuilt; loadData sets it back to false.
		/// </summary>
		private bool ib_toolbarChanged;
		private bool ib_iconSelected;
		private int ii_iconSelected;

        /// <summary>
        /// Raised with null EventArgs only at the end of labelReset_Click, after setBackUpExit on
        /// the parent; when nothing is attached, the null check skips it.
        /// </summary>
        public event System.EventHandler restartEvent; // 자료 초기화 완료 후 프로그램 새로 시작하기 위한 이벤트변수

		private System.Collections.ArrayList ial_icons = new System.Collections.ArrayList();

		private System.Windows.Forms.Label ilabel_this = new System.Windows.Forms.Label();
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxPassNow;
		private System.Windows.Forms.TextBox textBoxPassNew;
		private System.Windows.Forms.TextBox textBoxPassCheck;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.ImageList imageList1;

		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label labelReset;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox comboBoxBackUpRange;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textBoxStartMoney;

		private System.ComponentModel.IContainer components;

		public FormFileSetUp()
		{
			this.InitializeComponent();
			string as_path = System.Windows.Forms.Application.StartupPath;
			// The literal folder name works as a marker: when is_dbFolder equals it, the database
			// file is taken from the startup folder, and otherwise is_dbFolder is used as the
			// directory holding Millionaire.dtz.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""  + as_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""  + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormFileSetUp));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelClose = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.labelReset = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPassCheck = new System.Windows.Forms.TextBox();
			this.textBoxPassNew = new System.Windows.Forms.TextBox();
			this.textBoxPassNow = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.comboBoxBackUpRange = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.textBoxStartMoney = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelClose);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(284, 8);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(76, 20);
			this.labelClose.TabIndex = 130;
			this.labelClose.Text = "취  소";
			this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(362, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저  장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.groupBox4);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox5);
			this.panel1.Controls.Add(this.groupBox6);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 628);
			this.panel1.TabIndex = 136;
			this.groupBox4.Controls.Add(this.label13);
			this.groupBox4.Controls.Add(this.labelReset);
			this.groupBox4.Location = new System.Drawing.Point(37, 395);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(401, 72);
			this.groupBox4.TabIndex = 21;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = " 자료 초기화";
			this.label13.Location = new System.Drawing.Point(13, 34);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(295, 23);
			this.label13.TabIndex = 0;
			this.label13.Text = "저장된 자료를 모두 초기화합니다. (인사/급여 제외)";
			this.labelReset.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelReset.Image = ((System.Drawing.Image)(resources.GetObject("labelReset.Image")));
			this.labelReset.Location = new System.Drawing.Point(313, 30);
			this.labelReset.Name = "labelReset";
			this.labelReset.Size = new System.Drawing.Size(76, 20);
			this.labelReset.TabIndex = 130;
			this.labelReset.Text = "초 기 화";
			this.labelReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelReset.Click += new System.EventHandler(this.labelReset_Click);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.textBoxPassCheck);
			this.groupBox2.Controls.Add(this.textBoxPassNew);
			this.groupBox2.Controls.Add(this.textBoxPassNow);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Location = new System.Drawing.Point(37, 222);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(401, 153);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " 비밀번호 변경 ";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			this.label2.Location = new System.Drawing.Point(116, 126);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(279, 17);
			this.label2.TabIndex = 18;
			this.label2.Text = "(비밀번호는 영문 또는 숫자로만 구성해주십시오)";
			this.label1.Location = new System.Drawing.Point(13, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 14);
			this.label1.TabIndex = 17;
			this.label1.Text = "obsatec 간편장부 실행 시 비밀 번호를 정정합니다.";
			this.textBoxPassCheck.Location = new System.Drawing.Point(118, 97);
			this.textBoxPassCheck.Name = "textBoxPassCheck";
			this.textBoxPassCheck.PasswordChar = '*';
			this.textBoxPassCheck.Size = new System.Drawing.Size(268, 21);
			this.textBoxPassCheck.TabIndex = 41;
			this.textBoxPassCheck.Text = "";
			this.textBoxPassNew.Location = new System.Drawing.Point(118, 74);
			this.textBoxPassNew.Name = "textBoxPassNew";
			this.textBoxPassNew.PasswordChar = '*';
			this.textBoxPassNew.Size = new System.Drawing.Size(268, 21);
			this.textBoxPassNew.TabIndex = 40;
			this.textBoxPassNew.Text = "";
			this.textBoxPassNow.Location = new System.Drawing.Point(118, 51);
			this.textBoxPassNow.Name = "textBoxPassNow";
			this.textBoxPassNow.PasswordChar = '*';
			this.textBoxPassNow.Size = new System.Drawing.Size(268, 21);
			this.textBoxPassNow.TabIndex = 39;
			this.textBoxPassNow.Text = "";
			this.label9.Location = new System.Drawing.Point(13, 101);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(99, 13);
			this.label9.TabIndex = 13;
			this.label9.Text = "새 비밀번호 확인";
			this.label8.Location = new System.Drawing.Point(13, 79);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(99, 13);
			this.label8.TabIndex = 12;
			this.label8.Text = "새     비 밀 번 호";
			this.label7.Location = new System.Drawing.Point(13, 55);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(99, 13);
			this.label7.TabIndex = 11;
			this.label7.Text = "현 재 비 밀 번 호";
			this.groupBox5.Controls.Add(this.comboBoxBackUpRange);
			this.groupBox5.Controls.Add(this.label14);
			this.groupBox5.Location = new System.Drawing.Point(37, 120);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(401, 83);
			this.groupBox5.TabIndex = 22;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = " 백업 자료 보관 기간";
			this.comboBoxBackUpRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBackUpRange.Items.AddRange(new object[] {
																	 "1 개월",
																	 "2 개월",
																	 "3 개월",
																	 "4 개월",
																	 "5 개월",
																	 "6 개월",
																	 "7 개월",
																	 "8 개월",
																	 "9 개월",
																	 "10 개월",
																	 "11 개월",
																	 "1 년",
																	 "2 년",
																	 "3 년",
																	 "4 년",
																	 "5 년",
																	 "영구보관"});
			this.comboBoxBackUpRange.Location = new System.Drawing.Point(16, 28);
			this.comboBoxBackUpRange.MaxDropDownItems = 12;
			this.comboBoxBackUpRange.Name = "comboBoxBackUpRange";
			this.comboBoxBackUpRange.Size = new System.Drawing.Size(92, 20);
			this.comboBoxBackUpRange.TabIndex = 42;
			this.label14.Location = new System.Drawing.Point(116, 29);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(271, 39);
			this.label14.TabIndex = 131;
			this.label14.Text = "하드 디스크에 일자별로 자동 백업된 파일들의 보관 기간을 설정합니다.  기간이 경과된 파일은 자동 삭제됩니다.";
			this.groupBox6.Controls.Add(this.textBoxStartMoney);
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.Location = new System.Drawing.Point(37, 33);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(401, 69);
			this.groupBox6.TabIndex = 132;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = " 최초 잔액 설정";
			this.textBoxStartMoney.Location = new System.Drawing.Point(16, 32);
			this.textBoxStartMoney.Name = "textBoxStartMoney";
			this.textBoxStartMoney.Size = new System.Drawing.Size(92, 21);
			this.textBoxStartMoney.TabIndex = 132;
			this.textBoxStartMoney.Text = "0";
			this.textBoxStartMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxStartMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxStartMoney_KeyPress);
			this.textBoxStartMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxStartMoney_KeyUp);
			this.label18.Location = new System.Drawing.Point(116, 34);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(271, 23);
			this.label18.TabIndex = 131;
			this.label18.Text = "간편장부 시작시의 잔액을 설정합니다.";
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.ClientSize = new System.Drawing.Size(992, 664);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormFileSetUp";
			this.ShowInTaskbar = false;
			this.Text = "자료 파일 환경 설정";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormFileSetUp_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// Fills the controls from the database before the form is first shown.
			loadData();
		}

		/// <summary>
		/// Copies stored settings into the controls; if setUpTable has several rows the last one
		/// read wins, and if it has none the controls keep their designer defaults (no selection
		/// and "0").
		/// </summary>
		private void loadData()
		{
			string		ls_sql="";
			string		ls_zero;

			// Marks that controls are being filled from the database; cleared again once the
			// reader is closed.
			ib_retrieve=true;

			// The same connection object is reused by load, save and reset, so it is opened only
			// if a previous step left it closed.
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)  // 5.2에서 변경함(ADO.NET 2.0 version)
			{
				oleDbConnection1.Open();
			}
			ls_sql =  " select ";
			ls_sql += "\t\tuseCopy, copy1, copy2, copy3, copy4, copy5, copy6, copy7, copy8, dCompany, dMemo, dReceipt, backUpRange, ";
			ls_sql += "\t\tnoteListType, noteRemainType, useFloatInAmount, setStartMoney, inputAutoI, inputAutoITax ";
			ls_sql += " from ";
			ls_sql += "\t\tsetUpTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			while(reader.Read())
			{
				// Ordinals follow the select list: 12 is backUpRange and 16 is setStartMoney, so
				// adding or reordering columns in the query shifts them. The stored value is the
				// combo index, 0 for one month through 16 for the last item; a value outside 0..16
				// makes SelectedIndex throw.
				comboBoxBackUpRange.SelectedIndex   	= reader.GetInt32(12);

				// The "n" format adds group separators and, in the usual cultures, a separator
				// plus two decimals, so cutting the last three characters turns 1234567 into
				// "1,234,567.00" and then "1,234,567", matching what the KeyUp handler produces.
				ls_zero = reader.GetInt32(16).ToString("n");
				ls_zero = ls_zero.Substring(0, ls_zero.Length - 3);
				textBoxStartMoney.Text = ls_zero;
			}
			reader.Close();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)
			oleDbConnection1.Close();

			ib_retrieve=false;
			ib_toolbarChanged=false;

			FormFileSetUp_Activated(this, null);
		}

		/// <summary>
		/// Validates an optional password change, then stores the start amount and backup range.
		/// The password branch runs only when the current-password box has text; with it empty, any
		/// text in the new or confirm box stops the save with a warning.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string		ls_sql="";

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) // 5.2에서 변경함(ADO.NET 2.0 version)
            {
				oleDbConnection1.Open();
			}
		
			if(textBoxPassNow.Text != "")
			{
				// Checked before the empty test, so a mismatch is reported first; the match is
				// exact, while the empty test trims, e.g. "  " in both boxes passes here but is
				// rejected below.
				if(textBoxPassCheck.Text != textBoxPassNew.Text)
				{
					MessageBox.Show("새 비밀번호와 새 비밀번호 확인이 다릅니다.\r\n\r\n새로운 비밀번호 입력시 오타가 없었는지 확인 후 저장해주십시오." ,"obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					oleDbConnection1.Close();
					return ;
				}

				if(textBoxPassNew.Text.Trim().Length == 0)
				{
					MessageBox.Show("새 비밀번호를 입력 후 저장해주십시오." ,"obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					oleDbConnection1.Close();
					return ;
				}

				ls_sql =  " select ";
				ls_sql += "\t\tcm_password ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tcompanyInformation ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				// ExecuteScalar returns the first column of the first row, and it is compared as a
				// string with exactly what was typed.
				if(oleDbCommand1.ExecuteScalar().ToString() != textBoxPassNow.Text)
				{
					MessageBox.Show("현재 비밀 번호가 틀립니다.\r\n\r\n현재 비밀 번호를 확인 후 다시 저장해주십시오." ,"obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)
					oleDbConnection1.Close();
					return ;
				}
				this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)
						

				// With no where clause, every row of companyInformation receives the new password.
				// OleDb binds parameters by position, so the single added parameter fills the
				// single placeholder whatever name it is given.
				ls_sql =  " update ";
				ls_sql += "\t\tcompanyInformation ";
				ls_sql += "\tset ";
				ls_sql += "\t\tcm_password = @cm_password ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@cmn_password", textBoxPassNew.Text);
				oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)
			}
			else
			{
				if(textBoxPassNew.Text.Trim().Length != 0 || textBoxPassCheck.Text.Trim().Length != 0)
				{
					MessageBox.Show("비밀 번호를 바꾸시려면 현재 비밀번호를 입력 후 저장해주십시오." ,"obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					oleDbConnection1.Close();
					return ;
				}
			}

			// The password update has already been committed at this point, so a failure in this
			// statement leaves the password changed while the other settings are not saved.
			// backUpRange is written as the combo index, matching how loadData reads it back.
			ls_sql =  " update ";
			ls_sql += "\t\tsetUpTable ";
			ls_sql += " set ";
			ls_sql += "\t\tsetStartMoney = ?, ";
			ls_sql += "\t\tbackUpRange = " + comboBoxBackUpRange.SelectedIndex.ToString();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// Group separators from the display format are stripped, e.g. "1,234,567" is sent as
			// the string "1234567"; text Jet cannot convert raises an exception that is handled
			// below.
			oleDbCommand1.Parameters.Add("@setStartMoney", textBoxStartMoney.Text.Replace(",", "").Trim());
			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message ,"obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// The finally block still disposes the command and closes the connection, but the
				// toolbar refresh and the success message are skipped.
				return ;
			}
			finally
			{
				this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

				oleDbConnection1.Close();
			}

			if(ib_toolbarChanged == true || ib_iconSelected == true)
			{
				// The cast requires the parent form to be a millionaireMain instance.
				millionaireMain mainForm = (millionaireMain)this.ParentForm;
				mainForm.makeToolBar();
			}

			MessageBox.Show("환경 설정을 저장하였습니다." ,"obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void radioButtonCopyYes_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FormFileSetUp_Activated(object sender, System.EventArgs e)
		{

		}

		private void radioButtonCopyNo_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Asks twice, then empties the listed tables in Millionaire.dtz, conduct.dtz,
		/// orderOutput.dtz, taxAccount.dtz and tradeAndEstimate.dtz in that order. No transaction
		/// is used, so each delete is committed as it runs.
		/// </summary>
		private void labelReset_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("초기화하시겠습니까 ?\r\n\r\n초기화를 하시면 모든 자료 파일이 삭제됩니다." ,"obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return ;
			}

			if(MessageBox.Show("초기화를 하시면 모든 자료 파일이 삭제됩니다.\r\n\r\n\r\n정말로 초기화하시겠습니까 ?" ,"obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return ;
			}
			string		ls_sql="";
			string			ls_path1;

			ls_path1 = System.Windows.Forms.Application.StartupPath;

			// ConnectionString can only be changed while the connection is closed, which is why
			// each file's block ends with Close before the next assignment.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""  + ls_path1 + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) // 5.2에서 변경함(ADO.NET 2.0 version)
			{
				oleDbConnection1.Open();
			}
			ls_sql = " delete from autoNoteHistory ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from bankHistory ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from bankTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from budgetManager ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from clientTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from customerTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from noteData ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from prManager ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from projectManager ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from reportMonthMemoTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from reportYearMemoTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from stockASTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from stockInTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from stockOutTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from stockRegisterTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from stockTypeCodeTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from wareHouseTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from notPaidDetailTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			// setUpTable keeps its row, so the start amount and backup range survive the reset;
			// only dProject goes back to 0.
			ls_sql = " update setUpTable set dProject = 0 ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)
			
			oleDbConnection1.Close();

			// Switches to conduct.dtz; the same folder rule as for Millionaire.dtz applies to
			// every file below.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""  + ls_path1 + "\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) // 5.2에서 변경함(ADO.NET 2.0 version)
			{
				oleDbConnection1.Open();
			}
			ls_sql = " delete from calendarNoteMemoTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from marketResearch ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)


			ls_sql = " delete from workIndication ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			oleDbConnection1.Close();

			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""  + ls_path1 + "\\orderOutput.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\orderOutput.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) // 5.2에서 변경함(ADO.NET 2.0 version)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " delete from orderOutputTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			oleDbConnection1.Close();

			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""  + ls_path1 + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) // 5.2에서 변경함(ADO.NET 2.0 version)
			{
				oleDbConnection1.Open();
			}
			ls_sql = " delete from paymentTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from taxAccountGetTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from taxAccountTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)
			
			oleDbConnection1.Close();

			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""  + ls_path1 + "\\tradeAndEstimate.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\tradeAndEstimate.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) // 5.2에서 변경함(ADO.NET 2.0 version)
			{
				oleDbConnection1.Open();
			}
			ls_sql = " delete from estimateDetailTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from estimateTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from tradeSpecificationTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)

			ls_sql = " delete from detailTradeSpecificationTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose(); // ADO.NET 2.0 Version(2008.12.01 추가)
			
			oleDbConnection1.Close();

			// 자료 파일 압축
			string		ls_path;

			// 자료 파일 압축 시작
			FormOptimizeGuide lfrm_guide = new FormOptimizeGuide();
			// Refresh paints the guide form right away, since the compaction below runs on the UI
			// thread and blocks message processing.
			lfrm_guide.Show();
			lfrm_guide.Refresh();
			// The compaction paths are built from the startup folder only.
			ls_path = System.Windows.Forms.Application.StartupPath;

			try
			{
				// Files are compacted one after another; if one throws, the files after it are not
				// compacted.
				manageMDBFiles(ls_path + "\\" + "Millionaire.dtz",       ls_path + "\\" + "Millionaire_backup.dtz");
				manageMDBFiles(ls_path + "\\" + "conduct.dtz",           ls_path + "\\" + "conduct_backup.dtz");
				manageMDBFiles(ls_path + "\\" + "orderOutput.dtz",       ls_path + "\\" + "orderOutput_backup.dtz");
				manageMDBFiles(ls_path + "\\" + "taxAccount.dtz",        ls_path + "\\" + "taxAccount_backup.dtz");
				manageMDBFiles(ls_path + "\\" + "tradeAndEstimate.dtz",  ls_path + "\\" + "tradeAndEstimate_backup.dtz");
			}
			catch(Exception ee)
			{
				// The exception is caught without being shown, so the guide still closes and the
				// restart still goes ahead.
				string		ls_title;

				ls_title = ee.Message;
			}
			// 자료 파일 압축 끝
			lfrm_guide.Close();

			MessageBox.Show("모든 자료를 초기화하였습니다.\r\n\r\nobsatec 간편장부를 새로 실행합니다." ,"obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			millionaireMain mainForm = (millionaireMain)this.ParentForm;
			// Runs on the parent before restartEvent is raised, so subscribers see the state it
			// leaves behind.
			mainForm.setBackUpExit();

			if(restartEvent != null)
			{
				restartEvent(this, null);
			}
		}

        /// <summary>
        /// JRO's CompactDatabase writes the compacted copy to as_backup and does not overwrite an
        /// existing file, hence the earlier delete. The copy then overwrites the original and the
        /// temporary file is removed, so on success only as_mdbFile remains.
        /// </summary>
        private void manageMDBFiles(string as_mdbFile, string as_backup)
        {
            JetEngineClass jetEngineClass = new JetEngineClass();
            if (System.IO.File.Exists(as_backup)) 
            { 
                System.IO.File.Delete(as_backup);                                                                                                                                      
            } 

            jetEngineClass.CompactDatabase("Provider=Microsoft.jet.OLEDB.4.0;Data Source=" + as_mdbFile +";User ID=Admin;Jet OLEDB:DataBase Password="+ "DB_PASSWORD", "Provider=Microsoft.jet.OLEDB.4.0;Data Source=" + as_backup +";User ID=Admin;Jet OLEDB:DataBase Password="+ "DB_PASSWORD");

            System.IO.File.Copy(as_backup, as_mdbFile, true); // 파일복사해 오기
            System.IO.File.Delete(as_backup); // 파일삭제하기
        }		

		private void textBoxStartMoney_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		
		}

		/// <summary>
		/// Reformats the start amount with group separators after each key and keeps the caret near
		/// where the user was typing.
		/// </summary>
		private void textBoxStartMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Typing a minus after the default "0" yields "0-", and typing it before yields "-0";
			// both become a lone "-" so the user can go on with digits.
			if(textBoxStartMoney.Text == "0-")
			{
				textBoxStartMoney.Text = "-";
			}
			
			if(textBoxStartMoney.Text == "-0")
			{
				textBoxStartMoney.Text = "-";
			}
						
			// A lone "-" cannot be parsed, so it is left as is with the caret after it, and the
			// method returns before formatting.
			if(textBoxStartMoney.Text == "-")
			{
				textBoxStartMoney.SelectionStart = 1;
				
				return ;
			}

			int iSelectionStart;
			int iColumnText;

			try
			{
				int iNumber = 0;
				try
				{
					// Text that is not a valid Int32, including values above 2147483647, becomes 0
					// here.
					iNumber = Convert.ToInt32(textBoxStartMoney.Text.Replace(",", ""));
				}
				catch(Exception ee)
				{
					string sz_title = ee.Message;
					iNumber = 0;
				}

				iSelectionStart = textBoxStartMoney.SelectionStart;

				iColumnText = textBoxStartMoney.Text.Length;

				// "#,###" prints nothing for 0, so a cleared or unparsable box ends up empty and
				// is reset to "0" at the end.
				textBoxStartMoney.Text = String.Format("{0:#,###}",iNumber);

				// When formatting adds a separator, the caret moves one place right, e.g. "9999"
				// (4 characters) becomes "9,999" (5) and a caret at 4 moves to 5; with "1,2345"
				// becoming "12,345" the length stays 6 and the caret stays put.
				if(iColumnText < textBoxStartMoney.Text.Length)
				{
					iSelectionStart++;
				}
	
				textBoxStartMoney.SelectionStart = iSelectionStart;
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message);
			}

			if(textBoxStartMoney.Text.Trim() == "")
			{
				textBoxStartMoney.Text = "0";
			}
		}

        private void label21_Click(object sender, EventArgs e)
        {

        }
	} // class
} // namespace
