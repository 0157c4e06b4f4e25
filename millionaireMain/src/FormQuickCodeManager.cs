/*
 * Registers a new account code from a small modal dialog. The constructor points the Jet
 * connection at Millionaire.dtz, either in the startup folder or in millionaireMain.is_dbFolder.
 * The save handler checks the input, counts codeManager rows that clash on code or name, and
 * inserts the row only when there is no clash. ib_saved turns true only after a successful insert,
 * and the caller reads it through checkSaved() once the dialog has closed.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// 계정 추가 : 전표 입력/간편 입력 화면에서 새 계정 (계정 코드, 계정명, 구분) 을 바로 등록한다.
	/// 저장하면 checkSaved() 가 true 가 되어, 부른 화면이 계정 목록을 새로 읽는다.
	/// </summary>
	public class FormQuickCodeManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxCodeID;
		private System.Windows.Forms.TextBox textBoxCodeName;
		private System.Windows.Forms.ComboBox comboBoxCodeType;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonClose;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set to true only by buttonSave_Click after the insert; closing with the close button or
		/// Escape leaves it false.
		/// </summary>
		private bool ib_saved = false;
		private System.ComponentModel.Container components = null;

		public FormQuickCodeManager()
		{
			InitializeComponent();

			string ls_path = Application.StartupPath;
			// The literal "기본 폴더" means the database sits beside the executable; any other value
			// is used as the folder path itself.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			// Index 1 is the second item, so a new account defaults to the expense type, stored as
			// codeType "2".
			comboBoxCodeType.SelectedIndex = 1;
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
			this.textBoxCodeID = new System.Windows.Forms.TextBox();
			this.textBoxCodeName = new System.Windows.Forms.TextBox();
			this.comboBoxCodeType = new System.Windows.Forms.ComboBox();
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
			this.label1.Text = "계정 코드 :";
			// 
			// textBoxCodeID
			// 
			this.textBoxCodeID.Location = new System.Drawing.Point(100, 16);
			this.textBoxCodeID.MaxLength = 10;
			this.textBoxCodeID.Name = "textBoxCodeID";
			this.textBoxCodeID.Size = new System.Drawing.Size(100, 21);
			this.textBoxCodeID.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "계  정  명 :";
			// 
			// textBoxCodeName
			// 
			this.textBoxCodeName.Location = new System.Drawing.Point(100, 45);
			this.textBoxCodeName.Name = "textBoxCodeName";
			this.textBoxCodeName.Size = new System.Drawing.Size(180, 21);
			this.textBoxCodeName.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 77);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 15);
			this.label3.TabIndex = 4;
			this.label3.Text = "구       분 :";
			// 
			// comboBoxCodeType
			// 
			this.comboBoxCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeType.Items.AddRange(new object[] {
																 "수입 (매출)",
																 "지출 (매입)",
																 "매매 (자산)"});
			this.comboBoxCodeType.Location = new System.Drawing.Point(100, 74);
			this.comboBoxCodeType.Name = "comboBoxCodeType";
			this.comboBoxCodeType.Size = new System.Drawing.Size(180, 20);
			this.comboBoxCodeType.TabIndex = 5;
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(124, 110);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 6;
			this.buttonSave.Text = "저 장";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(205, 110);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 7;
			this.buttonClose.Text = "닫 기";
			// 
			// FormQuickCodeManager
			// 
			this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(300, 148);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.comboBoxCodeType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxCodeName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxCodeID);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormQuickCodeManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "계정 추가";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 계정 코드와 계정명이 있고, 같은 코드/계정명이 없을 때 codeManager 에 추가한다.
		/// 구분은 codeType "1" 수입, "2" 지출, "3" 매매.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";
			int li_cnt = 0;

			// Both values are trimmed, so input of only spaces counts as missing and the database
			// is never opened.
			if(textBoxCodeID.Text.Trim() == "" || textBoxCodeName.Text.Trim() == "")
			{
				MessageBox.Show("계정 코드와 계정명을 입력해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxCodeID.Focus();
				return;
			}

			oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += " where ";
			// The OR means a clash in either column blocks the save, for example a new code with a
			// name that already exists. OleDb binds parameters by position, so the two Add calls
			// below must follow this order.
			ls_sql += "		codeid = @codeid or codename = @codename ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@codeid", textBoxCodeID.Text.Trim());
			oleDbCommand1.Parameters.Add("@codename", textBoxCodeName.Text.Trim());
			// ExecuteScalar returns the count as an object, which is turned into text and then
			// parsed to an int.
			li_cnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			if(li_cnt > 0)
			{
				// This early return skips the Close at the end of the method, so the connection is
				// closed here.
				oleDbConnection1.Close();
				MessageBox.Show("같은 계정 코드 또는 계정명이 이미 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxCodeID.Focus();
				return;
			}

			ls_sql = " insert into codeManager ";
			ls_sql += "		(codeid, codename, codeType) ";
			ls_sql += "	values ";
			ls_sql += "		(@codeid, @codename, @codeType) ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@codeid", textBoxCodeID.Text.Trim());
			oleDbCommand1.Parameters.Add("@codename", textBoxCodeName.Text.Trim());
			// SelectedIndex 0, 1 and 2 become the text "1", "2" and "3", which match the codeType
			// meanings in the summary.
			oleDbCommand1.Parameters.Add("@codeType", (comboBoxCodeType.SelectedIndex + 1).ToString());
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Set before Close so that checkSaved() already returns true when the caller resumes.
			ib_saved = true;
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Information);
			Close();
		}

		/// <summary>
		/// 계정을 추가하였으면 true
		/// </summary>
		public bool checkSaved()
		{
			return ib_saved;
		}
	}
}
