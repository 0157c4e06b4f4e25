namespace millionaireMain
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormGetBankByExcel : Form
    {
        // Methods
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGetBankByExcel));
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
            this.labelDelete = new System.Windows.Forms.Label();
            this.checkBoxSetBankMemo = new System.Windows.Forms.CheckBox();
            this.checkBoxSetBankClient = new System.Windows.Forms.CheckBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonMoney1 = new System.Windows.Forms.RadioButton();
            this.radioButtonMoney2 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxBank = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelGetBank = new System.Windows.Forms.Label();
            this.labelSave = new System.Windows.Forms.Label();
            this.labelApply = new System.Windows.Forms.Label();
            this.comboBoxCode = new System.Windows.Forms.ComboBox();
            this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.checkBoxCheckAll = new System.Windows.Forms.CheckBox();
            this.checkBoxDuplicate = new System.Windows.Forms.CheckBox();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.dw_code_mini = new Sybase.DataWindow.DataWindowControl();
            this.dw_notememo_mini = new Sybase.DataWindow.DataWindowControl();
            this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.comboBoxProjectName = new System.Windows.Forms.ComboBox();
            this.comboBoxProjectNo = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.comboBoxProjectNo);
            this.panel2.Controls.Add(this.comboBoxCodeID);
            this.panel2.Controls.Add(this.labelDelete);
            this.panel2.Controls.Add(this.checkBoxSetBankMemo);
            this.panel2.Controls.Add(this.checkBoxSetBankClient);
            this.panel2.Controls.Add(this.comboBoxType);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.radioButtonMoney1);
            this.panel2.Controls.Add(this.radioButtonMoney2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxBank);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.labelGetBank);
            this.panel2.Controls.Add(this.labelSave);
            this.panel2.Controls.Add(this.labelApply);
            this.panel2.Controls.Add(this.comboBoxCode);
            this.panel2.Controls.Add(this.comboBoxReceipt);
            this.panel2.Controls.Add(this.textBoxValue);
            this.panel2.Controls.Add(this.checkBoxCheckAll);
            this.panel2.Controls.Add(this.checkBoxDuplicate);
            this.panel2.Controls.Add(this.comboBoxProjectName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1187, 102);
            this.panel2.TabIndex = 135;
            // 
            // comboBoxCodeID
            // 
            this.comboBoxCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeID.Items.AddRange(new object[] {
            "계정",
            "거래처",
            "거래내용"});
            this.comboBoxCodeID.Location = new System.Drawing.Point(3000, 3000);
            this.comboBoxCodeID.MaxDropDownItems = 15;
            this.comboBoxCodeID.Name = "comboBoxCodeID";
            this.comboBoxCodeID.Size = new System.Drawing.Size(101, 20);
            this.comboBoxCodeID.TabIndex = 178;
            this.comboBoxCodeID.Visible = false;
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(760, 69);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 171;
            this.labelDelete.Text = "선택 줄 삭제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // checkBoxSetBankMemo
            // 
            this.checkBoxSetBankMemo.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSetBankMemo.Location = new System.Drawing.Point(537, 69);
            this.checkBoxSetBankMemo.Name = "checkBoxSetBankMemo";
            this.checkBoxSetBankMemo.Size = new System.Drawing.Size(219, 21);
            this.checkBoxSetBankMemo.TabIndex = 177;
            this.checkBoxSetBankMemo.Text = "은행거래내용을 거래내용으로 설정";
            this.checkBoxSetBankMemo.UseVisualStyleBackColor = false;
            this.checkBoxSetBankMemo.CheckedChanged += new System.EventHandler(this.checkBoxSetBankMemo_CheckedChanged);
            // 
            // checkBoxSetBankClient
            // 
            this.checkBoxSetBankClient.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSetBankClient.Checked = true;
            this.checkBoxSetBankClient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetBankClient.Location = new System.Drawing.Point(335, 69);
            this.checkBoxSetBankClient.Name = "checkBoxSetBankClient";
            this.checkBoxSetBankClient.Size = new System.Drawing.Size(193, 21);
            this.checkBoxSetBankClient.TabIndex = 176;
            this.checkBoxSetBankClient.Text = "은행거래내용을 거래처로 설정";
            this.checkBoxSetBankClient.UseVisualStyleBackColor = false;
            this.checkBoxSetBankClient.CheckedChanged += new System.EventHandler(this.checkBoxSetBankClient_CheckedChanged);
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Items.AddRange(new object[] {
            "계정",
            "거래처",
            "거래내용",
            "비고",
            "프로젝트"});
            this.comboBoxType.Location = new System.Drawing.Point(685, 43);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(74, 20);
            this.comboBoxType.TabIndex = 152;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            this.comboBoxType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(11, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 12);
            this.label4.TabIndex = 175;
            this.label4.Text = "설정 :";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(483, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(205, 12);
            this.label3.TabIndex = 174;
            this.label3.Text = "[등록] 체크된 자료들에 일괄 적용 :";
            // 
            // radioButtonMoney1
            // 
            this.radioButtonMoney1.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonMoney1.ForeColor = System.Drawing.Color.Black;
            this.radioButtonMoney1.Location = new System.Drawing.Point(137, 42);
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
            // radioButtonMoney2
            // 
            this.radioButtonMoney2.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonMoney2.Checked = true;
            this.radioButtonMoney2.ForeColor = System.Drawing.Color.Black;
            this.radioButtonMoney2.Location = new System.Drawing.Point(269, 42);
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
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(12, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 12);
            this.label1.TabIndex = 173;
            this.label1.Text = "거래 금액 기본 설정 :";
            // 
            // comboBoxBank
            // 
            this.comboBoxBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBank.Items.AddRange(new object[] {
            "[은행 선택]",
            "광주은행",
            "기업은행",
            "경남은행",
            "농협",
            "국민은행",
            "대구은행",
            "부산은행",
            "산업은행",
            "신한은행",
            "신협",
            "씨티은행",
            "새마을금고",
            "수협",
            "우리은행",
            "우체국",
            "외환은행",
            "전북은행",
            "제일은행",
            "제주은행",
            "하나은행"});
            this.comboBoxBank.Location = new System.Drawing.Point(14, 14);
            this.comboBoxBank.MaxDropDownItems = 20;
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new System.Drawing.Size(157, 20);
            this.comboBoxBank.TabIndex = 170;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(277, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(638, 21);
            this.label2.TabIndex = 169;
            this.label2.Text = "해당 은행의 인터넷 뱅킹-조회 에서 다운로드한 엑셀 원본 파일을 [엑셀 파일 읽기] 를 클릭하여 지정해주십시오.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelGetBank
            // 
            this.labelGetBank.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelGetBank.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.labelGetBank.Image = ((System.Drawing.Image)(resources.GetObject("labelGetBank.Image")));
            this.labelGetBank.Location = new System.Drawing.Point(174, 14);
            this.labelGetBank.Name = "labelGetBank";
            this.labelGetBank.Size = new System.Drawing.Size(100, 20);
            this.labelGetBank.TabIndex = 140;
            this.labelGetBank.Text = "엑셀 파일 읽기";
            this.labelGetBank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelGetBank.Click += new System.EventHandler(this.label2_Click);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(840, 69);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(76, 20);
            this.labelSave.TabIndex = 138;
            this.labelSave.Text = "장부에 저장";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click_1);
            // 
            // labelApply
            // 
            this.labelApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelApply.ForeColor = System.Drawing.Color.Black;
            this.labelApply.Image = ((System.Drawing.Image)(resources.GetObject("labelApply.Image")));
            this.labelApply.Location = new System.Drawing.Point(864, 42);
            this.labelApply.Name = "labelApply";
            this.labelApply.Size = new System.Drawing.Size(51, 20);
            this.labelApply.TabIndex = 149;
            this.labelApply.Text = "적 용";
            this.labelApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelApply.Click += new System.EventHandler(this.labelApply_Click);
            // 
            // comboBoxCode
            // 
            this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCode.Items.AddRange(new object[] {
            "계정",
            "거래처",
            "거래내용"});
            this.comboBoxCode.Location = new System.Drawing.Point(760, 43);
            this.comboBoxCode.MaxDropDownItems = 15;
            this.comboBoxCode.Name = "comboBoxCode";
            this.comboBoxCode.Size = new System.Drawing.Size(101, 20);
            this.comboBoxCode.TabIndex = 153;
            this.comboBoxCode.Visible = false;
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
            this.comboBoxReceipt.Location = new System.Drawing.Point(760, 42);
            this.comboBoxReceipt.MaxDropDownItems = 15;
            this.comboBoxReceipt.Name = "comboBoxReceipt";
            this.comboBoxReceipt.Size = new System.Drawing.Size(101, 20);
            this.comboBoxReceipt.TabIndex = 156;
            this.comboBoxReceipt.Visible = false;
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(761, 43);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(101, 21);
            this.textBoxValue.TabIndex = 153;
            this.textBoxValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // checkBoxCheckAll
            // 
            this.checkBoxCheckAll.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxCheckAll.Location = new System.Drawing.Point(56, 69);
            this.checkBoxCheckAll.Name = "checkBoxCheckAll";
            this.checkBoxCheckAll.Size = new System.Drawing.Size(81, 21);
            this.checkBoxCheckAll.TabIndex = 155;
            this.checkBoxCheckAll.Text = "모두  선택";
            this.checkBoxCheckAll.UseVisualStyleBackColor = false;
            this.checkBoxCheckAll.CheckedChanged += new System.EventHandler(this.checkBoxCheckAll_CheckedChanged);
            // 
            // checkBoxDuplicate
            // 
            this.checkBoxDuplicate.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDuplicate.Checked = true;
            this.checkBoxDuplicate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDuplicate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxDuplicate.ForeColor = System.Drawing.Color.Black;
            this.checkBoxDuplicate.Location = new System.Drawing.Point(143, 69);
            this.checkBoxDuplicate.Name = "checkBoxDuplicate";
            this.checkBoxDuplicate.Size = new System.Drawing.Size(189, 20);
            this.checkBoxDuplicate.TabIndex = 156;
            this.checkBoxDuplicate.Text = "이전에 가져온 엑셀 내용 제거";
            this.checkBoxDuplicate.UseVisualStyleBackColor = false;
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_bank_to_note_excel";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "e:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1187, 523);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.Visible = false;
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.monthCalendar1);
            this.panel1.Controls.Add(this.dw_code_mini);
            this.panel1.Controls.Add(this.dw_notememo_mini);
            this.panel1.Controls.Add(this.dw_client_mini);
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 102);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1187, 523);
            this.panel1.TabIndex = 136;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(117, 31);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 5;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new DateRangeEventHandler(this.monthCalendar1_DateSelected);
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
            // comboBoxProjectName
            // 
            this.comboBoxProjectName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProjectName.Items.AddRange(new object[] {
            "계정",
            "거래처",
            "거래내용"});
            this.comboBoxProjectName.Location = new System.Drawing.Point(761, 43);
            this.comboBoxProjectName.MaxDropDownItems = 15;
            this.comboBoxProjectName.Name = "comboBoxProjectName";
            this.comboBoxProjectName.Size = new System.Drawing.Size(101, 20);
            this.comboBoxProjectName.TabIndex = 179;
            this.comboBoxProjectName.Visible = false;
            // 
            // comboBoxProjectNo
            // 
            this.comboBoxProjectNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProjectNo.Items.AddRange(new object[] {
            "계정",
            "거래처",
            "거래내용"});
            this.comboBoxProjectNo.Location = new System.Drawing.Point(960, 42);
            this.comboBoxProjectNo.MaxDropDownItems = 15;
            this.comboBoxProjectNo.Name = "comboBoxProjectNo";
            this.comboBoxProjectNo.Size = new System.Drawing.Size(101, 20);
            this.comboBoxProjectNo.TabIndex = 180;
            this.comboBoxProjectNo.Visible = false;
            // 
            // FormGetBankByExcel
            // 
            this.ClientSize = new System.Drawing.Size(1187, 625);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormGetBankByExcel";
            this.ShowInTaskbar = false;
            this.Text = "은행 엑셀 파일로 가져오기";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new EventHandler(this.FormCodeManager_Load);
            this.Activated += new EventHandler(this.FormGetBankByExcel_Activated);
            this.Enter += new System.EventHandler(this.FormGetBankByExcel_Enter);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void FormCodeManager_Load(object sender, EventArgs e)
        {
            this.comboBoxType.SelectedIndex = 1;
            this.dw_list.AcceptText();
            this.comboBoxBank.SelectedIndex = 0;
        }

        private void labelDelete_Click(object sender, EventArgs e)
        {
            this.dw_list.AcceptText();
            if (this.dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (this.dw_list.CurrentRow < 0)
            {
                MessageBox.Show("삭제할 자료를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            else
            {
                this.dw_list.DeleteRow(this.dw_list.CurrentRow);
            }
        }

        private void loadProjectList()
        {
            Sybase.DataWindow.DataWindowChild list = this.dw_list.GetChild("p_no");
            Sybase.DataWindow.DataWindowChild list2 = this.dw_notememo_mini.GetChild("p_no");
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            try
            {
                string stringSQL = " select ";
                stringSQL += "\t\tp_no, p_name ";
                stringSQL += "\tfrom ";
                stringSQL += "\t\tprojectManager ";
                stringSQL += " where ";
                stringSQL += "\t\tp_visible = 'Y' ";
                stringSQL += "\t\tand p_status = 'Y' ";
                stringSQL += " order by ";
                stringSQL += "\t\tp_name asc";
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(stringSQL, this.oleDbConnection1);
                int rowCommand;
                System.Data.OleDb.OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();
                list.Reset();
                list2.Reset();
                rowCommand = list.InsertRow(0);
                list.SetItemDouble(rowCommand, "p_no", 0.0);
                list.SetItemString(rowCommand, "p_name", " ");
                rowCommand = list2.InsertRow(0);
                list2.SetItemDouble(rowCommand, "p_no", 0.0);
                list2.SetItemString(rowCommand, "p_name", " ");
                this.comboBoxProjectNo.Items.Clear();
                this.comboBoxProjectName.Items.Clear();
                this.comboBoxProjectNo.Items.Add("0");
                this.comboBoxProjectName.Items.Add("미선택");
                while (reader.Read())
                {
                    rowCommand = list.InsertRow(0);
                    list.SetItemDouble(rowCommand, "p_no", (double)reader.GetInt32(0));
                    list.SetItemString(rowCommand, "p_name", reader.GetString(1));
                    rowCommand = list2.InsertRow(0);
                    list2.SetItemDouble(rowCommand, "p_no", (double)reader.GetInt32(0));
                    list2.SetItemString(rowCommand, "p_name", reader.GetString(1));
                    this.comboBoxProjectNo.Items.Add(reader.GetInt32(0).ToString());
                    this.comboBoxProjectName.Items.Add(reader.GetString(1));
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            this.oleDbConnection1.Close();
            this.comboBoxProjectName.SelectedIndex = 0;
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }

        private void searchCompany()
        {
            this.dw_list.AcceptText();
            string str = " ";
            if (!this.dw_list.IsItemNull(this.dw_list.CurrentRow, "notecompany"))
            {
                str = this.dw_list.GetItemString(this.dw_list.CurrentRow, "notecompany").Trim();
            }
            int curMatchRow = 1;
            for (int i = 1; i < (this.dw_client_mini.RowCount + 1); i++)
            {
                this.dw_client_mini.SelectRow(i, false);
            }
            for (int j = 1; j < (this.dw_client_mini.RowCount + 1); j++)
            {
                if (this.dw_client_mini.GetItemString(j, "clientname").Trim().StartsWith(str))
                {
                    curMatchRow = j;
                    break;
                }
            }
            if (curMatchRow > this.dw_client_mini.RowCount)
            {
                curMatchRow = 1;
            }
            if (this.dw_client_mini.RowCount > 0)
            {
                this.dw_client_mini.SetRow(curMatchRow);
                this.dw_client_mini.SelectRow(curMatchRow, true);
                this.dw_client_mini.ScrollToRow(curMatchRow);
            }
        }
    }
}
