/*
 * Sets up a form that lists bank transactions in DataWindow grids and saves them to a ledger. The
 * constructor runs InitializeComponent first, which creates every control and wires its event
 * handlers. It then points the OLE DB connection at a Millionaire.dtz Jet database and binds four
 * DataWindow controls to objects in millionaire.pbl beside the executable. Those values must be
 * set after InitializeComponent, because the designer assigns its own library path to dw_list and
 * leaves the other three controls' libraries empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;
using SHDocVw;
using lanrerelAutoNote.WBHlpr;

namespace millionaireMain
{
	public partial class FormBankRefresh : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Both lists start empty rather than null when the form is created.
		/// </summary>
		private System.Collections.ArrayList ial_bankList = new System.Collections.ArrayList();
		private System.Collections.ArrayList ial_bankNameList = new System.Collections.ArrayList();
		private lanrerelAutoNote.WBHlpr.WBHlpr Htmlhandle = new lanrerelAutoNote.WBHlpr.WBHlpr();
		private bool ib_retrieve = false;
		private System.Windows.Forms.Label labelSave;
		private System.DateTime ldt_kbBank = new DateTime();
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// Created by the field initializer, so this COM object exists before the constructor body
		/// or InitializeComponent runs.
		/// </summary>
		private SHDocVw.InternetExplorer ie2 = new SHDocVw.InternetExplorerClass();
		private System.Windows.Forms.ListBox listBoxStatus;
		private System.Windows.Forms.Label labelGetBank;
		private System.Windows.Forms.RadioButton radioButtonBank1;
		private System.Windows.Forms.RadioButton radioButtonBank2;
		private System.Windows.Forms.RadioButton radioButtonMoney2;
		private System.Windows.Forms.RadioButton radioButtonMoney1;
		private bool ib_ieLoaded = false;
		private bool ib_autoStart = false;
		private int ii_kbBankStep = 0;
		private bool ib_save = false;
		private bool ib_focusChk;
		private System.Threading.Thread th_Bank;
		string is_bankType = "국민은행";
		string is_bankAccount = "";
		string is_bankID = "";
		string is_bankPW = "";
		private int nReturn = 0;
		string is_sn = "";
		string is_bankPassword = "";
		private System.Drawing.Point ipt_mousePoint;
		private int ii_bankID = 0;
		string is_bankName = "";
		private bool ib_ready = false;
		private int ii_tick = 0;
		/// <summary>
		/// InitializeComponent places this browser at (2000, 2000) inside the 1007x398 panel1, so
		/// it sits outside the visible area.
		/// </summary>
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.Label labelApply;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxValue;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.ComboBox comboBoxCode;
		private System.Windows.Forms.ComboBox comboBoxCodeID;
		private System.Windows.Forms.CheckBox checkBoxCheckAll;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		/// <summary>
		/// These three mini grids and monthCalendar1 start hidden (Visible = false) in
		/// InitializeComponent.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_client_mini;
		private Sybase.DataWindow.DataWindowControl dw_notememo_mini;
		private Sybase.DataWindow.DataWindowControl dw_code_mini;
		private System.Windows.Forms.ComboBox comboBoxReceipt;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox checkBoxSetBankClient;
		private System.Windows.Forms.CheckBox checkBoxSetBankMemo;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components;

		public FormBankRefresh()
		{
			//
			// Windows 폼 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Used both as the default database folder and as the folder holding millionaire.pbl.
			string ls_path = Application.StartupPath;

			// The folder setting is compared with the exact literal "기본 폴더". A match uses the
			// startup folder; any other value is used as a folder path. For example, "D:\Data"
			// gives a data source of D:\Data\Millionaire.dtz.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
					+ ls_path
					+ "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";	
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
					+ millionaireMain.is_dbFolder 
					+ "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";	
			}

			// Replaces the absolute library path the designer assigned, so the grids load from the
			// folder the program runs in.
			this.dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_bank_to_note";
			this.dw_client_mini.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_client_mini.DataWindowObject = "dw_client_mini";
			this.dw_notememo_mini.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
			this.dw_code_mini.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_code_mini.DataWindowObject = "dw_code_mini";

			// After these two groups of calls, dw_list is left with redraw on and the three mini
			// grids with redraw off.
			this.dw_list.SetRedrawOn();
			this.dw_client_mini.SetRedrawOn();
			this.dw_notememo_mini.SetRedrawOn();
			this.dw_code_mini.SetRedrawOn();

			this.dw_client_mini.SetRedrawOff();
			this.dw_notememo_mini.SetRedrawOff();
			this.dw_code_mini.SetRedrawOff();
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components can be null, so it is checked before Dispose is called.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base Form always gets to release its
			// own resources.
			base.Dispose( disposing );
		}

		#region Windows 폼 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBankRefresh));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelGetBank = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonBank2 = new System.Windows.Forms.RadioButton();
			this.radioButtonBank1 = new System.Windows.Forms.RadioButton();
			this.listBoxStatus = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButtonMoney2 = new System.Windows.Forms.RadioButton();
			this.radioButtonMoney1 = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
			this.checkBoxCheckAll = new System.Windows.Forms.CheckBox();
			this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
			this.comboBoxCode = new System.Windows.Forms.ComboBox();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.textBoxValue = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.labelApply = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.checkBoxSetBankMemo = new System.Windows.Forms.CheckBox();
			this.checkBoxSetBankClient = new System.Windows.Forms.CheckBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.dw_code_mini = new Sybase.DataWindow.DataWindowControl();
			this.dw_notememo_mini = new Sybase.DataWindow.DataWindowControl();
			this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelGetBank);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Controls.Add(this.listBoxStatus);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.groupBox3);
			this.panel2.Controls.Add(this.groupBox4);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1007, 122);
			this.panel2.TabIndex = 135;
			// 
			// labelGetBank
			// 
			this.labelGetBank.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelGetBank.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.labelGetBank.Image = ((System.Drawing.Image)(resources.GetObject("labelGetBank.Image")));
			this.labelGetBank.Location = new System.Drawing.Point(842, 93);
			this.labelGetBank.Name = "labelGetBank";
			this.labelGetBank.Size = new System.Drawing.Size(76, 20);
			this.labelGetBank.TabIndex = 140;
			this.labelGetBank.Text = "가져오기";
			this.labelGetBank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelGetBank.Click += new System.EventHandler(this.label2_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(923, 93);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 138;
			this.labelSave.Text = "장부에 저장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click_1);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.radioButtonBank2);
			this.groupBox1.Controls.Add(this.radioButtonBank1);
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(294, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(148, 76);
			this.groupBox1.TabIndex = 144;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 은행 거래 가져오기";
			// 
			// radioButtonBank2
			// 
			this.radioButtonBank2.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonBank2.Checked = true;
			this.radioButtonBank2.ForeColor = System.Drawing.Color.Black;
			this.radioButtonBank2.Location = new System.Drawing.Point(12, 45);
			this.radioButtonBank2.Name = "radioButtonBank2";
			this.radioButtonBank2.Size = new System.Drawing.Size(131, 19);
			this.radioButtonBank2.TabIndex = 146;
			this.radioButtonBank2.TabStop = true;
			this.radioButtonBank2.Text = "새로 생성된 거래만";
			this.radioButtonBank2.Enter += new System.EventHandler(this.radioButtonBank2_Enter);
			this.radioButtonBank2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.radioButtonBank2.CheckedChanged += new System.EventHandler(this.radioButtonBank2_CheckedChanged);
			// 
			// radioButtonBank1
			// 
			this.radioButtonBank1.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonBank1.ForeColor = System.Drawing.Color.Black;
			this.radioButtonBank1.Location = new System.Drawing.Point(12, 22);
			this.radioButtonBank1.Name = "radioButtonBank1";
			this.radioButtonBank1.Size = new System.Drawing.Size(139, 20);
			this.radioButtonBank1.TabIndex = 145;
			this.radioButtonBank1.TabStop = true;
			this.radioButtonBank1.Text = "오늘 기준 한달 자료";
			this.radioButtonBank1.Enter += new System.EventHandler(this.radioButtonBank1_Enter);
			this.radioButtonBank1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.radioButtonBank1.CheckedChanged += new System.EventHandler(this.radioButtonBank1_CheckedChanged);
			// 
			// listBoxStatus
			// 
			this.listBoxStatus.ItemHeight = 12;
			this.listBoxStatus.Items.AddRange(new object[] {
															   "",
															   "  [가져오기] 버튼을 누르시면 은행의 ",
															   "  입출금 거래 내역을 가져옵니다",
															   "",
															   "  은행 거래 내역을 가져와서 [계정], [거래처], ",
															   "  [거래내용] 만 작성 후 [장부에 저장] 버튼을 ",
															   "  클릭하시면 됩니다"});
			this.listBoxStatus.Location = new System.Drawing.Point(8, 9);
			this.listBoxStatus.Name = "listBoxStatus";
			this.listBoxStatus.Size = new System.Drawing.Size(274, 100);
			this.listBoxStatus.TabIndex = 154;
			this.listBoxStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(415, 98);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(461, 16);
			this.label1.TabIndex = 139;
			this.label1.Text = "[새로 생성된 거래만] 기준은 [장부에 저장] 을 클릭한 이후 새로 생성된 거래";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.radioButtonMoney2);
			this.groupBox2.Controls.Add(this.radioButtonMoney1);
			this.groupBox2.ForeColor = System.Drawing.Color.Black;
			this.groupBox2.Location = new System.Drawing.Point(586, 11);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(151, 76);
			this.groupBox2.TabIndex = 147;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " 거래 금액 기본 설정";
			// 
			// radioButtonMoney2
			// 
			this.radioButtonMoney2.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonMoney2.Checked = true;
			this.radioButtonMoney2.ForeColor = System.Drawing.Color.Black;
			this.radioButtonMoney2.Location = new System.Drawing.Point(12, 45);
			this.radioButtonMoney2.Name = "radioButtonMoney2";
			this.radioButtonMoney2.Size = new System.Drawing.Size(140, 24);
			this.radioButtonMoney2.TabIndex = 148;
			this.radioButtonMoney2.TabStop = true;
			this.radioButtonMoney2.Text = "공급가액 + 부가세액";
			this.radioButtonMoney2.Enter += new System.EventHandler(this.radioButtonMoney2_Enter);
			this.radioButtonMoney2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.radioButtonMoney2.CheckedChanged += new System.EventHandler(this.radioButtonMoney2_CheckedChanged);
			// 
			// radioButtonMoney1
			// 
			this.radioButtonMoney1.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonMoney1.ForeColor = System.Drawing.Color.Black;
			this.radioButtonMoney1.Location = new System.Drawing.Point(12, 22);
			this.radioButtonMoney1.Name = "radioButtonMoney1";
			this.radioButtonMoney1.Size = new System.Drawing.Size(131, 24);
			this.radioButtonMoney1.TabIndex = 147;
			this.radioButtonMoney1.TabStop = true;
			this.radioButtonMoney1.Text = "공급가액으로 전환";
			this.radioButtonMoney1.Enter += new System.EventHandler(this.radioButtonMoney1_Enter);
			this.radioButtonMoney1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.radioButtonMoney1.CheckedChanged += new System.EventHandler(this.radioButtonMoney1_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.comboBoxReceipt);
			this.groupBox3.Controls.Add(this.checkBoxCheckAll);
			this.groupBox3.Controls.Add(this.comboBoxCodeID);
			this.groupBox3.Controls.Add(this.comboBoxCode);
			this.groupBox3.Controls.Add(this.comboBoxType);
			this.groupBox3.Controls.Add(this.textBoxValue);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.labelApply);
			this.groupBox3.ForeColor = System.Drawing.Color.Black;
			this.groupBox3.Location = new System.Drawing.Point(742, 11);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(255, 76);
			this.groupBox3.TabIndex = 148;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " 일괄 적용                                          .";
			// 
			// comboBoxReceipt
			// 
			this.comboBoxReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxReceipt.Items.AddRange(new object[] {
																 "영수증",
																 "현금영수증",
																 "계산서",
																 "세금계산서",
																 "신용카드",
																 "기타"});
			this.comboBoxReceipt.Location = new System.Drawing.Point(86, 45);
			this.comboBoxReceipt.MaxDropDownItems = 15;
			this.comboBoxReceipt.Name = "comboBoxReceipt";
			this.comboBoxReceipt.Size = new System.Drawing.Size(101, 20);
			this.comboBoxReceipt.TabIndex = 156;
			this.comboBoxReceipt.Visible = false;
			// 
			// checkBoxCheckAll
			// 
			this.checkBoxCheckAll.Location = new System.Drawing.Point(109, -5);
			this.checkBoxCheckAll.Name = "checkBoxCheckAll";
			this.checkBoxCheckAll.Size = new System.Drawing.Size(139, 24);
			this.checkBoxCheckAll.TabIndex = 155;
			this.checkBoxCheckAll.Text = "모든 자료 등록 체크";
			this.checkBoxCheckAll.CheckedChanged += new System.EventHandler(this.checkBoxCheckAll_CheckedChanged);
			// 
			// comboBoxCodeID
			// 
			this.comboBoxCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeID.Items.AddRange(new object[] {
																"계정",
																"거래처",
																"거래내용"});
			this.comboBoxCodeID.Location = new System.Drawing.Point(91, 22);
			this.comboBoxCodeID.Name = "comboBoxCodeID";
			this.comboBoxCodeID.Size = new System.Drawing.Size(77, 20);
			this.comboBoxCodeID.TabIndex = 154;
			this.comboBoxCodeID.TabStop = false;
			this.comboBoxCodeID.Visible = false;
			// 
			// comboBoxCode
			// 
			this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCode.Items.AddRange(new object[] {
															  "계정",
															  "거래처",
															  "거래내용"});
			this.comboBoxCode.Location = new System.Drawing.Point(86, 45);
			this.comboBoxCode.MaxDropDownItems = 15;
			this.comboBoxCode.Name = "comboBoxCode";
			this.comboBoxCode.Size = new System.Drawing.Size(101, 20);
			this.comboBoxCode.TabIndex = 153;
			this.comboBoxCode.Visible = false;
			this.comboBoxCode.Enter += new System.EventHandler(this.comboBoxCode_Enter);
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Items.AddRange(new object[] {
															  "계정",
															  "거래처",
															  "거래내용",
															  "비고"});
			this.comboBoxType.Location = new System.Drawing.Point(11, 46);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(74, 20);
			this.comboBoxType.TabIndex = 152;
			this.comboBoxType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// textBoxValue
			// 
			this.textBoxValue.Location = new System.Drawing.Point(86, 45);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new System.Drawing.Size(101, 21);
			this.textBoxValue.TabIndex = 153;
			this.textBoxValue.Text = "";
			this.textBoxValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 27);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(232, 13);
			this.label3.TabIndex = 150;
			this.label3.Text = "[등록] 체크된 자료들에 일괄 적용합니다";
			// 
			// labelApply
			// 
			this.labelApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelApply.ForeColor = System.Drawing.Color.Black;
			this.labelApply.Image = ((System.Drawing.Image)(resources.GetObject("labelApply.Image")));
			this.labelApply.Location = new System.Drawing.Point(193, 47);
			this.labelApply.Name = "labelApply";
			this.labelApply.Size = new System.Drawing.Size(51, 20);
			this.labelApply.TabIndex = 149;
			this.labelApply.Text = "적 용";
			this.labelApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelApply.Click += new System.EventHandler(this.labelApply_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.Color.Transparent;
			this.groupBox4.Controls.Add(this.checkBoxSetBankMemo);
			this.groupBox4.Controls.Add(this.checkBoxSetBankClient);
			this.groupBox4.ForeColor = System.Drawing.Color.Black;
			this.groupBox4.Location = new System.Drawing.Point(447, 11);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(134, 76);
			this.groupBox4.TabIndex = 147;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = " 은행 거래 내용을";
			// 
			// checkBoxSetBankMemo
			// 
			this.checkBoxSetBankMemo.Location = new System.Drawing.Point(8, 41);
			this.checkBoxSetBankMemo.Name = "checkBoxSetBankMemo";
			this.checkBoxSetBankMemo.Size = new System.Drawing.Size(139, 24);
			this.checkBoxSetBankMemo.TabIndex = 158;
			this.checkBoxSetBankMemo.Text = "거래내용으로 설정";
			this.checkBoxSetBankMemo.CheckedChanged += new System.EventHandler(this.checkBoxSetBankMemo_CheckedChanged);
			// 
			// checkBoxSetBankClient
			// 
			this.checkBoxSetBankClient.Checked = true;
			this.checkBoxSetBankClient.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSetBankClient.Location = new System.Drawing.Point(8, 18);
			this.checkBoxSetBankClient.Name = "checkBoxSetBankClient";
			this.checkBoxSetBankClient.Size = new System.Drawing.Size(139, 24);
			this.checkBoxSetBankClient.TabIndex = 157;
			this.checkBoxSetBankClient.Text = "거래처로 설정";
			this.checkBoxSetBankClient.CheckedChanged += new System.EventHandler(this.checkBoxSetBankClient_CheckedChanged);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_bank_to_note";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "e:\\Project\\SimpleLedger\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(1007, 398);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.axWebBrowser1);
			this.panel1.Controls.Add(this.monthCalendar1);
			this.panel1.Controls.Add(this.dw_code_mini);
			this.panel1.Controls.Add(this.dw_notememo_mini);
			this.panel1.Controls.Add(this.dw_client_mini);
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 122);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1007, 398);
			this.panel1.TabIndex = 136;
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.ContainingControl = this;
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(2000, 2000);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(773, 342);
			this.axWebBrowser1.TabIndex = 4;
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Location = new System.Drawing.Point(117, 31);
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 5;
			this.monthCalendar1.Visible = false;
			this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
			// 
			// dw_code_mini
			// 
			this.dw_code_mini.DataWindowObject = "";
			this.dw_code_mini.LibraryList = "";
			this.dw_code_mini.Location = new System.Drawing.Point(551, 8);
			this.dw_code_mini.Name = "dw_code_mini";
			this.dw_code_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
			this.dw_code_mini.Size = new System.Drawing.Size(329, 224);
			this.dw_code_mini.TabIndex = 8;
			this.dw_code_mini.Text = "dataWindowControl3";
			this.dw_code_mini.Visible = false;
			this.dw_code_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_code_mini_DataWindowKeyDown);
			this.dw_code_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_code_mini_MouseUp);
			// 
			// dw_notememo_mini
			// 
			this.dw_notememo_mini.DataWindowObject = "";
			this.dw_notememo_mini.LibraryList = "";
			this.dw_notememo_mini.Location = new System.Drawing.Point(290, 31);
			this.dw_notememo_mini.Name = "dw_notememo_mini";
			this.dw_notememo_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
			this.dw_notememo_mini.Size = new System.Drawing.Size(328, 224);
			this.dw_notememo_mini.TabIndex = 7;
			this.dw_notememo_mini.Text = "dataWindowControl2";
			this.dw_notememo_mini.Visible = false;
			this.dw_notememo_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_notememo_mini_DataWindowKeyDown);
			this.dw_notememo_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_notememo_mini_MouseUp);
			// 
			// dw_client_mini
			// 
			this.dw_client_mini.DataWindowObject = "";
			this.dw_client_mini.LibraryList = "";
			this.dw_client_mini.Location = new System.Drawing.Point(15, 59);
			this.dw_client_mini.Name = "dw_client_mini";
			this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
			this.dw_client_mini.Size = new System.Drawing.Size(688, 224);
			this.dw_client_mini.TabIndex = 6;
			this.dw_client_mini.Text = "dataWindowControl1";
			this.dw_client_mini.Visible = false;
			this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
			this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
			// 
			// FormBankRefresh
			// 
			this.ClientSize = new System.Drawing.Size(1007, 520);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBankRefresh";
			this.ShowInTaskbar = false;
			this.Text = "온라인으로 은행 거래 가져오기";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBankRefresh_KeyDown);
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormBankRefresh_MouseUp);
			this.Activated += new System.EventHandler(this.FormBankRefresh_Activated);
			this.Enter += new System.EventHandler(this.FormBankRefresh_Enter);
			this.panel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


	}
}
