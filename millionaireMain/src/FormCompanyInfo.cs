/*
 * Shows and edits the company record in companyInformation, together with a stamp image kept as
 * stamp.jpg beside the executable. The constructor picks the database file from
 * millionaireMain.is_dbFolder, and loadCompany then fills one text box per column and shows the
 * stamp. Saving writes every column except the first and copies any newly chosen image over
 * stamp.jpg. It then asks the MDI parent to reread the company data.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// 회사 정보 : 증빙서와 부가세 신고서가 찍는 companyInformation 의 회사 정보와 도장 (프로그램 폴더의 stamp.jpg).
	/// 사업자 번호 (cm_register) 는 정품 등록이 정한 번호라 보여 주기만 한다.
	/// 저장하면 메인 화면이 회사명과 제목을 다시 읽는다.
	/// </summary>
	public class FormCompanyInfo : System.Windows.Forms.Form
	{
		// companyInformation 의 열과 그 제목 : 0 번 (사업자 번호) 은 읽기만 한다.
		private string[] is_columns = { "cm_register", "cm_name", "cm_owner", "cm_uptae", "cm_jongmok", "cm_type", "cm_address", "cm_tel", "cm_fax", "cm_bankname", "cm_bankbranchname", "cm_bankaccount" };
		/// <summary>
		/// Titles match is_columns by index, so both arrays must keep the same length and order.
		/// </summary>
		private string[] is_titles = { "사업자 번호 :", "상       호 :", "대  표  자 :", "업       태 :", "종       목 :", "구       분 :", "주       소 :", "전화 번호 :", "팩스 번호 :", "은  행  명 :", "지  점  명 :", "계좌 번호 :" };
		private System.Windows.Forms.TextBox[] itb_fields;
		private System.Windows.Forms.PictureBox pictureBoxStamp;
		private System.Windows.Forms.Button buttonStamp;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private string is_stampFile = "";
		/// <summary>
		/// The stamp path is always beside the executable, whatever database folder is chosen.
		/// </summary>
		private string is_stamp = Application.StartupPath + "\\stamp.jpg";

		public FormCompanyInfo()
		{
			InitializeComponent();

			string ls_path = Application.StartupPath;
			// "기본 폴더" puts the database in the startup folder, and any other value is used as the
			// folder path itself.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			loadCompany();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.itb_fields = new System.Windows.Forms.TextBox[is_columns.Length];
			this.pictureBoxStamp = new System.Windows.Forms.PictureBox();
			this.buttonStamp = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.SuspendLayout();
			// 
			// 제목과 입력 칸 : 한 줄에 하나씩
			// 
			for(int i = 0; i < is_columns.Length; i++)
			{
				Label llb_title = new Label();
				llb_title.Location = new System.Drawing.Point(16, 19 + i * 29);
				llb_title.Size = new System.Drawing.Size(80, 15);
				llb_title.Text = is_titles[i];
				this.itb_fields[i] = new System.Windows.Forms.TextBox();
				this.itb_fields[i].Location = new System.Drawing.Point(100, 16 + i * 29);
				this.itb_fields[i].Name = "textBox_" + is_columns[i];
				this.itb_fields[i].Size = new System.Drawing.Size(300, 21);
				this.itb_fields[i].TabIndex = i;
				this.Controls.Add(llb_title);
				this.Controls.Add(this.itb_fields[i]);
			}
			this.itb_fields[0].ReadOnly = true;
			this.itb_fields[0].TabStop = false;
			// 
			// pictureBoxStamp : 증빙서에 찍히는 크기
			// 
			this.pictureBoxStamp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxStamp.Location = new System.Drawing.Point(420, 16);
			this.pictureBoxStamp.Name = "pictureBoxStamp";
			this.pictureBoxStamp.Size = new System.Drawing.Size(114, 114);
			this.pictureBoxStamp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// buttonStamp
			// 
			this.buttonStamp.Location = new System.Drawing.Point(420, 136);
			this.buttonStamp.Name = "buttonStamp";
			this.buttonStamp.Size = new System.Drawing.Size(114, 23);
			this.buttonStamp.TabIndex = 12;
			this.buttonStamp.Text = "도장 등록";
			this.buttonStamp.Click += new System.EventHandler(this.buttonStamp_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(244, 368);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 13;
			this.buttonSave.Text = "저 장";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(325, 368);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 14;
			this.buttonClose.Text = "닫 기";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "JPG 파일|*.jpg";
			this.openFileDialog1.Title = "도장 이미지 등록 (이미지 사이즈 114 x 114 픽셀)";
			// 
			// FormCompanyInfo
			// 
			this.ClientSize = new System.Drawing.Size(550, 406);
			this.Controls.Add(this.pictureBoxStamp);
			this.Controls.Add(this.buttonStamp);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonClose);
			this.Name = "FormCompanyInfo";
			this.Text = "회사 정보";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 회사 정보와 도장을 읽는다.
		/// </summary>
		private void loadCompany()
		{
			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(" select " + string.Join(", ", is_columns) + " from companyInformation ", oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();
			// Only the first row is read, and when there is no row the boxes stay empty.
			if(reader.Read())
			{
				// The select lists the columns in is_columns order, so reader column i feeds box
				// i.
				for(int i = 0; i < is_columns.Length; i++) itb_fields[i].Text = reader[i].ToString().Trim();
			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// 파일을 잡아 두지 않도록 읽어서 보여 준다 (저장할 때 덮어쓴다).
			if(File.Exists(is_stamp)) pictureBoxStamp.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(is_stamp)));
		}

		/// <summary>
		/// 도장 이미지 선택 : 저장할 때 stamp.jpg 로 복사한다.
		/// </summary>
		private void buttonStamp_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() != DialogResult.OK) return;

			is_stampFile = openFileDialog1.FileName;
			pictureBoxStamp.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(is_stampFile)));
		}

		/// <summary>
		/// 사업자 번호를 뺀 회사 정보를 저장한다. 빈 칸은 다른 화면들처럼 공백 하나로 저장한다
		/// (증빙서들이 GetString 으로 읽는다).
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";

			// The update has no where clause, so every row of companyInformation gets the same
			// values.
			ls_sql = " update ";
			ls_sql += "		companyInformation ";
			ls_sql += "	set ";
			ls_sql += "		cm_name = ?, cm_owner = ?, cm_uptae = ?, cm_jongmok = ?, cm_type = ?, cm_address = ?, cm_tel = ?, cm_fax = ?, cm_bankname = ?, cm_bankbranchname = ?, cm_bankaccount = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// The loop starts at 1 to skip the read-only register number. OleDb binds by position,
			// so adding in is_columns order lines up with the eleven ? marks.
			for(int i = 1; i < is_columns.Length; i++)
			{
				oleDbCommand1.Parameters.AddWithValue("@" + is_columns[i], itb_fields[i].Text.Trim() == "" ? " " : itb_fields[i].Text.Trim());
			}
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// An empty path means no new image was picked, so stamp.jpg is left as it is.
			if(is_stampFile != "") File.Copy(is_stampFile, is_stamp, true);

			((millionaireMain)this.MdiParent).readCompanyAgain();
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Information);
			Close();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
