/*
 * Lets the user pick an Excel workbook or a delimited text file, lists its column names in seven
 * combo boxes, and turns the chosen column for each stock-release field into a select-list
 * fragment. labelLoadExcel_Click opens the file through Jet, falling back to a comma-separated
 * copy read by the text driver, then fills the combos. labelSave_Click requires a choice in every
 * combo, sets ib_apply and calls makeQuery. checkApply, getQuery and getFileName expose the
 * results of those two clicks. The form has no border and is dragged by its MouseDown and
 * MouseMove handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace millionaireMain {
	public class FormStockSellFromExcel : System.Windows.Forms.Form {
		#region 디자인 관리 변수
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Offset of the last mouse press inside the form, set in MouseDown and subtracted in
		/// MouseMove.
		/// </summary>
		private System.Drawing.Point	ipt_mousePoint;
		public bool	ib_edit;
		private bool	ib_saved;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label labelLoadExcel;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ComboBox comboBoxCodeID;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox1;
		#endregion
		/// <summary>
		/// Holds only the select-list fragment built by makeQuery, with no select or from keywords,
		/// and stays empty until Apply passes validation.
		/// </summary>
		string	is_query ="";
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.ComboBox comboBox_st_name;
		private System.Windows.Forms.ComboBox comboBox_sell_price;
		private System.Windows.Forms.ComboBox comboBox_st_registerdate;
		private System.Windows.Forms.ComboBox comboBox_st_buy_from;
		private System.Windows.Forms.ComboBox comboBox_st_init_amount;
		private System.Windows.Forms.ComboBox comboBox_st_each;
		private System.Windows.Forms.ComboBox comboBox_st_price;
		/// <summary>
		/// Stays false when the form is closed with labelClose, so checkApply tells a closed
		/// dialog's reader whether Apply ran.
		/// </summary>
		private bool	ib_apply;
		private System.ComponentModel.Container components = null;

		public FormStockSellFromExcel() {
			InitializeComponent();
			string		ls_current ="";
			ls_current = Application.StartupPath;
			// When is_dbFolder equals this marker string, the database sits beside the executable.
			// Otherwise, is_dbFolder is the database folder.
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + ls_current +  "\\Millionaire.dtz\";User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}else {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder +  "\\Millionaire.dtz\";User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			// Replaces the library path set in the designer with one relative to the running
			// executable.
			dw_list.LibraryList =ls_current + "\\millionaire.pbl";
			dw_list.DataWindowObject ="dw_client";
			dw_list.SetRedrawOn();
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The seven combos in groupBox1 use DropDownList style, so the user can only pick a loaded
		/// column name or the no-data entry and cannot type one. dw_list is invisible and placed at
		/// (1000,1000), outside the 390x420 client area, and comboBoxCodeID is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormStockSellFromExcel));
			this.label4 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.comboBox_st_name = new System.Windows.Forms.ComboBox();
			this.comboBox_sell_price = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBox_st_registerdate = new System.Windows.Forms.ComboBox();
			this.labelLoadExcel = new System.Windows.Forms.Label();
			this.comboBox_st_buy_from = new System.Windows.Forms.ComboBox();
			this.comboBox_st_init_amount = new System.Windows.Forms.ComboBox();
			this.comboBox_st_each = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBox_st_price = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(21, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 15);
			this.label4.TabIndex = 23;
			this.label4.Text = "출 고 금 액";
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
			this.label6.Location = new System.Drawing.Point(21, 159);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 15);
			this.label6.TabIndex = 20;
			this.label6.Text = "출 고 단 가";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(21, 57);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(66, 15);
			this.label9.TabIndex = 19;
			this.label9.Text = "재   고   명";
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
			this.label1.Size = new System.Drawing.Size(162, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "엑셀 파일로 재고 출고 등록";
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(285, 385);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 144;
			this.labelSave.Text = "적   용";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// comboBox_st_name
			// 
			this.comboBox_st_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_name.Location = new System.Drawing.Point(100, 53);
			this.comboBox_st_name.Name = "comboBox_st_name";
			this.comboBox_st_name.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_name.TabIndex = 12;
			// 
			// comboBox_sell_price
			// 
			this.comboBox_sell_price.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_sell_price.Location = new System.Drawing.Point(100, 155);
			this.comboBox_sell_price.Name = "comboBox_sell_price";
			this.comboBox_sell_price.Size = new System.Drawing.Size(221, 20);
			this.comboBox_sell_price.TabIndex = 17;
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(21, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(66, 15);
			this.label16.TabIndex = 161;
			this.label16.Text = "출 고 일 자";
			// 
			// comboBox_st_registerdate
			// 
			this.comboBox_st_registerdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_registerdate.Location = new System.Drawing.Point(100, 28);
			this.comboBox_st_registerdate.Name = "comboBox_st_registerdate";
			this.comboBox_st_registerdate.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_registerdate.TabIndex = 11;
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
			// comboBox_st_buy_from
			// 
			this.comboBox_st_buy_from.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_buy_from.Location = new System.Drawing.Point(100, 105);
			this.comboBox_st_buy_from.Name = "comboBox_st_buy_from";
			this.comboBox_st_buy_from.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_buy_from.TabIndex = 15;
			// 
			// comboBox_st_init_amount
			// 
			this.comboBox_st_init_amount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_init_amount.Location = new System.Drawing.Point(100, 180);
			this.comboBox_st_init_amount.Name = "comboBox_st_init_amount";
			this.comboBox_st_init_amount.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_init_amount.TabIndex = 18;
			// 
			// comboBox_st_each
			// 
			this.comboBox_st_each.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_each.Location = new System.Drawing.Point(100, 80);
			this.comboBox_st_each.Name = "comboBox_st_each";
			this.comboBox_st_each.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_each.TabIndex = 14;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(21, 109);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(66, 15);
			this.label12.TabIndex = 169;
			this.label12.Text = "거   래   처";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(21, 84);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 15);
			this.label11.TabIndex = 168;
			this.label11.Text = "메         모";
			// 
			// comboBox_st_price
			// 
			this.comboBox_st_price.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_price.Location = new System.Drawing.Point(100, 130);
			this.comboBox_st_price.Name = "comboBox_st_price";
			this.comboBox_st_price.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_price.TabIndex = 16;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(21, 134);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 15);
			this.label10.TabIndex = 166;
			this.label10.Text = "출 고 수 량";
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
			this.label26.Text = "[엑셀 읽기] 를 클릭하여 엑셀 자료 유형을 설정 후 [적용] 을 클릭";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.comboBox_st_buy_from);
			this.groupBox1.Controls.Add(this.comboBox_st_init_amount);
			this.groupBox1.Controls.Add(this.comboBox_st_each);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.comboBox_st_price);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.comboBox_st_name);
			this.groupBox1.Controls.Add(this.comboBox_sell_price);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.comboBox_st_registerdate);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(25, 79);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(338, 220);
			this.groupBox1.TabIndex = 183;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 엑셀 자료 유형 ";
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_client";
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(1000, 1000);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(100, 100);
			this.dw_list.TabIndex = 184;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.Visible = false;
			// 
			// FormStockSellFromExcel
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
			this.Name = "FormStockSellFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormStockSellFromExcel";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormStockSellFromExcel_MouseDown);
			this.Load += new System.EventHandler(this.FormStockSellFromExcel_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormStockSellFromExcel_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private void labelClose_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void FormStockSellFromExcel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Stores the grab point inside the form for the drag in MouseMove.
			this.ipt_mousePoint = new Point(e.X, e.Y);		
		}

		private void FormStockSellFromExcel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			int		li_x, li_y;
			if(e.Button == MouseButtons.Left) {
				// Subtracting the grab offset keeps the grabbed point under the cursor, because
				// the form has no border. For example, a grab at (30,10) with the cursor at
				// (500,300) places the form at (470,290).
				li_x = Control.MousePosition.X-this.ipt_mousePoint.X;
				li_y = Control.MousePosition.Y-this.ipt_mousePoint.Y;
				this.SetDesktopLocation(li_x, li_y);
			}	
		}

		private void labelLoadExcel_Click(object sender, System.EventArgs e) {
			if(this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
				return;
			string strFileName = "", strWorkSheet = "";
			string strConnLocal = this.openFileDialog1.FileName;
			bool conv = false;
			string		ls_path ="", ls_file ="";
			//엑셀 연결 확인
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
				"Data Source=\"" + strConnLocal + "\";" + "Extended Properties=\"Excel 8.0;HDR=YES\"";
			// When Jet cannot open the file as an Excel workbook, the file is read as
			// tab-separated text and rewritten as a comma-separated file beside it (a chosen .csv
			// file is used as it is), which the Jet text driver is then asked to open.
			try {
			    oleDbConnection2.Open();
			}
			catch(Exception e1) {
				oleDbConnection2.Close();
				// ChangeExtension maps C:\data\sales.xls to C:\data\sales.csv, and the
				// case-insensitive compare treats a chosen SALES.CSV as already being the target,
				// so the conversion is skipped.
				string		li_targetfilename =Path.ChangeExtension(strConnLocal, "csv");
				if(String.Compare(li_targetfilename, strConnLocal, true) != 0) {
				FileStream	ofs =new FileStream(strConnLocal, FileMode.OpenOrCreate, FileAccess.Read);
				strConnLocal =li_targetfilename;
				// FileMode.Create overwrites any existing file of the same name beside the source.
				FileStream	ofs1 =new FileStream(li_targetfilename, FileMode.Create, System.IO.FileAccess.Write);
				// Both streams use the system default code page, so text bytes pass through
				// unchanged in encoding.
				StreamReader	objReader =new StreamReader(ofs, System.Text.Encoding.Default);
				StreamWriter	objWriter =new StreamWriter(ofs1, System.Text.Encoding.Default);
				objReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				objWriter.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				while (objReader.Peek() > -1) {
					//단, 쉼표(,)는 사용할 수 없다.
					//쉼표는 없애고 탭키를 쉼표로 바꾼다. (주의 csv 파일은 쉼표로 필드를 구분한다)
					li_targetfilename =objReader.ReadLine().Replace(",", "");
					li_targetfilename = li_targetfilename.Replace("\t", ",");
		            // 끝에 쉼표 제거
					if(li_targetfilename.Length-1 >-1 && li_targetfilename.Substring(li_targetfilename.Length-1, 1) == ",") {
						// A line that is only a single comma is written out unchanged.
						if(li_targetfilename.Length-1 >0)
							li_targetfilename = li_targetfilename.Substring(0, li_targetfilename.Length - 1);
					}
					objWriter.WriteLine(li_targetfilename);
				}
				// The writer is closed before the text driver opens the folder, so that the
				// rewritten file is complete.
				objReader.Close();
				objWriter.Close();
				ofs.Close();
				ofs1.Close();
				}
				//파일이름과 경로이름 분리
				int	li_index =(int)strConnLocal.LastIndexOf(Path.DirectorySeparatorChar);
				// For example, C:\data\sales.csv gives ls_file sales.csv and ls_path C:\data,
				// because the text driver takes a folder as its source and each file in it as a
				// table.
				ls_file =strConnLocal.Substring(li_index+1,strConnLocal.Length -li_index -1);
				ls_path =strConnLocal.Substring(0,li_index);
				oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
					"Data Source=\"" + ls_path + "\";" + "Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";
				try {
					oleDbConnection2.Open();
					// conv selects the file name, not the schema lookup, as the table name below.
					conv = true;
				}
				catch(Exception e2) {
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection2.Close();
					return;
				}
			}
			//워크시트 이름 얻기
			if(conv == false) {
				// Only the first table in the schema list is read, so any other sheets in the
				// workbook are ignored.
				System.Data.DataTable tablesExcel = oleDbConnection2.GetOleDbSchemaTable(
					System.Data.OleDb.OleDbSchemaGuid.Tables, 
					new object[] {null,null,null,"TABLE"});
				
				//작업 테이블 이름
				strWorkSheet = tablesExcel.Rows[0]["Table_Name"].ToString();
			}
			else {
				//이도시 워크시트이름은 csv파일명과 같다
				strWorkSheet =ls_file;
			}
			//전체 자료 일단 읽기,
			//필요한 처리는 따로분리
			strFileName = " select ";
			strFileName += "		* ";
			strFileName += "	from ";
			strFileName = 		strFileName + "		[" + strWorkSheet + "] ";
			// For a workbook this becomes select * from [Sheet1$]-style text, and for a text file
			// select * from [sales.csv].
			oleDbCommand1 = new OleDbCommand(strFileName, oleDbConnection2);
			//Dataset 생성
			DataSet	iobj_ds =new DataSet();
			//꼭 Using 문 사용. 아니면 Conncection 을 닫을수 없다.
			using (OleDbConnection OleConn = oleDbConnection2) {
				using (OleDbDataAdapter Objadapter = new OleDbDataAdapter(strFileName, oleDbConnection2)) {
					try {
						// The connection is already open, so Fill reads every row and leaves it
						// open until the using block ends.
						Objadapter.Fill(iobj_ds);
					}
					catch(Exception e2) {
						MessageBox.Show(e2.Message, strFileName);
						MessageBox.Show("엑셀 파일 형식에 문제가 있습니다.\r\n\r\n자주 묻는 질문을 참고해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection2.Close();
						return;
					}
				}
			}
			// With HDR=YES, the first row of the sheet supplies the column names, and the data
			// starts on the second row.
			DataTable	iobj_dt =iobj_ds.Tables[0];
			//첫번째가 제목
			try {
				comboBox_sell_price.Items.Clear();
				comboBox_st_buy_from.Items.Clear();
				comboBox_st_each.Items.Clear();
				comboBox_st_init_amount.Items.Clear();
				comboBox_st_name.Items.Clear();
				comboBox_st_price.Items.Clear();
				comboBox_st_registerdate.Items.Clear();
				// Item 0 of every combo is the no-data entry. Index 0 means the field is unmapped,
				// and index k means column k-1.
				comboBox_sell_price.Items.Add("[자료없음]");
				comboBox_st_buy_from.Items.Add("[자료없음]");
				comboBox_st_each.Items.Add("[자료없음]");
				comboBox_st_init_amount.Items.Add("[자료없음]");
				comboBox_st_name.Items.Add("[자료없음]");
				comboBox_st_price.Items.Add("[자료없음]");
				comboBox_st_registerdate.Items.Add("[자료없음]");
				for(int ii=0; ii<iobj_dt.Columns.Count; ii++) {
					comboBox_sell_price.Items.Add(iobj_dt.Columns[ii].ColumnName);
					comboBox_st_buy_from.Items.Add(iobj_dt.Columns[ii].ColumnName);
					comboBox_st_each.Items.Add(iobj_dt.Columns[ii].ColumnName);
					comboBox_st_init_amount.Items.Add(iobj_dt.Columns[ii].ColumnName);
					comboBox_st_name.Items.Add(iobj_dt.Columns[ii].ColumnName);
					comboBox_st_price.Items.Add(iobj_dt.Columns[ii].ColumnName);
					comboBox_st_registerdate.Items.Add(iobj_dt.Columns[ii].ColumnName);
				}
			}
			catch(Exception e3) {
				// Any failure while filling the combos is swallowed, so the success message below
				// still appears, possibly with partly filled combos.
				string	ls_a =e3.Message;
			}
			finally {
				// Runs on both paths, so the connection is closed before the message box shows.
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
			}
			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n각 컬럼의 기준을 설정후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		private void FormStockSellFromExcel_Load(object sender, System.EventArgs e) {
		}

		private void labelSave_Click(object sender, System.EventArgs e) {
			string		ls_path =Application.StartupPath;
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				// Rebuilds the database connection string by the same rule as the constructor.
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + ls_path +  "\\Millionaire.dtz\";User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}else {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder +  "\\Millionaire.dtz\";User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			// SelectedIndex is below zero only when nothing was chosen. Choosing the no-data entry
			// counts as a choice.
			if(comboBox_st_registerdate.SelectedIndex <0) {
				MessageBox.Show("[출고일자] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(comboBox_st_name.SelectedIndex <0) {
				MessageBox.Show("[재고명] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(comboBox_st_each.SelectedIndex <0) {
				MessageBox.Show("[메모] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(comboBox_st_buy_from.SelectedIndex <0) {
				MessageBox.Show("[거래처] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(comboBox_st_price.SelectedIndex <0) {
				MessageBox.Show("[출고수량] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(comboBox_sell_price.SelectedIndex <0) {
				MessageBox.Show("[출고단가 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(comboBox_st_init_amount.SelectedIndex <0) {
				MessageBox.Show("[출고금액] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// This is the only place ib_apply becomes true. It is set before Close so that a
			// caller reading checkApply after the dialog returns sees the result.
			this.ib_apply =true;
			// makeQuery reads the same selections just validated, so every SelectedIndex is 0 or
			// more and SelectedItem is never null there.
			makeQuery();
			Close();
		}
		/// <summary>
		/// Reports whether Apply passed validation, even after the form has closed.
		/// </summary>
		public bool checkApply() {
			return this.ib_apply;
		}
		/// <summary>
		/// Returns an empty string unless Apply succeeded.
		/// </summary>
		public string getQuery() {
			return this.is_query;
		}
		/// <summary>
		/// Returns the path chosen in the dialog, even when a converted .csv file was the one
		/// actually read.
		/// </summary>
		public string getFileName() {
			// Empty until a file has been chosen, because the dialog's FileName starts out empty.
			return this.openFileDialog1.FileName;
		}
		/// <summary>
		/// Builds a select list in this fixed order: sell_price, buy_from, each, init_amount, name,
		/// price, registerdate. The caller reads columns by this position, not by their labels.
		/// </summary>
		private void makeQuery() {
			string		strFileName ="";		//쿼리
			string		strConnLocal = this.openFileDialog1.FileName;
			string		ls_path =Application.StartupPath;

			//쿼리 수립
			//기본 자료
			if(comboBox_sell_price.SelectedIndex == 0) {
				strFileName += "' ', ";
			}		//null
			else {
				// The brackets let column names that contain spaces pass through as identifiers.
				strFileName = strFileName + "[" + comboBox_sell_price.SelectedItem.ToString() + "], ";
			}
			if(comboBox_st_buy_from.SelectedIndex == 0) {
				strFileName += "' ', ";
			}		//null
			else {
				// The labels on screen differ from the combo names: st_buy_from is 거래처, st_each is
				// 메모, st_price is 출고수량, sell_price is 출고단가 and st_init_amount is 출고금액.
				strFileName = strFileName + "[" + comboBox_st_buy_from.SelectedItem.ToString() + "], ";
			}
			if(comboBox_st_each.SelectedIndex == 0) {
				strFileName += "' ', ";
			}		//null
			else {
				strFileName = strFileName + "[" + comboBox_st_each.SelectedItem.ToString() + "], ";
			}
			if(comboBox_st_init_amount.SelectedIndex == 0) {
				strFileName += "' ', ";
			}		//null
			else {
				strFileName = strFileName + "[" + comboBox_st_init_amount.SelectedItem.ToString() + "], ";
			}
			if(comboBox_st_name.SelectedIndex == 0) {
				strFileName += "' ', ";
			}		//null
			else {
				strFileName = strFileName + "[" + comboBox_st_name.SelectedItem.ToString() + "], ";
			}
			if(comboBox_st_price.SelectedIndex == 0) {
				strFileName += "' ', ";
			}		//null
			else {
				strFileName = strFileName + "[" + comboBox_st_price.SelectedItem.ToString() + "], ";
			}
			// For example, with only registerdate mapped, to Date, the result is ' ', ' ', ' ', '
			// ', ' ', ' ', [Date] with a trailing space.
			if(comboBox_st_registerdate.SelectedIndex == 0) {
				// The last item has no trailing comma, so it must stay last.
				strFileName += "' ' ";
			}		//null
			else {
				strFileName = strFileName + "[" + comboBox_st_registerdate.SelectedItem.ToString() + "] ";
			}
			// Overwrites any fragment from an earlier Apply, so only the last successful mapping
			// is returned.
			this.is_query =strFileName;
		}
	}
}
