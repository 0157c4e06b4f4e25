using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// 전표 입력 : 좌측에서 한 건씩 입력 (일자, 계정, 거래처, 금액, 증빙서, 프로젝트, 재고), 우측은 선택한 년/월의 거래 목록.
	/// 증빙서 세부 내역을 펼치면 입력란 옆에 세부 내역 (dw_detail) 이 보인다.
	/// </summary>
	public partial class FormInputNote : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.ComboBox comboBoxCode;
		private System.Windows.Forms.TextBox textBoxData;
		private System.Windows.Forms.Label labelSearchSort;
		private System.Windows.Forms.Label labelResetSearch;
		private System.Windows.Forms.CheckBox checkBoxSortDesc;
		private System.Windows.Forms.CheckBox checkBoxSelectAll;
		private System.Windows.Forms.Label labelFromExcel;
		private System.Windows.Forms.Label labelCopy;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxDate;
		private System.Windows.Forms.Button buttonSetDate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxCode;
		private System.Windows.Forms.Button buttonAddCode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxClient;
		private System.Windows.Forms.Button buttonAddClient;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxClientMemo;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBoxNoteMemo;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxNoteAmount;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBoxNoteEach;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxPureMoney;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxVat;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxNotPaidMoney;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox comboBoxReceipt;
		private System.Windows.Forms.RadioButton radioButtonCreateReceiptYes;
		private System.Windows.Forms.RadioButton radioButtonCreateReceiptNo;
		private System.Windows.Forms.CheckBox checkBoxCardVat;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox comboBoxProject;
		private System.Windows.Forms.ComboBox comboBoxProjectNo;
		private System.Windows.Forms.Button buttonAddProject;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox comboBoxStock;
		private System.Windows.Forms.Button buttonAddStock;
		private System.Windows.Forms.CheckBox checkBoxCreateStockOutput;
		private System.Windows.Forms.CheckBox checkBoxCreateStockInput;
		private System.Windows.Forms.CheckBox checkBoxAutoVat;
		private System.Windows.Forms.CheckBox checkBoxCalculTotal;
		private System.Windows.Forms.CheckBox checkBoxCalculVat;
		private System.Windows.Forms.CheckBox checkBoxShowNoteMemoByClient;
		private System.Windows.Forms.CheckBox checkBoxCheckClientByCode;
		private System.Windows.Forms.CheckBox checkBoxExpandReceiptMenu;
		private System.Windows.Forms.Label labelAddDetail;
		private System.Windows.Forms.Label labelDeleteDetail;
		private Sybase.DataWindow.DataWindowControl dw_stock_mini;
		private Sybase.DataWindow.DataWindowControl dw_detail;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelClosePanelCode;
		private Sybase.DataWindow.DataWindowControl dw_code;
		private System.Windows.Forms.Label label18;
		private Sybase.DataWindow.DataWindowControl dw_client;
		private System.Windows.Forms.Label label19;
		private Sybase.DataWindow.DataWindowControl dw_notememo_mini;
		private System.Windows.Forms.MonthCalendar monthCalendarDate;
		private System.Windows.Forms.Panel panel_code;
		private System.Windows.Forms.Panel panel_client;
		private System.Windows.Forms.Panel panel_notememo_mini;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;	// Millionaire.dtz
		private System.Data.OleDb.OleDbConnection oleDbConnection2;	// taxAccount.dtz (증빙서)
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.ComponentModel.IContainer components = null;

		private System.Collections.ArrayList ial_code = new ArrayList();	// comboBoxCode 와 같은 순서의 codeid
		private bool ib_new = true;
		private bool ib_retrieve = false;
		private bool ib_parentSetTax1 = false;
		private bool ib_parentSetTax2 = false;
		private int ii_year, ii_month, ii_day;
		private int ii_searchType = -1;		// -1 : 검색 없음
		private string is_searchData = "";
		private string is_code = "";
		private string is_codeType = "";
		private string is_date = "";			// yyyyMMdd

		public FormInputNote()
		{
			InitializeComponent();

			string ls_path = Application.StartupPath;

			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_input_note";
			dw_detail.LibraryList = ls_path + "\\millionaire.pbl";
			dw_detail.DataWindowObject = "dw_detail_receipt";
			dw_code.LibraryList = ls_path + "\\millionaire.pbl";
			dw_code.DataWindowObject = "dw_code_mini";
			dw_client.LibraryList = ls_path + "\\millionaire.pbl";
			dw_client.DataWindowObject = "dw_client_mini";
			dw_notememo_mini.LibraryList = ls_path + "\\millionaire.pbl";
			dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
			dw_stock_mini.LibraryList = ls_path + "\\millionaire.pbl";
			dw_stock_mini.DataWindowObject = "dw_stock_mini";

			// 목록의 양식 : 선택 (chk) 은 'N' 으로 시작, 내부용 컬럼은 숨김, 제목
			dw_list.Modify("chk.initial='N' noteno.visible=0 o_notedate.visible=0 yearsum.visible=0 yearmonthsum.visible=0 li_month.visible=0 quatersum.visible=0 li_quater.visible=0 codetype.visible=0 p_no.visible=0 protectnote.visible=0 row_status.visible=0 "
				+ "chk_t.text='선택' notedate_t.text='일자' noteamount_t.text='수량' noteeach_t.text='단가' codeid_t.text='계정' notecompany_t.text='거래처' notedetail_t.text='거래 내용' clientmemo_t.text='거래처 메모' "
				+ "a_money_t.text='매출' a_tax_t.text='매출 부가세' b_money_t.text='매입' b_tax_t.text='매입 부가세' c_money_t.text='매매' c_tax_t.text='매매 부가세' not_accept_money_t.text='미수/미결금' noterecipt_t.text='증빙' notememo_t.text='비고' last_input_date_t.text='최종 입금일'");
			dw_detail.Modify("dstock.initial='' dsize.initial='' damount.initial='0' deach.initial='0' dpay.initial='0' dvat.initial='0' row_status.visible=0 noteno.visible=0 dtn_no.visible=0 "
				+ "dstock_t.text='품명' dsize_t.text='규격' damount_t.text='수량' deach_t.text='단가' dpay_t.text='공급가액' dvat_t.text='부가세액'");
			dw_code.Modify("codeno.visible=0 o_codeid.visible=0 iochk.visible=0 codetype.visible=0 codeid_t.text='코드' codename_t.text='계정명'");
			dw_client.Modify("clientno.visible=0 clientname_t.text='거래처' clientsn_t.text='사업자 번호' type1_t.text='업태' type2_t.text='종목' crepresent_t.text='대표자' ccare_t.text='담당자' tel1_t.text='전화' tel2_t.text='휴대 전화' fax_t.text='팩스' address_t.text='주소' clientmemo_t.text='메모'");
			dw_notememo_mini.Modify("p_no.visible=0 notememo_t.text='이전 거래 내용'");
			dw_stock_mini.Modify("st_name_t.text='품명'");

			// 오늘 날짜로 시작 : 입력 일자와 목록의 년/월
			ib_retrieve = true;
			ii_year = DateTime.Now.Year;
			ii_month = DateTime.Now.Month;
			ii_day = DateTime.Now.Day;
			setDateLabel();
			comboBoxYear.SelectedIndex = ii_year - 2005;
			comboBoxMonth.SelectedIndex = ii_month;
			ib_retrieve = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.comboBoxCode = new System.Windows.Forms.ComboBox();
			this.textBoxData = new System.Windows.Forms.TextBox();
			this.labelSearchSort = new System.Windows.Forms.Label();
			this.labelResetSearch = new System.Windows.Forms.Label();
			this.checkBoxSortDesc = new System.Windows.Forms.CheckBox();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.labelFromExcel = new System.Windows.Forms.Label();
			this.labelCopy = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxDate = new System.Windows.Forms.TextBox();
			this.buttonSetDate = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxCode = new System.Windows.Forms.TextBox();
			this.buttonAddCode = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxClient = new System.Windows.Forms.TextBox();
			this.buttonAddClient = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxClientMemo = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBoxNoteMemo = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxNoteAmount = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxNoteEach = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxPureMoney = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxVat = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxNotPaidMoney = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
			this.radioButtonCreateReceiptYes = new System.Windows.Forms.RadioButton();
			this.radioButtonCreateReceiptNo = new System.Windows.Forms.RadioButton();
			this.checkBoxCardVat = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBoxProject = new System.Windows.Forms.ComboBox();
			this.comboBoxProjectNo = new System.Windows.Forms.ComboBox();
			this.buttonAddProject = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.comboBoxStock = new System.Windows.Forms.ComboBox();
			this.buttonAddStock = new System.Windows.Forms.Button();
			this.checkBoxCreateStockOutput = new System.Windows.Forms.CheckBox();
			this.checkBoxCreateStockInput = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoVat = new System.Windows.Forms.CheckBox();
			this.checkBoxCalculTotal = new System.Windows.Forms.CheckBox();
			this.checkBoxCalculVat = new System.Windows.Forms.CheckBox();
			this.checkBoxShowNoteMemoByClient = new System.Windows.Forms.CheckBox();
			this.checkBoxCheckClientByCode = new System.Windows.Forms.CheckBox();
			this.checkBoxExpandReceiptMenu = new System.Windows.Forms.CheckBox();
			this.labelAddDetail = new System.Windows.Forms.Label();
			this.labelDeleteDetail = new System.Windows.Forms.Label();
			this.dw_stock_mini = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelClosePanelCode = new System.Windows.Forms.Label();
			this.dw_code = new Sybase.DataWindow.DataWindowControl();
			this.label18 = new System.Windows.Forms.Label();
			this.dw_client = new Sybase.DataWindow.DataWindowControl();
			this.label19 = new System.Windows.Forms.Label();
			this.dw_notememo_mini = new Sybase.DataWindow.DataWindowControl();
			this.monthCalendarDate = new System.Windows.Forms.MonthCalendar();
			this.panel_code = new System.Windows.Forms.Panel();
			this.panel_client = new System.Windows.Forms.Panel();
			this.panel_notememo_mini = new System.Windows.Forms.Panel();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel_code.SuspendLayout();
			this.panel_client.SuspendLayout();
			this.panel_notememo_mini.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(12, 11);
			this.label1.Size = new System.Drawing.Size(33, 15);
			this.label1.Text = "년 :";
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {"2005 년", "2006 년", "2007 년", "2008 년", "2009 년", "2010 년", "2011 년", "2012 년", "2013 년", "2014 년", "2015 년", "2016 년", "2017 년", "2018 년", "2019 년", "2020 년", "2021 년", "2022 년", "2023 년", "2024 년", "2025 년", "2026 년", "2027 년", "2028 년", "2029 년", "2030 년"});
			this.comboBoxYear.Location = new System.Drawing.Point(42, 8);
			this.comboBoxYear.Size = new System.Drawing.Size(75, 20);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.TabIndex = 1;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			this.comboBoxYear.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxYear_KeyUp);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(132, 11);
			this.label2.Size = new System.Drawing.Size(33, 15);
			this.label2.Text = "월 :";
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {"[전체월]", "1 월", "2 월", "3 월", "4 월", "5 월", "6 월", "7 월", "8 월", "9 월", "10 월", "11 월", "12 월"});
			this.comboBoxMonth.MaxDropDownItems = 13;
			this.comboBoxMonth.Location = new System.Drawing.Point(163, 8);
			this.comboBoxMonth.Size = new System.Drawing.Size(75, 20);
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.TabIndex = 3;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			this.comboBoxMonth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxMonth_KeyUp);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(254, 11);
			this.label3.Size = new System.Drawing.Size(43, 15);
			this.label3.Text = "검색 :";
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Items.AddRange(new object[] {"계정", "거래처", "거래내용", "금액"});
			this.comboBoxType.Location = new System.Drawing.Point(297, 8);
			this.comboBoxType.Size = new System.Drawing.Size(85, 20);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.TabIndex = 5;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// comboBoxCode
			// 
			this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCode.Location = new System.Drawing.Point(384, 8);
			this.comboBoxCode.Size = new System.Drawing.Size(163, 20);
			this.comboBoxCode.Name = "comboBoxCode";
			this.comboBoxCode.TabIndex = 6;
			// 
			// textBoxData
			// 
			this.textBoxData.Location = new System.Drawing.Point(384, 8);
			this.textBoxData.Size = new System.Drawing.Size(163, 21);
			this.textBoxData.Name = "textBoxData";
			this.textBoxData.TabIndex = 7;
			// 
			// labelSearchSort
			// 
			this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearchSort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSearchSort.Location = new System.Drawing.Point(551, 8);
			this.labelSearchSort.Size = new System.Drawing.Size(51, 20);
			this.labelSearchSort.Text = "검색";
			this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearchSort.Name = "labelSearchSort";
			this.labelSearchSort.TabIndex = 8;
			this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
			// 
			// labelResetSearch
			// 
			this.labelResetSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelResetSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelResetSearch.Location = new System.Drawing.Point(606, 8);
			this.labelResetSearch.Size = new System.Drawing.Size(76, 20);
			this.labelResetSearch.Text = "검색 취소";
			this.labelResetSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelResetSearch.Name = "labelResetSearch";
			this.labelResetSearch.TabIndex = 9;
			this.labelResetSearch.Click += new System.EventHandler(this.labelResetSearch_Click);
			// 
			// checkBoxSortDesc
			// 
			this.checkBoxSortDesc.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSortDesc.Location = new System.Drawing.Point(700, 8);
			this.checkBoxSortDesc.Size = new System.Drawing.Size(160, 20);
			this.checkBoxSortDesc.Text = "최근 거래를 위로 정렬";
			this.checkBoxSortDesc.Name = "checkBoxSortDesc";
			this.checkBoxSortDesc.TabIndex = 10;
			this.checkBoxSortDesc.CheckedChanged += new System.EventHandler(this.checkBoxSortDesc_CheckedChanged);
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSelectAll.Location = new System.Drawing.Point(13, 34);
			this.checkBoxSelectAll.Size = new System.Drawing.Size(78, 20);
			this.checkBoxSelectAll.Text = "전체 선택";
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			this.checkBoxSelectAll.TabIndex = 11;
			this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
			// 
			// labelFromExcel
			// 
			this.labelFromExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFromExcel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelFromExcel.Location = new System.Drawing.Point(100, 33);
			this.labelFromExcel.Size = new System.Drawing.Size(110, 20);
			this.labelFromExcel.Text = "엑셀에서 가져오기";
			this.labelFromExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFromExcel.Name = "labelFromExcel";
			this.labelFromExcel.TabIndex = 12;
			this.labelFromExcel.Click += new System.EventHandler(this.labelFromExcel_Click);
			// 
			// labelCopy
			// 
			this.labelCopy.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCopy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelCopy.Location = new System.Drawing.Point(214, 33);
			this.labelCopy.Size = new System.Drawing.Size(76, 20);
			this.labelCopy.Text = "복  사";
			this.labelCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCopy.Name = "labelCopy";
			this.labelCopy.TabIndex = 13;
			this.labelCopy.Click += new System.EventHandler(this.labelCopy_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelAdd.ForeColor = System.Drawing.Color.DarkRed;
			this.labelAdd.Location = new System.Drawing.Point(550, 33);
			this.labelAdd.Size = new System.Drawing.Size(100, 20);
			this.labelAdd.Text = "새로 입력 (F9)";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.TabIndex = 14;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSave.ForeColor = System.Drawing.Color.DarkRed;
			this.labelSave.Location = new System.Drawing.Point(654, 33);
			this.labelSave.Size = new System.Drawing.Size(100, 20);
			this.labelSave.Text = "저장하기 (F2)";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Name = "labelSave";
			this.labelSave.TabIndex = 15;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDelete.Location = new System.Drawing.Point(758, 33);
			this.labelDelete.Size = new System.Drawing.Size(100, 20);
			this.labelDelete.Text = "삭  제 (F5)";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.TabIndex = 16;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(6, 11);
			this.label5.Size = new System.Drawing.Size(78, 15);
			this.label5.Text = "일       자 :";
			this.label5.Name = "label5";
			this.label5.TabIndex = 17;
			// 
			// textBoxDate
			// 
			this.textBoxDate.ReadOnly = true;
			this.textBoxDate.BackColor = System.Drawing.Color.White;
			this.textBoxDate.Location = new System.Drawing.Point(84, 8);
			this.textBoxDate.Size = new System.Drawing.Size(104, 21);
			this.textBoxDate.Name = "textBoxDate";
			this.textBoxDate.TabIndex = 18;
			this.textBoxDate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDate_MouseDown);
			this.textBoxDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxDate_KeyUp);
			// 
			// buttonSetDate
			// 
			this.buttonSetDate.Location = new System.Drawing.Point(192, 7);
			this.buttonSetDate.Size = new System.Drawing.Size(46, 23);
			this.buttonSetDate.Text = "달력";
			this.buttonSetDate.Name = "buttonSetDate";
			this.buttonSetDate.TabIndex = 19;
			this.buttonSetDate.Click += new System.EventHandler(this.buttonSetDate_Click);
			this.buttonSetDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonSetDate_KeyUp);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(6, 37);
			this.label6.Size = new System.Drawing.Size(78, 15);
			this.label6.Text = "계       정 :";
			this.label6.Name = "label6";
			this.label6.TabIndex = 20;
			// 
			// textBoxCode
			// 
			this.textBoxCode.Location = new System.Drawing.Point(84, 34);
			this.textBoxCode.Size = new System.Drawing.Size(104, 21);
			this.textBoxCode.Name = "textBoxCode";
			this.textBoxCode.TabIndex = 21;
			this.textBoxCode.Enter += new System.EventHandler(this.textBoxCode_Enter);
			this.textBoxCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCode_KeyDown);
			this.textBoxCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCode_KeyUp);
			this.textBoxCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxCode_MouseDown);
			this.textBoxCode.TextChanged += new System.EventHandler(this.textBoxCode_TextChanged);
			// 
			// buttonAddCode
			// 
			this.buttonAddCode.Location = new System.Drawing.Point(192, 33);
			this.buttonAddCode.Size = new System.Drawing.Size(46, 23);
			this.buttonAddCode.Text = "추가";
			this.buttonAddCode.Name = "buttonAddCode";
			this.buttonAddCode.TabIndex = 22;
			this.buttonAddCode.Click += new System.EventHandler(this.buttonAddCode_Click);
			this.buttonAddCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonAddCode_KeyUp);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(6, 63);
			this.label7.Size = new System.Drawing.Size(78, 15);
			this.label7.Text = "거  래  처 :";
			this.label7.Name = "label7";
			this.label7.TabIndex = 23;
			// 
			// textBoxClient
			// 
			this.textBoxClient.Location = new System.Drawing.Point(84, 60);
			this.textBoxClient.Size = new System.Drawing.Size(104, 21);
			this.textBoxClient.Name = "textBoxClient";
			this.textBoxClient.TabIndex = 24;
			this.textBoxClient.Enter += new System.EventHandler(this.textBoxClient_Enter);
			this.textBoxClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxClient_KeyDown);
			this.textBoxClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxClient_KeyPress);
			this.textBoxClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxClient_KeyUp);
			this.textBoxClient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxClient_MouseDown);
			this.textBoxClient.TextChanged += new System.EventHandler(this.textBoxClient_TextChanged);
			// 
			// buttonAddClient
			// 
			this.buttonAddClient.Location = new System.Drawing.Point(192, 59);
			this.buttonAddClient.Size = new System.Drawing.Size(46, 23);
			this.buttonAddClient.Text = "추가";
			this.buttonAddClient.Name = "buttonAddClient";
			this.buttonAddClient.TabIndex = 25;
			this.buttonAddClient.Click += new System.EventHandler(this.buttonAddClient_Click);
			this.buttonAddClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonAddClient_KeyUp);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(6, 89);
			this.label8.Size = new System.Drawing.Size(78, 15);
			this.label8.Text = "거래처 메모 :";
			this.label8.Name = "label8";
			this.label8.TabIndex = 26;
			// 
			// textBoxClientMemo
			// 
			this.textBoxClientMemo.Location = new System.Drawing.Point(84, 86);
			this.textBoxClientMemo.Size = new System.Drawing.Size(150, 21);
			this.textBoxClientMemo.Name = "textBoxClientMemo";
			this.textBoxClientMemo.TabIndex = 27;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(6, 115);
			this.label12.Size = new System.Drawing.Size(78, 15);
			this.label12.Text = "거래 내용 :";
			this.label12.Name = "label12";
			this.label12.TabIndex = 28;
			// 
			// textBoxNoteMemo
			// 
			this.textBoxNoteMemo.Location = new System.Drawing.Point(84, 112);
			this.textBoxNoteMemo.Size = new System.Drawing.Size(150, 21);
			this.textBoxNoteMemo.Name = "textBoxNoteMemo";
			this.textBoxNoteMemo.TabIndex = 29;
			this.textBoxNoteMemo.Enter += new System.EventHandler(this.textBoxNoteMemo_Enter_1);
			this.textBoxNoteMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNoteMemo_KeyDown);
			this.textBoxNoteMemo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxNoteMemo_KeyUp_1);
			this.textBoxNoteMemo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxNoteMemo_MouseDown);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(6, 141);
			this.label13.Size = new System.Drawing.Size(78, 15);
			this.label13.Text = "수       량 :";
			this.label13.Name = "label13";
			this.label13.TabIndex = 30;
			// 
			// textBoxNoteAmount
			// 
			this.textBoxNoteAmount.Location = new System.Drawing.Point(84, 138);
			this.textBoxNoteAmount.Size = new System.Drawing.Size(150, 21);
			this.textBoxNoteAmount.Text = "0";
			this.textBoxNoteAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxNoteAmount.Name = "textBoxNoteAmount";
			this.textBoxNoteAmount.TabIndex = 31;
			this.textBoxNoteAmount.Enter += new System.EventHandler(this.textBoxNoteAmount_Enter);
			this.textBoxNoteAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNoteAmount_KeyPress);
			this.textBoxNoteAmount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxNoteAmount_KeyUp);
			this.textBoxNoteAmount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxNoteAmount_MouseDown);
			this.textBoxNoteAmount.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxNoteAmount_MouseUp);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(6, 167);
			this.label14.Size = new System.Drawing.Size(78, 15);
			this.label14.Text = "단       가 :";
			this.label14.Name = "label14";
			this.label14.TabIndex = 32;
			// 
			// textBoxNoteEach
			// 
			this.textBoxNoteEach.Location = new System.Drawing.Point(84, 164);
			this.textBoxNoteEach.Size = new System.Drawing.Size(150, 21);
			this.textBoxNoteEach.Text = "0";
			this.textBoxNoteEach.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxNoteEach.Name = "textBoxNoteEach";
			this.textBoxNoteEach.TabIndex = 33;
			this.textBoxNoteEach.Enter += new System.EventHandler(this.textBoxNoteEach_Enter);
			this.textBoxNoteEach.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNoteEach_KeyPress);
			this.textBoxNoteEach.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxNoteEach_KeyUp);
			this.textBoxNoteEach.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxNoteEach_MouseDown);
			this.textBoxNoteEach.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxNoteEach_MouseUp);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(6, 193);
			this.label4.Size = new System.Drawing.Size(78, 15);
			this.label4.Text = "금       액 :";
			this.label4.Name = "label4";
			this.label4.TabIndex = 34;
			this.label4.Click += new System.EventHandler(this.label4_Click);
			this.label4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label4_MouseDown);
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(84, 190);
			this.textBoxMoney.Size = new System.Drawing.Size(150, 21);
			this.textBoxMoney.Text = "0";
			this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.TabIndex = 35;
			this.textBoxMoney.Enter += new System.EventHandler(this.textBoxMoney_Enter);
			this.textBoxMoney.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxMoney_MouseDown);
			this.textBoxMoney.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxMoney_MouseUp);
			this.textBoxMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTotalMoney_KeyDown);
			this.textBoxMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTotalMoney_KeyPress);
			this.textBoxMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxTotalMoney_KeyUp);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(6, 219);
			this.label9.Size = new System.Drawing.Size(78, 15);
			this.label9.Text = "공급가액 :";
			this.label9.Name = "label9";
			this.label9.TabIndex = 36;
			this.label9.Click += new System.EventHandler(this.label9_Click);
			this.label9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label9_MouseDown);
			// 
			// textBoxPureMoney
			// 
			this.textBoxPureMoney.Location = new System.Drawing.Point(84, 216);
			this.textBoxPureMoney.Size = new System.Drawing.Size(150, 21);
			this.textBoxPureMoney.Text = "0";
			this.textBoxPureMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxPureMoney.Name = "textBoxPureMoney";
			this.textBoxPureMoney.TabIndex = 37;
			this.textBoxPureMoney.Enter += new System.EventHandler(this.textBoxPureMoney_Enter);
			this.textBoxPureMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPureMoney_KeyPress);
			this.textBoxPureMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPureMoney_KeyUp);
			this.textBoxPureMoney.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxPureMoney_MouseDown);
			this.textBoxPureMoney.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxPureMoney_MouseUp);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(6, 245);
			this.label10.Size = new System.Drawing.Size(78, 15);
			this.label10.Text = "부가세액 :";
			this.label10.Name = "label10";
			this.label10.TabIndex = 38;
			this.label10.Click += new System.EventHandler(this.label10_Click);
			this.label10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label10_MouseDown);
			// 
			// textBoxVat
			// 
			this.textBoxVat.Location = new System.Drawing.Point(84, 242);
			this.textBoxVat.Size = new System.Drawing.Size(150, 21);
			this.textBoxVat.Text = "0";
			this.textBoxVat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxVat.Name = "textBoxVat";
			this.textBoxVat.TabIndex = 39;
			this.textBoxVat.Enter += new System.EventHandler(this.textBoxVat_Enter);
			this.textBoxVat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxVat_KeyPress);
			this.textBoxVat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxVat_KeyUp);
			this.textBoxVat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxVat_MouseDown);
			this.textBoxVat.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxVat_MouseUp);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(6, 271);
			this.label11.Size = new System.Drawing.Size(78, 15);
			this.label11.Text = "미수금 :";
			this.label11.Name = "label11";
			this.label11.TabIndex = 40;
			// 
			// textBoxNotPaidMoney
			// 
			this.textBoxNotPaidMoney.Location = new System.Drawing.Point(84, 268);
			this.textBoxNotPaidMoney.Size = new System.Drawing.Size(150, 21);
			this.textBoxNotPaidMoney.Text = "0";
			this.textBoxNotPaidMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxNotPaidMoney.Name = "textBoxNotPaidMoney";
			this.textBoxNotPaidMoney.TabIndex = 41;
			this.textBoxNotPaidMoney.Enter += new System.EventHandler(this.textBoxNotPaidMoney_Enter);
			this.textBoxNotPaidMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNotPaidMoney_KeyPress);
			this.textBoxNotPaidMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxNotPaidMoney_KeyUp);
			this.textBoxNotPaidMoney.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxNotPaidMoney_MouseDown);
			this.textBoxNotPaidMoney.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxNotPaidMoney_MouseUp);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(6, 297);
			this.label15.Size = new System.Drawing.Size(78, 15);
			this.label15.Text = "증  빙  서 :";
			this.label15.Name = "label15";
			this.label15.TabIndex = 42;
			// 
			// comboBoxReceipt
			// 
			this.comboBoxReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxReceipt.Items.AddRange(new object[] {"영수증", "현금영수증", "계산서", "세금계산서", "신용카드", "기타"});
			this.comboBoxReceipt.Location = new System.Drawing.Point(84, 294);
			this.comboBoxReceipt.Size = new System.Drawing.Size(150, 20);
			this.comboBoxReceipt.Name = "comboBoxReceipt";
			this.comboBoxReceipt.TabIndex = 43;
			this.comboBoxReceipt.Enter += new System.EventHandler(this.comboBoxReceipt_Enter);
			this.comboBoxReceipt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxReceipt_KeyUp);
			// 
			// radioButtonCreateReceiptYes
			// 
			this.radioButtonCreateReceiptYes.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonCreateReceiptYes.Location = new System.Drawing.Point(10, 320);
			this.radioButtonCreateReceiptYes.Size = new System.Drawing.Size(114, 20);
			this.radioButtonCreateReceiptYes.Text = "증빙서 자동 생성";
			this.radioButtonCreateReceiptYes.Name = "radioButtonCreateReceiptYes";
			this.radioButtonCreateReceiptYes.TabIndex = 44;
			this.radioButtonCreateReceiptYes.CheckedChanged += new System.EventHandler(this.radioButtonCreateReceiptYes_CheckedChanged);
			this.radioButtonCreateReceiptYes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radioButtonCreateReceiptYes_KeyUp);
			// 
			// radioButtonCreateReceiptNo
			// 
			this.radioButtonCreateReceiptNo.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonCreateReceiptNo.Location = new System.Drawing.Point(122, 320);
			this.radioButtonCreateReceiptNo.Size = new System.Drawing.Size(118, 20);
			this.radioButtonCreateReceiptNo.Text = "증빙서 생성 안함";
			this.radioButtonCreateReceiptNo.Name = "radioButtonCreateReceiptNo";
			this.radioButtonCreateReceiptNo.TabIndex = 45;
			this.radioButtonCreateReceiptNo.CheckedChanged += new System.EventHandler(this.radioButtonCreateReceiptNo_CheckedChanged);
			this.radioButtonCreateReceiptNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.radioButtonCreateReceiptNo_KeyUp);
			// 
			// checkBoxCardVat
			// 
			this.checkBoxCardVat.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxCardVat.Location = new System.Drawing.Point(10, 342);
			this.checkBoxCardVat.Size = new System.Drawing.Size(230, 20);
			this.checkBoxCardVat.Text = "카드도 세계로 등록";
			this.checkBoxCardVat.Name = "checkBoxCardVat";
			this.checkBoxCardVat.TabIndex = 46;
			this.checkBoxCardVat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxCardVat_KeyUp);
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(6, 371);
			this.label16.Size = new System.Drawing.Size(78, 15);
			this.label16.Text = "프로젝트 :";
			this.label16.Name = "label16";
			this.label16.TabIndex = 47;
			this.label16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label16_MouseDown);
			// 
			// comboBoxProject
			// 
			this.comboBoxProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProject.Location = new System.Drawing.Point(84, 368);
			this.comboBoxProject.Size = new System.Drawing.Size(104, 20);
			this.comboBoxProject.Name = "comboBoxProject";
			this.comboBoxProject.TabIndex = 48;
			this.comboBoxProject.Enter += new System.EventHandler(this.comboBoxProject_Enter);
			this.comboBoxProject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxProject_KeyUp);
			// 
			// comboBoxProjectNo
			// 
			this.comboBoxProjectNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProjectNo.Location = new System.Drawing.Point(84, 368);
			this.comboBoxProjectNo.Size = new System.Drawing.Size(104, 20);
			this.comboBoxProjectNo.Visible = false;
			this.comboBoxProjectNo.Name = "comboBoxProjectNo";
			this.comboBoxProjectNo.TabIndex = 49;
			// 
			// buttonAddProject
			// 
			this.buttonAddProject.Location = new System.Drawing.Point(192, 367);
			this.buttonAddProject.Size = new System.Drawing.Size(46, 23);
			this.buttonAddProject.Text = "추가";
			this.buttonAddProject.Name = "buttonAddProject";
			this.buttonAddProject.TabIndex = 50;
			this.buttonAddProject.Click += new System.EventHandler(this.buttonAddProject_Click);
			this.buttonAddProject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonAddProject_KeyUp);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(6, 397);
			this.label17.Size = new System.Drawing.Size(78, 15);
			this.label17.Text = "재       고 :";
			this.label17.Name = "label17";
			this.label17.TabIndex = 51;
			// 
			// comboBoxStock
			// 
			this.comboBoxStock.Location = new System.Drawing.Point(84, 394);
			this.comboBoxStock.Size = new System.Drawing.Size(104, 20);
			this.comboBoxStock.Name = "comboBoxStock";
			this.comboBoxStock.TabIndex = 52;
			this.comboBoxStock.Enter += new System.EventHandler(this.comboBoxStock_Enter);
			this.comboBoxStock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxStock_KeyUp);
			this.comboBoxStock.SelectedIndexChanged += new System.EventHandler(this.comboBoxStock_SelectedIndexChanged);
			// 
			// buttonAddStock
			// 
			this.buttonAddStock.Location = new System.Drawing.Point(192, 393);
			this.buttonAddStock.Size = new System.Drawing.Size(46, 23);
			this.buttonAddStock.Text = "추가";
			this.buttonAddStock.Name = "buttonAddStock";
			this.buttonAddStock.TabIndex = 53;
			this.buttonAddStock.Click += new System.EventHandler(this.buttonAddStock_Click);
			this.buttonAddStock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonAddStock_KeyUp);
			// 
			// checkBoxCreateStockOutput
			// 
			this.checkBoxCreateStockOutput.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxCreateStockOutput.Location = new System.Drawing.Point(10, 420);
			this.checkBoxCreateStockOutput.Size = new System.Drawing.Size(114, 20);
			this.checkBoxCreateStockOutput.Text = "재고 출고 생성";
			this.checkBoxCreateStockOutput.Name = "checkBoxCreateStockOutput";
			this.checkBoxCreateStockOutput.TabIndex = 54;
			this.checkBoxCreateStockOutput.CheckedChanged += new System.EventHandler(this.checkBoxCreateStockOutput_CheckedChanged);
			this.checkBoxCreateStockOutput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxCreateStockOutput_KeyUp);
			// 
			// checkBoxCreateStockInput
			// 
			this.checkBoxCreateStockInput.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxCreateStockInput.Location = new System.Drawing.Point(122, 420);
			this.checkBoxCreateStockInput.Size = new System.Drawing.Size(118, 20);
			this.checkBoxCreateStockInput.Text = "재고 입고 생성";
			this.checkBoxCreateStockInput.Name = "checkBoxCreateStockInput";
			this.checkBoxCreateStockInput.TabIndex = 55;
			this.checkBoxCreateStockInput.CheckedChanged += new System.EventHandler(this.checkBoxCreateStockInput_CheckedChanged);
			this.checkBoxCreateStockInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxCreateStockInput_KeyUp);
			// 
			// checkBoxAutoVat
			// 
			this.checkBoxAutoVat.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAutoVat.Location = new System.Drawing.Point(10, 450);
			this.checkBoxAutoVat.Size = new System.Drawing.Size(230, 20);
			this.checkBoxAutoVat.Text = "부가세 자동 계산";
			this.checkBoxAutoVat.Name = "checkBoxAutoVat";
			this.checkBoxAutoVat.TabIndex = 56;
			this.checkBoxAutoVat.CheckedChanged += new System.EventHandler(this.checkBoxCalculVAT_CheckedChanged);
			this.checkBoxAutoVat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxAutoVat_KeyUp);
			// 
			// checkBoxCalculTotal
			// 
			this.checkBoxCalculTotal.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxCalculTotal.Location = new System.Drawing.Point(10, 472);
			this.checkBoxCalculTotal.Size = new System.Drawing.Size(230, 20);
			this.checkBoxCalculTotal.Text = "합계 자동 계산";
			this.checkBoxCalculTotal.Name = "checkBoxCalculTotal";
			this.checkBoxCalculTotal.TabIndex = 57;
			this.checkBoxCalculTotal.CheckedChanged += new System.EventHandler(this.checkBoxCalculTotal_CheckedChanged);
			this.checkBoxCalculTotal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxCalculTotal_KeyUp);
			// 
			// checkBoxCalculVat
			// 
			this.checkBoxCalculVat.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxCalculVat.Location = new System.Drawing.Point(10, 494);
			this.checkBoxCalculVat.Size = new System.Drawing.Size(230, 20);
			this.checkBoxCalculVat.Text = "수량 x 단가로 부가세 포함 계산";
			this.checkBoxCalculVat.Name = "checkBoxCalculVat";
			this.checkBoxCalculVat.TabIndex = 58;
			this.checkBoxCalculVat.CheckedChanged += new System.EventHandler(this.checkBoxCalculVat_CheckedChanged);
			// 
			// checkBoxShowNoteMemoByClient
			// 
			this.checkBoxShowNoteMemoByClient.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowNoteMemoByClient.Location = new System.Drawing.Point(10, 516);
			this.checkBoxShowNoteMemoByClient.Size = new System.Drawing.Size(230, 20);
			this.checkBoxShowNoteMemoByClient.Text = "거래처별 이전 거래 내용 보기";
			this.checkBoxShowNoteMemoByClient.Name = "checkBoxShowNoteMemoByClient";
			this.checkBoxShowNoteMemoByClient.TabIndex = 59;
			this.checkBoxShowNoteMemoByClient.CheckedChanged += new System.EventHandler(this.checkBoxShowNoteMemoByClient_CheckedChanged);
			this.checkBoxShowNoteMemoByClient.Enter += new System.EventHandler(this.checkBoxShowNoteMemoByClient_Enter);
			this.checkBoxShowNoteMemoByClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxShowNoteMemoByClient_KeyUp);
			// 
			// checkBoxCheckClientByCode
			// 
			this.checkBoxCheckClientByCode.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxCheckClientByCode.Location = new System.Drawing.Point(10, 538);
			this.checkBoxCheckClientByCode.Size = new System.Drawing.Size(230, 20);
			this.checkBoxCheckClientByCode.Text = "계정별 거래처만 보기";
			this.checkBoxCheckClientByCode.Name = "checkBoxCheckClientByCode";
			this.checkBoxCheckClientByCode.TabIndex = 60;
			this.checkBoxCheckClientByCode.CheckedChanged += new System.EventHandler(this.checkBoxCheckClientByCode_CheckedChanged);
			this.checkBoxCheckClientByCode.Enter += new System.EventHandler(this.checkBoxCheckClientByCode_Enter);
			this.checkBoxCheckClientByCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxCheckClientByCode_KeyUp);
			// 
			// checkBoxExpandReceiptMenu
			// 
			this.checkBoxExpandReceiptMenu.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxExpandReceiptMenu.Location = new System.Drawing.Point(10, 560);
			this.checkBoxExpandReceiptMenu.Size = new System.Drawing.Size(230, 20);
			this.checkBoxExpandReceiptMenu.Text = "증빙서 세부 내역 입력";
			this.checkBoxExpandReceiptMenu.Name = "checkBoxExpandReceiptMenu";
			this.checkBoxExpandReceiptMenu.TabIndex = 61;
			this.checkBoxExpandReceiptMenu.CheckedChanged += new System.EventHandler(this.checkBoxExpandReceiptMenu_CheckedChanged);
			// 
			// labelAddDetail
			// 
			this.labelAddDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAddDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelAddDetail.Location = new System.Drawing.Point(250, 8);
			this.labelAddDetail.Size = new System.Drawing.Size(76, 20);
			this.labelAddDetail.Text = "줄 추가";
			this.labelAddDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAddDetail.Name = "labelAddDetail";
			this.labelAddDetail.TabIndex = 62;
			this.labelAddDetail.Click += new System.EventHandler(this.labelAddDetail_Click);
			// 
			// labelDeleteDetail
			// 
			this.labelDeleteDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDeleteDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDeleteDetail.Location = new System.Drawing.Point(330, 8);
			this.labelDeleteDetail.Size = new System.Drawing.Size(76, 20);
			this.labelDeleteDetail.Text = "줄 삭제";
			this.labelDeleteDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDeleteDetail.Name = "labelDeleteDetail";
			this.labelDeleteDetail.TabIndex = 63;
			this.labelDeleteDetail.Click += new System.EventHandler(this.labelDeleteDetail_Click);
			// 
			// dw_stock_mini
			// 
			this.dw_stock_mini.Location = new System.Drawing.Point(268, 60);
			this.dw_stock_mini.Size = new System.Drawing.Size(220, 200);
			this.dw_stock_mini.Visible = false;
			this.dw_stock_mini.Name = "dw_stock_mini";
			this.dw_stock_mini.TabIndex = 64;
			this.dw_stock_mini.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_stock_mini_MouseDown);
			this.dw_stock_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_stock_mini_MouseUp);
			// 
			// dw_detail
			// 
			this.dw_detail.Location = new System.Drawing.Point(250, 34);
			this.dw_detail.Size = new System.Drawing.Size(425, 600);
			this.dw_detail.Visible = false;
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.TabIndex = 65;
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_detail_DataWindowKeyDown);
			this.dw_detail.DoubleClick += new System.EventHandler(this.dw_detail_DoubleClick);
			this.dw_detail.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_detail_EditChanged);
			this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
			this.dw_detail.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail_ItemFocusChanged);
			this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(211)))));
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Size = new System.Drawing.Size(246, 638);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabIndex = 66;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// labelClosePanelCode
			// 
			this.labelClosePanelCode.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClosePanelCode.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelClosePanelCode.Size = new System.Drawing.Size(330, 20);
			this.labelClosePanelCode.Text = "닫기";
			this.labelClosePanelCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelClosePanelCode.Name = "labelClosePanelCode";
			this.labelClosePanelCode.TabIndex = 67;
			this.labelClosePanelCode.Click += new System.EventHandler(this.labelClosePanelCode_Click);
			// 
			// dw_code
			// 
			this.dw_code.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_code.Size = new System.Drawing.Size(330, 280);
			this.dw_code.Name = "dw_code";
			this.dw_code.TabIndex = 68;
			this.dw_code.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_code_DataWindowKeyDown);
			this.dw_code.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_code_MouseUp);
			// 
			// label18
			// 
			this.label18.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label18.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label18.Size = new System.Drawing.Size(600, 20);
			this.label18.Text = "닫기";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label18.Name = "label18";
			this.label18.TabIndex = 69;
			this.label18.Click += new System.EventHandler(this.label18_Click);
			// 
			// dw_client
			// 
			this.dw_client.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_client.Size = new System.Drawing.Size(600, 280);
			this.dw_client.Name = "dw_client";
			this.dw_client.TabIndex = 70;
			this.dw_client.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_DataWindowKeyDown);
			this.dw_client.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_MouseUp);
			// 
			// label19
			// 
			this.label19.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label19.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label19.Size = new System.Drawing.Size(330, 20);
			this.label19.Text = "닫기";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label19.Name = "label19";
			this.label19.TabIndex = 71;
			this.label19.Click += new System.EventHandler(this.label19_Click);
			// 
			// dw_notememo_mini
			// 
			this.dw_notememo_mini.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_notememo_mini.Size = new System.Drawing.Size(330, 280);
			this.dw_notememo_mini.Name = "dw_notememo_mini";
			this.dw_notememo_mini.TabIndex = 72;
			this.dw_notememo_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_notememo_mini_DataWindowKeyDown);
			this.dw_notememo_mini.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_notememo_mini_KeyDown);
			this.dw_notememo_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_notememo_mini_MouseUp);
			// 
			// monthCalendarDate
			// 
			this.monthCalendarDate.MaxSelectionCount = 1;
			this.monthCalendarDate.Location = new System.Drawing.Point(250, 62);
			this.monthCalendarDate.Visible = false;
			this.monthCalendarDate.Name = "monthCalendarDate";
			this.monthCalendarDate.TabIndex = 73;
			this.monthCalendarDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendarDate_DateSelected);
			this.monthCalendarDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.monthCalendarDate_KeyUp);
			// 
			// panel_code
			// 
			this.panel_code.Controls.Add(this.labelClosePanelCode);
			this.panel_code.Controls.Add(this.dw_code);
			this.panel_code.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_code.Location = new System.Drawing.Point(250, 62);
			this.panel_code.Size = new System.Drawing.Size(330, 300);
			this.panel_code.Visible = false;
			this.panel_code.Name = "panel_code";
			this.panel_code.TabIndex = 74;
			// 
			// panel_client
			// 
			this.panel_client.Controls.Add(this.label18);
			this.panel_client.Controls.Add(this.dw_client);
			this.panel_client.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_client.Location = new System.Drawing.Point(250, 62);
			this.panel_client.Size = new System.Drawing.Size(600, 300);
			this.panel_client.Visible = false;
			this.panel_client.Name = "panel_client";
			this.panel_client.TabIndex = 75;
			// 
			// panel_notememo_mini
			// 
			this.panel_notememo_mini.Controls.Add(this.label19);
			this.panel_notememo_mini.Controls.Add(this.dw_notememo_mini);
			this.panel_notememo_mini.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_notememo_mini.Location = new System.Drawing.Point(250, 62);
			this.panel_notememo_mini.Size = new System.Drawing.Size(330, 300);
			this.panel_notememo_mini.Visible = false;
			this.panel_notememo_mini.Name = "panel_notememo_mini";
			this.panel_notememo_mini.TabIndex = 76;
			// 
			// dw_list
			// 
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Location = new System.Drawing.Point(246, 62);
			this.dw_list.Size = new System.Drawing.Size(778, 638);
			this.dw_list.Name = "dw_list";
			this.dw_list.TabIndex = 77;
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.textBoxDate);
			this.panel1.Controls.Add(this.buttonSetDate);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.textBoxCode);
			this.panel1.Controls.Add(this.buttonAddCode);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.textBoxClient);
			this.panel1.Controls.Add(this.buttonAddClient);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.textBoxClientMemo);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.textBoxNoteMemo);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.textBoxNoteAmount);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.textBoxNoteEach);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.textBoxMoney);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.textBoxPureMoney);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.textBoxVat);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.textBoxNotPaidMoney);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Controls.Add(this.comboBoxReceipt);
			this.panel1.Controls.Add(this.radioButtonCreateReceiptYes);
			this.panel1.Controls.Add(this.radioButtonCreateReceiptNo);
			this.panel1.Controls.Add(this.checkBoxCardVat);
			this.panel1.Controls.Add(this.label16);
			this.panel1.Controls.Add(this.comboBoxProject);
			this.panel1.Controls.Add(this.comboBoxProjectNo);
			this.panel1.Controls.Add(this.buttonAddProject);
			this.panel1.Controls.Add(this.label17);
			this.panel1.Controls.Add(this.comboBoxStock);
			this.panel1.Controls.Add(this.buttonAddStock);
			this.panel1.Controls.Add(this.checkBoxCreateStockOutput);
			this.panel1.Controls.Add(this.checkBoxCreateStockInput);
			this.panel1.Controls.Add(this.checkBoxAutoVat);
			this.panel1.Controls.Add(this.checkBoxCalculTotal);
			this.panel1.Controls.Add(this.checkBoxCalculVat);
			this.panel1.Controls.Add(this.checkBoxShowNoteMemoByClient);
			this.panel1.Controls.Add(this.checkBoxCheckClientByCode);
			this.panel1.Controls.Add(this.checkBoxExpandReceiptMenu);
			this.panel1.Controls.Add(this.labelAddDetail);
			this.panel1.Controls.Add(this.labelDeleteDetail);
			this.panel1.Controls.Add(this.dw_stock_mini);
			this.panel1.Controls.Add(this.dw_detail);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(211)))));
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 62);
			this.panel1.Size = new System.Drawing.Size(246, 638);
			this.panel1.Name = "panel1";
			this.panel1.TabIndex = 78;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.comboBoxMonth);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.comboBoxType);
			this.panel2.Controls.Add(this.comboBoxCode);
			this.panel2.Controls.Add(this.textBoxData);
			this.panel2.Controls.Add(this.labelSearchSort);
			this.panel2.Controls.Add(this.labelResetSearch);
			this.panel2.Controls.Add(this.checkBoxSortDesc);
			this.panel2.Controls.Add(this.checkBoxSelectAll);
			this.panel2.Controls.Add(this.labelFromExcel);
			this.panel2.Controls.Add(this.labelCopy);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Size = new System.Drawing.Size(1024, 62);
			this.panel2.Name = "panel2";
			this.panel2.TabIndex = 79;
			// 
			// FormInputNote
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.Controls.Add(this.monthCalendarDate);
			this.Controls.Add(this.panel_code);
			this.Controls.Add(this.panel_client);
			this.Controls.Add(this.panel_notememo_mini);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.KeyPreview = true;
			this.Name = "FormInputNote";
			this.ShowInTaskbar = false;
			this.Text = "전표 입력";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormInputNote_Load);
			this.Activated += new System.EventHandler(this.FormInputNote_Activated);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormInputNote_KeyUp);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel_code.ResumeLayout(false);
			this.panel_client.ResumeLayout(false);
			this.panel_notememo_mini.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 증빙서 세부 내역을 저장한 뒤 그 거래의 거래 명세서 (tradeAndEstimate.dtz) 를 저장한다 :
		/// 거래 번호 (noteNo) 로 연결된 명세서가 없으면 새로 만들고, 있으면 금액을 고치고 세부 내역을 새로 쓴다.
		/// </summary>
		private void saveTrade(int ai_noteNo)
		{
			string ls_sql = "";
			string[] ls_company = { " ", " ", " ", " " };			// cm_owner, cm_address, cm_uptae, cm_jongmok
			string[] ls_client = { " ", " ", " ", " ", " " };		// cp_register, cp_owner, cp_address, cp_uptae, cp_jongmok
			double ld_total = 0;
			int li_notPaid = 0;
			int li_ts_no = 0;

			for(int li_j = 1; li_j < dw_detail.RowCount + 1; li_j++)
			{
				ld_total += dw_detail.GetItemDouble(li_j, "dpay") + dw_detail.GetItemDouble(li_j, "dvat");
			}
			try
			{
				li_notPaid = Convert.ToInt32(textBoxNotPaidMoney.Text.Replace(",", "").Trim());
			}
			catch(Exception) { li_notPaid = 0; }

			// 공급자 (회사) 와 공급받는자 (거래처)
			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(" select cm_owner, cm_address, cm_uptae, cm_jongmok from companyInformation ", oleDbConnection1);
			OleDbDataReader dr1 = oleDbCommand1.ExecuteReader();
			if(dr1.Read())
			{
				for(int li_i = 0; li_i < 4; li_i++) ls_company[li_i] = dr1.IsDBNull(li_i) || dr1.GetString(li_i).Trim() == "" ? " " : dr1.GetString(li_i).Trim();
			}
			dr1.Close();
			oleDbCommand1.Dispose();

			oleDbCommand1 = new OleDbCommand(" select clientSn, cRepresent, address, type1, type2 from clientTable where clientName = @clientName ", oleDbConnection1);
			oleDbCommand1.Parameters.Add("@clientName", textBoxClient.Text.Trim());
			dr1 = oleDbCommand1.ExecuteReader();
			if(dr1.Read())
			{
				for(int li_i = 0; li_i < 5; li_i++) ls_client[li_i] = dr1.GetString(li_i).Trim() == "" ? " " : dr1.GetString(li_i).Trim();
			}
			dr1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			OleDbConnection lcon_trade = new OleDbConnection();
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				lcon_trade.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Application.StartupPath + "\\tradeAndEstimate.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				lcon_trade.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\tradeAndEstimate.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			lcon_trade.Open();

			oleDbCommand1 = new OleDbCommand(" select ts_no from tradeSpecificationTable where noteNo = @noteNo ", lcon_trade);
			oleDbCommand1.Parameters.Add("@noteNo", ai_noteNo);
			object lo_ts_no = oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();

			if(lo_ts_no == null || lo_ts_no == DBNull.Value)
			{
				ls_sql = " insert into tradeSpecificationTable ";
				ls_sql += "		(ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
				ls_sql += "		 cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, totalnotreceive, receiver, t_memo, noteNo) ";
				ls_sql += " values ";
				ls_sql += "		(@ac_year, @ac_month, @ac_day, @cm_register, @cm_name, @cm_owner, @cm_address, @cm_uptae, @cm_jongmok, @cp_register, ";
				ls_sql += "		 @cp_name, @cp_owner, @cp_address, @cp_uptae, @cp_jongmok, @totalmoneykorea, @totalmoney, @totalnotreceive, @receiver, @t_memo, @noteNo) ";
				oleDbCommand1 = new OleDbCommand(ls_sql, lcon_trade);
				oleDbCommand1.Parameters.Add("@ac_year", is_date.Substring(0, 4));
				oleDbCommand1.Parameters.Add("@ac_month", is_date.Substring(4, 2));
				oleDbCommand1.Parameters.Add("@ac_day", is_date.Substring(6, 2));
				oleDbCommand1.Parameters.Add("@cm_register", millionaireMain.is_register.Trim() == "" ? " " : millionaireMain.is_register);
				oleDbCommand1.Parameters.Add("@cm_name", millionaireMain.is_name.Trim() == "" ? " " : millionaireMain.is_name);
				oleDbCommand1.Parameters.Add("@cm_owner", ls_company[0]);
				oleDbCommand1.Parameters.Add("@cm_address", ls_company[1]);
				oleDbCommand1.Parameters.Add("@cm_uptae", ls_company[2]);
				oleDbCommand1.Parameters.Add("@cm_jongmok", ls_company[3]);
				oleDbCommand1.Parameters.Add("@cp_register", ls_client[0]);
				oleDbCommand1.Parameters.Add("@cp_name", textBoxClient.Text.Trim() == "" ? " " : textBoxClient.Text.Trim());
				oleDbCommand1.Parameters.Add("@cp_owner", ls_client[1]);
				oleDbCommand1.Parameters.Add("@cp_address", ls_client[2]);
				oleDbCommand1.Parameters.Add("@cp_uptae", ls_client[3]);
				oleDbCommand1.Parameters.Add("@cp_jongmok", ls_client[4]);
				oleDbCommand1.Parameters.Add("@totalmoneykorea", " ");
				oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(ld_total));
				oleDbCommand1.Parameters.Add("@totalnotreceive", li_notPaid);
				oleDbCommand1.Parameters.Add("@receiver", " ");
				oleDbCommand1.Parameters.Add("@t_memo", textBoxNoteMemo.Text.Trim() == "" ? " " : textBoxNoteMemo.Text.Trim());
				oleDbCommand1.Parameters.Add("@noteNo", ai_noteNo);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				oleDbCommand1 = new OleDbCommand(" select max(ts_no) from tradeSpecificationTable ", lcon_trade);
				li_ts_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				oleDbCommand1.Dispose();
			}
			else
			{
				li_ts_no = Convert.ToInt32(lo_ts_no.ToString());

				ls_sql = " update tradeSpecificationTable ";
				ls_sql += "	set ";
				ls_sql += "		ac_year = @ac_year, ac_month = @ac_month, ac_day = @ac_day, cp_name = @cp_name, totalmoney = @totalmoney, totalnotreceive = @totalnotreceive ";
				ls_sql += " where ";
				ls_sql += "		ts_no = @ts_no ";
				oleDbCommand1 = new OleDbCommand(ls_sql, lcon_trade);
				oleDbCommand1.Parameters.Add("@ac_year", is_date.Substring(0, 4));
				oleDbCommand1.Parameters.Add("@ac_month", is_date.Substring(4, 2));
				oleDbCommand1.Parameters.Add("@ac_day", is_date.Substring(6, 2));
				oleDbCommand1.Parameters.Add("@cp_name", textBoxClient.Text.Trim() == "" ? " " : textBoxClient.Text.Trim());
				oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(ld_total));
				oleDbCommand1.Parameters.Add("@totalnotreceive", li_notPaid);
				oleDbCommand1.Parameters.Add("@ts_no", li_ts_no);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				oleDbCommand1 = new OleDbCommand(" delete from detailTradeSpecificationTable where ts_no = @ts_no ", lcon_trade);
				oleDbCommand1.Parameters.Add("@ts_no", li_ts_no);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}

			// 세부 내역 : 증빙서 세부 내역과 같은 줄들
			for(int li_j = 1; li_j < dw_detail.RowCount + 1; li_j++)
			{
				ls_sql = " insert into detailTradeSpecificationTable ";
				ls_sql += "		(ts_no, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, ac_memo) ";
				ls_sql += " values ";
				ls_sql += "		(@ts_no, @ac_month, @ac_day, @ac_stock, @ac_size, @ac_amount, @ac_each, @ac_pay, @ac_vat, @ac_memo) ";
				oleDbCommand1 = new OleDbCommand(ls_sql, lcon_trade);
				oleDbCommand1.Parameters.Add("@ts_no", li_ts_no);
				oleDbCommand1.Parameters.Add("@ac_month", is_date.Substring(4, 2));
				oleDbCommand1.Parameters.Add("@ac_day", is_date.Substring(6, 2));
				oleDbCommand1.Parameters.Add("@ac_stock", dw_detail.GetItemString(li_j, "dstock").Trim());
				oleDbCommand1.Parameters.Add("@ac_size", dw_detail.GetItemString(li_j, "dsize").Trim() == "" ? " " : dw_detail.GetItemString(li_j, "dsize").Trim());
				oleDbCommand1.Parameters.Add("@ac_amount", dw_detail.GetItemDouble(li_j, "damount"));
				oleDbCommand1.Parameters.Add("@ac_each", dw_detail.GetItemDouble(li_j, "deach"));
				oleDbCommand1.Parameters.Add("@ac_pay", dw_detail.GetItemDouble(li_j, "dpay"));
				oleDbCommand1.Parameters.Add("@ac_vat", dw_detail.GetItemDouble(li_j, "dvat"));
				oleDbCommand1.Parameters.Add("@ac_memo", " ");
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			lcon_trade.Close();
		}
	}
}
