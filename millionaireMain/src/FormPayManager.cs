/*
 * Shows and edits a payroll register in the Sybase DataWindow grid dw_list, filled from payTable
 * joined to employeeTable over a Jet OLE DB connection and filtered by pay period, employee name,
 * register title and retirement date. Edits mark each row's row_status ("I" for new rows, "U" for
 * changed ones), and saveData turns those marks into insert or update statements before readData
 * reloads the grid. While checkBoxAuto is checked and visible, editing pay columns
 * (dw_list_ItemChanged) or picking an employee from the dw_employee_list popup recomputes the
 * deduction columns from rates and a tax lookup table in a second database, chosen by the
 * pay-period start date. Excel export and the print button copy or share the grid into off-screen
 * DataWindows and refuse to run while any row is not "N". The flags ib_load and ib_retrieve make
 * event handlers return early while the constructor sets dates and while readData refills the
 * grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Text;
using ExcelApp = Microsoft.Office.Interop.Excel;  // 엑셀 연동
using System.Data;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// 급여 대장 화면입니다.
	/// </summary>
	public class FormPayManager : System.Windows.Forms.Form
	{
		
		#region Control Declaraction
		/// <summary>
		/// True while the constructor assigns the date pickers, so their ValueChanged handlers
		/// return before comboBoxList has any items to read.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Editable grid of pay rows; every row carries a row_status cell that save, export, print
		/// and copy inspect before they act.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Main database connection; each method opens it when it is closed and closes it again
		/// after its own queries.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Shared command field: every query replaces it with a new OleDbCommand and disposes it
		/// once the reader or scalar result has been used.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set while rows are being loaded; RowFocusChanging and ItemFocusChanged return at once
		/// while it is true, so the reload does not move the selection highlight.
		/// </summary>
		private bool ib_retrieve;
		private bool ib_detailRetrieve;
		/// <summary>
		/// Created in the constructor and never added to Controls; it holds a header row plus one
		/// string row per grid row for SaveAs.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		/// <summary>
		/// Off-screen print layout that shares dw_list's rows at print time and gets the same
		/// column header texts from loadPayTitle.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label labelSave;
		/// <summary>
		/// Connection to the tax database; its ConnectionString is rebuilt before every deduction
		/// recalculation according to the pay-period start month.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		/// <summary>
		/// Deductions are recomputed only while this box is both checked and visible; comboBoxList
		/// hides it for every register other than "기본 급여 대장".
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxAuto;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxList;
		/// <summary>
		/// When unchecked, readData and the employee popup keep only employees whose e_out is blank
		/// or later than the period start day.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxCheckRetire;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelCopyPayManager;
		/// <summary>
		/// Filled in the constructor with the years 2005 to 2100 in order, so
		/// labelCopyPayManager_Click recovers the year as SelectedIndex + 2005.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxCopyYear;
		/// <summary>
		/// Twelve fixed items in month order, so SelectedIndex + 1 is the month number.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxCopyMonth;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Hidden in the designer; its handler only calls sortList, which does not read the chosen
		/// item.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxSort;
		/// <summary>
		/// Hidden employee picker that dw_list_MouseDown positions and shows when the e_no cell is
		/// clicked.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_employee_list;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Variable Declaraction
		/// <summary>
		/// Last mouse location seen over dw_list; dw_list_MouseMove compares against it to ignore
		/// move events that report no change.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = Cursor.Position;
		/// <summary>
		/// Column sorted first by sortList; a header double-click replaces it with that header's
		/// name minus its _ttN suffix.
		/// </summary>
		private string is_sort = "p_code";
		/// <summary>
		/// Sort direction, "a" or "d", appended after is_sort; every header double-click flips it,
		/// even when a different column is chosen.
		/// </summary>
		private string is_sortType = "a";
		/// <summary>
		/// The layout's compute_1 (지급합계): p_base, both tax-free amounts and p_plus1 to p_plus5, as
		/// labelExcelDetail_Click totals them. The layout is not here, so Evaluate is given the sum itself.
		/// </summary>
		private string is_computePay = "if(isnull(p_base),0,p_base) + if(isnull(p_taxfree1),0,p_taxfree1) + if(isnull(p_taxfree2),0,p_taxfree2) + if(isnull(p_plus1),0,p_plus1) + if(isnull(p_plus2),0,p_plus2) + if(isnull(p_plus3),0,p_plus3) + if(isnull(p_plus4),0,p_plus4) + if(isnull(p_plus5),0,p_plus5)";
		#endregion

		/// <summary>
		/// Sets up connections and DataWindow layouts, then defaults the pay period to the first of
		/// the current month through today.
		/// </summary>
		public FormPayManager()
		{
			InitializeComponent();

			string appPath;
			appPath= Application.StartupPath;

			// "기본 폴더" selects the application's startup folder; any other value of is_dbFolder is
			// used as the folder holding Millionaire.dtz.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + appPath + "\\Millionaire.dtz\";" + "User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" + "User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Library path and layout are set again here from the startup folder, replacing the
			// fixed path written by InitializeComponent.
			dw_list.LibraryList = appPath + @"\millionaire.pbl";
			dw_list.DataWindowObject = "dw_pay_manager";

			// dw_print and dw_excel are built here rather than in InitializeComponent; they only
			// serve as data buffers for printing and export.
			dw_print = new Sybase.DataWindow.DataWindowControl();

			dw_print.LibraryList = appPath + @"\millionaire.pbl";
			dw_print.DataWindowObject = "dw_pay_manager_print";

			dw_excel = new Sybase.DataWindow.DataWindowControl();

			dw_excel.LibraryList = appPath + @"\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_pay_manager_excel";

			// Redraw is turned on for all three windows; readData later turns dw_list's redraw off
			// during loading and back on afterwards.
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

			ib_retrieve = true;

			ib_load = true;

			// Assigning Value raises ValueChanged; ib_load, set just above, makes those handlers
			// return, since readData would otherwise call SelectedItem.ToString() on an empty
			// comboBoxList.
			this.dateTimePickerFrom.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
			this.dateTimePickerTo.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
			
			ib_load = false;
			
			// Adds 96 entries, "2005 년" through "2100 년"; the copy handler depends on the first
			// entry being 2005.
			for ( int i = 2005 ; i < 2101 ; i++ )
			{
				this.comboBoxCopyYear.Items.Add( (i.ToString() + " 년") );
			}

			ib_retrieve = false;
		}
		#region Window Control Dispose
		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPayManager));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxSort = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxCopyMonth = new System.Windows.Forms.ComboBox();
			this.comboBoxCopyYear = new System.Windows.Forms.ComboBox();
			this.labelCopyPayManager = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.checkBoxCheckRetire = new System.Windows.Forms.CheckBox();
			this.comboBoxList = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxAuto = new System.Windows.Forms.CheckBox();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelSearch = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dw_employee_list = new Sybase.DataWindow.DataWindowControl();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_pay_manager";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 82);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(1008, 480);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.comboBoxSort);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.comboBoxCopyMonth);
			this.panel2.Controls.Add(this.comboBoxCopyYear);
			this.panel2.Controls.Add(this.labelCopyPayManager);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.checkBoxCheckRetire);
			this.panel2.Controls.Add(this.comboBoxList);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.checkBoxAuto);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelSearch);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.textBoxSearch);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1008, 82);
			this.panel2.TabIndex = 134;
			// 
			// comboBoxSort
			// 
			this.comboBoxSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSort.Items.AddRange(new object[] {
															  "사원번호순 정렬",
															  "직책코드순 정렬",
															  "이름순 정렬"});
			this.comboBoxSort.Location = new System.Drawing.Point(470, 70);
			this.comboBoxSort.Name = "comboBoxSort";
			this.comboBoxSort.Size = new System.Drawing.Size(117, 20);
			this.comboBoxSort.TabIndex = 161;
			this.comboBoxSort.Visible = false;
			this.comboBoxSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxSort_SelectedIndexChanged_1);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(710, 60);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(183, 11);
			this.label7.TabIndex = 160;
			this.label7.Text = "정렬 : 컬럼의 제목을 더블 클릭";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(40, 61);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(42, 12);
			this.label6.TabIndex = 159;
			this.label6.Text = "설정 :";
			// 
			// comboBoxCopyMonth
			// 
			this.comboBoxCopyMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCopyMonth.Items.AddRange(new object[] {
																   "1 월로",
																   "2 월로",
																   "3 월로",
																   "4 월로",
																   "5 월로",
																   "6 월로",
																   "7 월로",
																   "8 월로",
																   "9 월로",
																   "10 월로",
																   "11 월로",
																   "12 월로"});
			this.comboBoxCopyMonth.Location = new System.Drawing.Point(412, 34);
			this.comboBoxCopyMonth.Name = "comboBoxCopyMonth";
			this.comboBoxCopyMonth.Size = new System.Drawing.Size(63, 20);
			this.comboBoxCopyMonth.TabIndex = 158;
			// 
			// comboBoxCopyYear
			// 
			this.comboBoxCopyYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCopyYear.Location = new System.Drawing.Point(348, 34);
			this.comboBoxCopyYear.Name = "comboBoxCopyYear";
			this.comboBoxCopyYear.Size = new System.Drawing.Size(63, 20);
			this.comboBoxCopyYear.TabIndex = 157;
			// 
			// labelCopyPayManager
			// 
			this.labelCopyPayManager.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCopyPayManager.Image = ((System.Drawing.Image)(resources.GetObject("labelCopyPayManager.Image")));
			this.labelCopyPayManager.Location = new System.Drawing.Point(476, 33);
			this.labelCopyPayManager.Name = "labelCopyPayManager";
			this.labelCopyPayManager.Size = new System.Drawing.Size(51, 20);
			this.labelCopyPayManager.TabIndex = 156;
			this.labelCopyPayManager.Text = "복사";
			this.labelCopyPayManager.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCopyPayManager.Click += new System.EventHandler(this.labelCopyPayManager_Click);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(251, 38);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 11);
			this.label5.TabIndex = 154;
			this.label5.Text = "급여 대장 복사 :";
			// 
			// checkBoxCheckRetire
			// 
			this.checkBoxCheckRetire.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxCheckRetire.Checked = true;
			this.checkBoxCheckRetire.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCheckRetire.ForeColor = System.Drawing.Color.Black;
			this.checkBoxCheckRetire.Location = new System.Drawing.Point(210, 58);
			this.checkBoxCheckRetire.Name = "checkBoxCheckRetire";
			this.checkBoxCheckRetire.Size = new System.Drawing.Size(367, 20);
			this.checkBoxCheckRetire.TabIndex = 153;
			this.checkBoxCheckRetire.Text = "[급여 기간] 시작일 이후의 퇴직자도 종사자 목록에 출력하기";
			this.checkBoxCheckRetire.UseVisualStyleBackColor = false;
			this.checkBoxCheckRetire.CheckedChanged += new System.EventHandler(this.checkBoxCheckRetire_CheckedChanged);
			// 
			// comboBoxList
			// 
			this.comboBoxList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxList.Location = new System.Drawing.Point(348, 11);
			this.comboBoxList.Name = "comboBoxList";
			this.comboBoxList.Size = new System.Drawing.Size(181, 20);
			this.comboBoxList.TabIndex = 152;
			this.comboBoxList.SelectedIndexChanged += new System.EventHandler(this.comboBoxList_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(251, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(105, 11);
			this.label3.TabIndex = 151;
			this.label3.Text = "급여 대장 구분 :";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(83, 10);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(66, 21);
			this.dateTimePickerFrom.TabIndex = 132;
			this.dateTimePickerFrom.Value = new System.DateTime(2007, 11, 19, 0, 0, 0, 0);
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(12, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 11);
			this.label2.TabIndex = 150;
			this.label2.Text = "급여 기간 :";
			// 
			// checkBoxAuto
			// 
			this.checkBoxAuto.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAuto.Checked = true;
			this.checkBoxAuto.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAuto.ForeColor = System.Drawing.Color.Black;
			this.checkBoxAuto.Location = new System.Drawing.Point(82, 58);
			this.checkBoxAuto.Name = "checkBoxAuto";
			this.checkBoxAuto.Size = new System.Drawing.Size(118, 20);
			this.checkBoxAuto.TabIndex = 149;
			this.checkBoxAuto.Text = "공제액 자동 계산";
			this.checkBoxAuto.UseVisualStyleBackColor = false;
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(787, 33);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 148;
			this.labelDelete.Text = "삭제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(710, 33);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 147;
			this.labelAdd.Text = "급여 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(28, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 12);
			this.label1.TabIndex = 145;
			this.label1.Text = "사원명 :";
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(864, 33);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 144;
			this.labelSave.Text = "저   장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(181, 34);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(51, 20);
			this.labelSearch.TabIndex = 142;
			this.labelSearch.Text = "검 색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerTo.Location = new System.Drawing.Point(168, 10);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(66, 21);
			this.dateTimePickerTo.TabIndex = 134;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(151, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 13);
			this.label4.TabIndex = 133;
			this.label4.Text = "~";
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(710, 11);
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
			this.labelPrint.Location = new System.Drawing.Point(787, 11);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 139;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click_1);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(83, 33);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(93, 21);
			this.textBoxSearch.TabIndex = 141;
			this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_employee_list);
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 562);
			this.panel1.TabIndex = 135;
			// 
			// dw_employee_list
			// 
			this.dw_employee_list.DataWindowObject = "dw_employee_list_mini";
			this.dw_employee_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_employee_list.Icon")));
			this.dw_employee_list.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_employee_list.Location = new System.Drawing.Point(131, 179);
			this.dw_employee_list.Name = "dw_employee_list";
			this.dw_employee_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_employee_list.Size = new System.Drawing.Size(694, 367);
			this.dw_employee_list.TabIndex = 135;
			this.dw_employee_list.Text = "dataWindowControl1";
			this.dw_employee_list.Visible = false;
			this.dw_employee_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_employee_list_MouseDown);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_급여대장";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormPayManager
			// 
			this.ClientSize = new System.Drawing.Size(1008, 562);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPayManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "급여 대장";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.StyleChanged += new System.EventHandler(this.FormPayManager_StyleChanged);
			this.Deactivate += new System.EventHandler(this.FormPayManager_Deactivate);
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormPayManager_Activated);
			this.Leave += new System.EventHandler(this.FormPayManager_Leave);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPayManager_Closing);
			this.Resize += new System.EventHandler(this.FormPayManager_Resize);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 자료 조회 및 처리에 관련된 부분입니다.

		#region readData()
		/// <summary>
		/// Rebuilds the grid: formats the period bounds, runs the filtered join, appends one grid
		/// row per record, then fetches each employee's e_sn to fill e_age and finally sorts and
		/// selects a row.
		/// </summary>
		private void readData()
		{
			string SQL = "";
			int currentRow = 0;
			
			string l_strfromdate, l_strtodate, l_strYYYYMM, l_strYYYYMMDD;
			
			// Start and end become six-character YYYYMM strings; a month below 10 gets a leading
			// zero, so month 3 gives "03".
			l_strfromdate = this.dateTimePickerFrom.Value.Year.ToString();
		
			if(this.dateTimePickerFrom.Value.Month<10)
			{
				l_strfromdate = l_strfromdate+"0"+this.dateTimePickerFrom.Value.Month;
			}
			else
			{
				l_strfromdate = l_strfromdate+this.dateTimePickerFrom.Value.Month;
			}

			l_strtodate = this.dateTimePickerTo.Value.Year.ToString();
		
			if(this.dateTimePickerTo.Value.Month<10)
			{
				l_strtodate = l_strtodate+"0"+this.dateTimePickerTo.Value.Month;
			}
			else
			{
				l_strtodate = l_strtodate+this.dateTimePickerTo.Value.Month;
			}

			// Same YYYYMM value built another way: a four-digit year plus a one-digit month is
			// five characters, which triggers the zero-padded rebuild.
			l_strYYYYMM = this.dateTimePickerFrom.Value.Year.ToString() + this.dateTimePickerFrom.Value.Month.ToString();

			if(l_strYYYYMM.Length==5)
			{
				l_strYYYYMM = this.dateTimePickerFrom.Value.Year.ToString() + "0" + this.dateTimePickerFrom.Value.Month.ToString();
			}

			// Appending the zero-padded day gives an eight-character YYYYMMDD start date, used
			// only by the retirement filter below.
			if(this.dateTimePickerFrom.Value.Day<10)
			{
				l_strYYYYMMDD = l_strYYYYMM + "0" + this.dateTimePickerFrom.Value.Day.ToString();
			}
			else
			{
				l_strYYYYMMDD = l_strYYYYMM + this.dateTimePickerFrom.Value.Day.ToString();
			}

			
			
			// Raised before Reset and InsertRow so the focus events those calls cause do not
			// change selection or text highlighting.
			this.ib_retrieve = true;

			this.dw_list.SetRedrawOff();
			this.dw_list.Reset();
			// Single quotes are stripped from the search text; the remaining text is passed as a
			// parameter wrapped in % on both sides.
			this.textBoxSearch.Text = this.textBoxSearch.Text.Replace("'","");

			// The connection may already be open if an earlier method left it so; Open is called
			// only when it is closed.
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}
			
			// Columns are read by position below, so the order of this select list must match the
			// reader indexes in the fill loop.
			SQL = " select ";
			SQL = SQL + "		p.pay_no, p.e_no, p.p_name, p.d_name, p.p_base, p.p_plus1, p.p_plus2, p.p_plus3, p.p_plus4, p.p_plus5, p.p_plus6, ";
			SQL = SQL + "		p.p_taxfree1, p.p_taxfree2, p.p_minus1, p.p_minus2, p.p_minus3, p.p_minus4, p.p_minus5, p.p_date, p.p_paydate, p.p_memo, p.protectNote, p.p_minus6, ";
			SQL = SQL + "		p.e_child, p.e_family, p.p_minus7, p.p_minus8 , e.e_code, e.e_name, e.p_no, e.taxRate";
			SQL = SQL + "	from ";
			SQL = SQL + "		payTable p, employeeTable e ";
			SQL = SQL + "	where ";
			SQL = SQL + "		p.e_no = e.e_no ";
			SQL = SQL + "		and e.e_name like @search ";

			// The "[모든 급여 대장]" entry means no register filter, so the payTitle condition and its
			// parameter are both left out.
			if(this.comboBoxList.SelectedItem.ToString()!="[모든 급여 대장]")
			{
				SQL = SQL + "		and p.payTitle = @payTitle ";
			}

			// The filter compares e_out as a string with the YYYYMMDD start date, which follows
			// date order only while e_out has the same eight-character form; blank or single-space
			// e_out means not retired.
			if(!this.checkBoxCheckRetire.Checked)
			{
				SQL = SQL + "		and (e.e_out = ' ' or e.e_out = '' or e.e_out > '"+l_strYYYYMMDD+"')";
			}

			// p_date holds YYYYMM, so both bound months are included whole and the day parts of
			// the pickers have no effect here.
			SQL = SQL + "		and p.p_date between '" + l_strfromdate + "' and '" + l_strtodate + "' ";
			
			// OleDb binds parameters by position, not name, so @search must be added before
			// @payTitle, matching the order in the SQL text.
			this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.Add("@search", "%" + this.textBoxSearch.Text.Trim() + "%");

			if(this.comboBoxList.SelectedItem.ToString()!="[모든 급여 대장]")
			{
				this.oleDbCommand1.Parameters.Add("@payTitle", this.comboBoxList.SelectedItem.ToString());
			}

			// A failure in the query or reader is shown in a message box, and readData continues
			// with whatever rows were already inserted.
			try
			{
				OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
				
				// Second reset inside the try ensures the grid starts empty even if rows were
				// added between the first reset and the query.
				this.dw_list.SetRedrawOff();
				this.dw_list.Reset();
				
				while(oleDbDataReader1.Read())
				{
					// InsertRow(0) appends at the end and returns the new row number, so after the
					// loop currentRow holds the number of the last row.
					currentRow = this.dw_list.InsertRow(0);
					try
					{
						// GetInt32 and GetString throw on DBNull or a different column type; the
						// inner catch shows the message and leaves the rest of that row's cells
						// unset while the loop continues.
						this.dw_list.SetItemDouble(currentRow,"pay_no",oleDbDataReader1.GetInt32(0));
						this.dw_list.SetItemDouble(currentRow,"e_no",oleDbDataReader1.GetInt32(1));
						this.dw_list.SetItemString(currentRow,"p_name",oleDbDataReader1.GetString(2));
						this.dw_list.SetItemString(currentRow,"d_name",oleDbDataReader1.GetString(3));
						this.dw_list.SetItemDouble(currentRow,"p_base",oleDbDataReader1.GetInt32(4));
						this.dw_list.SetItemDouble(currentRow,"p_plus1",oleDbDataReader1.GetInt32(5));
						this.dw_list.SetItemDouble(currentRow,"p_plus2",oleDbDataReader1.GetInt32(6));
						this.dw_list.SetItemDouble(currentRow,"p_plus3",oleDbDataReader1.GetInt32(7));
						this.dw_list.SetItemDouble(currentRow,"p_plus4",oleDbDataReader1.GetInt32(8));
						this.dw_list.SetItemDouble(currentRow,"p_plus5",oleDbDataReader1.GetInt32(9));
						this.dw_list.SetItemDouble(currentRow,"p_taxfree1",oleDbDataReader1.GetInt32(11));
						this.dw_list.SetItemDouble(currentRow,"p_taxfree2",oleDbDataReader1.GetInt32(12));
						this.dw_list.SetItemDouble(currentRow,"p_minus1",oleDbDataReader1.GetInt32(13));
						this.dw_list.SetItemDouble(currentRow,"p_minus2",oleDbDataReader1.GetInt32(14));
						this.dw_list.SetItemDouble(currentRow,"p_minus3",oleDbDataReader1.GetInt32(15));
						this.dw_list.SetItemDouble(currentRow,"p_minus4",oleDbDataReader1.GetInt32(16));
						this.dw_list.SetItemDouble(currentRow,"p_minus5",oleDbDataReader1.GetInt32(17));
						this.dw_list.SetItemString(currentRow,"p_date",oleDbDataReader1.GetString(18));
						this.dw_list.SetItemString(currentRow,"p_paydate",oleDbDataReader1.GetString(19));
						this.dw_list.SetItemString(currentRow,"p_memo",oleDbDataReader1.GetString(20));
						this.dw_list.SetItemString(currentRow,"protectNote",oleDbDataReader1.GetString(21));
						this.dw_list.SetItemDouble(currentRow,"p_minus6",oleDbDataReader1.GetInt32(22));
						this.dw_list.SetItemDouble(currentRow,"e_child",oleDbDataReader1.GetInt32(23));
						this.dw_list.SetItemDouble(currentRow,"e_family",oleDbDataReader1.GetInt32(24));
						this.dw_list.SetItemDouble(currentRow,"p_minus7",oleDbDataReader1.GetInt32(25));
						this.dw_list.SetItemDouble(currentRow,"p_minus8",oleDbDataReader1.GetInt32(26));
						this.dw_list.SetItemString(currentRow,"e_code",oleDbDataReader1.GetString(27));
						this.dw_list.SetItemString(currentRow,"e_name",oleDbDataReader1.GetString(28));
						// Reader index 29 is e.p_no but is stored in the grid column p_code, which
						// sortList uses as its first tie-breaker.
						this.dw_list.SetItemDouble(currentRow,"p_code",oleDbDataReader1.GetInt32(29));
						this.dw_list.SetItemDouble(currentRow,"taxRate",oleDbDataReader1.GetInt32(30));
					}
					catch(Exception error)
					{
						MessageBox.Show(error.Message);
					}
				}

				oleDbDataReader1.Close();
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message);
			}
			
			// Disposes the fill command before the per-row age queries reuse the same field.
			this.oleDbCommand1.Dispose();

			// 사원 나이 파악.
			for(int i=1;i<this.dw_list.RowCount+1;i++)
			{
				// One query per grid row looks up e_sn by e_no; these queries and conversions are
				// outside any try block, so an error here leaves readData before ib_retrieve is
				// cleared.
				SQL = " select ";
				SQL = SQL + "		e_sn ";
				SQL = SQL + "	from ";
				SQL = SQL + "		employeeTable ";
				SQL = SQL + "	where ";
				SQL = SQL + "		e_no = " + this.dw_list.GetItemDouble(i,"e_no");

				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

				string l_strSN;
				while(oleDbDataReader1.Read())
				{
					l_strSN = oleDbDataReader1.GetString(0);
					// Strings shorter than six characters leave e_age untouched; otherwise "19"
					// plus the first six characters is parsed as year, month and day, so leading
					// digits 70 give birth year 1970.
					if(l_strSN.Length >= 6)
					{
						l_strSN = "19" + l_strSN.Substring(0,6);
						int l_intYear = Convert.ToInt32(l_strSN.Substring(0, 4));
						int l_intMonth = Convert.ToInt32(l_strSN.Substring(4, 2));
						int l_intDay = Convert.ToInt32(l_strSN.Substring(6,2));
						int l_intAge = System.DateTime.Now.Year - l_intYear;

						// Age is the current year minus the birth year; at exactly 60 it becomes
						// 61 when the current month is past the birth month and 59 otherwise.
						if(l_intAge==60)
						{
							if(System.DateTime.Now.Month > l_intMonth)
							{
								this.dw_list.SetItemDouble(i,"e_age",(l_intAge+1));
							}
							else
							{
								this.dw_list.SetItemDouble(i,"e_age",(l_intAge-1));
							}
						}
						else
						{
							this.dw_list.SetItemDouble(i,"e_age",l_intAge);
						}
					}
				}

				oleDbDataReader1.Close();
				this.oleDbCommand1.Dispose();				
			}

			// The connection is closed here, after every age query has finished.
			this.oleDbConnection1.Close();

			// The flag clears before redraw so that focus events from SetRow and SelectRow below
			// are handled normally.
			this.ib_retrieve = false;
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();

			// With rows present, sorting runs first, so the selection below lands on the row
			// number last inserted, whatever record sorted into that position.
			if(this.dw_list.RowCount > 0)
			{
				sortList();

				// Row 1 is used when the remembered number exceeds the current row count.
				if(currentRow > this.dw_list.RowCount) 
				{
					currentRow = 1;
				}
				this.dw_list.SetRow(currentRow);
				this.dw_list.SelectRow(currentRow,true);
			}
		}
		#endregion

		#region dw_list_RowFocusChanging()
		/// <summary>
		/// Moves the selection highlight with focus: the old row is deselected when it lies within
		/// 1..RowCount (after a deletion it may not) and the new row is selected.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(this.ib_retrieve)	return;

			if(e.CurrentRowNumber < this.dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && this.dw_list.RowCount > 0)
			{
				this.dw_list.SelectRow(e.CurrentRowNumber,false);
			}
			
			if(e.NewRowNumber > 0 && this.dw_list.RowCount > 0)
			{
				this.dw_list.SelectRow(e.NewRowNumber,true);
			}
		}
		#endregion

		#region dw_list_RowFocusChanged()
		/// <summary>
		/// Wired to RowFocusChanged but has no body; the highlight is handled in RowFocusChanging.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			
		}
		#endregion

		#region dw_list_ItemChanged()
		/// <summary>
		/// Reacts to a committed cell edit: picks the tax database, refreshes employee data when
		/// e_no changes, marks the row updated, and recomputes deductions when a pay, family or
		/// tax-free column changes.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			string SQL = "";

			float fltMinus2 = 0, fltMinus3 = 0, fltMinus4 =0;
			int currentTaxValue = 0, l_intMinus5 = 0, l_intComputePay = 0;
			double doubleTemp = 0;
			string l_strFileName;
			int l_intYear;
			int l_intMonth;

			// The pay-period start year and month decide the tax database: from month 7 of 2015
			// onward taxTable2015.ht is used, earlier periods use taxTable.ht.
			l_intYear = Convert.ToInt32(this.dateTimePickerFrom.Value.Year);
			l_intMonth = Convert.ToInt32(this.dateTimePickerFrom.Value.Month);

			l_strFileName = System.Windows.Forms.Application.StartupPath;

			if(l_intYear > 2015 || (l_intYear == 2015 && l_intMonth >= 7))
			{
				// The connection is closed before its ConnectionString is replaced, since
				// OleDbConnection does not allow changing it while open.
				if(this.oleDbConnection2.State == ConnectionState.Open)
				{
					this.oleDbConnection2.Close();
				}

				if(millionaireMain.is_dbFolder == "기본 폴더")
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + l_strFileName + "\\taxTable2015.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
				else
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxTable2015.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
			}
			else
			{
				if(this.oleDbConnection2.State == ConnectionState.Open)
				{
					this.oleDbConnection2.Close();
				
				}

				if(millionaireMain.is_dbFolder == "기본 폴더")
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + l_strFileName + "\\taxTable.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
				else
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxTable.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
			}

			// Commits the edited text into the buffer so the GetItem calls below read the new
			// value instead of the previous one.
			this.dw_list.AcceptText();

			// 사원번호 선택 시.
			if(e.ColumnName == "e_no")
			{
				// For a new employee number, department and position names, family and child
				// counts, taxRate and e_salary (written into p_base) are copied from the
				// employee's records.
				if(this.oleDbConnection1.State == ConnectionState.Closed)
				{
					this.oleDbConnection1.Open();
			
				}
				// The three-table join yields nothing when the employee has no matching department
				// or position row, in which case none of these cells change.
				SQL = " select ";
				SQL = SQL + "		d.d_name, p.p_name, e_family, e_child, e_salary, e.e_sn, e.taxRate ";
				SQL = SQL + "	from ";
				SQL = SQL + "		employeeTable e, departmentTable d, positionTable p";
				SQL = SQL + "	where ";
				SQL = SQL + "		e_no = " + this.dw_list.GetItemDouble(e.RowNumber,"e_no");
				SQL = SQL + "		and e.d_no = d.d_no ";
				SQL = SQL + "		and e.p_no = p.p_no ";
		
				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
				string l_strSN;

				while(oleDbDataReader1.Read())
				{
					this.dw_list.SetItemString(e.RowNumber,"d_name", oleDbDataReader1.GetString(0));
					this.dw_list.SetItemString(e.RowNumber,"p_name", oleDbDataReader1.GetString(1));
					this.dw_list.SetItemDouble(e.RowNumber,"e_family",oleDbDataReader1.GetInt32(2));
					this.dw_list.SetItemDouble(e.RowNumber,"e_child",oleDbDataReader1.GetInt32(3));
					this.dw_list.SetItemDouble(e.RowNumber,"p_base",oleDbDataReader1.GetInt32(4));	
					this.dw_list.SetItemDouble(e.RowNumber,"taxRate",oleDbDataReader1.GetInt32(6));	
					l_strSN = oleDbDataReader1.GetString(5);

					// Same e_sn age rule as readData: "19" plus the first six characters, with the
					// special case at age 60.
					if(l_strSN.Length >= 6)
					{
						l_strSN = "19" + l_strSN.Substring(0,6);
						int l_intBirthYear = Convert.ToInt32(l_strSN.Substring(0, 4));
						int l_intBirthMonth = Convert.ToInt32(l_strSN.Substring(4, 2));
						int l_intBirthDay = Convert.ToInt32(l_strSN.Substring(6,2));
						int l_intAge = System.DateTime.Now.Year - l_intBirthYear;

						if(l_intAge==60)
						{
							if(System.DateTime.Now.Month > l_intBirthMonth)
							{
								this.dw_list.SetItemDouble(e.RowNumber,"e_age",(l_intAge+1));
							}
							else
							{
								this.dw_list.SetItemDouble(e.RowNumber,"e_age",(l_intAge-1));
							}
						}
						else
						{
							this.dw_list.SetItemDouble(e.RowNumber,"e_age",l_intAge);
						}
					}
				}

				// Reader, command and main connection are released before the tax calculation
				// opens the second connection.
				oleDbDataReader1.Close();
				this.oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();

				this.dw_list.AcceptText();
			}

			// Only rows marked "N" become "U"; rows marked "I" keep their status so saveData still
			// inserts them.
			if(this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status")=="N") 
			{
				this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
			}
			
			// 각 항목 선택시 공제항목 자동 계산.
			if(e.ColumnName.StartsWith("p_plus") 
				|| e.ColumnName.StartsWith("p_base") 
				|| e.ColumnName.StartsWith("e_no") 
				|| e.ColumnName.StartsWith("e_child") 
				|| e.ColumnName.StartsWith("e_family"))
			{
				// Returning here also skips the tax-free branch further down, because both
				// recalculation paths check the same box.
				if(!this.checkBoxAuto.Checked) return;
				if(!this.checkBoxAuto.Visible) return;

				// 급여계산.
				l_intComputePay = Convert.ToInt32(this.dw_list.Describe("Evaluate('" + is_computePay + "'," + e.RowNumber + ")"));

				// 소득세 비과세 한도 체크.
				int l_intTaxfree1 = Convert.ToInt32(this.dw_list.GetItemDouble(e.RowNumber, "p_taxfree1"));
				// Taxable pay is the is_computePay total minus tax-free amounts capped at 100,000
				// and 200,000: gross 3,000,000 with 150,000 and 50,000 tax-free gives 3,000,000 −
				// (100,000 + 50,000) = 2,850,000.
				if(l_intTaxfree1 > 100000)
				{
					l_intTaxfree1 = 100000;
				}
				int l_intTaxfree2 = Convert.ToInt32(this.dw_list.GetItemDouble(e.RowNumber, "p_taxfree2"));
				if(l_intTaxfree2 > 200000)
				{
					l_intTaxfree2 = 200000;
				}

				// 과세되는 부분만.
				l_intComputePay -= (l_intTaxfree1 + l_intTaxfree2);

				// The tax connection was closed earlier, so it is opened here with the connection
				// string chosen above.
				if(this.oleDbConnection2.State == ConnectionState.Closed)
				{
					this.oleDbConnection2.Open();
				}

				// insuranceTable is read row by row with the last row winning; column 0 is read
				// and discarded, and the two rates from columns 1 and 2 are replaced by fixed
				// values below, so only fltMinus4 from this table reaches the local tax step.
				SQL = " select ";
				SQL = SQL + "		minus1, minus2, minus3, minus4 ";
				SQL = SQL + "	from ";
				SQL = SQL + "		insuranceTable ";


				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection2);
				OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

				// 보험요율 가져오기.
				try
				{
					// GetFloat throws unless the column is single-precision; the catch shows the
					// message and the rates keep their previous values, zero on first use.
					while(oleDbDataReader1.Read())
					{
						oleDbDataReader1.GetFloat(0);
						fltMinus2 = oleDbDataReader1.GetFloat(1);
						fltMinus3 = oleDbDataReader1.GetFloat(2);
						fltMinus4 = oleDbDataReader1.GetFloat(3);
					}
				}
				catch(Exception error)
				{
					MessageBox.Show(error.Message);
				}

				oleDbDataReader1.Close();
				this.oleDbCommand1.Dispose();

				// p_minus1 is taxable pay × 6.12 / 2 / 100 rounded down to tens: 2,850,000 gives
				// 87,210.
				doubleTemp = l_intComputePay * 6.12 / 2 / 100;

				doubleTemp = Math.Floor(doubleTemp / 10) * 10;
				this.dw_list.SetItemDouble(e.RowNumber, "p_minus1", doubleTemp);

				// p_minus7 is p_minus1 × 6.55 / 100 rounded down to tens: 87,210 × 0.0655 =
				// 5,712.26, stored as 5,710.
				doubleTemp = doubleTemp * 6.55 / 100;
				l_intMinus5 = Convert.ToInt32(Math.Floor(doubleTemp/10)) * 10;
				this.dw_list.SetItemDouble(e.RowNumber, "p_minus7", l_intMinus5);

				// p_minus2 uses a fixed 4.5 percent rounded down to tens, 2,850,000 giving
				// 128,250, and becomes zero when e_age is 60 or more.
				fltMinus2 = 4.5f;
				doubleTemp = l_intComputePay * fltMinus2 / 100;
				l_intMinus5 = Convert.ToInt32(Math.Floor(doubleTemp / 10)) * 10;

				// e_age is whatever readData or the e_no lookup stored; a row without a parsed
				// e_sn keeps its previous or default age.
				if(this.dw_list.GetItemDouble(e.RowNumber, "e_age") >= 60)
				{
					l_intMinus5 = 0;
				}
				
				this.dw_list.SetItemDouble(e.RowNumber, "p_minus2", l_intMinus5);

				// 건강보험.
				fltMinus3 = 0.65f;
				// p_minus3 is taxable pay × 0.65 / 100, computed in float and rounded to the
				// nearest whole number without the tens step: 2,850,000 gives 18,525.
				doubleTemp = l_intComputePay * fltMinus3 / 100;
				l_intMinus5 = Convert.ToInt32(doubleTemp);
				this.dw_list.SetItemDouble(e.RowNumber, "p_minus3", l_intMinus5);

				// 소득세.
				string l_strField = "tax";

				// The dependant count picks the taxTable column: from month 7 of 2015 it is family
				// + child, so family 3 and child 2 give "tax5"; earlier, child counts of 2 or more
				// add child − 1, giving "tax4".
				l_intMinus5 = Convert.ToInt32(this.dw_list.GetItemDouble(e.RowNumber, "e_family"));

				if(l_intYear > 2015 || (l_intYear == 2015 && l_intMonth >= 7))
				{
					l_intMinus5 = l_intMinus5 + Convert.ToInt32(this.dw_list.GetItemDouble(e.RowNumber, "e_child"));
					l_strField = l_strField + l_intMinus5.ToString();
				}
				else
				{
					if(this.dw_list.GetItemDouble(e.RowNumber, "e_child") >= 2)
					{
						l_intMinus5 = l_intMinus5 + Convert.ToInt32(this.dw_list.GetItemDouble(e.RowNumber, "e_child")) - 1;
						l_strField = l_strField + l_intMinus5.ToString();
					}
					else
					{
						l_strField = l_strField + l_intMinus5.ToString();
					}
				}

				// 1000만원 이상 넘어가는 것이 있으면, 초과금액만 계산.
				if(l_intComputePay >= 10000000)
				{
					// The dependant count is no longer needed once the column name is built, so
					// l_intMinus5 is reused for the part above 10,000,000; it is only read in the
					// top bracket, which needs the same threshold.
					l_intMinus5 = l_intComputePay - 10000000;
				}

				// Integer division gives pay in thousands, dropping the remainder: 2,850,000
				// becomes 2,850.
				l_intComputePay = l_intComputePay / 1000;
			
				// Under 800 thousand no table lookup is made and the tax is zero.
				if(l_intComputePay < 800)
				{
					currentTaxValue = 0;
				}
				else if(l_intComputePay >= 10000)
				{
					// From 10,000 thousand upward the column's largest value is taken and 95
					// percent of 35 percent of the excess is added: 12,000,000 adds 2,000,000 ×
					// 0.95 × 0.35 = 665,000.
					SQL = " select ";
					SQL = SQL + "		max(" + l_strField + ") ";
					SQL = SQL + "	from ";
					SQL = SQL + "		taxTable ";

					this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection2);
					
					try
					{
						// If the query fails or returns nothing, ToString on the result throws and
						// the catch sets the tax to zero.
						currentTaxValue = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
						
						doubleTemp = Convert.ToDouble(l_intMinus5) * 0.95 * 0.35;

						currentTaxValue = currentTaxValue + Convert.ToInt32(doubleTemp);
					}
					catch
					{
						currentTaxValue = 0;
					}
					
					this.oleDbCommand1.Dispose();
				}
				else
				{
					// Otherwise the row whose payFrom ≤ pay < payTo holds the tax, so 2,850
					// matches the bracket containing 2,850 thousand in the chosen column.
					SQL = " select ";
					SQL = SQL + l_strField;
					SQL = SQL + "	from ";
					SQL = SQL + "		taxTable ";
					SQL = SQL + "	where ";
					SQL = SQL + "		payFrom <= " + l_intComputePay.ToString();
					SQL = SQL + "		and payTo > " + l_intComputePay.ToString();

					this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection2);
					
					try
					{
						// No matching bracket makes ExecuteScalar return null; ToString then
						// throws and the tax falls back to zero.
						currentTaxValue = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
					}
					catch
					{
						currentTaxValue = 0;
					}
					
					this.oleDbCommand1.Dispose();
				}

				// The tax connection is closed here; the next recalculation reopens it after
				// rebuilding its connection string.
				this.oleDbConnection2.Close();

				// The table value is scaled by taxRate percent and truncated, then cut down to
				// tens: 84,855 at taxRate 80 gives 67,884, stored as 67,880.
				currentTaxValue = (int)(currentTaxValue * this.dw_list.GetItemDouble(e.RowNumber, "taxRate") / 100);

				currentTaxValue = currentTaxValue / 10;
				currentTaxValue = currentTaxValue * 10;
				this.dw_list.SetItemDouble(e.RowNumber, "p_minus4", currentTaxValue);

				// 지방세.
				doubleTemp = currentTaxValue * fltMinus4 / 100;
				// p_minus5 is p_minus4 × fltMinus4 / 100 rounded down to tens; if insuranceTable
				// could not be read, fltMinus4 is zero and so is this deduction.
				l_intMinus5 = Convert.ToInt32(Math.Floor(doubleTemp));
				l_intMinus5 = l_intMinus5 / 10;
				l_intMinus5 = l_intMinus5 * 10;
				this.dw_list.SetItemDouble(e.RowNumber, "p_minus5", l_intMinus5);
			}

			// 소득비과세 금액 입력시 공제항목 자동 계산.
			if(e.ColumnName.StartsWith("p_taxfree"))
			{
				// A change to either tax-free amount recomputes only p_minus3, and from the gross
				// total with tax-free amounts still included.
				if(!this.checkBoxAuto.Checked) return;
				if(!this.checkBoxAuto.Visible) return;

				l_intComputePay = Convert.ToInt32(this.dw_list.Describe("Evaluate('" + is_computePay + "'," + e.RowNumber + ")"));

				if(this.oleDbConnection2.State == ConnectionState.Closed)
				{
					this.oleDbConnection2.Open();
				
				}
				
				SQL = " select ";
				SQL = SQL + "		minus1, minus2, minus3, minus4 ";
				SQL = SQL + "	from ";
				SQL = SQL + "		insuranceTable ";


				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection2);
				OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

				try
				{
					while(oleDbDataReader1.Read())
					{
						oleDbDataReader1.GetFloat(0);
						fltMinus2 = oleDbDataReader1.GetFloat(1);
						fltMinus3 = oleDbDataReader1.GetFloat(2);
						fltMinus4 = oleDbDataReader1.GetFloat(3);
					}
				}
				catch(Exception error)
				{
					MessageBox.Show(error.Message);
				}

				oleDbDataReader1.Close();
				this.oleDbCommand1.Dispose();

				// 건강보험.
				fltMinus3 = 0.65f;
				// Here the result is also cut down to tens: gross 3,000,000 gives 19,500.
				doubleTemp = l_intComputePay * fltMinus3 / 100;
				l_intMinus5 = Convert.ToInt32(doubleTemp) / 10;
				l_intMinus5 = l_intMinus5 * 10;
				this.dw_list.SetItemDouble(e.RowNumber, "p_minus3", l_intMinus5);
			}
		}
		#endregion

		#region FormBankManager_Load()
		/// <summary>
		/// loadTypeNames fills the register list and selects index 0, which raises
		/// SelectedIndexChanged and so already loads titles and rows once.
		/// </summary>
		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			loadTypeNames();
			
			// If "기본 급여 대장" is not in the list, IndexOf gives -1 and the selection is cleared,
			// leaving no SelectedItem for later handlers to read.
			int low = this.comboBoxList.Items.IndexOf("기본 급여 대장");
			this.comboBoxList.SelectedIndex = low;

			// Selecting a sort entry calls sortList, which only sorts when rows exist.
			this.comboBoxSort.SelectedIndex = 1;

			// Loads the grid for the selected register; Activated, which follows Load, then
			// refreshes titles and employee lists.
			readData();

			return;
		}
		#endregion

		#region labelExcelDetail_Click()
		/// <summary>
		/// Exports the grid to an .xls file through dw_excel, writing every value as a string and
		/// adding a header row and three totals per row.
		/// </summary>
		private void labelExcelDetail_Click(object sender, System.EventArgs e)
		{
			string SQL = "";

			string l_strno = "";
			string l_strFileName = "";
	
			double l_dblData1 = 0, l_dblData2 = 0, l_dblData3 = 0;
			int nosaveCount = 0;

			// Counts rows whose row_status is anything other than "N"; export only runs with zero
			// such rows, so the file matches what is stored.
			for(int i=1;i<this.dw_list.RowCount+1;i++)
			{
				if(this.dw_list.GetItemString(i, "row_status")!="N")
				{
					nosaveCount = nosaveCount + 1;
				}
			}

			if(nosaveCount > 0)
			{
				MessageBox.Show("저장을 우선 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			// Cancelling the dialog ends the export before dw_excel is touched.
			if(this.saveFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			else
			{
				l_strFileName = this.saveFileDialog1.FileName;
			}

			// dw_excel is emptied so rows from an earlier export do not remain.
			this.dw_excel.Reset();
		
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			
			}
			// Row i of dw_excel mirrors row i of dw_list in the grid's current sorted order.
			for(int i=1;i<this.dw_list.RowCount+1;i++)
			{
				this.dw_excel.InsertRow(i);
				
				// The export's e_no column receives the employee name looked up by number, which
				// is why the header row labels it "사원명".
				SQL = " select ";
				SQL = SQL + "		e_name ";
				SQL = SQL + "	from ";
				SQL = SQL + "		employeeTable ";
				SQL = SQL + "	where ";
				SQL = SQL + "		e_no = " + this.dw_list.GetItemDouble(i,"e_no");


				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
				l_strno = this.oleDbCommand1.ExecuteScalar().ToString();

				this.oleDbCommand1.Dispose();
		
				this.dw_excel.SetItemString(i,"e_no",l_strno);
				this.dw_excel.SetItemString(i,"p_name",this.dw_list.GetItemString(i,"p_name"));

				this.dw_excel.SetItemString(i,"p_base",this.dw_list.GetItemDouble(i,"p_base").ToString());

				this.dw_excel.SetItemString(i,"p_plus1",this.dw_list.GetItemDouble(i,"p_plus1").ToString());

				this.dw_excel.SetItemString(i,"p_plus2",this.dw_list.GetItemDouble(i,"p_plus2").ToString());

				this.dw_excel.SetItemString(i,"p_plus3",this.dw_list.GetItemDouble(i,"p_plus3").ToString());

				this.dw_excel.SetItemString(i,"p_plus4",this.dw_list.GetItemDouble(i,"p_plus4").ToString());

				this.dw_excel.SetItemString(i,"p_plus5",this.dw_list.GetItemDouble(i,"p_plus5").ToString());

				this.dw_excel.SetItemString(i,"p_taxfree1",this.dw_list.GetItemDouble(i,"p_taxfree1").ToString());

				this.dw_excel.SetItemString(i,"p_taxfree2",this.dw_list.GetItemDouble(i,"p_taxfree2").ToString());

				this.dw_excel.SetItemString(i,"p_minus1",this.dw_list.GetItemDouble(i,"p_minus1").ToString());

				this.dw_excel.SetItemString(i,"p_minus2",this.dw_list.GetItemDouble(i,"p_minus2").ToString());

				this.dw_excel.SetItemString(i,"p_minus3",this.dw_list.GetItemDouble(i,"p_minus3").ToString());

				this.dw_excel.SetItemString(i,"p_minus4",this.dw_list.GetItemDouble(i,"p_minus4").ToString());

				this.dw_excel.SetItemString(i,"p_minus5",this.dw_list.GetItemDouble(i,"p_minus5").ToString());

				this.dw_excel.SetItemString(i,"p_minus6",this.dw_list.GetItemDouble(i,"p_minus6").ToString());

				this.dw_excel.SetItemString(i,"p_minus7",this.dw_list.GetItemDouble(i,"p_minus7").ToString());

				this.dw_excel.SetItemString(i,"p_minus8",this.dw_list.GetItemDouble(i,"p_minus8").ToString());

				this.dw_excel.SetItemString(i,"d_name",this.dw_list.GetItemString(i,"d_name"));

				this.dw_excel.SetItemString(i,"p_paydate",this.dw_list.GetItemString(i,"p_paydate"));

				this.dw_excel.SetItemString(i,"p_date",this.dw_list.GetItemString(i,"p_date"));

				this.dw_excel.SetItemString(i,"p_memo",this.dw_list.GetItemString(i,"p_memo"));

				this.dw_excel.SetItemString(i,"p_name",this.dw_list.GetItemString(i,"p_name"));

				this.dw_excel.SetItemString(i,"e_child",this.dw_list.GetItemDouble(i,"e_child").ToString());

				this.dw_excel.SetItemString(i,"e_family",this.dw_list.GetItemDouble(i,"e_family").ToString());

				// total1 adds p_base, both tax-free amounts and p_plus1 to p_plus5, the same sum
				// as is_computePay; p_plus6 is not part of it.
				l_dblData1 = this.dw_list.GetItemDouble(i,"p_base");
				l_dblData1 = l_dblData1 + this.dw_list.GetItemDouble(i,"p_taxfree1");
				l_dblData1 = l_dblData1 + this.dw_list.GetItemDouble(i,"p_taxfree2");

				for(int j=1;j<6;j++)
				{
					l_dblData1 = l_dblData1 + this.dw_list.GetItemDouble(i,"p_plus" + j.ToString());
				}

				this.dw_excel.SetItemString(i,"total1",l_dblData1.ToString());
				
				// total2 is p_minus1 through p_minus8, and total3 = total1 − total2: 3,000,000
				// paid with 300,000 deducted gives 2,700,000.
				l_dblData2 = 0;
				for(int j=1;j<9;j++)
				{
					l_dblData2 = l_dblData2 + this.dw_list.GetItemDouble(i,"p_minus" + j.ToString());
				}
				this.dw_excel.SetItemString(i,"total2",l_dblData2.ToString());

				l_dblData3 = l_dblData1 - l_dblData2;
				this.dw_excel.SetItemString(i,"total3",l_dblData3.ToString());
			}

			this.oleDbConnection1.Close();

			// Inserting before row 1 after the loop puts the header first and shifts every data
			// row down by one.
			this.dw_excel.InsertRow(1);
			this.dw_excel.SetItemString(1,"e_no","사원명");
			this.dw_excel.SetItemString(1,"p_name","직책");
			this.dw_excel.SetItemString(1,"d_name","부서");
			this.dw_excel.SetItemString(1,"p_paydate","지급일자");
			this.dw_excel.SetItemString(1,"p_date","급여년월");
			this.dw_excel.SetItemString(1,"p_memo","비고");
			this.dw_excel.SetItemString(1,"e_child","자녀수");
			this.dw_excel.SetItemString(1,"e_family","가족수");
			// Money headers copy the texts loadPayTitle set on dw_list, so the export uses the
			// same titles as the screen.
			this.dw_excel.SetItemString(1,"p_base",this.dw_list.Describe("p_base_tt1.text"));
			this.dw_excel.SetItemString(1,"p_plus1",this.dw_list.Describe("p_plus1_tt1.text"));
			this.dw_excel.SetItemString(1,"p_plus2",this.dw_list.Describe("p_plus2_tt1.text"));
			this.dw_excel.SetItemString(1,"p_plus3",this.dw_list.Describe("p_plus3_tt1.text"));
			this.dw_excel.SetItemString(1,"p_plus4",this.dw_list.Describe("p_plus4_tt1.text"));
			this.dw_excel.SetItemString(1,"p_plus5",this.dw_list.Describe("p_plus5_tt1.text"));
			this.dw_excel.SetItemString(1,"p_taxfree1",this.dw_list.Describe("p_taxfree1_tt1.text"));
			this.dw_excel.SetItemString(1,"p_taxfree2",this.dw_list.Describe("p_taxfree2_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus1",this.dw_list.Describe("p_minus1_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus2",this.dw_list.Describe("p_minus2_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus3",this.dw_list.Describe("p_minus3_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus4",this.dw_list.Describe("p_minus4_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus5",this.dw_list.Describe("p_minus5_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus6",this.dw_list.Describe("p_minus6_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus7",this.dw_list.Describe("p_minus7_tt1.text"));
			this.dw_excel.SetItemString(1,"p_minus8",this.dw_list.Describe("p_minus8_tt1.text"));
			this.dw_excel.SetItemString(1,"total1","지급합계");
			this.dw_excel.SetItemString(1,"total2","공제총액");
			this.dw_excel.SetItemString(1,"total3","차인지급액");

			try
			{
				// Any SaveAs failure is reported as the file being open elsewhere, whatever the
				// actual cause.
				this.dw_excel.SaveAs(l_strFileName, Sybase.DataWindow.FileSaveAsType.Excel8, false, Sybase.DataWindow.FileSaveAsEncoding.Utf8);
			}
			catch
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}
		#endregion

		#region labelPrint_Click()
		/// <summary>
		/// Reached through F8; prints dw_list itself, without the unsaved-row check, title or
		/// company text that labelPrint_Click_1 applies to dw_print.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			this.dw_list.AcceptText();
			
			try
			{
				this.dw_list.PrintDialog();
			}
			catch(Exception error)
			{
				string l_strerror = error.Message;
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}
		#endregion



		#endregion

		#region dateTimePickerFrom_ValueChanged()
		/// <summary>
		/// The start date also drives the retirement filter of the employee lists, so loadEmployee
		/// runs before readData; the end date only needs readData.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;
			loadEmployee();
			readData();
		}
		#endregion

		#region dateTimePickerTo_ValueChanged()
		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;
			readData();
		}
		#endregion

		#region labelSearch_Click()
		/// <summary>
		/// Reloads with the current period, register and search text; Enter in the search box calls
		/// this too.
		/// </summary>
		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			readData();
		}
		#endregion

		#region FormPayManager_Activated()
		/// <summary>
		/// Runs every time the form becomes active, refreshing header titles and employee lists
		/// before focusing the grid.
		/// </summary>
		private void FormPayManager_Activated(object sender, System.EventArgs e)
		{
			loadPayTitle();
			loadEmployee();
			this.dw_list.Focus();
		}
		#endregion

		#region loadPayTitle()
		/// <summary>
		/// Reads the selected register's sixteen title columns and writes them, by position, into
		/// the header texts of dw_list and dw_print.
		/// </summary>
		private void loadPayTitle()
		{
			string SQL = "";
			string l_payTitle = this.comboBoxList.SelectedItem.ToString();

			// The all-registers view falls back to the "기본 급여 대장" titles, as the message in
			// comboBoxList_SelectedIndexChanged tells the user.
			if(l_payTitle == "[모든 급여 대장]")
			{
				l_payTitle = "기본 급여 대장";
			}
			
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			
			}

			// Index 0 goes to p_base, 1 to 5 to p_plus1 to p_plus5, 6 and 7 to the tax-free
			// headers and 8 to 15 to p_minus1 to p_minus8.
			SQL = " select ";
			SQL = SQL + "		p1,p2,p3,p4,p5,p6,t1,t2,m1,m2,m3,m4,m5,m6, m7, m8 ";
			SQL = SQL + "	from ";
			SQL = SQL + "		payTitleTable ";
			SQL = SQL + "	where ";
			SQL = SQL + "		pTitle = @pTitle ";

			this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.Add("@pTitle", l_payTitle);
			OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
			
			try
			{
				// When no title row matches, the loop never runs and the headers keep their
				// previous texts.
				while(oleDbDataReader1.Read())
				{
					this.dw_list.Modify("p_base_tt1.text = '" + oleDbDataReader1.GetString(0) + "'");
					this.dw_list.Modify("p_plus1_tt1.text = '" + oleDbDataReader1.GetString(1) + "'");
					this.dw_list.Modify("p_plus2_tt1.text = '" + oleDbDataReader1.GetString(2) + "'");
					this.dw_list.Modify("p_plus3_tt1.text = '" + oleDbDataReader1.GetString(3) + "'");
					this.dw_list.Modify("p_plus4_tt1.text = '" + oleDbDataReader1.GetString(4) + "'");
					this.dw_list.Modify("p_plus5_tt1.text = '" + oleDbDataReader1.GetString(5) + "'");
					this.dw_list.Modify("p_taxfree1_tt1.text = '" + oleDbDataReader1.GetString(6) + "'");
					this.dw_list.Modify("p_taxfree2_tt1.text = '" + oleDbDataReader1.GetString(7) + "'");
					this.dw_list.Modify("p_minus1_tt1.text = '" + oleDbDataReader1.GetString(8) + "'");
					this.dw_list.Modify("p_minus2_tt1.text = '" + oleDbDataReader1.GetString(9) + "'");
					this.dw_list.Modify("p_minus3_tt1.text = '" + oleDbDataReader1.GetString(10) + "'");
					this.dw_list.Modify("p_minus4_tt1.text = '" + oleDbDataReader1.GetString(11) + "'");
					this.dw_list.Modify("p_minus5_tt1.text = '" + oleDbDataReader1.GetString(12) + "'");
					this.dw_list.Modify("p_minus6_tt1.text = '" + oleDbDataReader1.GetString(13) + "'");
					this.dw_list.Modify("p_minus7_tt1.text = '" + oleDbDataReader1.GetString(14) + "'");
					this.dw_list.Modify("p_minus8_tt1.text = '" + oleDbDataReader1.GetString(15) + "'");

					// dw_print gets the same texts so the printed register matches the screen
					// headers.
					this.dw_print.Modify("p_base_tt1.text = '" + oleDbDataReader1.GetString(0) + "'");
					this.dw_print.Modify("p_plus1_tt1.text = '" + oleDbDataReader1.GetString(1) + "'");
					this.dw_print.Modify("p_plus2_tt1.text = '" + oleDbDataReader1.GetString(2) + "'");
					this.dw_print.Modify("p_plus3_tt1.text = '" + oleDbDataReader1.GetString(3) + "'");
					this.dw_print.Modify("p_plus4_tt1.text = '" + oleDbDataReader1.GetString(4) + "'");
					this.dw_print.Modify("p_plus5_tt1.text = '" + oleDbDataReader1.GetString(5) + "'");
					this.dw_print.Modify("p_taxfree1_tt1.text = '" + oleDbDataReader1.GetString(6) + "'");
					this.dw_print.Modify("p_taxfree2_tt1.text = '" + oleDbDataReader1.GetString(7) + "'");
					this.dw_print.Modify("p_minus1_tt1.text = '" + oleDbDataReader1.GetString(8) + "'");
					this.dw_print.Modify("p_minus2_tt1.text = '" + oleDbDataReader1.GetString(9) + "'");
					this.dw_print.Modify("p_minus3_tt1.text = '" + oleDbDataReader1.GetString(10) + "'");
					this.dw_print.Modify("p_minus4_tt1.text = '" + oleDbDataReader1.GetString(11) + "'");
					this.dw_print.Modify("p_minus5_tt1.text = '" + oleDbDataReader1.GetString(12) + "'");
					this.dw_print.Modify("p_minus6_tt1.text = '" + oleDbDataReader1.GetString(13) + "'");
					this.dw_print.Modify("p_minus7_tt1.text = '" + oleDbDataReader1.GetString(14) + "'");
					this.dw_print.Modify("p_minus8_tt1.text = '" + oleDbDataReader1.GetString(15) + "'");
				}
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message);
			}

			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();
			
			this.oleDbConnection1.Close();
		}
		#endregion

		#region loadEmployee()
		/// <summary>
		/// Refreshes two employee lists: the e_no dropdowns of dw_list and dw_print with every
		/// visible employee, and the popup dw_employee_list, which also applies the retirement
		/// filter.
		/// </summary>
		private void loadEmployee()
		{
			DataWindowChild childDw;
			DataWindowChild dw_print_child;

			string SQL = "";

			int currentRow = 0;

			string l_strSalaryFromdate;

			// Builds the YYYYMMDD start date the same way readData does, for the retirement
			// comparison in the second query.
			l_strSalaryFromdate = this.dateTimePickerFrom.Value.Year.ToString() + this.dateTimePickerFrom.Value.Month.ToString();

			if(l_strSalaryFromdate.Length == 5)
			{
				l_strSalaryFromdate = this.dateTimePickerFrom.Value.Year.ToString() + "0" + this.dateTimePickerFrom.Value.Month.ToString();
			}
			
			if(this.dateTimePickerFrom.Value.Day < 10)
			{
				l_strSalaryFromdate = l_strSalaryFromdate + "0" + this.dateTimePickerFrom.Value.Day.ToString();
			}
			else
			{
				l_strSalaryFromdate = l_strSalaryFromdate + this.dateTimePickerFrom.Value.Day.ToString();
			}
			
			// The child windows behind the e_no dropdowns supply the names displayed for stored
			// employee numbers.
			childDw = this.dw_list.GetChild("e_no");
			dw_print_child = this.dw_print.GetChild("e_no");
			
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			// 급여 대장에 대상사원 가져오기.
			try
			{
				// Visible employees only, ordered by e_code; no retirement filter is applied here.
				SQL = " select ";
				SQL = SQL + "		e_no, e_code, e_name, e_sn ";
				SQL = SQL + "	from ";
				SQL = SQL + "		employeeTable ";
				SQL = SQL + "	where ";
				SQL = SQL + "		e_visible = 'Y' ";
				SQL = SQL + " order by ";
				SQL = SQL + "		e_code asc";

				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
				string l_strSn;

				childDw.Reset();
				dw_print_child.Reset();
				l_strSn = "";
		
				while(oleDbDataReader1.Read())
				{
					// Six or more characters of e_sn become "19YY/MM/DD" for display; shorter
					// strings are shown unchanged.
					l_strSn = oleDbDataReader1.GetString(3);

					if(l_strSn.Length >= 6)
					{
						l_strSn = "19" + l_strSn.Substring(0,2) + "/" + l_strSn.Substring(2,2) + "/" + l_strSn.Substring(4,2);
					}
					// Each employee is appended to both children; the screen dropdown shows the
					// name followed by the formatted birth string, while the print child keeps the
					// plain name.
					currentRow = childDw.InsertRow(0);
					childDw.SetItemDouble(currentRow,"dp_no",oleDbDataReader1.GetInt32(0));
					childDw.SetItemString(currentRow,"dp_code",oleDbDataReader1.GetString(1));
					childDw.SetItemString(currentRow,"e_name",oleDbDataReader1.GetString(2));
					childDw.SetItemString(currentRow,"dp_name",oleDbDataReader1.GetString(2) + "      ("+l_strSn+")");
					currentRow = dw_print_child.InsertRow(0);
					dw_print_child.SetItemDouble(currentRow,"dp_no",oleDbDataReader1.GetInt32(0));
					dw_print_child.SetItemString(currentRow,"dp_code",oleDbDataReader1.GetString(1));
					dw_print_child.SetItemString(currentRow,"dp_name",oleDbDataReader1.GetString(2));
				}

				oleDbDataReader1.Close();
				this.oleDbCommand1.Dispose();
			}
			catch(Exception error)
			{
				string l_strerror = error.Message;
				MessageBox.Show(error.Message);
			}

			// 임금 직원사원목록 보여주기 위해 모든 직원 가지고 오기.
			try
			{
				// Same visible employees for the popup, plus e_memo, with retired employees left
				// out when checkBoxCheckRetire is unchecked.
				SQL = " select ";
				SQL = SQL + "		e_no, e_code, e_name, e_sn, e_memo ";
				SQL = SQL + "	from ";
				SQL = SQL + "		employeeTable ";
				SQL = SQL + "	where ";
				SQL = SQL + "		e_visible = 'Y' ";
				if(!this.checkBoxCheckRetire.Checked)
				{
					SQL = SQL + "		and (e_out = ' ' or e_out = '' or e_out > '"+l_strSalaryFromdate+"')";
				}
				SQL = SQL + " order by ";
				SQL = SQL + "		e_code asc";

				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

				this.dw_employee_list.Reset();

				string l_strSn = "";

				while(oleDbDataReader1.Read())
				{
					l_strSn = oleDbDataReader1.GetString(3);

					if(l_strSn.Length >= 6)
					{
						// The popup's birth column shows "19" plus the first six characters, with
						// no separators.
						l_strSn = "19" + l_strSn.Substring(0,6);
					}
					currentRow = this.dw_employee_list.InsertRow(0);
					this.dw_employee_list.SetItemDouble(currentRow,"dp_no",oleDbDataReader1.GetInt32(0));
					this.dw_employee_list.SetItemString(currentRow,"dp_code",oleDbDataReader1.GetString(1));
					this.dw_employee_list.SetItemString(currentRow,"e_name",oleDbDataReader1.GetString(2));
					this.dw_employee_list.SetItemString(currentRow,"dp_name",oleDbDataReader1.GetString(2));
					this.dw_employee_list.SetItemString(currentRow,"dp_birth",l_strSn);
					this.dw_employee_list.SetItemString(currentRow,"e_memo",oleDbDataReader1.GetString(4));
				}

				oleDbDataReader1.Close();
				this.oleDbCommand1.Dispose();
			}
			catch(Exception error)
			{
				string l_strerror = error.Message;
				MessageBox.Show(error.Message);
			}

			this.oleDbConnection1.Close();
			

			// AcceptText and Refresh let the grid redraw its e_no cells with the reloaded dropdown
			// names.
			this.dw_list.AcceptText();
			this.dw_list.Refresh();
		}
		#endregion

	
		#region FormPayManager_Leave()
		/// <summary>
		/// Leave, Deactivate, Closing, Resize and StyleChanged are wired in InitializeComponent but
		/// their handlers have no body.
		/// </summary>
		private void FormPayManager_Leave(object sender, System.EventArgs e)
		{
						
		}
		#endregion

		#region FormPayManager_Deactivate()
		private void FormPayManager_Deactivate(object sender, System.EventArgs e)
		{
			
		}
		#endregion

		#region FormPayManager_Closing()
		private void FormPayManager_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
		}
		#endregion

		#region FormPayManager_Resize()
		private void FormPayManager_Resize(object sender, System.EventArgs e)
		{
			
		}
		#endregion

		#region FormPayManager_StyleChanged()
		private void FormPayManager_StyleChanged(object sender, System.EventArgs e)
		{
			
		}
		#endregion

		#region dw_list_ItemFocusChanged()
		/// <summary>
		/// When focus enters a money column that already has text, the whole text is selected so
		/// typing replaces the old amount.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			int select_noaeCount;

			if(this.ib_retrieve) return;

			// Matches p_plus*, p_base, both tax-free columns and every p_minus* column; other
			// columns keep the default caret.
			if(e.ColumnName.StartsWith("p_plus")
				|| e.ColumnName.StartsWith("p_base") 
				|| e.ColumnName.StartsWith("p_tax") 
				|| e.ColumnName.StartsWith("p_minus"))
			{
				select_noaeCount = 0;
				select_noaeCount = Convert.ToInt16(this.dw_list.CurrentEdit.Text.Length);
				
				if(select_noaeCount > 0)
				{
					short l_intderection = 0;
					short l_intbeginpostion = 0;
					l_intbeginpostion = Convert.ToInt16(this.dw_list.CurrentEdit.Text.Length);
					// Selection starts at position 0 and spans the full text length.
					this.dw_list.CurrentEdit.SelectText(l_intderection,l_intbeginpostion);
				}
			}
		}
		#endregion
		/// <summary>
		/// Prints through dw_print after checking that every row is saved, then sets zoom, print
		/// date, title and company name.
		/// </summary>
		private void labelPrint_Click_1(object sender, System.EventArgs e)
		{
			int iNosaved = 0;
			
			// Same unsaved-row count as the export; printing stops when any row is not "N".
			for(int i=1;i<this.dw_list.RowCount+1;i++) 
			{
				if(this.dw_list.GetItemString(i, "row_status") != "N")
				{
					iNosaved = iNosaved + 1;
				}

			}

			if(iNosaved > 0)
			{
				MessageBox.Show("저장을 우선 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			// ShareData lets dw_print display dw_list's rows without copying them into a separate
			// buffer.
			this.dw_list.ShareData(this.dw_print);

			double l_intPrintWidth = 640;
			double l_intPrintHeight = 843;
			double l_intPrintMagWidth = 100;
			
			double l_dblSalaryPrintCorrection = l_intPrintWidth / l_intPrintHeight;


			// The print layout is zoomed to 88 percent.
			double l_intPrintRatio = 88;
			this.dw_print.Modify("datawindow.zoom = '"+l_intPrintRatio+"'");
			
			this.dw_print.Modify("t_date.text = '출력일 : " + System.DateTime.Now.Year.ToString() +
								" 년 " + System.DateTime.Now.Month.ToString() +
								" 월 " + System.DateTime.Now.Day.ToString() + " 일" + "'");

			// When start and end fall in the same year and month the title names one month;
			// otherwise it names the range, and days are ignored either way.
			if(this.dateTimePickerFrom.Value.Year == this.dateTimePickerTo.Value.Year && this.dateTimePickerFrom.Value.Month == this.dateTimePickerTo.Value.Month)
			{
				this.dw_print.Modify("t_title.text = '" + this.dateTimePickerTo.Value.Year.ToString() +
								" 년 " + this.dateTimePickerTo.Value.Month.ToString() + 
								" 월   급 여 대 장'");
			}
			else
			{
				this.dw_print.Modify("t_title.text = '" + this.dateTimePickerFrom.Value.Year.ToString() +
					" 년 " + this.dateTimePickerFrom.Value.Month.ToString() +
					" 월 ~ " + this.dateTimePickerTo.Value.Year.ToString() +
					" 년 " + this.dateTimePickerTo.Value.Month.ToString() + 
					" 월   급 여 대 장'");
			}

			// Company name comes from the shared millionaireMain.is_name value.
			this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			try
			{
				// Any print exception shows a single generic message.
				this.dw_print.PrintDialog(true);
			}
			catch(Exception error)
			{
				MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		#region labelAdd_Click()
		/// <summary>
		/// Appends an empty pay row marked "I", with p_date set to the end date's YYYYMM and
		/// p_paydate to today's YYYYMMDD.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			// New rows are refused in the all-registers view because saveData stores the selected
			// combo text as the row's payTitle.
			if(this.comboBoxList.SelectedItem.ToString() == "[모든 급여 대장]")
			{
				MessageBox.Show("모든 급여 대장일 경우는 급여 대장 작성을 할 수 없습니다.\r\n\r\n어느 급여 대장으로 포함될 것인지를 [급여 대장 구분] 에서 선택해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			int currentRow = this.dw_list.InsertRow(0);

			string l_intnowdate;
			
			// Year plus month is five characters for months below 10, so the != 6 test pads those
			// months with a zero.
			l_intnowdate = Convert.ToString(System.DateTime.Now.Year) + System.DateTime.Now.Month.ToString();

			if(l_intnowdate.Length != 6)
			{
				l_intnowdate = Convert.ToString(System.DateTime.Now.Year) + "0" + System.DateTime.Now.Month.ToString();
			}
			if(System.DateTime.Now.Day < 10)
			{
				l_intnowdate = l_intnowdate + "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				l_intnowdate = l_intnowdate + System.DateTime.Now.Day.ToString();
			}

			string l_intnowdate2;
			
			// p_date is taken from the end picker, not the start picker, so a multi-month period
			// files new rows in the last month.
			l_intnowdate2 = Convert.ToString(this.dateTimePickerTo.Value.Year) + this.dateTimePickerTo.Value.Month.ToString();

			if(l_intnowdate2.Length == 5)
			{
				l_intnowdate2 = Convert.ToString(this.dateTimePickerTo.Value.Year) + "0" + this.dateTimePickerTo.Value.Month.ToString();
			}

			this.dw_list.SetRow(currentRow);
			this.dw_list.SelectRow(currentRow, true);
			this.dw_list.SetItemString(currentRow,"p_date",l_intnowdate2);
			this.dw_list.SetItemString(currentRow,"p_paydate", l_intnowdate);
			this.dw_list.ScrollToRow(currentRow);
			// The "I" mark is what makes saveData insert the row instead of skipping it.
			this.dw_list.SetItemString(currentRow,"row_status","I");
		}
		#endregion


		#region comboBoxSort_SelectedIndexChanged()
		/// <summary>
		/// Calls sortList, which sorts by the header-chosen column rather than by the combo's item.
		/// </summary>
		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortList();			
		}
		#endregion

		#region sortList()
		/// <summary>
		/// Sorts by is_sort in is_sortType order, then by p_code, e_code and e_no ascending as
		/// tie-breakers; an empty grid is left alone.
		/// </summary>
		private void sortList()
		{
			if(this.dw_list.RowCount > 0)
			{
				// With is_sort "e_name" and type "d" the expression reads "e_name d, p_code a,
				// e_code a, e_no a".
				this.dw_list.SetSort(this.is_sort + " " + this.is_sortType + ", p_code a, e_code a, e_no a");
				this.dw_list.Sort();
			}
		}
		#endregion

		#region labelSave_Click()
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			saveData();
		}
		#endregion

		#region saveData()
		/// <summary>
		/// Validates every row first, then writes "I" rows as inserts and "U" rows as updates,
		/// skipping "N" rows, and finally reloads the grid.
		/// </summary>
		private void saveData()
		{
			string SQL = "";
			int iNosaved = 0;
			
			// Commits the cell being edited so its value is included in both validation and the
			// write.
			this.dw_list.AcceptText();
			
			// The whole validation pass finishes before the database is opened, so any invalid row
			// stops the save with nothing written.
			for(int i=1;i<this.dw_list.RowCount+1;i++) 
			{
				if(this.dw_list.GetItemString(i, "row_status") != "N")
				{
					iNosaved = iNosaved + 1;
				}

				// A row without an employee number cannot be saved.
				if(this.dw_list.IsItemNull(i,"e_no"))
				{
					MessageBox.Show("사원명을 선택하지 않은 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				// p_date must be exactly six characters with no spaces, the YYYYMM form readData
				// filters on.
				if(this.dw_list.GetItemString(i, "p_date").Length != 6)
				{
					MessageBox.Show("급여년월이 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020 년 1 월 : 2020/01","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				if(this.dw_list.GetItemString(i, "p_date").IndexOf(" ") > -1)
				{
					MessageBox.Show("급여년월이 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020 년 1 월 : 2020/01","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				// p_paydate must be exactly eight characters with no spaces, the YYYYMMDD form the
				// copy handler slices at position 6.
				if(this.dw_list.GetItemString(i, "p_paydate").Length != 8)
				{
					MessageBox.Show("지급일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				if(this.dw_list.GetItemString(i, "p_paydate").IndexOf(" ") > -1)
				{
					MessageBox.Show("지급일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
			}
			// Validation passed but no row is marked, so nothing is written.
			if(iNosaved == 0)
			{
				MessageBox.Show("저장할 자료가 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}
			
			// Each statement runs on its own; if one throws, rows written before it stay in
			// payTable and the reload below does not happen.
			for(int i=1;i<this.dw_list.RowCount+1;i++) 
			{
				if(this.dw_list.GetItemString(i, "row_status") == "I") 
				{
					// Placeholder order here must match the order of the Parameters.Add calls
					// below, since OleDb binds by position; in this insert p_minus7 and p_minus8
					// come after p_memo.
					SQL = " insert into payTable ";
					SQL = SQL + "		(e_no, e_child, e_family, p_name, d_name, p_base, p_plus1, p_plus2, p_plus3, p_plus4, p_plus5, ";
					SQL = SQL + "		p_taxfree1, p_taxfree2, p_minus1, p_minus2, p_minus3, p_minus4, p_minus5, p_minus6, p_date, p_paydate, p_memo, p_minus7, p_minus8, payTitle) ";
					SQL = SQL + " values ";
					SQL = SQL + "		(@e_no, @e_child, @e_family, @p_name, @d_name, @p_base, @p_plus1, @p_plus2, @p_plus3, @p_plus4, @p_plus5, ";
					SQL = SQL + "		@p_taxfree1, @p_taxfree2, @p_minus1, @p_minus2, @p_minus3, @p_minus4, @p_minus5, @p_minus6, @p_date, @p_paydate, @p_memo, @p_minus7, @p_minus8, @payTitle) ";

					this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);

					this.oleDbCommand1.Parameters.Add("@e_no",this.dw_list.GetItemDouble(i,"e_no"));
					this.oleDbCommand1.Parameters.Add("@e_child",this.dw_list.GetItemDouble(i,"e_child"));
					this.oleDbCommand1.Parameters.Add("@e_family",this.dw_list.GetItemDouble(i,"e_family"));
					this.oleDbCommand1.Parameters.Add("@p_name",this.dw_list.GetItemString(i,"p_name"));
					this.oleDbCommand1.Parameters.Add("@d_name",this.dw_list.GetItemString(i,"d_name"));
					this.oleDbCommand1.Parameters.Add("@p_base",this.dw_list.GetItemDouble(i,"p_base"));
					this.oleDbCommand1.Parameters.Add("@p_plus1",this.dw_list.GetItemDouble(i,"p_plus1"));
					this.oleDbCommand1.Parameters.Add("@p_plus2",this.dw_list.GetItemDouble(i,"p_plus2"));
					this.oleDbCommand1.Parameters.Add("@p_plus3",this.dw_list.GetItemDouble(i,"p_plus3"));
					this.oleDbCommand1.Parameters.Add("@p_plus4",this.dw_list.GetItemDouble(i,"p_plus4"));
					this.oleDbCommand1.Parameters.Add("@p_plus5",this.dw_list.GetItemDouble(i,"p_plus5"));
					this.oleDbCommand1.Parameters.Add("@p_taxfree1",this.dw_list.GetItemDouble(i,"p_taxfree1"));
					this.oleDbCommand1.Parameters.Add("@p_taxfree2",this.dw_list.GetItemDouble(i,"p_taxfree2"));
					this.oleDbCommand1.Parameters.Add("@p_minus1",this.dw_list.GetItemDouble(i,"p_minus1"));
					this.oleDbCommand1.Parameters.Add("@p_minus2",this.dw_list.GetItemDouble(i,"p_minus2"));
					this.oleDbCommand1.Parameters.Add("@p_minus3",this.dw_list.GetItemDouble(i,"p_minus3"));
					this.oleDbCommand1.Parameters.Add("@p_minus4",this.dw_list.GetItemDouble(i,"p_minus4"));
					this.oleDbCommand1.Parameters.Add("@p_minus5",this.dw_list.GetItemDouble(i,"p_minus5"));
					this.oleDbCommand1.Parameters.Add("@p_minus6",this.dw_list.GetItemDouble(i,"p_minus6"));
					this.oleDbCommand1.Parameters.Add("@p_date",this.dw_list.GetItemString(i,"p_date"));
					this.oleDbCommand1.Parameters.Add("@p_paydate",this.dw_list.GetItemString(i,"p_paydate"));

					// A blank or whitespace-only memo is written as a single space.
					if(this.dw_list.GetItemString(i,"p_memo").Trim() == "")
					{
						this.oleDbCommand1.Parameters.Add("@p_memo"," ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@p_memo",this.dw_list.GetItemString(i,"p_memo"));
					}

					this.oleDbCommand1.Parameters.Add("@p_minus7",this.dw_list.GetItemDouble(i,"p_minus7"));
					this.oleDbCommand1.Parameters.Add("@p_minus8",this.dw_list.GetItemDouble(i,"p_minus8"));
					// The payTitle of a new row is the currently selected register name.
					this.oleDbCommand1.Parameters.Add("@payTitle",this.comboBoxList.SelectedItem.ToString());
					
										
					this.oleDbCommand1.ExecuteNonQuery();
					
					this.oleDbCommand1.Dispose();
				}
				else if(this.dw_list.GetItemString(i, "row_status") == "U") 
				{
					// The update lists p_minus7 and p_minus8 before p_date, and the Parameters.Add
					// calls follow that order; it does not change payTitle.
					SQL = " update ";
					SQL = SQL + "		payTable ";
					SQL = SQL + "	set ";
					SQL = SQL + "		e_no = @e_no, ";
					SQL = SQL + "		e_child = @e_child, ";
					SQL = SQL + "		e_family = @e_family, ";
					SQL = SQL + "		p_name = @p_name, ";
					SQL = SQL + "		d_name = @d_name, ";
					SQL = SQL + "		p_base = @p_base, ";
					SQL = SQL + "		p_plus1 = @p_plus1, ";
					SQL = SQL + "		p_plus2 = @p_plus2, ";
					SQL = SQL + "		p_plus3 = @p_plus3, ";
					SQL = SQL + "		p_plus4 = @p_plus4, ";
					SQL = SQL + "		p_plus5 = @p_plus5, ";
					SQL = SQL + "		p_taxfree1 = @p_taxfree1, ";
					SQL = SQL + "		p_taxfree2 = @p_taxfree2, ";
					SQL = SQL + "		p_minus1 = @p_minus1, ";
					SQL = SQL + "		p_minus2 = @p_minus2, ";
					SQL = SQL + "		p_minus3 = @p_minus3, ";
					SQL = SQL + "		p_minus4 = @p_minus4, ";
					SQL = SQL + "		p_minus5 = @p_minus5, ";
					SQL = SQL + "		p_minus6 = @p_minus6, ";
					SQL = SQL + "		p_minus7 = @p_minus7, ";
					SQL = SQL + "		p_minus8 = @p_minus8, ";
					SQL = SQL + "		p_date = @p_date, ";
					SQL = SQL + "		p_paydate = @p_paydate, ";
					SQL = SQL + "		p_memo = @p_memo ";
					SQL = SQL + "	where ";
					SQL = SQL + "		pay_no = @pay_no ";

					this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);

					this.oleDbCommand1.Parameters.Add("@e_no",this.dw_list.GetItemDouble(i,"e_no"));
					this.oleDbCommand1.Parameters.Add("@e_child",this.dw_list.GetItemDouble(i,"e_child"));
					this.oleDbCommand1.Parameters.Add("@e_family",this.dw_list.GetItemDouble(i,"e_family"));
					this.oleDbCommand1.Parameters.Add("@p_name",this.dw_list.GetItemString(i,"p_name"));
					this.oleDbCommand1.Parameters.Add("@d_name",this.dw_list.GetItemString(i,"d_name"));
					this.oleDbCommand1.Parameters.Add("@p_base",this.dw_list.GetItemDouble(i,"p_base"));
					this.oleDbCommand1.Parameters.Add("@p_plus1",this.dw_list.GetItemDouble(i,"p_plus1"));
					this.oleDbCommand1.Parameters.Add("@p_plus2",this.dw_list.GetItemDouble(i,"p_plus2"));
					this.oleDbCommand1.Parameters.Add("@p_plus3",this.dw_list.GetItemDouble(i,"p_plus3"));
					this.oleDbCommand1.Parameters.Add("@p_plus4",this.dw_list.GetItemDouble(i,"p_plus4"));
					this.oleDbCommand1.Parameters.Add("@p_plus5",this.dw_list.GetItemDouble(i,"p_plus5"));
					this.oleDbCommand1.Parameters.Add("@p_taxfree1",this.dw_list.GetItemDouble(i,"p_taxfree1"));
					this.oleDbCommand1.Parameters.Add("@p_taxfree2",this.dw_list.GetItemDouble(i,"p_taxfree2"));
					this.oleDbCommand1.Parameters.Add("@p_minus1",this.dw_list.GetItemDouble(i,"p_minus1"));
					this.oleDbCommand1.Parameters.Add("@p_minus2",this.dw_list.GetItemDouble(i,"p_minus2"));
					this.oleDbCommand1.Parameters.Add("@p_minus3",this.dw_list.GetItemDouble(i,"p_minus3"));
					this.oleDbCommand1.Parameters.Add("@p_minus4",this.dw_list.GetItemDouble(i,"p_minus4"));
					this.oleDbCommand1.Parameters.Add("@p_minus5",this.dw_list.GetItemDouble(i,"p_minus5"));
					this.oleDbCommand1.Parameters.Add("@p_minus6",this.dw_list.GetItemDouble(i,"p_minus6"));
					this.oleDbCommand1.Parameters.Add("@p_minus7",this.dw_list.GetItemDouble(i,"p_minus7"));
					this.oleDbCommand1.Parameters.Add("@p_minus8",this.dw_list.GetItemDouble(i,"p_minus8"));
					this.oleDbCommand1.Parameters.Add("@p_date",this.dw_list.GetItemString(i,"p_date"));
					this.oleDbCommand1.Parameters.Add("@p_paydate",this.dw_list.GetItemString(i,"p_paydate"));

					if(this.dw_list.GetItemString(i,"p_memo").Trim() == "")
					{
						this.oleDbCommand1.Parameters.Add("@p_memo"," ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@p_memo",this.dw_list.GetItemString(i,"p_memo"));
					}

					// pay_no is added last because its placeholder sits last, in the where clause.
					this.oleDbCommand1.Parameters.Add("@pay_no",this.dw_list.GetItemDouble(i,"pay_no"));

					this.oleDbCommand1.ExecuteNonQuery();
					
					this.oleDbCommand1.Dispose();
				}
			}
			
			this.oleDbConnection1.Close();

			// Reloading replaces the grid's rows with what payTable now holds, so the "I" and "U"
			// marks are gone and inserted rows show their new pay_no.
			readData();
			MessageBox.Show("저장하였습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}
		#endregion

		/// <summary>
		/// A double-click on a column header sets that column as the sort key and flips the
		/// direction.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header text objects are named after their column with a _tt1 to _tt6 suffix.
			string l_strHeaderName = this.dw_list.ObjectUnderMouse.Gob.Name;

			if(l_strHeaderName.EndsWith("_tt1") || l_strHeaderName.EndsWith("_tt2") || l_strHeaderName.EndsWith("_tt3") || l_strHeaderName.EndsWith("_tt4") || l_strHeaderName.EndsWith("_tt5") || l_strHeaderName.EndsWith("_tt6"))
			{
				
				// The direction flips on every header double-click, so choosing a new column may
				// start it descending.
				if(this.is_sortType == "d")
				{
					this.is_sortType = "a";
				}
				else
				{
					this.is_sortType = "d";
				}

				// Removing the suffix yields the column name, so "e_name_tt1" becomes "e_name".
				this.is_sort = l_strHeaderName.Replace("_tt1","").Replace("_tt2","").Replace("_tt3","").Replace("_tt4","").Replace("_tt5","").Replace("_tt6","");

				sortList();
			}
			
		}

		/// <summary>
		/// Keyboard shortcuts for the grid and both date pickers: Ctrl+Insert adds, Ctrl+Delete
		/// deletes, F2 saves, F7 exports and F8 prints dw_list directly.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control)
				{
					labelAdd_Click(sender,null);
				}
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control)
				{
					labelDelete_Click(sender,null);
				}
			}
			else if(e.KeyCode == Keys.F2)
			{
				// Handlers are called with null event arguments; none of them read those
				// arguments.
				labelSave_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				labelExcelDetail_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender,null);
			}
		}

		/// <summary>
		/// Same shortcuts as the grid, plus Enter, which runs the search.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control)
				{
					labelAdd_Click(sender,null);
				}
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control)
				{
					labelDelete_Click(sender,null);
				}
			}
			else if(e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				labelExcelDetail_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender,null);
			}
			// A separate if rather than another else branch, checked after the shortcut chain.
			if(e.KeyCode == Keys.Return)
			{
				labelSearch_Click(sender,e);
			}



		}

		/// <summary>
		/// Deletes the current row: locked rows are refused, unsaved new rows are only removed from
		/// the grid, and stored rows are deleted from payTable by pay_no first.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			if(this.dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			// protectNote "Y" marks a closed record that cannot be deleted.
			if(this.dw_list.GetItemString(this.dw_list.CurrentRow,"protectNote") == "Y")
			{
				MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("정말로 삭제하시겠습니까 ?","obsatec 간편장부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// A row still marked "I" has no record in payTable, so only the grid row is removed.
			if(this.dw_list.GetItemString(this.dw_list.CurrentRow,"row_status") == "I")
			{
				this.dw_list.DeleteRow(this.dw_list.CurrentRow);
				
				if(this.dw_list.CurrentRow > 0)
				{
					this.dw_list.SelectRow(this.dw_list.CurrentRow,true);
				}
				return;
			}

			string SQL = "";

			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			// The delete targets the stored record by its pay_no.
			SQL = " delete ";	
			SQL = SQL + "		from payTable ";
			SQL = SQL + " where ";
			SQL = SQL + "		pay_no = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow,"pay_no");

			this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			// After DeleteRow, CurrentRow points to a neighbouring row, which is highlighted if
			// one exists.
			this.dw_list.DeleteRow(this.dw_list.CurrentRow);
				
			if(this.dw_list.CurrentRow > 0)
			{
				this.dw_list.SelectRow(this.dw_list.CurrentRow,true);
			}

			MessageBox.Show("해당 급여를 삭제하였습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Wired to TextChanged but empty; searching runs only through the button or Enter.
		/// </summary>
		private void textBoxSearch_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Switching registers warns about the all-registers view, sets checkBoxAuto's visibility,
		/// loads the matching header titles and reloads rows.
		/// </summary>
		private void comboBoxList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.comboBoxList.SelectedItem.ToString() == "[모든 급여 대장]")
			{
				MessageBox.Show("모든 급여 대장을 선택하셨습니다.\r\n\r\n각 급여 대장마다 양식이 다르기 때문에, 모든 급여 대장을 선택시에는 기본 급여 대장 양식으로 나타납니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

			// Hiding checkBoxAuto disables recalculation in every register other than "기본 급여 대장",
			// because both recalculation paths check Visible.
			if(this.comboBoxList.SelectedItem.ToString() == "기본 급여 대장")
			{
				this.checkBoxAuto.Visible = true;
			}
			else
			{
				this.checkBoxAuto.Visible = false;
			}
			
			// Titles are loaded before readData so the reloaded rows appear under the right
			// headers.
			loadPayTitle();
			readData();
		}

		#region loadTypeNames()
		/// <summary>
		/// Fills comboBoxList with every title in payTitleTable in ascending order and then appends
		/// "[모든 급여 대장]" as the last entry.
		/// </summary>
		public void loadTypeNames()
		{
			string SQL = "";
			
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			SQL = " select ";
			SQL = SQL + "		pTitle ";
			SQL = SQL + "	from ";
			SQL = SQL + "		payTitleTable ";
			SQL = SQL + "	order by ";
			SQL = SQL + "		pTitle asc ";

			this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
			OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

			// Old items are cleared before the new list is read in, so repeated calls do not
			// duplicate entries.
			this.comboBoxList.Items.Clear();
		
			while(oleDbDataReader1.Read())
			{
				this.comboBoxList.Items.Add(oleDbDataReader1.GetString(0));
			}

			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			// The all-registers entry is added after the query, so it is always last and the only
			// entry when payTitleTable is empty.
			this.comboBoxList.Items.Add("[모든 급여 대장]");

			// Selecting index 0 raises SelectedIndexChanged whenever the index changes, which
			// loads titles and rows.
			this.comboBoxList.SelectedIndex = 0;
		}
		#endregion

		/// <summary>
		/// Only the employee lists reload here; the grid's own retirement filter applies at the
		/// next readData.
		/// </summary>
		private void checkBoxCheckRetire_CheckedChanged(object sender, System.EventArgs e)
		{
			loadEmployee();
		}

		/// <summary>
		/// Copies every grid row, saved or not, into payTable as new records for the chosen year
		/// and month under the selected register.
		/// </summary>
		private void labelCopyPayManager_Click(object sender, System.EventArgs e)
		{
			if(this.dw_list.RowCount == 0)
			{
				MessageBox.Show("복사할 자료가 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			if(this.comboBoxCopyYear.SelectedIndex < 0)
			{
				MessageBox.Show("복사할 년도를 선택해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			if(this.comboBoxCopyMonth.SelectedIndex < 0)
			{
				MessageBox.Show("복사할 월을 선택해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("현재 화면상의 자료들을 " + this.comboBoxCopyYear.SelectedItem.ToString() + " " + this.comboBoxCopyMonth.SelectedItem.ToString() + " 복사하시겠습니까 ?","obsatec 간편장부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			
			string SQL = "";
			int intYear;
			int intMonth;
			string strYear;
			string strMonth;

			// Indexes map back to numbers: year index 3 gives 2008 and month index 0 gives 1,
			// padded to "01".
			intYear = this.comboBoxCopyYear.SelectedIndex + 2005;
			intMonth = this.comboBoxCopyMonth.SelectedIndex + 1;

			strYear = intYear.ToString();
			strMonth = intMonth.ToString();

			if(strMonth.Length == 1)
			{
				strMonth = "0" + intMonth.ToString();
			}
			
			// Commits the current edit so the values checked and copied are the ones on screen.
			this.dw_list.AcceptText();

			// Checks employee number and pay date for every row before any insert; p_date is not
			// checked because it is replaced.
			for(int i=1;i<this.dw_list.RowCount+1;i++) 
			{

				if(this.dw_list.IsItemNull(i,"e_no"))
				{
					MessageBox.Show("사원명을 선택하지 않은 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
			
				if(this.dw_list.GetItemString(i, "p_paydate").Length != 8)
				{
					MessageBox.Show("지급일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				if(this.dw_list.GetItemString(i, "p_paydate").IndexOf(" ") > -1)
				{
					MessageBox.Show("지급일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
			}
			
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}
			
			for(int i=1;i<this.dw_list.RowCount+1;i++) 
			{
				// The grid rows themselves are rewritten, once every row has passed the checks, before
				// their inserts, and readData replaces them afterwards.
				this.dw_list.SetItemString(i,"p_date",strYear + strMonth);
				// Keeps the day from characters 6 and 7 of the eight-character pay date and puts
				// the target year and month in front, so a day 31 stays 31 whatever the target
				// month.
				this.dw_list.SetItemString(i,"p_paydate", strYear + strMonth + this.dw_list.GetItemString(i, "p_paydate").Substring(6,2));

				// Same insert and parameter order as saveData's insert; the new rows get their own
				// pay_no while the source records stay as they were.
				SQL = " insert into payTable ";
				SQL = SQL + "		(e_no, e_child, e_family, p_name, d_name, p_base, p_plus1, p_plus2, p_plus3, p_plus4, p_plus5, ";
				SQL = SQL + "		p_taxfree1, p_taxfree2, p_minus1, p_minus2, p_minus3, p_minus4, p_minus5, p_minus6, p_date, p_paydate, p_memo, p_minus7, p_minus8, payTitle) ";
				SQL = SQL + " values ";
				SQL = SQL + "		(@e_no, @e_child, @e_family, @p_name, @d_name, @p_base, @p_plus1, @p_plus2, @p_plus3, @p_plus4, @p_plus5, ";
				SQL = SQL + "		@p_taxfree1, @p_taxfree2, @p_minus1, @p_minus2, @p_minus3, @p_minus4, @p_minus5, @p_minus6, @p_date, @p_paydate, @p_memo, @p_minus7, @p_minus8, @payTitle) ";

				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);

				this.oleDbCommand1.Parameters.Add("@e_no",this.dw_list.GetItemDouble(i,"e_no"));
				this.oleDbCommand1.Parameters.Add("@e_child",this.dw_list.GetItemDouble(i,"e_child"));
				this.oleDbCommand1.Parameters.Add("@e_family",this.dw_list.GetItemDouble(i,"e_family"));
				this.oleDbCommand1.Parameters.Add("@p_name",this.dw_list.GetItemString(i,"p_name"));
				this.oleDbCommand1.Parameters.Add("@d_name",this.dw_list.GetItemString(i,"d_name"));
				this.oleDbCommand1.Parameters.Add("@p_base",this.dw_list.GetItemDouble(i,"p_base"));
				this.oleDbCommand1.Parameters.Add("@p_plus1",this.dw_list.GetItemDouble(i,"p_plus1"));
				this.oleDbCommand1.Parameters.Add("@p_plus2",this.dw_list.GetItemDouble(i,"p_plus2"));
				this.oleDbCommand1.Parameters.Add("@p_plus3",this.dw_list.GetItemDouble(i,"p_plus3"));
				this.oleDbCommand1.Parameters.Add("@p_plus4",this.dw_list.GetItemDouble(i,"p_plus4"));
				this.oleDbCommand1.Parameters.Add("@p_plus5",this.dw_list.GetItemDouble(i,"p_plus5"));
				this.oleDbCommand1.Parameters.Add("@p_taxfree1",this.dw_list.GetItemDouble(i,"p_taxfree1"));
				this.oleDbCommand1.Parameters.Add("@p_taxfree2",this.dw_list.GetItemDouble(i,"p_taxfree2"));
				this.oleDbCommand1.Parameters.Add("@p_minus1",this.dw_list.GetItemDouble(i,"p_minus1"));
				this.oleDbCommand1.Parameters.Add("@p_minus2",this.dw_list.GetItemDouble(i,"p_minus2"));
				this.oleDbCommand1.Parameters.Add("@p_minus3",this.dw_list.GetItemDouble(i,"p_minus3"));
				this.oleDbCommand1.Parameters.Add("@p_minus4",this.dw_list.GetItemDouble(i,"p_minus4"));
				this.oleDbCommand1.Parameters.Add("@p_minus5",this.dw_list.GetItemDouble(i,"p_minus5"));
				this.oleDbCommand1.Parameters.Add("@p_minus6",this.dw_list.GetItemDouble(i,"p_minus6"));
				this.oleDbCommand1.Parameters.Add("@p_date",this.dw_list.GetItemString(i,"p_date"));
				this.oleDbCommand1.Parameters.Add("@p_paydate",this.dw_list.GetItemString(i,"p_paydate"));

				if(this.dw_list.GetItemString(i,"p_memo").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@p_memo"," ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@p_memo",this.dw_list.GetItemString(i,"p_memo"));
				}

				this.oleDbCommand1.Parameters.Add("@p_minus7",this.dw_list.GetItemDouble(i,"p_minus7"));
				this.oleDbCommand1.Parameters.Add("@p_minus8",this.dw_list.GetItemDouble(i,"p_minus8"));
				this.oleDbCommand1.Parameters.Add("@payTitle",this.comboBoxList.SelectedItem.ToString());

				this.oleDbCommand1.ExecuteNonQuery();
					
				this.oleDbCommand1.Dispose();
			}
			
			this.oleDbConnection1.Close();

			// The reload shows the current period again, so the copied rows appear only if the
			// target month falls inside it.
			readData();
			MessageBox.Show("선택하신 월로 복사하였습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Wired to comboBoxSort; sorting depends on is_sort and is_sortType, not on the chosen
		/// item.
		/// </summary>
		private void comboBoxSort_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			sortList();
		}

		/// <summary>
		/// Applies the employee picked in the popup to the current grid row, copies the employee's
		/// data and, when recalculation is enabled, computes the deductions in the same steps as
		/// dw_list_ItemChanged with the differences noted below.
		/// </summary>
		private void dw_employee_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string SQL = "";

			int YEAR;
			int Month;
			string FilePath;
			float fltMinus2 = 0, fltMinus3 = 0, fltMinus4 = 0;
			int currentTaxValue = 0, l_intMinus5 = 0, l_intComputePay = 0;
			double doubleTemp = 0;

			YEAR = Convert.ToInt32(this.dateTimePickerFrom.Value.Year);
			Month = Convert.ToInt32(this.dateTimePickerFrom.Value.Month);

			FilePath = System.Windows.Forms.Application.StartupPath;

			// Tax database chosen by the pay-period start month, as in dw_list_ItemChanged.
			if(YEAR > 2015 || (YEAR == 2015 && Month >= 7))
			{
				if(this.oleDbConnection2.State == ConnectionState.Open)
				{
					this.oleDbConnection2.Close();
				}

				if(millionaireMain.is_dbFolder == "기본 폴더")
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + FilePath + "\\taxTable2015.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
				else
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxTable2015.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
			}
			else
			{
				if(this.oleDbConnection2.State == ConnectionState.Open)
				{
					this.oleDbConnection2.Close();				
				}

				if(millionaireMain.is_dbFolder == "기본 폴더")
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + FilePath + "\\taxTable.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
				else
				{
					this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxTable.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
				}
			}

			// The popup hides on any click, including clicks that end the handler below.
			this.dw_employee_list.Visible = false;
		
			// No selected popup row means nothing is applied.
			int detailRow = this.dw_employee_list.CurrentRow;

			if(detailRow < 1)	return;

			// e_no is set from code here, so this handler does the employee lookup and
			// recalculation itself.
			this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"e_no",this.dw_employee_list.GetItemDouble(detailRow,"dp_no"));
			
			// Any status other than "I" becomes "U", so a stored row edited through the popup is
			// updated on save.
			if(this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") != "I") 
			{
				this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
			}

			// Commits the new e_no before the lookup fills the row's other cells.
			this.dw_list.AcceptText();

			SQL = "";
			fltMinus2 = 0;
			fltMinus3 = 0;
			fltMinus4 = 0;
			currentTaxValue = 0;
			l_intMinus5 = 0;
			l_intComputePay = 0;
			doubleTemp = 0;
			
				
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}
				
			// Same three-table lookup and age rule as the e_no branch of dw_list_ItemChanged,
			// writing into dw_list's current row.
			SQL = " select ";
			SQL = SQL + "		d.d_name, p.p_name, e_family, e_child, e_salary, e.e_sn, e.taxRate ";
			SQL = SQL + "	from ";
			SQL = SQL + "		employeeTable e, departmentTable d, positionTable p";
			SQL = SQL + "	where ";
			SQL = SQL + "		e_no = " + this.dw_employee_list.GetItemDouble(detailRow,"dp_no");
			SQL = SQL + "		and e.d_no = d.d_no ";
			SQL = SQL + "		and e.p_no = p.p_no ";
		
			this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);
			OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

			string l_strSN;

			while(oleDbDataReader1.Read())
			{
				this.dw_list.SetItemString(this.dw_list.CurrentRow,"d_name", oleDbDataReader1.GetString(0));
				this.dw_list.SetItemString(this.dw_list.CurrentRow,"p_name", oleDbDataReader1.GetString(1));
				this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"e_family",oleDbDataReader1.GetInt32(2));
				this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"e_child",oleDbDataReader1.GetInt32(3));
				this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"p_base",oleDbDataReader1.GetInt32(4));	
				this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"taxRate",oleDbDataReader1.GetInt32(6));	

				l_strSN = oleDbDataReader1.GetString(5);

				if(l_strSN.Length >= 6)
				{
					l_strSN = "19" + l_strSN.Substring(0,6);
					int l_intYear = Convert.ToInt32(l_strSN.Substring(0, 4));
					int l_intMonth = Convert.ToInt32(l_strSN.Substring(4, 2));
					int l_intDay = Convert.ToInt32(l_strSN.Substring(6,2));
					int l_intAge = System.DateTime.Now.Year - l_intYear;

					if(l_intAge==60)
					{
						if(System.DateTime.Now.Month > l_intMonth)
						{
							this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"e_age",(l_intAge+1));
						}
						else
						{
							this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"e_age",(l_intAge-1));
						}
					}
					else
					{
						this.dw_list.SetItemDouble(this.dw_list.CurrentRow,"e_age",l_intAge);
					}
				}
			}

			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			this.dw_list.AcceptText();

			// The employee data above is applied even when recalculation is off.
			if(!this.checkBoxAuto.Checked) return;
			if(!this.checkBoxAuto.Visible) return;

			// 급여계산.
			l_intComputePay = Convert.ToInt32(this.dw_list.Describe("Evaluate('" + is_computePay + "'," + this.dw_list.CurrentRow + ")"));
			// The gross total is kept before tax-free amounts are subtracted, because health
			// insurance below uses it.
			int l_intGrossPay = l_intComputePay;

			// 소득세 비과세 한도 체크.
			int l_intTaxfree1 = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "p_taxfree1"));
			// Same tax-free caps of 100,000 and 200,000 as dw_list_ItemChanged.
			if(l_intTaxfree1 > 100000)
			{
				l_intTaxfree1 = 100000;
			}
			int l_intTaxfree2 = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "p_taxfree2"));
			if(l_intTaxfree2 > 200000)
			{
				l_intTaxfree2 = 200000;
			}

			// 과세되는 부분만.
			l_intComputePay -= (l_intTaxfree1 + l_intTaxfree2);

			// Rates come from insuranceTable as in dw_list_ItemChanged, but here fltMinus2 is used
			// as read instead of being replaced.
			if(this.oleDbConnection2.State == ConnectionState.Closed)
			{
				this.oleDbConnection2.Open();
			}

			SQL = " select ";
			SQL = SQL + "		minus1, minus2, minus3, minus4 ";
			SQL = SQL + "	from ";
			SQL = SQL + "		insuranceTable ";

			this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection2);
			oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

			// 보험요율 가져오기.
			try
			{
				// If the read fails, the rates stay at the zero they were reset to above.
				while(oleDbDataReader1.Read())
				{
					oleDbDataReader1.GetFloat(0);
					fltMinus2 = oleDbDataReader1.GetFloat(1);
					fltMinus3 = oleDbDataReader1.GetFloat(2);
					fltMinus4 = oleDbDataReader1.GetFloat(3);
				}
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message);
			}

			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();

			// p_minus1 uses 5.64 / 2 percent rather than 6.12, rounded down to tens: taxable
			// 2,850,000 gives 80,370.
			doubleTemp = l_intComputePay * 5.64 / 2 / 100;

			doubleTemp = Math.Floor(doubleTemp / 10) * 10;
			this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "p_minus1", doubleTemp);

			// p_minus7 is 6.55 percent of p_minus1, rounded down to tens as before: 80,370 gives
			// 5,260.
			doubleTemp = doubleTemp * 6.55 / 100;
			l_intMinus5 = Convert.ToInt32(Math.Floor(doubleTemp/10)) * 10;
			this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "p_minus7", l_intMinus5);

			// p_minus2 comes from the insuranceTable rate rather than a fixed 4.5, still rounded
			// down to tens and zero at age 60 or more.
			doubleTemp = l_intComputePay * fltMinus2 / 100;
			l_intMinus5 = Convert.ToInt32(Math.Floor(doubleTemp / 10)) * 10;
			if(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "e_age") >= 60)
			{
				l_intMinus5 = 0;
			}
			
			this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "p_minus2", l_intMinus5);

			// 건강보험.
			fltMinus3 = 0.65f;
			// p_minus3 is based on gross pay, tax-free amounts included: 3,000,000 × 0.65 / 100
			// gives 19,500.
			doubleTemp = l_intGrossPay * fltMinus3 / 100;
			l_intMinus5 = Convert.ToInt32(doubleTemp);
			this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "p_minus3", l_intMinus5);

			// 소득세.
			string l_strField = "tax";

			// Same column-name rule as dw_list_ItemChanged: "tax" plus family + child from month 7
			// of 2015, or family + child − 1 for earlier periods with two or more children.
			l_intMinus5 = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "e_family"));

			if(YEAR > 2015 || (YEAR == 2015 && Month >= 7))
			{
				l_intMinus5 = l_intMinus5 + Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "e_child"));
				l_strField = l_strField + l_intMinus5.ToString();
			}
			else
			{	
				if(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "e_child") >= 2)
				{
					l_intMinus5 = l_intMinus5 + Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "e_child")) - 1;
					l_strField = l_strField + l_intMinus5.ToString();
				}
				else
				{
					l_strField = l_strField + l_intMinus5.ToString();
				}
			}

			// 1000만원 이상 넘어가는 것이 있으면, 초과금액만 계산.
			if(l_intComputePay >= 10000000)
			{
				// Holds the excess over 10,000,000, read only in the top bracket.
				l_intMinus5 = l_intComputePay - 10000000;
			}

			l_intComputePay = l_intComputePay / 1000;
			
			// Same three-way bracket choice on pay in thousands: under 800 no tax, from 10,000 the
			// column maximum plus excess × 0.95 × 0.35, otherwise the matching payFrom/payTo row.
			if(l_intComputePay < 800)
			{
				currentTaxValue = 0;
			}
			else if(l_intComputePay >= 10000)
			{
				// A failure or empty result falls back to a tax of zero, as in the other branch.
				SQL = " select ";
				SQL = SQL + "		max(" + l_strField + ") ";
				SQL = SQL + "	from ";
				SQL = SQL + "		taxTable ";

				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection2);
				try
				{
					currentTaxValue = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());

					doubleTemp = Convert.ToDouble(l_intMinus5) * 0.95 * 0.35;

					currentTaxValue = currentTaxValue + Convert.ToInt32(doubleTemp);
				}
				catch
				{
					currentTaxValue = 0;
				}
					
				this.oleDbCommand1.Dispose();
			}
			else
			{
				SQL = " select ";
				SQL = SQL + l_strField;
				SQL = SQL + "	from ";
				SQL = SQL + "		taxTable ";
				SQL = SQL + "	where ";
				SQL = SQL + "		payFrom <= " + l_intComputePay.ToString();
				SQL = SQL + "		and payTo > " + l_intComputePay.ToString();

				this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection2);
					
				try
				{
					currentTaxValue = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
				}
				catch
				{
					currentTaxValue = 0;
				}

				this.oleDbCommand1.Dispose();
			}

			this.oleDbConnection2.Close();

			// Scaled by taxRate percent, truncated and cut down to tens, then local tax follows
			// from fltMinus4 as in dw_list_ItemChanged.
			currentTaxValue = (int)(currentTaxValue * this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "taxRate") / 100);

			currentTaxValue = currentTaxValue / 10;
			currentTaxValue = currentTaxValue * 10;
			this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "p_minus4", currentTaxValue);

			// 지방세.
			doubleTemp = currentTaxValue * fltMinus4 / 100;
			l_intMinus5 = Convert.ToInt32(Math.Floor(doubleTemp));
			l_intMinus5 = l_intMinus5 / 10;
			l_intMinus5 = l_intMinus5 * 10;
			this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "p_minus5", l_intMinus5);
		}

		/// <summary>
		/// Shows the employee popup when the e_no cell is clicked and hides it for clicks
		/// elsewhere; optionally records the mouse position.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int l_FirstRowOnPage;
			int l_y;
			int l_totalHeight;

			// ObjectUnderMouse.Gob.Name identifies the clicked object; only the e_no column opens
			// the popup.
			if(this.dw_list.ObjectUnderMouse.Gob.Name == "e_no")
			{
				// Vertical position is 68 + (rows from the first visible row + 1) × 48 + 63:
				// CurrentRow 5 with first visible row 3 gives 68 + 3 × 48 + 63 = 275.
				l_FirstRowOnPage = Convert.ToInt32(this.dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
				l_y = 68 + ((this.dw_list.CurrentRow - l_FirstRowOnPage + 1) * 48) + 63;
			
				l_totalHeight = l_y + this.dw_employee_list.Height;

				// If the popup's bottom plus 48 would pass the form height, it is moved up to end
				// 48 above the form's bottom edge.
				if(l_totalHeight + (48*1) > this.Size.Height)
				{
					l_y = this.Size.Height - this.dw_employee_list.Height - (48*1);
				}
			
				// The x position is fixed at 131, and the popup stays visible until a click in it
				// or elsewhere on the grid.
				this.dw_employee_list.Location = new System.Drawing.Point(131,l_y);
				this.dw_employee_list.Visible = true;
			}
			else
			{
				this.dw_employee_list.Visible = false;
			}
			
			// The position is recorded only when the shared millionaireMain.ib_checkDwByMouse flag
			// is on.
			if(!millionaireMain.ib_checkDwByMouse) return;
			this.ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// While the shared flag is on, each real mouse movement over the grid sends an F9
		/// keystroke.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;
			
			// Move events that report the recorded location again are ignored, so F9 is sent only
			// on actual movement.
			if(this.ip_nowMousePosition == e.Location)
			{
				return;
			}
			
			this.ip_nowMousePosition = e.Location;

			// SendKeys.Send queues the keystroke for whichever control has focus.
			SendKeys.Send("{F9}");
		}

	}
}
