using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Drawing;

namespace millionaireMain
{	
	public partial class FormMainNote : System.Windows.Forms.Form
	{
		/// <summary>
		/// Layout order matters: panel1 fills below the top-docked panel2, so panel2 is added last.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainNote));
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxShowDDDW = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.labelSetNote = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxCode = new System.Windows.Forms.ComboBox();
			this.textBoxData = new System.Windows.Forms.TextBox();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelFromExcel = new System.Windows.Forms.Label();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.labelSort = new System.Windows.Forms.Label();
			this.labelEasyInout = new System.Windows.Forms.Label();
			this.labelSearchSort = new System.Windows.Forms.Label();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.checkBoxShowTotal = new System.Windows.Forms.CheckBox();
			this.checkBoxShowVAT = new System.Windows.Forms.CheckBox();
			this.chkBoxWithRMoney = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.checkBoxQuaterSum = new System.Windows.Forms.CheckBox();
			this.labelCopy = new System.Windows.Forms.Label();
			this.labelNotice = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelSort = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.checkBoxNoSort = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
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
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.ForeColor = System.Drawing.Color.DarkRed;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(870, 32);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(129)));
			this.labelAdd.ForeColor = System.Drawing.Color.DarkRed;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(628, 32);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "바로 입력";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(792, 32);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.checkBoxShowDDDW);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.labelSetNote);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Controls.Add(this.comboBoxCode);
			this.panel2.Controls.Add(this.textBoxData);
			this.panel2.Controls.Add(this.comboBoxType);
			this.panel2.Controls.Add(this.comboBoxReceipt);
			this.panel2.Controls.Add(this.comboBoxMonth);
			this.panel2.Controls.Add(this.label9);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.labelFromExcel);
			this.panel2.Controls.Add(this.checkBoxSelectAll);
			this.panel2.Controls.Add(this.labelSort);
			this.panel2.Controls.Add(this.labelEasyInout);
			this.panel2.Controls.Add(this.labelSearchSort);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.checkBoxShowTotal);
			this.panel2.Controls.Add(this.checkBoxShowVAT);
			this.panel2.Controls.Add(this.chkBoxWithRMoney);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.checkBoxQuaterSum);
			this.panel2.Controls.Add(this.labelCopy);
			this.panel2.Controls.Add(this.labelNotice);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1044, 62);
			this.panel2.TabIndex = 133;
			// 
			// checkBoxShowDDDW
			// 
			this.checkBoxShowDDDW.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowDDDW.Location = new System.Drawing.Point(163, 33);
			this.checkBoxShowDDDW.Name = "checkBoxShowDDDW";
			this.checkBoxShowDDDW.Size = new System.Drawing.Size(257, 20);
			this.checkBoxShowDDDW.TabIndex = 161;
			this.checkBoxShowDDDW.Text = "거래처/거래내용 자동 완성 기능 사용함";
			this.checkBoxShowDDDW.UseVisualStyleBackColor = false;
			this.checkBoxShowDDDW.CheckedChanged += new System.EventHandler(this.checkBoxShowDDDW_CheckedChanged);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(132, 36);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(33, 15);
			this.label11.TabIndex = 162;
			this.label11.Text = "년 :";
			// 
			// labelSetNote
			// 
			this.labelSetNote.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSetNote.Image = ((System.Drawing.Image)(resources.GetObject("labelSetNote.Image")));
			this.labelSetNote.Location = new System.Drawing.Point(790, 6);
			this.labelSetNote.Name = "labelSetNote";
			this.labelSetNote.Size = new System.Drawing.Size(100, 20);
			this.labelSetNote.TabIndex = 146;
			this.labelSetNote.Text = "장부 양식 설정";
			this.labelSetNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSetNote.Click += new System.EventHandler(this.labelSetNote_Click);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(720, 10);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(79, 15);
			this.label10.TabIndex = 160;
			this.label10.Text = "환경 설정 :";
			// 
			// comboBoxCode
			// 
			this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCode.Location = new System.Drawing.Point(384, 8);
			this.comboBoxCode.Name = "comboBoxCode";
			this.comboBoxCode.Size = new System.Drawing.Size(163, 20);
			this.comboBoxCode.TabIndex = 159;
			// 
			// textBoxData
			// 
			this.textBoxData.Location = new System.Drawing.Point(384, 8);
			this.textBoxData.Name = "textBoxData";
			this.textBoxData.Size = new System.Drawing.Size(163, 21);
			this.textBoxData.TabIndex = 157;
			this.textBoxData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyUp);
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Items.AddRange(new object[] {
															  "계정",
															  "거래처",
															  "거래내용",
															  "비고"});
			this.comboBoxType.Location = new System.Drawing.Point(297, 8);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(85, 20);
			this.comboBoxType.TabIndex = 156;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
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
			this.comboBoxReceipt.Location = new System.Drawing.Point(384, 8);
			this.comboBoxReceipt.Name = "comboBoxReceipt";
			this.comboBoxReceipt.Size = new System.Drawing.Size(163, 20);
			this.comboBoxReceipt.TabIndex = 158;
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {
															   "[전체월]",
															   "1 월",
															   "2 월",
															   "3 월",
															   "4 월",
															   "5 월",
															   "6 월",
															   "7 월",
															   "8 월",
															   "9 월",
															   "10 월",
															   "11 월",
															   "12 월"});
			this.comboBoxMonth.Location = new System.Drawing.Point(163, 8);
			this.comboBoxMonth.MaxDropDownItems = 13;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(75, 20);
			this.comboBoxMonth.TabIndex = 140;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(132, 11);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(33, 15);
			this.label9.TabIndex = 155;
			this.label9.Text = "월 :";
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(42, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(75, 20);
			this.comboBoxYear.TabIndex = 139;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(254, 11);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(43, 15);
			this.label8.TabIndex = 154;
			this.label8.Text = "검색 :";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(12, 11);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(33, 15);
			this.label6.TabIndex = 153;
			this.label6.Text = "년 :";
			// 
			// labelFromExcel
			// 
			this.labelFromExcel.BackColor = System.Drawing.Color.Transparent;
			this.labelFromExcel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelFromExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFromExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelFromExcel.Image")));
			this.labelFromExcel.Location = new System.Drawing.Point(634, 9);
			this.labelFromExcel.Name = "labelFromExcel";
			this.labelFromExcel.Size = new System.Drawing.Size(20, 20);
			this.labelFromExcel.TabIndex = 152;
			this.labelFromExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.labelFromExcel, "엑셀에서 자료를 가져옵니다");
			this.labelFromExcel.Click += new System.EventHandler(this.labelFromExcel_Click);
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSelectAll.Location = new System.Drawing.Point(13, 34);
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			this.checkBoxSelectAll.Size = new System.Drawing.Size(78, 20);
			this.checkBoxSelectAll.TabIndex = 151;
			this.checkBoxSelectAll.Text = "전체 선택";
			this.checkBoxSelectAll.UseVisualStyleBackColor = false;
			this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
			// 
			// labelSort
			// 
			this.labelSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSort.Image")));
			this.labelSort.Location = new System.Drawing.Point(893, 6);
			this.labelSort.Name = "labelSort";
			this.labelSort.Size = new System.Drawing.Size(51, 20);
			this.labelSort.TabIndex = 150;
			this.labelSort.Text = "정렬";
			this.labelSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSort.Click += new System.EventHandler(this.labelSort_Click);
			// 
			// labelEasyInout
			// 
			this.labelEasyInout.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelEasyInout.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(129)));
			this.labelEasyInout.ForeColor = System.Drawing.Color.DarkRed;
			this.labelEasyInout.Image = ((System.Drawing.Image)(resources.GetObject("labelEasyInout.Image")));
			this.labelEasyInout.Location = new System.Drawing.Point(550, 32);
			this.labelEasyInout.Name = "labelEasyInout";
			this.labelEasyInout.Size = new System.Drawing.Size(76, 20);
			this.labelEasyInout.TabIndex = 149;
			this.labelEasyInout.Text = "간편 입력";
			this.labelEasyInout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelEasyInout.Click += new System.EventHandler(this.labelEasyInout_Click);
			// 
			// labelSearchSort
			// 
			this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
			this.labelSearchSort.Location = new System.Drawing.Point(551, 8);
			this.labelSearchSort.Name = "labelSearchSort";
			this.labelSearchSort.Size = new System.Drawing.Size(51, 20);
			this.labelSearchSort.TabIndex = 148;
			this.labelSearchSort.Text = "검색";
			this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(629, 77);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 147;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.UseVisualStyleBackColor = false;
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// checkBoxShowTotal
			// 
			this.checkBoxShowTotal.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowTotal.ForeColor = System.Drawing.Color.Black;
			this.checkBoxShowTotal.Location = new System.Drawing.Point(500, 81);
			this.checkBoxShowTotal.Name = "checkBoxShowTotal";
			this.checkBoxShowTotal.Size = new System.Drawing.Size(119, 24);
			this.checkBoxShowTotal.TabIndex = 145;
			this.checkBoxShowTotal.Text = "합계금으로 출력";
			this.checkBoxShowTotal.UseVisualStyleBackColor = false;
			this.checkBoxShowTotal.CheckedChanged += new System.EventHandler(this.checkBoxShowTotal_CheckedChanged);
			// 
			// checkBoxShowVAT
			// 
			this.checkBoxShowVAT.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowVAT.Checked = true;
			this.checkBoxShowVAT.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowVAT.ForeColor = System.Drawing.Color.Black;
			this.checkBoxShowVAT.Location = new System.Drawing.Point(401, 79);
			this.checkBoxShowVAT.Name = "checkBoxShowVAT";
			this.checkBoxShowVAT.Size = new System.Drawing.Size(91, 24);
			this.checkBoxShowVAT.TabIndex = 144;
			this.checkBoxShowVAT.Text = "부가세 출력";
			this.checkBoxShowVAT.UseVisualStyleBackColor = false;
			this.checkBoxShowVAT.CheckedChanged += new System.EventHandler(this.checkBoxShowVAT_CheckedChanged);
			// 
			// chkBoxWithRMoney
			// 
			this.chkBoxWithRMoney.BackColor = System.Drawing.Color.Transparent;
			this.chkBoxWithRMoney.Checked = true;
			this.chkBoxWithRMoney.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBoxWithRMoney.Location = new System.Drawing.Point(122, 81);
			this.chkBoxWithRMoney.Name = "chkBoxWithRMoney";
			this.chkBoxWithRMoney.Size = new System.Drawing.Size(161, 24);
			this.chkBoxWithRMoney.TabIndex = 143;
			this.chkBoxWithRMoney.Text = "합계에 미결/미수금 포함";
			this.chkBoxWithRMoney.UseVisualStyleBackColor = false;
			this.chkBoxWithRMoney.CheckedChanged += new System.EventHandler(this.chkBoxWithRMoney_CheckedChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(684, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(20, 20);
			this.label1.TabIndex = 142;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.label1, "단축키 안내입니다");
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.BackColor = System.Drawing.Color.Transparent;
			this.labelExcel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(612, 9);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(20, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.labelExcel, "현재 화면을 엑셀 파일로 저장합니다");
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// checkBoxQuaterSum
			// 
			this.checkBoxQuaterSum.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxQuaterSum.ForeColor = System.Drawing.Color.Black;
			this.checkBoxQuaterSum.Location = new System.Drawing.Point(283, 80);
			this.checkBoxQuaterSum.Name = "checkBoxQuaterSum";
			this.checkBoxQuaterSum.Size = new System.Drawing.Size(123, 24);
			this.checkBoxQuaterSum.TabIndex = 141;
			this.checkBoxQuaterSum.Text = "분기별 합계 출력";
			this.checkBoxQuaterSum.UseVisualStyleBackColor = false;
			this.checkBoxQuaterSum.CheckedChanged += new System.EventHandler(this.checkBoxQuaterSum_CheckedChanged);
			this.checkBoxQuaterSum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelCopy
			// 
			this.labelCopy.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCopy.Image = ((System.Drawing.Image)(resources.GetObject("labelCopy.Image")));
			this.labelCopy.Location = new System.Drawing.Point(714, 32);
			this.labelCopy.Name = "labelCopy";
			this.labelCopy.Size = new System.Drawing.Size(76, 20);
			this.labelCopy.TabIndex = 138;
			this.labelCopy.Text = "복  사";
			this.labelCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCopy.Click += new System.EventHandler(this.labelCopy_Click);
			// 
			// labelNotice
			// 
			this.labelNotice.BackColor = System.Drawing.Color.Gray;
			this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelNotice.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelNotice.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.labelNotice.Location = new System.Drawing.Point(1016, 9);
			this.labelNotice.Name = "labelNotice";
			this.labelNotice.Size = new System.Drawing.Size(48, 21);
			this.labelNotice.TabIndex = 137;
			this.labelNotice.Text = "팁 : 매출, 매입 금액란을 더블 클릭";
			this.labelNotice.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelNotice.Visible = false;
			this.labelNotice.Click += new System.EventHandler(this.labelNotice_Click);
			// 
			// labelPrint
			// 
			this.labelPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(662, 9);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(20, 20);
			this.labelPrint.TabIndex = 136;
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.labelPrint, "현재 화면을 프린터로 출력합니다");
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_main_note2";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.dw_list.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(1044, 527);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dw_list_KeyPress);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.TextChanged += new System.EventHandler(this.dw_list_TextChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
			this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyDown);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.MouseHover += new System.EventHandler(this.dw_list_MouseHover);
			this.dw_list.BeginRetrieve += new Sybase.DataWindow.BeginRetrieveEventHandler(this.dw_list_BeginRetrieve);
			this.dw_list.ScrollVertical += new Sybase.DataWindow.ScrollVerticalEventHandler(this.dw_list_ScrollVertical);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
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
			this.panelSort.Controls.Add(this.label12);
			this.panelSort.Controls.Add(this.checkBoxNoSort);
			this.panelSort.Controls.Add(this.label7);
			this.panelSort.Controls.Add(this.labelHidePanelSort);
			this.panelSort.Location = new System.Drawing.Point(383, 0);
			this.panelSort.Name = "panelSort";
			this.panelSort.Size = new System.Drawing.Size(227, 170);
			this.panelSort.TabIndex = 9;
			this.panelSort.Visible = false;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(15, 54);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(193, 34);
			this.label12.TabIndex = 154;
			this.label12.Text = "정렬을 바꾸기 전의, 기본 정렬을 기준으로 잔액이 계산됩니다.";
			// 
			// checkBoxNoSort
			// 
			this.checkBoxNoSort.Location = new System.Drawing.Point(18, 97);
			this.checkBoxNoSort.Name = "checkBoxNoSort";
			this.checkBoxNoSort.Size = new System.Drawing.Size(203, 24);
			this.checkBoxNoSort.TabIndex = 153;
			this.checkBoxNoSort.Text = "기본 정렬없이 입력 순서로 정렬";
			this.checkBoxNoSort.CheckedChanged += new System.EventHandler(this.checkBoxNoSort_CheckedChanged);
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
			this.labelHidePanelSort.Image = ((System.Drawing.Image)(resources.GetObject("labelHidePanelSort.Image")));
			this.labelHidePanelSort.Location = new System.Drawing.Point(157, 127);
			this.labelHidePanelSort.Name = "labelHidePanelSort";
			this.labelHidePanelSort.Size = new System.Drawing.Size(51, 20);
			this.labelHidePanelSort.TabIndex = 151;
			this.labelHidePanelSort.Text = "닫기";
			this.labelHidePanelSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.textBoxRemaindMoney.Location = new System.Drawing.Point(499, 8);
			this.textBoxRemaindMoney.Name = "textBoxRemaindMoney";
			this.textBoxRemaindMoney.ReadOnly = true;
			this.textBoxRemaindMoney.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
			this.textBoxPaidMoney.Location = new System.Drawing.Point(332, 9);
			this.textBoxPaidMoney.Name = "textBoxPaidMoney";
			this.textBoxPaidMoney.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
			this.textBoxTotal.Location = new System.Drawing.Point(180, 10);
			this.textBoxTotal.Name = "textBoxTotal";
			this.textBoxTotal.ReadOnly = true;
			this.textBoxTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
			this.dw_notememo_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_notememo_mini.Icon")));
			this.dw_notememo_mini.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_notememo_mini.Location = new System.Drawing.Point(337, 159);
			this.dw_notememo_mini.Name = "dw_notememo_mini";
			this.dw_notememo_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_notememo_mini.Size = new System.Drawing.Size(328, 224);
			this.dw_notememo_mini.TabIndex = 6;
			this.dw_notememo_mini.Text = "dataWindowControl1";
			this.dw_notememo_mini.Visible = false;
			this.dw_notememo_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_notememo_mini_MouseUp);
			this.dw_notememo_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_notememo_mini_DataWindowKeyDown);
			// 
			// dw_code_mini
			// 
			this.dw_code_mini.DataWindowObject = "dw_code_mini";
			this.dw_code_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_code_mini.Icon")));
			this.dw_code_mini.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_code_mini.Location = new System.Drawing.Point(564, 36);
			this.dw_code_mini.Name = "dw_code_mini";
			this.dw_code_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_code_mini.Size = new System.Drawing.Size(329, 224);
			this.dw_code_mini.TabIndex = 7;
			this.dw_code_mini.Text = "dataWindowControl1";
			this.dw_code_mini.Visible = false;
			this.dw_code_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_code_mini_MouseUp);
			this.dw_code_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_code_mini_DataWindowKeyDown);
			// 
			// dw_client_mini
			// 
			this.dw_client_mini.DataWindowObject = "dw_client_mini";
			this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
			this.dw_client_mini.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_client_mini.Location = new System.Drawing.Point(262, 33);
			this.dw_client_mini.Name = "dw_client_mini";
			this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_client_mini.Size = new System.Drawing.Size(688, 224);
			this.dw_client_mini.TabIndex = 5;
			this.dw_client_mini.Text = "dataWindowControl1";
			this.dw_client_mini.Visible = false;
			this.dw_client_mini.TextChanged += new System.EventHandler(this.dw_client_mini_TextChanged);
			this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
			this.dw_client_mini.Click += new System.EventHandler(this.dw_client_mini_Click);
			this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.BackColor = System.Drawing.Color.White;
			this.monthCalendar1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.monthCalendar1.Location = new System.Drawing.Point(4, 52);
			this.monthCalendar1.MaxSelectionCount = 1;
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 4;
			this.monthCalendar1.TrailingForeColor = System.Drawing.Color.Silver;
			this.monthCalendar1.Visible = false;
			this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
			this.monthCalendar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.monthCalendar1_MouseDown);
			this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "간편 장부_0";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormMainNote
			// 
			this.ClientSize = new System.Drawing.Size(1044, 589);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMainNote";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "간편 장부";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormMainNote_Load);
			this.SizeChanged += new System.EventHandler(this.FormMainNote_SizeChanged);
			this.Activated += new System.EventHandler(this.FormMainNote_Activated);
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
