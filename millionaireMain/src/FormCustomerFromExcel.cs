/*
 * Lets the user map columns of a spreadsheet or delimited text file to nine customer fields, then
 * appends the file's rows to customerTable. labelLoadExcel_Click must run first: it reads the
 * header row into every mapping combo, and Save reuses openFileDialog1.FileName and those
 * selections. Save checks that each combo has a selection. loadExcel then rereads the file into
 * dw_list, taking the chosen columns in a fixed order, and saveDw inserts each buffered row. When
 * the Excel provider cannot open the file, both readers convert it to a comma-delimited .csv copy
 * and read it with the Jet text driver.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data; // db
using System.Data.OleDb; // db
using System.Text.RegularExpressions; // db
using System.IO;

namespace millionaireMain {
	/// <summary>
	/// Borderless dialog that maps file columns to customer fields and appends the mapped rows to
	/// customerTable. dw_list is hidden and used only as a row buffer between reading the file and
	/// inserting.
	/// </summary>
	public class FormCustomerFromExcel : System.Windows.Forms.Form {
		#region Define

		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Set on every mouse-down, including right clicks; MouseMove subtracts it from the
		/// cursor's screen position.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		public bool ib_edit = false;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label labelLoadExcel;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Connection to Millionaire.dtz. Its connection string is rebuilt from is_dbFolder in the
		/// constructor, in labelSave_Click and in saveDw, and it is opened only inside saveDw.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Reassigned for each file read and for each inserted row; each instance is disposed after
		/// its use.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// Starts false and becomes true only at the end of saveDw; checkSaved reports it.
		/// </summary>
		private bool ib_saved = false;
		private System.Windows.Forms.ComboBox comboBoxCodeID;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox1;
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Every mapping combo is a DropDownList, so its SelectedIndex stays -1 until the user
		/// picks an item, and Save refuses to run while any index is -1.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxcustomername;
		/// <summary>
		/// Connection to the chosen input file. For the Excel provider it names the file itself,
		/// and for the text driver it names only the file's folder.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.ComboBox comboBoxcustomermemo;
		private System.Windows.Forms.ComboBox comboBoxcustomerdate;
		private System.Windows.Forms.ComboBox comboBoxctel1;
		private System.Windows.Forms.ComboBox comboBoxcemail;
		private System.Windows.Forms.ComboBox comboBoxctel2;
		private System.Windows.Forms.ComboBox comboBoxcaddress;
		private System.Windows.Forms.ComboBox comboBoxHP;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxZIP;
		private System.ComponentModel.Container components = null;
		#endregion
		
		#region Constructor, Dispose
		/// <summary>
		/// Only sets the database connection string and points dw_list at the customer DataWindow;
		/// no connection is opened here.
		/// </summary>
		public FormCustomerFromExcel() {
			InitializeComponent();
			string is_Path = Application.StartupPath;

			// "기본 폴더" means the database sits next to the executable; any other value of
			// is_dbFolder is used as the folder path.
			if( millionaireMain.is_dbFolder == "기본 폴더" ) {
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + is_Path +
					"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			} else {
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder +
					"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// The library is loaded from the startup folder, which replaces the path set in
			// InitializeComponent.
			dw_list.LibraryList = is_Path + "\\millionaire.pbl";
			// The object name is assigned again after LibraryList, so it is looked up in the
			// library from the startup folder.
			dw_list.DataWindowObject = "dw_customer";
			dw_list.SetRedrawOn();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// InitializeComponent never assigns components, so it stays null and only the base
			// disposal runs.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCustomerFromExcel));
			this.labelClose = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.comboBoxcustomername = new System.Windows.Forms.ComboBox();
			this.comboBoxcustomermemo = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBoxcustomerdate = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.comboBoxctel1 = new System.Windows.Forms.ComboBox();
			this.labelLoadExcel = new System.Windows.Forms.Label();
			this.comboBoxcemail = new System.Windows.Forms.ComboBox();
			this.comboBoxctel2 = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBoxcaddress = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.comboBoxHP = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxZIP = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(364, 10);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(20, 13);
			this.labelClose.TabIndex = 22;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(21, 215);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 15);
			this.label6.TabIndex = 20;
			this.label6.Text = "비         고";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(21, 51);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(66, 15);
			this.label9.TabIndex = 19;
			this.label9.Text = "고   객   명";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(7, 235);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(3, 17);
			this.label7.TabIndex = 17;
			this.label7.Text = "2. 빠른 (거래 내역) 조회 서비스";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(7, 170);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(3, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "1. 인터넷 뱅킹";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(49, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(169, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "엑셀 파일로 고객 자료 등록";
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(285, 385);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 144;
			this.labelSave.Text = "저   장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// comboBoxcustomername
			// 
			this.comboBoxcustomername.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxcustomername.Location = new System.Drawing.Point(100, 47);
			this.comboBoxcustomername.MaxDropDownItems = 10;
			this.comboBoxcustomername.Name = "comboBoxcustomername";
			this.comboBoxcustomername.Size = new System.Drawing.Size(221, 20);
			this.comboBoxcustomername.TabIndex = 12;
			// 
			// comboBoxcustomermemo
			// 
			this.comboBoxcustomermemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxcustomermemo.Location = new System.Drawing.Point(100, 211);
			this.comboBoxcustomermemo.MaxDropDownItems = 10;
			this.comboBoxcustomermemo.Name = "comboBoxcustomermemo";
			this.comboBoxcustomermemo.Size = new System.Drawing.Size(221, 20);
			this.comboBoxcustomermemo.TabIndex = 17;
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(21, 28);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(66, 15);
			this.label16.TabIndex = 161;
			this.label16.Text = "등 록 일 자";
			// 
			// comboBoxcustomerdate
			// 
			this.comboBoxcustomerdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxcustomerdate.Location = new System.Drawing.Point(100, 24);
			this.comboBoxcustomerdate.MaxDropDownItems = 10;
			this.comboBoxcustomerdate.Name = "comboBoxcustomerdate";
			this.comboBoxcustomerdate.Size = new System.Drawing.Size(221, 20);
			this.comboBoxcustomerdate.TabIndex = 11;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(21, 74);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(66, 15);
			this.label17.TabIndex = 163;
			this.label17.Text = "생 년 월 일";
			// 
			// comboBoxctel1
			// 
			this.comboBoxctel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxctel1.Location = new System.Drawing.Point(100, 70);
			this.comboBoxctel1.MaxDropDownItems = 10;
			this.comboBoxctel1.Name = "comboBoxctel1";
			this.comboBoxctel1.Size = new System.Drawing.Size(221, 20);
			this.comboBoxctel1.TabIndex = 13;
			// 
			// labelLoadExcel
			// 
			this.labelLoadExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelLoadExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelLoadExcel.Image")));
			this.labelLoadExcel.Location = new System.Drawing.Point(25, 385);
			this.labelLoadExcel.Name = "labelLoadExcel";
			this.labelLoadExcel.Size = new System.Drawing.Size(76, 20);
			this.labelLoadExcel.TabIndex = 168;
			this.labelLoadExcel.Text = "엑셀 읽기";
			this.labelLoadExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelLoadExcel.Click += new System.EventHandler(this.labelLoadExcel_Click);
			// 
			// comboBoxcemail
			// 
			this.comboBoxcemail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxcemail.Location = new System.Drawing.Point(100, 139);
			this.comboBoxcemail.MaxDropDownItems = 10;
			this.comboBoxcemail.Name = "comboBoxcemail";
			this.comboBoxcemail.Size = new System.Drawing.Size(221, 20);
			this.comboBoxcemail.TabIndex = 15;
			// 
			// comboBoxctel2
			// 
			this.comboBoxctel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxctel2.Location = new System.Drawing.Point(100, 93);
			this.comboBoxctel2.MaxDropDownItems = 10;
			this.comboBoxctel2.Name = "comboBoxctel2";
			this.comboBoxctel2.Size = new System.Drawing.Size(221, 20);
			this.comboBoxctel2.TabIndex = 14;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(21, 143);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(66, 15);
			this.label12.TabIndex = 169;
			this.label12.Text = "이   메   일";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(21, 97);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 15);
			this.label11.TabIndex = 168;
			this.label11.Text = "전 화 번 호";
			// 
			// comboBoxcaddress
			// 
			this.comboBoxcaddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxcaddress.Location = new System.Drawing.Point(100, 162);
			this.comboBoxcaddress.MaxDropDownItems = 10;
			this.comboBoxcaddress.Name = "comboBoxcaddress";
			this.comboBoxcaddress.Size = new System.Drawing.Size(221, 20);
			this.comboBoxcaddress.TabIndex = 16;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(21, 166);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 15);
			this.label10.TabIndex = 166;
			this.label10.Text = "주         소";
			// 
			// comboBoxCodeID
			// 
			this.comboBoxCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeID.Location = new System.Drawing.Point(410, 209);
			this.comboBoxCodeID.Name = "comboBoxCodeID";
			this.comboBoxCodeID.Size = new System.Drawing.Size(132, 20);
			this.comboBoxCodeID.TabIndex = 165;
			this.comboBoxCodeID.TabStop = false;
			this.comboBoxCodeID.Visible = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xls";
			this.openFileDialog1.Filter = "엑셀 파일|*.xls|CSV 파일|*.csv";
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Location = new System.Drawing.Point(7, 40);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(384, 15);
			this.label26.TabIndex = 182;
			this.label26.Text = "[엑셀 읽기] 를 클릭하여 엑셀 자료 유형을 설정 후 저장해주십시오.";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.comboBoxZIP);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBoxHP);
			this.groupBox1.Controls.Add(this.comboBoxcemail);
			this.groupBox1.Controls.Add(this.comboBoxctel2);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.comboBoxcaddress);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.comboBoxcustomername);
			this.groupBox1.Controls.Add(this.comboBoxcustomermemo);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.comboBoxcustomerdate);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.comboBoxctel1);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Location = new System.Drawing.Point(25, 79);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(338, 258);
			this.groupBox1.TabIndex = 183;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 엑셀 자료 유형 ";
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_customer";
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(1000, 1000);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(100, 100);
			this.dw_list.TabIndex = 184;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.Visible = false;
			// 
			// comboBoxHP
			// 
			this.comboBoxHP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHP.Location = new System.Drawing.Point(100, 116);
			this.comboBoxHP.MaxDropDownItems = 10;
			this.comboBoxHP.Name = "comboBoxHP";
			this.comboBoxHP.Size = new System.Drawing.Size(221, 20);
			this.comboBoxHP.TabIndex = 170;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(21, 120);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 15);
			this.label2.TabIndex = 171;
			this.label2.Text = "휴 대 전 화";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(21, 191);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 15);
			this.label3.TabIndex = 172;
			this.label3.Text = "우 편 번 호";
			// 
			// comboBoxZIP
			// 
			this.comboBoxZIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxZIP.Location = new System.Drawing.Point(100, 187);
			this.comboBoxZIP.MaxDropDownItems = 10;
			this.comboBoxZIP.Name = "comboBoxZIP";
			this.comboBoxZIP.Size = new System.Drawing.Size(221, 20);
			this.comboBoxZIP.TabIndex = 173;
			// 
			// FormCustomerFromExcel
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(390, 420);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelLoadExcel);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.comboBoxCodeID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormCustomerFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormCustomerFromExcel";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormCustomerFromExcel_MouseDown);
			this.Load += new System.EventHandler(this.FormCustomerFromExcel_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormCustomerFromExcel_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region System Call
		/// <summary>
		/// Closes without saving anything; ib_saved keeps whatever value the last completed save
		/// set.
		/// </summary>
		private void labelClose_Click(object sender, System.EventArgs e) {
			this.Close();	
		}

		/// <summary>
		/// Stores the client-relative grab offset used while dragging.
		/// </summary>
		private void FormCustomerFromExcel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// On a borderless form, this keeps the grab point under the cursor. A grab at client
		/// (30,10) with the cursor at screen (500,300) puts the form at (470,290).
		/// </summary>
		private void FormCustomerFromExcel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Only a left-button drag moves the form; moves with other buttons are ignored.
			if(e.Button == MouseButtons.Left) {
				int li_X, li_Y;
				Point mp = MousePosition;

				li_X = mp.X - ipt_mousePoint.X;
				// Control.MousePosition is the same static screen position that mp holds, read a
				// second time.
				li_Y = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(li_X, li_Y);
			}
		}
		#endregion

		#region Custom Event
		/// <summary>
		/// Fills every mapping combo with the input file's column names. The whole table is read
		/// but only its columns are used, and no rows go into dw_list.
		/// </summary>
		private void labelLoadExcel_Click(object sender, System.EventArgs e) {
			// Cancel returns before any combo or connection is touched.
			if( openFileDialog1.ShowDialog() == DialogResult.Cancel ) { return; }

			string inputFile = openFileDialog1.FileName;
			string ls_SelectString = "";
			string ls_TableName = "";
			// Becomes true only when the text driver opened the file, and it decides how the table
			// name is found.
			bool lb_flag = false;

			string dir = "";
			string fName = "";

			// HDR=YES makes the first row the column names, and these become the combo items.
			oleDbConnection2.ConnectionString =
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + inputFile +
				"\";Extended Properties=\"Excel 8.0;HDR=YES\"";

			try {
				// A workbook opens here. Any other file, or an unreadable one, throws and takes
				// the text path.
				oleDbConnection2.Open();
			} catch ( System.Exception ) {
				// When the Excel provider cannot open the file, it is read as tab-separated text.
				// The text is rewritten as comma-delimited beside the input, with its extension
				// changed to ".csv". The text driver then opens that copy, or the input itself
				// when it is already named .csv.
				oleDbConnection2.Close();

				// sFile first holds the .csv path and is later reused to hold each converted line.
				// A file already named .csv, in any letter case, skips the conversion and is
				// opened as it is.
				string sFile = Path.ChangeExtension( inputFile, "csv" );
				if( String.Compare( sFile, inputFile, true ) != 0 ) {
				// The input is only read, while the .csv copy is created or overwritten.
				FileStream streamRead	= new FileStream( inputFile, FileMode.OpenOrCreate, FileAccess.Read );
				// From here on, inputFile names the copy, so the path split and the text driver
				// below use the copy.
				inputFile = sFile;
				FileStream streamWrite	= new FileStream( sFile, FileMode.Create, FileAccess.Write );

				// Both sides use the system default code page, so the text is written back in the
				// same encoding it was read with.
				StreamReader sr = new StreamReader( streamRead, System.Text.Encoding.Default );
				StreamWriter sw = new StreamWriter( streamWrite, System.Text.Encoding.Default );

				// 그대로 둬야 인식이 제대로 되는듯, Stream 포지션 0으로 설정
				sr.BaseStream.Seek( 0, System.IO.SeekOrigin.Begin );
				sw.BaseStream.Seek( 0, System.IO.SeekOrigin.Begin );

				// Peek returns -1 only at the end of the stream, so every line is copied,
				// including a last line with no newline.
				while( sr.Peek() > -1 ) {
					// Commas are dropped before tabs become commas, so a field like "1,000" cannot
					// split into two columns. For example, "1,000\tKim" becomes "1000,Kim".
					sFile = sr.ReadLine().Replace( ",", "" );
					sFile = sFile.Replace( "\t", "," );
					// One trailing comma is cut, but only when the line is longer than one
					// character. "a,b," becomes "a,b", while a line of just "," is kept.
					if( sFile.Length - 1 > -1 && sFile.Substring( sFile.Length - 1, 1 ) == "," && sFile.Length - 1 > 0 ) { sFile = sFile.Substring( 0, sFile.Length - 1 ); }
					sw.WriteLine( sFile );
				}

				// Stream 닫기
				sr.Close();
				// Closing the writer flushes the copy to disk before the text driver opens it.
				sw.Close();
				streamRead.Close();
				streamWrite.Close();
				}

				// 파일 경로 , 파일명 추출
				int i = inputFile.LastIndexOf( Path.DirectorySeparatorChar );
				fName = inputFile.Substring( i + 1, inputFile.Length - i -1 );
				dir = inputFile.Substring( 0, i );

				// The text driver takes the folder as Data Source, and the file name serves as the
				// table name used below.
				oleDbConnection2.ConnectionString =
					"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + dir +
					"\";Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";

				// TEXT로 다시 연결
				try {
					oleDbConnection2.Open();
					// Set only after the open succeeds, so a failed open returns with lb_flag
					// still false.
					lb_flag = true;
				} catch ( System.Exception ) {
					// Both the Excel and the text attempts failed; the method ends with the combos
					// unchanged.
					MessageBox.Show( "지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					oleDbConnection2.Close();
					return;
				}

			}

			DataTable schemaTable;
			if( lb_flag == false ) {
				// For a workbook, the first table in the schema rows is read; other sheets are
				// ignored.
				schemaTable = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});
				// A workbook's first table entry names the sheet to select from.
				ls_TableName = schemaTable.Rows[0]["Table_Name"].ToString();
			} else {
				// With the text driver, the file name including its extension is the table name.
				ls_TableName = fName;
			}

			ls_SelectString += " select ";
			ls_SelectString += "\t\t* ";
			ls_SelectString += "\tfrom ";
			// Brackets let a table name with dots or spaces, such as a file name, be used in the
			// query.
			ls_SelectString += "\t\t[" + ls_TableName + "] ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_SelectString, oleDbConnection2 );

			DataSet ds = new DataSet();
			// The connection is already open, so Fill leaves it open, and the using block closes
			// it when it ends, even when the catch returns.
			using( OleDbConnection cnn = oleDbConnection2 ) {
				try {
					using( OleDbDataAdapter da = new OleDbDataAdapter( ls_SelectString, oleDbConnection2 ) ) { 
						da.Fill(ds); 
					}

				} catch ( System.Exception e1 ) {
					// The first box shows the provider's error text, with the query as its
					// caption.
					MessageBox.Show( e1.Message, ls_SelectString );
					MessageBox.Show( "엑셀 파일 형식에 문제가 있습니다.\r\n\r\n자주 묻는 질문을 참고해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					oleDbConnection2.Close();
					return;
				}
			}

			DataTable resultTable = ds.Tables[0];

			// 콤보박스에 아이템 추가
			try {
				// Clearing first keeps a second load from adding a new file's columns after the
				// old ones.
				comboBoxcaddress.Items.Clear();
				comboBoxcemail.Items.Clear();
				comboBoxctel1.Items.Clear();
				comboBoxctel2.Items.Clear();
				comboBoxcustomerdate.Items.Clear();
				comboBoxcustomermemo.Items.Clear();
				comboBoxcustomername.Items.Clear();
				comboBoxHP.Items.Clear();
				comboBoxZIP.Items.Clear();

				comboBoxcaddress.Items.Add("[자료없음]");
				comboBoxcemail.Items.Add("[자료없음]");
				comboBoxctel1.Items.Add("[자료없음]");
				comboBoxctel2.Items.Add("[자료없음]");
				comboBoxcustomerdate.Items.Add("[자료없음]");
				comboBoxcustomermemo.Items.Add("[자료없음]");
				comboBoxcustomername.Items.Add("[자료없음]");
				comboBoxHP.Items.Add("[자료없음]");
				comboBoxZIP.Items.Add("[자료없음]");

				// Each combo holds "[자료없음]" at index 0 and then the file's columns in order, so
				// index k > 0 means column k-1. Rows[0] needs at least one data row; a header-only
				// file throws here and the catch leaves only the placeholder.
				for( int li_loop = 0; li_loop < resultTable.Columns.Count; li_loop++ ) {
					comboBoxcaddress.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxcemail.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxctel1.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxctel2.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxcustomerdate.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxcustomermemo.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxcustomername.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxHP.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
					comboBoxZIP.Items.Add(resultTable.Rows[0].Table.Columns[li_loop].ColumnName);
				}
			} catch ( System.Exception e1 ) {
				// The error text is kept only in a local. The method still closes the connection
				// and shows the loaded message.
				string message = e1.Message;
			}

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			// Shown after any load that got this far, telling the user to pick a column for each
			// field and then save.
			MessageBox.Show( "엑셀 파일을 불러왔습니다.\r\n\r\n각 컬럼의 기준을 설정후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}

		/// <summary>
		/// Does nothing; all setup is done in the constructor.
		/// </summary>
		private void FormCustomerFromExcel_Load(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Checks the nine combos in a fixed order and stops at the first one with no selection,
		/// then rereads the file and inserts the rows.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e) {
			string is_Path = Application.StartupPath;

			// The connection string is rebuilt on every save, so a change to is_dbFolder after the
			// dialog opened is used.
			if( millionaireMain.is_dbFolder == "기본 폴더" ) {
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + is_Path +
					"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			} else {
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder +
					"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Every field needs a selection. "[자료없음]" counts as one and yields a blank value.
			if( comboBoxcaddress.SelectedIndex < 0 ) {
				MessageBox.Show("[주소] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxcemail.SelectedIndex < 0 ) {
				MessageBox.Show("[이메일] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxctel1.SelectedIndex < 0 ) {
				MessageBox.Show("[생년월일 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxctel2.SelectedIndex < 0 ) {
				MessageBox.Show("[전화번호] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxHP.SelectedIndex < 0 ) {
				MessageBox.Show("[휴대전화] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxcustomerdate.SelectedIndex < 0 ) {
				MessageBox.Show("[등록일자 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxcustomermemo.SelectedIndex < 0 ) {
				MessageBox.Show("[비고] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxcustomername.SelectedIndex < 0 ) {
				MessageBox.Show("[고객명] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if( comboBoxZIP.SelectedIndex < 0 ) {
				MessageBox.Show("[우편번호] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The file is read again at save time with the chosen mapping. dw_list is refilled
			// from that read, not from the earlier load.
			loadExcel();
			// saveDw runs even if loadExcel returned early. In that case it finds dw_list empty,
			// because loadExcel resets it before any return, and it reports that there is nothing
			// to save.
			saveDw();
		}

		/// <summary>
		/// Builds a SELECT of the nine mapped columns and opens the file the same way
		/// labelLoadExcel_Click does. It then copies every returned row into dw_list, cleaning each
		/// field as it goes.
		/// </summary>
		private void loadExcel() {
			string inputFile = openFileDialog1.FileName;
			string ls_SelectString = "";
			string ls_TableName = "";
			// Example: with only the address combo on a column named Addr and every other combo on
			// the placeholder, this becomes "[Addr], ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' '  ".
			string ls_column = "";
			bool lb_flag = false;

			string dir = "";
			string fName = "";
			string is_Path = Application.StartupPath;

			// Cleared first, so a second Save does not insert the previous rows again when the
			// file cannot be read this time.
			dw_list.Reset();

			// The nine fields are added in a fixed order that must match row[0]..row[8] in the
			// copy loop below. Index 0 is "[자료없음]" and selects a literal ' ', which keeps later
			// columns in place. Only the last entry has no trailing comma.
			if( comboBoxcaddress.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				// SelectedItem is the column name exactly as the header row gave it, and the
				// brackets allow spaces in it.
				ls_column += "[" + comboBoxcaddress.SelectedItem.ToString() + "], ";
			}

			if( comboBoxcemail.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				ls_column += "[" + comboBoxcemail.SelectedItem.ToString() + "], ";
			}

			if( comboBoxctel1.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				ls_column += "[" + comboBoxctel1.SelectedItem.ToString() + "], ";
			}

			if( comboBoxctel2.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				ls_column += "[" + comboBoxctel2.SelectedItem.ToString() + "], ";
			}

			if( comboBoxcustomerdate.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				ls_column += "[" + comboBoxcustomerdate.SelectedItem.ToString() + "], ";
			}

			if( comboBoxcustomermemo.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				ls_column += "[" + comboBoxcustomermemo.SelectedItem.ToString() + "], ";
			}

			if( comboBoxcustomername.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				ls_column += "[" + comboBoxcustomername.SelectedItem.ToString() + "], ";
			}

			if( comboBoxHP.SelectedIndex == 0 ) {
				ls_column += "' ', ";
			} else {
				ls_column += "[" + comboBoxHP.SelectedItem.ToString() + "], ";
			}

			if( comboBoxZIP.SelectedIndex == 0 ) {
				ls_column += "' '  ";
			} else {
				ls_column += "[" + comboBoxZIP.SelectedItem.ToString() + "]  ";
			}

			// Same Excel connection as in labelLoadExcel_Click, and the same fallback follows.
			oleDbConnection2.ConnectionString =
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + inputFile +
				"\";Extended Properties=\"Excel 8.0;HDR=YES\"";

			// 연결되지 않으면 TEXT로 연결
			try {
				oleDbConnection2.Open();
			} catch ( System.Exception ) {

				// Same conversion as in labelLoadExcel_Click: commas are dropped, tabs become
				// commas, and one trailing comma is cut.
				string sFile = Path.ChangeExtension( inputFile, "csv" );
				if( String.Compare( sFile, inputFile, true ) != 0 ) {
				FileStream streamRead	= new FileStream( inputFile, FileMode.OpenOrCreate, FileAccess.Read );
				inputFile = sFile;
				FileStream streamWrite	= new FileStream( sFile, FileMode.Create, FileAccess.Write );

				StreamReader sr = new StreamReader( streamRead, System.Text.Encoding.Default );
				StreamWriter sw = new StreamWriter( streamWrite, System.Text.Encoding.Default );

				// 그대로 둬야 인식이 제대로 되는듯, Stream 포지션 0으로 설정
				sr.BaseStream.Seek( 0, System.IO.SeekOrigin.Begin );
				sw.BaseStream.Seek( 0, System.IO.SeekOrigin.Begin );

				while( sr.Peek() > -1 ) {
					sFile = sr.ReadLine().Replace( ",", "" );
					sFile = sFile.Replace( "\t", "," );
					if( sFile.Length - 1 > -1 && sFile.Substring( sFile.Length - 1, 1 ) == "," && sFile.Length - 1 > 0 ) { sFile = sFile.Substring( 0, sFile.Length - 1 ); }

					sw.WriteLine( sFile );
				}

				// Stream 닫기
				sr.Close();
				sw.Close();
				streamRead.Close();
				streamWrite.Close();
				}

				// 파일 경로 , 파일명 추출
				int i = inputFile.LastIndexOf( Path.DirectorySeparatorChar );
				fName = inputFile.Substring( i + 1, inputFile.Length - i -1 );
				dir = inputFile.Substring( 0, i );

				oleDbConnection2.ConnectionString =
					"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + dir +
					"\";Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";

				// TEXT로 다시 연결
				try {
					oleDbConnection2.Open();
					lb_flag = true;
				} catch ( System.Exception ) {
					MessageBox.Show( "지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					oleDbConnection2.Close();
					return;
				}
			}

			DataTable schemaTable;
			if( lb_flag == false ) {
				// Only the first sheet is read, as when the combos were filled.
				schemaTable = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});
				ls_TableName = schemaTable.Rows[0]["Table_Name"].ToString();
			} else {
				ls_TableName = fName;
			}

			ls_SelectString += " select ";
			// The mapped expressions take the place of the * used in the load step, so the result
			// always has exactly nine columns.
			ls_SelectString += ls_column;
			ls_SelectString += " from [";
			ls_SelectString += ls_TableName + "] ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_SelectString, oleDbConnection2 );

			DataSet ds = new DataSet();

			using( OleDbConnection cnn = oleDbConnection1 ) {
				try {
					using( OleDbDataAdapter da = new OleDbDataAdapter( ls_SelectString, oleDbConnection2 ) ) { 
						da.Fill(ds); 
					}

				} catch ( System.Exception e1 ) {
					// Only the provider's message is shown. dw_list stays empty because it was
					// reset above.
					MessageBox.Show( e1.Message );
					oleDbConnection2.Close();
					return;
				}
			}

			DataTable resultTable = ds.Tables[0];

			int i_Row = 0;
			fName = "";

			oleDbCommand1.Dispose();
			// The read is finished and the rows are held in resultTable, so the file connection is
			// closed before the copy loop.
			oleDbConnection2.Close();

			// row[0] to row[8] follow the SELECT order: address, email, ctel1, ctel2, date, memo,
			// name, hp, zip.
			foreach( System.Data.DataRow row in resultTable.Rows ) {
				try {
					// InsertRow(0) appends at the end, so rows keep the file's order.
					i_Row = dw_list.InsertRow(0);

					// Text fields are copied as read; a placeholder column gives a single space.
					dw_list.SetItemString(i_Row, "caddress", row[0].ToString());
					dw_list.SetItemString(i_Row, "cemail", row[1].ToString());
					// Dots, spaces, hyphens, slashes and underscores are removed. "010.1234.5678"
					// becomes "01012345678".
					dw_list.SetItemString(i_Row, "ctel1", row[2].ToString().Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("_", ""));

					// Numbers starting with "02" get two leading spaces and all others one, so
					// "02-123-4567" becomes "  021234567". saveDw strips spaces again before the
					// insert, so the padding never reaches customerTable.
					if( row[3].ToString().StartsWith("02") ) {
						dw_list.SetItemString(i_Row, "ctel2", "  " + row[3].ToString().Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("_", ""));
					} else {
						dw_list.SetItemString(i_Row, "ctel2", " " + row[3].ToString().Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("_", ""));
					}
					// Colons are not stripped. Text like "2020-01-15 0:00:00" becomes
					// "202001150:00:00", and saveDw keeps the first 8 characters, "20200115".
					dw_list.SetItemString(i_Row, "customerdate", row[4].ToString().Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("_", ""));
					dw_list.SetItemString(i_Row, "customermemo", row[5].ToString());
					dw_list.SetItemString(i_Row, "customername", row[6].ToString());
					// The leading space on hp and c_zip is removed again in saveDw.
					dw_list.SetItemString(i_Row, "hp", " " + row[7].ToString().Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("_", ""));
					dw_list.SetItemString(i_Row, "c_zip", " " + row[8].ToString().Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("_", ""));

				} catch ( System.Exception e1 ) {
					// A failing row shows its message and the loop moves on, so the remaining rows
					// are still buffered.
					MessageBox.Show(e1.Message, "확인");
				}
			}
			
		}


		/// <summary>
		/// First checks every buffered row, then inserts each one into customerTable with a
		/// parameterized command. Each value is cut to a fixed length, or replaced by a single
		/// space when it is blank.
		/// </summary>
		private void saveDw() {
			int li_1 = 0;
			// Commits any pending edit in dw_list, so GetItemString reads the final values.
			dw_list.AcceptText();
			string ls_query = "";

			// DataWindow rows are 1-based, so the loop runs from 1 to RowCount.
			for( int i = 1; i < dw_list.RowCount + 1; i++ ) {
				li_1++;
				// All rows are checked before the database is opened. One row with a blank name
				// stops the whole save and inserts nothing.
				if( dw_list.GetItemString(i, "customername").ToString().Trim() == "" ) {
					MessageBox.Show("엑셀 파일의 고객명 컬럼중 고객명이 없는 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// li_1 counts the rows; zero means dw_list was empty.
			if( li_1 == 0 ) {
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string dbPath = Application.StartupPath;

			if( millionaireMain.is_dbFolder == "기본 폴더" ) {
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + dbPath +
					"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			} else {
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder +
					"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// The connection is opened only when it is closed, and it stays open for the whole
			// insert loop.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			for( int i = 1; i < dw_list.RowCount + 1; i++ ) {
				// The query text is rebuilt for each row, along with a new command.
				ls_query = " insert into customerTable ";
				ls_query += "\t\t(customerdate, customername, ctel1, ctel2, cemail, caddress, customermemo, hp, c_zip) ";
				ls_query += "\tvalues ";
				ls_query += "\t\t(@customerdate, @customername, @ctel1, @ctel2, @cemail, @caddress, @customermemo, @hp, @c_zip) ";
				// OleDb binds parameters by position, not by name. The Add calls below must
				// therefore follow the order of the VALUES list.
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_query, oleDbConnection1 );

				// 등록일자
				if(dw_list.GetItemString(i, "customerdate").Trim() == "") {
					oleDbCommand1.Parameters.Add( "@customerdate", " " );
				} else if(dw_list.GetItemString(i, "customerdate").Length > 8) {
					oleDbCommand1.Parameters.Add( "@customerdate", dw_list.GetItemString(i, "customerdate").Substring(0, 8));
				} else {
					oleDbCommand1.Parameters.Add( "@customerdate", dw_list.GetItemString(i, "customerdate"));
				}

				// 고객명
				if( dw_list.GetItemString(i, "customername").Length > 50) {
					oleDbCommand1.Parameters.Add( "@customername", dw_list.GetItemString(i, "customername").Substring(0,50));
				} else {
					oleDbCommand1.Parameters.Add( "@customername", dw_list.GetItemString(i, "customername"));
				}

				// 전화번호-1
				if(dw_list.GetItemString(i, "ctel1").Trim() == "") {
					oleDbCommand1.Parameters.Add( "@ctel1", " ");
				} else if( dw_list.GetItemString(i, "ctel1").Replace("-", "").Replace(" ","").Length > 12) {
					oleDbCommand1.Parameters.Add( "@ctel1", dw_list.GetItemString(i, "ctel1").Replace("-", "").Replace(" ","").Substring(0,12));
				} else {
					oleDbCommand1.Parameters.Add( "@ctel1", dw_list.GetItemString(i, "ctel1").Replace("-", "").Replace(" ",""));
				}

				// 전화번호-2
				if(dw_list.GetItemString(i, "ctel2").Trim() == "") {
					oleDbCommand1.Parameters.Add( "@ctel2", " ");
				} else if( dw_list.GetItemString(i, "ctel2").Replace("-", "").Replace(" ","").Length > 12) {
					oleDbCommand1.Parameters.Add( "@ctel2", dw_list.GetItemString(i, "ctel2").Replace("-", "").Replace(" ","").Substring(0,12));
				} else {
					oleDbCommand1.Parameters.Add( "@ctel2", dw_list.GetItemString(i, "ctel2").Replace("-", "").Replace(" ",""));
				}

				// 이메일
				if(dw_list.GetItemString(i, "cemail").Trim() == "") {
					oleDbCommand1.Parameters.Add( "@cemail", " ");
				} else if( dw_list.GetItemString(i, "cemail").Length > 50) {
					oleDbCommand1.Parameters.Add( "@cemail", dw_list.GetItemString(i, "cemail").Substring(0,50));
				} else {
					oleDbCommand1.Parameters.Add( "@cemail", dw_list.GetItemString(i, "cemail"));
				}

				// 주소
				if(dw_list.GetItemString(i, "caddress").Trim() == "") {
					oleDbCommand1.Parameters.Add( "@caddress", " ");
				} else if( dw_list.GetItemString(i, "caddress").Length > 200) {
					oleDbCommand1.Parameters.Add( "@caddress", dw_list.GetItemString(i, "caddress").Substring(0,200));
				} else {
					oleDbCommand1.Parameters.Add( "@caddress", dw_list.GetItemString(i, "caddress"));
				}

				// 비고
				if(dw_list.GetItemString(i, "customermemo").Trim() == "") {
					oleDbCommand1.Parameters.Add( "@customermemo", " ");
				} else if( dw_list.GetItemString(i, "customermemo").Length > 200) {
					oleDbCommand1.Parameters.Add( "@customermemo", dw_list.GetItemString(i, "customermemo").Substring(0,200));
				} else {
					oleDbCommand1.Parameters.Add( "@customermemo", dw_list.GetItemString(i, "customermemo"));
				}

				// 휴대전화
				if(dw_list.GetItemString(i, "hp").Trim() == "") {
					// hp and c_zip have their spaces and hyphens removed but are not cut to any
					// length.
					oleDbCommand1.Parameters.Add( "@hp", " ");
				} else {
					oleDbCommand1.Parameters.Add( "@hp", dw_list.GetItemString(i, "hp").Replace("-", "").Replace(" ",""));
				}

				// 우편번호
				if(dw_list.GetItemString(i, "c_zip").Trim() == "") {
					oleDbCommand1.Parameters.Add( "@c_zip", " ");
				} else {
					oleDbCommand1.Parameters.Add( "@c_zip", dw_list.GetItemString(i, "c_zip").Replace("-", "").Replace(" ",""));
				}

				// Each row is inserted by its own command. A failing row shows its message and the
				// loop goes on, so rows already inserted stay.
				try {
					oleDbCommand1.ExecuteNonQuery();
				} catch( System.Exception e1 ) {
					MessageBox.Show(e1.Message);
				}

				// Each per-row command is disposed before the next one is built.
				oleDbCommand1.Dispose();
			}
			
			// Closed once all rows have been tried; the success message follows even when some
			// inserts showed errors.
			oleDbConnection1.Close();
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// This is set once the loop finishes, even if some inserts reported errors.
			ib_saved = true;
		}

		/// <summary>
		/// Tells the caller whether a save ran, for example so it can refresh its customer list.
		/// </summary>
		public bool checkSaved() {
			return ib_saved;
		}
		#endregion

	}
}
