/*
 * Imports the rows of one sheet of an .xls workbook into the noteData table of the application's
 * Millionaire.dtz database. buttonReadExcel_Click opens the file with HDR=NO, fills seven mapping
 * combos with the first row's cell texts, shows the row count, and then leaves oleDbConnection1
 * pointed at the same file with HDR=YES. buttonExcel_Click runs saveData, which reads that sheet
 * through oleDbConnection1 and writes through oleDbConnection2: one pass validates every row and a
 * second pass inserts them. ib_check becomes true only after a completed save, and callers read it
 * through checkApplied. The file must be read before saving, because saveData reuses the
 * connection string and combo contents that the read leaves behind.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// FormNoteDataFromExcel에 대한 요약 설명입니다.
	/// </summary>
	public class FormNoteDataFromExcel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonExcel;
		/// <summary>
		/// False until saveData reaches its end, so it records whether an import finished during
		/// this form's lifetime.
		/// </summary>
		private bool ib_check = false;
		/// <summary>
		/// Spreadsheet connection whose ConnectionString is written by buttonReadExcel_Click and
		/// opened again, unchanged, by saveData.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Button buttonReadExcel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxTotalCount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Database connection whose ConnectionString is rebuilt from millionaireMain.is_dbFolder
		/// at the start of every save.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Each mapping combo holds the placeholder at index 0 followed by one entry per sheet
		/// column, so a combo's index minus one is that column's ordinal.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxOutput;
		private System.Windows.Forms.ComboBox comboBoxIncome;
		private System.Windows.Forms.ComboBox comboBoxMemo;
		private System.Windows.Forms.ComboBox comboBoxDate;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxClient;
		/// <summary>
		/// Its location of 2000,2000 lies far outside the 436 by 410 client area, so it does not
		/// appear on the form.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxAutoCode;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox comboBoxCode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxReceipt;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		/// <summary>
		/// Both VAT radio buttons sit in groupBox1, so checking one clears the other. saveData
		/// tests only radioButtonVatNo, and radioButtonVat10 starts checked.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonVat10;
		private System.Windows.Forms.RadioButton radioButtonVatNo;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;

		/// <summary>
		/// The mapping combos start empty, so the form offers no column choices until a file is
		/// read.
		/// </summary>
		public FormNoteDataFromExcel()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// 사용되는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base class handles
			// the window itself in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNoteDataFromExcel));
			this.buttonExcel = new System.Windows.Forms.Button();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.buttonReadExcel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.radioButtonVatNo = new System.Windows.Forms.RadioButton();
			this.radioButtonVat10 = new System.Windows.Forms.RadioButton();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxCode = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.comboBoxClient = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxOutput = new System.Windows.Forms.ComboBox();
			this.comboBoxIncome = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxMemo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxDate = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxTotalCount = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.checkBoxAutoCode = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonExcel
			// 
			this.buttonExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonExcel.Location = new System.Drawing.Point(304, 370);
			this.buttonExcel.Name = "buttonExcel";
			this.buttonExcel.Size = new System.Drawing.Size(122, 26);
			this.buttonExcel.TabIndex = 0;
			this.buttonExcel.Text = "간편 장부로 저장";
			this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
			// 
			// buttonReadExcel
			// 
			this.buttonReadExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonReadExcel.Location = new System.Drawing.Point(146, 370);
			this.buttonReadExcel.Name = "buttonReadExcel";
			this.buttonReadExcel.Size = new System.Drawing.Size(124, 26);
			this.buttonReadExcel.TabIndex = 1;
			this.buttonReadExcel.Text = "엑셀 파일 불러오기";
			this.buttonReadExcel.Click += new System.EventHandler(this.buttonReadExcel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.radioButtonVatNo);
			this.groupBox1.Controls.Add(this.radioButtonVat10);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.comboBoxReceipt);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.comboBoxCode);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.comboBoxClient);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.comboBoxOutput);
			this.groupBox1.Controls.Add(this.comboBoxIncome);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.comboBoxMemo);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.comboBoxDate);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(6, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(422, 346);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "엑셀 파일 컬럼 설정";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(12, 316);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(58, 18);
			this.label17.TabIndex = 32;
			this.label17.Text = "세금계산";
			// 
			// radioButtonVatNo
			// 
			this.radioButtonVatNo.Location = new System.Drawing.Point(242, 316);
			this.radioButtonVatNo.Name = "radioButtonVatNo";
			this.radioButtonVatNo.Size = new System.Drawing.Size(166, 18);
			this.radioButtonVatNo.TabIndex = 31;
			this.radioButtonVatNo.Text = "영세율(공급가로만 설정)";
			// 
			// radioButtonVat10
			// 
			this.radioButtonVat10.Checked = true;
			this.radioButtonVat10.Location = new System.Drawing.Point(74, 316);
			this.radioButtonVat10.Name = "radioButtonVat10";
			this.radioButtonVat10.Size = new System.Drawing.Size(166, 18);
			this.radioButtonVat10.TabIndex = 30;
			this.radioButtonVat10.TabStop = true;
			this.radioButtonVat10.Text = "공급가+부가세로 계산";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(192, 295);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(228, 18);
			this.label16.TabIndex = 29;
			this.label16.Text = "(비고 미선택시 세금계산서로 기본 저장)";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(192, 275);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(228, 18);
			this.label15.TabIndex = 28;
			this.label15.Text = "영수증,현금영수증,카드,세금계산서";
			// 
			// comboBoxReceipt
			// 
			this.comboBoxReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxReceipt.Location = new System.Drawing.Point(72, 273);
			this.comboBoxReceipt.Name = "comboBoxReceipt";
			this.comboBoxReceipt.Size = new System.Drawing.Size(114, 20);
			this.comboBoxReceipt.TabIndex = 27;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 275);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 18);
			this.label1.TabIndex = 26;
			this.label1.Text = "비      고";
			// 
			// comboBoxCode
			// 
			this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCode.Location = new System.Drawing.Point(72, 139);
			this.comboBoxCode.Name = "comboBoxCode";
			this.comboBoxCode.Size = new System.Drawing.Size(114, 20);
			this.comboBoxCode.TabIndex = 25;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(10, 141);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(58, 18);
			this.label14.TabIndex = 24;
			this.label14.Text = "계      정";
			// 
			// comboBoxClient
			// 
			this.comboBoxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClient.Location = new System.Drawing.Point(72, 165);
			this.comboBoxClient.Name = "comboBoxClient";
			this.comboBoxClient.Size = new System.Drawing.Size(114, 20);
			this.comboBoxClient.TabIndex = 23;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 167);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(58, 18);
			this.label7.TabIndex = 22;
			this.label7.Text = "거  래 처";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(192, 249);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(224, 18);
			this.label10.TabIndex = 21;
			this.label10.Text = "숫자 또는 , 로만 구성";
			// 
			// comboBoxOutput
			// 
			this.comboBoxOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOutput.Location = new System.Drawing.Point(72, 245);
			this.comboBoxOutput.Name = "comboBoxOutput";
			this.comboBoxOutput.Size = new System.Drawing.Size(114, 20);
			this.comboBoxOutput.TabIndex = 20;
			// 
			// comboBoxIncome
			// 
			this.comboBoxIncome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIncome.Location = new System.Drawing.Point(72, 217);
			this.comboBoxIncome.Name = "comboBoxIncome";
			this.comboBoxIncome.Size = new System.Drawing.Size(114, 20);
			this.comboBoxIncome.TabIndex = 19;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(192, 223);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(224, 18);
			this.label13.TabIndex = 15;
			this.label13.Text = "숫자 또는 , 로만 구성";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(192, 195);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(74, 18);
			this.label12.TabIndex = 14;
			this.label12.Text = "보호자 메일";
			this.label12.Visible = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(192, 117);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(224, 18);
			this.label11.TabIndex = 13;
			this.label11.Text = "(8 글자, 2009년5월1일 예 : 20090501)";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(12, 247);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(58, 18);
			this.label9.TabIndex = 11;
			this.label9.Text = "지출금액";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(10, 221);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(58, 18);
			this.label8.TabIndex = 10;
			this.label8.Text = "수입금액";
			// 
			// comboBoxMemo
			// 
			this.comboBoxMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMemo.Location = new System.Drawing.Point(72, 191);
			this.comboBoxMemo.Name = "comboBoxMemo";
			this.comboBoxMemo.Size = new System.Drawing.Size(114, 20);
			this.comboBoxMemo.TabIndex = 8;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 193);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(58, 18);
			this.label6.TabIndex = 7;
			this.label6.Text = "거래내용";
			// 
			// comboBoxDate
			// 
			this.comboBoxDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDate.Location = new System.Drawing.Point(72, 113);
			this.comboBoxDate.Name = "comboBoxDate";
			this.comboBoxDate.Size = new System.Drawing.Size(114, 20);
			this.comboBoxDate.TabIndex = 6;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 115);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 18);
			this.label5.TabIndex = 5;
			this.label5.Text = "날      짜";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(14, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(368, 32);
			this.label3.TabIndex = 3;
			this.label3.Text = "[엑셀파일 불러오기] 를 클릭 후 하단의 날짜, 거래처, 거래내용, 금액 등을 선택후" +
				" [간편 장부로 저장] 을 클릭해주십시오.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.label4.Location = new System.Drawing.Point(8, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(408, 80);
			this.label4.TabIndex = 4;
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 376);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "엑셀 자료수";
			// 
			// textBoxTotalCount
			// 
			this.textBoxTotalCount.Location = new System.Drawing.Point(84, 372);
			this.textBoxTotalCount.Name = "textBoxTotalCount";
			this.textBoxTotalCount.Size = new System.Drawing.Size(56, 21);
			this.textBoxTotalCount.TabIndex = 4;
			this.textBoxTotalCount.Text = "0";
			this.textBoxTotalCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// checkBoxAutoCode
			// 
			this.checkBoxAutoCode.Location = new System.Drawing.Point(2000, 2000);
			this.checkBoxAutoCode.Name = "checkBoxAutoCode";
			this.checkBoxAutoCode.Size = new System.Drawing.Size(338, 24);
			this.checkBoxAutoCode.TabIndex = 5;
			this.checkBoxAutoCode.Text = "저장시 기존 자료와 \'적요\' 를 비교하여 계정을 자동 설정";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(13, 62);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(368, 32);
			this.label18.TabIndex = 33;
			this.label18.Text = "간편장부에만 저장되며 세금계산서 등의 증빙서는 자동 생성되지 않습니다.";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FormNoteDataFromExcel
			// 
			this.ClientSize = new System.Drawing.Size(436, 410);
			this.Controls.Add(this.checkBoxAutoCode);
			this.Controls.Add(this.textBoxTotalCount);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonReadExcel);
			this.Controls.Add(this.buttonExcel);
			this.Controls.Add(this.label2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(452, 448);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(452, 448);
			this.Name = "FormNoteDataFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "엑셀 파일을 불러와서 간편 장부로 저장";
			this.Load += new System.EventHandler(this.FormNoteDataFromExcel_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Lets the code that opened this form check, after it closes, whether saveData completed
		/// at least once.
		/// </summary>
		public bool checkApplied()
		{
			return ib_check;
		}

		/// <summary>
		/// Performs no checks of its own; saveData rejects the click when no date column is mapped.
		/// </summary>
		private void buttonExcel_Click(object sender, System.EventArgs e)
		{
			saveData();
		}

		/// <summary>
		/// Loads a workbook for mapping. It opens the first sheet, turns the first row's cells into
		/// combo choices, counts the rows, resets every combo to the placeholder, and finally
		/// switches the connection to header mode for saveData.
		/// </summary>
		private void buttonReadExcel_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not checked. After a cancel, FileName keeps whatever it held
			// before, which is empty on first use and the previous file after that.
			openFileDialog1.ShowDialog();
			string ls_FullPath = openFileDialog1.FileName;
			string ls_sql = "";
			int li_count = 0;

			// An empty name means no file was chosen.
			if(ls_FullPath.Trim() == "") return;


			// HDR=NO returns the header row as ordinary data, so its texts can serve as column
			// names. IMEX=1 makes the provider read mixed-type columns as text.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ls_FullPath + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception)
			{
				// Opening fails for files that are not real XLS, such as HTML saved with an .xls
				// extension.
				MessageBox.Show("해당 파일의 내부 규격이 엑셀 파일이 아닙니다.\r\n\r\n실제 규격은 HTML 파일인데 엑셀 확장자로 저장이 되는 경우가 있습니다.\r\n\r\n해당 파일을 엑셀에서 열어서 [다른 이름으로 저장] 메뉴를 클릭하여 HTML 형식이 아닌 XLS 형식으로 새로 저장 후 다시 불러오시면 됩니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Only the first table returned by the schema, i.e. one sheet, is read.
			DataTable dt = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] {null,  null, null,  "TABLE"});
			string ls_tableName = dt.Rows[0]["Table_Name"].ToString();

			ls_sql  = " select ";
			ls_sql += "		* ";
			// The sheet name is bracketed because names returned by the schema can contain
			// characters such as $ or spaces that are not valid in a bare identifier.
			ls_sql += " from [" + ls_tableName + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			try
			{
				// Clearing first means that loading a second file replaces the earlier choices
				// instead of appending to them.
				comboBoxDate.Items.Clear();
				comboBoxMemo.Items.Clear();
				comboBoxIncome.Items.Clear();
				comboBoxOutput.Items.Clear();
				comboBoxClient.Items.Clear();
				comboBoxCode.Items.Clear();
				comboBoxReceipt.Items.Clear();

				// The placeholder is added to every combo before any column, so index 0 means
				// unmapped in all seven.
				comboBoxDate.Items.Add("[자료없음]");
				comboBoxMemo.Items.Add("[자료없음]");
				comboBoxIncome.Items.Add("[자료없음]");
				comboBoxOutput.Items.Add("[자료없음]");
				comboBoxClient.Items.Add("[자료없음]");
				comboBoxCode.Items.Add("[자료없음]");
				comboBoxReceipt.Items.Add("[자료없음]");

				// Only the first row is read, because the break ends the loop after one pass. Its
				// cell values become the column choices, capped at 30 columns.
				while(oleDbDataReader1.Read())
				{
					for(int i = 0; i < 30; i++)
					{
						// A sheet with 5 columns yields 5 entries after the placeholder. Columns
						// beyond the 30th are never offered, so they cannot be mapped.
						if(i >= oleDbDataReader1.FieldCount) break;
						comboBoxDate.Items.Add(oleDbDataReader1[i].ToString());
						comboBoxMemo.Items.Add(oleDbDataReader1[i].ToString());
						comboBoxIncome.Items.Add(oleDbDataReader1[i].ToString());
						comboBoxOutput.Items.Add(oleDbDataReader1[i].ToString());
						comboBoxClient.Items.Add(oleDbDataReader1[i].ToString());
						comboBoxCode.Items.Add(oleDbDataReader1[i].ToString());
						comboBoxReceipt.Items.Add(oleDbDataReader1[i].ToString());
					}
					break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// The reader is closed before the count command runs on the same connection.
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			ls_sql  = " select ";
			ls_sql += "		count(*) ";
			ls_sql += "	from ";
			ls_sql += "		[" + ls_tableName + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			try
			{
				// With HDR=NO this count includes the first row.
				li_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Shows 0 when the count query failed, because li_count keeps its initial value.
			textBoxTotalCount.Text = li_count.ToString();

			// Every mapping is reset to the placeholder, so after each load the user must choose
			// the columns again, including the required date.
			comboBoxDate.SelectedIndex = 0;
			comboBoxMemo.SelectedIndex = 0;
			comboBoxIncome.SelectedIndex = 0;
			comboBoxOutput.SelectedIndex = 0;
			comboBoxClient.SelectedIndex = 0;
			comboBoxCode.SelectedIndex = 0;
			comboBoxReceipt.SelectedIndex = 0;

			if(li_count > 0)
			{
				MessageBox.Show("날짜, 적요, 금액 등의 엑셀 컬럼을 설정 후 [현금 출납부로 저장] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("엑셀 파일에 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// Reopened with HDR=YES so that saveData treats the first row as a header and skips
			// it. The combo entries were taken from that same row with HDR=NO, so each entry's
			// position still matches the column ordinal.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ls_FullPath + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
		}

		/// <summary>
		/// Imports the loaded sheet. It builds the database connection, opens both connections,
		/// validates all rows, and then inserts one noteData row per non-blank date, with VAT, code
		/// and receipt kind derived as it goes. An early return closes the reader, command and both
		/// connections before leaving.
		/// </summary>
		private void saveData()
		{
			string ls_sql = "";
			// Used only when is_dbFolder is "기본 폴더", to locate Millionaire.dtz next to the
			// executable.
			string ls_appPath = System.Windows.Forms.Application.StartupPath;
			string ls_date = "";   //날짜
			string ls_memo = "";
			// Index 0 of every combo is the "[자료없음]" placeholder, so subtracting 1 gives the
			// column ordinal, and -1 means the column is not mapped. Before any file is loaded
			// SelectedIndex is -1, which gives -2, so the date check below also blocks saving.
			int ii_date = comboBoxDate.SelectedIndex - 1;
			int ii_memo = comboBoxMemo.SelectedIndex - 1;
			int ii_income = comboBoxIncome.SelectedIndex - 1;
			int ii_output = comboBoxOutput.SelectedIndex - 1;
			int ii_client = comboBoxClient.SelectedIndex - 1;
			int ii_code = comboBoxCode.SelectedIndex - 1;
			int ii_receit = comboBoxReceipt.SelectedIndex - 1;
			int li_count = 0;
			// If no receipt column is mapped, column 0 is compared instead. Unless that cell holds
			// one of the receipt names, the kind stays 3.
			if(ii_receit == -1) ii_receit = 0;

			int li_money = 0;
			string ls_client = "";
			string ls_detail = "";
			int li_money2 = 0;
			if(ii_date < 0)
			{
				MessageBox.Show("날짜는 꼭 선택되어져야합니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// "기본 폴더" means the database file sits in the application's startup folder.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + ls_appPath + "\\Millionaire.dtz\";" +
					"User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			// Opens the spreadsheet with the HDR=YES string left by buttonReadExcel_Click, so the
			// header row used for the mapping is not imported as data.
			oleDbConnection1.Open();
			oleDbConnection2.Open();

			DataTable dt = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] {null,  null, null,  "TABLE"});
			// Takes the same first sheet that buttonReadExcel_Click read, so the mapped ordinals
			// refer to the same columns.
			string ls_tableName = dt.Rows[0]["Table_Name"].ToString();

			ls_sql  = " select ";
			ls_sql += "		* ";
			ls_sql += " from [" + ls_tableName + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			// The first pass only validates. Every row's date and amounts are checked before
			// anything is inserted, so a bad row aborts the save with nothing written.
			while(oleDbDataReader1.Read())
			{
				// Separators are stripped, so "2009-05-01" becomes "20090501". The second pass
				// repeats this exact normalization, so the two must be kept in sync.
				ls_date = oleDbDataReader1[ii_date].ToString().Trim().Replace("-", "").Replace(".", "").Replace(" ", "").Replace("/", "");
				// Rows with a blank date are skipped in both passes. They neither count toward
				// li_count nor get inserted.
				if(ls_date.Trim() == "") continue;
				// If more than 8 characters remain, a leading "2" is taken as a four-digit year
				// and the first 8 are kept. Otherwise a two-digit year is assumed, so "090501..."
				// becomes "20090501".
				if(ls_date.Length > 8)
				{
					// For example, the text "2009-05-01 12:00:00" becomes "2009050112:00:00" after
					// stripping, and taking the first 8 characters gives "20090501".
					if(ls_date.StartsWith("2"))
					{
						ls_date = ls_date.Substring(0, 8);
					}
					else
					{
						ls_date = "20" + ls_date.Substring(0, 6);
					}
				}
				// Counts non-blank rows so that the error message can point to the offending row.
				li_count++;
				// The regex alone already requires exactly eight digits. "2009051" fails on
				// length, and "2009O501", with a letter O, fails the digit check.
				if(ls_date.Length != 8 || ls_date.IndexOf(" ") > -1 || !System.Text.RegularExpressions.Regex.IsMatch(ls_date, "^[0-9]{8}$"))
				{
					MessageBox.Show("[" + li_count.ToString() + "] 날짜 형식이 올바르지않은 자료가 있습니다.\r\n\r\n엑셀 파일을 편집하여주십시오..\r\n\r\n2009 년 5 월 1 일이라면 20090501 로 해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					oleDbConnection2.Close();
					return;
				}
				if(ii_income > -1)
				{
					// Commas, spaces and "원" are removed, so "1,100원" becomes "1100". An empty
					// cell counts as 0. The parsed value is discarded; this only checks the
					// format.
					ls_memo = oleDbDataReader1[ii_income].ToString().Trim().Replace(",", "").Replace(" ", "").Replace("원", "");
					if(ls_memo == "") ls_memo = "0";

					try
					{
						Convert.ToDouble(ls_memo);
					}
					catch(Exception)
					{
						MessageBox.Show("수입 금액의 형식이 올바르지않은 자료가 있습니다.\r\n\r\n엑셀 파일을 편집하여주십시오.\r\n\r\n금액은 숫자 또는 콤마로만 구성해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbDataReader1.Close();
						oleDbCommand1.Dispose();
						oleDbConnection1.Close();
						oleDbConnection2.Close();
						return;
					}
				}
				if(ii_output > -1)
				{
					ls_memo = oleDbDataReader1[ii_output].ToString().Trim().Replace(",", "").Replace(" ", "").Replace("원", "");
					if(ls_memo == "") ls_memo = "0";

					try
					{
						Convert.ToDouble(ls_memo);
					}
					catch(Exception)
					{
						MessageBox.Show("지출 금액의 형식이 올바르지않은 자료가 있습니다.\r\n\r\n엑셀 파일을 편집하여주십시오.\r\n\r\n금액은 숫자 또는 콤마로만 구성해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbDataReader1.Close();
						oleDbCommand1.Dispose();
						oleDbConnection1.Close();
						oleDbConnection2.Close();
						return;
					}
				}
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();


			ls_sql  = " select ";
			ls_sql += "		* ";
			ls_sql += " from [" + ls_tableName + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while(oleDbDataReader1.Read())
			{
				// This normalization must match the first pass exactly, or rows that passed
				// validation could produce a different date here.
				ls_date =  oleDbDataReader1[ii_date].ToString().Trim().Replace("-", "").Replace(".", "").Replace(" ", "").Replace("/", "");

				if(ls_date.Trim() == "") continue;
				if(ls_date.Length > 8)
				{
					if(ls_date.StartsWith("2"))
					{
						ls_date = ls_date.Substring(0, 8);
					}
					else
					{
						ls_date = "20" + ls_date.Substring(0, 6);
					}
				}
				// ls_detail and ls_client live outside the loop and are rewritten for each row
				// only when their column is mapped. Otherwise they stay " " after the first row.
				if(ii_memo >= 0)
				{
					ls_detail = oleDbDataReader1[ii_memo].ToString().Trim();
				}
				// A blank description or client is stored as a single space.
				if(ls_detail == "")
				{
					ls_detail = " ";
				}
				if(ii_client > -1)
				{
					ls_client = oleDbDataReader1[ii_client].ToString().Trim();
				}
				if(ls_client.Replace(" ", "").Trim() == "")
				{
					ls_client = " ";
				}

				// Reset for every row, so an unmapped income column always gives 0.
				li_money = 0;
				if(ii_income > -1)
				{
					ls_memo = oleDbDataReader1[ii_income].ToString().Trim().Replace(",", "").Replace(" ", "").Replace("원", "");
					if(ls_memo == "") ls_memo = "0";
					// Convert.ToInt32 on a double rounds to the nearest even integer at .5, so
					// "1100.5" becomes 1100 and "1101.5" becomes 1102.
					li_money = Convert.ToInt32(Convert.ToDouble(ls_memo));
				}

				li_money2 = 0;
				// Expense is read only when income is zero. A row with both amounts keeps only the
				// income.
				if(li_money == 0 && ii_output > -1)
				{
					ls_memo = oleDbDataReader1[ii_output].ToString().Trim().Replace(",", "").Replace(" ", "").Replace("원", "");
					if(ls_memo == "") ls_memo = "0";
					li_money2 = Convert.ToInt32(Convert.ToDouble(ls_memo));
				}

				int li_year = Convert.ToInt32(ls_date.Substring(0, 4));
				int li_month = Convert.ToInt32(ls_date.Substring(4, 2));
				// "-99" is stored when no account column is mapped, or when the name is not found
				// in codeManager. In that case ExecuteScalar returns null, ToString throws, and
				// the catch sets it.
				string ls_code = "-99";
				if(ii_code > -1)
				{
					string ls_codeName = oleDbDataReader1[ii_code].ToString().Trim();
					ls_sql  = " select ";
					ls_sql += "		codeid ";
					ls_sql += "	from ";
					ls_sql += "		codeManager ";
					ls_sql += "	where ";
					ls_sql += "		codeName = @codeName ";
					oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
					oleDbCommand2.Parameters.Add("@codeName", ls_codeName);
					try
					{
						// If several codeManager rows share the name, ExecuteScalar returns the
						// codeid of the first row it receives.
						ls_code = oleDbCommand2.ExecuteScalar().ToString();
					}
					catch(Exception)
					{
						ls_code = "-99";
					}
					oleDbCommand2.Dispose();
				}

				// Amounts are treated as VAT-inclusive. 11000 gives tax 1000 and supply 10000.
				// 10000 gives tax 909.09, rounded to 909, and supply 9091, so supply plus tax
				// always equals the original amount.
				double ld_surtax = (Convert.ToDouble(li_money)/11);
				int li_amt = (li_money - Convert.ToInt32(ld_surtax));
				ld_surtax = Convert.ToInt32(ld_surtax);

				double ld_surtax2 = (Convert.ToDouble(li_money2)/11);
				int li_amt2 = (li_money2 - Convert.ToInt32(ld_surtax2));
				ld_surtax2 = Convert.ToInt32(ld_surtax2);

				// Zero-rated mode stores the whole amount as supply. For example, 11000 gives
				// supply 11000 and tax 0 instead of 10000 and 1000.
				if(radioButtonVatNo.Checked == true)
				{
					li_amt = li_money;
					ld_surtax = 0;
					li_amt2 = li_money2;
					ld_surtax2 = 0;
				}

				double ld_amt3 = 0;  //비과세액

				// Kind 3 is the default when the cell matches none of the names; the on-screen
				// label says an unselected remark saves as a tax invoice. The comparisons are
				// exact and untrimmed.
				int li_kindRecit = 3;
				// For 영수증 and 계산서, the code below adds the tax back into supply. Under zero-rated
				// mode that tax is already 0, so the amounts are unchanged.
				if(oleDbDataReader1[ii_receit].ToString() == "영수증")
				{
					li_kindRecit = 0;
					// For 영수증 and 계산서 the tax is folded back into supply, so the recorded total is
					// unchanged but no VAT is stored.
					li_amt += Convert.ToInt32(ld_surtax);
					ld_surtax = 0;
					li_amt2 += Convert.ToInt32(ld_surtax2);
					ld_surtax2 = 0;
				}
				else if(oleDbDataReader1[ii_receit].ToString() == "현금영수증")
				{
					li_kindRecit = 1;
				}
				else if(oleDbDataReader1[ii_receit].ToString() == "계산서")
				{
					li_kindRecit = 2;
					li_amt += Convert.ToInt32(ld_surtax);
					ld_surtax = 0;
					li_amt2 += Convert.ToInt32(ld_surtax2);
					ld_surtax2 = 0;
				}
				else if(oleDbDataReader1[ii_receit].ToString() == "카드")
				{
					li_kindRecit = 4;
				}
				else if(oleDbDataReader1[ii_receit].ToString() == "기타")
				{
					li_kindRecit = 5;
				}
				
				// Every insert targets noteData through oleDbConnection2. c_money, c_tax and p_no
				// receive 0 and notememo receives a single space.
				ls_sql  = " insert into noteData ";
				ls_sql += "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, c_money, c_tax, a_cashNoteMoney, b_cashNoteMoney, noterecipt, notememo, p_no) ";
				ls_sql += "	values ";
				ls_sql += "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @c_money, @c_tax, @a_cashNoteMoney, @b_cashNoteMoney,@noterecipt, @notememo, @p_no) ";

				oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
				// OleDb binds parameters by position, not by name, so these Add calls must stay in
				// the same order as the placeholders in the values list.
				oleDbCommand2.Parameters.Add("@notedate", ls_date);
				oleDbCommand2.Parameters.Add("@codeid", ls_code);
				if(ls_client.Replace(" ", "").Trim() == "")
				{
					oleDbCommand2.Parameters.Add("@notecompany", " ");
				}
				else
				{
					oleDbCommand2.Parameters.Add("@notecompany", ls_client);
				}
				// The description is cut to its first 50 characters.
				if(ls_detail.Length > 50) oleDbCommand2.Parameters.Add("@notedetail", ls_detail.Substring(0, 50));
				else oleDbCommand2.Parameters.Add("@notedetail", ls_detail);
				oleDbCommand2.Parameters.Add("@a_money", li_amt);
				// The tax values are doubles holding whole numbers, so these parameters are passed
				// as doubles while the supply amounts are passed as ints.
				oleDbCommand2.Parameters.Add("@a_tax", ld_surtax);
				oleDbCommand2.Parameters.Add("@b_money", li_amt2);
				oleDbCommand2.Parameters.Add("@b_tax", ld_surtax2);
				oleDbCommand2.Parameters.Add("@c_money", ld_amt3);
				oleDbCommand2.Parameters.Add("@c_tax", ld_amt3);
				// Cash amount is supply plus tax, which is the original cell amount.
				oleDbCommand2.Parameters.Add("@a_cashNoteMoney", li_amt + ld_surtax);
				oleDbCommand2.Parameters.Add("@b_cashNoteMoney", li_amt2 + ld_surtax2);
				oleDbCommand2.Parameters.Add("@noterecipt", li_kindRecit);
				oleDbCommand2.Parameters.Add("@notememo", " ");
				oleDbCommand2.Parameters.Add("@p_no", ld_amt3);
				// An insert failure only shows a message and the loop continues. Rows already
				// inserted stay, because no transaction wraps the import.
				try
				{
					oleDbCommand2.ExecuteNonQuery();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				oleDbCommand2.Dispose();
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
			oleDbConnection2.Close();
			// This message appears once the loop ends, including when individual inserts showed an
			// error and were skipped.
			MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			// Set only after the whole save completes. checkApplied reports it to the caller.
			ib_check = true;
		}

		private void FormNoteDataFromExcel_Load(object sender, System.EventArgs e)
		{
		}

	}
}
