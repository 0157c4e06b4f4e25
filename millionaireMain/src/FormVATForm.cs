/*
 * Edits, stores and electronically files a general VAT return held in two DataWindows, dw_VF for
 * page 1 and dw_VF2 for page 2, which saving and filing read as row 1. Loading fills them from the
 * current year's VATTable and VATTable2 rows; without a VATTable row, BtnNewVAT_Click builds a
 * blank return from companyInformation and half-year totals. BtnSave validates page 1, then
 * inserts or updates VATTable before VATTable2. BtnEFile_Click fills the EVATWriter sections from
 * both pages and the transaction tables, then writes the file. Query methods share oleDbCommand1
 * and open oleDbConnection1 only when it is closed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Sybase.DataWindow;
using millionaireMain;

namespace millionaireMain
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	/// </summary>
	public class FormVATForm : System.Windows.Forms.Form
	{
		//필드 타입 정의
		private const Int32 FIELD_TYPE_STRING = 0;
		/// <summary>
		/// Type flag for ErrorFocus: decimal cells are checked only for null, string cells for
		/// blanks.
		/// </summary>
		private const Int32 FIELD_TYPE_DECIMAL = 1;

		/// <summary>
		/// Holds the filing sections that BtnEFile_Click fills and then writes.
		/// </summary>
		private EVATWriter eVat = new EVATWriter();
		/// <summary>
		/// Connects to taxAccount.dtz, which holds VATTable, VATTable2 and the transaction tables
		/// read for the filing. The constructor sets its connection string. Each query method opens
		/// it only when its State is Closed, so a method called while a caller holds it open shares
		/// that open connection. setDataFrontPage, setDataBackPage and a completed BtnSave close it
		/// again when they finish.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Shared command field. Each query method assigns a fresh OleDbCommand here and disposes
		/// it when done, so a method that calls another query method must finish with its own
		/// command and reader first, because the callee replaces the field with its own command.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Connects to Millionaire.dtz. BtnNewVAT_Click reads companyInformation through it, and
		/// SetDetailData reads noteData through it, opening it first when it is closed.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// Gets two page items from the constructor, with index 0 selected.
		/// cbSelPage_SelectedIndexChanged treats index 0 as page 1 and index 1 as page 2, so the
		/// item order must stay as added.
		/// </summary>
		private System.Windows.Forms.ComboBox cbSelPage;
		/// <summary>
		/// One tooltip object serves both pages; dw_VF2_ItemChanged sets its text for dw_VF2 and
		/// switches it active.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Page 1 of the general return. setDataFrontPage or BtnNewVAT_Click gives it one row, and
		/// validation, saving, SetDetailData and every filing section then read and write row 1 by
		/// fixed number.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_VF;
		private Sybase.DataWindow.DataWindowControl dw_VF_list;
		private System.Windows.Forms.Button BtnNewVAT;
		private System.Windows.Forms.Button BtnSave;
		private System.Windows.Forms.Button BtnEFile;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton ic_radioFrontPage;
		private System.Windows.Forms.RadioButton ic_radioBackPage;
		/// <summary>
		/// Page 2 of the general return, loaded from VATTable2. Saving and filing read its row 1,
		/// and ResetVATFormBody2 writes row 1 directly, so a row must exist before either runs.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_VF2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioSimple;
		private System.Windows.Forms.RadioButton radioNormal;
		/// <summary>
		/// Simple-taxpayer form. It gets one row in the constructor and is shown only while
		/// radioSimple is checked, replacing both pages of the general return.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_SVF;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Read when a new return is built, by FillHeader and by FillBillSummaryTable.
		/// FormVATForm_Load can build a new return at once, so SetCompanyName must run before the
		/// form is shown for company_name to be filled.
		/// </summary>
		private string is_company_name = "";
		/// <summary>
		/// Read by SetDataNExecuteQuery2 and by every filing section that needs the submitter's
		/// number, where MakeSpaceStr pads it to 10 or 13 bytes. Until SetCompanyRegister runs,
		/// those fields hold only spaces.
		/// </summary>
		private string is_company_register = "";

		/// <summary>
		/// Points both connections at the database folder, binds each DataWindow to its layout in
		/// millionaire.pbl and loads the number and rate pictures into those layouts. No data is
		/// read here; FormVATForm_Load does that later, after these layouts are in place.
		/// </summary>
		public FormVATForm()
		{
			// Creates every control and connection field that the lines below use, so this call
			// must come before any of them.
			InitializeComponent();

			// The startup folder locates the default database files, the DataWindow library and
			// the VAT picture files, so all three must sit beside the executable.
			String ls_path = System.Windows.Forms.Application.StartupPath;

			// When the folder setting equals the literal default-folder label, both database files
			// are taken from the application folder; any other value is used as the folder path.
			if (millionaireMain.is_dbFolder == "기본 폴더") {
				// The file path sits in double quotes inside the connection string, so a folder
				// whose name contains spaces still parses as one Data Source value.
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\""+";User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>;";			
			} else {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\""+";User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>;";			
			}

			if (millionaireMain.is_dbFolder == "기본 폴더") {
				this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\""+";User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>;";
			} else {
				this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\""+";User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>;";
			}

			// All four DataWindows load their layout from millionaire.pbl next to the executable.
			dw_VF.LibraryList = ls_path + "\\millionaire.pbl";
			// LibraryList is set before DataWindowObject, so the layout name is looked up in the
			// library that has just been assigned.
			dw_VF.DataWindowObject = "dw_vatax";

			dw_VF_list.LibraryList = ls_path + "\\millionaire.pbl";
			dw_VF_list.DataWindowObject = "dw_vatax_list";

			dw_VF2.LibraryList = ls_path + "\\millionaire.pbl";
			dw_VF2.DataWindowObject = "dw_vatax2";

			dw_SVF.LibraryList = ls_path + "\\millionaire.pbl";
			dw_SVF.DataWindowObject = "dw_vat_simple";
			// The simple-taxpayer page gets its single row now and stays hidden until radioSimple
			// is picked.
			dw_SVF.InsertRow(0);
			dw_SVF.Hide();

			// Drawing is switched on for all four controls once their layouts are bound.
			dw_VF.SetRedrawOn();
			dw_VF_list.SetRedrawOn();
			dw_VF2.SetRedrawOn();
			dw_SVF.SetRedrawOn();

			// The item order matters: index 0 is page 1 and index 1 is page 2 in
			// cbSelPage_SelectedIndexChanged.
			cbSelPage.Items.Add("1장");
			cbSelPage.Items.Add("2장");
			cbSelPage.SelectedIndex = 0;

			// The path ends in a backslash so that file names append directly; for example,
			// picture 12 loads from the startup folder's Images\VAT\12.bmp.
			string ls_img_path = ls_path+"\\Images\\VAT\\";
			// Picture objects p_num1..29 live on dw_VF, 30..67 on dw_VF2, and p_cn_1..25 on
			// dw_SVF. The loop bounds must match the objects defined in each DataWindow, and the
			// image files carry the same numbers.
			for (int i = 1; i <= 29; i++) {
				// Each call sets one picture's FileName through a Modify expression. For i = 5 the
				// text is p_num5.FileName='<image path>5.bmp', with the path inside single quotes.
				dw_VF.Modify("p_num"+i.ToString()+".FileName='"+ls_img_path+i.ToString()+".bmp'");
			}
			for (int i = 30; i <= 67; i++) {
				dw_VF2.Modify("p_num"+i.ToString()+".FileName='"+ls_img_path+i.ToString()+".bmp'");
			}
			for (int i = 1; i <= 25; i++) {
				dw_SVF.Modify("p_cn_"+i.ToString()+".FileName='"+ls_img_path+i.ToString()+".bmp'");
			}
			// Page 1 rate pictures: the first three load 10_100.bmp and the last two 0_100.bmp,
			// and each picture name ends with the file it shows.
			dw_VF.Modify("p_rate_1_10_100.FileName='"+ls_img_path+"10_100.bmp'");
			dw_VF.Modify("p_rate_2_10_100.FileName='"+ls_img_path+"10_100.bmp'");
			dw_VF.Modify("p_rate_3_10_100.FileName='"+ls_img_path+"10_100.bmp'");
			dw_VF.Modify("p_rate_4_0_100.FileName='"+ls_img_path+"0_100.bmp'");
			dw_VF.Modify("p_rate_5_0_100.FileName='"+ls_img_path+"0_100.bmp'");
			
			// Page 2 keeps its own eight rate pictures under the same naming, loading the 10_100,
			// 0_100, 1_100, 2_100 and 5_100 images.
			dw_VF2.Modify("p_rate_1_10_100.FileName='"+ls_img_path+"10_100.bmp'");
			dw_VF2.Modify("p_rate_2_10_100.FileName='"+ls_img_path+"10_100.bmp'");
			dw_VF2.Modify("p_rate_3_0_100.FileName='"+ls_img_path+"0_100.bmp'");
			dw_VF2.Modify("p_rate_4_0_100.FileName='"+ls_img_path+"0_100.bmp'");
			dw_VF2.Modify("p_rate_5_1_100.FileName='"+ls_img_path+"1_100.bmp'");
			dw_VF2.Modify("p_rate_6_2_100.FileName='"+ls_img_path+"2_100.bmp'");
			dw_VF2.Modify("p_rate_7_1_100.FileName='"+ls_img_path+"1_100.bmp'");
			dw_VF2.Modify("p_rate_8_5_100.FileName='"+ls_img_path+"5_100.bmp'");
			
			// The simple form's rate pictures; p_10_100, p_10_100_2, p_10_100_3 and p_10_100_4 all
			// load the same 10_100.bmp file.
			dw_SVF.Modify("p_15_100.FileName='" + ls_img_path + "15_100.bmp'");
			dw_SVF.Modify("p_10_100.FileName='" + ls_img_path + "10_100.bmp'");
			dw_SVF.Modify("p_20_100.FileName='" + ls_img_path + "20_100.bmp'");
			dw_SVF.Modify("p_10_100_2.FileName='" + ls_img_path + "10_100.bmp'");
			dw_SVF.Modify("p_10_100_3.FileName='" + ls_img_path + "10_100.bmp'");
			dw_SVF.Modify("p_10_100_4.FileName='" + ls_img_path + "10_100.bmp'");
			dw_SVF.Modify("p_30_100.FileName='" + ls_img_path + "30_100.bmp'");
			dw_SVF.Modify("p_40_100.FileName='" + ls_img_path + "40_100.bmp'");
			dw_SVF.Modify("p_0_100.FileName='" + ls_img_path + "0_100.bmp'");
			
			// Page 2 starts hidden, matching the front-page radio button that is checked by
			// default.
			dw_VF2.Visible = false;
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not from a finalizer;
			// base.Dispose then releases the form and its child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern uint keybd_event(byte bVk, byte bScan, Int32 dwFlags, Int32 dwExtrainfo);


		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioSimple = new System.Windows.Forms.RadioButton();
			this.radioNormal = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ic_radioBackPage = new System.Windows.Forms.RadioButton();
			this.ic_radioFrontPage = new System.Windows.Forms.RadioButton();
			this.BtnEFile = new System.Windows.Forms.Button();
			this.BtnSave = new System.Windows.Forms.Button();
			this.BtnNewVAT = new System.Windows.Forms.Button();
			this.cbSelPage = new System.Windows.Forms.ComboBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dw_VF_list = new Sybase.DataWindow.DataWindowControl();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel3 = new System.Windows.Forms.Panel();
			this.dw_SVF = new Sybase.DataWindow.DataWindowControl();
			this.dw_VF2 = new Sybase.DataWindow.DataWindowControl();
			this.dw_VF = new Sybase.DataWindow.DataWindowControl();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.BtnEFile);
			this.panel1.Controls.Add(this.BtnSave);
			this.panel1.Controls.Add(this.BtnNewVAT);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(784, 72);
			this.panel1.TabIndex = 1;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioSimple);
			this.groupBox2.Controls.Add(this.radioNormal);
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 56);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "신고서 종류 선택";
			// 
			// radioSimple
			// 
			this.radioSimple.Location = new System.Drawing.Point(112, 24);
			this.radioSimple.Name = "radioSimple";
			this.radioSimple.Size = new System.Drawing.Size(88, 24);
			this.radioSimple.TabIndex = 1;
			this.radioSimple.Text = "간이과세자";
			this.radioSimple.CheckedChanged += new System.EventHandler(this.radioSimple_CheckedChanged);
			// 
			// radioNormal
			// 
			this.radioNormal.Checked = true;
			this.radioNormal.Location = new System.Drawing.Point(16, 24);
			this.radioNormal.Name = "radioNormal";
			this.radioNormal.Size = new System.Drawing.Size(88, 24);
			this.radioNormal.TabIndex = 0;
			this.radioNormal.TabStop = true;
			this.radioNormal.Text = "일반과세자";
			this.radioNormal.CheckedChanged += new System.EventHandler(this.radioNormal_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ic_radioBackPage);
			this.groupBox1.Controls.Add(this.ic_radioFrontPage);
			this.groupBox1.Location = new System.Drawing.Point(232, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 56);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "페이지 선택";
			// 
			// ic_radioBackPage
			// 
			this.ic_radioBackPage.Location = new System.Drawing.Point(72, 24);
			this.ic_radioBackPage.Name = "ic_radioBackPage";
			this.ic_radioBackPage.Size = new System.Drawing.Size(48, 24);
			this.ic_radioBackPage.TabIndex = 1;
			this.ic_radioBackPage.Text = "2장";
			this.ic_radioBackPage.CheckedChanged += new System.EventHandler(this.ic_radioBackPage_CheckedChanged);
			// 
			// ic_radioFrontPage
			// 
			this.ic_radioFrontPage.Checked = true;
			this.ic_radioFrontPage.Location = new System.Drawing.Point(16, 24);
			this.ic_radioFrontPage.Name = "ic_radioFrontPage";
			this.ic_radioFrontPage.Size = new System.Drawing.Size(56, 24);
			this.ic_radioFrontPage.TabIndex = 0;
			this.ic_radioFrontPage.TabStop = true;
			this.ic_radioFrontPage.Text = "1장";
			this.ic_radioFrontPage.CheckedChanged += new System.EventHandler(this.ic_radioFrontPage_CheckedChanged);
			// 
			// BtnEFile
			// 
			this.BtnEFile.Location = new System.Drawing.Point(376, 40);
			this.BtnEFile.Name = "BtnEFile";
			this.BtnEFile.Size = new System.Drawing.Size(176, 23);
			this.BtnEFile.TabIndex = 2;
			this.BtnEFile.Text = "전자파일 생성";
			this.BtnEFile.Click += new System.EventHandler(this.BtnEFile_Click);
			// 
			// BtnSave
			// 
			this.BtnSave.Location = new System.Drawing.Point(472, 12);
			this.BtnSave.Name = "BtnSave";
			this.BtnSave.Size = new System.Drawing.Size(80, 23);
			this.BtnSave.TabIndex = 1;
			this.BtnSave.Text = "저장";
			this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
			// 
			// BtnNewVAT
			// 
			this.BtnNewVAT.Location = new System.Drawing.Point(376, 12);
			this.BtnNewVAT.Name = "BtnNewVAT";
			this.BtnNewVAT.Size = new System.Drawing.Size(88, 23);
			this.BtnNewVAT.TabIndex = 0;
			this.BtnNewVAT.Text = "새로 만들기";
			this.BtnNewVAT.Click += new System.EventHandler(this.BtnNewVAT_Click);
			// 
			// cbSelPage
			// 
			this.cbSelPage.Location = new System.Drawing.Point(0, 0);
			this.cbSelPage.Name = "cbSelPage";
			this.cbSelPage.TabIndex = 0;
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 20);
			this.comboBox1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.dw_VF_list);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 72);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(232, 678);
			this.panel2.TabIndex = 0;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// dw_VF_list
			// 
			this.dw_VF_list.DataWindowObject = "";
			this.dw_VF_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_VF_list.LibraryList = "";
			this.dw_VF_list.Location = new System.Drawing.Point(0, 0);
			this.dw_VF_list.Name = "dw_VF_list";
			this.dw_VF_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_VF_list.Size = new System.Drawing.Size(228, 674);
			this.dw_VF_list.TabIndex = 0;
			this.dw_VF_list.Text = "dataWindowControl1";
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.dw_SVF);
			this.panel3.Controls.Add(this.dw_VF2);
			this.panel3.Controls.Add(this.dw_VF);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(232, 72);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(552, 678);
			this.panel3.TabIndex = 2;
			// 
			// dw_SVF
			// 
			this.dw_SVF.DataWindowObject = "";
			this.dw_SVF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_SVF.LibraryList = "";
			this.dw_SVF.Location = new System.Drawing.Point(0, 0);
			this.dw_SVF.Name = "dw_SVF";
			this.dw_SVF.Size = new System.Drawing.Size(548, 674);
			this.dw_SVF.TabIndex = 6;
			this.dw_SVF.Text = "dataWindowControl1";
			this.dw_SVF.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_SVF_ItemChanged);
			// 
			// dw_VF2
			// 
			this.dw_VF2.DataWindowObject = "";
			this.dw_VF2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_VF2.LibraryList = "";
			this.dw_VF2.Location = new System.Drawing.Point(0, 0);
			this.dw_VF2.Name = "dw_VF2";
			this.dw_VF2.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_VF2.Size = new System.Drawing.Size(548, 674);
			this.dw_VF2.TabIndex = 5;
			this.dw_VF2.Text = "dataWindowControl1";
			this.dw_VF2.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_VF2_ItemChanged);
			// 
			// dw_VF
			// 
			this.dw_VF.DataWindowObject = "";
			this.dw_VF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_VF.LibraryList = "";
			this.dw_VF.Location = new System.Drawing.Point(0, 0);
			this.dw_VF.Name = "dw_VF";
			this.dw_VF.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_VF.Size = new System.Drawing.Size(548, 674);
			this.dw_VF.TabIndex = 4;
			this.dw_VF.Text = "dataWindowControl1";
			this.dw_VF.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_VF_ItemChanged);
			// 
			// FormVATForm
			// 
			this.AutoScale = false;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(784, 750);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "FormVATForm";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.FormVATForm_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormVATForm_Activated(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// is_company_name fills company_name on a new form and the trade-name fields of the
		/// filing; it stays "" until set.
		/// </summary>
		public void SetCompanyName(string name)
		{
			this.is_company_name = name;
		}

		/// <summary>
		/// is_company_register is stored in VATTable2 on save and used as the submitter number in
		/// the filing; it stays "" until set.
		/// </summary>
		public void SetCompanyRegister(string reg)
		{
			this.is_company_register = reg;
		}		

		/// <summary>
		/// Opens on the current calendar year; with no saved return for that year, a new one is
		/// built.
		/// </summary>
		private void FormVATForm_Load(object sender, System.EventArgs e)
		{
			// The year comes from the system clock, so the return shown first is the one whose
			// head_year equals this calendar year.
			int li_year = System.DateTime.Now.Year;
			setReadData(li_year);
		}

		/// <summary>
		/// Page 1 is read before page 2. Each step closes oleDbConnection1 when it finishes, so the
		/// second step opens it again.
		/// </summary>
		private void setReadData(int year) 
		{
			setDataFrontPage(year);
			setDataBackPage(year);
		}

		/// <summary>
		/// Fills page 1 from the first VATTable row whose head_year equals year. With no such row,
		/// it builds a new return through BtnNewVAT_Click instead.
		/// </summary>
		private void setDataFrontPage(int year)
		{
			int col = 0;
			// Opened here only when closed, and closed again at the end of the method on both
			// paths.
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			// year is an int, so the literal holds digits only, for example head_year = '2009';
			// head_year is compared as text.
			string ls_query = "select * from VATTable where head_year = '";
			ls_query += year.ToString();
			ls_query += "'";

			// Replaces the shared command; the last command in the field is disposed at the end of
			// this method.
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection1);
			System.Data.OleDb.OleDbDataReader nwindReader = oleDbCommand1.ExecuteReader();

			string uniqueNo = "";

			// Values are read by ordinal from select *. Ordinal 0 is skipped, and from 1 on the
			// order must match the VATTable column order that InsertDB1 writes; adding, removing
			// or reordering a table column shifts every later read. GetString and GetDouble throw
			// on a null column, so every column read here must hold a value. Only the first
			// returned row for the year is used.
			if (nwindReader.Read()) {				
				// InsertRow(0) appends a row and returns its number. dw_VF is empty on first load,
				// so this is row 1, the row that saving and filing read.
				int row = dw_VF.InsertRow(0);
				col = 1;

				// The year is split into four single-character cells, so head_year must hold at
				// least four characters or Substring throws.
				uniqueNo = nwindReader.GetString(col++);
				this.dw_VF.SetItemString(row, "year1", uniqueNo.Substring(0,1));
				this.dw_VF.SetItemString(row, "year2", uniqueNo.Substring(1,1));
				this.dw_VF.SetItemString(row, "year3", uniqueNo.Substring(2,1));
				this.dw_VF.SetItemString(row, "year4", uniqueNo.Substring(3,1));

				// Period and the four date parts are stored as text and copied into the text cells
				// unchanged, with no padding.
				this.dw_VF.SetItemString(row, "period", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "start_mon", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "start_day", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "end_mon", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "end_day", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "company_name", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "ceo_name", nwindReader.GetString(col++));
				// The registration number must hold at least ten characters, one per cell.
				uniqueNo = nwindReader.GetString(col++);
				this.dw_VF.SetItemString(row, "comp_reginum1", uniqueNo.Substring(0,1));
				this.dw_VF.SetItemString(row, "comp_reginum2", uniqueNo.Substring(1,1));
				this.dw_VF.SetItemString(row, "comp_reginum3", uniqueNo.Substring(2,1));
				this.dw_VF.SetItemString(row, "comp_reginum4", uniqueNo.Substring(3,1));
				this.dw_VF.SetItemString(row, "comp_reginum5", uniqueNo.Substring(4,1));
				this.dw_VF.SetItemString(row, "comp_reginum6", uniqueNo.Substring(5,1));
				this.dw_VF.SetItemString(row, "comp_reginum7", uniqueNo.Substring(6,1));
				this.dw_VF.SetItemString(row, "comp_reginum8", uniqueNo.Substring(7,1));
				this.dw_VF.SetItemString(row, "comp_reginum9", uniqueNo.Substring(8,1));
				this.dw_VF.SetItemString(row, "comp_reginum10", uniqueNo.Substring(9,1));
				// The two registration-number parts go into reginum1 and reginum2 whole, not split
				// one character per cell like comp_reginum.
				this.dw_VF.SetItemString(row, "reginum1", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "reginum2", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "phone_company", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "phone_address", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "phone_hp", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "company_address", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "email", nwindReader.GetString(col++));

				// GetDouble does no type conversion, so each amount column from here must be
				// stored as a double-precision number, or the read throws.
				this.dw_VF.SetItemDouble(row, "report_1", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_2", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_3", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_4", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_5", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_6", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_6_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_7_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_9", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_9_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_10", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_10_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_11", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_11_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_12", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_12_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_13", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_13_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_15", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_15_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_17_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_18", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_20_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_21_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_22_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_23_tax", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemDouble(row, "report_all_payment_tax", nwindReader.GetDouble(col++));
				// Bank, closing and business-type text follows the amounts, interleaved with the
				// ts_n_money amounts, in the same order InsertDB1 writes them.
				this.dw_VF.SetItemString(row, "bank_name", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "branch_office", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "bank_account", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "closing_day", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "closing_reason", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "ts_1", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "ts_1_1", nwindReader.GetString(col++));
				this.dw_VF.SetItemDouble(row, "ts_1_money", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemString(row, "ts_2", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "ts_2_1", nwindReader.GetString(col++));
				this.dw_VF.SetItemDouble(row, "ts_2_money", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemString(row, "ts_3", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "ts_3_1", nwindReader.GetString(col++));
				this.dw_VF.SetItemDouble(row, "ts_3_money", nwindReader.GetDouble(col++));
				this.dw_VF.SetItemString(row, "ts_4_1", nwindReader.GetString(col++));
				this.dw_VF.SetItemDouble(row, "ts_4_money", nwindReader.GetDouble(col++));
				// These year, month and day cells are the filing-date fields, separate from year1
				// to year4, which hold the return year.
				this.dw_VF.SetItemString(row, "year", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "month", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "day", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "reporter_name", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "agent_name", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "agent_cp_name", nwindReader.GetString(col++));
				this.dw_VF.SetItemString(row, "agent_cp_tel", nwindReader.GetString(col++));
			} else {
				// SetDetailData, reached through BtnNewVAT_Click, runs its own commands on
				// oleDbConnection1, so this reader is closed before the call.
				nwindReader.Close();
				BtnNewVAT_Click(this, null);
			}			
			nwindReader.Close();
			
			// Closing here means setDataBackPage, which runs next, opens the connection again from
			// the Closed state.
			this.oleDbConnection1.Close();			
			this.oleDbCommand1.Dispose();
		}
		/// <summary>
		/// Fills page 2 from the first VATTable2 row whose head_year equals year, or zeroes row 1
		/// when no row exists.
		/// </summary>
		private void setDataBackPage(int year)
		{
			int col = 0;
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			string ls_query = "select * from VATTable2 where head_year = '";
			ls_query += year.ToString();
			ls_query += "'";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection1);
			System.Data.OleDb.OleDbDataReader nwindReader = oleDbCommand1.ExecuteReader();

			string regi_num = "";
			// The row is inserted before the read so both branches have a row to fill;
			// ResetVATFormBody2 writes only row 1.
			int row = dw_VF2.InsertRow(0);
			// Reads page-2 values by ordinal from select *. Ordinal 2 holds the company
			// registration number, and amounts start at ordinal 4. VATTable2 holds more columns
			// than InsertDB2 writes, and each bare col++ steps over one of them. The skips must
			// track the physical column order of the table.
			if (nwindReader.Read()) {
				col = 2;
				regi_num = nwindReader.GetString(col);
				
				this.dw_VF2.SetItemString(row, "cm_regnum1", regi_num.Substring(0,1));
				this.dw_VF2.SetItemString(row, "cm_regnum2", regi_num.Substring(1,1));
				this.dw_VF2.SetItemString(row, "cm_regnum3", regi_num.Substring(2,1));
				this.dw_VF2.SetItemString(row, "cm_regnum4", regi_num.Substring(3,1));
				this.dw_VF2.SetItemString(row, "cm_regnum5", regi_num.Substring(4,1));
				this.dw_VF2.SetItemString(row, "cm_regnum6", regi_num.Substring(5,1));
				this.dw_VF2.SetItemString(row, "cm_regnum7", regi_num.Substring(6,1));
				this.dw_VF2.SetItemString(row, "cm_regnum8", regi_num.Substring(7,1));
				this.dw_VF2.SetItemString(row, "cm_regnum9", regi_num.Substring(8,1));
				this.dw_VF2.SetItemString(row, "cm_regnum10", regi_num.Substring(9,1));
			
				col = 4;

				// With the skips, reads run as follows: report_1 from ordinal 4, skip 5, report_2
				// from 6, skip 7, report_3 from 8, report_4 from 9, skip 10 and 11, report_6 from
				// 12, report_7 from 14, skip 16 and 17, report_9 from 18.
				this.dw_VF2.SetItemDouble(row, "report_1", nwindReader.GetDouble(col++));
				col++;
				this.dw_VF2.SetItemDouble(row, "report_2", nwindReader.GetDouble(col++));
				col++;
				this.dw_VF2.SetItemDouble(row, "report_3", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_4", nwindReader.GetDouble(col++));
				col++;
				col++;
				this.dw_VF2.SetItemDouble(row, "report_6", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_6_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_7", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_7_tax", nwindReader.GetDouble(col++));
				col++;
				col++;
				this.dw_VF2.SetItemDouble(row, "report_9", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_9_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_10", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_10_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_11", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_11_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_12", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_12_tax", nwindReader.GetDouble(col++));
				
				// Ordinals continue with report_13_tax from 26 and report_15_tax from 28. Ordinals
				// 29 and 30 are then skipped, so report_17 reads ordinal 31.
				this.dw_VF2.SetItemDouble(row, "report_13_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_14_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_15_tax", nwindReader.GetDouble(col++));
				col++;
				col++;
				
				this.dw_VF2.SetItemDouble(row, "report_17", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_17_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_18", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_18_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_19", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_19_tax", nwindReader.GetDouble(col++));
				col++;
				col++;
				
				// After the skips at 37 and 38, report_21_tax reads ordinal 39 and report_24_tax
				// reads 42. One skip at 43 puts report_26 at 44, and another at 45 puts report_27
				// at 46.
				this.dw_VF2.SetItemDouble(row, "report_21_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_22_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_23_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_24_tax", nwindReader.GetDouble(col++));
				col++;
				this.dw_VF2.SetItemDouble(row, "report_26", nwindReader.GetDouble(col++));
				col++;
				this.dw_VF2.SetItemDouble(row, "report_27", nwindReader.GetDouble(col++));
				col++;
				this.dw_VF2.SetItemDouble(row, "report_28", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_28_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_29", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_29_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_30", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_30_tax", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_31", nwindReader.GetDouble(col++));
				col++;
				this.dw_VF2.SetItemDouble(row, "report_32", nwindReader.GetDouble(col++));
				col++;
				col++;
				// report_34 reads ordinal 59 with GetString, so that column must be text, while
				// report_34_2 at ordinal 61 must be a double.
				this.dw_VF2.SetItemString(row, "report_34", nwindReader.GetString(col++));
				this.dw_VF2.SetItemString(row, "report_34_1", nwindReader.GetString(col++));
				this.dw_VF2.SetItemDouble(row, "report_34_2", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemString(row, "report_35", nwindReader.GetString(col++));
				this.dw_VF2.SetItemString(row, "report_35_1", nwindReader.GetString(col++));
				this.dw_VF2.SetItemDouble(row, "report_35_2", nwindReader.GetDouble(col++));
				col++;
				// After the skip at ordinal 65, the last two amounts come from ordinals 66 and 67.
				this.dw_VF2.SetItemDouble(row, "report_37", nwindReader.GetDouble(col++));
				this.dw_VF2.SetItemDouble(row, "report_38", nwindReader.GetDouble(col++));
				
			} else {
				// No saved row: row 1 is zeroed, so each amount cell that SetDataNExecuteQuery2
				// reads holds a number.
				ResetVATFormBody2();
			}

			// The reader is closed before its connection.
			nwindReader.Close();
			
			this.oleDbConnection1.Close();			
			this.oleDbCommand1.Dispose();
		}

		private void dw_VF_Click(object sender, System.EventArgs e)
		{
			string ls_col_name = dw_VF.ObjectUnderMouse.Gob.Name;
			if (ls_col_name.Equals("report_23_tax")) {
				this.toolTip.SetToolTip(this.dw_VF, "테스트");
			}

			if (ls_col_name.Equals("report_22_tax")) {
				this.toolTip.SetToolTip(this.dw_VF, "테스트2");
			}
		}

		/// <summary>
		/// Starts a fresh return: clears both pages, zeroes them and fills company details from
		/// companyInformation in the Millionaire database. SetDetailData then pre-fills the
		/// amounts. Only the first company row is used; with no row the detail cells stay as reset
		/// and reporter_name is empty.
		/// </summary>
		private void BtnNewVAT_Click(object sender, System.EventArgs e)
		{
			// Opened only when closed and left open here; SetDetailData later reads noteData
			// through the same connection.
			if (this.oleDbConnection2.State == ConnectionState.Closed) {
				this.oleDbConnection2.Open();
			}
			// Reader ordinals follow this select list: 0 register, 1 owner, 2 address, 3
			// telephone, 4 bank name, 5 branch, 6 account. Only the first row is used below.
			string ls_query = "select cm_register, cm_owner, cm_address, cm_tel, cm_bankname, cm_bankbranchname, cm_bankaccount ";
			ls_query += "from companyInformation";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection2);
			System.Data.OleDb.OleDbDataReader nwindReader;
			nwindReader = oleDbCommand1.ExecuteReader();

			// Reset removes every row, so the InsertRow calls below return row 1 on both pages,
			// the row that all later code addresses.
			dw_VF.Reset();
			dw_VF2.Reset();

			int row = 0;
			string ls_num = "";
			string ls_ceo = "";

			// The system year as four characters, split one per cell below; the system month picks
			// the half-year.
			string ps_year = System.DateTime.Now.Year.ToString();
			int li_month = System.DateTime.Now.Month;

			row = dw_VF.InsertRow(0);
			dw_VF2.InsertRow(0);

			// The bodies are reset before the company values are written, so bank fields set to ""
			// by the reset are then overwritten from the company row.
			ResetVATFormBody1(row);
			ResetVATFormBody2();
			
			if (nwindReader.Read()) {
				dw_VF.SetItemString(row, "year1", ps_year.Substring(0,1));
				dw_VF.SetItemString(row, "year2", ps_year.Substring(1,1));
				dw_VF.SetItemString(row, "year3", ps_year.Substring(2,1));
				dw_VF.SetItemString(row, "year4", ps_year.Substring(3,1));

				// Before July the form gets the first half, 1/1 to 6/30; from July on it gets the
				// second half, 7/1 to 12/31.
				if (li_month < 7) {	//21기 1분기
					dw_VF.SetItemString(row, "period", "1");
					dw_VF.SetItemString(row, "start_mon","1");
					dw_VF.SetItemString(row, "start_day","1");
					dw_VF.SetItemString(row, "end_mon","6");
					dw_VF.SetItemString(row, "end_day","30");
				} else {	//21기 2분기
					dw_VF.SetItemString(row, "period", "2");
					dw_VF.SetItemString(row, "start_mon","7");
					dw_VF.SetItemString(row, "start_day","1");
					dw_VF.SetItemString(row, "end_mon","12");
					dw_VF.SetItemString(row, "end_day","31");
				}
				// The trade name comes from SetCompanyName, not from companyInformation, which
				// this query does not read for it.
				dw_VF.SetItemString(row, "company_name", is_company_name);
				
				// The owner name at ordinal 1 is read without a null check, so cm_owner must hold
				// a value.
				ls_ceo = nwindReader.GetString(1);
				dw_VF.SetItemString(row, "ceo_name", ls_ceo);

				dw_VF.SetItemString(row, "reginum1", "");
				dw_VF.SetItemString(row, "reginum2", "");

				// The registration number needs ten characters, one per cell. A null one leaves
				// ls_num empty and skips the page-2 copy.
				if (!nwindReader.IsDBNull(0)) {
					ls_num = nwindReader.GetString(0);
					dw_VF.SetItemString(row, "comp_reginum1", ls_num.Substring(0,1));
					dw_VF.SetItemString(row, "comp_reginum2", ls_num.Substring(1,1));
					dw_VF.SetItemString(row, "comp_reginum3", ls_num.Substring(2,1));
					dw_VF.SetItemString(row, "comp_reginum4", ls_num.Substring(3,1));
					dw_VF.SetItemString(row, "comp_reginum5", ls_num.Substring(4,1));
					dw_VF.SetItemString(row, "comp_reginum6", ls_num.Substring(5,1));
					dw_VF.SetItemString(row, "comp_reginum7", ls_num.Substring(6,1));
					dw_VF.SetItemString(row, "comp_reginum8", ls_num.Substring(7,1));
					dw_VF.SetItemString(row, "comp_reginum9", ls_num.Substring(8,1));
					dw_VF.SetItemString(row, "comp_reginum10", ls_num.Substring(9,1));
				} else {
					ls_num = "";
				}

				if (!ls_num.Equals("")) {
					// dw_VF2 is addressed as row 1, the single row it was given after the reset
					// above.
					dw_VF2.SetItemString(1, "cm_regnum1", ls_num.Substring(0,1));
					dw_VF2.SetItemString(1, "cm_regnum2", ls_num.Substring(1,1));
					dw_VF2.SetItemString(1, "cm_regnum3", ls_num.Substring(2,1));
					dw_VF2.SetItemString(1, "cm_regnum4", ls_num.Substring(3,1));
					dw_VF2.SetItemString(1, "cm_regnum5", ls_num.Substring(4,1));
					dw_VF2.SetItemString(1, "cm_regnum6", ls_num.Substring(5,1));
					dw_VF2.SetItemString(1, "cm_regnum7", ls_num.Substring(6,1));
					dw_VF2.SetItemString(1, "cm_regnum8", ls_num.Substring(7,1));
					dw_VF2.SetItemString(1, "cm_regnum9", ls_num.Substring(8,1));
					dw_VF2.SetItemString(1, "cm_regnum10", ls_num.Substring(9,1));
				}
				
				// Ordinals 2 to 6 follow the select list and, like cm_owner, are read with no null
				// check, so those columns must hold values.
				dw_VF.SetItemString(row, "company_address", nwindReader.GetString(2));
				dw_VF.SetItemString(row, "phone_company", nwindReader.GetString(3));
				dw_VF.SetItemString(row, "phone_address", "");
				dw_VF.SetItemString(row, "phone_hp", "");
				dw_VF.SetItemString(row, "email", "");
				dw_VF.SetItemString(row, "bank_name", nwindReader.GetString(4));
				dw_VF.SetItemString(row, "branch_office", nwindReader.GetString(5));
				dw_VF.SetItemString(row, "bank_account", nwindReader.GetString(6));
			}

			dw_VF.SetItemString(row, "reporter_name", ls_ceo);

			// The reader and command are released before SetDetailData assigns its own command to
			// the shared field.
			nwindReader.Close();
			this.oleDbCommand1.Dispose();
			
			// SetDetailData writes to row 1 of dw_VF, which is the row inserted above after Reset.
			SetDetailData();
		}

		/// <summary>
		/// Pre-fills sales, purchase and note totals for the current half-year. Sales fill
		/// report_1, purchases fill report_9 and report_9_tax, and notes fill report_18.
		/// </summary>
		private void SetDetailData()
		{
			string ps_year;
			int pi_month;
			string ps_begin = "";
			string ps_until = "";
			string ls_query;
			System.Data.OleDb.OleDbDataReader nwindReader;
			double ld_amount = 0d, ld_vat = 0d;
			// The half-year is taken from today's date, not from the year and period on the form,
			// so the pre-filled totals always match the current half.
			System.DateTime trans_date = System.DateTime.Now;
			ps_year = trans_date.Year.ToString();
			pi_month = trans_date.Month;

			// The range bounds are yyyymmdd text, e.g. in March 2009 "20090101" to "20090630".
			ps_begin = ps_year.ToString();
			if (pi_month < 7) {
				ps_begin += "01";
			} else {
				ps_begin += "07";
			}
			ps_begin += "01";

			// The end bound follows the same split: from July on it is the year followed by
			// "1231", for example "20091231".
			ps_until = ps_year.ToString();
			if (pi_month < 7) {
				ps_until += "06";
				ps_until += "30";
			} else {
				ps_until += "12";
				ps_until += "31";
			}

			// Sales and purchase totals come from taxAccount.dtz; the note total further down uses
			// oleDbConnection2 instead.
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			// One row per partner, with the four ac_pay columns and the four ac_vat columns
			// summed; ordinals 2 and 3 hold those sums.
			ls_query = " select ";
			ls_query += "		cp_register, cp_name, sum(ac_pay1 + ac_pay2 + ac_pay3 + ac_pay4), sum(ac_vat1 + ac_vat2 + ac_vat3 + ac_vat4) ";
			ls_query += " from ";
			ls_query += "		taxAccountTable ";
			ls_query += "	where ";
			// Only rows whose ta_status equals this literal are summed; the purchase query below
			// filters on the same literal.
			ls_query += "		ta_status = '세계' ";
			// Year, month and day are joined and compared as text, so the bounds line up only when
			// the stored month and day are two digits.
			ls_query +=			"		and ac_year + ac_month + ac_day between '"+ps_begin+"' and '"+ps_until+"' ";
			ls_query += "	group by ";
			ls_query += "		cp_register, cp_name ";
			ls_query += "	order by cp_name asc ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection1);
			nwindReader = oleDbCommand1.ExecuteReader();
			
			ld_amount = 0d;
			ld_vat = 0d;

			// Partner sums are added into one half-year total; two partners summing 1000 and 2000
			// give ld_amount 3000.
			while(nwindReader.Read()) {
				ld_amount += nwindReader.GetDouble(2);
				ld_vat += nwindReader.GetDouble(3);
			}

			nwindReader.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();
			this.oleDbCommand1.Dispose();

			// Only the sales amount is written, into report_1 of row 1.
			dw_VF.SetItemDouble(1, "report_1", ld_amount);

			// Purchases are grouped by businessCode and partner name; the totalmoney and totaltax
			// sums are ordinals 2 and 3.
			ls_query = " select ";
			ls_query += "		businessCode, cp_name, sum(totalmoney), sum(totaltax) ";
			ls_query += "	from ";
			ls_query += "		taxAccountGetTable ";
			ls_query += "	where ";
			ls_query += "		ta_status = '세계' ";
			// buy_date is compared with the yyyymmdd bounds directly as text, so it must be stored
			// in that eight-digit form.
			ls_query +=			"		and buy_date between '"+ps_begin+"' and '"+ps_until+"' ";
			ls_query += "	group by ";
			ls_query += "		businessCode, cp_name ";
			ls_query += "	order by cp_name asc ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection1);
			nwindReader = oleDbCommand1.ExecuteReader();
			
			ld_amount = 0d;
			ld_vat = 0d;

			while(nwindReader.Read()) {
				ld_amount += nwindReader.GetDouble(2);
				ld_vat += nwindReader.GetDouble(3);
			}

			nwindReader.Close();
			this.oleDbCommand1.Dispose();			

			dw_VF.SetItemDouble(1, "report_9", ld_amount);
			dw_VF.SetItemDouble(1, "report_9_tax", ld_vat);

			// noteData sits in Millionaire.dtz, so this query goes through oleDbConnection2.
			if (this.oleDbConnection2.State == ConnectionState.Closed) {
				this.oleDbConnection2.Open();
			}

			ls_query = " select ";
			// Rows are filtered by noteRecipt equal to 4, a positive a_money and cashNoteOnly
			// equal to 'N', within the same half-year bounds as the queries above.
			ls_query += "		noteDate, noteCompany, a_money, a_tax ";
			ls_query += "	from ";
			ls_query += "		noteData ";
			ls_query += "	where ";
			ls_query += "		noteRecipt = 4 ";		// 거래처구분(승인,추심)
			ls_query += "		and a_money > 0 ";		// 주요계정
			ls_query += "		and cashNoteOnly = 'N' ";		//현금결제여부
			ls_query +=			"		and noteDate between '"+ps_begin+"' and '"+ps_until+"' ";
			ls_query += "	order by noteDate asc, noteCompany asc ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection2);
			nwindReader = oleDbCommand1.ExecuteReader();
			
			ld_amount = 0d;
			ld_vat = 0d;

			while(nwindReader.Read()) {
				// Amount and tax are added as Int32 before joining the double total.
				ld_amount += nwindReader.GetInt32(2) + nwindReader.GetInt32(3);
			}

			nwindReader.Close();
			this.oleDbCommand1.Dispose();			

			// The note total fills report_18; for example, notes of 1000+100 and 2000+200 give
			// 3300.
			dw_VF.SetItemDouble(1, "report_18", ld_amount);
		}

		/// <summary>
		/// Puts zero into every amount and "" into every text cell of page 1. ErrorFocus fails
		/// numeric cells only when null, so untouched amounts still pass validation. The cell list
		/// mirrors the VATTable columns written by InsertDB1.
		/// </summary>
		private void ResetVATFormBody1(Int32 ilow)
		{
			// ilow is the row to clear; BtnNewVAT_Click passes the row it has just inserted after
			// Reset.
			dw_VF.SetItemDouble(ilow, "report_1", 0d);
			dw_VF.SetItemDouble(ilow, "report_2", 0d);
			dw_VF.SetItemDouble(ilow, "report_3", 0d);
			dw_VF.SetItemDouble(ilow, "report_4", 0d);
			dw_VF.SetItemDouble(ilow, "report_5", 0d);
			dw_VF.SetItemDouble(ilow, "report_6", 0d);
			dw_VF.SetItemDouble(ilow, "report_6_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_7_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_9", 0d);
			dw_VF.SetItemDouble(ilow, "report_9_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_10", 0d);
			dw_VF.SetItemDouble(ilow, "report_10_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_11", 0d);
			dw_VF.SetItemDouble(ilow, "report_11_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_12", 0d);
			dw_VF.SetItemDouble(ilow, "report_12_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_13", 0d);
			dw_VF.SetItemDouble(ilow, "report_13_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_15", 0d);
			dw_VF.SetItemDouble(ilow, "report_15_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_17_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_18", 0d);
			dw_VF.SetItemDouble(ilow, "report_20_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_21_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_22_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_23_tax", 0d);
			dw_VF.SetItemDouble(ilow, "report_all_payment_tax", 0d);
			dw_VF.SetItemString(ilow, "bank_name", "");
			dw_VF.SetItemString(ilow, "branch_office", "");
			dw_VF.SetItemString(ilow, "bank_account", "");
			dw_VF.SetItemString(ilow, "closing_day", "");
			dw_VF.SetItemString(ilow, "closing_reason", "");
			dw_VF.SetItemString(ilow, "ts_1", "");
			dw_VF.SetItemString(ilow, "ts_1_1", "");
			dw_VF.SetItemDouble(ilow, "ts_1_money", 0d);
			dw_VF.SetItemString(ilow, "ts_2", "");
			dw_VF.SetItemString(ilow, "ts_2_1", "");
			dw_VF.SetItemDouble(ilow, "ts_2_money", 0d);
			dw_VF.SetItemString(ilow, "ts_3", "");
			dw_VF.SetItemString(ilow, "ts_3_1", "");
			dw_VF.SetItemDouble(ilow, "ts_3_money", 0d);
			dw_VF.SetItemString(ilow, "ts_4_1", "");
			dw_VF.SetItemDouble(ilow, "ts_4_money", 0d);
			dw_VF.SetItemString(ilow, "year", "");
			dw_VF.SetItemString(ilow, "month", "");
			dw_VF.SetItemString(ilow, "day", "");
			dw_VF.SetItemString(ilow, "reporter_name", "");
			dw_VF.SetItemString(ilow, "agent_name", "");
			dw_VF.SetItemString(ilow, "agent_cp_name", "");
			dw_VF.SetItemString(ilow, "agent_cp_tel", "");
		}

		/// <summary>
		/// Zeroes row 1 of page 2. The cells match the VATTable2 columns written by InsertDB2.
		/// </summary>
		private void ResetVATFormBody2()
		{
			// Row 1 is fixed here, so dw_VF2 must already hold a row before this runs.
			dw_VF2.SetItemDouble(1, "report_1", 0d);
			dw_VF2.SetItemDouble(1, "report_2", 0d);
			dw_VF2.SetItemDouble(1, "report_3", 0d);
			dw_VF2.SetItemDouble(1, "report_4", 0d);
			dw_VF2.SetItemDouble(1, "report_6", 0d);
			dw_VF2.SetItemDouble(1, "report_6_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_7", 0d);
			dw_VF2.SetItemDouble(1, "report_7_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_9", 0d);
			dw_VF2.SetItemDouble(1, "report_9_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_10", 0d);
			dw_VF2.SetItemDouble(1, "report_10_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_11", 0d);
			dw_VF2.SetItemDouble(1, "report_11_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_12", 0d);
			dw_VF2.SetItemDouble(1, "report_12_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_13_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_14_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_15_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_17", 0d);
			dw_VF2.SetItemDouble(1, "report_17_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_18", 0d);
			dw_VF2.SetItemDouble(1, "report_18_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_19", 0d);
			dw_VF2.SetItemDouble(1, "report_19_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_21_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_22_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_23_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_24_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_26", 0d);
			dw_VF2.SetItemDouble(1, "report_27", 0d);
			dw_VF2.SetItemDouble(1, "report_28", 0d);
			dw_VF2.SetItemDouble(1, "report_28_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_29", 0d);
			dw_VF2.SetItemDouble(1, "report_29_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_30", 0d);
			dw_VF2.SetItemDouble(1, "report_30_tax", 0d);
			dw_VF2.SetItemDouble(1, "report_31", 0d);
			dw_VF2.SetItemDouble(1, "report_32", 0d);
			dw_VF2.SetItemString(1, "report_34", "");
			dw_VF2.SetItemString(1, "report_34_1", "");
			dw_VF2.SetItemDouble(1, "report_34_2", 0d);
			dw_VF2.SetItemString(1, "report_35", "");
			dw_VF2.SetItemString(1, "report_35_1", "");
			dw_VF2.SetItemDouble(1, "report_35_2", 0d);
			dw_VF2.SetItemDouble(1, "report_37", 0d);
			dw_VF2.SetItemDouble(1, "report_38", 0d);
		}

		/// <summary>
		/// Validates year and period, then inserts or updates the return in VATTable and VATTable2
		/// for that key. AcceptText first pushes any edit still in progress into the buffers so the
		/// values read below include it.
		/// </summary>
		private void BtnSave_Click(object sender, System.EventArgs e)
		{
			dw_VF.AcceptText();
			dw_VF2.AcceptText();

			// These defaults are overwritten from the form below before any use.
			string ps_year = "2009";
			string ps_period = "1";
			string ls_query = "";
			string ls_is_success = "SUCCESS";


            // Opened here and closed at the end of a completed save; the insert and update helpers
            // run their commands on this same connection.
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

			// The return year is rebuilt from the four one-character cells, for example
			// "2","0","0","9" gives "2009".
			ps_year = dw_VF.GetItemString(1, "year1");
			ps_year += dw_VF.GetItemString(1, "year2");
			ps_year += dw_VF.GetItemString(1, "year3");
			ps_year += dw_VF.GetItemString(1, "year4");
			// The four year cells are joined and trimmed. Anything other than exactly four
			// characters is refused, e.g. one blank cell leaves three.
			ps_year = ps_year.Trim();
			if (ps_year.Length != 4 || ps_year.Equals("")) {
				MessageBox.Show("년도를 올바르게 입력해 주십시오.\r\n\r\n예)2009", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// The cursor moves to the first year cell so the user can correct the year
				// straight away.
				dw_VF.SetRow(1);
				dw_VF.ScrollToRow(1);
				dw_VF.SetColumn("year1");
				dw_VF.Focus();
				return;
			}

			Boolean bValidation = true;
			if (dw_VF.IsItemNull(1, "period")) {
				bValidation = false;
			} else {
				// GetItemString is read only after the null check, so Trim never sees a null
				// period here.
				ps_period = dw_VF.GetItemString(1, "period").Trim();
				if (ps_period.Equals("") || ps_period.Length != 1) {
					bValidation = false;
				} else {
					// Length is already one; a non-digit such as "a" and digits outside 1..4 are refused.
					if (!Int32.TryParse(ps_period, out Int32 li_period) || li_period < 1 || li_period > 4) {
						bValidation = false;
					}
				}
			}			

			if (!bValidation) {
				MessageBox.Show("분기를 올바르게 입력해 주십시오.\r\n\r\n예)1~4 중 한 개의 숫자", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				dw_VF.SetRow(1);
				dw_VF.ScrollToRow(1);
				dw_VF.SetColumn("period");
				dw_VF.Focus();
				// The bad period is cleared after the cursor is placed on it, so the user types a
				// fresh value.
				dw_VF.SetItemString(1, "period", "");
				return;
			}

			// Parameters are added in placeholder order because OleDb binds them by position.
			ls_query = "select head_year from VATTable where head_year=@head_year and head_period=@head_period";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection1);
			// @head_year is added first and @head_period second, matching the placeholder order in
			// the query.
			this.oleDbCommand1.Parameters.Add("@head_year", ps_year);
			this.oleDbCommand1.Parameters.Add("@head_period", ps_period);
			System.Data.OleDb.OleDbDataReader nwindReader;
			nwindReader = oleDbCommand1.ExecuteReader();
			// An existing row for this year and period turns the save into an update, after the
			// user confirms.
			if (nwindReader.Read()) {
				// Answering No ends the save with nothing written to either table.
				if (DialogResult.No == MessageBox.Show("해당 년도와 분기에 대한 부가가치세 자료가 존재합니다. 지금의 자료로 업데이트 하시겠습니까?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) 
				{
					return;
				}
				// The reader is closed before UpdateDB1 runs its own command on oleDbConnection1.
				nwindReader.Close();
				this.oleDbCommand1.Dispose();
				// VATTable2 is written only when VATTable succeeded. ERR_VALIDATION is not shown
				// again because ErrorFocus has already shown its own message.
				ls_is_success = UpdateDB1(ps_year, ps_period);
				if (ls_is_success.Equals("SUCCESS")) {
					// UpdateDB2 runs only when UpdateDB1 returned SUCCESS, so page 2 is never
					// updated after a failed page-1 update.
					ls_is_success = UpdateDB2(ps_year, ps_period);
				} else if (!ls_is_success.Equals("ERR_VALIDATION")){
					System.Windows.Forms.MessageBox.Show(ls_is_success);
				}

				// The saved notice appears only when the page-2 write also returned SUCCESS.
				if (ls_is_success.Equals("SUCCESS")) {
					System.Windows.Forms.MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} else if (!ls_is_success.Equals("ERR_VALIDATION")){
					System.Windows.Forms.MessageBox.Show(ls_is_success);
				}
			} else {
				// No row for this key: the reader is closed and both tables get an insert,
				// VATTable first.
				nwindReader.Close();
				this.oleDbCommand1.Dispose();
				ls_is_success = InsertDB1(ps_year, ps_period);
				if (ls_is_success.Equals("SUCCESS")) {
					ls_is_success = InsertDB2(ps_year, ps_period);
				} else if (!ls_is_success.Equals("ERR_VALIDATION")){
					System.Windows.Forms.MessageBox.Show(ls_is_success);
				}

				if (ls_is_success.Equals("SUCCESS")) {
					System.Windows.Forms.MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} else if (!ls_is_success.Equals("ERR_VALIDATION")){
					System.Windows.Forms.MessageBox.Show(ls_is_success);
				}
			}
			// The connection is closed after either branch finishes.
			this.oleDbConnection1.Close();
			return;
		}

		/// <summary>
		/// Adds a VATTable row. This column list, the Add order in SetDataNExecuteQuery1 and the
		/// ordinals setDataFrontPage reads back must all follow the same order, so the three change
		/// together.
		/// </summary>
		private string InsertDB1(string year, string period)
		{
			if (!CheckFieldValidation1()) {
				return "ERR_VALIDATION";
			}

			// Every page-1 value goes in through a placeholder. The key values bound to @head_year
			// and @head_period are read from the form by SetDataNExecuteQuery1.
			string ls_query = "insert into VATTable ";
			ls_query += "(head_year, head_period, start_mon, start_day, end_mon, end_day, cp_name, cm_name, cm_regi, cp_regi1, cp_regi2, ";
			ls_query += "phone_company, phone_address, phone_hp, cm_address, email, report_1, report_2, report_3, report_4, report_5, ";
			ls_query += "report_6, report_6_tax, report_7_tax, report_9, report_9_tax, report_10, report_10_tax, report_11, report_11_tax, ";
			ls_query += "report_12, report_12_tax, report_13, report_13_tax, report_15, report_15_tax, report_17_tax, report_18, ";
			ls_query += "report_20_tax, report_21_tax, report_22_tax, report_23_tax, report_all_payment_tax, bank_name, branch_name, bank_account_num, ";
			ls_query += "closing_day, closing_reason, ts_1, ts_1_1, ts_1_money, ts_2, ts_2_1, ts_2_money, ts_3, ts_3_1, ts_3_money, ";
			ls_query += "ts_4_1, ts_4_money, mk_year, mk_month, mk_day, reporter_name, agent_name, agent_company_reginum, agent_tell) ";
			ls_query += "values ";
			ls_query +=	"(@head_year, @head_period, @start_mon, @start_day, @end_mon, @end_day, @cp_name, @cm_name, @cm_regi, @cp_regi1, @cp_regi2, ";
			ls_query += "@phone_company, @phone_address, @phone_hp, @cm_address, @email, @report_1, @report_2, @report_3, @report_4, @report_5, ";
			ls_query += "@report_6, @report_6_tax, @report_7_tax, @report_9, @report_9_tax, @report_10, @report_10_tax, @report_11, @report_11_tax, ";
			ls_query += "@report_12, @report_12_tax, @report_13, @report_13_tax, @report_15, @report_15_tax, @report_17_tax, @report_18, ";
			ls_query += "@report_20_tax, @report_21_tax, @report_22_tax, @report_23_tax, @report_all_payment_tax, @bank_name, @branch_name, @bank_account_num, ";
			ls_query += "@closing_day, @closing_reason, @ts_1, @ts_1_1, @ts_1_money, @ts_2, @ts_2_1, @ts_2_money, @ts_3, @ts_3_1, @ts_3_money, ";
			ls_query += "@ts_4_1, @ts_4_money, @mk_year, @mk_month, @mk_day, @reporter_name, @agent_name, @agent_company_reginum, @agent_tell) ";

			return SetDataNExecuteQuery1(ls_query);
		}

		/// <summary>
		/// Updates the VATTable row for year and period with every page-1 value. Validation runs
		/// first and returns ERR_VALIDATION without touching the database. The key goes in as
		/// escaped literals after all placeholders, so the parameter list built by
		/// SetDataNExecuteQuery1 serves this update and the insert unchanged.
		/// </summary>
		private string UpdateDB1(string year, string period)
		{
			if (!CheckFieldValidation1()) {
				return "ERR_VALIDATION";
			}

			// One set clause per column, in the same order as the insert's column list, so one
			// parameter list binds both statements.
			StringBuilder ls_query = new StringBuilder();
		
			//보고서1(앞)
			ls_query.Append("update VATTable set ");
			ls_query.Append("head_year=@head_year, ");
			ls_query.Append("head_period=@head_period, ");
			ls_query.Append("start_mon=@start_mon, ");
			ls_query.Append("start_day=@start_day, ");
			ls_query.Append("end_mon=@end_mon, ");
			ls_query.Append("end_day=@end_day, ");
			ls_query.Append("cp_name=@cp_name, ");	
			ls_query.Append("cm_name=@cm_name, ");
			ls_query.Append("cm_regi=@cm_regi, ");
			ls_query.Append("cp_regi1=@cp_regi1, ");
			ls_query.Append("cp_regi2=@cp_regi2, ");
			ls_query.Append("phone_company=@phone_company, ");
			ls_query.Append("phone_address=@phone_address, ");
			ls_query.Append("phone_hp=@phone_hp, ");
			ls_query.Append("cm_address=@cm_address, ");
			ls_query.Append("email=@email, ");				
			ls_query.Append("report_1=@report_1, ");				
			ls_query.Append("report_2=@report_2, ");				
			ls_query.Append("report_3=@report_3, ");				
			ls_query.Append("report_4=@report_4, ");				
			ls_query.Append("report_5=@report_5, ");				
			ls_query.Append("report_6=@report_6, ");				
			ls_query.Append("report_6_tax=@report_6_tax, ");				
			ls_query.Append("report_7_tax=@report_7_tax, ");				
			ls_query.Append("report_9=@report_9, ");				
			ls_query.Append("report_9_tax=@report_9_tax, ");				
			ls_query.Append("report_10=@report_10, ");				
			ls_query.Append("report_10_tax=@report_10_tax, ");				
			ls_query.Append("report_11=@report_11, ");				
			ls_query.Append("report_11_tax=@report_11_tax, ");				
			ls_query.Append("report_12=@report_12, ");				
			ls_query.Append("report_12_tax=@report_12_tax, ");				
			ls_query.Append("report_13=@report_13, ");				
			ls_query.Append("report_13_tax=@report_13_tax, ");				
			ls_query.Append("report_15=@report_15, ");				
			ls_query.Append("report_15_tax=@report_15_tax, ");				
			ls_query.Append("report_17_tax=@report_17_tax, ");				
			ls_query.Append("report_18=@report_18, ");				
			ls_query.Append("report_20_tax=@report_20_tax, ");				
			ls_query.Append("report_21_tax=@report_21_tax, ");				
			ls_query.Append("report_22_tax=@report_22_tax, ");				
			ls_query.Append("report_23_tax=@report_23_tax, ");				
			ls_query.Append("report_all_payment_tax=@report_all_payment_tax, ");				
			ls_query.Append("bank_name=@bank_name, ");				
			ls_query.Append("branch_name=@branch_name, ");
			ls_query.Append("bank_account_num=@bank_account_num, ");
			ls_query.Append("closing_day=@closing_day, ");
			ls_query.Append("closing_reason=@closing_reason, ");
			ls_query.Append("ts_1=@ts_1, ");
			ls_query.Append("ts_1_1=@ts_1_1, ");
			ls_query.Append("ts_1_money=@ts_1_money, ");
			ls_query.Append("ts_2=@ts_2, ");
			ls_query.Append("ts_2_1=@ts_2_1, ");
			ls_query.Append("ts_2_money=@ts_2_money, ");
			ls_query.Append("ts_3=@ts_3, ");
			ls_query.Append("ts_3_1=@ts_3_1, ");
			ls_query.Append("ts_3_money=@ts_3_money, ");
			ls_query.Append("ts_4_1=@ts_4_1, ");
			ls_query.Append("ts_4_money=@ts_4_money, ");
			ls_query.Append("mk_year=@mk_yea, ");
			ls_query.Append("mk_month=@mk_month, ");
			ls_query.Append("mk_day=@mk_day, ");
			ls_query.Append("reporter_name=@reporter_name, ");
			ls_query.Append("agent_name=@agent_name, ");
			ls_query.Append("agent_company_reginum=@agent_company_reginum, ");
			ls_query.Append("agent_tell=@agent_tell ");
			// The key goes in as quoted text; EscapeSqlText doubles any single quote, and a period
			// of 1 gives head_period='1'.
			ls_query.Append(" where head_year = '");
			ls_query.Append(EscapeSqlText(year));
			ls_query.Append("'");
			ls_query.Append(" and head_period='");
			ls_query.Append(EscapeSqlText(period));
			ls_query.Append("'");
		
			return SetDataNExecuteQuery1(ls_query.ToString());
		}

		
		/// <summary>
		/// Binds every page-1 value for both InsertDB1 and UpdateDB1. OleDb with the Jet provider
		/// binds parameters by position, not by name. The Add calls must therefore follow the order
		/// of the placeholders in the SQL text, and the names passed to Add are not matched against
		/// that text. Returns "SUCCESS", or the provider's exception message when the command
		/// fails.
		/// </summary>
		private string SetDataNExecuteQuery1(string ls_query)
		{
			string ls_return = "";

			// Replaces the shared command on oleDbConnection1, which BtnSave has already opened.
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection1);

			string ls_temp;
			// The year cells are joined in order; "2","0","0","9" gives "2009".
			ls_temp = dw_VF.GetItemString(1, "year1");
			ls_temp += dw_VF.GetItemString(1, "year2");
			ls_temp += dw_VF.GetItemString(1, "year3");
			ls_temp += dw_VF.GetItemString(1, "year4");

			this.oleDbCommand1.Parameters.Add("@head_year", ls_temp);
			this.oleDbCommand1.Parameters.Add("@head_period", dw_VF.GetItemString(1, "period"));
			this.oleDbCommand1.Parameters.Add("@start_mon", dw_VF.GetItemString(1, "start_mon"));
			this.oleDbCommand1.Parameters.Add("@start_day", dw_VF.GetItemString(1, "start_day"));
			this.oleDbCommand1.Parameters.Add("@end_mon", dw_VF.GetItemString(1, "end_mon"));
			this.oleDbCommand1.Parameters.Add("@end_day", dw_VF.GetItemString(1, "end_day"));
			this.oleDbCommand1.Parameters.Add("@cp_name", dw_VF.GetItemString(1, "company_name"));			
			this.oleDbCommand1.Parameters.Add("@cm_name", dw_VF.GetItemString(1, "ceo_name"));
			
			// The ten single-character cells are joined back into one registration number for
			// cm_regi.
			ls_temp = dw_VF.GetItemString(1, "comp_reginum1");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum2");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum3");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum4");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum5");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum6");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum7");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum8");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum9");
			ls_temp += dw_VF.GetItemString(1, "comp_reginum10");
			this.oleDbCommand1.Parameters.Add("@cm_regi", ls_temp);
			
			this.oleDbCommand1.Parameters.Add("@cp_regi1", dw_VF.GetItemString(1, "reginum1"));
			this.oleDbCommand1.Parameters.Add("@cp_regi2", dw_VF.GetItemString(1, "reginum2"));
			this.oleDbCommand1.Parameters.Add("@phone_company", dw_VF.GetItemString(1, "phone_company"));
			this.oleDbCommand1.Parameters.Add("@phone_address", dw_VF.GetItemString(1, "phone_address"));
			this.oleDbCommand1.Parameters.Add("@phone_hp", dw_VF.GetItemString(1, "phone_hp"));
			this.oleDbCommand1.Parameters.Add("@cm_address", dw_VF.GetItemString(1, "company_address"));
			this.oleDbCommand1.Parameters.Add("@email", dw_VF.GetItemString(1, "email"));
			// Amounts are read with GetItemDecimal and passed as decimal values; the parameter
			// type is inferred from each value.
			this.oleDbCommand1.Parameters.Add("@report_1", dw_VF.GetItemDecimal(1, "report_1"));
			this.oleDbCommand1.Parameters.Add("@report_2", dw_VF.GetItemDecimal(1, "report_2"));
			this.oleDbCommand1.Parameters.Add("@report_3", dw_VF.GetItemDecimal(1, "report_3"));
			this.oleDbCommand1.Parameters.Add("@report_4", dw_VF.GetItemDecimal(1, "report_4"));
			this.oleDbCommand1.Parameters.Add("@report_5", dw_VF.GetItemDecimal(1, "report_5"));
			this.oleDbCommand1.Parameters.Add("@report_6", dw_VF.GetItemDecimal(1, "report_6"));
			this.oleDbCommand1.Parameters.Add("@report_6_tax", dw_VF.GetItemDecimal(1, "report_6_tax"));
			this.oleDbCommand1.Parameters.Add("@report_7_tax", dw_VF.GetItemDecimal(1, "report_7_tax"));
			this.oleDbCommand1.Parameters.Add("@report_9", dw_VF.GetItemDecimal(1, "report_9"));
			this.oleDbCommand1.Parameters.Add("@report_9_tax", dw_VF.GetItemDecimal(1, "report_9_tax"));
			this.oleDbCommand1.Parameters.Add("@report_10", dw_VF.GetItemDecimal(1, "report_10"));
			this.oleDbCommand1.Parameters.Add("@report_10_tax", dw_VF.GetItemDecimal(1, "report_10_tax"));
			this.oleDbCommand1.Parameters.Add("@report_11", dw_VF.GetItemDecimal(1, "report_11"));
			this.oleDbCommand1.Parameters.Add("@report_11_tax", dw_VF.GetItemDecimal(1, "report_11_tax"));
			this.oleDbCommand1.Parameters.Add("@report_12", dw_VF.GetItemDecimal(1, "report_12"));
			this.oleDbCommand1.Parameters.Add("@report_12_tax", dw_VF.GetItemDecimal(1, "report_12_tax"));
			this.oleDbCommand1.Parameters.Add("@report_13", dw_VF.GetItemDecimal(1, "report_13"));
			this.oleDbCommand1.Parameters.Add("@report_13_tax", dw_VF.GetItemDecimal(1, "report_13_tax"));
			this.oleDbCommand1.Parameters.Add("@report_15", dw_VF.GetItemDecimal(1, "report_15"));
			this.oleDbCommand1.Parameters.Add("@report_15_tax", dw_VF.GetItemDecimal(1, "report_15_tax"));
			this.oleDbCommand1.Parameters.Add("@report_17_tax", dw_VF.GetItemDecimal(1, "report_17_tax"));
			this.oleDbCommand1.Parameters.Add("@report_18", dw_VF.GetItemDecimal(1, "report_18"));
			this.oleDbCommand1.Parameters.Add("@report_20_tax", dw_VF.GetItemDecimal(1, "report_20_tax"));
			this.oleDbCommand1.Parameters.Add("@report_21_tax", dw_VF.GetItemDecimal(1, "report_21_tax"));
			this.oleDbCommand1.Parameters.Add("@report_22_tax", dw_VF.GetItemDecimal(1, "report_22_tax"));
			this.oleDbCommand1.Parameters.Add("@report_23_tax", dw_VF.GetItemDecimal(1, "report_23_tax"));
			this.oleDbCommand1.Parameters.Add("@report_all_payment_tax", dw_VF.GetItemDecimal(1, "report_all_payment_tax"));
			this.oleDbCommand1.Parameters.Add("@bank_name", dw_VF.GetItemString(1, "bank_name"));
			this.oleDbCommand1.Parameters.Add("@branch_office", dw_VF.GetItemString(1, "branch_office"));
			this.oleDbCommand1.Parameters.Add("@bank_account", dw_VF.GetItemString(1, "bank_account"));
			this.oleDbCommand1.Parameters.Add("@closing_day", dw_VF.GetItemString(1, "closing_day"));
			this.oleDbCommand1.Parameters.Add("@closing_reason", dw_VF.GetItemString(1, "closing_reason"));
			this.oleDbCommand1.Parameters.Add("@ts_1", dw_VF.GetItemString(1, "ts_1"));
			this.oleDbCommand1.Parameters.Add("@ts_1_1", dw_VF.GetItemString(1, "ts_1_1"));
			this.oleDbCommand1.Parameters.Add("@ts_1_money", dw_VF.GetItemDecimal(1, "ts_1_money"));
			this.oleDbCommand1.Parameters.Add("@ts_2", dw_VF.GetItemString(1, "ts_2"));
			this.oleDbCommand1.Parameters.Add("@ts_2_1", dw_VF.GetItemString(1, "ts_2_1"));
			this.oleDbCommand1.Parameters.Add("@ts_2_money", dw_VF.GetItemDecimal(1, "ts_2_money"));
			this.oleDbCommand1.Parameters.Add("@ts_3", dw_VF.GetItemString(1, "ts_3"));
			this.oleDbCommand1.Parameters.Add("@ts_3_1", dw_VF.GetItemString(1, "ts_3_1"));
			this.oleDbCommand1.Parameters.Add("@ts_3_money", dw_VF.GetItemDecimal(1, "ts_3_money"));
			this.oleDbCommand1.Parameters.Add("@ts_4_1", dw_VF.GetItemString(1, "ts_4_1"));
			this.oleDbCommand1.Parameters.Add("@ts_4_money", dw_VF.GetItemDecimal(1, "ts_4_money"));
			// The filing-date cells year, month and day fill mk_year, mk_month and mk_day.
			this.oleDbCommand1.Parameters.Add("@mk_year", dw_VF.GetItemString(1, "year"));
			this.oleDbCommand1.Parameters.Add("@mk_month", dw_VF.GetItemString(1, "month"));
			this.oleDbCommand1.Parameters.Add("@mk_day", dw_VF.GetItemString(1, "day"));
			this.oleDbCommand1.Parameters.Add("@reporter_name", dw_VF.GetItemString(1, "reporter_name"));
			this.oleDbCommand1.Parameters.Add("@agent_name", dw_VF.GetItemString(1, "agent_name"));
			// The agent_cp_name cell carries the agent's business registration number, as the
			// validation message and header field 31 show, so it fills agent_company_reginum.
			this.oleDbCommand1.Parameters.Add("@agent_company_reginum", dw_VF.GetItemString(1, "agent_cp_name"));
			this.oleDbCommand1.Parameters.Add("@agent_tell", dw_VF.GetItemString(1, "agent_cp_tel"));
		
			try
			{
				// Any exception from the provider is caught and returned as its message instead of
				// being thrown to BtnSave.
				this.oleDbCommand1.ExecuteNonQuery();
				ls_return = "SUCCESS";
			}
			catch (Exception ex)
			{
				ls_return = ex.Message;
			}
			
			// The command is disposed after the try block, on both the success and the failure
			// path.
			this.oleDbCommand1.Dispose();
			return ls_return;
		}

		/// <summary>
		/// Adds a VATTable2 row. CheckFieldValidation2 always returns true. The placeholder order
		/// here must match the Add order in SetDataNExecuteQuery2.
		/// </summary>
		private string InsertDB2(string year, string period)
		{
			if (!CheckFieldValidation2()) {
				return "ERR_VALIDATION";
			}

			// The column list and the placeholder list are built in parallel and must keep the
			// same order.
			StringBuilder ls_query = new StringBuilder();

			//신고인항목
			ls_query.Append("insert into VATTable2 ");
			ls_query.Append("(head_year, cm_reginum, period, ");
			ls_query.Append("report_1, report_2, report_3, report_4, report_6, report_6_tax, report_7, report_7_tax, ");
			ls_query.Append("report_9, report_9_tax,  report_10, report_10_tax, report_11, report_11_tax, report_12, report_12_tax, ");
			ls_query.Append("report_13_tax, report_14_tax, report_15_tax, report_17, report_17_tax, report_18, report_18_tax, ");
			ls_query.Append("report_19, report_19_tax, report_21_tax, report_22_tax, report_23_tax, report_24_tax, report_26, report_27, ");
			ls_query.Append("report_28, report_28_tax, report_29, report_29_tax, report_30, report_30_tax, report_31, report_32, ");
			ls_query.Append("report_34, report_34_1, report_34_2, report_35, report_35_1, report_35_2, ");
			ls_query.Append("report_37, report_38) ");
			ls_query.Append("values ");
			// year and period are passed on to SetDataNExecuteQuery2 for @head_year and @period,
			// and cm_reginum comes from is_company_register.
			ls_query.Append("(@head_year, @cm_reginum, @period, ");
			ls_query.Append("@report_1, @report_2, @report_3, @report_4, @report_6, @report_6_tax, @report_7, @report_7_tax, ");
			ls_query.Append("@report_9, @report_9_tax, @report_10, @report_10_tax, @report_11, @report_11_tax, @report_12, @report_12_tax, ");
			ls_query.Append("@report_13_tax, @report_14_tax, @report_15_tax, @report_17, @report_17_tax, @report_18, @report_18_tax, ");
			ls_query.Append("@report_19, @report_19_tax, @report_21_tax, @report_22_tax, @report_23_tax, @report_24_tax, @report_26, @report_27, ");
			ls_query.Append("@report_28, @report_28_tax, @report_29, @report_29_tax, @report_30, @report_30_tax, @report_31, @report_32, ");
			ls_query.Append("@report_34, @report_34_1, @report_34_2, @report_35, @report_35_1, @report_35_2, ");
			ls_query.Append("@report_37, @report_38)");

			return SetDataNExecuteQuery2(ls_query.ToString(), year, period);
		}

		/// <summary>
		/// Updates the VATTable2 row keyed by head_year and period. The key goes in as escaped
		/// literals, so SetDataNExecuteQuery2 binds the same list as for the insert.
		/// </summary>
		private string UpdateDB2(string year, string period)
		{
			if (!CheckFieldValidation2()) {
				return "ERR_VALIDATION";
			}

			StringBuilder ls_query = new StringBuilder();
			double ld = this.dw_VF2.GetItemDouble(1, "report_8_tax");

			// The set clauses follow the insert's order, so SetDataNExecuteQuery2 binds both
			// statements with one list.
			ls_query.Append("update VATTable2 set ");
			ls_query.Append("head_year = @head_year, ");
			ls_query.Append("cm_reginum = @cm_reginum, ");
			ls_query.Append("period = @period, ");
			ls_query.Append("report_1 = @report_1, ");
			ls_query.Append("report_2 = @report_2, ");
			ls_query.Append("report_3 = @report_3, ");
			ls_query.Append("report_4 = @report_4, ");
			ls_query.Append("report_6 = @report_6, ");
			ls_query.Append("report_6_tax = @report_6_tax, ");
			ls_query.Append("report_7 = @report_7, ");
			ls_query.Append("report_7_tax = @report_7_tax, ");
			ls_query.Append("report_9 = @report_9, ");
			ls_query.Append("report_9_tax = @report_9_tax, ");
			ls_query.Append("report_10 = @report_10, ");
			ls_query.Append("report_10_tax = @report_10_tax, ");
			ls_query.Append("report_11 = @report_11, ");
			ls_query.Append("report_11_tax = @report_11_tax, ");
			ls_query.Append("report_12 = @report_12, ");
			ls_query.Append("report_12_tax = @report_12_tax, ");
			ls_query.Append("report_13_tax = @report_13_tax, ");
			ls_query.Append("report_14_tax = @report_14_tax, ");
			ls_query.Append("report_15_tax = @report_15_tax, ");
			ls_query.Append("report_17 = @report_17 , ");
			ls_query.Append("report_17_tax = @report_17_tax, ");
			ls_query.Append("report_18 = @report_18, ");
			ls_query.Append("report_18_tax = @report_18_tax, ");
			ls_query.Append("report_19 = @report_19, ");
			ls_query.Append("report_19_tax = @report_19_tax, ");
			ls_query.Append("report_21_tax = @report_21_tax, ");
			ls_query.Append("report_22_tax = @report_22_tax, ");
			ls_query.Append("report_23_tax = @report_23_tax, ");
			ls_query.Append("report_24_tax = @report_24_tax, ");
			ls_query.Append("report_26 = @report_26, ");
			ls_query.Append("report_27 = @report_27, ");
			ls_query.Append("report_28 = @report_28, ");
			ls_query.Append("report_28_tax = @report_28_tax, ");
			ls_query.Append("report_29 = @report_29, ");
			ls_query.Append("report_29_tax = @report_29_tax, ");
			ls_query.Append("report_30 = @report_30, ");
			ls_query.Append("report_30_tax = @report_30_tax, ");
			ls_query.Append("report_31 = @report_31, ");
			ls_query.Append("report_32 = @report_32, ");
			ls_query.Append("report_34 = @report_34, ");
			ls_query.Append("report_34_1 = @report_34_1, ");
			ls_query.Append("report_34_2 = @report_34_2, ");
			ls_query.Append("report_35 = @report_35, ");
			ls_query.Append("report_35_1 = @report_35_1, ");
			ls_query.Append("report_35_2 = @report_35_2, ");
			ls_query.Append("report_37 = @report_37, ");
			ls_query.Append("report_38 = @report_38");
			// The row is matched on head_year and period, both escaped text literals.
			ls_query.Append(" where head_year='");
			ls_query.Append(EscapeSqlText(year));
			ls_query.Append("' and ");
			ls_query.Append(" period='");
			ls_query.Append(EscapeSqlText(period));
			ls_query.Append("'");

			return SetDataNExecuteQuery2(ls_query.ToString(), year, period);
		}

		/// <summary>
		/// Binds page-2 values by position for both InsertDB2 and UpdateDB2, under the same
		/// ordering rule as SetDataNExecuteQuery1. Year and period come from the caller, already
		/// checked by BtnSave. The company number comes from is_company_register, so
		/// SetCompanyRegister must be called first or the empty default is stored.
		/// </summary>
		private string SetDataNExecuteQuery2(string ls_query, string year, string period)
		{
			string ls_return = "";

			// Replaces the shared command on oleDbConnection1, opened by BtnSave.
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, this.oleDbConnection1);

			//band - "보고서2"
			this.oleDbCommand1.Parameters.Add("@head_year", year);
			this.oleDbCommand1.Parameters.Add("@cm_reginum", this.is_company_register);
			this.oleDbCommand1.Parameters.Add("@period", period);
			// Page-2 amounts are read as decimals from row 1, in the same order as the
			// placeholders.
			this.oleDbCommand1.Parameters.Add("@report_1", dw_VF2.GetItemDecimal(1, "report_1"));
			this.oleDbCommand1.Parameters.Add("@report_2", dw_VF2.GetItemDecimal(1, "report_2"));
			this.oleDbCommand1.Parameters.Add("@report_3", dw_VF2.GetItemDecimal(1, "report_3"));
			this.oleDbCommand1.Parameters.Add("@report_4", dw_VF2.GetItemDecimal(1, "report_4"));
			this.oleDbCommand1.Parameters.Add("@report_6", dw_VF2.GetItemDecimal(1, "report_6"));
			this.oleDbCommand1.Parameters.Add("@report_6_tax", dw_VF2.GetItemDecimal(1, "report_6_tax"));
			this.oleDbCommand1.Parameters.Add("@report_7", dw_VF2.GetItemDecimal(1, "report_7"));
			this.oleDbCommand1.Parameters.Add("@report_7_tax", dw_VF2.GetItemDecimal(1, "report_7_tax"));
			this.oleDbCommand1.Parameters.Add("@report_9", dw_VF2.GetItemDecimal(1, "report_9"));
			this.oleDbCommand1.Parameters.Add("@report_9_tax", dw_VF2.GetItemDecimal(1, "report_9_tax"));
			this.oleDbCommand1.Parameters.Add("@report_10", dw_VF2.GetItemDecimal(1, "report_10"));
			this.oleDbCommand1.Parameters.Add("@report_10_tax", dw_VF2.GetItemDecimal(1, "report_10_tax"));
			this.oleDbCommand1.Parameters.Add("@report_11", dw_VF2.GetItemDecimal(1, "report_11"));
			this.oleDbCommand1.Parameters.Add("@report_11_tax", dw_VF2.GetItemDecimal(1, "report_11_tax"));
			this.oleDbCommand1.Parameters.Add("@report_12", dw_VF2.GetItemDecimal(1, "report_12"));
			this.oleDbCommand1.Parameters.Add("@report_12_tax", dw_VF2.GetItemDecimal(1, "report_12_tax"));
			this.oleDbCommand1.Parameters.Add("@report_13_tax", dw_VF2.GetItemDecimal(1, "report_13_tax"));
			this.oleDbCommand1.Parameters.Add("@report_14_tax", dw_VF2.GetItemDecimal(1, "report_14_tax"));
			this.oleDbCommand1.Parameters.Add("@report_15_tax", dw_VF2.GetItemDecimal(1, "report_15_tax"));
			this.oleDbCommand1.Parameters.Add("@report_17", dw_VF2.GetItemDecimal(1, "report_17"));
			this.oleDbCommand1.Parameters.Add("@report_17_tax", dw_VF2.GetItemDecimal(1, "report_17_tax"));
			this.oleDbCommand1.Parameters.Add("@report_18", dw_VF2.GetItemDecimal(1, "report_18"));
			this.oleDbCommand1.Parameters.Add("@report_18_tax", dw_VF2.GetItemDecimal(1, "report_18_tax"));
			this.oleDbCommand1.Parameters.Add("@report_19", dw_VF2.GetItemDecimal(1, "report_19"));
			this.oleDbCommand1.Parameters.Add("@report_19_tax", dw_VF2.GetItemDecimal(1, "report_19_tax"));
			this.oleDbCommand1.Parameters.Add("@report_21_tax", dw_VF2.GetItemDecimal(1, "report_21_tax"));
			this.oleDbCommand1.Parameters.Add("@report_22_tax", dw_VF2.GetItemDecimal(1, "report_22_tax"));
			this.oleDbCommand1.Parameters.Add("@report_23_tax", dw_VF2.GetItemDecimal(1, "report_23_tax"));
			this.oleDbCommand1.Parameters.Add("@report_24_tax", dw_VF2.GetItemDecimal(1, "report_24_tax"));
			this.oleDbCommand1.Parameters.Add("@report_26", dw_VF2.GetItemDecimal(1, "report_26"));
			this.oleDbCommand1.Parameters.Add("@report_27", dw_VF2.GetItemDecimal(1, "report_27"));
			this.oleDbCommand1.Parameters.Add("@report_28", dw_VF2.GetItemDecimal(1, "report_28"));
			this.oleDbCommand1.Parameters.Add("@report_28_tax", dw_VF2.GetItemDecimal(1, "report_28_tax"));
			this.oleDbCommand1.Parameters.Add("@report_29", dw_VF2.GetItemDecimal(1, "report_29"));
			this.oleDbCommand1.Parameters.Add("@report_29_tax", dw_VF2.GetItemDecimal(1, "report_29_tax"));
			this.oleDbCommand1.Parameters.Add("@report_30", dw_VF2.GetItemDecimal(1, "report_30"));
			this.oleDbCommand1.Parameters.Add("@report_30_tax", dw_VF2.GetItemDecimal(1, "report_30_tax"));
			this.oleDbCommand1.Parameters.Add("@report_31", dw_VF2.GetItemDecimal(1, "report_31"));
			this.oleDbCommand1.Parameters.Add("@report_32", dw_VF2.GetItemDecimal(1, "report_32"));
			// report_34, report_34_1, report_35 and report_35_1 are text cells; their _2
			// companions are amounts.
			this.oleDbCommand1.Parameters.Add("@report_34", dw_VF2.GetItemString(1, "report_34"));
			this.oleDbCommand1.Parameters.Add("@report_34_1", dw_VF2.GetItemString(1, "report_34_1"));
			this.oleDbCommand1.Parameters.Add("@report_34_2", dw_VF2.GetItemDecimal(1, "report_34_2"));
			this.oleDbCommand1.Parameters.Add("@report_35", dw_VF2.GetItemString(1, "report_35"));
			this.oleDbCommand1.Parameters.Add("@report_35_1", dw_VF2.GetItemString(1, "report_35_1"));
			this.oleDbCommand1.Parameters.Add("@report_35_2", dw_VF2.GetItemDecimal(1, "report_35_2"));
			this.oleDbCommand1.Parameters.Add("@report_37", dw_VF2.GetItemDecimal(1, "report_37"));
			this.oleDbCommand1.Parameters.Add("@report_38", dw_VF2.GetItemDecimal(1, "report_38"));
			
			try
			{
				// Provider errors come back as the exception message, as in SetDataNExecuteQuery1.
				this.oleDbCommand1.ExecuteNonQuery();
				ls_return = "SUCCESS";
			}
			catch (Exception ex)
			{
				ls_return = ex.Message;
			}
			
			this.oleDbCommand1.Dispose();
			return ls_return;
		}

		private void dw_VF_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e) {
			if (e.ColumnName.Equals("report_23_tax")) {
				this.toolTip.SetToolTip(this.dw_VF, "테스트");
				this.toolTip.Active = true;
			}
		}

		/// <summary>
		/// Checks page-1 cells in screen order and stops at the first failure, so the cursor lands
		/// on the first bad field. The period dates, representative name and both registration
		/// parts must be non-empty; other text may be empty, and numeric cells must not be null. A
		/// fresh form from BtnNewVAT has reginum1 and reginum2 empty, so it cannot be saved until
		/// they are filled.
		/// </summary>
		private Boolean CheckFieldValidation1()
		{
			// The period date cells are required: allowEmpty is false, so an empty value or a
			// value with an inner space fails.
			if (!ErrorFocus("기간의 시작 월의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "start_mon", FIELD_TYPE_STRING, false)) {
				return false;
			}
			if (!ErrorFocus("기간의 시작 일의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "start_day", FIELD_TYPE_STRING, false)) {
				return false;
			}
			if (!ErrorFocus("기간의 종료 월의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "end_mon", FIELD_TYPE_STRING, false)) {
				return false;
			}		
			if (!ErrorFocus("기간의 종료 일의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "end_day", FIELD_TYPE_STRING, false)) {
				return false;
			}		
			// The representative name is required under the same rule.
			if (!ErrorFocus("성명(대표자명)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ceo_name", FIELD_TYPE_STRING, false)) {
				return false;
			}		
			// Both registration parts are required; BtnNewVAT_Click leaves them as "".
			if (!ErrorFocus("첫 번째 주민(법인) 등록번호의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "reginum1", FIELD_TYPE_STRING, false)) {
				return false;
			}		
			if (!ErrorFocus("두 번째 주민(법인) 등록번호의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "reginum2", FIELD_TYPE_STRING, false)) {
				return false;
			}		
			// From here text fields may stay empty; allowEmpty true fails them only when an inner
			// space remains, for example "02 123".
			if (!ErrorFocus("사업장 전화번호의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "phone_company", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("주소지 전화번호의 입력이 올바르지 않습니다.다시 입력해 주세요.", "phone_address", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("휴대전화의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "phone_hp", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("전자우편 주소의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "email", FIELD_TYPE_STRING, true)) {
				return false;
			}
			// Amount cells use FIELD_TYPE_DECIMAL and fail only when null.
			if (!ErrorFocus("세금계산서 교부분(과세)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_1", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}
			if (!ErrorFocus("세금계산서 교부분의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_2", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}
			if (!ErrorFocus("기타(과세)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_3", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("세금계산서 교부분(영세율)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_4", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("기타(영세율)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_5", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준 및 매출세액 > 예정신고 누락분(금액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_6", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준 및 매출세액 > 예정신고 누락분(세액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_6_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("대손세액 가감의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_7_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("세금계산서 수취분 > 일반매입(금액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_9", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("세금계산서 수취분 > 일반매입(세액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_9_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("세금 계산서 수취분 > 고정자산 매입(금액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_10", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("세금 계산서 수취분 > 고정자산 매입(세액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_10_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("매입세액 > 예정신고 누락분(금액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_11", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("매입세액 > 예정신고 누락분(세액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_11_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("매입세액 > 매입자발행 세금계산서(금액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_12", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("매입세액 > 매입자발행 세금계산서(세액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_12_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("기타공제 매입 세액(금액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_13", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("기타공제 매입 세액(금액)의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_13_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("공제받지 못할 매입세액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_15", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("공제받지 못할 매입세액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_15_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("기타경감ㆍ공제 세액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_17_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("신용카드 매출전표등 발행 공제등의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_18_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("예정신고 미환급 세액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_20_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("예정고지 세액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_21_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("금지금  매입자  납부특례  기납부세액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_22_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("총괄납부 사업자 납부할 세액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "report_all_payment_tax", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			// The bank and closing text fields are optional.
			if (!ErrorFocus("거래은행 은행명의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "bank_name", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("거래은행 지점명의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "branch_office", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("계좌번호의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "bank_account", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("폐업일자의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "closing_day", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("계좌번호의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "closing_reason", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			// The business-type rows ts_1 to ts_4 alternate text checks and amount checks.
			if (!ErrorFocus("과세표준명세 > 첫 번째 업태의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_1", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 첫 번째 종목의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_1_1", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 첫 번째 금액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_1_money", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 두 번째 업태의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_2", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 두 번째 종목의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_2_1", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 두 번째 금액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_2_money", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 세 번째 업태의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_3", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 세 번째 종목의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_3_1", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 세 번째 금액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_3_money", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 수입금제외의 종목의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_4_1", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("과세표준명세 > 수입금제외의 금액의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "ts_4_money", FIELD_TYPE_DECIMAL, true)) {
				return false;
			}		
			// The filing-date cells and the reporter and agent fields close the list; all of them
			// are optional.
			if (!ErrorFocus("신고인란의 년도의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "year", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("신고인란의 월의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "month", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("신고인란의 일의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "day", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("신고인란의 신고인의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "reporter_name", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("세무대리인 이름의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "agent_name", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("세무대리인 > 사업자등록번호의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "agent_cp_name", FIELD_TYPE_STRING, true)) {
				return false;
			}		
			if (!ErrorFocus("세무대리인 > 전화번호의 입력이 올바르지 않습니다. 다시 입력해 주세요.", "agent_cp_tel", FIELD_TYPE_STRING, true)) {
				return false;
			}
			// Reached only when every check above has passed.
			return true;
		}

		private Boolean CheckFieldValidation2()
		{
			return true;
		}

		/// <summary>
		/// Checks one dw_VF cell in row 1; on failure it warns, moves the cursor to that cell and
		/// returns false. String cells are trimmed first, so leading and trailing blanks pass and
		/// only an inner space fails, e.g. "12 34" fails and " 1234" passes. allowEmpty only
		/// decides whether an empty value fails. Decimal cells fail only when null, so any number,
		/// including 0, passes.
		/// </summary>
		private Boolean ErrorFocus(string err_msg, string field_name, int type, Boolean allowEmpty)
		{
			Boolean bFailed = false;
			if (type == FIELD_TYPE_STRING) {
				// The value is trimmed before the checks, so leading and trailing spaces never
				// cause a failure on their own.
				string ls = dw_VF.GetItemString(1, field_name).Trim();
				if (allowEmpty) {
					if (ls.IndexOf(" ") > -1) {//최소한 입력했다면 space만 있지 않도록
						bFailed = true;
					}
				} else {
					if (ls.Equals("") || ls.IndexOf(" ") > -1) {
						bFailed = true;
					}
				}
				if (bFailed) {
					MessageBox.Show(err_msg, "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The cursor moves to the failing cell in row 1; Focus is not called here.
					dw_VF.SetRow(1);
					dw_VF.ScrollToRow(1);
					dw_VF.SetColumn(field_name);
					return false;
				}
			} else {
				// Only null fails; any stored number, including a negative one, passes.
				if (dw_VF.IsItemNull(1, field_name)) {
					MessageBox.Show(err_msg, "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					dw_VF.SetRow(1);
					dw_VF.ScrollToRow(1);
					dw_VF.SetColumn(field_name);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Every section of eVat is filled before WriteEVAT writes them out.
		/// </summary>
		private void BtnEFile_Click(object sender, System.EventArgs e)
		{
			// The sections are filled header first; their return values are not checked before the
			// file is written.
			FillHeader();
			FillNormalDeclData();
			FillVATIncome();		//부가가치세 부가자료
			FillTaxBillSummaryTable();		//부가가치세매입매출처별합계표
			FillBillSummaryTable();		//계산서매입매출처별합계표

			// The output path is a fixed literal, not chosen by the user.
			eVat.WriteEVAT("c:\\ersdata\\20090414.101");
		}

		/// <summary>
		/// Fills the 33 header fields of the filing from dw_VF row 1 and the company fields. Fixed
		/// codes are written as given, and text fields are space-padded to their byte width with
		/// MakeSpaceStr.
		/// </summary>
		private Boolean FillHeader()
		{
			// li_byteLen adds up the byte width of each header field as it is set.
			Boolean bResult = true;
			int li_byteLen = 0;
			string ls_data;
			string ls_temp;
			string ls_year, ls_period;
			string ls_dueDate = "";
			Boolean bFound = false;
			// End months of the first and second quarter in each half; they decide the code
			// written to field 5 below.
			string[] arr_early_period = {"1", "2", "3", "7", "8", "9"};
			string[] arr_late_period = {"4", "5", "6", "10", "11", "12"};

			// Fixed codes; their lengths go straight into li_byteLen because they hold single-byte
			// characters only.
			ls_data = "11";	//1 : 전자파일구분코드(11고정)
			li_byteLen = ls_data.Length;
			eVat.evHeader.SetHeaderValue(1, ls_data);

			ls_data = "V101";	//2 : 서식코드(V101고정)
			li_byteLen += ls_data.Length;
			eVat.evHeader.SetHeaderValue(2, ls_data);

			// The submitter number is is_company_register, padded with spaces to 13 bytes.
			ls_data = is_company_register;
			
			//3 : 제출자등록번호
			ls_data = MakeSpaceStr(ls_data, 13);
			// Bytes are counted after padding, so the count is 13 for any register of up to 13
			// bytes.
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(3, ls_data);

			ls_data = "41";
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(4, ls_data);	//4 : 신고기관코드

			//-------------------------------------------------------------------------------
			//5 : 신고구분코드
			ls_data = dw_VF.GetItemString(1, "end_mon");
			// End month 1-3 or 7-9 writes '3' into field 5, and 4-6 or 10-12 writes '1'. Months
			// are compared as unpadded text, so "6" matches but "06" does not.
			foreach (string s in arr_early_period) {
				if (s.CompareTo(ls_data) == 0) {
					eVat.evHeader.SetHeaderValue(5, '3');
					bFound = true;
					break;
				}
			}			
			// When no early month matched, the late list is tried; a month in neither list, for
			// example "06", sets no value for field 5.
			if (!bFound) {
				foreach (string s in arr_late_period) {
					if (s.CompareTo(ls_data) == 0) {
						eVat.evHeader.SetHeaderValue(5, '1');
						break;
					}
				}
			}
			// Field 5 is one character, so the count rises by one either way.
			li_byteLen++;
			
			//-------------------------------------------------------------------------------
			//6 : 납부구분코드
			eVat.evHeader.SetHeaderValue(6, '1');	//납부하지 않으며 해당 과세기간 매출관련하여 신고자료 없을 시
			li_byteLen++;

			//-------------------------------------------------------------------------------
			//7 : 귀속년도, 반기 / 분기 구분
			ls_year = dw_VF.GetItemString(1, "year1");
			ls_year += dw_VF.GetItemString(1, "year2");
			ls_year += dw_VF.GetItemString(1, "year3");
			ls_year += dw_VF.GetItemString(1, "year4");
			
			// Field 7 is the year, a literal 0 and the period digit, e.g. "2009" with period "1"
			// gives "200901".
			ls_data = ls_year;
			ls_data += "0";
			ls_period = dw_VF.GetItemString(1, "period");
			ls_data += ls_period;

			eVat.evHeader.SetHeaderValue(7, ls_data);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);

			//-------------------------------------------------------------------------------
			//8 : 과세 기간
			ls_data = dw_VF.GetItemString(1, "end_mon");
			// Field 8 gives the end month's place within its half: 1 or 7 gives "0001", and 6 or
			// 12 gives "0006". Other text leaves ls_dueDate "" and field 8 unset.
			if (ls_data.CompareTo("1") == 0 || ls_data.CompareTo("7") == 0) {
				ls_dueDate = "0001";
				eVat.evHeader.SetHeaderValue(8, ls_dueDate);
			} else if (ls_data.CompareTo("2") == 0 || ls_data.CompareTo("8") == 0) {
				ls_dueDate = "0002";
				eVat.evHeader.SetHeaderValue(8, ls_dueDate);
			} else if (ls_data.CompareTo("3") == 0 || ls_data.CompareTo("9") == 0) {
				ls_dueDate = "0003";
				eVat.evHeader.SetHeaderValue(8, ls_dueDate);
			} else if (ls_data.CompareTo("4") == 0 || ls_data.CompareTo("10") == 0) {
				ls_dueDate = "0004";
				eVat.evHeader.SetHeaderValue(8, ls_dueDate);
			} else if (ls_data.CompareTo("5") == 0 || ls_data.CompareTo("11") == 0) {
				ls_dueDate = "0005";
				eVat.evHeader.SetHeaderValue(8, ls_dueDate);
			} else if (ls_data.CompareTo("6") == 0 || ls_data.CompareTo("12") == 0) {
				ls_dueDate = "0006";
				eVat.evHeader.SetHeaderValue(8, ls_dueDate);
			}
			
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_dueDate);
			
			//-------------------------------------------------------------------------------
			//9 : 처리구분
			ls_data = "0001";
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(9, ls_data);	//정상접수

			//-------------------------------------------------------------------------------
			//10 : 작성자소프트웨어
			ls_data = "sherd";
			// The software label is space-padded to the 20-byte field.
			ls_data = MakeSpaceStr(ls_data, 20);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(10, ls_data);

			//-------------------------------------------------------------------------------
			//11 : 대리인 사업자등록번호
			ls_data = dw_VF.GetItemString(1, "reginum1");
			ls_data += dw_VF.GetItemString(1, "reginum2");
			ls_data = MakeSpaceStr(ls_data, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(11, ls_data);

			//-------------------------------------------------------------------------------
			//12 : 성명
			ls_data = dw_VF.GetItemString(1, "agent_name");
			// The agent name is padded to 30 bytes.
			ls_data = MakeSpaceStr(ls_data, 30);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(12, ls_data);

			//-------------------------------------------------------------------------------
			//13 : 안심플 사용자 일련번호
			ls_data = "";		//개인 회원일 경우 사용
			// An empty value pads to six spaces.
			ls_data = MakeSpaceStr(ls_data, 6);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(13, ls_data);

			//-------------------------------------------------------------------------------
			//14 : 전화번호
			ls_data = dw_VF.GetItemString(1, "agent_cp_tel");
			// MakePhoneSpaceStr needs at least three characters, so an empty number goes straight
			// to padding.
			if (!ls_data.Equals("")) {
				ls_data = MakePhoneSpaceStr(ls_data);
			}
			ls_data = MakeSpaceStr(ls_data, 14);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(14, ls_data);
			
			//-------------------------------------------------------------------------------
			//15 : 상호
			ls_data = MakeSpaceStr(this.is_company_name, 30);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(15, ls_data);

			//-------------------------------------------------------------------------------
			//16 : 성명
			ls_data = dw_VF.GetItemString(1, "ceo_name");
			// All spaces are removed from the representative's name before padding.
			ls_data = ls_data.Replace(" ", "");
			ls_data = MakeSpaceStr(ls_data, 30);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(16, ls_data);

			//-------------------------------------------------------------------------------
			//17 : 소재지(주사무소):
			//for영세율첨부
			ls_data = dw_VF.GetItemString(1, "company_address");
			// Runs of spaces in the address are shortened before it is padded to 70 bytes.
			ls_data = ls_data.Replace("  ", " ");
			ls_data = ls_data.Replace("   ", " ");
			ls_data = ls_data.Replace("    ", " ");
			ls_data = MakeSpaceStr(ls_data, 70);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(17, ls_data);

			//-------------------------------------------------------------------------------
			//18 : 전화번호
			ls_data = dw_VF.GetItemString(1, "phone_company");
			// The company's blank 전화 is stored as a space (the install, 회사 정보), so it goes to padding as an empty one.
			if (!ls_data.Trim().Equals("")) {
				ls_data = MakePhoneSpaceStr(ls_data);
			}
			// An empty or all-space number is padded as it stands.
			ls_data = MakeSpaceStr(ls_data, 14);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(18, ls_data);
			
			//-------------------------------------------------------------------------------
			//19 : 사업장 소재지
			//for영세율첨부 : NULL
			ls_data = "";
			// Fields 19 and 20 are blank: 70 and 14 spaces.
			ls_data = MakeSpaceStr(ls_data, 70);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(19, ls_data);

			//-------------------------------------------------------------------------------
			//20 : 사업장 전화번호
			ls_data = "";	//사업장소재지가 없으니 사업장전화번호도 NULL
			ls_data = MakeSpaceStr(ls_data, 14);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(20, ls_data);

			//-------------------------------------------------------------------------------
			//업태 : 서비스 등등
			ls_data = dw_VF.GetItemString(1, "ts_1");
			ls_data = MakeSpaceStr(ls_data, 30);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(21, ls_data);

			//-------------------------------------------------------------------------------
			//종목 : 정보 등등
			ls_data = dw_VF.GetItemString(1, "ts_1_1");
			ls_data = MakeSpaceStr(ls_data, 50);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(22, ls_data);

			//-------------------------------------------------------------------------------
			//업종코드 : 숫자 7자리
			ls_data = "123456";
			// The six-character literal is padded to seven bytes, so it ends in one space.
			ls_data = MakeSpaceStr(ls_data, 7);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(23, ls_data);

			//-------------------------------------------------------------------------------
			//신고기간_BEG
			ls_data = ls_year;
			ls_temp = dw_VF.GetItemString(1, "start_mon");
			// A one-character month or day gets a leading zero; month "7" and day "1" append
			// "0701" to the year.
			if (ls_temp.Length < 2) {
				ls_data += "0";
			}
			ls_data += ls_temp;

			ls_temp = dw_VF.GetItemString(1, "start_day");
			if (ls_temp.Length < 2) {
				ls_data += "0";
			}
			ls_data += ls_temp;		
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(24, ls_data);
			
			//-------------------------------------------------------------------------------
			//신고기간_END
			ls_data = ls_year;
			// The end date ignores end_day. Period "1" maps ls_dueDate to a first-half month end,
			// so "0006" adds "0630"; any other period uses the second half, so "0006" adds "1231".
			if (ls_period.Equals("1")) {
				if (ls_dueDate.Equals("0001")) {
					ls_data += "0131";
				} else if (ls_dueDate.Equals("0002")) {
					ls_data += "0228";
				} else if (ls_dueDate.Equals("0003")) {
					ls_data += "0331";
				} else if (ls_dueDate.Equals("0004")) {
					ls_data += "0430";
				} else if (ls_dueDate.Equals("0005")) {
					ls_data += "0531";
				} else if (ls_dueDate.Equals("0006")) {
					ls_data += "0630";
				}
			} else {
				if (ls_dueDate.Equals("0001")) {
					ls_data += "0731";
				} else if (ls_dueDate.Equals("0002")) {
					ls_data += "0831";
				} else if (ls_dueDate.Equals("0003")) {
					ls_data += "0930";
				} else if (ls_dueDate.Equals("0004")) {
					ls_data += "1031";
				} else if (ls_dueDate.Equals("0005")) {
					ls_data += "1130";
				} else if (ls_dueDate.Equals("0006")) {
					ls_data += "1231";
				}
			}
			
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(25, ls_data);
			
			//-------------------------------------------------------------------------------
			//작성일자
			ls_data = dw_VF.GetItemString(1, "year");
			ls_temp = dw_VF.GetItemString(1, "month");
			if (ls_temp.Length < 2) {
				ls_data += "0";
			}
			ls_data += ls_temp;

			ls_temp = dw_VF.GetItemString(1, "day");
			if (ls_temp.Length < 2) {
				ls_data += "0";
			}
			ls_data += ls_temp;		
			
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(26, ls_data);

			//-------------------------------------------------------------------------------
			//제출자작성란
			ls_data = "20080414";
			
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(27, ls_data);

			//-------------------------------------------------------------------------------
			//신용카드가맹점여부
			eVat.evHeader.SetHeaderValue(28, 'N');
			li_byteLen++;
			
			//-------------------------------------------------------------------------------
			//담당자전화번호
			ls_data = dw_VF.GetItemString(1, "phone_hp");
			if (!ls_data.Equals("")) {
				// The contact phone gets the same spacing as field 14 when it is not empty.
				ls_data = MakePhoneSpaceStr(ls_data);
			}
			ls_data = MakeSpaceStr(ls_data, 14);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(29, ls_data);

			//-------------------------------------------------------------------------------
			//세무서코드
			ls_data = "9000";
			
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(30, ls_data);

			//-------------------------------------------------------------------------------
			//세무대리인 사업자등록번호
			ls_data = dw_VF.GetItemString(1, "agent_cp_name");
			// Dashes are stripped so the number fits the 10-byte field, e.g. "123-45-67890"
			// becomes "1234567890".
			ls_data = ls_data.Replace("-", "");
			ls_data = MakeSpaceStr(ls_data, 10);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(31, ls_data);

			//-------------------------------------------------------------------------------
			//전자우편주소
			ls_data = dw_VF.GetItemString(1, "email");
			// The email address is padded to 50 bytes; field 33 is 54 spaces.
			ls_data = MakeSpaceStr(ls_data, 50);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(32, ls_data);

			//-------------------------------------------------------------------------------
			//공란
			ls_data = "";
			ls_data = MakeSpaceStr(ls_data, 54);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evHeader.SetHeaderValue(33, ls_data);

			return bResult;
		}

		/// <summary>
		/// Fills the 116 fields of the general return record. Amounts come from row 1 of dw_VF and
		/// dw_VF2 and are zero-padded to 13 or 15 characters. Field 53 and the flags in 87, 102 and
		/// 103 are single characters.
		/// </summary>
		private Boolean FillNormalDeclData()
		{
			// li_byteLen is a running byte count of the fields set so far.
			int li_byteLen = 0;
			double ld = 0d;
			string ls_data;
			// Output code for field 53 starts as '1'. It becomes '2' when report_4 is positive and
			// '3' when report_10 is positive. report_10 is checked later, so it wins when both are
			// positive.
			char lchar_print = '1';
			
			//1 : 전자파일 구분코드
			ls_data = "17";
			// The two-character code is counted as 2 bytes directly.
			li_byteLen = 2;
			eVat.evNormalDecl.SetNDValue(1, ls_data);
			
			//2 : 서식코드
			ls_data = "V101";
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(2, ls_data);
			
			//3 : 공급가액 - 과세 > 세금계산서교부분
			ld = dw_VF.GetItemDouble(1, "report_1");
			// Amounts are zero-padded by MakeZeroNumber; 1500000 at width 15 gives
			// "000000001500000".
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(3, ls_data);
			
			//4 : 세액 - 과세 > 세금계산서교부분
			ld = dw_VF.GetItemDouble(1, "compute_1");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(4, ls_data);
			
			//5 : 공급가액 - 과세 > 그 밖의 금액
			ld = dw_VF.GetItemDouble(1, "report_3");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(5, ls_data);
			
			//6 : 세액 - 과세 > 그 밖의 금액
			ld = dw_VF.GetItemDouble(1, "compute_3");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(6, ls_data);
			
			//7 : 공급가액 - 영세율 > 세금계산서 교부분
			ld = dw_VF.GetItemDouble(1, "report_4");
			if (ld > 0) {
				lchar_print = '2';
			}
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(7, ls_data);
			
			//8 : 공급가액 - 영세율 > 그 밖의 금액
			ld = dw_VF.GetItemDouble(1, "report_5");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(8, ls_data);
			
			//9 : 세금계산서 수취분 > 일반매입 > 매출처 수
			ld = dw_VF2.GetItemDouble(1, "report_1");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(9, ls_data);
			
			//10 : 세금계산서 수취분 > 일반매입 > 금액
			ld = dw_VF2.GetItemDouble(1, "report_1_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(10, ls_data);
			
			//11 : 세금계산서 수취분 > 고정자산매입 > 매출처 수
			ld = dw_VF2.GetItemDouble(1, "report_2");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(11, ls_data);
			
			//12 : 세금계산서 수취분 > 고정자산매입 > 세액
			ld = dw_VF2.GetItemDouble(1, "report_2_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(12, ls_data);

			//13 : 세액공제 > 신용카드 매출전표 수취 금액
			ld = dw_VF.GetItemDouble(1, "report_3");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(13, ls_data);
			
			//14 : 세액공제 > 신용카드 매출전표 수취 세액
			ld = dw_VF.GetItemDouble(1, "report_4");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(14, ls_data);
			
			//15 : 세액공제 > 외국인관광객 등에 대한 환급세액
			ld = dw_VF.GetItemDouble(1, "report_7_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(15, ls_data);
			
			//16 : 세금계산서 수취분 > 매입 세금계산서 수취분 > 금액
			ld = dw_VF.GetItemDouble(1, "report_9");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(16, ls_data);
			
			//17 : 세금계산서 수취분 > 매입 세금계산서 수취분 > 세액
			ld = dw_VF.GetItemDouble(1, "report_9_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(17, ls_data);
			
			//18 : 세금계산서 수취분 > 그 밖의 공제 매입세액 > 금액
			ld = dw_VF.GetItemDouble(1, "report_10");
			if (ld > 0) {
				lchar_print = '3';
			}
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(18, ls_data);
			
			//19 : 세금계산서 수취분 > 그 밖의 공제 매입세액 > 세액
			ld = dw_VF.GetItemDouble(1, "report_10_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(19, ls_data);
			
			//20 : 예정신고 누락분 > 세금계산서 수취분? > 제출처 수
			ld = dw_VF2.GetItemDouble(1, "report_9");
			// Fields 20 to 25 take page 2's report_9, report_10 and report_11 amount and tax
			// pairs, each padded to 13.
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(20, ls_data);
			
			//21 : 예정신고 누락분 > 세금계산서 수취분? > 세액
			ld = dw_VF2.GetItemDouble(1, "report_9_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(21, ls_data);
			
			//22 : 예정신고 누락분 > 그 밖의 공제매입세액 > 매출처 수
			ld = dw_VF2.GetItemDouble(1, "report_10");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(22, ls_data);
			
			//23 : 예정신고 누락분 > 그 밖의 공제매입세액 > 세액
			ld = dw_VF2.GetItemDouble(1, "report_10_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(23, ls_data);
			
			//24 : 예정신고 누락분 > 합계 > 매출처 수
			ld = dw_VF2.GetItemDouble(1, "report_11");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(24, ls_data);
			
			//25 : 예정신고 누락분 > 합계 > 세액
			ld = dw_VF2.GetItemDouble(1, "report_11_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(25, ls_data);	
		
			//26 : 공제받지못활매입세액 > 매출처 수
			ld = dw_VF2.GetItemDouble(1, "report_14_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(26, ls_data);
			
			//27 : 공제받지못활매입세액 > 세액
			ld = dw_VF2.GetItemDouble(1, "report_15_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(27, ls_data);
			
			//28 : 매출_세금계산서 발급분_금액
			ld = dw_VF.GetItemDouble(1, "compute_6");
			// compute_6, compute_7 and compute_14 get the wider 15-character width, like report_1.
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(28, ls_data);
			
			//29 : 매출_세금계산서 발급분_금액
			ld = dw_VF.GetItemDouble(1, "compute_9");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(29, ls_data);
			
			//30 : 세금계산서 수취분 > 일반매입 > 월합계 > 매입처 수
			ld = dw_VF2.GetItemDouble(1, "report_18");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(30, ls_data);
			
			//31 : 세금계산서 수취분 > 일반매입 > 월합계 > 세액
			ld = dw_VF2.GetItemDouble(1, "report_18_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(31, ls_data);
			
			//32 : 세금계산서 수취분 > 고정자산매입 > 월합계 > 매입처 수
			ld = dw_VF2.GetItemDouble(1, "report_17");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(32, ls_data);
			
			//33 : 세금계산서 수취분 > 고정자가매입 > 월합계 > 세액
			ld = dw_VF2.GetItemDouble(1, "report_17_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(33, ls_data);
			
			//34 : 공제받지못할 매입세액 > 일반매입분 > 매입처 수
			ld = dw_VF2.GetItemDouble(1, "report_19");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(34, ls_data);
			
			//35 : 매출_계산서 발급분 > 금액
			ld = dw_VF.GetItemDouble(1, "compute_7");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(35, ls_data);
			
			//36 : 매출_계산서 발급분 > 매수
			ld = dw_VF.GetItemDouble(1, "compute_10");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(36, ls_data);
			
			//37 : 매출_계산서 발급분 > 금액(거래합계)
			ld = dw_VF.GetItemDouble(1, "compute_8");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(37, ls_data);
			
			//38 : 계산서수취분 > 일반매입 > 매입처 수
			ld = dw_VF2.GetItemDouble(1, "report_26");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(38, ls_data);
			
			//39 : 계산서수취분 > 일반매입 > 금액
			ld = dw_VF2.GetItemDouble(1, "report_26_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(39, ls_data);
			
			//40 : 계산서수취분 > 그 밖의 공제매입세액 > 매입처 수
			ld = dw_VF2.GetItemDouble(1, "report_28");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(40, ls_data);
			
			//41 : 계산서수취분 > 그 밖의 공제매입세액 > 금액
			ld = dw_VF2.GetItemDouble(1, "report_28_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(41, ls_data);
			
			//42 : 계산서수취분 > 예정신고 구락분 > 매입처 수
			ld = dw_VF2.GetItemDouble(1, "report_29");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(42, ls_data);
			
			//43 : 계산서수취분 > 예정신고 구락분 > 금액
			ld = dw_VF2.GetItemDouble(1, "report_29_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(43, ls_data);
			
			//44 : 계산서수취분 > 합계 > 매입처 수
			ld = dw_VF2.GetItemDouble(1, "report_31");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(44, ls_data);
			
			//45 : 계산서수취분 > 합계 > 금액
			ld = dw_VF2.GetItemDouble(1, "report_31_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(45, ls_data);
			
			//46 : 매출_기타(정규영수증외_매출분)_금액
			ld = dw_VF.GetItemDouble(1, "report_18");
			// Fields 46 and 47 come from page 1's report_18 pair; report_18 holds the note total
			// SetDetailData wrote.
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(46, ls_data);
			
			//47 : 매출_기타(정규영수증외_매출분)_세액
			ld = dw_VF.GetItemDouble(1, "report_18_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(47, ls_data);
			
			//48 : 매출_합계(10)_금액
			ld = dw_VF.GetItemDouble(1, "report_21_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(48, ls_data);
			
			//49 : 매출_합계(10)_세액
			ld = dw_VF.GetItemDouble(1, "report_20_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(49, ls_data);
			
			//50 : 차감납부할세액 (16)_매출
			ld = dw_VF.GetItemDouble(1, "compute_14");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(50, ls_data);
			
			//51 : 계산서수취분 > 그 밖의 공제매입세액 고정자산매입 > 월합계 > 기타금액(세액)
			ld = dw_VF.GetItemDouble(1, "ts_4_money");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(51, ls_data);
			
			//52 : 계산서수취분 > 일반매입 월합계 > 매수
			ld = dw_VF2.GetItemDouble(1, "report_36");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(52, ls_data);

			//53 : 출력구분코드
			li_byteLen++;
			// Field 53 is the output code chosen from report_4 and report_10 above.
			eVat.evNormalDecl.SetNDValue(53, lchar_print);
			
			//54 : 예정신고누락분 합계 세액
			ld = dw_VF2.GetItemDouble(1, "report_22_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(54, ls_data);

			//55 : 매출_소계(세금계산서 발급분 앞 박스) 금액
			ld = dw_VF.GetItemDouble(1, "report_6");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(55, ls_data);

			//56 : 매출_세액
			ld = dw_VF.GetItemDouble(1, "report_6_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(56, ls_data);

			//57 : 세액공제_대손세액가감(-10)
			ld = dw_VF.GetItemDouble(1, "report_7_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(57, ls_data);

			//58 : 공제받지못할_그밖의 공제매입세액_금액
			ld = dw_VF.GetItemDouble(1, "report_13");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(58, ls_data);

			//59 : 공제받지못할_그밖의 공제매입세액_세액
			ld = dw_VF.GetItemDouble(1, "report_13_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(59, ls_data);

			//60 : 공제받지 못핟_소계_금액
			ld = dw_VF.GetItemDouble(1, "report_15");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(60, ls_data);

			//61 : 공제받지 못핟_소계_세액
			ld = dw_VF.GetItemDouble(1, "report_15_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(61, ls_data);

			//62 : 기타_전자신고세액공제_세액
			ld = dw_VF.GetItemDouble(1, "report_23_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(62, ls_data);

			//63 : 매출_영세율등_기타_금액
			ld = dw_VF2.GetItemDouble(1, "report_5");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(63, ls_data);
			
			//64 : 매출_영세율등_기타_세액
			ld = dw_VF2.GetItemDouble(1, "report_5_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(64, ls_data);

			//65 : 매출_예정신고누락분_기타_금액
			ld = dw_VF2.GetItemDouble(1, "report_16");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(65, ls_data);
			
			//66 : 매출_예정신고누락분_기타_세액
			ld = dw_VF2.GetItemDouble(1, "report_16_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(66, ls_data);
			
			//67 : 경감_감면세액_ (18)기타경감_공제세액 합계 	세액
			ld = dw_VF2.GetItemDouble(1, "report_19");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(67, ls_data);
			
			//68 : 경감_금액 (18)기타경감_공제세액 합계 세액
			ld = dw_VF2.GetItemDouble(1, "report_20");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(68, ls_data);
			
			//69 : 경감_감면세액(18)기타경감_공제세액 합계 세액
			ld = dw_VF2.GetItemDouble(1, "report_20_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(69, ls_data);

			//70 : 경감_공제세액합계 세액
			ld = dw_VF2.GetItemDouble(1, "report_33_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(70, ls_data);
			
			//71 : 납부사업자 납부할 세액 (15)_총괄납부사업자가납부할세액(환급받을세액) 세액
			ld = dw_VF.GetItemDouble(1, "compute_11");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(71, ls_data);
			
			//72 : 가산세액계 세액
			ld = 0d;
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(72, ls_data);
			
			//73 : 차감납부세액
			ld = 0d;
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(73, ls_data);
			
			//74 : 공제세액_예정신고미환급세액 세액
			ld = dw_VF2.GetItemDouble(1, "report_30");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(74, ls_data);
			
			//75 : 예정고지세액 세액
			ld = dw_VF2.GetItemDouble(1, "report_30_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(75, ls_data);
			
			//76 : 금지금매입 세액 세액
			ld = 0;
			// Field 76 is likewise zero, at width 15.
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(76, ls_data);
			
			//77 : 세액공제합계 세액
			ld = dw_VF.GetItemDouble(1, "report_17_tax");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(77, ls_data);
			
			//78 : 환급받을 세액 세액
			ld = dw_VF.GetItemDouble(1, "compute_4");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(78, ls_data);
			
			//79 : 납부가 지연되는 경우, 발생 이자상당액 세액
			ld = dw_VF.GetItemDouble(1, "compute_13");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(79, ls_data);

			//80 : 거래은행 은행명
			ls_data = dw_VF.GetItemString(1, "bank_name");
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			// The bank name is padded to a 3-byte field; a longer name stays whole because
			// MakeSpaceStr never cuts.
			ls_data = MakeSpaceStr(ls_data, 3);
			eVat.evNormalDecl.SetNDValue(80, ls_data);

			//81 : 거래은행 계좌번호
			ls_data = dw_VF.GetItemString(1, "bank_account");
			// Dashes are removed from the account number, so "123-45-678" becomes "12345678",
			// which is then padded to 20 bytes.
			ls_data = ls_data.Replace("-", "");
			ls_data = MakeSpaceStr(ls_data, 20);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(81, ls_data);

			//82 : 거래은행 예금종류
			ls_data = "";
			// The deposit kind is not on the form, so field 82 is seven spaces.
			ls_data = MakeSpaceStr(ls_data, 7);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(82, ls_data);
			
			//83 : 거래은행 점포명
			ls_data = dw_VF.GetItemString(1, "branch_office");
			ls_data = MakeSpaceStr(ls_data, 30);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(83, ls_data);
			
			//84 : 납부사업자 납부할 금액 (15)_총괄납부사업자가납부할세액(환급받을세액) 세액
			ld = dw_VF.GetItemDouble(1, "compute_5");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(84, ls_data);
			//--------------------------------
			//85 : 폐업일자 - F - E
			ls_data = dw_VF.GetItemString(1, "closing_day");
			// A blank closing day or closing reason is replaced by a fixed value, so these fields
			// are never all spaces.
			ls_data = ls_data.Trim();
			if (ls_data.Equals("")) {
				ls_data = "21001231";
			}
			ls_data = MakeSpaceStr(ls_data, 8);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(85, ls_data);
			//--------------------------------
			//86 : 폐업사유 - F - E
			ls_data = dw_VF.GetItemString(1, "closing_reason");
			ls_data = ls_data.Trim();
			if (ls_data.Equals("")) {
				ls_data = "111";
			}
			ls_data = MakeSpaceStr(ls_data, 3);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(86, ls_data);
			//--------------------------------

			//87 : 반제이력부차감세액계 세액
			li_byteLen++;
			// The fixed flag 'N', counted as one byte.
			eVat.evNormalDecl.SetNDValue(87, 'N');

			//88 : 금액(7) - F - E
			ld = dw_VF2.GetItemDouble(1, "report_37");
			// Fields 88 and 89 take page 2's report_37 and report_38 at width 15.
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(88, ls_data);

			//89 : 납부할세액(9) - F - E
			ld = dw_VF2.GetItemDouble(1, "report_38");
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(89, ls_data);
			
			//90 : 금액(7) - F - C - a
			ld = dw_VF.GetItemDouble(1, "report_11");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(90, ls_data);
			
			//91 : 채무인수금액(7의세액) - F - C - a
			ld = dw_VF.GetItemDouble(1, "report_11_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(91, ls_data);
			
			//92 : 매출처합계금액(1) - G - B
			ld = dw_VF2.GetItemDouble(1, "report_6");
			// Fields 92 to 97 take page 2's report_6, report_7 and report_8 amount and tax pairs.
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(92, ls_data);
			
			//93 : 매출처합계세액(2) - G - B
			ld = dw_VF2.GetItemDouble(1, "report_6_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(93, ls_data);
			
			//94 : 매입처합계금액(5) - G - B
			ld = dw_VF2.GetItemDouble(1, "report_7");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(94, ls_data);
			
			//95 : 매입처합계세액(6) - G - B
			ld = dw_VF2.GetItemDouble(1, "report_7_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(95, ls_data);
			
			//96 : 계산서발급합계금액(7) - G - C
			ld = dw_VF2.GetItemDouble(1, "report_8");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(96, ls_data);
			
			//97 : 계산서발급합계세액(8) - G - C
			ld = dw_VF2.GetItemDouble(1, "report_8_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(97, ls_data);
			
			//98 : 미등록사업자합계금액(11)1-18-1 - G - B
			ld = dw_VF2.GetItemDouble(1, "report_24_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(98, ls_data);
			
			//99 : 미등록사업자합계세액(12)1-18-2 - G - B
			ld = dw_VF2.GetItemDouble(1, "report_21_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(99, ls_data);
			
			//100 : 기타매입제외합계세액(4)1-15-2 - G - B
			ld = dw_VF2.GetItemDouble(1, "report_23_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(100, ls_data);
			
			//101 : 납부사업자가납부할세액(15)/환급받을세액 - G - A
			ld = dw_VF.GetItemDouble(1, "compute_13");
			// Field 101 repeats compute_13, the source of field 79.
			ls_data = MakeZeroNumber(ld, 15);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(101, ls_data);
			
			//102 : 전자신고세액공제대상여부
			li_byteLen++;
			// Fields 102 and 103 are fixed '0' flags.
			eVat.evNormalDecl.SetNDValue(102, '0');
			
			//103 : 세액공제도여부
			li_byteLen++;
			eVat.evNormalDecl.SetNDValue(103, '0');
			
			//104 : 전자신고세액공제
			ld = dw_VF2.GetItemDouble(1, "report_13_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(104, ls_data);
			
			//105 : 일반과세자환급세액(조기환급세액계)_금액 - F - C
			ld = dw_VF2.GetItemDouble(1, "report_32");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(105, ls_data);
			
			//106 : 일반과세자환급세액(조기환급세액계)_금액 - F - C
			ld = dw_VF2.GetItemDouble(1, "report_32_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(106, ls_data);
	
			//107 : 매출처합계금액(1) - G - F
			ld = dw_VF.GetItemDouble(1, "report_2");
			// Fields 107 to 110 come from page 1's report_2, compute_2 and the report_12 pair.
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(107, ls_data);
			
			//108 : 매출처합계세액(2) - G - F
			ld = dw_VF.GetItemDouble(1, "compute_2");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(108, ls_data);
			
			//109 : 매입처합계금액(3) - G - F
			ld = dw_VF.GetItemDouble(1, "report_12");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(109, ls_data);
			
			//110 : 매입처합계세액(4) - G - F
			ld = dw_VF.GetItemDouble(1, "report_12_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(110, ls_data);

			//111 : 금지금환급세액(10) - F - C
			ld = dw_VF.GetItemDouble(1, "report_22_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(111, ls_data);
			
			//112 : 매입처합계금액(3) - G - F
			ld = dw_VF2.GetItemDouble(1, "report_12");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(112, ls_data);
			
			//113 : 매입처합계세액(4) - G - F
			ld = dw_VF2.GetItemDouble(1, "report_12_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(113, ls_data);

			//114 : 영세율과세표준신고특례적용기간매출합계금액 - G - F
			ld = dw_VF2.GetItemDouble(1, "report_27");
			// Fields 114 and 115 take page 2's report_27 and report_27_tax.
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(114, ls_data);

			//115 : 영세율과세표준신고특례적용기간매출합계세액
			ld = dw_VF2.GetItemDouble(1, "report_27_tax");
			ls_data = MakeZeroNumber(ld, 13);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(115, ls_data);

			//116 : 공백(space)
			ls_data = "";
			// The record ends with 52 spaces.
			ls_data = MakeSpaceStr(ls_data, 52);
			li_byteLen += System.Text.Encoding.Default.GetByteCount(ls_data);
			eVat.evNormalDecl.SetNDValue(116, ls_data);

			return true;
		}

		/// <summary>
		/// Sets fields 6 and 7 of the income section: a fixed code and ts_4_money zero-padded to
		/// 15.
		/// </summary>
		private void FillVATIncome()
		{
			double ld = 0d;
			string ls_data = "0";

			//제출방법구분코드
			this.eVat.evIncome.SetValue(6, "1122334");
			
			//종핟_공급가액_금액
			ld = dw_VF.GetItemDouble(1, "ts_4_money");
			ls_data = MakeZeroNumber(ld, 15);
			this.eVat.evIncome.SetValue(7, ls_data);
		}

		/// <summary>
		/// Builds the tax-invoice summary in this order: a header, one sales record per distinct
		/// partner in TaxAccountTable and a sales total, then the same for purchases from
		/// TaxAccountGetTable.
		/// </summary>
		private void FillTaxBillSummaryTable()
		{
			string ls_year, ls_start_mon, ls_start_day, ls_end_mon, ls_end_day;
			string ls_data;
			string ls_register;
			string ls_start_date, ls_end_date;
		
			// Year and period bounds come from the form here, not from the clock as in
			// SetDetailData.
			ls_year = dw_VF.GetItemString(1, "year1");
			ls_year += dw_VF.GetItemString(1, "year2");
			ls_year += dw_VF.GetItemString(1, "year3");
			ls_year += dw_VF.GetItemString(1, "year4");
			ls_start_mon = dw_VF.GetItemString(1, "start_mon");
			// Month and day are zero-padded so they compare correctly as text in the queries
			// below: "07" sorts before "10", while "7" would sort after it.
			if (ls_start_mon.Length == 1) {
				ls_start_mon = "0" + ls_start_mon;
			}
			ls_start_day = dw_VF.GetItemString(1, "start_day");
			if (ls_start_day.Length == 1) {
				ls_start_day = "0" + ls_start_day;
			}
		
			ls_end_mon = dw_VF.GetItemString(1, "end_mon");
			if (ls_end_mon.Length == 1) {
				ls_end_mon = "0" + ls_end_mon;
			}
			ls_end_day = dw_VF.GetItemString(1, "end_day");
			if (ls_end_day.Length == 1) {
				ls_end_day = "0" + ls_end_day;
			}

			System.Text.StringBuilder ls_query = new System.Text.StringBuilder(256);

			// Header fields are set by zero-based index; the trailing notes number them from 1.
			eVat.evTaxSummaryTable.SetHeaderValue(0, "7");						//1 : 전자파일구분코드
			// The register is padded to 10 bytes here and reused in both total records.
			ls_register = MakeSpaceStr(is_company_register, 10);
			eVat.evTaxSummaryTable.SetHeaderValue(1, ls_register);					//2 : 사업자 등록번호
			ls_data = MakeSpaceStr(this.dw_VF.GetItemString(1, "company_name"), 30);
			eVat.evTaxSummaryTable.SetHeaderValue(2, ls_data);					//3 : 상호
			ls_data = MakeSpaceStr(this.dw_VF.GetItemString(1, "reporter_name"), 15);
			eVat.evTaxSummaryTable.SetHeaderValue(3, ls_data);					//4 : 성명
			ls_data = MakeSpaceStr(this.dw_VF.GetItemString(1, "company_address"), 45);
			eVat.evTaxSummaryTable.SetHeaderValue(4, ls_data);					//5 : 사업장 소재지
			ls_data = MakeSpaceStr("", 17);
			eVat.evTaxSummaryTable.SetHeaderValue(5, ls_data);					//6 : 제출자 상호
			ls_data = MakeSpaceStr("", 25);
			eVat.evTaxSummaryTable.SetHeaderValue(6, ls_data);					//7 : 제출자성명
			// The period is the two-digit year with begin and end month and day, e.g. 2009 from
			// 01/01 to 06/30 gives "090101090630".
			ls_data = ls_year.Substring(2, 2) + ls_start_mon + ls_start_day + ls_year.Substring(2, 2) + ls_end_mon + ls_end_day;		//8 : 기간
			eVat.evTaxSummaryTable.SetHeaderValue(7, ls_data);
			// Field 9 is the two-digit year with the end month and day, for example "090630".
			ls_data = ls_year.Substring(2, 2) + ls_end_mon + ls_end_day;					//9 : 귀속연월
			eVat.evTaxSummaryTable.SetHeaderValue(8, ls_data);
			ls_data = MakeSpaceStr("", 9);
			eVat.evTaxSummaryTable.SetHeaderValue(9, ls_data);					//10 : 공백
			
			//Income : 매출처별 합계표
			System.Data.OleDb.OleDbDataReader nwindReader;

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			// The builder is emptied before each query is assembled.
			ls_query.Remove(0, ls_query.Length);
			ls_query.Append("select distinct cp_register, cp_name from TaxAccountTable ");
			ls_query.Append("where ta_status = '세계'");
			// The ? placeholders are bound by position to the two AddWithValue calls that follow.
			ls_query.Append(" and ac_year + ac_month + ac_day between ? and ?");
      
			string ls_text = ls_query.ToString();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_text, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("?", ls_year + ls_start_mon + ls_start_day);
			this.oleDbCommand1.Parameters.AddWithValue("?", ls_year + ls_end_mon + ls_end_day);

			// A failing query shows its message and returns, leaving the sales and purchase
			// records unset.
			try { 
				nwindReader = oleDbCommand1.ExecuteReader();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);				
				return;
			}

			// li_pay_* hold one partner's totals and li_total_* the whole period's; li_total_count
			// counts the partners done so far.
			int li_amount, li_vat;
			int li_pay_amount = 0, li_pay_vat = 0, li_pay_count = 0;
			int li_total_amount = 0, li_total_vat = 0, li_total_count = 0, li_total_pay_count = 0;

			ArrayList arrCode = new ArrayList();
			ArrayList arrName = new ArrayList();

			// A null partner code or name becomes "", so both lists stay the same length and index
			// together.
			while (nwindReader.Read()) {
				if (nwindReader.IsDBNull(0)) {
					arrCode.Add("");
				} else {
					arrCode.Add(nwindReader.GetString(0));
				}

				if (nwindReader.IsDBNull(1)) {
					arrName.Add("");
				} else {
					arrName.Add(nwindReader.GetString(1));
				}				
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			// The record array is sized once to the partner count. With no partners it is empty,
			// and no sales records are written.
			this.eVat.evTaxSummaryTable.MakeIncomeDataArray(arrCode.Count);
			
			// li_total_count is bumped at the top of each pass, so li_total_count-1 is the
			// zero-based record index and li_total_count the 1-based serial. For example, the
			// third partner gets index 2 and serial "0003".
			for (int i = 0; i < arrCode.Count; i++) {
				li_pay_amount = 0;
				li_pay_count = 0;
				li_pay_vat = 0;
				li_total_count++;

				// Each partner's rows are fetched with its code and the date bounds as escaped
				// literals.
				ls_query.Remove(0, ls_query.Length);
				ls_query.Append("select totalpay, totaltax from ");
				ls_query.Append("TaxAccountTable where ");
				ls_query.Append("cp_register = '");
				ls_query.Append(EscapeSqlText(arrCode[i].ToString()));
			
				ls_query.Append("' and ");
				ls_query.Append("ac_year + ac_month + ac_day between '");
				ls_query.Append(EscapeSqlText(ls_year + ls_start_mon + ls_start_day));
				ls_query.Append("' and '");
				ls_query.Append(EscapeSqlText(ls_year + ls_end_mon + ls_end_day));
				
				ls_query.Append("' and ");
				ls_query.Append("ta_status = '세계'");

				ls_text = ls_query.ToString();
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);

				try {
					nwindReader = this.oleDbCommand1.ExecuteReader();
				} catch (Exception ex) {
					MessageBox.Show(ex.Message);
					return;
				}
				
                while (nwindReader.Read())
                {
                    li_pay_count++;
                    // totalpay and totaltax are read as text and parsed base 10; Convert.ToInt32
                    // throws on non-digits or on values beyond Int32. The sums use Int32 under
                    // C#'s default unchecked arithmetic, so totals past 2,147,483,647 wrap.
                    li_amount = Convert.ToInt32(nwindReader.GetString(0).Replace(" ", ""), 10);
                    li_vat = Convert.ToInt32(nwindReader.GetString(1).Replace(" ", ""), 10);

                    li_pay_amount += li_amount;
                    li_pay_vat += li_vat;
                    li_total_pay_count++;

                    li_total_amount += li_amount;
                    li_total_vat += li_vat;
                }
				
				// Sales record fields 0 to 15 for this partner.
				ls_data = "1";
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 0, ls_data);	//1 : 전자파일구분코드
				ls_data = MakeSpaceStr(is_company_register, 10);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 1, ls_data);	//2 : 신고사업자등록번호
				// The serial is zero-padded to 4, so partner 3 gets "0003".
				ls_data = MakeZeroNumber(li_total_count, 4);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 2, ls_data);	//3 : 일련번호
				ls_data = MakeSpaceStr((string)arrCode[i], 10);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 3, ls_data);	//4 : 거래처사업자등록번호
				ls_data = MakeSpaceStr((string)arrName[i], 30);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 4, ls_data);	//5 : 거래처상호
				ls_data = MakeSpaceStr("", 17);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 5, ls_data);	//6 : 공백
				ls_data = MakeSpaceStr("", 25);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 6, ls_data);	//7 : 공백
				// Count, amount and tax use MakeMultiKeyStyleNumber, so a negative total ends in a
				// letter; -120 at width 13 gives "000000000012}".
				ls_data = MakeMultiKeyStyleNumber(li_pay_count, 7);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 7, ls_data);	//8 : 건수
				// Fixed text fields follow: "00", "0", "0" and a four-character literal.
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 8, "00");	//9 : 수정사유
				ls_data = MakeMultiKeyStyleNumber(li_pay_amount, 14);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 9, ls_data);	//10 : 매출금액
				ls_data = MakeMultiKeyStyleNumber(li_pay_vat, 13);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 10, ls_data);	//11 : 매출세액
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 11, "0");	//12 : 금전등록기번호
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 12, "0");	//13 : 매출계산서교부금액
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 13, "7501");	//14 : 공백
				ls_data = MakeSpaceStr("", 3);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 14, ls_data);	//15 : 외국인관광객에 대한 환급세액
				ls_data = MakeSpaceStr("", 28);
				eVat.evTaxSummaryTable.SetIncomeDataValue(li_total_count-1, 15, ls_data);	//16 : 공백

				nwindReader.Close();
				this.oleDbCommand1.Dispose();
			}

			// The sales total record: code "3", the register and the period totals.
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(0, "3");								//1 : 전자파일구분코드
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(1, ls_register);							//2 : 신고사업자등록번호
			// li_total_count now equals the partner count, so 12 partners give "0000012".
			ls_data = MakeZeroNumber(li_total_count, 7);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(2, ls_data);							//3 : 총매출처수계
			ls_data = MakeZeroNumber(li_total_pay_count, 7);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(3, ls_data);							//4 : 총매출건수계
			ls_data = MakeMultiKeyStyleNumber(li_total_amount, 15);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(4, ls_data);							//5 : 총매출금액계
			ls_data = MakeMultiKeyStyleNumber(li_total_vat, 14);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(5, ls_data);							//6 : 총매출세액계
			ls_data = MakeZeroNumber(li_total_count, 7);
			// Fields 6 to 9 repeat the totals written to fields 2 to 5.
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(6, ls_data);							//7 : 신용카드전표처수계
			ls_data = MakeZeroNumber(li_total_pay_count, 7);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(7, ls_data);							//8 : 신용카드전표건수계
			ls_data = MakeMultiKeyStyleNumber(li_total_amount, 15);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(8, ls_data);							//9 : 신용카드전표금액계
			ls_data = MakeMultiKeyStyleNumber(li_total_vat, 14);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(9, ls_data);							//10 : 신용카드전표세액계
			// Fields 10 to 13 are zeros at their widths.
			ls_data = MakeZeroNumber(0, 7);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(10, ls_data);							//11 : 영수증건수계
			ls_data = MakeZeroNumber(0, 7);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(11, ls_data);							//12 : 과세표준금액계
			ls_data = MakeMultiKeyStyleNumber(0, 15);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(12, ls_data);							//13 : 영수증등매출세액계
			ls_data = MakeMultiKeyStyleNumber(0, 14);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(13, ls_data);							//14 : 매출계산서교부계금액계
			ls_data = MakeSpaceStr("", 30);
			eVat.evTaxSummaryTable.SetSumIncomeDataValue(14, ls_data);							//16 : 공백

			//Out : 매입처별 합계표
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			ls_query.Remove(0, ls_query.Length);
			ls_query.Append("select distinct businessCode, cp_name from TaxAccountGetTable ");
			ls_query.Append("where ta_status = '세계'");
			ls_query.Append(" and buy_date between ? and ?");

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("?", ls_year + ls_start_mon + ls_start_day);
			this.oleDbCommand1.Parameters.AddWithValue("?", ls_year + ls_end_mon + ls_end_day);
			// This query is not wrapped in try, so a provider error here leaves the method as an
			// exception.
			nwindReader = oleDbCommand1.ExecuteReader();
			
			// All counters start again for the purchase side.
			li_amount = 0;
			li_vat = 0;
			li_total_count = 0;
			li_pay_amount = 0;
			li_pay_vat = 0;
			li_pay_count = 0;
			li_total_pay_count = 0;
			li_total_amount = 0;
			li_total_vat = 0;
			
			// start_mon and start_day are already two digits from the top of the method, so the
			// else branches apply. The result is eight digits, e.g. "20090101", for the buy_date
			// range.
			ls_start_date = ls_year;
			if (ls_start_mon.Length == 1) {
				ls_start_date += "0" + ls_start_mon;
			} else {
				ls_start_date += ls_start_mon;
			}
			if (ls_start_day.Length == 1) {
				ls_start_date += "0" + ls_start_day;
			} else {
				ls_start_date += ls_start_day;
			}

			ls_end_date = ls_year;
			if (ls_end_mon.Length == 1) {
				ls_end_date += "0" + ls_end_mon;
			} else {
				ls_end_date += ls_end_mon;
			}
			if (ls_end_day.Length == 1) {
				ls_end_date += "0" + ls_end_day;
			} else {
				ls_end_date += ls_end_day;
			}

			// The lists are cleared and reused for the purchase partners.
			arrCode.Clear();
			arrName.Clear();
			while(nwindReader.Read()) {
				if (nwindReader.IsDBNull(0)) {
					arrCode.Add("");
				} else {
					arrCode.Add(nwindReader.GetString(0));
				}

				if (nwindReader.IsDBNull(1)) {
					arrName.Add("");
				} else {
					arrName.Add(nwindReader.GetString(1));
				}
			}

			nwindReader.Close();
			this.oleDbCommand1.Dispose();
			
			// The purchase record array is sized to the purchase partner count.
			this.eVat.evTaxSummaryTable.MakeOutDataArray(arrCode.Count);

			// li_total_count was reset above, so purchase serials begin again at "0001".
			for (int i = 0; i < arrCode.Count; i++) {
				ls_query.Remove(0, ls_query.Length);
				
				li_pay_amount = 0;
				li_pay_vat = 0;
				li_pay_count = 0;
				
				li_total_count++;

				ls_query.Append("select totalmoney, totaltax from ");
				ls_query.Append("TaxAccountGetTable where ");
				ls_query.Append("businessCode = '");
				ls_query.Append(EscapeSqlText(arrCode[i].ToString()));
				
				ls_query.Append("' and ");
				ls_query.Append("buy_date between '");
				ls_query.Append(EscapeSqlText(ls_start_date));
				
				ls_query.Append("' and '");
				ls_query.Append(EscapeSqlText(ls_end_date));
				
				ls_query.Append("' and ");
				ls_query.Append("ta_status = '세계'");

				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);

				try {
					nwindReader = this.oleDbCommand1.ExecuteReader();
				} catch (Exception ex) {
					MessageBox.Show(ex.Message);
				}
				
				// Same text parsing and Int32 summing as on the sales side.
				while (nwindReader.Read()) {
					li_pay_count++;
					li_amount = Convert.ToInt32(nwindReader.GetString(0), 10);
					li_vat = Convert.ToInt32(nwindReader.GetString(1), 10);

					li_pay_amount += li_amount;
					li_pay_vat += li_vat;
					li_total_pay_count++;

					li_total_amount += li_amount;
					li_total_vat += li_vat;
				}

				// Purchase record fields mirror the sales record, with code "2" and a different
				// fixed literal in field 13.
				ls_data = "2";
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 0, ls_data);	//1 : 전자파일구분코드
				ls_data = MakeSpaceStr(is_company_register, 10);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 1, ls_data);	//2 : 신고사업자등록번호
				ls_data = MakeZeroNumber(li_total_count, 4);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 2, ls_data);	//3 : 일련번호
				ls_data = MakeSpaceStr((string)arrCode[i], 10);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 3, ls_data);	//4 : 거래처사업자등록번호
				ls_data = MakeSpaceStr((string)arrName[i], 30);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 4, ls_data);	//5 : 거래처상호
				ls_data = MakeSpaceStr("", 17);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 5, ls_data);	//6 : 공백
				ls_data = MakeSpaceStr("", 25);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 6, ls_data);	//7 : 공백
				ls_data = MakeMultiKeyStyleNumber(li_pay_count, 7);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 7, ls_data);	//8 : 건수
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 8, "00");	//9 : 수정사유
				ls_data = MakeMultiKeyStyleNumber(li_pay_amount, 14);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 9, ls_data);	//10 : 매입금액
				ls_data = MakeMultiKeyStyleNumber(li_pay_vat, 13);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 10, ls_data);	//11 : 매입세액
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 11, "0");	//12 : 금전등록기번호
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 12, "0");	//13 : 매입계산서교부금액
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 13, "8501");	//14 : 공백
				ls_data = MakeSpaceStr("", 3);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 14, ls_data);	//15 : 농어업용 유류대_면세구입금액
				ls_data = MakeSpaceStr("", 28);
				eVat.evTaxSummaryTable.SetOutDataValue(li_total_count-1, 15, ls_data);	//16 : 공백

				nwindReader.Close();
				this.oleDbCommand1.Dispose();
			}

			// The purchase total record: code "4", partner and row counts, amount and tax, then
			// 116 spaces.
			eVat.evTaxSummaryTable.SetSumOutDataValue(0, "4");	//1 : 전자파일구분코드
			eVat.evTaxSummaryTable.SetSumOutDataValue(1, ls_register);	//2 : 신고사업자등록번호
			ls_data = MakeZeroNumber(li_total_count, 7);
			eVat.evTaxSummaryTable.SetSumOutDataValue(2, ls_data);	//3 : 총매입처수계
			ls_data = MakeZeroNumber(li_total_pay_count, 7);
			eVat.evTaxSummaryTable.SetSumOutDataValue(3, ls_data);	//4 : 총매입건수계
			ls_data = MakeMultiKeyStyleNumber(li_total_amount, 15);
			eVat.evTaxSummaryTable.SetSumOutDataValue(4, ls_data);	//5 : 총매입금액계
			ls_data = MakeMultiKeyStyleNumber(li_total_vat, 14);
			eVat.evTaxSummaryTable.SetSumOutDataValue(5, ls_data);	//6 : 총매입세액계

			ls_data = MakeSpaceStr("", 116);
			eVat.evTaxSummaryTable.SetSumOutDataValue(6, ls_data);
		}

		/// <summary>
		/// Builds the bill summary: record A with reporter data and record B with reporter details.
		/// Then, for sales and again for purchases, it writes one C total record and one D record
		/// per distinct partner.
		/// </summary>
		private void FillBillSummaryTable()
		{
			string ls_data;
			string ls_post_num;
			string ls_company_name;
			string ls_reginum;
			string ls_ceo;
			string ls_address;

			// ls_post_num holds is_company_register padded to 10 bytes and fills every register
			// field below.
			ls_post_num = MakeSpaceStr(this.is_company_register, 10);
			ls_company_name = MakeSpaceStr(this.is_company_name, 40);
			// Both registration parts are joined and padded to 13 bytes.
			ls_reginum = this.dw_VF.GetItemString(1, "reginum1")+ this.dw_VF.GetItemString(1, "reginum2");
			ls_reginum = MakeSpaceStr(ls_reginum, 13);
			ls_ceo = MakeSpaceStr(this.dw_VF.GetItemString(1, "ceo_name"), 30);
			// The address is padded to 70 bytes and the trade name above to 40.
			ls_address = MakeSpaceStr(this.dw_VF.GetItemString(1, "company_address"), 70);

			string ls_year, ls_start_mon, ls_start_day, ls_end_mon, ls_end_day;
			string ls_start_date, ls_end_date;
		
			ls_year = dw_VF.GetItemString(1, "year1");
			ls_year += dw_VF.GetItemString(1, "year2");
			ls_year += dw_VF.GetItemString(1, "year3");
			ls_year += dw_VF.GetItemString(1, "year4");
			ls_start_mon = dw_VF.GetItemString(1, "start_mon");
			// Month and day get a leading zero as in FillTaxBillSummaryTable, so the text bounds
			// compare correctly.
			if (ls_start_mon.Length == 1) {
				ls_start_mon = "0" + ls_start_mon;
			}
			ls_start_day = dw_VF.GetItemString(1, "start_day");
			if (ls_start_day.Length == 1) {
				ls_start_day = "0" + ls_start_day;
			}
		
			ls_end_mon = dw_VF.GetItemString(1, "end_mon");
			if (ls_end_mon.Length == 1) {
				ls_end_mon = "0" + ls_end_mon;
			}
			ls_end_day = dw_VF.GetItemString(1, "end_day");
			if (ls_end_day.Length == 1) {
				ls_end_day = "0" + ls_end_day;
			}
			
			System.Text.StringBuilder ls_query = new System.Text.StringBuilder(1024);
			
			//보고구분 : 보고서작성자료
			ls_data =  "A";
			eVat.evBillSummaryTable.SetReporterDataValue(0, ls_data);

			ls_data = MakeSpaceStr("", 3);
			eVat.evBillSummaryTable.SetReporterDataValue(1, ls_data);
			
			// Record A carries today's date, not a date from the form.
			ls_data = System.DateTime.Now.ToString("yyyyMMdd");
			eVat.evBillSummaryTable.SetReporterDataValue(2, ls_data);

			ls_data = "3";
			eVat.evBillSummaryTable.SetReporterDataValue(3, ls_data);
			
			ls_data = MakeSpaceStr("", 6);
			eVat.evBillSummaryTable.SetReporterDataValue(4, ls_data);
			
			eVat.evBillSummaryTable.SetReporterDataValue(5, ls_post_num);
			eVat.evBillSummaryTable.SetReporterDataValue(6, ls_company_name);
			eVat.evBillSummaryTable.SetReporterDataValue(7, ls_reginum);
			eVat.evBillSummaryTable.SetReporterDataValue(8, ls_ceo);

			ls_data = MakeSpaceStr("", 10);
			eVat.evBillSummaryTable.SetReporterDataValue(9, ls_data);

			eVat.evBillSummaryTable.SetReporterDataValue(10, ls_address);
			
			ls_data = MakeSpaceStr(this.dw_VF.GetItemString(1, "phone_company"), 15);
			eVat.evBillSummaryTable.SetReporterDataValue(11, ls_data);

			// MakeZeroNumber(1, 5) gives "00001".
			ls_data = MakeZeroNumber(1, 5);		//12 : 접촉자신고인원 수
			eVat.evBillSummaryTable.SetReporterDataValue(12, ls_data);

			// MakeZeroNumber(101, 3) returns "101" with no padding, as the value already fills the
			// width.
			ls_data = MakeZeroNumber(101, 3);	//13 : 세무서코드
			eVat.evBillSummaryTable.SetReporterDataValue(13, ls_data);

			ls_data = MakeSpaceStr("", 15);		//14 : main.jsp 참조
			eVat.evBillSummaryTable.SetReporterDataValue(14, ls_data);

			///보고구분 : 신고인항목(신고인 1명인 경우 신고인 정보란에 보고)
			ls_data = "B";
			eVat.evBillSummaryTable.SetReporterInfoDataValue(0, ls_data);

			ls_data = MakeSpaceStr("", 3);
			eVat.evBillSummaryTable.SetReporterInfoDataValue(1, ls_data);
			
			// The serial "000001" is for the single reporter.
			ls_data = MakeZeroNumber(1, 6);
			eVat.evBillSummaryTable.SetReporterInfoDataValue(2, ls_data);

			eVat.evBillSummaryTable.SetReporterInfoDataValue(3, ls_post_num);
			eVat.evBillSummaryTable.SetReporterInfoDataValue(4, ls_company_name);
			eVat.evBillSummaryTable.SetReporterInfoDataValue(5, ls_ceo);

			ls_data = MakeSpaceStr("", 10);
			eVat.evBillSummaryTable.SetReporterInfoDataValue(6, ls_data);

			eVat.evBillSummaryTable.SetReporterInfoDataValue(7, ls_address);

			ls_data = MakeSpaceStr("", 60);
			eVat.evBillSummaryTable.SetReporterInfoDataValue(8, ls_data);

			//보고구분 : 매출처별합계표 웹 접수용
			ls_data = "C";
			eVat.evBillSummaryTable.SetSumIncomeDataValue(0, ls_data);
			
			ls_data = "17";
			eVat.evBillSummaryTable.SetSumIncomeDataValue(1, ls_data);
			
			// The period cell is written as it stands, without padding.
			ls_data = dw_VF.GetItemString(1, "period");
			eVat.evBillSummaryTable.SetSumIncomeDataValue(2, ls_data);
			
			ls_data = "2";
			eVat.evBillSummaryTable.SetSumIncomeDataValue(3, ls_data);
			
			ls_data = MakeSpaceStr("", 3);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(4, ls_data);
			
			ls_data = MakeZeroNumber(1, 6);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(5, ls_data);
			
			//신고인 사업자등록번호
			eVat.evBillSummaryTable.SetSumIncomeDataValue(6, ls_post_num);
			
			ls_data = MakeSpaceStr("", 4);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(7, ls_data);
			
			ls_data = MakeSpaceStr("", 8);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(8, ls_data);
			
			ls_data = MakeSpaceStr("", 8);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(9, ls_data);
			
			ls_data = MakeSpaceStr("", 8);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(10, ls_data);
			
			// Distinct sales partners with ta_status '계' in the period; this literal differs from
			// the one the tax summary filters on.
			ls_query.Append("select distinct cp_register from ");
			ls_query.Append("taxAccountTable where ");
			ls_query.Append("ac_year + ac_month + ac_day between '");
			ls_query.Append(EscapeSqlText(ls_year + ls_start_mon + ls_start_day));
			ls_query.Append("' and '");
			ls_query.Append(EscapeSqlText(ls_year + ls_end_mon + ls_end_day));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
			System.Data.OleDb.OleDbDataReader nwindReader = oleDbCommand1.ExecuteReader();
		
			int li_rows = 0;
			// Only the number of distinct partners is needed, so rows are counted and not read.
			while (nwindReader.Read()) {
				li_rows++;
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			ls_data = MakeZeroNumber(li_rows, 6);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(11, ls_data);
			
			ls_query.Remove(0, ls_query.Length);
			// Row count for the same filter, through GetScalarQueryFromTaxAccountTable, which
			// returns it as text.
			ls_query.Append("select count(ta_codeNo) from ");
			ls_query.Append("taxAccountTable where ");
			ls_query.Append("ac_year + ac_month + ac_day between '");
			ls_query.Append(EscapeSqlText(ls_year + ls_start_mon + ls_start_day));
			ls_query.Append("' and '");
			ls_query.Append(EscapeSqlText(ls_year + ls_end_mon + ls_end_day));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");

			ls_data = this.GetScalarQueryFromTaxAccountTable(ls_query.ToString());
			// Parsed base 10; the helper returns "0" when no row comes back.
			Int32 li_amounts_row_count = Convert.ToInt32(ls_data, 10);
			ls_data = MakeZeroNumber(li_amounts_row_count, 6);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(12, ls_data);

			ls_query.Remove(0, ls_query.Length);
			// The four pay columns of each matching row are read to build the period total.
			ls_query.Append("select ac_pay1, ac_pay2, ac_pay3, ac_pay4 from ");
			ls_query.Append("taxAccountTable where ");
			ls_query.Append("ac_year + ac_month + ac_day between '");
			ls_query.Append(EscapeSqlText(ls_year + ls_start_mon + ls_start_day));
			ls_query.Append("' and '");
			ls_query.Append(EscapeSqlText(ls_year + ls_end_mon + ls_end_day));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);

			nwindReader = oleDbCommand1.ExecuteReader();
			
			double ld_amounts = 0;
			while (nwindReader.Read()) {
				// GetDouble needs each of the four columns stored as a non-null double.
				ld_amounts += nwindReader.GetDouble(0)+nwindReader.GetDouble(1)+nwindReader.GetDouble(2)+nwindReader.GetDouble(3);
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			// Sign flag: "0" for a positive total, "1" for zero or negative.
			if (ld_amounts > 0) {
				ls_data = "0";
			} else {
				ls_data = "1";
			}
			eVat.evBillSummaryTable.SetSumIncomeDataValue(13, ls_data);

			// The total amount at width 14, with the sign folded in by the MultiKey style.
			ls_data = MakeMultiKeyStyleNumber(ld_amounts, 14);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(14, ls_data);
			// Fields 15 and 16 repeat the partner and row counts of fields 11 and 12, and 17 and
			// 18 repeat the sign and amount.
			ls_data = MakeZeroNumber(li_rows, 6);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(15, ls_data);
			ls_data = MakeZeroNumber(li_amounts_row_count, 6);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(16, ls_data);
			
			if (ld_amounts > 0) {
				ls_data = "0";
			} else {
				ls_data = "1";
			}
			eVat.evBillSummaryTable.SetSumIncomeDataValue(17, ls_data);

			ls_data = MakeMultiKeyStyleNumber(ld_amounts, 14);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(18, ls_data);

			// Fields 19 to 22 are zeros, and field 23 is 97 spaces.
			ls_data = MakeZeroNumber(0, 6);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(19, ls_data);
			ls_data = MakeZeroNumber(0, 6);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(20, ls_data);

			ls_data = "0";
			eVat.evBillSummaryTable.SetSumIncomeDataValue(21, ls_data);
			
			ls_data = MakeZeroNumber(0, 14);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(22, ls_data);

			ls_data = MakeSpaceStr("", 97);
			eVat.evBillSummaryTable.SetSumIncomeDataValue(23, ls_data);

			//Income : 매출처별합계표 EDI접수용
			ls_query.Remove(0, ls_query.Length);
			// Distinct partners with their names, one D record each.
			ls_query.Append("select distinct cp_register, cp_name from ");
			ls_query.Append("taxAccountTable where ");
			ls_query.Append("ac_year + ac_month + ac_day between '");
			ls_query.Append(EscapeSqlText(ls_year + ls_start_mon + ls_start_day));
			ls_query.Append("' and '");
			ls_query.Append(EscapeSqlText(ls_year + ls_end_mon + ls_end_day));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
			nwindReader = oleDbCommand1.ExecuteReader();		
			
			int li_rows_total = 0;
			li_rows = 0;

			ArrayList arrCode = new ArrayList();
			ArrayList arrName = new ArrayList();
			
			while (nwindReader.Read()) {
				if (nwindReader.IsDBNull(0)) {
					arrCode.Add("");
				} else {
					arrCode.Add(nwindReader.GetString(0));
				}
				if (nwindReader.IsDBNull(1)) {
					arrName.Add("");
				} else {
					arrName.Add(nwindReader.GetString(1));
				}
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			// The array is made only when partners exist; with none, the loop below does not run.
			if (arrCode.Count > 0) {
				eVat.evBillSummaryTable.MakeIncomeDataArray(arrCode.Count);
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			// li_rows restarts at 0 and is bumped at the end of each pass. It is the zero-based
			// record index, and li_rows+1 is the serial, e.g. "000001" for the first partner.
			for (int i = 0; i < arrCode.Count; i++) {
				ls_query.Remove(0, ls_query.Length);
				ld_amounts = 0;
				li_rows_total = 0;
			
				// One partner's pay columns in the period, filtered by its escaped code.
				ls_query.Append("select ac_pay1, ac_pay2, ac_pay3, ac_pay4 from taxAccountTable ");
				ls_query.Append("where ");
				ls_query.Append("ac_year + ac_month + ac_day between '");
				ls_query.Append(EscapeSqlText(ls_year + ls_start_mon + ls_start_day));
				ls_query.Append("' and '");
				ls_query.Append(EscapeSqlText(ls_year + ls_end_mon + ls_end_day));
				ls_query.Append("' and ");
				ls_query.Append("ta_status = '계' and ");
				ls_query.Append("cp_register = '");
				ls_query.Append(EscapeSqlText(arrCode[i].ToString()));
				ls_query.Append("'");
				
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
				nwindReader = oleDbCommand1.ExecuteReader();

				while(nwindReader.Read()) {
					ld_amounts += nwindReader.GetDouble(0)+nwindReader.GetDouble(1)+nwindReader.GetDouble(2)+nwindReader.GetDouble(3);
					li_rows_total++;
				}

				// D record fields 0 to 12, written at index li_rows.
				ls_data = "D";
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 0, ls_data);	//1 : 보고구분
				ls_data = "17";
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 1, ls_data);	//2 : 세법 신고용도 구분
				ls_data = dw_VF.GetItemString(1, "period");
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 2, ls_data);	//3 : 귀속년도
				ls_data = "2";
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 3, ls_data);	//4 : 반기별 구분
				ls_data = MakeSpaceStr("", 3);
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 4, ls_data);	//5 : 수정사유코드
				
				ls_data = MakeZeroNumber(li_rows+1, 6);
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 5, ls_data);	//6 : 일련번호
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 6, ls_post_num);	//7 : 신고인 사업자등록번호
				ls_data = MakeSpaceStr((string)arrCode[i], 10);
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 7, ls_data);	//8 : 거래처사업자등록번호
				ls_data = MakeSpaceStr((string)arrName[i], 40);
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 8, ls_data);	//9 : 거래처상호
				ls_data = MakeZeroNumber(li_rows_total, 5);
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 9, ls_data);	//10 : 건수(거래처별 거래·총건수)
				// Sign flag "0" when the partner sum is positive, "1" otherwise.
				if (ld_amounts > 0) {
					ls_data = "0";
				} else {
					ls_data = "1";
				}
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 10, ls_data);	//11 : 금액(거래처별 공급가액 합계)
				// The partner sum is zero-padded to 14 characters.
				ls_data = MakeZeroNumber(ld_amounts, 14);
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 11, ls_data);	//12 : 공백
				ls_data = MakeSpaceStr("", 136);
				eVat.evBillSummaryTable.SetIncomeDataValue(li_rows, 12, ls_data);	//13 : 공백
				
				li_rows++;

				nwindReader.Close();
				this.oleDbCommand1.Dispose();
			}

			//Out : 매입처별 합계표 웹 접수용
			ls_data = "C";
			eVat.evBillSummaryTable.SetSumOutDataValue(0, ls_data);	//1 : 보고구분
			ls_data = "18";
			eVat.evBillSummaryTable.SetSumOutDataValue(1, ls_data);	//2 : 세법 신고용도 구분
			ls_data = dw_VF.GetItemString(1, "period");
			eVat.evBillSummaryTable.SetSumOutDataValue(2, ls_data);	//3 : 귀속년도
			ls_data = "2";
			eVat.evBillSummaryTable.SetSumOutDataValue(3, ls_data);	//4 : 반기별 구분
			ls_data = MakeSpaceStr("", 3);
			eVat.evBillSummaryTable.SetSumOutDataValue(4, ls_data);	//5 : 수정사유코드
			ls_data = MakeZeroNumber(1, 6);
			eVat.evBillSummaryTable.SetSumOutDataValue(5, ls_data);	//6 : 접수번호
			
			eVat.evBillSummaryTable.SetSumOutDataValue(6, ls_post_num);	//7 : 신고인 사업자런록번호
			
			ls_data = MakeSpaceStr("", 4);
			eVat.evBillSummaryTable.SetSumOutDataValue(7, ls_data);	//8 : 공백
			
			ls_data = MakeSpaceStr("", 8);
			eVat.evBillSummaryTable.SetSumOutDataValue(8, ls_data);	//9 : 공백
			
			ls_data = MakeSpaceStr("", 8);
			eVat.evBillSummaryTable.SetSumOutDataValue(9, ls_data);	//10 : 공백
			
			ls_data = MakeSpaceStr("", 8);
			eVat.evBillSummaryTable.SetSumOutDataValue(10, ls_data);	//11 : 공백
			
			// start_mon and start_day are already two digits here too, giving eight-digit bounds
			// for the get_date range.
			ls_start_date = ls_year;
			if (ls_start_mon.Length == 1) {
				ls_start_date += "0" + ls_start_mon;
			} else {
				ls_start_date += ls_start_mon;
			}
			if (ls_start_day.Length == 1) {
				ls_start_date += "0" + ls_start_day;
			} else {
				ls_start_date += ls_start_day;
			}
			
			ls_end_date = ls_year;
			if (ls_end_mon.Length == 1) {
				ls_end_date += "0" + ls_end_mon;
			} else {
				ls_end_date += ls_end_mon;
			}
			if (ls_end_day.Length == 1) {
				ls_end_date += "0" + ls_end_day;
			} else {
				ls_end_date += ls_end_day;
			}
			
			ls_query.Remove(0, ls_query.Length);
			// Purchase partners are chosen by get_date within the eight-digit bounds.
			ls_query.Append("select distinct businessCode from ");
			ls_query.Append("taxAccountGetTable where ");
			ls_query.Append("get_date between '");
			ls_query.Append(EscapeSqlText(ls_start_date));
			ls_query.Append("' and ");
			ls_query.Append("'");
			ls_query.Append(EscapeSqlText(ls_end_date));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");
			
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
			nwindReader = oleDbCommand1.ExecuteReader();

			li_rows = 0;
			
			while (nwindReader.Read()) {
				li_rows++;
			}

			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			ls_data = MakeZeroNumber(li_rows, 6);
			eVat.evBillSummaryTable.SetSumOutDataValue(11, ls_data);	//12 : 합계

			ls_query.Remove(0, ls_query.Length);
			// count(buy_date) counts only rows whose buy_date is not null.
			ls_query.Append("select count(buy_date) from ");
			ls_query.Append("taxAccountGetTable where ");
			ls_query.Append("get_date between '");
			ls_query.Append(EscapeSqlText(ls_start_date));
			ls_query.Append("' and ");
			ls_query.Append("'");
			ls_query.Append(EscapeSqlText(ls_end_date));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");

			ls_data = this.GetScalarQueryFromTaxAccountTable(ls_query.ToString());
			li_amounts_row_count = Convert.ToInt32(ls_data, 10);
			ls_data = MakeZeroNumber(li_amounts_row_count, 6);
			eVat.evBillSummaryTable.SetSumOutDataValue(12, ls_data);	//13 : 건수

			//for amounts col
			ls_query.Remove(0, ls_query.Length);
			
			// The totalmoney of each matching row, summed into ld_amounts.
			ls_query.Append("select totalmoney from ");
			ls_query.Append("taxAccountGetTable where ");
			ls_query.Append("get_date between '");
			ls_query.Append(EscapeSqlText(ls_start_date));
			ls_query.Append("' and ");
			ls_query.Append("'");
			ls_query.Append(EscapeSqlText(ls_end_date));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");
			
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
			nwindReader = oleDbCommand1.ExecuteReader();
			
			ld_amounts = 0;
			while (nwindReader.Read()) {
				ld_amounts+=nwindReader.GetDouble(0);
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			if (ld_amounts > 0) {
				ls_data = "0";
			} else {
				ls_data = "1";
			}
			eVat.evBillSummaryTable.SetSumOutDataValue(13, ls_data);	//14 : 부호
			// The amount at width 14; then 151 spaces close the record.
			ls_data = MakeMultiKeyStyleNumber(ld_amounts, 14);
			eVat.evBillSummaryTable.SetSumOutDataValue(14, ls_data);	// 15 : 금액
			ls_data = MakeSpaceStr("", 151);
			eVat.evBillSummaryTable.SetSumOutDataValue(15, ls_data);	//16 : 공백
			
			//Out : 매입처별 합계표 EDI접수용
			ls_query.Remove(0, ls_query.Length);
			// Distinct purchase partners with names, one D record each.
			ls_query.Append("select distinct businessCode, cp_name from ");
			ls_query.Append("taxAccountGetTable where ");
			ls_query.Append("get_date between '");
			ls_query.Append(EscapeSqlText(ls_start_date));
			ls_query.Append("' and ");
			ls_query.Append("'");
			ls_query.Append(EscapeSqlText(ls_end_date));
			ls_query.Append("' and ");
			ls_query.Append("ta_status = '계'");
			
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
			nwindReader = this.oleDbCommand1.ExecuteReader();		
			
			ld_amounts = 0;
			li_rows_total = 0;
			li_rows = 0;

			arrCode.Clear();
			arrName.Clear();
			
			while (nwindReader.Read()) {
				if (nwindReader.IsDBNull(0)) {
					arrCode.Add("");
				} else {
					arrCode.Add(nwindReader.GetString(0));
				}

				if (nwindReader.IsDBNull(1)) {
					arrName.Add("");
				} else {
					arrName.Add(nwindReader.GetString(1));
				}
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();
			
			// The array is made only when partners exist.
			if (arrCode.Count > 0) {
				this.eVat.evBillSummaryTable.MakeOutDataArray(arrCode.Count);
			}

			for (int i = 0;i < arrCode.Count; i++) {
				ls_query.Remove(0, ls_query.Length);
				li_rows_total = 0;
				ld_amounts = 0;

				// One partner's four ac_pay columns in the period.
				ls_query.Append("select ac_pay1, ac_pay2, ac_pay3, ac_pay4 from taxAccountGetTable ");
				ls_query.Append("where ");
				ls_query.Append("get_date between '");
				ls_query.Append(EscapeSqlText(ls_start_date));
				ls_query.Append("' and ");
				ls_query.Append("'");
				ls_query.Append(EscapeSqlText(ls_end_date));
				ls_query.Append("' and ");
				ls_query.Append("ta_status = '계' and ");
				ls_query.Append("businessCode = '");
				ls_query.Append(EscapeSqlText(arrCode[i].ToString()));
				ls_query.Append("'");

				// Each partner's rows are read through a command and reader created in this pass.
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(ls_query.ToString(), this.oleDbConnection1);
				System.Data.OleDb.OleDbDataReader reader = command.ExecuteReader();
				
				while(reader.Read()) {
					ld_amounts += reader.GetDouble(0)+reader.GetDouble(1)+reader.GetDouble(2)+reader.GetDouble(3);
					li_rows_total++;
				}
	
				// Purchase D record fields 0 to 12, with code "18" in field 1.
				ls_data = "D";
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 0, ls_data);	//1 : 보고구분
				ls_data = "18";
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 1, ls_data);	//2 : 세법 신고용도 구분
				ls_data = dw_VF.GetItemString(1, "period");
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 2, ls_data);	//3 : 귀속년도
				ls_data = "2";
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 3, ls_data);	//4 : 반기별 구분
				ls_data = MakeSpaceStr("", 3);
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 4, ls_data);	//5 : 수정사유코드

				// The serial is li_rows+1, so the second partner gets "000002".
				ls_data = MakeZeroNumber(li_rows+1, 6);
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 5, ls_data);	//6 : 일렬번호
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 6, ls_post_num);	//7 : 신고인 사업자등록번호
				ls_data = MakeSpaceStr((string)arrCode[i], 10);
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 7, ls_data);//8 : 거래처사업자등록번호
				ls_data = MakeSpaceStr((string)arrName[i], 40);
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 8, ls_data);//9 : 거래처상호
				ls_data = MakeZeroNumber(li_rows_total, 5);
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 9, ls_data);	//10 : 건수(거래처별 거래·총건수)
				if (ld_amounts > 0) {
					ls_data = "0";
				} else {
					ls_data = "1";
				}
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 10, ls_data);//11 : 금액(거래처별 공급가액 합계)
				ls_data = MakeZeroNumber(ld_amounts, 14);
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 11, ls_data);//12 : 공백
				ls_data = MakeSpaceStr("", 136);
				eVat.evBillSummaryTable.SetOutDataValue(li_rows, 12, ls_data);//13 : 공백
				
				li_rows++;				

				nwindReader.Close();
				this.oleDbCommand1.Dispose();
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null gives "".
		/// </summary>
		private string EscapeSqlText(string value)
		{
			if (value == null) {
				return "";
			}
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Runs a one-column query on oleDbConnection1 and returns the first column of the last row
		/// as text; no rows or a null give "0". It serves the count queries, so the column must be
		/// readable with GetInt32.
		/// </summary>
		private string GetScalarQueryFromTaxAccountTable(string query) 
		{
			string rstVal = "0";
			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(query, this.oleDbConnection1);

			System.Data.OleDb.OleDbDataReader nwindReader;
			nwindReader = oleDbCommand1.ExecuteReader();
			
			// Each row overwrites rstVal, so the last row's first column is returned; a count
			// query returns exactly one row.
			while (nwindReader.Read()) {
				if (nwindReader.IsDBNull(0)) {
					rstVal = "0";
				} else {
					// GetInt32 needs the column typed as a 32-bit integer.
					rstVal = nwindReader.GetInt32(0).ToString();
				}
			}
			nwindReader.Close();
			this.oleDbCommand1.Dispose();

			return rstVal;
		}

		/// <summary>
		/// Left-pads the number's ToString with zeros to li_zero_len characters, e.g. 1500 at width
		/// 8 gives "00001500". A longer value is returned whole and never cut. Expects a
		/// non-negative whole number; a minus sign or fraction lands in the field as ToString
		/// writes it.
		/// </summary>
		private string MakeZeroNumber(double ld_value, Int32 li_zero_len)
		{	
			string result = "";
			int len;
			int idx;

			ld_value.ToString();
			
			// A value longer than the width gives a negative len, so the loop adds nothing.
			len = li_zero_len - ld_value.ToString().Length;
			
			// For 42 at width 5, ToString is "42", len is 3, and "000" is prefixed.
			for (idx = 0; idx < len; idx++) {
				result += "0";
			}
			result += ld_value.ToString();
			
			return result;
		}

		/// <summary>
		/// Formats a signed whole number to a fixed width. A positive value is zero-padded as in
		/// MakeZeroNumber. A negative value is padded as its absolute value, and its last digit is
		/// replaced by a letter: 0 gives '}', and 1 to 9 give 'J' to 'R'. Example: -123 at width 5
		/// gives "0012L", while 123 gives "00123".
		/// </summary>
		private string MakeMultiKeyStyleNumber(double ld_value, int li_zero_len)
		{
			string ls_return;
			string ls_val = "";
			Boolean isMinus = false;
				
			// The sign is removed first, so MakeZeroNumber pads digits only.
			if (ld_value < 0) {
				ld_value *= -1;
				isMinus = true;
			}
			ls_return = MakeZeroNumber(ld_value, li_zero_len);
			if (isMinus) {
				// The last padded digit picks the letter; -125 ends in "5", which becomes "N".
				string ls_last = ls_return.Substring(ls_return.Length-1, 1);
				Int32 val = Convert.ToInt32(ls_last, 10);

				switch (val) {
					case 0:
						ls_val = "}";
						break;
					case 1:
						ls_val = "J";
						break;
					case 2:
						ls_val = "K";
						break;
					case 3:
						ls_val = "L";
						break;
					case 4:
						ls_val = "M";
						break;
					case 5:
						ls_val = "N";
						break;
					case 6:
						ls_val = "O";
						break;
					case 7:
						ls_val = "P";
						break;
					case 8:
						ls_val = "Q";
						break;
					case 9:
						ls_val = "R";
						break;
				}

				// All characters but the last are kept, and the letter is appended.
				ls_last = ls_return.Substring(0, ls_return.Length-1);
				ls_return = ls_last + ls_val;
			}
			
			return ls_return;
		}

		/// <summary>
		/// Lays a phone number out as three 4-character groups. Dashes and spaces are removed
		/// first. The first listed area code found inside the first three digits becomes group one;
		/// if none is found, the first three digits do. A 7-digit remainder splits 3+4, and any
		/// other splits 4+rest. Examples: "02-123-4567" gives "02  123 4567", and "031-1234-5678"
		/// gives "031 12345678".
		/// </summary>
		private string MakePhoneSpaceStr(string phone)//전화번호 4자리 단위별 space
		{//phone-regioncode제외 최소 6자리 최대 9자리(지역코드는 3자리, 그 외 세자리)
			// Dashes and spaces are stripped, so "031-123-4567" becomes "0311234567".
			phone = phone.Replace("-", ""); 
			phone = phone.Replace(" ", "");

			//지역코드
			string[] arr = {"02", "031", "032", "033", "041", "042", "043", "051", "052", "053", "054", "055", "061", "062", "063", "064"};
			string newPhone;
			string set;
			string rest;
			bool bFound = false;

			// Substring throws when fewer than three characters remain. The 4+rest split throws
			// when the remainder is shorter than four. Callers skip empty values for this reason.
			set = phone.Substring(0, 3);
			// Area codes are tried in list order; "02" comes first, so it wins whenever the first
			// three digits contain it.
			foreach(string s in arr) {
				if (set.IndexOf(s, 0) > -1) {
					set = s;
					bFound = true;
					break;
				}
			}

			// No listed code matched, so a mobile number "01012345678" keeps "010" as group one.
			if (!bFound) {
				set = phone.Substring(0,3);
			}

			// rest is what follows group one, "12345678" for the number above.
			rest = phone.Substring(set.Length);
			// Each group is padded to 4 bytes, so "02" becomes "02" followed by two spaces.
			newPhone = MakeSpaceStr(set,4);
			// A seven-digit rest splits 3 and 4, so "1234567" gives "123 " and "4567"; any other
			// rest splits 4 and the remainder, so "12345678" gives "1234" and "5678".
			if (rest.Length == 7) {
				set = rest.Substring(0,3);
				newPhone += MakeSpaceStr(set, 4);
				set = rest.Substring(3);
				newPhone += MakeSpaceStr(set, 4);
			} else {
				set = rest.Substring(0,4);
				newPhone += MakeSpaceStr(set, 4);
				set = rest.Substring(4);
				newPhone += MakeSpaceStr(set, 4);
			}

			return newPhone;
		}

		/// <summary>
		/// Right-pads with spaces to ilen bytes as counted by Encoding.Default, matching the byte
		/// counts kept by the callers. Under a double-byte code page a two-letter Korean name takes
		/// four bytes, so padding to 30 adds 26 spaces, not 28. Input already at or past ilen bytes
		/// comes back unchanged, not cut.
		/// </summary>
		private string MakeSpaceStr(string inStr, Int32 ilen)	//part of functions
		{
			string ls_return;
			Int32 li_space;

			byte[] temp_;

			// Bytes in the system default code page decide how much padding is added.
			temp_ = System.Text.Encoding.Default.GetBytes(inStr);

			// A negative count adds nothing, so longer input stays whole.
			li_space = ilen - temp_.Length;
			ls_return = inStr;
			for (Int32 i = 0; i < li_space; i++) {
				ls_return += " ";
			}
			
			return ls_return;
		}

		private void cbSelPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 shows page 1 and index 1 shows page 2; any other index changes nothing.
			switch (this.cbSelPage.SelectedIndex) {
				case 0:
					dw_VF.Visible = true;
					dw_VF2.Visible = false;
					break;
				case 1:
					dw_VF.Visible = false;
					dw_VF2.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Whenever one of the listed page-2 inputs changes, copies report_33_tax from page 2 into
		/// report_23_tax on page 1. AcceptText runs first so the value read reflects the edit.
		/// </summary>
		private void dw_VF2_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) 
		{
			// The edit is accepted before the total is read.
			dw_VF2.AcceptText();
			// Only these page-2 inputs trigger the copy; other columns are ignored.
			if (e.ColumnName.Equals("report_26")||e.ColumnName.Equals("report_27")||e.ColumnName.Equals("report_28")||e.ColumnName.Equals("report_28_tax")||e.ColumnName.Equals("report_29")||e.ColumnName.Equals("report_29_tax")||e.ColumnName.Equals("report_30")||e.ColumnName.Equals("report_30_tax")||e.ColumnName.Equals("report_31")||e.ColumnName.Equals("report_32")) {
				double ld = dw_VF2.GetItemDouble(1, "report_33_tax");
				dw_VF.SetItemDouble(1, "report_23_tax", ld);
				this.toolTip.SetToolTip(this.dw_VF2, "툴팁 테스트");
				this.toolTip.Active = true;
			}
		}

		private void dw_VF_MouseEnter(object sender, System.EventArgs e)
		{
			
		}

		private void dw_VF_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string ls_col_name = dw_VF.ObjectUnderMouse.Gob.Name;
			if (ls_col_name.Equals("report_23_tax")) {
				this.toolTip.SetToolTip(this.dw_VF, "2장(앞쪽)의 가산세 명세 합계가 자동 입력됩니다.");				
			}
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// The page radios act only in normal mode; in simple mode both pages stay hidden.
		/// </summary>
		private void ic_radioFrontPage_CheckedChanged(object sender, System.EventArgs e)
		{
			// In simple mode these radios are disabled by radioSimple_CheckedChanged.
			if (this.radioNormal.Checked) {
				dw_VF.Visible = true;
				dw_VF2.Visible = false;
			}
		}

		private void ic_radioBackPage_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioNormal.Checked) {
				dw_VF.Visible = false;
				dw_VF2.Visible = true;
			}
		}

		private void radioSimple_CheckedChanged(object sender, System.EventArgs e)
		{
			// The body does not test Checked, so it acts the same whether radioSimple was checked
			// or unchecked.
			this.dw_VF.Visible = false;
			this.dw_VF2.Visible = false;
			this.dw_SVF.Visible = true;
			ic_radioBackPage.Enabled = false;
			ic_radioFrontPage.Enabled = false;
		}

		/// <summary>
		/// Back in normal mode, the page shown follows the front-page radio button.
		/// </summary>
		private void radioNormal_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dw_SVF.Visible = false;
			ic_radioBackPage.Enabled = true;
			ic_radioFrontPage.Enabled = true;
			// The two pages take opposite visibility from the front-page radio.
			this.dw_VF.Visible = this.ic_radioFrontPage.Checked;
			this.dw_VF2.Visible = !this.ic_radioFrontPage.Checked;
		}

		private void dw_SVF_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		
		}

		/// <summary>
		/// AcceptText runs first so GetItemString reads the value just typed. Period 1 sets 1/1 to
		/// 6/30 and period 2 sets 7/1 to 12/31; 3 and 4, which BtnSave accepts, leave the dates as
		/// they are.
		/// </summary>
		private void dw_VF_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) 
		{
			dw_VF.AcceptText();
			// Only a change to period resets the dates.
			if (e.ColumnName.Equals("period")) {
				string ls_item = dw_VF.GetItemString(1, "period");
				if (ls_item.Equals("1")) {
					dw_VF.SetItemString(1, "start_mon", "1");
					dw_VF.SetItemString(1, "start_day", "1");
					dw_VF.SetItemString(1, "end_mon", "6");
					dw_VF.SetItemString(1, "end_day", "30");
				} else if (ls_item.Equals("2")) {
					dw_VF.SetItemString(1, "start_mon", "7");
					dw_VF.SetItemString(1, "start_day", "1");
					dw_VF.SetItemString(1, "end_mon", "12");
					dw_VF.SetItemString(1, "end_day", "31");
				}
			}
		}
	}
}
