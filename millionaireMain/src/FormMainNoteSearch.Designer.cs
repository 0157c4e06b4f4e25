using System;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
    public partial class FormMainNoteSearch : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelSearchSort;

        /// <summary>
        /// 디자이너 코드 : FormMainNote 와 같은 배치 (위 panel2 에 검색 조건과 버튼, 아래 panel1 에 목록).
        /// panel1 이 panel2 아래를 채우도록 panel2 를 나중에 추가한다.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxCode = new System.Windows.Forms.ComboBox();
            this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
            this.labelSearch = new System.Windows.Forms.Label();
            this.labelSearchSort = new System.Windows.Forms.Label();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.checkBoxShowType3 = new System.Windows.Forms.CheckBox();
            this.labelExcel = new System.Windows.Forms.Label();
            this.labelPrint = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSort = new System.Windows.Forms.Label();
            this.labelDelete = new System.Windows.Forms.Label();
            this.labelSave = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelSort = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxNoSort = new System.Windows.Forms.CheckBox();
            this.labelHidePanelSort = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxRemaindMoney = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPaidMoney = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTotal = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.dw_notememo_mini = new Sybase.DataWindow.DataWindowControl();
            this.dw_code_mini = new Sybase.DataWindow.DataWindowControl();
            this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelSort.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.textBoxClient);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.comboBoxCode);
            this.panel2.Controls.Add(this.comboBoxCodeID);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.textBoxMemo);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.textBoxStatus);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.comboBoxReceipt);
            this.panel2.Controls.Add(this.labelSearch);
            this.panel2.Controls.Add(this.labelSearchSort);
            this.panel2.Controls.Add(this.checkBoxSelectAll);
            this.panel2.Controls.Add(this.checkBoxShowType3);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.labelSort);
            this.panel2.Controls.Add(this.labelDelete);
            this.panel2.Controls.Add(this.labelSave);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1044, 62);
            this.panel2.TabIndex = 133;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(12, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 15);
            this.label6.TabIndex = 140;
            this.label6.Text = "기간 :";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(52, 8);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(100, 21);
            this.dateTimePickerFrom.TabIndex = 141;
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            this.dateTimePickerFrom.Enter += new System.EventHandler(this.dateTimePickerFrom_Enter);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(155, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 15);
            this.label8.TabIndex = 142;
            this.label8.Text = "~";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTo.Location = new System.Drawing.Point(170, 8);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(100, 21);
            this.dateTimePickerTo.TabIndex = 143;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            this.dateTimePickerTo.Enter += new System.EventHandler(this.dateTimePickerTo_Enter);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(278, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 15);
            this.label9.TabIndex = 144;
            this.label9.Text = "거래처 :";
            // 
            // textBoxClient
            // 
            this.textBoxClient.Location = new System.Drawing.Point(324, 8);
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.Size = new System.Drawing.Size(90, 21);
            this.textBoxClient.TabIndex = 145;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(420, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 15);
            this.label10.TabIndex = 146;
            this.label10.Text = "계정 :";
            // 
            // comboBoxCode
            // 
            this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCode.MaxDropDownItems = 20;
            this.comboBoxCode.Location = new System.Drawing.Point(458, 8);
            this.comboBoxCode.Name = "comboBoxCode";
            this.comboBoxCode.Size = new System.Drawing.Size(120, 20);
            this.comboBoxCode.TabIndex = 147;
            // 
            // comboBoxCodeID
            // 
            this.comboBoxCodeID.Visible = false;
            this.comboBoxCodeID.Location = new System.Drawing.Point(458, 8);
            this.comboBoxCodeID.Name = "comboBoxCodeID";
            this.comboBoxCodeID.Size = new System.Drawing.Size(120, 20);
            this.comboBoxCodeID.TabIndex = 148;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(584, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 15);
            this.label11.TabIndex = 149;
            this.label11.Text = "거래내용 :";
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.Location = new System.Drawing.Point(644, 8);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(90, 21);
            this.textBoxMemo.TabIndex = 150;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(310, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 15);
            this.label12.TabIndex = 151;
            this.label12.Text = "상태 :";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Location = new System.Drawing.Point(348, 33);
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.Size = new System.Drawing.Size(60, 21);
            this.textBoxStatus.TabIndex = 152;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(414, 36);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(38, 15);
            this.label13.TabIndex = 153;
            this.label13.Text = "비고 :";
            // 
            // comboBoxReceipt
            // 
            this.comboBoxReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReceipt.Location = new System.Drawing.Point(452, 33);
            this.comboBoxReceipt.Name = "comboBoxReceipt";
            this.comboBoxReceipt.Size = new System.Drawing.Size(80, 20);
            this.comboBoxReceipt.TabIndex = 154;
            // 
            // labelSearch
            // 
            this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearch.ForeColor = System.Drawing.Color.DarkRed;
            this.labelSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Location = new System.Drawing.Point(540, 33);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(51, 20);
            this.labelSearch.TabIndex = 155;
            this.labelSearch.Text = "검색";
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            // 
            // labelSearchSort
            // 
            this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearchSort.ForeColor = System.Drawing.Color.DarkRed;
            this.labelSearchSort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearchSort.Location = new System.Drawing.Point(740, 8);
            this.labelSearchSort.Name = "labelSearchSort";
            this.labelSearchSort.Size = new System.Drawing.Size(51, 20);
            this.labelSearchSort.TabIndex = 164;
            this.labelSearchSort.Text = "검색";
            this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelectAll.UseVisualStyleBackColor = false;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(13, 34);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(78, 20);
            this.checkBoxSelectAll.TabIndex = 156;
            this.checkBoxSelectAll.Text = "전체 선택";
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // checkBoxShowType3
            // 
            this.checkBoxShowType3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowType3.UseVisualStyleBackColor = false;
            this.checkBoxShowType3.Location = new System.Drawing.Point(100, 34);
            this.checkBoxShowType3.Name = "checkBoxShowType3";
            this.checkBoxShowType3.Size = new System.Drawing.Size(200, 20);
            this.checkBoxShowType3.TabIndex = 157;
            this.checkBoxShowType3.Text = "자산 증감 (매매) 항목 보기";
            this.checkBoxShowType3.CheckedChanged += new System.EventHandler(this.checkBoxShowType3_CheckedChanged);
            // 
            // labelExcel
            // 
            this.labelExcel.BackColor = System.Drawing.Color.Transparent;
            this.labelExcel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Location = new System.Drawing.Point(612, 33);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(40, 20);
            this.labelExcel.TabIndex = 158;
            this.labelExcel.Text = "엑셀";
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            this.toolTip.SetToolTip(this.labelExcel, "현재 화면을 엑셀 파일로 저장합니다");
            // 
            // labelPrint
            // 
            this.labelPrint.BackColor = System.Drawing.Color.Transparent;
            this.labelPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Location = new System.Drawing.Point(656, 33);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(40, 20);
            this.labelPrint.TabIndex = 159;
            this.labelPrint.Text = "인쇄";
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            this.toolTip.SetToolTip(this.labelPrint, "현재 화면을 프린터로 출력합니다");
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Location = new System.Drawing.Point(700, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 20);
            this.label1.TabIndex = 160;
            this.label1.Text = "?";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.toolTip.SetToolTip(this.label1, "단축키 안내입니다");
            // 
            // labelSort
            // 
            this.labelSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSort.ForeColor = System.Drawing.Color.DarkRed;
            this.labelSort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSort.Location = new System.Drawing.Point(730, 33);
            this.labelSort.Name = "labelSort";
            this.labelSort.Size = new System.Drawing.Size(51, 20);
            this.labelSort.TabIndex = 161;
            this.labelSort.Text = "정렬";
            this.labelSort.Click += new System.EventHandler(this.labelSort_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.ForeColor = System.Drawing.Color.DarkRed;
            this.labelDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Location = new System.Drawing.Point(792, 33);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 162;
            this.labelDelete.Text = "삭  제";
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.ForeColor = System.Drawing.Color.DarkRed;
            this.labelSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Location = new System.Drawing.Point(870, 33);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(76, 20);
            this.labelSave.TabIndex = 163;
            this.labelSave.Text = "저 장";
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_main_note_search";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1044, 527);
            this.dw_list.TabIndex = 3;
            this.dw_list.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dw_list_KeyPress);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.TextChanged += new System.EventHandler(this.dw_list_TextChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyDown);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.MouseHover += new System.EventHandler(this.dw_list_MouseHover);
            this.dw_list.BeginRetrieve += new Sybase.DataWindow.BeginRetrieveEventHandler(this.dw_list_BeginRetrieve);
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyUp);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelSort);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.dw_notememo_mini);
            this.panel1.Controls.Add(this.dw_code_mini);
            this.panel1.Controls.Add(this.dw_client_mini);
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Controls.Add(this.monthCalendar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1044, 527);
            this.panel1.TabIndex = 134;
            // 
            // panelSort
            // 
            this.panelSort.BackColor = System.Drawing.Color.White;
            this.panelSort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSort.Controls.Add(this.checkBoxNoSort);
            this.panelSort.Controls.Add(this.label7);
            this.panelSort.Controls.Add(this.labelHidePanelSort);
            this.panelSort.Location = new System.Drawing.Point(383, 0);
            this.panelSort.Name = "panelSort";
            this.panelSort.Size = new System.Drawing.Size(227, 170);
            this.panelSort.TabIndex = 9;
            this.panelSort.Visible = false;
            // 
            // checkBoxNoSort
            // 
            this.checkBoxNoSort.Location = new System.Drawing.Point(18, 97);
            this.checkBoxNoSort.Name = "checkBoxNoSort";
            this.checkBoxNoSort.Size = new System.Drawing.Size(203, 24);
            this.checkBoxNoSort.TabIndex = 153;
            this.checkBoxNoSort.Text = "기본 정렬없이 입력 순서로 정렬";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(17, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(193, 34);
            this.label7.TabIndex = 152;
            this.label7.Text = "정렬을 원하시는 컬럼의 제목란을 더블 클릭하시면 정렬됩니다.";
            // 
            // labelHidePanelSort
            // 
            this.labelHidePanelSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelHidePanelSort.ForeColor = System.Drawing.Color.DarkRed;
            this.labelHidePanelSort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelHidePanelSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelHidePanelSort.Location = new System.Drawing.Point(157, 127);
            this.labelHidePanelSort.Name = "labelHidePanelSort";
            this.labelHidePanelSort.Size = new System.Drawing.Size(51, 20);
            this.labelHidePanelSort.TabIndex = 151;
            this.labelHidePanelSort.Text = "닫기";
            this.labelHidePanelSort.Click += new System.EventHandler(this.labelHidePanelSort_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.textBoxRemaindMoney);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.textBoxPaidMoney);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.textBoxTotal);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(149, 418);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(692, 40);
            this.panel3.TabIndex = 8;
            this.panel3.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(608, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(55, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "저장";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxRemaindMoney
            // 
            this.textBoxRemaindMoney.BackColor = System.Drawing.Color.White;
            this.textBoxRemaindMoney.ForeColor = System.Drawing.Color.Red;
            this.textBoxRemaindMoney.ReadOnly = true;
            this.textBoxRemaindMoney.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBoxRemaindMoney.Location = new System.Drawing.Point(499, 8);
            this.textBoxRemaindMoney.Name = "textBoxRemaindMoney";
            this.textBoxRemaindMoney.Size = new System.Drawing.Size(95, 21);
            this.textBoxRemaindMoney.TabIndex = 6;
            this.textBoxRemaindMoney.TextChanged += new System.EventHandler(this.textBoxRemaindMoney_TextChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(439, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 16);
            this.label5.TabIndex = 5;
            this.label5.Text = "미수납금";
            // 
            // textBoxPaidMoney
            // 
            this.textBoxPaidMoney.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBoxPaidMoney.Location = new System.Drawing.Point(332, 9);
            this.textBoxPaidMoney.Name = "textBoxPaidMoney";
            this.textBoxPaidMoney.Size = new System.Drawing.Size(95, 21);
            this.textBoxPaidMoney.TabIndex = 4;
            this.textBoxPaidMoney.TextChanged += new System.EventHandler(this.textBoxPaidMoney_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(287, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "수납금";
            // 
            // textBoxTotal
            // 
            this.textBoxTotal.ReadOnly = true;
            this.textBoxTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBoxTotal.Location = new System.Drawing.Point(180, 10);
            this.textBoxTotal.Name = "textBoxTotal";
            this.textBoxTotal.Size = new System.Drawing.Size(95, 21);
            this.textBoxTotal.TabIndex = 2;
            this.textBoxTotal.TextChanged += new System.EventHandler(this.textBoxTotal_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(141, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "원금";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(17, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "미결 / 미수금 관리";
            // 
            // dw_notememo_mini
            // 
            this.dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
            this.dw_notememo_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_notememo_mini.Visible = false;
            this.dw_notememo_mini.Location = new System.Drawing.Point(337, 159);
            this.dw_notememo_mini.Name = "dw_notememo_mini";
            this.dw_notememo_mini.Size = new System.Drawing.Size(328, 224);
            this.dw_notememo_mini.TabIndex = 6;
            this.dw_notememo_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_notememo_mini_MouseUp);
            this.dw_notememo_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_notememo_mini_DataWindowKeyDown);
            // 
            // dw_code_mini
            // 
            this.dw_code_mini.DataWindowObject = "dw_code_mini";
            this.dw_code_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_code_mini.Visible = false;
            this.dw_code_mini.Location = new System.Drawing.Point(564, 36);
            this.dw_code_mini.Name = "dw_code_mini";
            this.dw_code_mini.Size = new System.Drawing.Size(329, 224);
            this.dw_code_mini.TabIndex = 7;
            this.dw_code_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_code_mini_MouseUp);
            this.dw_code_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_code_mini_DataWindowKeyDown);
            // 
            // dw_client_mini
            // 
            this.dw_client_mini.DataWindowObject = "dw_client_mini";
            this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_client_mini.Visible = false;
            this.dw_client_mini.Location = new System.Drawing.Point(262, 33);
            this.dw_client_mini.Name = "dw_client_mini";
            this.dw_client_mini.Size = new System.Drawing.Size(688, 224);
            this.dw_client_mini.TabIndex = 5;
            this.dw_client_mini.TextChanged += new System.EventHandler(this.dw_client_mini_TextChanged);
            this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
            this.dw_client_mini.Click += new System.EventHandler(this.dw_client_mini_Click);
            this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.BackColor = System.Drawing.Color.White;
            this.monthCalendar1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.TrailingForeColor = System.Drawing.Color.Silver;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.Location = new System.Drawing.Point(4, 52);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 4;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.monthCalendar1_MouseDown);
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "장부 검색_0";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormMainNoteSearch
            // 
            this.ClientSize = new System.Drawing.Size(1044, 589);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "FormMainNoteSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "장부 검색";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMainNoteSearch_Load);
            this.SizeChanged += new System.EventHandler(this.FormMainNoteSearch_SizeChanged);
            this.Activated += new System.EventHandler(this.FormMainNoteSearch_Activated);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelSort.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
