/*
 * Lays out a list grid beside three stacked detail grids, wiring their events.
 */
namespace millionaireMain {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections.Generic;
	using Sybase.DataWindow;

	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form {
		/// <summary>
		/// Layout stays suspended until every docked panel is filled, then resumes.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTradeSpecificationOutput));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail1 = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelSearch = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.comboBoxSearch = new System.Windows.Forms.ComboBox();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelToTax = new System.Windows.Forms.Label();
			this.labelDeleteLine = new System.Windows.Forms.Label();
			this.labelAddLine = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.labelAuto = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxShowBankAccount = new System.Windows.Forms.CheckBox();
			this.radioButtonVAT2 = new System.Windows.Forms.RadioButton();
			this.comboBoxFromData = new System.Windows.Forms.ComboBox();
			this.labelCompanyInfo = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.radioButtonPage2 = new System.Windows.Forms.RadioButton();
			this.radioButtonPage1 = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxClient = new System.Windows.Forms.ComboBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.radioButtonVAT1 = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonVAT3 = new System.Windows.Forms.RadioButton();
			this.labelPrintTax = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.dw_detail2 = new Sybase.DataWindow.DataWindowControl();
			this.panel6 = new System.Windows.Forms.Panel();
			this.dw_detail3 = new Sybase.DataWindow.DataWindowControl();
			this.panel5 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.groupBoxNotice = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelViewList = new System.Windows.Forms.Label();
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.labelCopy = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			this.groupBoxNotice.SuspendLayout();
			this.SuspendLayout();
			//
			// dw_list
			//
			this.dw_list.DataWindowObject = "dw_trade_specification_list";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 89);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(374, 577);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			//
			// dw_detail1
			//
			this.dw_detail1.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_detail1.DataWindowObject = "dw_trade_specification";
			this.dw_detail1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail1.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail1.Icon")));
			this.dw_detail1.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail1.Location = new System.Drawing.Point(0, 0);
			this.dw_detail1.Name = "dw_detail1";
			this.dw_detail1.Size = new System.Drawing.Size(628, 245);
			this.dw_detail1.TabIndex = 28;
			this.dw_detail1.Text = "dataWindowControl1";
			this.dw_detail1.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
			this.dw_detail1.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail1_ItemFocusChanged);
			this.dw_detail1.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_detail1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail1_MouseDown);
			this.dw_detail1.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			this.dw_detail1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dw_detail_KeyUp);
			this.dw_detail1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail1_MouseMove);
			//
			// panel2
			//
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.labelSearch);
			this.panel2.Controls.Add(this.textBoxSearch);
			this.panel2.Controls.Add(this.comboBoxSearch);
			this.panel2.Controls.Add(this.comboBoxMonth);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(374, 89);
			this.panel2.TabIndex = 134;
			//
			// labelSearch
			//
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(302, 34);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(76, 20);
			this.labelSearch.TabIndex = 142;
			this.labelSearch.Text = "검     색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			//
			// textBoxSearch
			//
			this.textBoxSearch.Location = new System.Drawing.Point(96, 31);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(201, 21);
			this.textBoxSearch.TabIndex = 149;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			//
			// comboBoxSearch
			//
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] {
				"발행일자",
				"거래처",
				"금액"});
			this.comboBoxSearch.Location = new System.Drawing.Point(12, 32);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(83, 20);
			this.comboBoxSearch.TabIndex = 148;
			this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// comboBoxMonth
			//
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {
				"1 분기",
				"2 분기",
				"3 분기",
				"4 분기",
				"1 기",
				"2 기"});
			this.comboBoxMonth.Location = new System.Drawing.Point(96, 8);
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(83, 20);
			this.comboBoxMonth.TabIndex = 145;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// comboBoxYear
			//
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {
				"2007 년"});
			this.comboBoxYear.Location = new System.Drawing.Point(12, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(83, 20);
			this.comboBoxYear.TabIndex = 144;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// dateTimePickerTo
			//
			this.dateTimePickerTo.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerTo.Location = new System.Drawing.Point(292, 8);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(86, 21);
			this.dateTimePickerTo.TabIndex = 147;
			this.dateTimePickerTo.TabStop = false;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// label4
			//
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.DimGray;
			this.label4.Location = new System.Drawing.Point(275, 13);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 13);
			this.label4.TabIndex = 133;
			this.label4.Text = "~";
			//
			// dateTimePickerFrom
			//
			this.dateTimePickerFrom.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(187, 8);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(85, 21);
			this.dateTimePickerFrom.TabIndex = 146;
			this.dateTimePickerFrom.Value = new System.DateTime(2007, 11, 19, 0, 0, 0, 0);
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// labelExcel
			//
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(145, 58);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcelDetail_Click);
			//
			// labelPrint
			//
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(222, 58);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 139;
			this.labelPrint.Text = "목록 프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click_1);
			//
			// labelDelete
			//
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(302, 58);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭     제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			//
			// labelAdd
			//
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(14, 58);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "새로 작성";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			//
			// labelSave
			//
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(541, 111);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저   장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.buttonSave_Click);
			//
			// panel1
			//
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(628, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(374, 666);
			this.panel1.TabIndex = 135;
			//
			// panel3
			//
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.labelCopy);
			this.panel3.Controls.Add(this.labelToTax);
			this.panel3.Controls.Add(this.labelDeleteLine);
			this.panel3.Controls.Add(this.labelAddLine);
			this.panel3.Controls.Add(this.label9);
			this.panel3.Controls.Add(this.labelAuto);
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Controls.Add(this.labelPrintTax);
			this.panel3.Controls.Add(this.labelSave);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(628, 143);
			this.panel3.TabIndex = 136;
			//
			// labelToTax
			//
			this.labelToTax.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelToTax.ForeColor = System.Drawing.Color.Black;
			this.labelToTax.Image = ((System.Drawing.Image)(resources.GetObject("labelToTax.Image")));
			this.labelToTax.Location = new System.Drawing.Point(91, 111);
			this.labelToTax.Name = "labelToTax";
			this.labelToTax.Size = new System.Drawing.Size(120, 20);
			this.labelToTax.TabIndex = 150;
			this.labelToTax.Text = "세금계산서로 생성";
			this.labelToTax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelToTax.Click += new System.EventHandler(this.labelToTax_Click);
			//
			// labelDeleteLine
			//
			this.labelDeleteLine.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDeleteLine.Image = ((System.Drawing.Image)(resources.GetObject("labelDeleteLine.Image")));
			this.labelDeleteLine.Location = new System.Drawing.Point(463, 111);
			this.labelDeleteLine.Name = "labelDeleteLine";
			this.labelDeleteLine.Size = new System.Drawing.Size(76, 20);
			this.labelDeleteLine.TabIndex = 148;
			this.labelDeleteLine.Text = "선택줄 삭제";
			this.labelDeleteLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDeleteLine.Click += new System.EventHandler(this.labelDeleteLine_Click);
			//
			// labelAddLine
			//
			this.labelAddLine.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAddLine.Image = ((System.Drawing.Image)(resources.GetObject("labelAddLine.Image")));
			this.labelAddLine.Location = new System.Drawing.Point(385, 111);
			this.labelAddLine.Name = "labelAddLine";
			this.labelAddLine.Size = new System.Drawing.Size(76, 20);
			this.labelAddLine.TabIndex = 147;
			this.labelAddLine.Text = "입력란 추가";
			this.labelAddLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAddLine.Click += new System.EventHandler(this.labelAddLine_Click);
			//
			// label9
			//
			this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.Location = new System.Drawing.Point(1015, 365);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(76, 20);
			this.label9.TabIndex = 146;
			this.label9.Text = "새로 작성";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// labelAuto
			//
			this.labelAuto.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAuto.Image = ((System.Drawing.Image)(resources.GetObject("labelAuto.Image")));
			this.labelAuto.Location = new System.Drawing.Point(532, 77);
			this.labelAuto.Name = "labelAuto";
			this.labelAuto.Size = new System.Drawing.Size(76, 20);
			this.labelAuto.TabIndex = 145;
			this.labelAuto.Text = "가져오기";
			this.labelAuto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAuto.Click += new System.EventHandler(this.labelAuto_Click);
			//
			// groupBox1
			//
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.checkBoxShowBankAccount);
			this.groupBox1.Controls.Add(this.radioButtonVAT2);
			this.groupBox1.Controls.Add(this.comboBoxFromData);
			this.groupBox1.Controls.Add(this.labelCompanyInfo);
			this.groupBox1.Controls.Add(this.panel8);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.dateTimePicker2);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.comboBoxClient);
			this.groupBox1.Controls.Add(this.dateTimePicker1);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.radioButtonVAT1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.radioButtonVAT3);
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(12, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(606, 93);
			this.groupBox1.TabIndex = 144;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 거래명세서 관리";
			//
			// checkBoxShowBankAccount
			//
			this.checkBoxShowBankAccount.Location = new System.Drawing.Point(271, 21);
			this.checkBoxShowBankAccount.Name = "checkBoxShowBankAccount";
			this.checkBoxShowBankAccount.Size = new System.Drawing.Size(169, 24);
			this.checkBoxShowBankAccount.TabIndex = 155;
			this.checkBoxShowBankAccount.Text = "비고에 계좌 정보 출력";
			this.checkBoxShowBankAccount.UseVisualStyleBackColor = true;
			this.checkBoxShowBankAccount.CheckedChanged += new System.EventHandler(this.checkBoxShowBankAccount_CheckedChanged);
			//
			// radioButtonVAT2
			//
			this.radioButtonVAT2.Checked = true;
			this.radioButtonVAT2.Location = new System.Drawing.Point(146, 43);
			this.radioButtonVAT2.Name = "radioButtonVAT2";
			this.radioButtonVAT2.Size = new System.Drawing.Size(48, 19);
			this.radioButtonVAT2.TabIndex = 142;
			this.radioButtonVAT2.TabStop = true;
			this.radioButtonVAT2.Text = "별도";
			this.radioButtonVAT2.CheckedChanged += new System.EventHandler(this.radioButtonVAT2_CheckedChanged);
			this.radioButtonVAT2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// comboBoxFromData
			//
			this.comboBoxFromData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFromData.Items.AddRange(new object[] {
				"간편장부 기준",
				"재고출고 기준"});
			this.comboBoxFromData.Location = new System.Drawing.Point(83, 63);
			this.comboBoxFromData.MaxDropDownItems = 15;
			this.comboBoxFromData.Name = "comboBoxFromData";
			this.comboBoxFromData.Size = new System.Drawing.Size(101, 20);
			this.comboBoxFromData.TabIndex = 154;
			//
			// labelCompanyInfo
			//
			this.labelCompanyInfo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCompanyInfo.ForeColor = System.Drawing.Color.Black;
			this.labelCompanyInfo.Image = ((System.Drawing.Image)(resources.GetObject("labelCompanyInfo.Image")));
			this.labelCompanyInfo.Location = new System.Drawing.Point(476, 22);
			this.labelCompanyInfo.Name = "labelCompanyInfo";
			this.labelCompanyInfo.Size = new System.Drawing.Size(120, 20);
			this.labelCompanyInfo.TabIndex = 143;
			this.labelCompanyInfo.Text = "사업자 정보/도장";
			this.labelCompanyInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCompanyInfo.Click += new System.EventHandler(this.label1_Click);
			//
			// panel8
			//
			this.panel8.Controls.Add(this.radioButtonPage2);
			this.panel8.Controls.Add(this.radioButtonPage1);
			this.panel8.Location = new System.Drawing.Point(79, 20);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(175, 22);
			this.panel8.TabIndex = 153;
			//
			// radioButtonPage2
			//
			this.radioButtonPage2.Checked = true;
			this.radioButtonPage2.Location = new System.Drawing.Point(98, 2);
			this.radioButtonPage2.Name = "radioButtonPage2";
			this.radioButtonPage2.Size = new System.Drawing.Size(77, 19);
			this.radioButtonPage2.TabIndex = 155;
			this.radioButtonPage2.TabStop = true;
			this.radioButtonPage2.Text = "각각 인쇄";
			this.radioButtonPage2.CheckedChanged += new System.EventHandler(this.radioButtonPage2_CheckedChanged);
			//
			// radioButtonPage1
			//
			this.radioButtonPage1.Location = new System.Drawing.Point(5, 2);
			this.radioButtonPage1.Name = "radioButtonPage1";
			this.radioButtonPage1.Size = new System.Drawing.Size(89, 19);
			this.radioButtonPage1.TabIndex = 154;
			this.radioButtonPage1.Text = "1 장에 인쇄";
			this.radioButtonPage1.CheckedChanged += new System.EventHandler(this.radioButtonPage1_CheckedChanged);
			//
			// label10
			//
			this.label10.Location = new System.Drawing.Point(13, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(75, 11);
			this.label10.TabIndex = 152;
			this.label10.Text = "출력 양식 :";
			//
			// dateTimePicker2
			//
			this.dateTimePicker2.CustomFormat = "yyyy/MM/dd";
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker2.Location = new System.Drawing.Point(284, 63);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(86, 21);
			this.dateTimePicker2.TabIndex = 151;
			//
			// label7
			//
			this.label7.Location = new System.Drawing.Point(271, 68);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(18, 11);
			this.label7.TabIndex = 150;
			this.label7.Text = "~";
			//
			// comboBoxClient
			//
			this.comboBoxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClient.Location = new System.Drawing.Point(371, 63);
			this.comboBoxClient.MaxDropDownItems = 15;
			this.comboBoxClient.Name = "comboBoxClient";
			this.comboBoxClient.Size = new System.Drawing.Size(147, 20);
			this.comboBoxClient.TabIndex = 148;
			//
			// dateTimePicker1
			//
			this.dateTimePicker1.CustomFormat = "yyyy/MM/dd";
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker1.Location = new System.Drawing.Point(185, 63);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(86, 21);
			this.dateTimePicker1.TabIndex = 147;
			//
			// label6
			//
			this.label6.Location = new System.Drawing.Point(13, 66);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 14);
			this.label6.TabIndex = 146;
			this.label6.Text = "자동 작성 :";
			//
			// radioButtonVAT1
			//
			this.radioButtonVAT1.Location = new System.Drawing.Point(83, 43);
			this.radioButtonVAT1.Name = "radioButtonVAT1";
			this.radioButtonVAT1.Size = new System.Drawing.Size(48, 19);
			this.radioButtonVAT1.TabIndex = 141;
			this.radioButtonVAT1.TabStop = true;
			this.radioButtonVAT1.Text = "포함";
			this.radioButtonVAT1.CheckedChanged += new System.EventHandler(this.radioButtonVAT1_CheckedChanged);
			this.radioButtonVAT1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(29, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 11);
			this.label1.TabIndex = 145;
			this.label1.Text = "부가세 :";
			//
			// radioButtonVAT3
			//
			this.radioButtonVAT3.Location = new System.Drawing.Point(205, 43);
			this.radioButtonVAT3.Name = "radioButtonVAT3";
			this.radioButtonVAT3.Size = new System.Drawing.Size(56, 19);
			this.radioButtonVAT3.TabIndex = 143;
			this.radioButtonVAT3.TabStop = true;
			this.radioButtonVAT3.Text = "면세";
			this.radioButtonVAT3.CheckedChanged += new System.EventHandler(this.radioButtonVAT3_CheckedChanged);
			this.radioButtonVAT3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			//
			// labelPrintTax
			//
			this.labelPrintTax.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrintTax.Image = ((System.Drawing.Image)(resources.GetObject("labelPrintTax.Image")));
			this.labelPrintTax.Location = new System.Drawing.Point(12, 111);
			this.labelPrintTax.Name = "labelPrintTax";
			this.labelPrintTax.Size = new System.Drawing.Size(76, 20);
			this.labelPrintTax.TabIndex = 136;
			this.labelPrintTax.Text = "프 린 트";
			this.labelPrintTax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrintTax.Click += new System.EventHandler(this.labelPrintDetail_Click);
			//
			// panel4
			//
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.panel7);
			this.panel4.Controls.Add(this.panel6);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Controls.Add(this.panel3);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(628, 666);
			this.panel4.TabIndex = 137;
			//
			// panel7
			//
			this.panel7.Controls.Add(this.dw_detail2);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel7.Location = new System.Drawing.Point(0, 388);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(628, 177);
			this.panel7.TabIndex = 141;
			//
			// dw_detail2
			//
			this.dw_detail2.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_detail2.DataWindowObject = "dw_trade_specification2";
			this.dw_detail2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail2.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail2.Icon")));
			this.dw_detail2.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail2.Location = new System.Drawing.Point(0, 0);
			this.dw_detail2.Name = "dw_detail2";
			this.dw_detail2.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalVertical;
			this.dw_detail2.Size = new System.Drawing.Size(628, 177);
			this.dw_detail2.TabIndex = 137;
			this.dw_detail2.Text = "dataWindowControl1";
			this.dw_detail2.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail2_ItemChanged);
			this.dw_detail2.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail2_ItemFocusChanged);
			this.dw_detail2.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_detail2_DataWindowKeyDown);
			this.dw_detail2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail2_MouseDown);
			this.dw_detail2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dw_detail2_KeyUp);
			this.dw_detail2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail2_MouseMove);
			//
			// panel6
			//
			this.panel6.Controls.Add(this.dw_detail3);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel6.Location = new System.Drawing.Point(0, 565);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(628, 101);
			this.panel6.TabIndex = 140;
			//
			// dw_detail3
			//
			this.dw_detail3.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_detail3.DataWindowObject = "dw_trade_specification3";
			this.dw_detail3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail3.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail3.Icon")));
			this.dw_detail3.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail3.Location = new System.Drawing.Point(0, 0);
			this.dw_detail3.Name = "dw_detail3";
			this.dw_detail3.Size = new System.Drawing.Size(628, 101);
			this.dw_detail3.TabIndex = 138;
			this.dw_detail3.Text = "dataWindowControl1";
			this.dw_detail3.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail3_ItemChanged);
			this.dw_detail3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail3_MouseDown);
			this.dw_detail3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail3_MouseMove);
			//
			// panel5
			//
			this.panel5.Controls.Add(this.dw_detail1);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 143);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(628, 245);
			this.panel5.TabIndex = 139;
			//
			// saveFileDialog1
			//
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_거래명세서 발행목록";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			//
			// groupBoxNotice
			//
			this.groupBoxNotice.Controls.Add(this.label5);
			this.groupBoxNotice.Controls.Add(this.label3);
			this.groupBoxNotice.Controls.Add(this.label2);
			this.groupBoxNotice.Controls.Add(this.labelViewList);
			this.groupBoxNotice.Location = new System.Drawing.Point(670, 170);
			this.groupBoxNotice.Name = "groupBoxNotice";
			this.groupBoxNotice.Size = new System.Drawing.Size(278, 246);
			this.groupBoxNotice.TabIndex = 136;
			this.groupBoxNotice.TabStop = false;
			this.groupBoxNotice.Text = " 안내";
			this.groupBoxNotice.Visible = false;
			//
			// label5
			//
			this.label5.Location = new System.Drawing.Point(28, 126);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(227, 48);
			this.label5.TabIndex = 156;
			this.label5.Text = "저장된 거래명세서 목록을 바로 확인하시려면 아래의 [목록 보기] 버튼을 클릭해주십시오.";
			//
			// label3
			//
			this.label3.Location = new System.Drawing.Point(26, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(219, 43);
			this.label3.TabIndex = 155;
			this.label3.Text = "현재 작성중인 내용을 모두 입력 후 [저장] 버튼을 클릭하시면 저장된 모든 거래명세서가 목록에 출력됩니다.";
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(27, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(227, 16);
			this.label2.TabIndex = 154;
			this.label2.Text = "거래명세서가 현재 새로 작성중입니다.";
			//
			// labelViewList
			//
			this.labelViewList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelViewList.Image = ((System.Drawing.Image)(resources.GetObject("labelViewList.Image")));
			this.labelViewList.Location = new System.Drawing.Point(104, 193);
			this.labelViewList.Name = "labelViewList";
			this.labelViewList.Size = new System.Drawing.Size(76, 20);
			this.labelViewList.TabIndex = 153;
			this.labelViewList.Text = "목록 보기";
			this.labelViewList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelViewList.Click += new System.EventHandler(this.labelViewList_Click);
			//
			// labelCopy
			//
			this.labelCopy.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCopy.Image = ((System.Drawing.Image)(resources.GetObject("labelCopy.Image")));
			this.labelCopy.Location = new System.Drawing.Point(262, 111);
			this.labelCopy.Name = "labelCopy";
			this.labelCopy.Size = new System.Drawing.Size(76, 20);
			this.labelCopy.TabIndex = 151;
			this.labelCopy.Text = "복사";
			this.labelCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCopy.Click += new System.EventHandler(this.labelCopy_Click);
			//
			// FormTradeSpecificationOutput
			//
			this.ClientSize = new System.Drawing.Size(1002, 666);
			this.Controls.Add(this.groupBoxNotice);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTradeSpecificationOutput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "거래명세서";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.StyleChanged += new System.EventHandler(this.FormTradeSpecificationOutput_StyleChanged);
			this.Deactivate += new System.EventHandler(this.FormTradeSpecificationOutput_Deactivate);
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormTradeSpecificationOutput_Activated);
			this.Leave += new System.EventHandler(this.FormTradeSpecificationOutput_Leave);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormTradeSpecificationOutput_Closing);
			this.Resize += new System.EventHandler(this.FormTradeSpecificationOutput_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.groupBoxNotice.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
