/*
 * Inserts one client row into clientTable of the Jet database located through
 * millionaireMain.is_dbFolder. The constructor builds the connection string and preselects the
 * first client type. Save rejects a blank or already-used name, inserts the row, sets ib_saved and
 * closes the form. The caller reads checkSaved after the form closes to decide whether to reload
 * its client list. The close button only dismisses the form through DialogResult.Cancel, which
 * leaves ib_saved false.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// 거래처 추가 : 전표 입력/간편 입력 화면에서 새 거래처를 바로 등록한다.
	/// 저장하면 checkSaved() 가 true 가 되어, 부른 화면이 거래처 목록을 새로 읽는다.
	/// </summary>
	public class FormQuickClientRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxClientName;
		private System.Windows.Forms.TextBox textBoxClientSn;
		private System.Windows.Forms.TextBox textBoxRepresent;
		private System.Windows.Forms.TextBox textBoxTel;
		private System.Windows.Forms.ComboBox comboBoxClientType;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonClose;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set only after a successful insert and read through checkSaved.
		/// </summary>
		private bool ib_saved = false;
		private System.ComponentModel.Container components = null;

		public FormQuickClientRegister()
		{
			InitializeComponent();

			string ls_path = Application.StartupPath;
			// When is_dbFolder holds the literal default-folder label, the database file is taken
			// from the executable's folder; otherwise is_dbFolder itself is used as the folder
			// path.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			// Index 0 maps to the shared type ' ' in buttonSave_Click, so a new client defaults to
			// both sales and purchase; the DropDownList style keeps the index within 0 to 2.
			comboBoxClientType.SelectedIndex = 0;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxClientName = new System.Windows.Forms.TextBox();
			this.textBoxClientSn = new System.Windows.Forms.TextBox();
			this.textBoxRepresent = new System.Windows.Forms.TextBox();
			this.textBoxTel = new System.Windows.Forms.TextBox();
			this.comboBoxClientType = new System.Windows.Forms.ComboBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "거  래  처 :";
			// 
			// textBoxClientName
			// 
			this.textBoxClientName.Location = new System.Drawing.Point(100, 16);
			this.textBoxClientName.Name = "textBoxClientName";
			this.textBoxClientName.Size = new System.Drawing.Size(180, 21);
			this.textBoxClientName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "사업자 번호 :";
			// 
			// textBoxClientSn
			// 
			this.textBoxClientSn.Location = new System.Drawing.Point(100, 45);
			this.textBoxClientSn.Name = "textBoxClientSn";
			this.textBoxClientSn.Size = new System.Drawing.Size(180, 21);
			this.textBoxClientSn.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 77);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 15);
			this.label3.TabIndex = 4;
			this.label3.Text = "대  표  자 :";
			// 
			// textBoxRepresent
			// 
			this.textBoxRepresent.Location = new System.Drawing.Point(100, 74);
			this.textBoxRepresent.Name = "textBoxRepresent";
			this.textBoxRepresent.Size = new System.Drawing.Size(180, 21);
			this.textBoxRepresent.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 106);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 15);
			this.label4.TabIndex = 6;
			this.label4.Text = "전화 번호 :";
			// 
			// textBoxTel
			// 
			this.textBoxTel.Location = new System.Drawing.Point(100, 103);
			this.textBoxTel.Name = "textBoxTel";
			this.textBoxTel.Size = new System.Drawing.Size(180, 21);
			this.textBoxTel.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 135);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 15);
			this.label5.TabIndex = 8;
			this.label5.Text = "구       분 :";
			// 
			// comboBoxClientType
			// 
			this.comboBoxClientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClientType.Items.AddRange(new object[] {
																   "매출/매입 공통",
																   "매출처",
																   "매입처"});
			this.comboBoxClientType.Location = new System.Drawing.Point(100, 132);
			this.comboBoxClientType.Name = "comboBoxClientType";
			this.comboBoxClientType.Size = new System.Drawing.Size(180, 20);
			this.comboBoxClientType.TabIndex = 9;
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(124, 168);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 10;
			this.buttonSave.Text = "저 장";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(205, 168);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 11;
			this.buttonClose.Text = "닫 기";
			// 
			// FormQuickClientRegister
			// 
			this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(300, 206);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.comboBoxClientType);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBoxTel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxRepresent);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxClientSn);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxClientName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormQuickClientRegister";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "거래처 추가";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 거래처명이 있고 같은 이름의 거래처가 없을 때 clientTable 에 추가한다.
		/// 구분 (clientType) 은 ' ' 공통, '매출', '매입' : 계정별 거래처 보기가 이 값으로 거른다.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";
			// Indexed by comboBoxClientType.SelectedIndex, so this order must match the combo
			// items: 0 common, 1 sales, 2 purchase. For example, choosing the third item stores
			// '매입'.
			string[] ls_types = { " ", "매출", "매입" };
			int li_cnt = 0;

			// A name made only of spaces is rejected, because both the duplicate check and the
			// stored value use the trimmed text.
			if(textBoxClientName.Text.Trim() == "")
			{
				MessageBox.Show("거래처명을 입력해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxClientName.Focus();
				return;
			}

			oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += "	from ";
			ls_sql += "		clientTable ";
			ls_sql += " where ";
			ls_sql += "		clientName = @clientName ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@clientName", textBoxClientName.Text.Trim());
			li_cnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			// Any exact match on the trimmed name stops the save. The connection is closed here
			// because this early return skips the close after the insert.
			if(li_cnt > 0)
			{
				oleDbConnection1.Close();
				MessageBox.Show("같은 이름의 거래처가 이미 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxClientName.Focus();
				return;
			}

			ls_sql = " insert into clientTable ";
			ls_sql += "		(clientName, clientSn, cRepresent, tel1, clientType) ";
			ls_sql += "	values ";
			ls_sql += "		(@clientName, @clientSn, @cRepresent, @tel1, @clientType) ";

			// 빈 칸은 다른 화면들처럼 공백 하나로 저장한다.
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@clientName", textBoxClientName.Text.Trim());
			oleDbCommand1.Parameters.Add("@clientSn", textBoxClientSn.Text.Trim() == "" ? " " : textBoxClientSn.Text.Trim());
			oleDbCommand1.Parameters.Add("@cRepresent", textBoxRepresent.Text.Trim() == "" ? " " : textBoxRepresent.Text.Trim());
			oleDbCommand1.Parameters.Add("@tel1", textBoxTel.Text.Trim() == "" ? " " : textBoxTel.Text.Trim());
			oleDbCommand1.Parameters.Add("@clientType", ls_types[comboBoxClientType.SelectedIndex]);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Set before Close so that checkSaved already reports true once the form has closed.
			ib_saved = true;
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Information);
			Close();
		}

		/// <summary>
		/// 거래처를 추가하였으면 true
		/// </summary>
		public bool checkSaved()
		{
			return ib_saved;
		}
	}
}
