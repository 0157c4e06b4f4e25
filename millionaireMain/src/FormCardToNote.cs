/*
 * Hosts a window that loads card purchase records into a grid (dw_list) and files the checked rows
 * into the ledger. The constructor points the OLE DB connection at the database file and binds
 * each DataWindow control to its object in the startup-folder library. The three mini DataWindows
 * start hidden and off-screen. The load handler sets the card, amount and bulk-apply defaults, and
 * labelAdd_Click inserts a new row at the top of the grid with the next free code id.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Threading;

namespace millionaireMain
{
public partial class FormCardToNote : System.Windows.Forms.Form
{
    #region DECLARATION
    private System.Windows.Forms.Panel panel2;
	private Sybase.DataWindow.DataWindowControl dw_list;
	private System.Windows.Forms.Panel panel1;
	private System.Data.OleDb.OleDbConnection oleDbConnection1;
	private System.Data.OleDb.OleDbCommand oleDbCommand1;

	bool ib_retrieve = false;
	private System.Windows.Forms.Label labelSave;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.GroupBox groupBox3;
	private System.Windows.Forms.Label labelGetBank;
	private System.Windows.Forms.RadioButton radioButtonMoney2;
	private System.Windows.Forms.RadioButton radioButtonMoney1;

    bool ib_ieLoaded = false;
    bool ib_autoStart = false;
    int ii_kbBankStep = 0;    

    bool ib_save = false;
    bool ib_focusChk = false;

    Point ipt_mousePoint;
    Point ip_nowMousePosition = Control.MousePosition;

    Thread th_Bank;

    string is_card = "";

    int nReturn = 0;

    int ii_bankID = 0;

    bool ib_ready = false;
    int ii_tick = 0;

    ArrayList ial_bankList = new ArrayList();
    ArrayList ial_bankNameList = new ArrayList();

    DateTime ldt_kbBank = new DateTime();
    string is_bankType = "국민은행";
    string is_bankAccount = "";
    string is_bankID = "";
    string is_bankPW = "";    
    string is_sn = "";
    string is_bankPassword = "";
    string is_bankName = "";
    private System.Windows.Forms.Label labelApply;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox textBoxValue;
    private System.Windows.Forms.ComboBox comboBoxType;
    private System.Windows.Forms.ComboBox comboBoxCode;
    private System.Windows.Forms.ComboBox comboBoxCodeID;
    private System.Windows.Forms.CheckBox checkBoxCheckAll;
	private System.Windows.Forms.MonthCalendar monthCalendar1;
    private Sybase.DataWindow.DataWindowControl dw_client_mini;
    private Sybase.DataWindow.DataWindowControl dw_notememo_mini;
    private Sybase.DataWindow.DataWindowControl dw_code_mini;
    private System.Windows.Forms.ComboBox comboBoxReceipt;
    private System.Data.OleDb.OleDbConnection oleDbConnection2;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.CheckBox checkBoxSetBankClient;
    private System.Windows.Forms.CheckBox checkBoxSetBankMemo;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox comboBoxCard;
    private OpenFileDialog openFileDialog1;

	private System.ComponentModel.Container components = null;
	#endregion

	#region DEFAULT
	public FormCardToNote()
	{
		InitializeComponent();

        string is_folder = Application.StartupPath;

        // A sentinel folder label selects the application's startup folder. Any other value is
        // used as the folder that holds the database file.
        if (millionaireMain.is_dbFolder == "기본 폴더")
        {
            this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
            + "Data Source=\"" + is_folder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
        }
        else
        {
            this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
               + "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
        }

	    // These assignments run after InitializeComponent, so they replace the designer's library
	    // path and DataWindow object for dw_list.
	    this.dw_list.LibraryList            = is_folder + "\\" + "millionaire.pbl";
	    this.dw_list.DataWindowObject       = "dw_card_to_note";

        this.dw_client_mini.LibraryList     = is_folder + "\\" + "millionaire.pbl";
        this.dw_client_mini.DataWindowObject = "dw_client_mini";

        this.dw_notememo_mini.LibraryList     = is_folder + "\\" + "millionaire.pbl";
        this.dw_notememo_mini.DataWindowObject = "dw_notememo_mini";

        this.dw_code_mini.LibraryList     = is_folder + "\\" + "millionaire.pbl";
        this.dw_code_mini.DataWindowObject = "dw_code_mini";

        this.dw_list.SetRedrawOn();
        this.dw_client_mini.SetRedrawOn();
        this.dw_notememo_mini.SetRedrawOn();
        this.dw_code_mini.SetRedrawOn();

        // The popup grids stay hidden until shown. The designer also parks them at 5000,5000,
        // outside the visible panel.
        this.dw_client_mini.Visible = false;
        this.dw_notememo_mini.Visible = false;
        this.dw_code_mini.Visible = false;
        
	}

	/// <summary> 
	/// 사용 중인 모든 리소스를 정리합니다.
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

	/// <summary>
	/// comboBoxReceipt, comboBoxCode and textBoxValue share the same spot (86,45) in the bulk-apply
	/// box, and only textBoxValue starts visible. The dw_list key handler is also wired to the
	/// radio buttons, the type combo and the value textbox.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCardToNote));
        panel2 = new System.Windows.Forms.Panel();
        this.comboBoxCard = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.labelGetBank = new System.Windows.Forms.Label();
        this.labelSave = new System.Windows.Forms.Label();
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
        this.label1 = new System.Windows.Forms.Label();
        this.dw_list = new Sybase.DataWindow.DataWindowControl();
		panel1 = new System.Windows.Forms.Panel();
		this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
        this.dw_code_mini = new Sybase.DataWindow.DataWindowControl();
        this.dw_notememo_mini = new Sybase.DataWindow.DataWindowControl();
        this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
		this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
		this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
        this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        panel2.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.groupBox4.SuspendLayout();
        panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel2
        // 
        panel2.BackColor = System.Drawing.Color.DarkGray;
        panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
        panel2.Controls.Add(this.comboBoxCard);
        panel2.Controls.Add(this.label2);
        panel2.Controls.Add(this.labelGetBank);
        panel2.Controls.Add(this.labelSave);
        panel2.Controls.Add(this.groupBox2);
        panel2.Controls.Add(this.groupBox3);
        panel2.Controls.Add(this.groupBox4);
        panel2.Controls.Add(this.label1);
        panel2.Dock = System.Windows.Forms.DockStyle.Top;
        panel2.Location = new System.Drawing.Point(0, 0);
        panel2.Name = "panel2";
        panel2.Size = new System.Drawing.Size(1007, 94);
        panel2.TabIndex = 135;
        // 
        // comboBoxCard
        // 
        this.comboBoxCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxCard.Items.AddRange(new object[] {
            "광주 카드",
            "국민 카드",
            "농협 카드",
            "롯데 카드",
            "비씨 카드",
            "삼성 카드",
            "신한 카드",
            "씨티 카드",
            "엘지 카드",
            "외환 카드",
            "우리 카드",
            "하나 카드",
            "현대 카드"});
        this.comboBoxCard.Location = new System.Drawing.Point(60, 17);
        this.comboBoxCard.Name = "comboBoxCard";
        this.comboBoxCard.Size = new System.Drawing.Size(137, 20);
        this.comboBoxCard.TabIndex = 157;
        this.comboBoxCard.TabStop = false;
        // 
        // label2
        // 
        this.label2.BackColor = System.Drawing.Color.Transparent;
        this.label2.Location = new System.Drawing.Point(14, 51);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(356, 31);
        this.label2.TabIndex = 158;
        this.label2.Text = "해당 카드사 홈페이지의 승인 내역 조회에서 다운로드 받으시고 [가져오기] 를 클릭하여 해당 파일을 선택하시면 됩니다";
        // 
        // labelGetBank
        // 
        this.labelGetBank.Cursor = System.Windows.Forms.Cursors.Hand;
        this.labelGetBank.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
        this.labelGetBank.Image = ((System.Drawing.Image)(resources.GetObject("labelGetBank.Image")));
        this.labelGetBank.Location = new System.Drawing.Point(201, 17);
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
        this.labelSave.Location = new System.Drawing.Point(280, 17);
        this.labelSave.Name = "labelSave";
        this.labelSave.Size = new System.Drawing.Size(76, 20);
        this.labelSave.TabIndex = 138;
        this.labelSave.Text = "장부에 저장";
        this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.labelSave.Click += new System.EventHandler(this.labelSave_Click_1);
        // 
        // groupBox2
        // 
        this.groupBox2.BackColor = System.Drawing.Color.Transparent;
        this.groupBox2.Controls.Add(this.radioButtonMoney2);
        this.groupBox2.Controls.Add(this.radioButtonMoney1);
        this.groupBox2.ForeColor = System.Drawing.Color.Black;
        this.groupBox2.Location = new System.Drawing.Point(512, 11);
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
        this.radioButtonMoney2.UseVisualStyleBackColor = false;
        this.radioButtonMoney2.Enter += new System.EventHandler(this.radioButtonMoney2_Enter);
        this.radioButtonMoney2.CheckedChanged += new System.EventHandler(this.radioButtonMoney2_CheckedChanged);
        this.radioButtonMoney2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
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
        this.radioButtonMoney1.UseVisualStyleBackColor = false;
        this.radioButtonMoney1.Enter += new System.EventHandler(this.radioButtonMoney1_Enter);
        this.radioButtonMoney1.CheckedChanged += new System.EventHandler(this.radioButtonMoney1_CheckedChanged);
        this.radioButtonMoney1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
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
        this.groupBox3.Location = new System.Drawing.Point(668, 11);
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
        this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
        this.comboBoxType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
        // 
        // textBoxValue
        // 
        this.textBoxValue.Location = new System.Drawing.Point(86, 45);
        this.textBoxValue.Name = "textBoxValue";
        this.textBoxValue.Size = new System.Drawing.Size(101, 21);
        this.textBoxValue.TabIndex = 153;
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
        this.groupBox4.Location = new System.Drawing.Point(373, 11);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new System.Drawing.Size(134, 76);
        this.groupBox4.TabIndex = 147;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = " 카드 거래 내용을";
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
        // label1
        // 
        this.label1.BackColor = System.Drawing.Color.Transparent;
        this.label1.Location = new System.Drawing.Point(15, 21);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(232, 13);
        this.label1.TabIndex = 157;
        this.label1.Text = "카드 :";
        // 
        // dw_list
        this.dw_list.DataWindowObject   = "dw_bank_to_note";
		this.dw_list.Dock               = System.Windows.Forms.DockStyle.Fill;
		this.dw_list.Icon               = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
		this.dw_list.LibraryList        = "e:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
		this.dw_list.Location           = new System.Drawing.Point(0, 0);
		this.dw_list.Name               = "dw_list";
		this.dw_list.ScrollBars         = Sybase.DataWindow.DataWindowScrollBars.Both;
		this.dw_list.Size               = new System.Drawing.Size(1007, 426);
		this.dw_list.TabIndex           = 3;
		this.dw_list.Text               = "dataWindowControl1";
		this.dw_list.ItemChanged        += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
		this.dw_list.DoubleClick        += new System.EventHandler(this.dw_list_DoubleClick);
		this.dw_list.MouseUp            += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
		this.dw_list.ItemFocusChanged   += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
		this.dw_list.Click              += new System.EventHandler(this.dw_list_Click);
		this.dw_list.DataWindowKeyDown  += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
		this.dw_list.MouseDown          += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
		this.dw_list.EditChanged        += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
		this.dw_list.RowFocusChanging   += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
		this.dw_list.MouseMove          += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
		// 
		// panel1
		// 
        panel1.Controls.Add(this.monthCalendar1);
        panel1.Controls.Add(this.dw_code_mini);
        panel1.Controls.Add(this.dw_notememo_mini);
        panel1.Controls.Add(this.dw_client_mini);
        panel1.Controls.Add(this.dw_list);
		panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		panel1.Location = new System.Drawing.Point(0, 94);
		panel1.Name = "panel1";
		panel1.Size = new System.Drawing.Size(1007, 426);
		panel1.TabIndex = 136;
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
        this.dw_code_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_code_mini.Icon")));
        this.dw_code_mini.LibraryList = "";
        this.dw_code_mini.Location = new System.Drawing.Point(5000, 5000);
        this.dw_code_mini.Name = "dw_code_mini";
        this.dw_code_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
        this.dw_code_mini.Size = new System.Drawing.Size(329, 224);
        this.dw_code_mini.TabIndex = 8;
        this.dw_code_mini.Text = "dataWindowControl3";
        this.dw_code_mini.Visible = false;
        this.dw_code_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_code_mini_MouseUp);
        this.dw_code_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_code_mini_DataWindowKeyDown);
        // 
        // dw_notememo_mini
        // 
        this.dw_notememo_mini.DataWindowObject = "";
        this.dw_notememo_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_notememo_mini.Icon")));
        this.dw_notememo_mini.LibraryList = "";
        this.dw_notememo_mini.Location = new System.Drawing.Point(5000, 5000);
        this.dw_notememo_mini.Name = "dw_notememo_mini";
        this.dw_notememo_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
        this.dw_notememo_mini.Size = new System.Drawing.Size(328, 224);
        this.dw_notememo_mini.TabIndex = 7;
        this.dw_notememo_mini.Text = "dataWindowControl2";
        this.dw_notememo_mini.Visible = false;
        this.dw_notememo_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_notememo_mini_MouseUp);
        this.dw_notememo_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_notememo_mini_DataWindowKeyDown);
        // 
        // dw_client_mini
        // 
        this.dw_client_mini.DataWindowObject = "";
        this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
        this.dw_client_mini.LibraryList = "";
        this.dw_client_mini.Location = new System.Drawing.Point(5000, 5000);
        this.dw_client_mini.Name = "dw_client_mini";
        this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
        this.dw_client_mini.Size = new System.Drawing.Size(688, 224);
        this.dw_client_mini.TabIndex = 6;
        this.dw_client_mini.Text = "dataWindowControl1";
        this.dw_client_mini.Visible = false;
        this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
        this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
        // 
        // openFileDialog1
        // 
        this.openFileDialog1.Filter = "엑셀파일(XLS,CSV)|*.xls;*.csv";
        // 
        // FormCardToNote
        // 
        this.ClientSize = new System.Drawing.Size(1007, 520);
        this.Controls.Add(panel1);
        this.Controls.Add(panel2);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "FormCardToNote";
        this.ShowInTaskbar = false;
        this.Text = "신용/체크 카드 매입 거래 가져오기";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.Load += new System.EventHandler(this.FormCodeManager_Load);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormCardToNote_MouseUp);
        this.Activated += new System.EventHandler(this.FormCardToNote_Activated);
        this.Enter += new System.EventHandler(this.FormCardToNote_Enter);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCardToNote_KeyDown);
        panel2.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.groupBox4.ResumeLayout(false);
        panel1.ResumeLayout(false);
        this.ResumeLayout(false);

	}
	#endregion

	#region EVENT
	private void FormCodeManager_Load(object sender, System.EventArgs e)
	{
        // Index 4 is the fifth entry of the card list.
        this.comboBoxCard.SelectedIndex = 4;

        this.dw_list.AcceptText();

        this.radioButtonMoney1.Checked = false;
        this.radioButtonMoney2.Checked = true;
        
        // The combo starts with no selection, so this assignment changes the index and raises
        // comboBoxType_SelectedIndexChanged.
        this.comboBoxType.SelectedIndex = 0;
	}

	void loadData()
	{
	}

	/// <summary>
	/// Finds the largest codeid in the grid and inserts a row numbered one above it. For example,
	/// ids 3, 7 and 5 give 8, and an empty grid gives 1.
	/// </summary>
	private void labelAdd_Click(object sender, System.EventArgs e)
	{
        int ii_codeID = 0;
	    // DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
	    for(int jj = 1; jj < this.dw_list.RowCount + 1; jj++)
	    {
	        // A null item string converts to 0, so rows without a codeid never raise the maximum.
	        if (Convert.ToInt32(this.dw_list.GetItemString(jj, "codeid")) > ii_codeID)
	        {
	            ii_codeID = Convert.ToInt32(this.dw_list.GetItemString(jj, "codeid"));
	        }
	    }
	    ii_codeID++;

        // ib_retrieve stays true until the insert, select and focus steps below are done.
        this.ib_retrieve = true;
	    this.dw_list.SelectRow(this.dw_list.CurrentRow,false);
	    // The new row goes in at position 1, so it is the row that gets marked "I", given the id,
	    // focused and selected.
	    this.dw_list.InsertRow(1);
	    this.dw_list.SetItemString(1, "row_status", "I");
        this.dw_list.SetItemString(1, "codeid", ii_codeID.ToString());

	    this.dw_list.SetRow(1);
        
	    this.dw_list.SelectRow(1,true);

        this.ib_retrieve = false;
	}
	#endregion
}
}
