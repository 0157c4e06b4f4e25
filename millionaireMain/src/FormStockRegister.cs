/*
 * Shows the stock register table from the Jet database in an editable DataWindow grid, where the
 * user can search, sort, add, edit, delete, save, export to Excel, print, and import rows from a
 * spreadsheet or tab-delimited text file. Each time the form is activated it reloads the dropdown
 * lists (clients, stock type codes, warehouses, units) and then the grid. Each grid row carries a
 * row_status of "N", "I" or "U", which labelSave_Click reads to choose between an INSERT, an
 * UPDATE or no write. The ib_retrieve flag is raised while code changes the grid, so the item and
 * row-focus handlers skip their work during loads and inserts. Two floating helpers, a month
 * calendar and a client list, are placed over the current row by pixel arithmetic and are hidden
 * again by most actions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.IO;

namespace millionaireMain
{
	public class FormStockRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Held true while code fills or reshapes the grid, so ItemChanged, RowFocusChanging,
		/// ItemFocusChanged and both sort combo handlers return at once. Every path that sets it
		/// must clear it again, or later user edits would stop being marked "U".
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// wh_no of the first row loadWareHouse reads, which is the lowest visible wh_no because
		/// that query orders by wh_no ascending. New and imported rows get it as their default
		/// warehouse. It stays 0 until a warehouse has been read.
		/// </summary>
		private int ii_firstWh = 0;
		/// <summary>
		/// Paired by index with ial_wareHouseIDList: entry i here is the name of the warehouse
		/// whose wh_no, kept as a string, is entry i there. The Excel import uses the pair to turn
		/// a cell's warehouse name into a wh_no.
		/// </summary>
		private ArrayList ial_wareHouseNameList;
		private ArrayList ial_wareHouseIDList;
		/// <summary>
		/// Paired by index with ial_stockCodeIDList and holding trimmed code names. The Excel
		/// import uses the pair to turn a code name into a st_code.
		/// </summary>
		private ArrayList ial_stockCodeNameList;
		private ArrayList ial_stockCodeIDList;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private Sybase.DataWindow.DataWindowControl dw_client_mini;
		private System.Windows.Forms.Label labelFromExcel;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.Label labelSelectAll;
		/// <summary>
		/// Last pointer position seen over the grid, so that MouseMove acts only when the position
		/// really changes.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxSortCondition;
		private System.Windows.Forms.ComboBox comboBoxSortType;
		/// <summary>
		/// Column name passed to SetSort by sortList, set by comboBoxSortCondition. Its initial
		/// value matches combo index 0.
		/// </summary>
		private string is_sort = "st_registerdate";
		/// <summary>
		/// Sort direction appended after is_sort: "a" for ascending, "d" for descending. Its
		/// initial value matches combo index 1.
		/// </summary>
		private string is_sortType = "d";
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// ial_whname and ial_whno are a second index-paired warehouse name/number list, filled
		/// alongside the lists above. The Excel export uses them to print a warehouse name in place
		/// of wh_no.
		/// </summary>
		ArrayList ial_whname = new ArrayList();
		ArrayList ial_whno = new ArrayList();

		public FormStockRegister()
		{
			InitializeComponent();

			string appFolder = System.Windows.Forms.Application.StartupPath;
			// When the configured folder is the default-folder label, the database file is opened
			// from the executable's folder, and otherwise from the configured folder. Only the
			// Data Source differs between the two branches.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + appFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=<DB_PASSWORD>;" ;
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=<DB_PASSWORD>;" ;
			}

			// Replaces the absolute library path the designer wrote, so the .pbl is looked up in
			// the executable's folder.
			dw_list.LibraryList = appFolder + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_stock_register";

			// dw_excel and dw_print are created here and never added to the form's controls. They
			// serve only as off-screen sources for SaveAs and PrintDialog.
			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = appFolder + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_stock_register_excel";

			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = appFolder + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_stock_register_print";

			dw_client_mini.LibraryList = appFolder + "\\millionaire.pbl";
			dw_client_mini.DataWindowObject = "dw_client_mini";

			dw_list.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_client_mini.SetRedrawOn();

			// The loaders clear and refill these lists on every activation, so they must exist
			// before the first Activated event.
			ial_wareHouseNameList = new ArrayList();
			ial_wareHouseIDList = new ArrayList();
			ial_stockCodeNameList = new ArrayList();
			ial_stockCodeIDList = new ArrayList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockRegister));
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxSortType = new System.Windows.Forms.ComboBox();
			this.comboBoxSortCondition = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSelectAll = new System.Windows.Forms.Label();
			this.labelFromExcel = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelSearch = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.comboBoxSortType);
			this.panel2.Controls.Add(this.comboBoxSortCondition);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.labelSelectAll);
			this.panel2.Controls.Add(this.labelFromExcel);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.labelSearch);
			this.panel2.Controls.Add(this.textBoxSearch);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1008, 36);
			this.panel2.TabIndex = 135;
			// 
			// comboBoxSortType
			// 
			this.comboBoxSortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSortType.Items.AddRange(new object[] {
																  "오름차순",
																  "내림차순"});
			this.comboBoxSortType.Location = new System.Drawing.Point(405, 8);
			this.comboBoxSortType.Name = "comboBoxSortType";
			this.comboBoxSortType.Size = new System.Drawing.Size(73, 20);
			this.comboBoxSortType.TabIndex = 143;
			this.comboBoxSortType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortType_SelectedIndexChanged);
			// 
			// comboBoxSortCondition
			// 
			this.comboBoxSortCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSortCondition.Items.AddRange(new object[] {
																	   "등록일자",
																	   "재고명",
																	   "재고분류",
																	   "규격",
																	   "단위",
																	   "창고/위치",
																	   "구입처",
																	   "매입단가",
																	   "매출단가",
																	   "초기수량",
																	   "현재수량",
																	   "적정수량",
                                                                       "연동키워드"});
			this.comboBoxSortCondition.Location = new System.Drawing.Point(314, 8);
			this.comboBoxSortCondition.Name = "comboBoxSortCondition";
			this.comboBoxSortCondition.Size = new System.Drawing.Size(91, 20);
			this.comboBoxSortCondition.TabIndex = 142;
			this.comboBoxSortCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortCondition_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(283, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 15);
			this.label1.TabIndex = 141;
			this.label1.Text = "정렬";
			// 
			// labelSelectAll
			// 
			this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectAll.Image")));
			this.labelSelectAll.Location = new System.Drawing.Point(197, 8);
			this.labelSelectAll.Name = "labelSelectAll";
			this.labelSelectAll.Size = new System.Drawing.Size(76, 20);
			this.labelSelectAll.TabIndex = 140;
			this.labelSelectAll.Text = "전체 선택";
			this.labelSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
			// 
			// labelFromExcel
			// 
			this.labelFromExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFromExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelFromExcel.Image")));
			this.labelFromExcel.Location = new System.Drawing.Point(487, 8);
			this.labelFromExcel.Name = "labelFromExcel";
			this.labelFromExcel.Size = new System.Drawing.Size(120, 20);
			this.labelFromExcel.TabIndex = 139;
			this.labelFromExcel.Text = "엑셀에서 가져오기";
			this.labelFromExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFromExcel.Click += new System.EventHandler(this.labelFromExcel_Click);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(687, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 138;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(609, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 137;
			this.labelExcel.Text = "엑셀저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(9, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 15);
			this.label2.TabIndex = 136;
			this.label2.Text = "품명";
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(118, 8);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(76, 20);
			this.labelSearch.TabIndex = 133;
			this.labelSearch.Text = "검 색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(41, 8);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(75, 21);
			this.textBoxSearch.TabIndex = 132;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(929, 8);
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
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(773, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "재고 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(851, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_stock_register";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(1008, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.monthCalendar1);
			this.panel1.Controls.Add(this.dw_client_mini);
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 482);
			this.panel1.TabIndex = 136;
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.BackColor = System.Drawing.Color.White;
			this.monthCalendar1.Location = new System.Drawing.Point(58, 128);
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 4;
			this.monthCalendar1.Visible = false;
			this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
			// 
			// dw_client_mini
			// 
			this.dw_client_mini.DataWindowObject = "dw_client_mini";
			this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
			this.dw_client_mini.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_client_mini.Location = new System.Drawing.Point(226, 140);
			this.dw_client_mini.Name = "dw_client_mini";
			this.dw_client_mini.Size = new System.Drawing.Size(688, 224);
			this.dw_client_mini.TabIndex = 5;
			this.dw_client_mini.Text = "dataWindowControl1";
			this.dw_client_mini.Visible = false;
			this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataWindowControl1_MouseUp);
			this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dataWindowControl1_DataWindowKeyDown);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편 장부_재고등록";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormStockRegister
			// 
			this.ClientSize = new System.Drawing.Size(1008, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormStockRegister";
			this.ShowInTaskbar = false;
			this.Text = "재고 등록";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormStockRegister_Activated);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex raises SelectedIndexChanged. With ib_retrieve up, those
			// handlers return, so is_sort and is_sortType keep their initial values while the
			// combos show matching entries: index 0 for register date and index 1 for descending.
			ib_retrieve = true;
			comboBoxSortCondition.SelectedIndex = 0;
			comboBoxSortType.SelectedIndex = 1;
			ib_retrieve = false;
		}

		/// <summary>
		/// Replaces the grid contents with the visible rows of stockRegisterTable, filtered by a
		/// name substring when the search box is not blank, then applies the current sort and
		/// renumbers the rows.
		/// </summary>
		private void loadData()
		{
			string sql = "";
			int	rtn = 0;

			// Redraw is off so the grid does not repaint after each inserted row. The popups are
			// hidden because their positions depend on rows that are about to change.
			dw_list.SetRedrawOff();
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;

			sql =  " select ";
			sql += "		st_no, st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_registerdate, st_init_amount, st_safe_amount, sell_price, linkMemo ";
			sql += "	from ";
			sql += "		stockRegisterTable ";
			sql += " where ";
			sql += "		st_visible = 'Y' ";
			// This blank-text test and the one before Parameters.Add must agree. OleDb binds
			// parameters by position, so a placeholder without a value, or a value without a
			// placeholder, makes the command fail.
			if(textBoxSearch.Text.Trim() != "")
			{
				sql += "		and st_name like @dataValue";
			}

			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}
			
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			if(textBoxSearch.Text.Trim() != "")
			{
				// Wraps the untrimmed text in LIKE wildcards, so a search for "bolt" becomes
				// "%bolt%" and matches any name that contains it.
				oleDbCommand1.Parameters.Add("@dataValue", "%" + textBoxSearch.Text + "%");
			}

			try
			{
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

				// Raised before Reset so that the InsertRow and SetItem calls below do not raise
				// the handlers that mark rows as edited.
				ib_retrieve = true;
				dw_list.Reset();
				while(myReader.Read())
				{
					// InsertRow(0) appends after the last row, so rows keep the reader's order
					// until sortList runs.
					rtn = dw_list.InsertRow(0);
					// Reader ordinals follow the select list: 0 is st_no, 5 is wh_no, 12 is
					// linkMemo. If a typed getter throws, the catch shows the message and the grid
					// keeps the rows read before that point.
					dw_list.SetItemDouble(rtn, "st_no", myReader.GetInt32(0));
					dw_list.SetItemString(rtn, "st_name", myReader.GetString(1));
					dw_list.SetItemString(rtn, "st_code", myReader.GetString(2));
					dw_list.SetItemString(rtn, "st_size", myReader.GetString(3));
					dw_list.SetItemString(rtn, "st_each", myReader.GetString(4));
					dw_list.SetItemDouble(rtn, "wh_no", myReader.GetInt32(5));
					dw_list.SetItemString(rtn, "st_buy_from", myReader.GetString(6));
					dw_list.SetItemDouble(rtn, "st_price", myReader.GetInt32(7));
					dw_list.SetItemString(rtn, "st_registerdate", myReader.GetString(8));
					dw_list.SetItemDouble(rtn, "st_init_amount", myReader.GetInt32(9));
					dw_list.SetItemDouble(rtn, "st_safe_amount", myReader.GetInt32(10));
					dw_list.SetItemDouble(rtn, "sell_price", myReader.GetInt32(11));
					dw_list.SetItemString(rtn, "linkMemo", myReader.GetString(12));
				}
				myReader.Close();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// The command is disposed and the connection closed whether the read succeeded or not.
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			sortList();

			dw_list.SetRedrawOn();
			dw_list.Refresh();

			// Highlights the current row and puts the caret in the name column. When the grid is
			// empty there is no current row, so this step is skipped.
			if ( dw_list.CurrentRow > 0 )
			{
				dw_list.SelectRow(dw_list.CurrentRow, true);
				dw_list.SetColumn("st_name");
			}
			ib_retrieve = false;
		}

		/// <summary>
		/// Builds the sort spec from the two fields. For example, "st_name" with "a" gives "st_name
		/// a". After sorting, st_row is rewritten 1..RowCount in display order so the number column
		/// follows the sort. An empty grid skips the sort, and the loop then does nothing.
		/// </summary>
		private void sortList()
		{
			if ( dw_list.RowCount > 0 )
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}

			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				dw_list.SetItemDouble(i, "st_row", i);
			}
		}

		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			// Builds today's date as yyyyMMdd. A one-digit month makes year+month five characters
			// long, so it is rebuilt with a zero before the month (month 3 becomes "03"). The day
			// is padded the same way when it is below 10.
			string str1 = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			if(str1.Length == 5)
			{
				str1 = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString(); // 하나인 달 : 201201
			}

			if(System.DateTime.Now.Day < 10)
			{
				str1 += "0" + System.DateTime.Now.Day.ToString(); // 한자리인 날짜 : 20120105
			}
			else
			{
				str1 += System.DateTime.Now.Day.ToString(); // 두자리인 날짜 : 20120113
			}

			// Blocks ItemChanged and RowFocusChanging while the new row is set up, and clears the
			// highlight from the row that loses focus.
			ib_retrieve = true;
			if ( dw_list.CurrentRow > 0 )
			{
				dw_list.SelectRow(dw_list.CurrentRow, false);
			}

			// The row is appended at the end, so rtn equals the new RowCount and is also a valid
			// st_row number.
			int rtn = dw_list.InsertRow(0);
			// "I" makes labelSave_Click INSERT this row. A row that has never been saved stays "I"
			// even after it is edited, because ItemChanged changes only "N" rows.
			dw_list.SetItemString(rtn, "row_status", "I");
			dw_list.SetRow(rtn);
			dw_list.SelectRow(rtn, true);
			dw_list.SetItemString(rtn, "st_registerdate", str1);
			dw_list.ScrollToRow(rtn);
			dw_list.SetItemDouble(rtn, "st_row", rtn);
			dw_list.SetItemDouble(rtn, "wh_no", ii_firstWh);
			ib_retrieve = false;
		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			int checkCount = 0;
			// AcceptText commits the cell being edited, so a checkbox ticked just before the click
			// is counted.
			dw_list.AcceptText();

			string sql = "";
			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Counts rows whose chk is "Y". If none are ticked, or the user answers No, the method
			// returns before opening the connection.
			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				if(dw_list.GetItemString(i, "chk") == "Y")
				{
					checkCount ++;
				}
			}
			if(checkCount == 0)
			{
				MessageBox.Show("삭제를 원하시는 자료는 목록에서 제일 왼쪽에 있는 [] 란을 우선 체크해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}

			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			string aaa = "0";

			// RowCount is read again on each pass because rows are removed inside the loop.
			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				if(dw_list.GetItemString(i, "chk") != "N")
				{
					// Rows still marked "I" exist only on screen, so they are removed from the
					// grid without touching the database.
					if(dw_list.GetItemString(i, "row_status") == "I")
					{
						dw_list.DeleteRow(i);
						// DeleteRow moves every later row up by one, so the index steps back to
						// look at the row that moved into position i. Without it, the row after
						// each deleted one would be skipped.
						i--;
					}
					else
					{
						/*  입고 / 출고 삭제  */
						sql =  " select ";
						sql += "		count(*) ";
						sql += "	from ";
						sql += "		stockInTable ";
						sql += " where ";
						sql += "		st_name = @dataValue ";

						aaa = "0";
						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@dataValue", dw_list.GetItemString(i, "st_name"));

						try
						{
							// COUNT(*) of stock-in records that carry this exact st_name. If the
							// query throws, the count is treated as "0", so the register row is
							// still deleted and the in-history is left as it is.
							aaa = oleDbCommand1.ExecuteScalar().ToString().Trim();
						}
						catch(Exception exq)
						{
							aaa = "0";
						}
						oleDbCommand1.Dispose();

						// When history exists, Yes deletes those stockInTable rows. No keeps them,
						// renamed with a marker prefix so they no longer match any registered
						// name.
						if(aaa != "0" && aaa != "")
						{
							if(MessageBox.Show("삭제하시려는 [" + dw_list.GetItemString(i, "st_name") + "] 재고로 등록된 입고 내역이 있습니다.\r\n\r\n재고 입고 내역까지 모두 지우시려면 [예] 를 클릭하시고 \r\n\r\n재고 입고 내역을 지우지않고 남겨두시려면 [아니오] 를 클릭하십시오.", "유리트간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								sql =  " delete from ";
								sql += "		stockInTable ";
								sql += " where ";
								sql += "		st_name = @dataValue ";

								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
								oleDbCommand1.Parameters.Add("@dataValue", dw_list.GetItemString(i, "st_name"));
								oleDbCommand1.ExecuteNonQuery();
							}
							else
							{
								sql =  " update ";
								sql += "		stockInTable ";
								sql += " set ";
								sql += "		st_name = @newName ";
								sql += " where ";
								sql += "		st_name = @dataValue ";

								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
								// Parameters are added in the order their placeholders appear, SET
								// before WHERE, because OleDb binds them by position. Single
								// quotes are removed only from the new name, while the WHERE value
								// is the unchanged name.
								oleDbCommand1.Parameters.Add("@newName", "[삭제] " + dw_list.GetItemString(i, "st_name").Replace("'", ""));
								oleDbCommand1.Parameters.Add("@dataValue", dw_list.GetItemString(i, "st_name"));
								oleDbCommand1.ExecuteNonQuery();
							}
						}
						oleDbCommand1.Dispose();


						// The same count, ask and delete-or-rename sequence, applied to
						// stockOutTable.
						sql =  " select ";
						sql += "		count(*) ";
						sql += "	from ";
						sql += "		stockOutTable ";
						sql += " where ";
						sql += "		st_name = @dataValue ";

						aaa = "0";
						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@dataValue", dw_list.GetItemString(i, "st_name"));

						try
						{
							aaa = oleDbCommand1.ExecuteScalar().ToString().Trim();
						}
						catch(Exception exq)
						{
							aaa = "0";
						}
						oleDbCommand1.Dispose();

						if(aaa != "0" && aaa != "")
						{
							if(MessageBox.Show("삭제하시려는 [" + dw_list.GetItemString(i, "st_name") + "] 재고로 등록된 출고 내역이 있습니다.\r\n\r\n재고 출고 내역까지 모두 지우시려면 [예] 를 클릭하시고 \r\n\r\n재고 출고 내역을 지우지않고 남겨두시려면 [아니오] 를 클릭하십시오.", "유리트간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								sql =  " delete from ";
								sql += "		stockOutTable ";
								sql += " where ";
								sql += "		st_name = @dataValue ";

								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
								oleDbCommand1.Parameters.Add("@dataValue", dw_list.GetItemString(i, "st_name"));
								oleDbCommand1.ExecuteNonQuery();
							}
							else
							{
								sql =  " update ";
								sql += "		stockOutTable ";
								sql += " set ";
								sql += "		st_name = @newName ";
								sql += " where ";
								sql += "		st_name = @dataValue ";

								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
								oleDbCommand1.Parameters.Add("@newName", "[삭제] " + dw_list.GetItemString(i, "st_name").Replace("'", ""));
								oleDbCommand1.Parameters.Add("@dataValue", dw_list.GetItemString(i, "st_name"));
								oleDbCommand1.ExecuteNonQuery();
							}
						}
						oleDbCommand1.Dispose();
						/*  ---------- 입고 / 출고 삭제 종료 ----------*/

						sql =  " delete from ";
						sql += "		stockRegisterTable ";
						sql += "	where ";
						// st_no is the register's key and is placed into the text as a number. The
						// history tables above are matched by name instead.
						sql += "		st_no = " + dw_list.GetItemDouble(i, "st_no");

						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						// The database row is gone, so the grid row is removed and the index steps
						// back, as for unsaved rows.
						dw_list.DeleteRow(i);
						i--;
					}
				}
			}

			oleDbConnection1.Close();

			int j;
			// Renumbers st_row after removals so the numbering has no gaps.
			for(j=1;j<(dw_list.RowCount+1); j++)
			{
				dw_list.SetItemDouble(j, "st_row", j);
			}
			
			if ( dw_list.CurrentRow > 0 )
			{
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
		}

		/// <summary>
		/// Places the client popup so its right edge lines up with the right edge of the
		/// st_buy_from column. The coordinates come from Describe and are used as control positions
		/// unchanged.
		/// </summary>
		private void locateBuyFrom()
		{
			int firstX = System.Convert.ToInt32(dw_list.Describe("st_buy_from.x"));
			int wideX = System.Convert.ToInt32(dw_list.Describe("st_buy_from.width"));
			int targetX = firstX + wideX - dw_client_mini.Width;

			// Vertical position assumes a 25-pixel header and 24-pixel rows, counted from the
			// first visible row. With current row 5 and first visible row 3, targetY = 25 + 3*24 =
			// 97, just below row 5.
			int firstShowRow = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int targetY = 25 + ((dw_list.CurrentRow - firstShowRow + 1) * 24);
			int tmp = targetY + dw_client_mini.Height;
			// If the popup's bottom plus 136 (36+60+40) would pass the parent form's height, it is
			// moved above the row. The formula is 81 - popup height when current row 5 and first
			// visible row 3 are used. The form must be hosted by a millionaireMain parent for this
			// cast.
			if((tmp+36+60+40) > ((millionaireMain)this.ParentForm).Height)
			{
				targetY = 5 + 20 + (dw_list.CurrentRow - firstShowRow) * 24 + 10 - (dw_client_mini.Height) - 2;
			}

			dw_client_mini.Location = new Point(targetX, targetY);
		}
		
		/// <summary>
		/// Saves in two passes. The first pass checks every row and returns on the first problem,
		/// before anything is written. The second pass writes each changed row, adds unknown
		/// suppliers to clientTable, and then reloads the grid.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			int checkCount = 0;
			string aaa = "";
			dw_list.AcceptText();

			string sql = "";

			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			// Any row_status other than "N" counts as a change. If the count ends at zero, there
			// is nothing to write.
			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
					checkCount ++;
				}

				if(dw_list.GetItemString(i, "st_name").ToString().Trim() == "")
				{
					oleDbConnection1.Close();
					MessageBox.Show("품명을 입력하지않은 재고가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// st_code and wh_no must be chosen, and a null value blocks the save with a
				// message.
				if(dw_list.IsItemNull(i, "st_code"))
				{
					oleDbConnection1.Close();
					MessageBox.Show("재고 분류를 선택하지않은 재고가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if(dw_list.IsItemNull(i, "wh_no"))
				{
					oleDbConnection1.Close();
					MessageBox.Show("창고/위치를 선택하지않은 재고가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// Compares each row with every later row, so every pair is checked once. Two names
				// equal after trimming block the save.
				for(int j=i+1;j<(dw_list.RowCount+1);j++)
				{
					if(dw_list.GetItemString(i, "st_name").ToString().Trim() == dw_list.GetItemString(j, "st_name").ToString().Trim())
					{
						oleDbConnection1.Close();
						MessageBox.Show("[" + dw_list.GetItemString(i, "st_name").ToString().Trim() + "] 품명이 중복되는 재고가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

                    // Two linkMemo values collide only when both are non-null, both are non-blank
                    // and they are equal after trimming. Blank keywords may repeat.
                    if (!dw_list.IsItemNull(i, "linkMemo") && !dw_list.IsItemNull(j, "linkMemo") && dw_list.GetItemString(i, "linkMemo").Trim() != "")
                    {
                        if (dw_list.GetItemString(i, "linkMemo").ToString().Trim() == dw_list.GetItemString(j, "linkMemo").ToString().Trim()
                            && !dw_list.IsItemNull(j, "linkMemo") && dw_list.GetItemString(j, "linkMemo").Trim() != "")
                        {
                            oleDbConnection1.Close();
                            MessageBox.Show("[" + dw_list.GetItemString(i, "st_name").ToString().Trim() + "] 재고의 [자동 장부 연동 키워드] 와 중복되는 재고가 있습니다.\r\n\r\n자동 연동을 사용하신다면 키워드는 고유해야 하며, 자동 연동을 하지 않으신다면 키워드 란을 비워두시면 됩니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
				}
			}

			if(checkCount == 0)
			{
				oleDbConnection1.Close();
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Rows with "I" become INSERTs, and every other non-"N" row becomes an UPDATE keyed by
			// st_no.
			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
					if(dw_list.GetItemString(i, "row_status") == "I")
					{
						sql =  " insert into stockRegisterTable";
						sql += "		(st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_registerdate, st_init_amount, st_safe_amount, sell_price, linkMemo) ";
						sql += "	values ";
						sql += "		(@st_name, @st_code, @st_size, @st_each, @wh_no, @st_buy_from, @st_price, @st_registerdate, @st_init_amount, @st_safe_amount, @sell_price, @linkMemo) ";

						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "st_name").Trim());
						// Blank text fields are stored as a single space rather than an empty
						// string. The same rule is used in the UPDATE branch below.
						if(dw_list.GetItemString(i, "st_code").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_code", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_code", dw_list.GetItemString(i, "st_code"));
						}
						if(dw_list.GetItemString(i, "st_size").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_size", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_size", dw_list.GetItemString(i, "st_size"));
						}
						if(dw_list.GetItemString(i, "st_each").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_each", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_each", dw_list.GetItemString(i, "st_each"));
						}
						oleDbCommand1.Parameters.Add("@wh_no", dw_list.GetItemDouble(i, "wh_no"));
						if(dw_list.GetItemString(i, "st_buy_from").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_buy_from", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_buy_from", dw_list.GetItemString(i, "st_buy_from"));
						}
						oleDbCommand1.Parameters.Add("@st_price", dw_list.GetItemDouble(i, "st_price"));
						if(dw_list.GetItemString(i, "st_registerdate").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_registerdate", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_registerdate", dw_list.GetItemString(i, "st_registerdate"));
						}
						oleDbCommand1.Parameters.Add("@st_init_amount", dw_list.GetItemDouble(i, "st_init_amount"));
						oleDbCommand1.Parameters.Add("@st_safe_amount", dw_list.GetItemDouble(i, "st_safe_amount"));
						oleDbCommand1.Parameters.Add("@sell_price", dw_list.GetItemDouble(i, "sell_price"));

                        if (dw_list.IsItemNull(i, "linkMemo"))
                        {
                            oleDbCommand1.Parameters.Add("@linkMemo", " ");
                        }
                        else if (dw_list.GetItemString(i, "linkMemo").Trim() == "")
                        {
                            oleDbCommand1.Parameters.Add("@linkMemo", " ");
                        }
                        else
                        {
                            oleDbCommand1.Parameters.Add("@linkMemo", dw_list.GetItemString(i, "linkMemo").Trim());
                        }

						// A failed insert shows the message and stops the save, leaving the rows
						// on screen. Rows already inserted are marked unchanged, so saving again
						// does not insert them twice.
						try
						{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch(Exception ex)
						{
							MessageBox.Show(ex.Message);
							oleDbCommand1.Dispose();
							oleDbConnection1.Close();
							return;
						}

						oleDbCommand1.Dispose();
						// Marked unchanged right after its own INSERT succeeds, so the row is not
						// inserted again if a later row stops the save.
						dw_list.SetItemString(i, "row_status", "N");
					}
					else
					{
						// The SET list puts sell_price second, and the parameters below are added
						// in that same order, because OleDb matches them by position and not by
						// name.
						sql =  " update ";
						sql += "		stockRegisterTable";
						sql += "	set ";
						sql += "		st_name = @st_name, ";
						sql += "		sell_price = @sell_price, ";
						sql += "		st_code = @st_code, ";
						sql += "		st_size = @st_size, ";
						sql += "		st_each = @st_each, ";
						sql += "		wh_no = @wh_no, ";
						sql += "		st_buy_from = @st_buy_from, ";
						sql += "		st_price = @st_price, ";
						sql += "		st_registerdate = @st_registerdate, ";
						sql += "		st_init_amount = @st_init_amount, ";
						sql += "		st_safe_amount = @st_safe_amount,  ";
						sql += "		linkMemo = @linkMemo ";
						sql += "	where ";
						sql += "		st_no = @st_no ";

						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "st_name"));
						oleDbCommand1.Parameters.Add("@sell_price", dw_list.GetItemDouble(i, "sell_price"));
						if(dw_list.GetItemString(i, "st_code").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_code", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_code", dw_list.GetItemString(i, "st_code"));
						}
						if(dw_list.GetItemString(i, "st_size").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_size", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_size", dw_list.GetItemString(i, "st_size"));
						}
						if(dw_list.GetItemString(i, "st_each").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_each", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_each", dw_list.GetItemString(i, "st_each"));
						}
						oleDbCommand1.Parameters.Add("@wh_no", dw_list.GetItemDouble(i, "wh_no"));
						if(dw_list.GetItemString(i, "st_buy_from").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_buy_from", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_buy_from", dw_list.GetItemString(i, "st_buy_from"));
						}
						oleDbCommand1.Parameters.Add("@st_price", dw_list.GetItemDouble(i, "st_price"));
						if(dw_list.GetItemString(i, "st_registerdate").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@st_registerdate", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@st_registerdate", dw_list.GetItemString(i, "st_registerdate"));
						}
						oleDbCommand1.Parameters.Add("@st_init_amount", dw_list.GetItemDouble(i, "st_init_amount"));
						oleDbCommand1.Parameters.Add("@st_safe_amount", dw_list.GetItemDouble(i, "st_safe_amount"));
                        if (dw_list.IsItemNull(i, "linkMemo"))
                        {
                            oleDbCommand1.Parameters.Add("@linkMemo", " ");
                        }
                        else if (dw_list.GetItemString(i, "linkMemo").Trim() == "")
                        {
                            oleDbCommand1.Parameters.Add("@linkMemo", " ");
                        }
                        else
                        {
                            oleDbCommand1.Parameters.Add("@linkMemo", dw_list.GetItemString(i, "linkMemo").Trim());
                        }
						oleDbCommand1.Parameters.Add("@st_no", dw_list.GetItemDouble(i, "st_no"));

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}

					// A non-blank supplier name that no client has exactly is added to
					// clientTable. The client popup then offers it the next time loadBuyFrom runs.
					if(dw_list.GetItemString(i, "st_buy_from").Trim() != "")
					{
						sql =  " select ";
						sql += "		count(*) ";
						sql += " from ";
						sql += "		clientTable ";
						sql += "	where ";
						sql += "		clientName = @clientName";
						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "st_buy_from"));
						aaa = oleDbCommand1.ExecuteScalar().ToString();
						oleDbCommand1.Dispose();

						if(aaa.Trim() == "" || aaa.Trim() == "0")
						{
							sql =  " insert into clientTable ";
							sql += "		(clientName) ";
							sql += "	values ";
							sql += "		(@clientName) ";

							oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "st_buy_from"));
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
				}
			}

			oleDbConnection1.Close();

			// The reload brings in the st_no values the database gave to newly inserted rows and
			// resets every row to the stored state.
			loadData();
			MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if ( ib_retrieve )
			{
				return;
			}

			// User edits turn "N" into "U". Rows already marked "I" or "U" keep their status, so
			// unsaved new rows are still inserted and not updated.
			if ( dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if ( ib_retrieve )
			{
				return;
			}

			// While the client popup is open, the grid may not change rows, so a client picked
			// from it is written to the row it was opened for.
			if(dw_client_mini.Visible == true)
			{
				e.Cancel = true;
				return;
			}

			// The old row number is checked against the grid size before its highlight is cleared,
			// because it can be 0 when no row had focus.
			if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount+1)
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}

			if ( e.NewRowNumber > 0 )
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{	
			loadData();
		}

		private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortList();
		}

		/// <summary>
		/// Refreshes the client popup and the stock code and warehouse dropdowns. Each loader opens
		/// and closes the connection itself.
		/// </summary>
		private void loadDDDW()
		{
			loadBuyFrom();
			loadStockTypeCode();
			loadWareHouse();	
		}

		private void loadWareHouse()
		{
			Sybase.DataWindow.DataWindowChild dddw;
			// The dropdown child of the wh_no column supplies the warehouse names that the grid
			// shows for wh_no values.
			dddw = dw_list.GetChild("wh_no");

			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			// All four lists are cleared before the query runs, so a failed query leaves them
			// empty rather than stale.
			ial_whno.Clear();
			ial_whname.Clear();

			ial_wareHouseIDList.Clear();
			ial_wareHouseNameList.Clear();

			try
			{
				string sql =  " select ";
				sql += "		wh_no, wh_name, wh_memo ";
				sql += "	from ";
				sql += "		wareHouseTable ";
				sql += "	where ";
				sql += "		wh_visible = 'Y' ";
				sql += " order by ";
				sql += "		wh_no asc";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

				int rtn;
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
				dddw.Reset();
				while(myReader.Read())
				{
					rtn = dddw.InsertRow(0);
					// After dddw.Reset the first inserted row is row 1, so this holds the first
					// wh_no in ascending order. With no warehouses, ii_firstWh keeps its previous
					// value.
					if(rtn == 1)
					{
						ii_firstWh = myReader.GetInt32(0);
					}
					dddw.SetItemDouble(rtn, "wh_no", myReader.GetInt32(0));
					dddw.SetItemString(rtn, "wh_name", myReader.GetString(1));
					dddw.SetItemString(rtn, "wh_memo", myReader.GetString(2));

					ial_whno.Add(myReader.GetInt32(0).ToString());
					ial_whname.Add(myReader.GetString(1));

					ial_wareHouseIDList.Add(myReader.GetInt32(0).ToString());
					ial_wareHouseNameList.Add(myReader.GetString(1));
				}
				myReader.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception ex)
			{
				string str1 = ex.Message;
				MessageBox.Show(ex.Message);
			}
			oleDbConnection1.Close();
			// AcceptText and Refresh make the grid show names from the refreshed dropdown.
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		private void loadStockTypeCode()
		{
			Sybase.DataWindow.DataWindowChild dddw;
			// Fills the st_code dropdown and the stock-code list pair from visible codes ordered
			// by st_code.
			dddw = dw_list.GetChild("st_code");

			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			try
			{
				string sql =  " select ";
				sql += "		st_code, st_codeName ";
				sql += "	from ";
				sql += "		stockTypeCodeTable ";
				sql += " where ";
				sql += "		st_visible = 'Y' ";
				sql += " order by ";
				sql += "		st_code asc";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

				int rtn;
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
				dddw.Reset();
				// Unlike loadWareHouse, these lists are cleared only after the reader has opened.
				// If the query fails, they keep their previous contents.
				ial_stockCodeIDList.Clear();
				ial_stockCodeNameList.Clear();

				while(myReader.Read())
				{
					// Codes that are blank after trimming are skipped. Names go into the list
					// trimmed, because the Excel import compares them with trimmed cell text.
					if(myReader.GetString(0).Trim() != "")
					{
						rtn = dddw.InsertRow(0);
						dddw.SetItemString(rtn, "codeid", myReader.GetString(0));
						dddw.SetItemString(rtn, "codename", myReader.GetString(1));

						ial_stockCodeIDList.Add(myReader.GetString(0));
						ial_stockCodeNameList.Add(myReader.GetString(1).Trim());
					}
				}
				myReader.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception ex)
			{
				string str1 = ex.Message;
				MessageBox.Show(ex.Message);
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Fills the client popup with every client ordered by name, then places the popup with the
		/// same arithmetic as locateBuyFrom.
		/// </summary>
		private void loadBuyFrom()
		{
			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			// Reset before the query, so a failed query leaves the popup empty.
			dw_client_mini.Reset();
			
			try
			{
				string sql =  " select ";
				sql += "		clientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
				sql += "	from ";
				sql += "		clientTable ";
				sql += "	order by clientName asc ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

				while(myReader.Read())
				{
					int rtn = dw_client_mini.InsertRow(0);
					dw_client_mini.SetItemDouble(rtn, "clientNo", myReader.GetInt32(0));
					dw_client_mini.SetItemString(rtn, "clientName", myReader.GetString(1));
					dw_client_mini.SetItemString(rtn, "clientSn", myReader.GetString(2));
					dw_client_mini.SetItemString(rtn, "type1", myReader.GetString(3));
					dw_client_mini.SetItemString(rtn, "type2", myReader.GetString(4));
					dw_client_mini.SetItemString(rtn, "cRepresent", myReader.GetString(5));
					dw_client_mini.SetItemString(rtn, "cCare", myReader.GetString(6));
					dw_client_mini.SetItemString(rtn, "tel1", myReader.GetString(7));
					dw_client_mini.SetItemString(rtn, "tel2", myReader.GetString(8));
					dw_client_mini.SetItemString(rtn, "fax", myReader.GetString(9));
					dw_client_mini.SetItemString(rtn, "address", myReader.GetString(10));
					dw_client_mini.SetItemString(rtn, "clientmemo", myReader.GetString(11));
				}
				myReader.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception ex)
			{
				string str1 = ex.Message;
				MessageBox.Show(ex.Message);
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();

			int firstX = System.Convert.ToInt32(dw_list.Describe("st_buy_from.x"));
			int wideX = System.Convert.ToInt32(dw_list.Describe("st_buy_from.width"));
			int targetX = firstX + wideX - dw_client_mini.Width;

			int firstShowRow = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int targetY = 25 + ((dw_list.CurrentRow - firstShowRow + 1) * 24);
			int tmp = targetY + dw_client_mini.Height;
			if((tmp+36+60+40) > ((millionaireMain)this.ParentForm).Height)
			{
				targetY = 5 + 20 + (dw_list.CurrentRow - firstShowRow) * 24 + 10 - (dw_client_mini.Height) - 2;
			}
			dw_client_mini.Location = new Point(targetX, targetY);
		}

		private void FormStockRegister_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation, so the dropdowns and the grid are read again whenever the
			// user returns to this form. Grid edits not yet saved are replaced by the stored rows.
			loadDDDW();
			loadUnitName();
			loadData();
			dw_list.Focus();
		}

		/// <summary>
		/// Selects the first client whose trimmed name starts with the supplier text typed in the
		/// current row. The clients are ordered by name, so this is the first such name in that
		/// order. With no match, or with empty text, row 1 is chosen.
		/// </summary>
		private void searchCompany()
		{
			// AcceptText commits the partly typed text, so GetItemString sees it during
			// incremental search.
			dw_list.AcceptText();
			string str1 = dw_list.GetItemString(dw_list.CurrentRow, "st_buy_from").Trim();
			int hitNo = 1;
			// Clears every highlight first, so only the chosen row ends up selected.
			for(int j=1;j<(dw_client_mini.RowCount+1);j++)
			{
				dw_client_mini.SelectRow(j, false);
			}
			for(int i=1;i<(dw_client_mini.RowCount+1);i++)
			{
				if(dw_client_mini.GetItemString(i, "clientname").Trim().StartsWith(str1))
				{
					hitNo = i;
					break;
				}
			}

			if(hitNo > dw_client_mini.RowCount)
			{
				hitNo = 1;
			}
			if(dw_client_mini.RowCount > 0)
			{
				dw_client_mini.SetRow(hitNo);
				dw_client_mini.SelectRow(hitNo, true);
				dw_client_mini.ScrollToRow(hitNo);
			}
		}

		/// <summary>
		/// Export is refused while any row has a status other than "N", so the file holds only
		/// saved data.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string fileName = "";
			int checkCount = 0;
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			/* check modified row */
			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
					checkCount ++;
				}
			}
			if(checkCount > 0)
			{
				MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			/* ---------------------- */
			if(saveFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			fileName = saveFileDialog1.FileName;

			dw_excel.Reset();

			int rtn = 0;
			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				dw_excel.InsertRow(i);
				// Numbers are written as text. A double such as 3.0 gives "3", the same text as
				// the int wh_no stored in ial_whno, so the IndexOf lookup below finds it.
				dw_excel.SetItemString(i, "st_row", dw_list.GetItemDouble(i, "st_row").ToString());
				dw_excel.SetItemString(i, "st_registerdate", dw_list.GetItemString(i, "st_registerdate"));
				dw_excel.SetItemString(i, "st_name", dw_list.GetItemString(i, "st_name"));
				dw_excel.SetItemString(i, "st_code", dw_list.GetItemString(i, "st_code"));
				dw_excel.SetItemString(i, "st_size", dw_list.GetItemString(i, "st_size"));
				dw_excel.SetItemString(i, "st_each", dw_list.GetItemString(i, "st_each"));
				// Turns wh_no into a warehouse name through the ial_whno/ial_whname pair. An
				// unknown number is written as an empty cell.
				rtn = ial_whno.IndexOf(dw_list.GetItemDouble(i, "wh_no").ToString());
				if(rtn > -1)
				{
					dw_excel.SetItemString(i, "wh_no", ial_whname[rtn].ToString());
				}
				else
				{
					dw_excel.SetItemString(i, "wh_no", "");
				}
				dw_excel.SetItemString(i, "st_buy_from", dw_list.GetItemString(i, "st_buy_from"));
				dw_excel.SetItemString(i, "st_price", dw_list.GetItemDouble(i, "st_price").ToString());
				dw_excel.SetItemString(i, "st_safe_amount", dw_list.GetItemDouble(i, "st_safe_amount").ToString());
				dw_excel.SetItemString(i, "sell_price", dw_list.GetItemDouble(i, "sell_price").ToString());
			}
			// Inserting at row 1 pushes the data rows down, so the caption row becomes the first
			// line of the sheet. SaveAs is called with headings off because this row serves as the
			// header.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "st_row", "번호");
			dw_excel.SetItemString(1, "st_registerdate", "등록일자");
			dw_excel.SetItemString(1, "st_name", "품명");
			dw_excel.SetItemString(1, "st_code", "재고 분류");
			dw_excel.SetItemString(1, "st_size", "규격");
			dw_excel.SetItemString(1, "st_each", "단위");
			dw_excel.SetItemString(1, "wh_no", "창고/위치");
			dw_excel.SetItemString(1, "st_buy_from", "구입처");
			dw_excel.SetItemString(1, "st_price", "매입단가");
			dw_excel.SetItemString(1, "st_safe_amount", "적정수량");
			dw_excel.SetItemString(1, "sell_price", "판매단가");
	
			try
			{
				// Any SaveAs failure is reported as the file already being open in another
				// program.
				dw_excel.SaveAs(fileName, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.Acp);
			}
			catch(Exception exy)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			// ShareData gives dw_print the same rows as dw_list, shown in its print layout.
			dw_list.ShareData(dw_print);

			double PrintHalf = 640;
			double byHand = 880;
			double Rate = 100;
			// Zoom is 640 / 880 * 100 = 72.73, which Convert.ToInt32 rounds to 73 percent.
			double rrr = (double)((double)(PrintHalf / byHand) * (double)Rate);

			dw_print.Modify("datawindow.zoom = '" + System.Convert.ToInt32(rrr) + "'");
			string today = (System.DateTime.Now.Year).ToString() + " 년 " + (System.DateTime.Now.Month).ToString() + " 월 " + (System.DateTime.Now.Day).ToString() + " 일";
			// The print date is written as year, month and day without zero padding. The company
			// name comes from millionaireMain.is_name.
			dw_print.Modify("t_date.text = '출력일 : " + today + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			try
			{
				dw_print.PrintDialog(true);
			}
			catch(Exception exv)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Keyboard shortcuts in the search box: Ctrl+Insert adds a row, Ctrl+Delete deletes, F2
		/// saves, F7 exports, F8 prints, and Enter searches.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control == true)
				{
					labelAdd_Click(sender, null);
				}
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control == true)
				{
					labelDelete_Click(sender, null);
				}
			}
			else if(e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
			if(e.KeyCode == Keys.Return)
			{
				labelSearch_Click(sender, e);
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking the supplier column opens the client popup at the client that
			// matches the current text.
			if(dw_list.GetColumnName() == "st_buy_from")
			{
				dw_client_mini.Visible = true;
				searchCompany();
			}
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// While the supplier column has focus, Enter takes the popup's current client. Down
			// and Up move the popup selection by 1, and PageDown (Keys.Next) and PageUp
			// (Keys.Prior) move it by 10.
			if(dw_list.GetColumnName() == "st_buy_from")
			{
				if(e.KeyCode == Keys.Return)
				{
					dataWindowControl1_DataWindowKeyDown(sender, e);
				}
				if(e.KeyCode == Keys.Down)
				{
					int old = dw_client_mini.CurrentRow;
					if(old > 0)
					{
						dw_client_mini.SelectRow(old, false);
						int current = old + 1;
						// The move is clamped to the popup's rows. With 100 clients, PageDown from
						// row 95 gives 105, which is cut to 100. Nothing moves unless the popup
						// has a current row.
						if(current > dw_client_mini.RowCount)
						{
							current = dw_client_mini.RowCount;
						}
						dw_client_mini.SetRow(current);
						dw_client_mini.ScrollToRow(current);
						dw_client_mini.SelectRow(current, true);
					}
				}
				if(e.KeyCode == Keys.Next)
				{
					int old = dw_client_mini.CurrentRow;
					if(old > 0)
					{
						dw_client_mini.SelectRow(old, false);
						int current = old + 10;
						if(current > dw_client_mini.RowCount)
						{
							current = dw_client_mini.RowCount;
						}
						dw_client_mini.SetRow(current);
						dw_client_mini.ScrollToRow(current);
						dw_client_mini.SelectRow(current, true);
					}
				}
				if(e.KeyCode == Keys.Up)
				{
					int old = dw_client_mini.CurrentRow;
					if(old > 0)
					{
						dw_client_mini.SelectRow(old, false);
						int current = old - 1;
						if(current < 1)
						{
							current = 1;
						}
						dw_client_mini.SetRow(current);
						dw_client_mini.ScrollToRow(current);
						dw_client_mini.SelectRow(current, true);
					}
				}
				if(e.KeyCode == Keys.Prior)
				{
					int old = dw_client_mini.CurrentRow;
					if(old > 0)
					{
						dw_client_mini.SelectRow(old, false);
						int current = old - 10;
						if(current < 1)
						{
							current = 1;
						}
						dw_client_mini.SetRow(current);
						dw_client_mini.ScrollToRow(current);
						dw_client_mini.SelectRow(current, true);
					}
				}
			}
			
			// The same shortcuts as the search box, so they also work while the grid has focus.
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control == true)
				{
					labelAdd_Click(sender, null);
				}
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control == true)
				{
					labelDelete_Click(sender, null);
				}
			}
			else if(e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

		private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			string str1 = "";
			monthCalendar1.Visible = false;

			System.DateTime dt = monthCalendar1.SelectionStart;
			// Makes yyyyMMdd from the picked date with the same padding rules as labelAdd_Click.
			str1 = dt.Year.ToString() + monthCalendar1.SelectionStart.Month.ToString();
			if(str1.Length == 5)
			{
				str1 = dt.Year.ToString() + "0" + monthCalendar1.SelectionStart.Month.ToString(); // 하나인 달 : 201201
			}

			if(monthCalendar1.SelectionStart.Day < 10)
			{
				str1 += "0" + monthCalendar1.SelectionStart.Day.ToString(); // 한자리인 날짜 : 20120105
			}
			else
			{
				str1 += monthCalendar1.SelectionStart.Day.ToString(); // 두자리인 날짜 : 20120113
			}

			if ( dw_list.CurrentRow > 0 )
			{
				dw_list.SetItemString(dw_list.CurrentRow, "st_registerdate", str1);
				// The date is written by code and not typed, so the row is marked "U" here rather
				// than through ItemChanged.
				if ( dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
				{
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
			}
		}

		private void dataWindowControl1_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				dw_client_mini.Visible = false;
				// The popup closes before the checks, so Enter always dismisses it, even when
				// there is no client or grid row to copy.
				if(dw_client_mini.CurrentRow < 1)
				{
					return;
				}
				
				string getGoodname = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");
	
				if ( dw_list.CurrentRow < 1 ) 
				{
					return;
				}

				dw_list.SetItemString(dw_list.CurrentRow, "st_buy_from", getGoodname);

				if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
				{
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
			}
		}

		private void dataWindowControl1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_client_mini.Visible = false;
			if(dw_client_mini.CurrentRow < 1)
			{
				return;
			}
			// A release that is not over a client row, such as on the header or the empty area,
			// only closes the popup.
			if(dw_client_mini.ObjectUnderMouse.RowNumber < 1)
			{
				return;
			}
				
			// Copies the client name into the current grid row's supplier and marks a saved row
			// "U", as the Enter handler does.
			string getGoodname = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");
	
			if ( dw_list.CurrentRow < 1 ) 
			{
				return;
			}

			dw_list.SetItemString(dw_list.CurrentRow, "st_buy_from", getGoodname);

			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
			{
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}
		}

		/// <summary>
		/// Any click in the grid closes both popups.
		/// </summary>
		private void dw_list_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
		}

		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			// Each keystroke in the supplier column reopens the popup and searches again, which
			// gives incremental search by prefix.
			if(dw_list.GetColumnName() == "st_buy_from")
			{
				dw_client_mini.Visible = true;
				searchCompany();
			}
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if ( ib_retrieve )
			{
				return;
			}

			// Hangul input mode is set on every column change, and the client popup is closed.
			dw_list.ImeMode = ImeMode.Hangul;
			dw_client_mini.Visible = false;
			// st_now_amount cannot be typed, and entering that column shows the explanatory
			// message.
			if(e.ColumnName == "st_now_amount")
			{
				MessageBox.Show("현재 수량은 [초기수량] 등록 후 [재고 출고], [재고 입고] 가 작성되면 자동으로 계산됩니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			else if(e.ColumnName == "st_registerdate")
			{
				// The calendar is placed under the current row with the same 25-pixel and 24-pixel
				// arithmetic plus 3, and moved above by its own height plus 26 when it would run
				// past the parent form.
				int firstShowRow = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
				int targetY = 25 + ((dw_list.CurrentRow - firstShowRow + 1) * 24) + 3;
				int tmp = targetY + monthCalendar1.Height;

				if((tmp+36+60+40) > ((millionaireMain)this.ParentForm).Height)
				{
					targetY = targetY - monthCalendar1.Height - 26;
				}
				monthCalendar1.Location = new Point(5, targetY);
				monthCalendar1.Visible = true;
				// Focus moves to st_name, so the date is set only through the calendar's
				// DateSelected handler.
				dw_list.SetColumn("st_name");
			}
			else if(e.ColumnName == "st_buy_from")
			{
				locateBuyFrom();
			}
		}

		private void loadUnitName()
		{
			Sybase.DataWindow.DataWindowChild dddw;
			// Fills the dropdown of the st_size column from unitTable, skipping names that are
			// blank after trimming.
			dddw = dw_list.GetChild("st_size");

			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			try
			{
				string sql =  " select ";
				sql += "		unitName ";
				sql += "	from ";
				sql += "		unitTable ";
				sql += " order by ";
				sql += "		unitName asc";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

				int rtn;
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
				dddw.Reset();
				while(myReader.Read())
				{
					if(myReader.GetString(0).Trim() != "")
					{
						rtn = dddw.InsertRow(0);
						dddw.SetItemString(rtn, "unitName", myReader.GetString(0));
					}
				}
				myReader.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception ex)
			{
				string str1 = ex.Message;
				MessageBox.Show(ex.Message);
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		private void labelFromExcel_Click(object sender, System.EventArgs e)
		{
			// The dialog supplies the file name and the column list for the SELECT. The ordinal
			// mapping below expects those columns in a fixed order.
			FormStockFromExcel excelFileName = new FormStockFromExcel();
			excelFileName.ShowDialog();
			if(!excelFileName.checkApply())
			{
				return;
			}
			string fileName = excelFileName.getFileName();
			string query = excelFileName.getQuery();

			string sql = "";
			string tableName = "";
			int rtnIndex = 0;

			string pureQuery = query;// 쿼리 오류 방지 조건을 붙이기 전 순수 쿼리;
			// Set true only on the text-file path below. When it is true, the rewritten file's
			// name serves as the table name. When it is false, the first workbook table is used.
			bool realExcel = false; // csv 파일이 아니었던것과 구분하기 위해

			/* csv 파일용 후처리 시작 */
			string fileFolder = "";
			string bakFileName = "";
			string firstLine = "";
			/* csv 파일용 후처리 끝 */

			oleDbConnection2.ConnectionString = 
											"Provider=Microsoft.Jet.OLEDB.4.0;" +
											"Data Source=\"" + fileName + "\";" +
											"Extended Properties=\"Excel 8.0;HDR=YES\"";

			try
			{
				// First opens the file as an Excel 8.0 workbook whose first row is headers. If
				// that fails, the catch treats it as tab-delimited text.
				oleDbConnection2.Open();
			}
			catch(System.Exception ex0)
			{
				System.IO.FileStream inputFile; 
				System.IO.FileStream outputFile; 
				System.IO.StreamReader reader; 
				System.IO.StreamWriter writer; 

				inputFile = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
				// The text is rewritten to a .csv file beside the original, and fileName then
				// points at that copy.
				bakFileName = Path.ChangeExtension(fileName, "csv");
				// The same name FormStockFromExcel gave the converted file when ".csv" would name the
				// chosen file itself (a .csv).
				if(String.Compare(bakFileName, fileName, true) == 0)
					bakFileName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "_csv.csv");
				fileName = bakFileName;
				outputFile = new FileStream(bakFileName, FileMode.Create, FileAccess.Write); 
      
				reader = new StreamReader(inputFile, System.Text.Encoding.Default); 
				writer = new StreamWriter(outputFile, System.Text.Encoding.Default); 
      
				reader.BaseStream.Seek(0, SeekOrigin.Begin); 
				writer.BaseStream.Seek(0, SeekOrigin.Begin); 
      
				while(reader.Peek() > -1) 
				{ 
					// Commas are removed, then tabs become commas, so tab-separated cells become
					// comma-separated without stray commas inside a cell. A single trailing comma
					// is dropped from lines longer than one character.
					bakFileName = reader.ReadLine().Replace(",", ""); 
					bakFileName = bakFileName.Replace("\t", ","); 
					if(bakFileName.Length-1 > -1 && bakFileName.Substring(bakFileName.Length-1, 1) == "," && bakFileName.Length-1 > 0)
					{
						bakFileName = bakFileName.Substring(0, bakFileName.Length-1); 
					}
					writer.WriteLine(bakFileName);
				} 
				reader.Close(); 
				writer.Close(); 

				inputFile.Close(); 
				outputFile.Close(); 


				// Splits the .csv path into folder and file name. The Jet text driver takes the
				// folder as its data source, and the file name then serves as the table name.
				int befPos = fileName.LastIndexOf(Path.DirectorySeparatorChar);
				firstLine = fileName.Substring(befPos+1, fileName.Length - befPos - 1);
				fileFolder = fileName.Substring(0, befPos);
				oleDbConnection2.ConnectionString =
					"Provider=Microsoft.Jet.OLEDB.4.0;" +
					"Data Source=\"" + fileFolder + "\";" +
					"Extended Properties=\"text;" +
					"HDR=YES;" +
					"FMT=Delimited;\"";
				try
				{
					oleDbConnection2.Open();
					realExcel = true;
				}
				catch(System.Exception ex2)
				{
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					oleDbConnection2.Close();
					return;
				}
			}


			if(!realExcel)
			{
				// For a workbook, the first entry of the table schema is used as the sheet to
				// read.
				System.Data.DataTable userTables = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});

				tableName = userTables.Rows[0]["Table_Name"].ToString();
			}
			else
			{
				tableName = firstLine;
			}

			// Builds "select <columns> from [table]". The brackets let sheet or file names with
			// spaces or dots be used as table names.
			sql =  " select ";
			sql += pureQuery;
			sql += " from [";
			sql += tableName + "] ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);

            DataSet excelDataSet;
			System.Data.DataTable excelSheet;

			// The using block disposes the shared oleDbConnection2 object when it ends.
			using (OleDbConnection connection = oleDbConnection2)
			{
				using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, oleDbConnection2))
				{
	                excelDataSet = new DataSet();

					try
					{
						adapter.Fill(excelDataSet);
					}
					catch(System.Exception ex1)
					{
						MessageBox.Show(ex1.Message);
						oleDbConnection2.Close();
						return;
					}
				}
			}

			// Only the first table of the filled DataSet is read.
			excelSheet = excelDataSet.Tables[0];

			rtnIndex = 0;
			bakFileName = "";
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			// Value stored for numeric cells that are blank.
			double importMending = 0;

			// Stops the handlers from marking imported rows as edited. Every row gets status "I"
			// explicitly.
			ib_retrieve = true;

			/* yyyyMMdd 형식으로 현재 날짜 만들기 시작 */
			System.DateTime dt = System.DateTime.Now;
			// Today as yyyyMMdd, used for rows whose date cell is blank, padded as in
			// labelAdd_Click.
			string currentDateFormat = dt.Year.ToString() + System.DateTime.Now.Month.ToString();
			if(currentDateFormat.Length == 5)
			{
				System.DateTime dt1 = System.DateTime.Now;
				currentDateFormat = dt1.Year.ToString() + "0" + System.DateTime.Now.Month.ToString(); // 하나인 달 : 데이터에 입력할때 예) 201201
			}

			if(System.DateTime.Now.Day < 10)
			{
				currentDateFormat += "0" + System.DateTime.Now.Day.ToString(); // 한자리인 날짜 : 데이터에 입력할때 예) 20120105
			}
			else
			{
				currentDateFormat += System.DateTime.Now.Day.ToString(); // 두자리인 날짜 : 데이터에 입력할때 예) 20120113
			}
			/* ---------------------- 형식으로 현재 날짜 만들기 종료 */

			foreach(System.Data.DataRow myRow in excelSheet.Rows)
			{
				try
				{
					// Each spreadsheet row becomes a new grid row appended at the end, with the
					// default warehouse already set.
					rtnIndex = dw_list.InsertRow(0);
					dw_list.SetItemString(rtnIndex, "row_status", "I");
					dw_list.SetItemDouble(rtnIndex, "st_row", rtnIndex);
					dw_list.SetItemDouble(rtnIndex, "wh_no", ii_firstWh);
					// Ordinal mapping: 0 sell_price, 1 st_buy_from, 2 st_each, 3 st_init_amount, 4
					// st_name, 5 st_now_amount, 6 st_price, 7 st_registerdate, 8 st_safe_amount, 9
					// st_size, 10 warehouse name, 11 stock code name, 12 linkMemo.
					if(myRow[0].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(rtnIndex, "sell_price", importMending);
					}
					else
					{
						// Spaces, the won sign character and backslashes are removed before
						// Convert.ToInt32. For example, "12 000원" becomes 12000. Text that is
						// still not an integer throws and ends the import at this row.
						dw_list.SetItemDouble(rtnIndex, "sell_price", System.Convert.ToInt32(myRow[0].ToString().Replace(" ", "").Replace("원", "").Replace("\\", "")));
					}
					dw_list.SetItemString(rtnIndex, "st_buy_from", myRow[1].ToString());
					dw_list.SetItemString(rtnIndex, "st_each", myRow[2].ToString());
					if(myRow[3].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(rtnIndex, "st_init_amount", importMending);
					}
					else
					{
						dw_list.SetItemDouble(rtnIndex, "st_init_amount", System.Convert.ToInt32(myRow[3].ToString().Replace(" ", "").Replace("원", "").Replace("\\", "")));
					}
                    // Names are trimmed and cut to their first 100 characters.
                    if (myRow[4].ToString().Trim().Length > 100)
                    {
                        dw_list.SetItemString(rtnIndex, "st_name", myRow[4].ToString().Trim().Substring(0, 100));
                    }
                    else
                    {
                        dw_list.SetItemString(rtnIndex, "st_name", myRow[4].ToString().Trim());
                    }
					if(myRow[5].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(rtnIndex, "st_now_amount", importMending);
					}
					else
					{
						dw_list.SetItemDouble(rtnIndex, "st_now_amount", System.Convert.ToInt32(myRow[5].ToString().Replace(" ", "").Replace("원", "").Replace("\\", "")));
					}
					if(myRow[6].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(rtnIndex, "st_price", importMending);
					}
					else
					{
						dw_list.SetItemDouble(rtnIndex, "st_price", System.Convert.ToInt32(myRow[6].ToString().Replace(" ", "").Replace("원", "").Replace("\\", "")));
					}
					if(myRow[7].ToString().Trim() == "")
					{
						dw_list.SetItemString(rtnIndex, "st_registerdate", currentDateFormat);
					}
					else
					{
						// Dashes, spaces, dots and slashes are removed, and the first 8 characters
						// are kept. A value shaped like yyyy-MM-dd hh:mm becomes yyyyMMdd. Fewer
						// than 8 characters left throws and ends the import.
						dw_list.SetItemString(rtnIndex, "st_registerdate", myRow[7].ToString().Replace("-", "").Replace(" ", "").Replace(".", "").Replace("/", "").Substring(0, 8));
					}
					if(myRow[8].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(rtnIndex, "st_safe_amount", importMending);
					}
					else
					{
						dw_list.SetItemDouble(rtnIndex, "st_safe_amount", System.Convert.ToInt32(myRow[8].ToString().Replace(" ", "").Replace("원", "").Replace("\\", "")));
					}
					dw_list.SetItemString(rtnIndex, "st_size", myRow[9].ToString());
					// An unknown warehouse name keeps ii_firstWh. An unknown code name leaves
					// st_code unset, so the save check blocks the row until a code is chosen.
					int idx = ial_wareHouseNameList.IndexOf(myRow[10].ToString().Trim());
					if(idx > -1)
					{
						dw_list.SetItemDouble(rtnIndex, "wh_no", System.Convert.ToInt32(ial_wareHouseIDList[idx].ToString()));
					}
					int idx1 = ial_stockCodeNameList.IndexOf(myRow[11].ToString().Trim());
					if(idx1 > -1)
					{
						dw_list.SetItemString(rtnIndex, "st_code", ial_stockCodeIDList[idx1].ToString());
					}
                    dw_list.SetItemString(rtnIndex, "linkMemo", myRow[12].ToString().Trim());
				}
				catch(System.Exception ex2)
                {
                    /* 가져오기 오류시 내역 삭제 시작 */
                    dw_list.DeleteRow(rtnIndex);
                    /* ------------------- 가져오기 오류시 내역 삭제 종료 */
                    int errRow = rtnIndex + 1;
                    // The failing row is removed, and earlier imported rows stay in the grid as
                    // "I". The flag is cleared before returning so later edits are tracked again.
                    ib_retrieve = false;
					MessageBox.Show("엑셀 문서의 " + errRow.ToString() + " 번 자료는 엑셀 규격이 호환되지 않는 형식이 있는 것으로 확인되었습니다.\r\n\r\n고객센터 www.ledger-support.example 또는 1500-0000 로 문의후 지원을 요청해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// Imported rows exist only in the grid until the user saves.
			ib_retrieve = false;
			MessageBox.Show("화면상으로 엑셀 가져오기가 완료되었습니다.\r\n\r\n[재고 분류] 를 선택 후 [저장] 을 클릭하시면 실제 자료로 저장됩니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void labelSelectAll_Click(object sender, System.EventArgs e)
		{
			int checkCount = 0;
			for(int j=1;j<(dw_list.RowCount+1);j++)
			{
				if(dw_list.GetItemString(j, "chk") == "Y")
				{
					checkCount ++;
				}
			}
			// Toggles the checkboxes: if every row is ticked, all are cleared, and otherwise all
			// are ticked. On an empty grid, 0 equals 0, and the clearing loop does nothing.
			if(checkCount == dw_list.RowCount)
			{
				for(int i=1;i<(dw_list.RowCount+1);i++)
				{
					dw_list.SetItemString(i, "chk", "N");
				}
				return;
			}
			for(int i=1;i<(dw_list.RowCount+1);i++)
			{
				dw_list.SetItemString(i, "chk", "Y");
			}
		}

		private void comboBoxSortCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_retrieve)
			{
				return;
			}
			// The index maps to the combo's item order. An index outside 0..12 keeps the previous
			// sort column.
			if(comboBoxSortCondition.SelectedIndex == 0)
			{
				is_sort  = "st_registerdate";
			}
			else if(comboBoxSortCondition.SelectedIndex == 1)
			{
				is_sort  = "st_name";
			}
			else if(comboBoxSortCondition.SelectedIndex == 2)
			{
				is_sort  = "st_code";
			}
			else if(comboBoxSortCondition.SelectedIndex == 3)
			{
				is_sort  = "st_size";
			}
			else if(comboBoxSortCondition.SelectedIndex == 4)
			{
				is_sort  = "st_each";
			}
			else if(comboBoxSortCondition.SelectedIndex == 5)
			{
				is_sort  = "wh_no";
			}
			else if(comboBoxSortCondition.SelectedIndex == 6)
			{
				is_sort  = "st_buy_from";
			}
			else if(comboBoxSortCondition.SelectedIndex == 7)
			{
				is_sort  = "st_price";
			}
			else if(comboBoxSortCondition.SelectedIndex == 8)
			{
				is_sort  = "sell_price";
			}
			else if(comboBoxSortCondition.SelectedIndex == 9)
			{
				is_sort  = "st_init_amount";
			}
			else if(comboBoxSortCondition.SelectedIndex == 10)
			{
				is_sort  = "st_now_amount";
			}
			else if(comboBoxSortCondition.SelectedIndex == 11)
			{
				is_sort  = "st_safe_amount";
			}
			else if(comboBoxSortCondition.SelectedIndex == 12)
			{
				is_sort  = "linkmemo";
			}
			sortList();
		}

		private void comboBoxSortType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_retrieve)
			{
				return;
			}
			// Index 0 means ascending. Any other index, including -1, gives descending.
			if(comboBoxSortType.SelectedIndex == 0)
			{
				is_sortType  = "a";
			}
			else
			{
				is_sortType  = "d";
			}
			sortList();
		}

		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse tracking over the grid is active only while millionaireMain.ib_checkDwByMouse
			// is set.
			if(!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}
			
			// Recording the press position stops the move event that follows a click at the same
			// point from sending a key.
			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}

			// MouseMove events that report an unchanged position are ignored. Each real move sends
			// one F9 keystroke to the focused control.
			if(ip_nowMousePosition == e.Location)
			{
				return;
			}

			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}
	}
}
