/*
 * A borderless dialog that lets the user map columns of a spreadsheet or delimited text file to
 * thirteen stock fields and turns that mapping into a SQL select list. labelLoadExcel_Click opens
 * the chosen file through the Jet OLE DB provider, first as an Excel workbook and otherwise as
 * tab-separated text converted to a comma-delimited copy, then fills each field's drop-down with
 * the file's column names after a "[자료없음]" entry. labelSave_Click requires a pick in every list,
 * sets ib_apply, has makeQuery store the select list in is_query, and closes the form. A caller
 * then reads checkApply, getQuery and getFileName. The mouse handlers share ipt_mousePoint so the
 * form can be dragged by its background.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;


namespace millionaireMain
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	/// </summary>
	public class FormStockFromExcel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Grab offset recorded by FormStockFromExcel_MouseDown and read by
		/// FormStockFromExcel_MouseMove while dragging.
		/// </summary>
		private System.Drawing.Point	ipt_mousePoint;
		public bool ib_edit	= false;
		private bool				ib_saved;		
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label labelLoadExcel;
		/// <summary>
		/// Its FileName is what getFileName returns; the filter offers .xls and .csv files.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Given a ledger database connection string in the constructor and again on each Apply,
		/// from millionaireMain.is_dbFolder.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ComboBox comboBoxCodeID;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Hidden DataWindow control bound to the dw_client object from the pbl library in the
		/// startup folder.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Connection to the user's chosen file; labelLoadExcel_Click rewrites its connection
		/// string on every load, for a workbook or for the folder of a converted text file.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// Each of the thirteen field lists, these ten plus comboBoxStockCode, comboBoxWareHouse
		/// and comboBoxLink, holds "[자료없음]" at index 0 and the loaded file's columns from index 1
		/// on, so index k names the file's k-th column.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_st_name;
		private System.Windows.Forms.ComboBox comboBox_sell_price;
		private System.Windows.Forms.ComboBox comboBox_st_now_amount;
		private System.Windows.Forms.ComboBox comboBox_st_registerdate;
		private System.Windows.Forms.ComboBox comboBox_st_size;
		private System.Windows.Forms.ComboBox comboBox_st_buy_from;
		private System.Windows.Forms.ComboBox comboBox_st_init_amount;
		private System.Windows.Forms.ComboBox comboBox_st_each;
		private System.Windows.Forms.ComboBox comboBox_st_price;
		private System.Windows.Forms.ComboBox comboBox_st_safe_amount;
		/// <summary>
		/// Set to true only by labelSave_Click after every list has a selection; returned by
		/// checkApply.
		/// </summary>
		private bool ib_apply = false;
		/// <summary>
		/// The select list built by makeQuery; stays "" until Apply succeeds.
		/// </summary>
		private string is_query = "";
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxWareHouse;
		private System.Windows.Forms.ComboBox comboBoxStockCode;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox comboBoxLink;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, points oleDbConnection1 at the ledger database, and binds dw_list
		/// to the dw_client object.
		/// </summary>
		public FormStockFromExcel()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
			// The executable's folder; it is used both for the default database location and for
			// the DataWindow library path.
			string	ls_baseFolder	= System.Windows.Forms.Application.StartupPath;

			// parameter 문자열 수정....
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				// When is_dbFolder is "기본 폴더", the ledger database is Millionaire.dtz in the
				// startup folder; otherwise it is in the folder that is_dbFolder names.
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_baseFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			} else {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// This replaces the design-time library path with the copy in the startup folder.
			// dw_list is hidden and placed off-screen.
			dw_list.LibraryList	=ls_baseFolder+ "\\millionaire.pbl";
			dw_list.DataWindowObject= "dw_client";
			dw_list.SetRedrawOn();
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when called through Dispose(), so only then are the designer
			// components released; base.Dispose runs in both cases.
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
		/// 디자이너 지원에 필요한 메소드입니다. 
		/// 이 메소드의 내용을 코드 편집기로 수정하지 마세요.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormStockFromExcel));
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
			this.comboBox_st_now_amount = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBox_st_registerdate = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.comboBox_st_size = new System.Windows.Forms.ComboBox();
			this.labelLoadExcel = new System.Windows.Forms.Label();
			this.comboBox_st_buy_from = new System.Windows.Forms.ComboBox();
			this.comboBox_st_init_amount = new System.Windows.Forms.ComboBox();
			this.comboBox_st_each = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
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
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxStockCode = new System.Windows.Forms.ComboBox();
			this.comboBoxWareHouse = new System.Windows.Forms.ComboBox();
			this.comboBox_st_safe_amount = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBoxLink = new System.Windows.Forms.ComboBox();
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
			this.label4.Text = "초 기 수 량";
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
			this.label6.Location = new System.Drawing.Point(21, 162);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 15);
			this.label6.TabIndex = 20;
			this.label6.Text = "판 매 단 가";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(21, 53);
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
			this.label1.Size = new System.Drawing.Size(130, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "엑셀 파일로 재고 등록";
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(268, 75);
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
			this.comboBox_st_name.Location = new System.Drawing.Point(100, 49);
			this.comboBox_st_name.Name = "comboBox_st_name";
			this.comboBox_st_name.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_name.TabIndex = 12;
			// 
			// comboBox_sell_price
			// 
			this.comboBox_sell_price.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_sell_price.Location = new System.Drawing.Point(100, 158);
			this.comboBox_sell_price.Name = "comboBox_sell_price";
			this.comboBox_sell_price.Size = new System.Drawing.Size(221, 20);
			this.comboBox_sell_price.TabIndex = 17;
			// 
			// comboBox_st_now_amount
			// 
			this.comboBox_st_now_amount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_now_amount.Location = new System.Drawing.Point(100, 201);
			this.comboBox_st_now_amount.Name = "comboBox_st_now_amount";
			this.comboBox_st_now_amount.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_now_amount.TabIndex = 19;
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(21, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(66, 15);
			this.label16.TabIndex = 161;
			this.label16.Text = "등 록 일 자";
			// 
			// comboBox_st_registerdate
			// 
			this.comboBox_st_registerdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_registerdate.Location = new System.Drawing.Point(100, 28);
			this.comboBox_st_registerdate.Name = "comboBox_st_registerdate";
			this.comboBox_st_registerdate.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_registerdate.TabIndex = 11;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(21, 75);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(66, 15);
			this.label17.TabIndex = 163;
			this.label17.Text = "규         격";
			// 
			// comboBox_st_size
			// 
			this.comboBox_st_size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_size.Location = new System.Drawing.Point(100, 71);
			this.comboBox_st_size.Name = "comboBox_st_size";
			this.comboBox_st_size.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_size.TabIndex = 13;
			// 
			// labelLoadExcel
			// 
			this.labelLoadExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelLoadExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelLoadExcel.Image")));
			this.labelLoadExcel.Location = new System.Drawing.Point(189, 75);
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
			this.comboBox_st_buy_from.Location = new System.Drawing.Point(100, 115);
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
			this.comboBox_st_each.Location = new System.Drawing.Point(100, 93);
			this.comboBox_st_each.Name = "comboBox_st_each";
			this.comboBox_st_each.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_each.TabIndex = 14;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(21, 205);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(66, 15);
			this.label18.TabIndex = 170;
			this.label18.Text = "현 재 수 량";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(21, 119);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(66, 15);
			this.label12.TabIndex = 169;
			this.label12.Text = "구   입   처";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(21, 97);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 15);
			this.label11.TabIndex = 168;
			this.label11.Text = "단         위";
			// 
			// comboBox_st_price
			// 
			this.comboBox_st_price.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_price.Location = new System.Drawing.Point(100, 136);
			this.comboBox_st_price.Name = "comboBox_st_price";
			this.comboBox_st_price.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_price.TabIndex = 16;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(21, 140);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 15);
			this.label10.TabIndex = 166;
			this.label10.Text = "매 입 단 가";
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
			this.groupBox1.Controls.Add(this.comboBoxLink);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.comboBoxStockCode);
			this.groupBox1.Controls.Add(this.comboBoxWareHouse);
			this.groupBox1.Controls.Add(this.comboBox_st_safe_amount);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBox_st_buy_from);
			this.groupBox1.Controls.Add(this.comboBox_st_init_amount);
			this.groupBox1.Controls.Add(this.comboBox_st_each);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.comboBox_st_price);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.comboBox_st_name);
			this.groupBox1.Controls.Add(this.comboBox_sell_price);
			this.groupBox1.Controls.Add(this.comboBox_st_now_amount);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.comboBox_st_registerdate);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.comboBox_st_size);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(28, 73);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(338, 323);
			this.groupBox1.TabIndex = 183;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 엑셀 자료 유형                                                      .";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(21, 271);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(67, 15);
			this.label8.TabIndex = 177;
			this.label8.Text = "창고 / 위치";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(21, 249);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 15);
			this.label3.TabIndex = 176;
			this.label3.Text = "재 고 분 류";
			// 
			// comboBoxStockCode
			// 
			this.comboBoxStockCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStockCode.Location = new System.Drawing.Point(100, 245);
			this.comboBoxStockCode.Name = "comboBoxStockCode";
			this.comboBoxStockCode.Size = new System.Drawing.Size(221, 20);
			this.comboBoxStockCode.TabIndex = 175;
			// 
			// comboBoxWareHouse
			// 
			this.comboBoxWareHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWareHouse.Location = new System.Drawing.Point(100, 267);
			this.comboBoxWareHouse.Name = "comboBoxWareHouse";
			this.comboBoxWareHouse.Size = new System.Drawing.Size(221, 20);
			this.comboBoxWareHouse.TabIndex = 174;
			// 
			// comboBox_st_safe_amount
			// 
			this.comboBox_st_safe_amount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_safe_amount.Location = new System.Drawing.Point(100, 223);
			this.comboBox_st_safe_amount.Name = "comboBox_st_safe_amount";
			this.comboBox_st_safe_amount.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_safe_amount.TabIndex = 173;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(21, 227);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 15);
			this.label2.TabIndex = 171;
			this.label2.Text = "적 정 수 량";
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_client";
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(1000, 1000);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
			this.dw_list.Size = new System.Drawing.Size(100, 100);
			this.dw_list.TabIndex = 184;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.Visible = false;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(21, 293);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(67, 15);
			this.label13.TabIndex = 178;
			this.label13.Text = "연동키워드";
			// 
			// comboBoxLink
			// 
			this.comboBoxLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLink.Location = new System.Drawing.Point(100, 289);
			this.comboBoxLink.Name = "comboBoxLink";
			this.comboBoxLink.Size = new System.Drawing.Size(221, 20);
			this.comboBoxLink.TabIndex = 179;
			// 
			// FormStockFromExcel
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(390, 420);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelLoadExcel);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.comboBoxCodeID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormStockFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormStockFromExcel";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormStockFromExcel_MouseDown);
			this.Load += new System.EventHandler(this.FormStockFromExcel_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormStockFromExcel_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelClose_Click(object sender, System.EventArgs e)
		{			
			this.Close();
		}

		/// <summary>
		/// Any mouse button records the offset, but MouseMove only moves the form while the left
		/// button is held.
		/// </summary>
		private void FormStockFromExcel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The form has no border, so the click point in client coordinates is also the offset
			// from the form's top-left corner.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// Example: grabbed at client point (30, 10) with the cursor at screen point (500, 300),
		/// the form's top-left moves to (470, 290).
		/// </summary>
		private void FormStockFromExcel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{			
				int	li_x, li_y;
				Point	ipt_desktopLocation = System.Windows.Forms.Control.MousePosition;
		
				// Subtracting the grab offset from the cursor's screen position keeps the grabbed
				// point under the cursor while the form is dragged.
				li_x = ipt_desktopLocation.X - ipt_mousePoint.X;
				li_y = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
	
				this.SetDesktopLocation(li_x, li_y);
			}
		}

		/// <summary>
		/// Loads the chosen file and puts its column names into every field list; it must succeed
		/// before Apply can pass its checks, because the lists are empty until then.
		/// </summary>
		private void labelLoadExcel_Click(object sender, System.EventArgs e)
		{
			// Cancel leaves the lists and their selections as they were; any other result goes on
			// to load the file.
			if(this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
				return;

			string	ls_filePath	= this.openFileDialog1.FileName;
			
			// ls_fileName and ls_path are set only on the text-conversion path; lb_exceltoCSV
			// later decides whether the table name comes from the workbook schema or from
			// ls_fileName.
			string	ls_fileName	= "";
			string	ls_tableName= "";
			string	ls_path		= "";
			bool	lb_exceltoCSV= false;

			// The chosen file is first opened as an Excel 8.0 workbook; HDR=YES makes its first
			// row the column names offered below.
			oleDbConnection2.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="""+ls_filePath+@""";Extended Properties=""Excel 8.0;HDR=YES""";		// CSV : "text;HDR=YES;FMT=Delimited";

			try 
			{
				oleDbConnection2.Open();
			}
			catch {
				// If the file will not open as a workbook, it is read as tab-separated text and
				// rewritten as a comma-delimited file, which is then opened through the Jet text
				// driver.
				oleDbConnection2.Close();

							// The conversion below is not inside a try block, so an I/O error
							// while reading or writing the files leaves this handler with an
							// exception.
							FileStream fileStreamRead = new FileStream(ls_filePath,
								FileMode.OpenOrCreate, FileAccess.Read);

							// The converted file's path is the chosen path with its extension made
							// ".csv", or with "_csv.csv" in place of the extension when that would
							// name the chosen file itself; every read after this goes to the
							// converted file, not the chosen one.
							string		ls_convertFile	= Path.ChangeExtension(ls_filePath, "csv");
							// The comparison ignores case, so "C:\data\stock.txt" converts to
							// "C:\data\stock.csv", while "C:\data\stock.CSV" would map onto itself
							// and so converts to "C:\data\stock_csv.csv".
							if(String.Compare(ls_convertFile, ls_filePath, true) == 0)
								ls_convertFile	= Path.Combine(Path.GetDirectoryName(ls_filePath), Path.GetFileNameWithoutExtension(ls_filePath) + "_csv.csv");
							ls_filePath					= ls_convertFile;

							// FileMode.Create overwrites a converted file left by an earlier load
							// of the same source.
							FileStream fileStreamWrite  = new FileStream(ls_convertFile, 
								FileMode.Create, FileAccess.Write);

							// Both streams use the system's default ANSI code page, so text is
							// written back in the encoding it was read with.
							StreamReader	sr	= new StreamReader(fileStreamRead, System.Text.Encoding.Default);
							StreamWriter	sw	= new StreamWriter(fileStreamWrite, System.Text.Encoding.Default);

							// Set the stream position to the beginning of the file. 
							sr.BaseStream.Seek(0, SeekOrigin.Begin);
							sw.BaseStream.Seek(0, SeekOrigin.Begin);

							// Peek returns -1 at end of stream, so the loop runs once per line,
							// including blank lines.
							while (sr.Peek() > -1) 
							{
								// Commas are removed before tabs become the delimiter, so a value
								// such as "1,200" cannot split into two columns:
								// "apple\t1,200\tbox" becomes "apple,1200,box".
								ls_convertFile	= sr.ReadLine().Replace(",", "");
								// After this, a single trailing comma is dropped from lines longer
								// than one character, so "a,b," becomes "a,b" and a line holding
								// only "," is written unchanged.
								ls_convertFile	= ls_convertFile.Replace("\t", ",");

								//10		quarter품명 
								//            quarter송이명
								//11		quarter크기여러개,,,,,,,,,,,
								if( ls_convertFile.Length - 1 > -1)
								if( ls_convertFile.Substring(ls_convertFile.Length - 1, 1) == ",") 
								if(ls_convertFile.Length - 1 > 0)
									ls_convertFile	= ls_convertFile.Substring(0, ls_convertFile.Length - 1);

								// Each line is written with a line terminator, so the converted
								// file keeps the source's line count.
								sw.WriteLine(ls_convertFile);
							}

							// Closing the writer flushes its buffer, which has to happen before
							// the text driver opens the file below, or the driver may read a
							// truncated file.
							sr.Close();
							sw.Close();
							fileStreamRead.Close();
							fileStreamWrite.Close();

							// The text driver takes the folder as Data Source and the file name as
							// the table, so "C:\data\stock.csv" gives the folder "C:\data" and the
							// table "stock.csv".
							int		li_fileLength	= ls_filePath.LastIndexOf(Path.DirectorySeparatorChar);
							ls_fileName				= ls_filePath.Substring(li_fileLength + 1, ls_filePath.Length - li_fileLength - 1);
							ls_path					= ls_filePath.Substring(0, li_fileLength);

							oleDbConnection2.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="""+ls_path+@""";Extended Properties=""text;HDR=YES;FMT=Delimited;""";		// CSV : "text;HDR=YES;FMT=Delimited";

							try 
							{
								oleDbConnection2.Open();
								// Set only when the text connection opened, so the table name
								// below comes from the converted file's name.
								lb_exceltoCSV	= true;
							}
							catch(Exception) {
								// On failure the converted file remains on disk and the lists keep
								// their earlier contents.
								MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								oleDbConnection2.Close();
								return;
							}

			}

			// The fourth restriction value filters the schema rows by table type, and a sheet's
			// table name comes back like "Sheet1$".
			if(!lb_exceltoCSV) {
				// Only the first table in the workbook schema is read; a workbook with no table
				// makes Rows[0] throw here.
				ls_tableName						= oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object [] {null, null, null, "TABLE"}).Rows[0]["Table_Name"].ToString();
			} 
			else
			{
				// For a converted file the table is the file name itself, for example "stock.csv".
				ls_tableName						= ls_fileName;
			}

			string	ls_selectSQL				= "";

			ls_selectSQL	= " select "; 
			ls_selectSQL	+= "\t\t* ";
			ls_selectSQL	+= "\tfrom ";
			// Brackets let sheet names ending in "$" and file names containing dots be used as
			// table names.
			ls_selectSQL	+= "\t\t["+ls_tableName+"] ";

			oleDbCommand1		= new OleDbCommand(ls_selectSQL, oleDbConnection2); 
			DataSet		ds		= new DataSet(); 

			// This using block disposes oleDbConnection2 itself, because both names refer to one
			// object; the next load assigns a new connection string before opening it again.
			using(OleDbConnection		aOleDbConnection1	= oleDbConnection2)
			using(OleDbDataAdapter	da					= new OleDbDataAdapter(ls_selectSQL, aOleDbConnection1))
			{
				try
				{
					// The connection is already open, so Fill leaves it open; the using blocks
					// dispose the adapter and the connection when they end.
					da.Fill(ds);				// 조회 실행
				}
				catch(Exception exception)
				{
					// The first message shows the provider's error text with the failing SQL as
					// its caption.
					MessageBox.Show(exception.Message, ls_selectSQL);
					MessageBox.Show("엑셀 파일 형식에 문제가 있습니다.\r\n\r\n자주 묻는 질문을 참고해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection2.Close();
					return;
				}
			}

			// Fill puts the query result into a single new table, which is Tables[0].
			DataTable dt	= ds.Tables[0];

			try 
			{
				// Clearing also resets each SelectedIndex to -1, so after a reload every field has
				// to be picked again before Apply passes.
				this.comboBox_sell_price.Items.Clear();
				this.comboBox_st_buy_from.Items.Clear();
				this.comboBox_st_each.Items.Clear();
				this.comboBox_st_init_amount.Items.Clear();
				this.comboBox_st_name.Items.Clear();
				this.comboBox_st_now_amount.Items.Clear();
				this.comboBox_st_price.Items.Clear();
				this.comboBox_st_registerdate.Items.Clear();
				this.comboBox_st_safe_amount.Items.Clear();
				this.comboBox_st_size.Items.Clear();
				this.comboBoxStockCode.Items.Clear();
				this.comboBoxWareHouse.Items.Clear();
				this.comboBoxLink.Items.Clear();

				// Index 0 of every list is the "[자료없음]" entry, and the file's columns follow at
				// 1..n; makeQuery turns index 0 into a blank constant column.
				this.comboBox_sell_price.Items.Add("[자료없음]");
				this.comboBox_st_buy_from.Items.Add("[자료없음]");
				this.comboBox_st_each.Items.Add("[자료없음]");
				this.comboBox_st_init_amount.Items.Add("[자료없음]");
				this.comboBox_st_name.Items.Add("[자료없음]");
				this.comboBox_st_now_amount.Items.Add("[자료없음]");
				this.comboBox_st_price.Items.Add("[자료없음]");
				this.comboBox_st_registerdate.Items.Add("[자료없음]");
				this.comboBox_st_safe_amount.Items.Add("[자료없음]");
				this.comboBox_st_size.Items.Add("[자료없음]");
				this.comboBoxStockCode.Items.Add("[자료없음]");
				this.comboBoxWareHouse.Items.Add("[자료없음]");
				this.comboBoxLink.Items.Add("[자료없음]");

				// The loop reads column names through dt.Rows[0], so a file with a header row and
				// no data rows throws; the catch below leaves only the "[자료없음]" entry in each
				// list.
				for ( int li_count = 0; li_count < dt.Columns.Count; li_count++ )
				{
					// dt.Rows[0].Table is dt itself, so columns are added in file order; a header
					// row "품명,규격" gives each list "[자료없음]", "품명", "규격".
					this.comboBox_sell_price.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_buy_from.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_each.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_init_amount.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_name.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_now_amount.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_price.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_registerdate.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_safe_amount.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBox_st_size.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBoxStockCode.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBoxWareHouse.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
					this.comboBoxLink.Items.Add(dt.Rows[0].Table.Columns[li_count].ColumnName);
				}
			}
			catch(Exception exception)
			{
				string	ls_errorMessage	=exception.Message;

			}

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			// This message appears even when filling the lists failed above.
			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n각 컬럼의 기준을 설정후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void FormStockFromExcel_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Checks the thirteen lists in the order shown on screen and stops at the first one with
		/// no selection, naming that field in the message; only when all pass does it build the
		/// query and close the form.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string	ls_baseFolder	= System.Windows.Forms.Application.StartupPath;

			// parameter 문자열 수정....
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				// The connection string is rebuilt from the current is_dbFolder value each time
				// Apply is clicked.
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_baseFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			} else {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			
			/***********************************/
			// 기준 컬럼 미설정 확인
			
			if(this.comboBox_st_registerdate.SelectedIndex < 0)
			{
				// Each field must have an entry picked; "[자료없음]" counts as a pick. Until a file is
				// loaded the lists are empty, so SelectedIndex stays -1 and the first check stops
				// Apply.
				MessageBox.Show("[등록일자] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
			if(this.comboBox_st_name.SelectedIndex < 0)
			{
				MessageBox.Show("[재고명] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_st_size.SelectedIndex < 0)
			{
				MessageBox.Show("[규격] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_st_each.SelectedIndex < 0)
			{
				MessageBox.Show("[단위] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_st_buy_from.SelectedIndex < 0)
			{
				MessageBox.Show("[구입처] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_st_price.SelectedIndex < 0)
			{
				MessageBox.Show("[매입단가] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_sell_price.SelectedIndex < 0)
			{
				MessageBox.Show("[판매단가 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_st_init_amount.SelectedIndex < 0)
			{
				MessageBox.Show("[초기수량] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_st_now_amount.SelectedIndex < 0)
			{
				MessageBox.Show("[현재수량] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBox_st_safe_amount.SelectedIndex < 0)
			{
				MessageBox.Show("[적정수량] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBoxStockCode.SelectedIndex < 0)
			{
				MessageBox.Show("[재고 분류] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBoxWareHouse.SelectedIndex < 0)
			{
				MessageBox.Show("[창고/위치] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(this.comboBoxLink.SelectedIndex < 0)
			{
				MessageBox.Show("[연동키워드] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
	
			/***********************************/
			// 저장하기
			ib_apply			= true;
			// ib_apply is set before the form closes, so a caller that reads checkApply and
			// getQuery after the dialog ends sees the finished column list.
			this.makeQuery();

			/***********************************/
			// 종료하기		

			this.Close();
		}

		/// <summary>
		/// True only when Apply passed every check; closing through labelClose leaves it false.
		/// </summary>
		public bool checkApply()
		{
			return ib_apply;
		}

		/// <summary>
		/// The returned text is only the comma-separated column list, with no SELECT keyword, table
		/// or FROM clause; the caller has to supply those around it.
		/// </summary>
		public string getQuery()
		{
			return this.is_query;
		}

		public string getFileName()
		{
			// This is the file picked in the dialog, not the converted CSV written when the
			// workbook could not be opened.
			return this.openFileDialog1.FileName;
		}

		/// <summary>
		/// Builds the 13-item select list in a fixed order that the consumer of getQuery depends
		/// on: sell price, supplier, unit, initial qty, name, current qty, purchase price, date,
		/// safe qty, size, warehouse, category, link. Warehouse comes before category here,
		/// although the screen shows them the other way round. Unmapped fields become ' '. For
		/// example, if only the name maps to column 품명, the list is "' ', ' ', ' ', ' ', [품명], ' ',
		/// ...".
		/// </summary>
		private void makeQuery()
		{
			string  ls_selectQuery	        = "";

		    // SelectedIndex is at least 0 here because labelSave_Click checked every list first;
		    // index 0 gives a constant blank column, and any other index gives the picked column
		    // name in brackets.
		    if(this.comboBox_sell_price.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_sell_price.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_buy_from.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_buy_from.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_each.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_each.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_init_amount.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_init_amount.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_name.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_name.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_now_amount.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_now_amount.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_price.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_price.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_registerdate.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_registerdate.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_safe_amount.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_safe_amount.SelectedItem.ToString()+"], ";


			if(this.comboBox_st_size.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBox_st_size.SelectedItem.ToString()+"], ";

			// Warehouse is placed before stock category here, so swapping these two blocks would
			// change the column positions that the caller of getQuery relies on.
			if(this.comboBoxWareHouse.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBoxWareHouse.SelectedItem.ToString()+"], ";


			if(this.comboBoxStockCode.SelectedIndex == 0)
				ls_selectQuery	+= "' ', ";
			else
				ls_selectQuery	+= "["+this.comboBoxStockCode.SelectedItem.ToString()+"], ";

			// The last item has no trailing comma, so the list can go straight before a FROM
			// clause.
			if(this.comboBoxLink.SelectedIndex == 0)
				ls_selectQuery	+= "' ' ";
			else
				ls_selectQuery	+= "["+this.comboBoxLink.SelectedItem.ToString()+"] ";
				

			// Each successful Apply overwrites any earlier select list.
			this.is_query = ls_selectQuery;
		}
	}
}
