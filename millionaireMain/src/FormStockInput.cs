/*
 * Shows stock-in records from a Jet database in Sybase DataWindow grids and lets the user list,
 * add, edit, delete, copy, import from a spreadsheet, export and print them. loadData reads
 * stockInTable rows for the chosen date range and search text into dw_list. Each row carries a
 * row_status that the code treats as "N" unchanged, "U" edited or "I" new, and labelSave_Click
 * writes every non-"N" row back; when setUpTable asks for it, each row is also mirrored into
 * noteData. Two hidden pop-up lists (dw_client_mini for suppliers, dw_stock_mini for registered
 * items) and a month calendar are placed over the current row and write picked values into its
 * cells. The flag ib_retrieve is raised while the code itself fills the grid, so the grid and
 * date-picker handlers ignore those changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// Stock-in screen. It owns two OleDb connections: oleDbConnection1 for the application
	/// database, which each method opens if closed and closes when done, and oleDbConnection2 for
	/// an imported spreadsheet or CSV folder. oleDbCommand1 is replaced by a new command for every
	/// query.
	/// </summary>
	public class FormStockInput :  System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Raised while code fills or reshapes dw_list. ItemChanged, RowFocusChanging, EditChanged,
		/// ItemFocusChanged and both date pickers' ValueChanged handlers return at once while it is
		/// true, so programmatic changes neither mark rows as edited, open pop-ups nor trigger a
		/// reload.
		/// </summary>
		private bool ib_retrieve = false;
		private int ii_firstWh = 0;

		/// <summary>
		/// Sort column used by sortList. A double-click on a header object named
		/// "&lt;column&gt;_tt1" or "&lt;column&gt;_tt2" replaces it with that column.
		/// </summary>
		private string is_sort = "st_input_date";
		/// <summary>
		/// Sort direction for sortList, "d" or "a". Each header double-click flips it.
		/// </summary>
		private string is_sortType = "d";
		/// <summary>
		/// Read from setUpTable by loadStockSetup. When true, saving a new row also inserts a
		/// noteData entry, and saving an edited row that is linked by noteNo updates that entry.
		/// </summary>
		private bool ib_autoNote = false;
		/// <summary>
		/// Value written as codeid into every noteData row that labelSave_Click inserts.
		/// </summary>
		private string is_code = "";
		/// <summary>
		/// Value written as noterecipt into inserted noteData rows.
		/// </summary>
		private int ii_noteListType = 0;
		/// <summary>
		/// Memo text for inserted noteData rows. loadStockSetup turns one particular setup value
		/// into a single space.
		/// </summary>
		private string is_noteMemo = "";
		/// <summary>
		/// When "Y", saving looks up a p_no from existing noteData entries whose detail starts with
		/// the item name, and stores it in the entry it writes.
		/// </summary>
		private string is_project = "";
		/// <summary>
		/// VAT mode that labelSave_Click uses to split st_money into b_money and b_tax. 1 means no
		/// tax, 2 means the tax is included in the amount, 3 means the tax is added on top.
		/// </summary>
		private int ii_vat = 0;
		/// <summary>
		/// Warehouse names, kept parallel to ial_wareHouseIDList so that index i in one list
		/// matches index i in the other. Both are rebuilt by loadWareHouse, and the spreadsheet
		/// import uses the names to accept only known warehouses.
		/// </summary>
		private System.Collections.ArrayList ial_wareHouseNameList;
		private System.Collections.ArrayList ial_wareHouseIDList;
		/// <summary>
		/// Stock type names, kept parallel to ial_stockCodeIDList. loadStockTypeCode fills both,
		/// and the import maps a type name to its code through the shared index.
		/// </summary>
		private System.Collections.ArrayList ial_stockCodeNameList;
		private System.Collections.ArrayList ial_stockCodeIDList;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		private System.Windows.Forms.TextBox textBoxSearch;

		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		/// <summary>
		/// Main grid. Rows are 1-based, and the columns chk, row_status, sti_no, noteNo and
		/// o_st_input_amount carry the state that saving and deleting rely on.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Created in the constructor rather than placed on the form. It is used only to build the
		/// spreadsheet export.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		/// <summary>
		/// Off-form print layout that shares dw_list's rows through ShareData when printing.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Date picker that pops up when the st_input_date cell gains focus. Picking a date writes
		/// it into the current row in yyyyMMdd form.
		/// </summary>
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		/// <summary>
		/// Supplier pop-up filled from clientTable. Picking a row copies clientName into
		/// st_buy_from.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_client_mini;
		/// <summary>
		/// Registered-item pop-up filled from stockRegisterTable. Picking a row copies st_name and
		/// then pulls that item's defaults into the current row.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_stock_mini;

		private System.Windows.Forms.Label labelFromExcel;
		/// <summary>
		/// Connection to the imported file. It is a workbook connection first, and a text-driver
		/// connection on the CSV folder if the workbook open fails.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Label labelSelectAll;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxBuyFrom;
		private System.Windows.Forms.Label labelCopy;
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Last mouse position seen over dw_list. dw_list_MouseMove compares against it to act only
		/// on real movement.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;
		
		/// <summary>
		/// Points the database connection and every DataWindow at files beside the application, or
		/// at a database folder held by millionaireMain. It then creates the off-form export and
		/// print grids and empty lookup lists.
		/// </summary>
		public FormStockInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The startup folder always supplies the .pbl library, even when the database lives in
			// another folder.
			String ls_dbFolder = Application.StartupPath;
			//DB 연결
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				// Chooses the startup folder when millionaireMain.is_dbFolder holds the
				// default-folder label. Otherwise that static value itself is used as the folder
				// that holds Millionaire.dtz.
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"+
					"Data Source=\""+ ls_dbFolder +"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";					
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"+
					"Data Source=\""+ millionaireMain.is_dbFolder +"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";										
			}

			// Overrides the absolute LibraryList set in InitializeComponent, so the DataWindow
			// objects load from the installed folder.
			dw_list.LibraryList = ls_dbFolder +"\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_stock_input";

			// dw_excel and dw_print are never added to Controls. They exist only as buffers for
			// SaveAs and PrintDialog.
			dw_excel = new DataWindowControl();
			dw_excel.LibraryList = ls_dbFolder +"\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_stock_input_excel";

			dw_print = new DataWindowControl();
			dw_print.LibraryList = ls_dbFolder +"\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_stock_input_print";

			dw_client_mini.LibraryList = ls_dbFolder +"\\millionaire.pbl";
			dw_client_mini.DataWindowObject = "dw_client_mini";

			dw_stock_mini.LibraryList = ls_dbFolder +"\\millionaire.pbl";
			dw_stock_mini.DataWindowObject = "dw_stock_mini5";

			// Turns drawing back on for all five grids, so later updates are painted until a
			// method turns it off again.
			dw_list.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_client_mini.SetRedrawOn();
			dw_stock_mini.SetRedrawOn();

			// The lookup lists must exist before Activated runs loadWareHouse and
			// loadStockTypeCode, which clear and refill them.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockInput));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelCopy = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxBuyFrom = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSelectAll = new System.Windows.Forms.Label();
			this.labelFromExcel = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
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
			this.dw_stock_mini = new Sybase.DataWindow.DataWindowControl();
			this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelCopy);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.textBoxBuyFrom);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.labelSelectAll);
			this.panel2.Controls.Add(this.labelFromExcel);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label3);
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
			this.panel2.Size = new System.Drawing.Size(1010, 62);
			this.panel2.TabIndex = 135;
			// 
			// labelCopy
			// 
			this.labelCopy.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCopy.Image = ((System.Drawing.Image)(resources.GetObject("labelCopy.Image")));
			this.labelCopy.Location = new System.Drawing.Point(925, 9);
			this.labelCopy.Name = "labelCopy";
			this.labelCopy.Size = new System.Drawing.Size(76, 20);
			this.labelCopy.TabIndex = 152;
			this.labelCopy.Text = "복사하기";
			this.labelCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCopy.Click += new System.EventHandler(this.labelCopy_Click);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(812, 13);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 13);
			this.label5.TabIndex = 151;
			this.label5.Text = "선택된 재고 입고를";
			// 
			// textBoxBuyFrom
			// 
			this.textBoxBuyFrom.Location = new System.Drawing.Point(214, 34);
			this.textBoxBuyFrom.Name = "textBoxBuyFrom";
			this.textBoxBuyFrom.Size = new System.Drawing.Size(116, 21);
			this.textBoxBuyFrom.TabIndex = 147;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(164, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 15);
			this.label4.TabIndex = 146;
			this.label4.Text = "구입처 :";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(77, 8);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(120, 21);
			this.dateTimePickerFrom.TabIndex = 139;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(11, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 15);
			this.label1.TabIndex = 145;
			this.label1.Text = "입고일자 :";
			// 
			// labelSelectAll
			// 
			this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectAll.Image")));
			this.labelSelectAll.Location = new System.Drawing.Point(727, 9);
			this.labelSelectAll.Name = "labelSelectAll";
			this.labelSelectAll.Size = new System.Drawing.Size(76, 20);
			this.labelSelectAll.TabIndex = 144;
			this.labelSelectAll.Text = "전체 선택";
			this.labelSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
			// 
			// labelFromExcel
			// 
			this.labelFromExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFromExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelFromExcel.Image")));
			this.labelFromExcel.Location = new System.Drawing.Point(408, 9);
			this.labelFromExcel.Name = "labelFromExcel";
			this.labelFromExcel.Size = new System.Drawing.Size(120, 20);
			this.labelFromExcel.TabIndex = 143;
			this.labelFromExcel.Text = "엑셀에서 가져오기";
			this.labelFromExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFromExcel.Click += new System.EventHandler(this.labelFromExcel_Click);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(214, 8);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(117, 21);
			this.dateTimePickerTo.TabIndex = 141;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(198, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(13, 13);
			this.label3.TabIndex = 140;
			this.label3.Text = "~";
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(606, 9);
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
			this.labelExcel.Location = new System.Drawing.Point(529, 9);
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
			this.label2.Location = new System.Drawing.Point(10, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 15);
			this.label2.TabIndex = 136;
			this.label2.Text = "품명 :";
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(337, 34);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(51, 20);
			this.labelSearch.TabIndex = 133;
			this.labelSearch.Text = "검색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(54, 34);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(99, 21);
			this.textBoxSearch.TabIndex = 142;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(925, 33);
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
			this.labelAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelAdd.ForeColor = System.Drawing.Color.Black;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(727, 33);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "입고 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(848, 33);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_stock_input";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(1010, 456);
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
			this.panel1.Controls.Add(this.dw_stock_mini);
			this.panel1.Controls.Add(this.dw_client_mini);
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 62);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1010, 456);
			this.panel1.TabIndex = 136;
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.BackColor = System.Drawing.Color.White;
			this.monthCalendar1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.monthCalendar1.Location = new System.Drawing.Point(5, 84);
			this.monthCalendar1.MaxSelectionCount = 1;
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 6;
			this.monthCalendar1.TrailingForeColor = System.Drawing.Color.Silver;
			this.monthCalendar1.Visible = false;
			this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
			// 
			// dw_stock_mini
			// 
			this.dw_stock_mini.DataWindowObject = "dw_stock_mini";
			this.dw_stock_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_stock_mini.Icon")));
			this.dw_stock_mini.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_stock_mini.Location = new System.Drawing.Point(148, 224);
			this.dw_stock_mini.Name = "dw_stock_mini";
			this.dw_stock_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_stock_mini.Size = new System.Drawing.Size(672, 224);
			this.dw_stock_mini.TabIndex = 8;
			this.dw_stock_mini.Text = "dataWindowControl1";
			this.dw_stock_mini.Visible = false;
			this.dw_stock_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_stock_mini_MouseUp);
			this.dw_stock_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_stock_mini_DataWindowKeyDown);
			// 
			// dw_client_mini
			// 
			this.dw_client_mini.DataWindowObject = "dw_client_mini";
			this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
			this.dw_client_mini.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_client_mini.Location = new System.Drawing.Point(265, 48);
			this.dw_client_mini.Name = "dw_client_mini";
			this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_client_mini.Size = new System.Drawing.Size(688, 224);
			this.dw_client_mini.TabIndex = 7;
			this.dw_client_mini.Text = "dataWindowControl1";
			this.dw_client_mini.Visible = false;
			this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
			this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편 장부_재고입고";
			this.saveFileDialog1.Filter = "엑셀파일|*.xls";
			// 
			// FormStockInput
			// 
			this.ClientSize = new System.Drawing.Size(1010, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormStockInput";
			this.ShowInTaskbar = false;
			this.Text = "재고 입고";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormStockInput_Activated);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion




		/// <summary>
		/// Sets the start date to day 1 of the current month, so the first list shows this month
		/// through the end picker's date. For example, a run on the 17th starts the range at the
		/// 1st. ib_retrieve stops this assignment from running loadData, and the Activated handler
		/// performs the first load.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			DateTime ldt_today = new DateTime(DateTime.Now.Year , DateTime.Now.Month , 1);
			ib_retrieve = true;
			this.dateTimePickerFrom.Value = ldt_today;
			ib_retrieve = false;
		}

		/// <summary>
		/// Rebuilds dw_list from stockInTable for the date range, item-name text and supplier text.
		/// Rows come back newest first and each keeps its loaded quantity in o_st_input_amount. Any
		/// rows not yet saved are discarded by the Reset.
		/// </summary>
		public void loadData()
		{
			// Writes the cleaned supplier text back into the box, so the user sees the filter that
			// was actually applied.
			textBoxBuyFrom.Text = textBoxBuyFrom.Text.Replace("'","").Trim();
			String ls_sql = "";
			int li_row = 0;
			String ls_date = "";
			String ls_date2 = "";
			OleDbDataReader odr;

			// Builds yyyyMMdd by zero-padding month and day. For example, month 3 and day 7 give
			// "...0307". The fixed width lets the string BETWEEN in the query compare dates in
			// calendar order.
			ls_date = dateTimePickerFrom.Value.Year.ToString();
			if(dateTimePickerFrom.Value.Month<10) ls_date = ls_date + "0" + dateTimePickerFrom.Value.Month.ToString();
			else ls_date = ls_date+dateTimePickerFrom.Value.Month.ToString(); 
			if(dateTimePickerFrom.Value.Day<10) ls_date = ls_date + "0" + dateTimePickerFrom.Value.Day.ToString();
			else ls_date = ls_date+dateTimePickerFrom.Value.Day.ToString(); 

			ls_date2 = dateTimePickerTo.Value.Year.ToString();
			if(dateTimePickerTo.Value.Month<10) ls_date2 = ls_date2 + "0" + dateTimePickerTo.Value.Month.ToString();
			else ls_date2 = ls_date2+dateTimePickerTo.Value.Month.ToString(); 
			if(dateTimePickerTo.Value.Day<10) ls_date2 = ls_date2 + "0" + dateTimePickerTo.Value.Day.ToString();
			else ls_date2 = ls_date2+dateTimePickerTo.Value.Day.ToString(); 

			// Hides the calendar and both pop-ups, because their rows and positions refer to the
			// grid that is about to be rebuilt.
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;
			


			// Joins each stock-in row to its warehouse and type-code name and keeps only st_status
			// 'I'. The OR lets rows whose st_code is the marker value pass the type-code condition
			// without a matching code.
			ls_sql = " select ";
			ls_sql = ls_sql + "		st.sti_no, st.st_name, st.st_code, st.st_size, st.st_each, st.wh_no, st.st_buy_from, ";
			ls_sql = ls_sql + "		st.st_price, st.st_input_amount, st.st_input_date, wt.wh_name, ct.st_codename, st.st_money, st.noteNo ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		stockInTable st, wareHouseTable wt, stockTypeCodeTable ct";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		st.st_name like @dataValue ";
			ls_sql = ls_sql + "		and st.st_status = 'I' ";
			ls_sql = ls_sql + "		and wt.wh_no = st.wh_no ";
			ls_sql = ls_sql + "		and (ct.st_code = st.st_code or st.st_code = '[삭제품목]') ";
			ls_sql = ls_sql + "		and st.st_buy_from like @buyFrom";
			ls_sql = ls_sql + "		and st.st_input_date between '" + ls_date + "' and '" + ls_date2 + "'";
			ls_sql = ls_sql + "	order by st.st_input_date desc ";

			if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// OleDb binds parameters by position, not by name, so these Add calls must stay in the
			// order @dataValue then @buyFrom as they appear in the SQL. Wrapping the text in %
			// makes each a contains-match.
			oleDbCommand1.Parameters.Add("@dataValue" , "%"+ textBoxSearch.Text.Trim() + "%") ;
			oleDbCommand1.Parameters.Add("@buyFrom" , "%"+ textBoxBuyFrom.Text.Trim() + "%") ;
			dw_list.SetRedrawOff();
			try
			{
				// ib_retrieve is raised before Reset and InsertRow, so the grid events fired by
				// the refill are ignored.
				odr = oleDbCommand1.ExecuteReader();
				ib_retrieve = true;
				dw_list.Reset();
				while(odr.Read())
				{
					// InsertRow(0) appends after the last row, so the grid keeps the query's
					// descending date order.
					li_row = dw_list.InsertRow(0);
					// GetInt32 and GetString require the numeric columns to be integer typed and
					// the text columns non-null. Any failure jumps to the catch, leaving only the
					// rows read so far.
					dw_list.SetItemDouble(li_row , "sti_no" , System.Convert.ToDouble(odr.GetInt32(0)));
					dw_list.SetItemString(li_row , "st_name" , odr.GetString(1));
					dw_list.SetItemString(li_row , "st_code" , odr.GetString(2));
					dw_list.SetItemString(li_row , "st_size" , odr.GetString(3));
					dw_list.SetItemString(li_row , "st_each" , odr.GetString(4));
					dw_list.SetItemDouble(li_row , "wh_no" , System.Convert.ToDouble(odr.GetInt32(5)));
					dw_list.SetItemString(li_row , "st_buy_from" , odr.GetString(6));
					dw_list.SetItemDouble(li_row , "st_price" , System.Convert.ToDouble(odr.GetInt32(7)));
					dw_list.SetItemDouble(li_row , "st_input_amount" , System.Convert.ToDouble(odr.GetInt32(8)));
					dw_list.SetItemString(li_row , "st_input_date" , odr.GetString(9));
					dw_list.SetItemString(li_row , "wh_name" , odr.GetString(10));
					dw_list.SetItemString(li_row , "st_codename" , odr.GetString(11));
					dw_list.SetItemDouble(li_row , "st_money" , System.Convert.ToDouble(odr.GetInt32(12)));
					dw_list.SetItemDouble(li_row , "noteNo" , System.Convert.ToDouble(odr.GetInt32(13)));
					// o_st_input_amount keeps the quantity as stored. labelDelete_Click subtracts
					// this figure, not the edited st_input_amount, from stockRegisterTable.
					dw_list.SetItemDouble(li_row , "o_st_input_amount" , System.Convert.ToDouble(odr.GetInt32(8)));
				}
				odr.Close();
			}
			catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			// After the reload, re-highlights the current row and puts the cursor in st_name.
			if(dw_list.CurrentRow>0)
			{
				dw_list.SelectRow(dw_list.CurrentRow , true);
				dw_list.SetColumn("st_name");
			}
			ib_retrieve = false;
		}

		/// <summary>
		/// Moves dw_client_mini over the current row, then highlights the first client whose
		/// trimmed name starts with the row's st_buy_from text. It falls back to row 1 when nothing
		/// matches. The caller makes the pop-up visible. This method only selects and scrolls.
		/// </summary>
		private void searchCompany()
		{
			this.locateBuyFrom();

			// AcceptText pushes the text still being typed into the buffer, so GetItemString sees
			// what the user has entered so far.
			dw_list.AcceptText();
			String ls_name = dw_list.GetItemString(dw_list.CurrentRow , "st_buy_from").Trim();
			int li_select = 1;
			// Clears every highlight first, so exactly one row is selected after the match.
			for(int i=1;i<dw_client_mini.RowCount + 1; i++)
			{
				dw_client_mini.SelectRow(i , false);
			}
			for(int i=1;i<dw_client_mini.RowCount + 1; i++)
			{
				if(dw_client_mini.GetItemString(i , "clientname").Trim().StartsWith(ls_name))
				{
					li_select = i;
					break;
				}
			}
			if(li_select>dw_client_mini.RowCount)
			{
				li_select = 1;
			}
			// An empty client list leaves li_select at 1, but there is no row to select, so
			// nothing is set.
			if(dw_client_mini.RowCount>0)
			{
				dw_client_mini.SetRow(li_select);
				dw_client_mini.SelectRow(li_select , true);
				dw_client_mini.ScrollToRow(li_select);
			}
		}

		/// <summary>
		/// Same search as searchCompany, against dw_stock_mini and the st_name cell. A null st_name
		/// returns after repositioning, leaving any earlier highlight in place.
		/// </summary>
		private void searchStock()
		{
			this.locateStockMini();

			dw_list.AcceptText();
			String ls_codeName = "";
			if(!dw_list.IsItemNull(dw_list.CurrentRow , "st_name"))
			{
				ls_codeName = dw_list.GetItemString(dw_list.CurrentRow , "st_name").Trim();
			}
			else
			{
				return;
			}
			String ls_name = dw_list.GetItemString(dw_list.CurrentRow , "st_name").Trim();
			int li_select = 1;
			for(int i=1;i<dw_stock_mini.RowCount + 1; i++)
			{
				dw_stock_mini.SelectRow(i , false);
			}
			for(int i=1;i<dw_stock_mini.RowCount + 1; i++)
			{
				if(dw_stock_mini.GetItemString(i , "st_name").Trim().StartsWith(ls_name))
				{
					li_select = i;
					break;
				}
			}
			if(li_select>dw_stock_mini.RowCount)
			{
				li_select = 1;
			}
			if(dw_stock_mini.RowCount>0)
			{
				dw_stock_mini.SetRow(li_select);
				dw_stock_mini.SelectRow(li_select , true);
				dw_stock_mini.ScrollToRow(li_select);
			}
		}

		/// <summary>
		/// Appends a blank row marked "I" with today's date, selects it and puts the cursor in
		/// st_name.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			String ls_today;
			int li_new;
			// Year plus month is 5 characters when the month has one digit, for example 4-digit
			// year + "3". The length check then rebuilds it with a "0", giving 6 characters before
			// the 2-digit day is added.
			ls_today = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;

			if(ls_today.Length==5)
			{
				ls_today = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			}
			if(System.DateTime.Now.Day<10)
				ls_today = ls_today + "0" + System.DateTime.Now.Day.ToString();
			else
				ls_today = ls_today + System.DateTime.Now.Day.ToString();

			// Keeps RowFocusChanging from vetoing SetRow while a pop-up is open, and from redoing
			// the row highlighting done here.
			ib_retrieve = true;
			if(dw_list.CurrentRow>0)
			{
				dw_list.SelectRow(dw_list.CurrentRow , false);
			}
			li_new = dw_list.InsertRow(0);
			dw_list.SetItemString(li_new , "row_status" , "I");
			dw_list.SetRow(li_new);
			dw_list.SelectRow(li_new , true);
			dw_list.SetItemString(li_new , "st_input_date" , ls_today);
			dw_list.ScrollToRow(li_new);
			dw_list.SetColumn("st_name");
			ib_retrieve = false;
		}

		/// <summary>
		/// Deletes every row whose chk is "Y" after a confirmation. Rows marked "I" are only
		/// removed from the grid. Stored rows may also remove their linked noteData entry, then are
		/// deleted from stockInTable, have their loaded quantity taken off the item's
		/// st_now_amount, and are removed from the grid.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			// AcceptText commits an edit in progress, so a chk box just ticked is counted.
			dw_list.AcceptText();
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;

			String ls_sql = "";
			if(dw_list.RowCount==0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			int li_cnt = 0;
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				if(dw_list.GetItemString(i , "chk")=="Y")
				{
					li_cnt++;
				}
			}
			if(li_cnt==0)
			{
				MessageBox.Show("삭제를 원하시는 자료는 목록에서 제일 왼쪽에 있는 [] 란을 우선 체크해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?\r\n\r\n" +
				"삭제시 [재고 등록] 의 [현재재고] 수량이 줄어들게 됩니다. " , "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.YesNo , System.Windows.Forms.MessageBoxIcon.Exclamation)==DialogResult.No)
			{
				return;
			}
			
			if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			
			// One connection is opened for the whole loop and closed after it, and each statement
			// uses a new command on it.
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				if(dw_list.GetItemString(i , "chk")=="N")
				{
				}
				else
				{
					if(dw_list.GetItemString(i , "row_status")=="I")
					{
						dw_list.DeleteRow(i);												
						// DeleteRow shifts the following rows up, so the index steps back to
						// revisit the same number. For example, with rows 2 and 3 checked,
						// deleting 2 makes the old row 3 the new row 2, and i-- followed by i++
						// visits it.
						i--;
					}
					else
					{
						// A noteNo above 0 marks a row saved with a linked noteData entry. Rows
						// saved without one carry noteNo 0.
						if(dw_list.GetItemDouble(i , "noteNo")>0)
						{
							if(System.Windows.Forms.MessageBox.Show("[" + 
								dw_list.GetItemString(i , "st_name") + 
								"]" + 
								" 재고 입고를 삭제시에 간편 장부에 등록된 내용도 함께 삭제하시겠습니까 ?" , 
								"obsatec 간편 장부" , 
								MessageBoxButtons.YesNo , 
								System.Windows.Forms.MessageBoxIcon.Question)==DialogResult.Yes)
							{
								ls_sql = " delete ";
								ls_sql = ls_sql + "		from noteData ";
								ls_sql = ls_sql + "	where ";
								ls_sql = ls_sql + "		noteNo = " + 
									dw_list.GetItemDouble(i , "noteNo").ToString();
								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
								((millionaireMain)this.ParentForm).readCashManagerAgain();
							}
						}
						// Deletes by sti_no, the stock-in key loaded by loadData.
						ls_sql = " delete ";
						ls_sql = ls_sql + "		from stockInTable ";
						ls_sql = ls_sql + "	where ";
						ls_sql = ls_sql + "		sti_no = " + 
							dw_list.GetItemDouble(i , "sti_no").ToString();
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						// Matches the register row by item name, not by key, so every
						// stockRegisterTable row with that st_name is reduced. Using
						// o_st_input_amount means unsaved quantity edits don't change the amount
						// subtracted.
						ls_sql = " update ";
						ls_sql = ls_sql + "		stockRegisterTable  ";
						ls_sql = ls_sql + "	set ";
						ls_sql = ls_sql + "		st_now_amount = st_now_amount - " + 
							dw_list.GetItemDouble(i , "o_st_input_amount").ToString();
						ls_sql = ls_sql + "	where ";
						ls_sql = ls_sql + "		st_name = @stName ";
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@stName" , dw_list.GetItemString(i , "st_name").Trim());
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						dw_list.DeleteRow(i);
						i--;
					}
				}
			}
			oleDbConnection1.Close();
			// Reloads the item pop-up so its st_now_amount figures reflect the subtractions.
			loadStockMini();
			if(dw_list.CurrentRow>0)
			{
				dw_list.SelectRow(dw_list.CurrentRow , true);
			}
		}

		/// <summary>
		/// Saves in two passes. The first checks every row, unchanged ones included, and aborts
		/// before any write on the first failure. The second inserts "I" rows and updates "U" rows,
		/// optionally mirroring them to noteData. After saving, the list and item pop-up are
		/// reloaded from the database.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			int li_cnt = 0;
			double ld_NoteNo = 0;
			double ld_money = 0;
			double ld_tax = 0;
			double ld_p_no = 0;
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;

			dw_list.AcceptText();
			String ls_sql = "";
			if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			// Validation pass. It counts pending rows and requires an item name, an 8-character
			// date with no inner space, a real type code and a warehouse name. Each failure closes
			// the connection before showing its message.
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				if(dw_list.GetItemString(i , "row_status")!="N")
				{
					li_cnt++;
				}
				if(dw_list.IsItemNull(i , "st_name"))
				{
					oleDbConnection1.Close();
					MessageBox.Show("품명을 선택하지않은 재고 입고 내역이 있습니다.\r\n\r\n" +
						"확인 후 저장해주십시오." , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
					return;
				}
				// Dates are stored as yyyyMMdd text, so anything other than 8 characters after
				// trimming is rejected.
				if(dw_list.GetItemString(i , "st_input_date").Trim().Length!=8)
				{
					oleDbConnection1.Close();
					MessageBox.Show("입고 일자가 정확하게 입력되지 않은 자료가 있습니다.\r\n\r\n" +
						"확인 후 저장해주십시오.\r\n\r\n예) 2100/11/01" , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
					return;
				}
				// Catches 8-character values that contain a gap, which the length check alone
				// would pass.
				if(dw_list.GetItemString(i, "st_input_date").Trim().IndexOf(" ")>0)
				{
				oleDbConnection1.Close();
					MessageBox.Show("입고 일자가 정확하게 입력되지 않은 자료가 있습니다.\r\n\r\n" +
						"확인 후 저장해주십시오.\r\n\r\n예) 2100/11/01" , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
					return;
				}
				if(dw_list.IsItemNull(i , "st_code"))
				{
					oleDbConnection1.Close();
					MessageBox.Show("재고 분류를 선택하지않은 재고 입고 내역이 있습니다.\r\n\r\n" +
						"확인 후 저장해주십시오." , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
					return;
				}
				// The marker code that loadData lets through is treated the same as no type at
				// all.
				if(dw_list.GetItemString(i, "st_code")=="[삭제품목]")
				{
					oleDbConnection1.Close();
					MessageBox.Show("재고 분류를 선택하지않은 재고 입고 내역이 있습니다.\r\n\r\n" +
						"확인 후 저장해주십시오." , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
					return;
				}
				if(dw_list.IsItemNull(i , "wh_name"))
				{
					oleDbConnection1.Close();
					MessageBox.Show("창고/위치를 선택하지않은 재고 입고 내역이 있습니다.\r\n\r\n" +
						"확인 후 저장해주십시오." , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
					return;
				}
			}
			if(li_cnt==0)
			{
				oleDbConnection1.Close();
				MessageBox.Show("저장할 내용이 없습니다." , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}
			
			// Write pass. Only rows whose row_status is not "N" are written.
			int li_wh_no = 0;
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				if(dw_list.GetItemString(i , "row_status")!="N")
				{
					#region set wh_no
					// Resolves the warehouse number from the row's name on each save. If no
					// warehouse has that name, ExecuteScalar returns null, the ToString call
					// throws and li_wh_no becomes 0.
					ls_sql = " select ";
					ls_sql = ls_sql + "		wh_no ";
					ls_sql = ls_sql + " from ";
					ls_sql = ls_sql + "		wareHouseTable ";
					ls_sql = ls_sql + " where ";
					ls_sql = ls_sql + "		wh_name = @whName ";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@whName" , dw_list.GetItemString(i , "wh_name"));
					try
					{
						li_wh_no = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString());
					}
					catch(System.Exception)
					{
						li_wh_no = 0;
					}
					oleDbCommand1.Dispose();
					#endregion

					if(dw_list.GetItemString(i, "row_status")=="I")
					{
						// Reset for each new row, so a stock row saved without a note stores
						// noteNo 0, which is the value labelDelete_Click checks.
						ld_NoteNo = 0;
						if(ib_autoNote)
						{
							#region 입고내역을 간편 장부에 추가
							// With is_project "Y", ld_p_no first holds the count of matching
							// noteData entries. Only when that count is above 0 is it replaced by
							// the p_no of the first match ExecuteScalar returns. With no match it
							// stays 0.
							if(is_project=="Y")
							{
								ls_sql = " select ";
								ls_sql = ls_sql + "		count(*) ";
								ls_sql = ls_sql + "	from ";
								ls_sql = ls_sql + "		noteData ";
								ls_sql = ls_sql + "	where ";
								ls_sql = ls_sql + "		noteDetail like @noteDetail ";
								ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";
								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
								oleDbCommand1.Parameters.Add("@noteDetail" , 
									dw_list.GetItemString(i , "st_name").Trim() + "%");
								try
								{
									ld_p_no = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString());
								}
								catch(System.Exception)
								{
									ld_p_no = 0;
								}
								oleDbCommand1.Dispose();
								if(ld_p_no>0)
								{
									ls_sql = " select ";
									ls_sql = ls_sql + "		p_no ";
									ls_sql = ls_sql + "	from ";
									ls_sql = ls_sql + "		noteData ";
									ls_sql = ls_sql + "	where ";
									ls_sql = ls_sql + "		noteDetail like @noteDetail ";
									ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";
									oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
									oleDbCommand1.Parameters.Add("@noteDetail" , 
										dw_list.GetItemString(i , "st_name").Trim() + "%");
									try
									{
										ld_p_no = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString());
									}
									catch(System.Exception)
									{
										ld_p_no = 0;
									}
									oleDbCommand1.Dispose();
								}
							}

							// Parameters are added in the same order as the placeholders, because
							// OleDb binds by position.
							ls_sql = " insert into noteData ";
							ls_sql = ls_sql + "		(notedate, codeid, notecompany, notedetail, " +
								"b_money, b_tax, b_cashNoteMoney, noterecipt, notememo, p_no) ";
							ls_sql = ls_sql + "	values ";
							ls_sql = ls_sql + "		(@notedate, @codeid, @notecompany, @notedetail, " + 
								"@b_money, @b_tax, @b_cashNoteMoney, @noterecipt, @notememo, @p_no) ";
							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@notedate" , dw_list.GetItemString(i , "st_input_date"));
							oleDbCommand1.Parameters.Add("@codeid" , is_code);
							// A blank supplier is stored as a single space rather than an empty
							// string.
							if(dw_list.GetItemString(i , "st_buy_from").Trim()=="")
							{
								oleDbCommand1.Parameters.Add("@notecompany" , " ");
							}
							else
							{
								oleDbCommand1.Parameters.Add("@notecompany" , dw_list.GetItemString(i , "st_buy_from"));
							}
							if(dw_list.GetItemString(i , "st_name").Trim()=="")
							{
								oleDbCommand1.Parameters.Add("@notedetail" , " ");
							}
							else
							{
								oleDbCommand1.Parameters.Add("@notedetail" , dw_list.GetItemString(i , "st_name").Trim());
							}
							// VAT split. For example, with st_money 11000: mode 1 gives money
							// 11000 and tax 0. Mode 2 gives tax Convert.ToInt32(1000) = 1000 and
							// money 10000. Mode 3 gives tax 1100 and money 11000, so
							// b_cashNoteMoney is 12100. In mode 2, 10500/11 = 954.5 is rounded by
							// Convert.ToInt32 to 954, because halves go to the even number.
							if(ii_vat==1)
							{
								ld_money = dw_list.GetItemDouble(i , "st_money");
								ld_tax = 0;
							}
							else if(ii_vat==2)
							{
								ld_money = dw_list.GetItemDouble(i , "st_money");
								ld_tax = System.Convert.ToInt32(ld_money/11);
								ld_money = ld_money - ld_tax;
							}
							else if(ii_vat==3)
							{
								ld_money = dw_list.GetItemDouble(i , "st_money");
								ld_tax = ld_money * 0.1;
							}
							oleDbCommand1.Parameters.Add("@b_money" , ld_money);
							oleDbCommand1.Parameters.Add("@b_tax" , ld_tax);
							oleDbCommand1.Parameters.Add("@b_cashNoteMoney" , ld_money + ld_tax);
							oleDbCommand1.Parameters.Add("@noterecipt" , ii_noteListType);
							oleDbCommand1.Parameters.Add("@notememo" , is_noteMemo);
							oleDbCommand1.Parameters.Add("@p_no" , ld_p_no);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();

							// Takes the largest noteNo as the entry just inserted. The number is
							// stored in the stock row so it can be found again on edit or delete.
							ls_sql = " select ";
							ls_sql = ls_sql + "		max(noteNo) ";
							ls_sql = ls_sql + "	from ";
							ls_sql = ls_sql + "		noteData ";
							ls_sql = ls_sql + "	where ";
							ls_sql = ls_sql + "		cashNoteOnly = 'N' ";
							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							ld_NoteNo = System.Convert.ToDouble( oleDbCommand1.ExecuteScalar().ToString());
							oleDbCommand1.Dispose();
							((millionaireMain)this.ParentForm).readCashManagerAgain();
							#endregion
						}

						// noteNo links the stock row to its noteData entry, or is 0 when no entry
						// was written. sti_no is not supplied here, so rows copied by
						// labelCopy_Click get a fresh key from the database.
						ls_sql = " insert into stockInTable ";
						ls_sql = ls_sql + "		(st_name, st_code, st_size, st_each, wh_no, " + 
							"st_buy_from, st_price, st_input_amount,st_input_date, st_money, noteNo) ";
						ls_sql = ls_sql + "	values ";
						ls_sql = ls_sql + "		(@st_name, @st_code, @st_size, @st_each, @wh_no, " + 
							"@st_buy_from, @st_price, @st_input_amount, @st_input_date, @st_money, @noteNo) ";
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@st_name" , dw_list.GetItemString(i , "st_name").Trim());
						oleDbCommand1.Parameters.Add("@st_code" , dw_list.GetItemString(i , "st_code"));
						oleDbCommand1.Parameters.Add("@st_size" , dw_list.GetItemString(i , "st_size"));
						oleDbCommand1.Parameters.Add("@st_each" , dw_list.GetItemString(i , "st_each"));
						oleDbCommand1.Parameters.Add("@wh_no" , li_wh_no);
						oleDbCommand1.Parameters.Add("@st_buy_from" , dw_list.GetItemString(i , "st_buy_from"));
						oleDbCommand1.Parameters.Add("@st_price" , dw_list.GetItemDouble(i , "st_price"));
						oleDbCommand1.Parameters.Add("@st_input_amount" , dw_list.GetItemDouble(i , "st_input_amount"));
						oleDbCommand1.Parameters.Add("@st_input_date" , dw_list.GetItemString(i , "st_input_date"));
						oleDbCommand1.Parameters.Add("@st_money" , dw_list.GetItemDouble(i , "st_money"));
						oleDbCommand1.Parameters.Add("@noteNo" , ld_NoteNo);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
						#region 수정된 재고 입고 내역 저장

						// Updates by sti_no. A failure is shown and the loop goes on to the next
						// row, so earlier rows stay saved.
						ls_sql = " update ";
						ls_sql = ls_sql + "		stockInTable ";
						ls_sql = ls_sql + "	set ";
						ls_sql = ls_sql + "		st_name = @st_name, ";
						ls_sql = ls_sql + "		st_code = @st_code, ";
						ls_sql = ls_sql + "		st_size = @st_size, ";
						ls_sql = ls_sql + "		st_each = @st_each, ";
						ls_sql = ls_sql + "		wh_no = @wh_no, ";
						ls_sql = ls_sql + "		st_buy_from = @st_buy_from, ";
						ls_sql = ls_sql + "		st_price = @st_price, ";
						ls_sql = ls_sql + "		st_input_amount = @st_input_amount, ";
						ls_sql = ls_sql + "		st_money = @st_money, ";
						ls_sql = ls_sql + "		st_input_date = @st_input_date ";
						ls_sql = ls_sql + "	where ";
						ls_sql = ls_sql + "		sti_no = @sti_no ";
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@st_name" , dw_list.GetItemString(i , "st_name").Trim());
						oleDbCommand1.Parameters.Add("@st_code" , dw_list.GetItemString(i , "st_code"));
						oleDbCommand1.Parameters.Add("@st_size" , dw_list.GetItemString(i , "st_size"));
						oleDbCommand1.Parameters.Add("@st_each" , dw_list.GetItemString(i , "st_each"));
						oleDbCommand1.Parameters.Add("@wh_no" , li_wh_no);
						oleDbCommand1.Parameters.Add("@st_buy_from" , dw_list.GetItemString(i , "st_buy_from"));
						oleDbCommand1.Parameters.Add("@st_price" , dw_list.GetItemDouble(i , "st_price"));
						oleDbCommand1.Parameters.Add("@st_input_amount" , dw_list.GetItemDouble(i , "st_input_amount"));
						oleDbCommand1.Parameters.Add("@st_money" , dw_list.GetItemDouble(i , "st_money"));
						oleDbCommand1.Parameters.Add("@st_input_date" , dw_list.GetItemString(i , "st_input_date"));
						oleDbCommand1.Parameters.Add("@sti_no" , dw_list.GetItemDouble(i , "sti_no"));
						try
						{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch(System.Exception er)
						{
							MessageBox.Show(er.Message);
						}
						oleDbCommand1.Dispose();
						#endregion
						#region 수정된 입고내역을 간편 장부에 수정
						// An edited row updates its note only when notes are enabled and the row
						// already has one. Rows saved without a note do not gain one when edited.
						if(ib_autoNote)
						{
							if(dw_list.GetItemDouble(i , "noteNo")>0)
							{
								if(is_project=="Y")
								{
									ls_sql = " select ";
									ls_sql = ls_sql + "		count(*) ";
									ls_sql = ls_sql + "	from ";
									ls_sql = ls_sql + "		noteData ";
									ls_sql = ls_sql + "	where ";
									ls_sql = ls_sql + "		noteDetail like @noteDetail ";
									ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";
									oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
									oleDbCommand1.Parameters.Add("@noteDetail" , dw_list.GetItemString(i , 
										"st_name").Trim() + "%");
									try
									{
										ld_p_no = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString());
									}
									catch(System.Exception)
									{
										ld_p_no = 0;
									}
									oleDbCommand1.Dispose();
									if(ld_p_no>0)
									{
										ls_sql = " select ";
										ls_sql = ls_sql + "		p_no ";
										ls_sql = ls_sql + "	from ";
										ls_sql = ls_sql + "		noteData ";
										ls_sql = ls_sql + "	where ";
										ls_sql = ls_sql + "		noteDetail like @noteDetail ";
										ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";
										oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@noteDetail" , dw_list.GetItemString(i , 
											"st_name").Trim() + "%");
										try
										{
											ld_p_no = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString());
										}
										catch(System.Exception)
										{
											ld_p_no = 0;
										}
										oleDbCommand1.Dispose();
									}
								}

								ls_sql = " update ";
								ls_sql = ls_sql + "		noteData ";
								ls_sql = ls_sql + "	set ";
								ls_sql = ls_sql + "		notedate = @notedate, ";
								ls_sql = ls_sql + "		notecompany = @notecompany, ";
								ls_sql = ls_sql + "		notedetail = @notedetail, ";
								ls_sql = ls_sql + "		b_money = @b_money, ";
								ls_sql = ls_sql + "		b_tax = @b_tax, ";
								ls_sql = ls_sql + "		b_cashNoteMoney = @b_cashNoteMoney, ";
								ls_sql = ls_sql + "		p_no = @p_no ";
								ls_sql = ls_sql + "	where ";
								ls_sql = ls_sql + "		noteNo = @noteNo ";
								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
								oleDbCommand1.Parameters.Add("@notedate" , dw_list.GetItemString(i , 
									"st_input_date"));
								if(dw_list.GetItemString(i , "st_buy_from").Trim()=="")
								{
									oleDbCommand1.Parameters.Add("@notecompany" , " ");
								}
								else
								{
									oleDbCommand1.Parameters.Add("@notecompany" , 
										dw_list.GetItemString(i , "st_buy_from"));
								}
								if(dw_list.GetItemString(i , "st_name").Trim()=="")
								{
									oleDbCommand1.Parameters.Add("@notedetail" , " ");
								}
								else
								{
									oleDbCommand1.Parameters.Add("@notedetail" , 
										dw_list.GetItemString(i , "st_name").Trim());
								}

								if(ii_vat==1)
								{
									ld_money = dw_list.GetItemDouble(i , "st_money");
									ld_tax = 0;
								}
								else if(ii_vat==2)
								{
									ld_money = dw_list.GetItemDouble(i , "st_money");
									ld_tax = System.Convert.ToInt32(ld_money/11);
									ld_money = ld_money - ld_tax;
								}
								else if(ii_vat==3)
								{
									ld_money = dw_list.GetItemDouble(i , "st_money");
									ld_tax = ld_money * 0.1;
								}
								
								oleDbCommand1.Parameters.Add("@b_money" , ld_money);
								oleDbCommand1.Parameters.Add("@b_tax" , ld_tax);
								oleDbCommand1.Parameters.Add("@b_cashNoteMoney" , ld_money + ld_tax);
								oleDbCommand1.Parameters.Add("@p_no" , ld_p_no);
								oleDbCommand1.Parameters.Add("@noteNo" , dw_list.GetItemDouble(i , "noteNo"));
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
								((millionaireMain)this.ParentForm).readCashManagerAgain();
							}
						}
						#endregion
					}
				}
			}
			// Closes before loadData and loadStockMini, which each open and close the same
			// connection themselves.
			oleDbConnection1.Close();

			loadData();
			dw_stock_mini.Visible = false;
			loadStockMini();
			dw_stock_mini.Visible = false;
			System.Windows.Forms.MessageBox.Show("저장하였습니다." , "obsatec 간편 장부" ,  MessageBoxButtons.OK , MessageBoxIcon.Exclamation);			
		}
		/// <summary>
		/// Reacts to user edits in dw_list. A new st_name pulls that item's code, size, unit,
		/// warehouse, supplier and price from stockRegisterTable. A quantity or price change
		/// recomputes st_money. Any change moves an "N" row to "U", while "I" rows stay "I".
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve==true)return;

			dw_list.AcceptText();
			// If several register rows share the name, the last one read wins. If none match, the
			// cells keep their old values.
			if(e.ColumnName=="st_name")
			{
				String ls_sql = "";
				if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
				ls_sql = " select ";
				ls_sql = ls_sql + "		st.st_code, st.st_size, st.st_each, wt.wh_name, st.st_buy_from, st.st_price, wt.wh_no";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		stockRegisterTable st, wareHouseTable wt ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		st_name = @stName ";
				ls_sql = ls_sql + "		and st.wh_no = wt.wh_no ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName" , dw_list.GetItemString(e.RowNumber , "st_name").Trim());
				OleDbDataReader odr = oleDbCommand1.ExecuteReader();

				while(odr.Read())
				{
					dw_list.SetItemString(e.RowNumber , "st_code" , odr.GetString(0));
					dw_list.SetItemString(e.RowNumber , "st_size" , odr.GetString(1));
					dw_list.SetItemString(e.RowNumber , "st_each" , odr.GetString(2));
					dw_list.SetItemDouble(e.RowNumber , "wh_no" , System.Convert.ToDouble(odr.GetInt32(6)));
					dw_list.SetItemString(e.RowNumber , "st_buy_from" , odr.GetString(4));
					dw_list.SetItemDouble(e.RowNumber , "st_price" , System.Convert.ToDouble(odr.GetInt32(5)));
					dw_list.SetItemString(e.RowNumber , "wh_name" , odr.GetString(3));
				}
				odr.Close();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
			}
			// e.Data holds the new text. For example, a quantity of 5 at price 1200 gives st_money
			// 6000.
			if(e.ColumnName=="st_input_amount")
			{
				dw_list.SetItemDouble(e.RowNumber , "st_money" , 
					Convert.ToInt32(e.Data) * dw_list.GetItemDouble(e.RowNumber , "st_price"));
			}
			if(e.ColumnName=="st_price")
			{
				dw_list.SetItemDouble(e.RowNumber , "st_money" , 
					Convert.ToInt32(e.Data) * dw_list.GetItemDouble(e.RowNumber , "st_input_amount"));
			}
			// Only "N" becomes "U". A new row must keep "I" so that saving inserts it rather than
			// updating.
			if(dw_list.GetItemString(e.RowNumber , "row_status")=="N")
			{
				dw_list.SetItemString(e.RowNumber , "row_status" , "U");
			}
		}

		/// <summary>
		/// Vetoes leaving the current row while either pop-up is open, so a pick still lands on the
		/// row it was opened for. Otherwise it moves the highlight from the old row to the new one.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve==true) return;
			if(dw_client_mini.Visible==true)
			{
				e.Cancel = true;
				return;
			}
			if(dw_stock_mini.Visible==true)
			{
				e.Cancel = true;
				return;
			}
			if(dw_list.RowCount>0)
			{
				// After a deletion the old row number can be past the end, so it is unselected
				// only while it still exists.
				if(e.CurrentRowNumber>0 && e.CurrentRowNumber <= dw_list.RowCount)
				{
					dw_list.SelectRow(e.CurrentRowNumber , false);
				}
			}
			if(e.NewRowNumber>0)
			{
				dw_list.SelectRow(e.NewRowNumber , true);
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
		/// Builds a DataWindow sort string such as "st_input_date d" and applies it. An empty grid
		/// is left alone.
		/// </summary>
		private void sortList()
		{
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Runs on every activation. It reloads the drop-downs and pop-ups, the unit list, the
		/// setup values and then the list. Because loadData resets dw_list, rows not yet saved are
		/// replaced by the database contents whenever the form is activated again.
		/// </summary>
		private void FormStockInput_Activated(object sender, System.EventArgs e)
		{
			loadDDDW();
			loadUnitName();
			loadStockSetup();
			loadData();
			dw_list.Focus();
		}

		/// <summary>
		/// Copies the setup columns into the form's note and VAT fields. Each row read overwrites
		/// the previous one, so the last row wins. With no rows, the fields keep their current
		/// values.
		/// </summary>
		private void loadStockSetup()
		{
			String ls_sql = "";
			if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ls_sql = " select ";
			ls_sql = ls_sql + "		stockAutoNoteIn, stockCodeIn, stockNoteListTypeIn," +
				"stockNoteMemoIn, stockVatIn, stockProjectIn ";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "		setUpTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader odr = oleDbCommand1.ExecuteReader();
			while(odr.Read())
			{
				if(odr.GetString(0)=="Y")
				{
					ib_autoNote = true;
				}
				else
				{
					ib_autoNote = false;
				}
				is_code = odr.GetString(1);
				ii_noteListType = odr.GetInt32(2);
				is_noteMemo = odr.GetString(3);
				ii_vat = odr.GetInt32(4);
				is_project = odr.GetString(5);
				if(is_noteMemo=="미선택")
				{
					is_noteMemo = " ";
				}
			}
			odr.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Loads the supplier pop-up, the type and warehouse drop-downs and the item pop-up. They
		/// are called in this order before loadData, so the drop-downs hold their choices when rows
		/// appear.
		/// </summary>
		private void loadDDDW()
		{
			loadBuyFrom();
			this.loadStockTypeCode();
			this.loadWareHouse();
			this.loadStockMini();
		}

		/// <summary>
		/// Refills dw_stock_mini with the visible registered items, sorted by name, then positions
		/// it under the current row.
		/// </summary>
		private void loadStockMini()
		{
			String ls_sql = "";
			int li_row = 0;
			dw_stock_mini.SetRedrawOff();
			if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			// Maps code to name locally, so each item's st_codename can be filled by index without
			// a join. Codes with no entry leave st_codename empty.
			ArrayList ial_stockCode = new System.Collections.ArrayList();
			ArrayList ial_stockName = new System.Collections.ArrayList();

			#region 재고 분류 조회
			ls_sql = " select ";
			ls_sql = ls_sql + "		st_code, st_codename ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		stockTypeCodeTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			try
			{
				OleDbDataReader odr0 = oleDbCommand1.ExecuteReader();
				while(odr0.Read())
				{
					ial_stockCode.Add( odr0.GetString(0) );
					ial_stockName.Add( odr0.GetString(1) );
				}
				odr0.Close();
			}
			catch(System.Exception)
			{
			}
			oleDbCommand1.Dispose();
			#endregion
			
			ls_sql = " select ";
			ls_sql = ls_sql + "		st_name, st_code, wh_no, st_price, " + 
				"st_registerdate, st_now_amount, st_safe_amount, st_init_amount ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		stockRegisterTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		st_visible = 'Y' ";
			int li_selected = 0;
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			try
			{
				OleDbDataReader odr = oleDbCommand1.ExecuteReader();
				dw_stock_mini.Reset();
				while(odr.Read())
				{
					li_row = dw_stock_mini.InsertRow(0);
					dw_stock_mini.SetItemString(li_row , "st_name" , odr.GetString(0));
					// The wh_name column of the pop-up receives the warehouse number as text, not
					// a name.
					dw_stock_mini.SetItemString(li_row , "wh_name" , odr.GetInt32(2).ToString());
					dw_stock_mini.SetItemDouble(li_row , "st_price" , System.Convert.ToDouble(odr.GetInt32(3)));
					dw_stock_mini.SetItemString(li_row , "st_registerdate" , odr.GetString(4));
					dw_stock_mini.SetItemDouble(li_row , "st_now_amount" , System.Convert.ToDouble(odr.GetInt32(5)));
					dw_stock_mini.SetItemDouble(li_row , "st_safe_amount" , System.Convert.ToDouble(odr.GetInt32(6)));

					li_selected = ial_stockCode.IndexOf( odr.GetString(1) );
					if(li_selected >-1)
					{
						dw_stock_mini.SetItemString(li_row , "st_codename" , ial_stockName[li_selected].ToString());
					}
				}
				odr.Close();
			}
			catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			if(dw_stock_mini.RowCount>0)
			{
				dw_stock_mini.SetSort("st_name a");
				dw_stock_mini.Sort();
			}
			dw_stock_mini.SetRedrawOn();

			// Places the pop-up at the st_name column's x position and one row below the current
			// row, using a 25 header and 24 per row. For example, current row 5 with first visible
			// row 3 gives y = 25 + 3×24 = 97.
			int li_x = System.Convert.ToInt32(dw_list.Describe("st_name.x"));
			int li_FirstRowOnPage = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24;
			int li_y2 = li_y + dw_stock_mini.Height;
			// Flips the pop-up above the row when its bottom plus 136 would pass the parent form's
			// height. For example, row 20 with first visible row 1 and height 224 gives y = 505,
			// which flips to 505 − 24 − 224 + 2 = 259.
			if(li_y2 + 36 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
			{
				int li_height = dw_stock_mini.Height;
				li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24 - 24 - li_height + 2;
			}
			dw_stock_mini.Location = new Point(li_x , li_y);
		}

		/// <summary>
		/// Repeats the positioning part of loadStockMini without reloading, for use when the
		/// current row changes.
		/// </summary>
		private void locateStockMini()
		{
			int li_x = System.Convert.ToInt32(dw_list.Describe("st_name.x"));
			int li_FirstRowOnPage = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24;
			int li_y2 = li_y + dw_stock_mini.Height;
			if(li_y2 + 36 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
			{
				int li_height = dw_stock_mini.Height;
				li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24 - 24 - li_height + 2;
			}
			dw_stock_mini.Location = new Point(li_x , li_y);
		}

		/// <summary>
		/// Rebuilds the wh_name drop-down child and the parallel warehouse lists from visible
		/// warehouses, ordered by wh_no. The lists are cleared only after the query succeeds, so a
		/// failed query keeps the earlier entries.
		/// </summary>
		private void loadWareHouse()
		{
			Sybase.DataWindow.DataWindowChild dwc;
			dwc = dw_list.GetChild("wh_name");

			if(oleDbConnection1.State==System.Data.ConnectionState.Closed)oleDbConnection1.Open();
			try
			{
				String ls_sql = " select ";
				ls_sql = ls_sql + "		wh_no, wh_name, wh_memo ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		wareHouseTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		wh_visible = 'Y' ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		wh_no asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				int li_row;
				OleDbDataReader odr = oleDbCommand1.ExecuteReader();
				dwc.Reset();
				ial_wareHouseIDList.Clear();
				ial_wareHouseNameList.Clear();
				while(odr.Read())
				{
					li_row = dwc.InsertRow(0);
					dwc.SetItemDouble(li_row , "wh_no" , Convert.ToDouble(odr.GetInt32(0)));
					dwc.SetItemString(li_row , "wh_name" , odr.GetString(1));
					dwc.SetItemString(li_row , "wh_memo" , odr.GetString(2));
					ial_wareHouseIDList.Add( odr.GetInt32(0).ToString());
					ial_wareHouseNameList.Add( odr.GetString(1));
				}
				odr.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception e)
			{
				String es_sql = e.Message;
				MessageBox.Show(e.Message);
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
		}
		/// <summary>
		/// Rebuilds the st_code drop-down child (codeid, codename) and the parallel type lists from
		/// visible types. Blank codes are skipped and names are trimmed, so the import's trimmed
		/// name lookup can match them.
		/// </summary>
		private void loadStockTypeCode()
		{
			Sybase.DataWindow.DataWindowChild dwc;
			dwc = dw_list.GetChild("st_code");

			if(oleDbConnection1.State==System.Data.ConnectionState.Closed)oleDbConnection1.Open();
			try
			{
				String ls_sql = " select ";
				ls_sql = ls_sql + "		st_code, st_codeName ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		stockTypeCodeTable ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		st_visible = 'Y' ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		st_code asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				int li_row;
				OleDbDataReader odr = oleDbCommand1.ExecuteReader();
				dwc.Reset();
				ial_stockCodeIDList.Clear();
				ial_stockCodeNameList.Clear();
				while(odr.Read())
				{
					if(odr.GetString(0).Trim()=="")continue;
					li_row = dwc.InsertRow(0);
					dwc.SetItemString(li_row , "codeid" , odr.GetString(0));
					dwc.SetItemString(li_row , "codename" , odr.GetString(1).Trim());
					ial_stockCodeIDList.Add( odr.GetString(0) );
					ial_stockCodeNameList.Add(odr.GetString(1).Trim());
				}
				odr.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception e)
			{
				String es_sql = e.Message;
				MessageBox.Show(e.Message);
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
		}		
		/// <summary>
		/// Refills dw_client_mini with every client in name order. It then positions the pop-up so
		/// that its right edge lines up with the right edge of the st_buy_from column. For example,
		/// a column at x 600 and 120 wide with a 688-wide pop-up gives x = 32. Vertical placement
		/// follows the same rule as loadStockMini.
		/// </summary>
		private void loadBuyFrom()
		{
			if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			dw_client_mini.Reset();
			try
			{
				String ls_sql = " select ";
				ls_sql = ls_sql + "		clientNo, clientName, clientSn, type1, type2, cRepresent, " + 
					"cCare, tel1, tel2, fax, address, clientmemo ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		clientTable ";
				ls_sql = ls_sql + "	order by clientName asc ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				System.Data.OleDb.OleDbDataReader odr = oleDbCommand1.ExecuteReader();
				int li_row;
				while(odr.Read())
				{
					li_row = dw_client_mini.InsertRow(0);
					dw_client_mini.SetItemDouble(li_row , "clientNo" , System.Convert.ToDouble(odr.GetInt32(0)));
					dw_client_mini.SetItemString(li_row , "clientName" , odr.GetString(1));
					dw_client_mini.SetItemString(li_row , "clientSn" , odr.GetString(2));
					dw_client_mini.SetItemString(li_row , "type1" , odr.GetString(3));
					dw_client_mini.SetItemString(li_row , "type2" , odr.GetString(4));
					dw_client_mini.SetItemString(li_row , "cRepresent" , odr.GetString(5));
					dw_client_mini.SetItemString(li_row , "cCare" , odr.GetString(6));
					dw_client_mini.SetItemString(li_row , "tel1" , odr.GetString(7));
					dw_client_mini.SetItemString(li_row , "tel2" , odr.GetString(8));
					dw_client_mini.SetItemString(li_row , "fax" , odr.GetString(9));
					dw_client_mini.SetItemString(li_row , "address" , odr.GetString(10));
					dw_client_mini.SetItemString(li_row , "clientmemo" , odr.GetString(11));
				}
				odr.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception e)
			{
				String es_sql = e.Message;
				MessageBox.Show(e.Message);
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			

			int li_x = System.Convert.ToInt32(dw_list.Describe("st_buy_from.x")) + System.Convert.ToInt32(dw_list.Describe("st_buy_from.width")) - dw_client_mini.Width;
			int li_FirstRowOnPage = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24;
			int li_y2 = li_y + dw_client_mini.Height;
			if(li_y2 + 36 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
			{
				int li_height = dw_client_mini.Height;
				li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24 - 24 - li_height + 2;
			}
			dw_client_mini.Location = new Point(li_x , li_y);
		}
		
		/// <summary>
		/// Repositions dw_client_mini exactly as the end of loadBuyFrom does, without reloading.
		/// </summary>
		private void locateBuyFrom()
		{
			int li_x = System.Convert.ToInt32(dw_list.Describe("st_buy_from.x")) + System.Convert.ToInt32(dw_list.Describe("st_buy_from.width")) - dw_client_mini.Width;
			int li_FirstRowOnPage = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24;
			int li_y2 = li_y + dw_client_mini.Height;
			if(li_y2 + 36 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
			{
				int li_height = dw_client_mini.Height;
				li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24 - 24 - li_height + 2;
			}
			dw_client_mini.Location = new Point(li_x , li_y);
		}
		/// <summary>
		/// Reloads whenever the user changes a date. The Load handler's assignment is skipped
		/// because ib_retrieve is raised then.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			if(ib_retrieve==true)return;
			loadData();	
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if(ib_retrieve==true)return;
			loadData();	
		}

		/// <summary>
		/// Exports the list to a spreadsheet file. It refuses while any row is not "N", so the file
		/// matches the database. Every value is copied into dw_excel as text, a header row is put
		/// in front, and SaveAs writes the file as UTF-16.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			String ls_currentFile = "";
			int li_cnt = 0;
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				if(dw_list.GetItemString(i , "row_status")!="N")
				{
					li_cnt++;
				}
			}
			if(li_cnt>0)
			{
				MessageBox.Show("저장을 우선 해주십시오." , "obsatec 간편 장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}
			
			if(saveFileDialog1.ShowDialog()==DialogResult.Cancel)
			{
				return;
			}
			ls_currentFile = saveFileDialog1.FileName;
			dw_excel.Reset();
			// Each dw_list row i is written into dw_excel row i, so the data rows are in place
			// before the header is added.
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				dw_excel.InsertRow(i);
				dw_excel.SetItemString(i,"st_input_date" , dw_list.GetItemString(i , "st_input_date"));
				dw_excel.SetItemString(i,"st_input_amount" , dw_list.GetItemDouble(i , "st_input_amount").ToString());
				dw_excel.SetItemString(i,"st_name" , dw_list.GetItemString(i , "st_name").Trim());
				dw_excel.SetItemString(i,"st_price" , dw_list.GetItemDouble(i , "st_price").ToString());
				dw_excel.SetItemString(i,"st_code" , dw_list.GetItemString(i , "st_code"));
				dw_excel.SetItemString(i,"st_size" , dw_list.GetItemString(i , "st_size"));
				dw_excel.SetItemString(i,"st_each" , dw_list.GetItemString(i , "st_each"));
				dw_excel.SetItemString(i,"wh_name" , dw_list.GetItemString(i , "wh_name"));
				dw_excel.SetItemString(i,"st_buy_from" , dw_list.GetItemString(i , "st_buy_from"));
				dw_excel.SetItemString(i,"st_money" , dw_list.GetItemDouble(i , "st_money").ToString());

				
			}
			// The header is inserted at row 1 after the data, pushing every data row down by one.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1,"st_input_date" , "입고일자");
			dw_excel.SetItemString(1,"st_input_amount" , "입고수량");
			dw_excel.SetItemString(1,"st_name" , "품명");
			dw_excel.SetItemString(1,"st_price" , "입고단가");
			dw_excel.SetItemString(1,"st_code" , "품목");
			dw_excel.SetItemString(1,"st_size" , "규격");
			dw_excel.SetItemString(1,"st_each" , "단위");
			dw_excel.SetItemString(1,"wh_name" , "창고/위치");
			dw_excel.SetItemString(1,"st_buy_from" , "구입처");
			dw_excel.SetItemString(1,"st_money" , "입고금액");
			try
			{
				dw_excel.SaveAs(ls_currentFile , Sybase.DataWindow.FileSaveAsType.Excel , false , Sybase.DataWindow.FileSaveAsEncoding.Utf16);
			}
			catch(System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오." , "obsatec 간편 장부" ,  MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
			}			
		}

		/// <summary>
		/// Prints whatever dw_list holds, unsaved rows included, through dw_print's layout. The
		/// zoom is 640/961×100 = 66.6, which rounds to 67. The title shows the first 13 characters
		/// of each picker's long date text and the company text from millionaireMain.is_name.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.ShareData(dw_print);
			double ld_orgHeightPixel = 640;
			double ld_orgWidthPixel = 961;
			double ld_newWidthPercent = 100;
			double ld_newHeight = ld_orgHeightPixel / ld_orgWidthPixel * ld_newWidthPercent;
			dw_print.Modify("datawindow.zoom = '" + System.Convert.ToInt32(ld_newHeight) + "'");
			dw_print.Modify("t_date.text = '일 자 : "+ dateTimePickerFrom.Value.ToLongDateString().Substring(0 , 13) 
				+ " ~ " + dateTimePickerTo.Value.ToLongDateString().Substring(0 , 13) + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			try
			{
				dw_print.PrintDialog(true );
			}
			catch(System.Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다." , "obsatec 간편 장부" , 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Exclamation);
			}		
		}

		/// <summary>
		/// Keyboard shortcuts in the item search box: Ctrl+Insert adds, Ctrl+Delete deletes, F2
		/// saves, F7 exports and F8 prints. Enter is checked separately and runs the search.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Insert)
			{
				if(e.Control)
				{
					labelAdd_Click(sender , null);
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				if(e.Control)
				{
					labelDelete_Click(sender , null);
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				labelSave_Click(sender ,null);
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F7)
			{
				labelExcel_Click(sender ,null);
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F8)
			{
				labelPrint_Click(sender , null);
			}
			if(e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				this.labelSearch_Click(sender , e);
			}
		}

		/// <summary>
		/// A double-click on the supplier or item cell opens the matching pop-up. A double-click on
		/// a header object whose name ends in _tt1 or _tt2 sorts by the column named before that
		/// suffix and flips the direction. For example, "st_price_tt1" sorts by st_price,
		/// descending and ascending in turn.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			if(dw_list.GetColumnName()=="st_buy_from")
			{
				dw_client_mini.Visible = true;
				searchCompany();
				return;
			}
			if(dw_list.GetColumnName()=="st_name")
			{
				dw_stock_mini.Visible = true;
				searchStock();
				return;
			}
			String ls_itemName = dw_list.ObjectUnderMouse.Gob.Name;
			if(ls_itemName.EndsWith("_tt1") || ls_itemName.EndsWith("_tt2"))
			{
				if(is_sortType=="d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}
				is_sort = ls_itemName.Replace("_tt1" , "").Replace("_tt2" , "");
				sortList();
			}
		}

		/// <summary>
		/// Handles keys in dw_list and both date pickers. While the cursor is in st_buy_from or
		/// st_name, Enter picks from the matching pop-up. Down and Up move its selection by 1, and
		/// PageDown (Next) and PageUp (Prior) move it by 10, clamped to the first and last rows.
		/// For example, row 95 of 100 plus PageDown lands on 100. Ctrl+Insert, Ctrl+Delete, F2, F7
		/// and F8 act as in textBoxSearch_KeyDown.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			dw_list.AcceptText();
			if(dw_list.GetColumnName() == "st_buy_from")
			{
				if(e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					this.dw_client_mini_DataWindowKeyDown(sender , e);
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Down)
				{
					int li_current = dw_client_mini.CurrentRow;
					// Nothing moves when the pop-up has no current row, for example when it is
					// empty.
					if(li_current>0)
					{
						dw_client_mini.SelectRow(li_current , false);			
						li_current ++;
						if(li_current>dw_client_mini.RowCount) li_current = dw_client_mini.RowCount;
						dw_client_mini.SetRow(li_current);
						dw_client_mini.ScrollToRow(li_current);
						dw_client_mini.SelectRow(li_current , true);			
					}
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Next)
				{
					int li_current = dw_client_mini.CurrentRow;
					if(li_current>0)
					{
						dw_client_mini.SelectRow(li_current , false);			
						li_current = li_current + 10;
						if(li_current>dw_client_mini.RowCount) li_current = dw_client_mini.RowCount;
						dw_client_mini.SetRow(li_current);
						dw_client_mini.ScrollToRow(li_current);
						dw_client_mini.SelectRow(li_current , true);			
					}
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Up)
				{
					int li_current = dw_client_mini.CurrentRow;
					if(li_current>0)
					{
						dw_client_mini.SelectRow(li_current , false);			
						li_current --;
						if(li_current<1) li_current = 1;
						dw_client_mini.SetRow(li_current);
						dw_client_mini.ScrollToRow(li_current);
						dw_client_mini.SelectRow(li_current , true);			
					}
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Prior)
				{
					int li_current = dw_client_mini.CurrentRow;
					if(li_current>0)
					{
						dw_client_mini.SelectRow(li_current , false);			
						li_current = li_current - 10;
						if(li_current<1) li_current = 1;
						dw_client_mini.SetRow(li_current);
						dw_client_mini.ScrollToRow(li_current);
						dw_client_mini.SelectRow(li_current , true);			
					}
				}
			}
			if(dw_list.GetColumnName() == "st_name")
			{
				if(e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					this.dw_stock_mini_DataWindowKeyDown(sender , e);
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Down)
				{
					int li_current = dw_stock_mini.CurrentRow;
					if(li_current>0)
					{
						dw_stock_mini.SelectRow(li_current , false);			
						li_current ++;
						if(li_current>dw_stock_mini.RowCount) li_current = dw_stock_mini.RowCount;
						dw_stock_mini.SetRow(li_current);
						dw_stock_mini.ScrollToRow(li_current);
						dw_stock_mini.SelectRow(li_current , true);			
					}
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Next)
				{
					int li_current = dw_stock_mini.CurrentRow;
					if(li_current>0)
					{
						dw_stock_mini.SelectRow(li_current , false);			
						li_current = li_current + 10;
						if(li_current>dw_stock_mini.RowCount) li_current = dw_stock_mini.RowCount;
						dw_stock_mini.SetRow(li_current);
						dw_stock_mini.ScrollToRow(li_current);
						dw_stock_mini.SelectRow(li_current , true);			
					}
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Up)
				{
					int li_current = dw_stock_mini.CurrentRow;
					if(li_current>0)
					{
						dw_stock_mini.SelectRow(li_current , false);			
						li_current --;
						if(li_current<1) li_current = 1;
						dw_stock_mini.SetRow(li_current);
						dw_stock_mini.ScrollToRow(li_current);
						dw_stock_mini.SelectRow(li_current , true);			
					}
				}
				if(e.KeyCode == System.Windows.Forms.Keys.Prior)
				{
					int li_current = dw_stock_mini.CurrentRow;
					if(li_current>0)
					{
						dw_stock_mini.SelectRow(li_current , false);			
						li_current = li_current - 10;
						if(li_current<1) li_current = 1;
						dw_stock_mini.SetRow(li_current);
						dw_stock_mini.ScrollToRow(li_current);
						dw_stock_mini.SelectRow(li_current , true);			
					}
				}
			}
			// The shortcut checks run after the pop-up keys, so Enter can both pick and continue
			// here without effect.
			if(e.KeyCode == System.Windows.Forms.Keys.Insert)
			{
				if(e.Control)
				{
					labelAdd_Click(sender , null);
					return;
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				if(e.Control)
				{
					labelDelete_Click(sender , null);
					return;
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				labelSave_Click(sender , null);
				return;
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F7)
			{
				labelExcel_Click(sender , null);
				return;
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F8)
			{
				labelPrint_Click(sender , null);
			}
		}

		/// <summary>
		/// Writes the picked date into the current row as yyyyMMdd and marks an "N" row "U". The
		/// padding works as in labelAdd_Click, so a one-digit month or day gets a leading "0".
		/// </summary>
		private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			String ls_today = "";
			monthCalendar1.Visible = false;
			ls_today = monthCalendar1.SelectionStart.Year.ToString() +
				monthCalendar1.SelectionStart.Month.ToString();
			if(ls_today.Length==5)
			{
				ls_today = monthCalendar1.SelectionStart.Year.ToString() + "0" +
					monthCalendar1.SelectionStart.Month.ToString();
			}
			if(monthCalendar1.SelectionStart.Day<10)
				ls_today = ls_today + "0" + monthCalendar1.SelectionStart.Day.ToString();
			else
				ls_today = ls_today + monthCalendar1.SelectionStart.Day.ToString();
			if(dw_list.CurrentRow>0)
			{
				if(dw_list.CurrentRow<1)return;
				dw_list.SetItemString(dw_list.CurrentRow , "st_input_date" , ls_today);
				if(dw_list.GetItemString(dw_list.CurrentRow , "row_status")=="N")
				{
					dw_list.SetItemString(dw_list.CurrentRow , "row_status" , "U");
				}
			}
		}

		/// <summary>
		/// Enter copies the highlighted client name into the current row's st_buy_from.
		/// SetItemString does not raise ItemChanged, so the row is marked edited here.
		/// </summary>
		private void dw_client_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				dw_client_mini.Visible = false;
				if(dw_client_mini.CurrentRow<1)return;
				String ls_clientName = dw_client_mini.GetItemString(dw_client_mini.CurrentRow , "clientName");
				if(dw_list.CurrentRow<1)return;
				dw_list.SetItemString(dw_list.CurrentRow , "st_buy_from" , ls_clientName);
				if(dw_list.GetItemString(dw_list.CurrentRow , "row_status")=="N")
				{
					dw_list.SetItemString(dw_list.CurrentRow , "row_status" , "U");
				}
			}
		}

		/// <summary>
		/// Closes the pop-up on any click. It copies a name only when the click landed on a data
		/// row, so clicks on the header or empty space just close it.
		/// </summary>
		private void dw_client_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_client_mini.Visible = false;
			if(dw_client_mini.CurrentRow<1)return;
			if(dw_client_mini.ObjectUnderMouse.RowNumber<1) return;
			String ls_clientName = dw_client_mini.GetItemString(dw_client_mini.CurrentRow , "clientName");
			if(dw_list.CurrentRow<1)return;
			dw_list.SetItemString(dw_list.CurrentRow , "st_buy_from" , ls_clientName);
			if(dw_list.GetItemString(dw_list.CurrentRow , "row_status")=="N")
			{
				dw_list.SetItemString(dw_list.CurrentRow , "row_status" , "U");
			}
		}

		/// <summary>
		/// A click anywhere in the grid closes the calendar and both pop-ups.
		/// </summary>
		private void dw_list_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;
		}

		/// <summary>
		/// Each keystroke in the supplier or item cell shows its pop-up and re-highlights the first
		/// name starting with the text typed so far.
		/// </summary>
		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			if(ib_retrieve==true) return;
			dw_list.AcceptText();
			if(dw_list.GetColumnName()=="st_buy_from")
			{
				dw_client_mini.Visible = true;
				searchCompany();
			}
			if(dw_list.GetColumnName()=="st_name")
			{
				dw_stock_mini.Visible = true;
				searchStock();
			}
		}

		/// <summary>
		/// On entering a cell, it switches the grid to Hangul input and closes both pop-ups.
		/// Entering st_input_date shows the calendar under the row, or above it when there is no
		/// room, then moves the cursor to st_name, so dates are picked rather than typed. Entering
		/// the supplier or item cell repositions its pop-up without showing it.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if(ib_retrieve==true)return;
			dw_list.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;
			if(e.ColumnName== "st_input_date")
			{
				int li_FirstRowOnPage = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
				int li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage + 1 ) * 24;
				int li_y2 = li_y + monthCalendar1.Height;
				if(li_y2 + 36 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
				{
					int li_height = monthCalendar1.Height;
					// The flipped calendar position is one row higher than the pop-ups' rule plus
					// 10. For example, row 20, first visible row 1 and height 162 give 25 + 19×24
					// + 10 − 162 = 329.
					li_y = 25 + ( dw_list.CurrentRow - li_FirstRowOnPage ) * 24 + 10 - li_height;
				}
				monthCalendar1.Location = new System.Drawing.Point(5 , li_y);
				monthCalendar1.Visible = true;
				// Changing the column raises this event again for st_name, which positions
				// dw_stock_mini.
				dw_list.SetColumn("st_name");
			}
			if(e.ColumnName== "st_buy_from")
			{
				this.locateBuyFrom();
			}
			if(e.ColumnName == "st_name")
			{
				this.locateStockMini();
			}
		}
		
		/// <summary>
		/// Enter copies the highlighted item name into the current row, marks it edited, and
		/// repeats ItemChanged's lookup. SetItemString does not raise ItemChanged, so the code,
		/// size, unit, warehouse, supplier and price must be filled here.
		/// </summary>
		private void dw_stock_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				dw_stock_mini.Visible = false;
				if(dw_stock_mini.CurrentRow<1)return;
				String ls_clientName = 	dw_stock_mini.GetItemString(dw_stock_mini.CurrentRow , "st_name").Trim();
				if(dw_list.CurrentRow<1)return;
				dw_list.SetItemString(dw_list.CurrentRow , "st_name" , ls_clientName);
				if(dw_list.GetItemString(dw_list.CurrentRow , "row_status")=="N")
				{
					dw_list.SetItemString(dw_list.CurrentRow , "row_status" , "U");
				}
				String ls_sql = "";
				if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
				ls_sql = " select ";
				ls_sql = ls_sql + "		st.st_code, st.st_size, st.st_each, wt.wh_name, st.st_buy_from, st.st_price, wt.wh_no";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		stockRegisterTable st, wareHouseTable wt ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		st_name = @stName ";
				ls_sql = ls_sql + "		and st.wh_no = wt.wh_no ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName" , dw_list.GetItemString(dw_list.CurrentRow , "st_name").Trim());
				OleDbDataReader odr = oleDbCommand1.ExecuteReader();

				while(odr.Read())
				{
					dw_list.SetItemString(dw_list.CurrentRow , "st_code" , odr.GetString(0));
					dw_list.SetItemString(dw_list.CurrentRow , "st_size" , odr.GetString(1));
					dw_list.SetItemString(dw_list.CurrentRow , "st_each" , odr.GetString(2));
					dw_list.SetItemDouble(dw_list.CurrentRow , "wh_no" , System.Convert.ToDouble(odr.GetInt32(6)));
					dw_list.SetItemString(dw_list.CurrentRow , "st_buy_from" , odr.GetString(4));
					dw_list.SetItemDouble(dw_list.CurrentRow , "st_price" , System.Convert.ToDouble(odr.GetInt32(5)));
					dw_list.SetItemString(dw_list.CurrentRow , "wh_name" , odr.GetString(3));
				}
				odr.Close();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
			}
		}
		/// <summary>
		/// Mouse version of the item pick. Like dw_client_mini_MouseUp it ignores clicks off a data
		/// row, then fills the row as the Enter path does.
		/// </summary>
		private void dw_stock_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_stock_mini.Visible = false;
			if(dw_stock_mini.CurrentRow<1)return;
			if(dw_stock_mini.ObjectUnderMouse.RowNumber<1) return;
			String ls_clientName = 	dw_stock_mini.GetItemString(dw_stock_mini.CurrentRow , "st_name").Trim();
			if(dw_list.CurrentRow<1)return;
			dw_list.SetItemString(dw_list.CurrentRow , "st_name" , ls_clientName);
			if(dw_list.GetItemString(dw_list.CurrentRow , "row_status")=="N")
			{
				dw_list.SetItemString(dw_list.CurrentRow , "row_status" , "U");
			}
			String ls_sql = "";
			if(oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ls_sql = " select ";
			ls_sql = ls_sql + "		st.st_code, st.st_size, st.st_each, wt.wh_name, st.st_buy_from, st.st_price, wt.wh_no";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		stockRegisterTable st, wareHouseTable wt ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		st_name = @stName ";
			ls_sql = ls_sql + "		and st.wh_no = wt.wh_no ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@stName" , dw_list.GetItemString(dw_list.CurrentRow , "st_name").Trim());
			OleDbDataReader odr = oleDbCommand1.ExecuteReader();

			while(odr.Read())
			{
				dw_list.SetItemString(dw_list.CurrentRow , "st_code" , odr.GetString(0));
				dw_list.SetItemString(dw_list.CurrentRow , "st_size" , odr.GetString(1));
				dw_list.SetItemString(dw_list.CurrentRow , "st_each" , odr.GetString(2));
				dw_list.SetItemDouble(dw_list.CurrentRow , "wh_no" , System.Convert.ToDouble(odr.GetInt32(6)));
				dw_list.SetItemString(dw_list.CurrentRow , "st_buy_from" , odr.GetString(4));
				dw_list.SetItemDouble(dw_list.CurrentRow , "st_price" , System.Convert.ToDouble(odr.GetInt32(5)));
				dw_list.SetItemString(dw_list.CurrentRow , "wh_name" , odr.GetString(3));
			}
			odr.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Rebuilds the st_size drop-down child from unitTable in name order, skipping blank unit
		/// names.
		/// </summary>
		private void loadUnitName()
		{
			Sybase.DataWindow.DataWindowChild dwc;
			String ls_sql;
			int li_row = 0;

			dwc = dw_list.GetChild("st_size");

			if(oleDbConnection1.State==System.Data.ConnectionState.Closed)oleDbConnection1.Open();
			try
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		unitName ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		unitTable ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		unitName asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				System.Data.OleDb.OleDbDataReader odr = oleDbCommand1.ExecuteReader();
				dwc.Reset();
				while(odr.Read())
				{
					if(odr.GetString(0).Trim()=="")continue;
					li_row = dwc.InsertRow(0);
					dwc.SetItemString(li_row , "unitName" , odr.GetString(0));
				}
				odr.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception e)
			{
				String es_sql = e.Message;
				MessageBox.Show(e.Message);
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
		}		


		/// <summary>
		/// Imports rows from a spreadsheet chosen in FormStockInputFromExcel, using the column list
		/// it supplies, into dw_list as new "I" rows. Nothing is written to the database until the
		/// user saves.
		/// </summary>
		private void labelFromExcel_Click(object sender, System.EventArgs e)
		{
			String ls_sql = "";
			String ls_type = "";
			bool lb_excel = false;
			String ls_folder = "";
			String ls_file = "";
			String ls_new = "";
			int li_wh_no = 0;
			int li_st_code = 0;
			FormStockInputFromExcel frm = new FormStockInputFromExcel();
			frm.ShowDialog();
			if(!frm.checkApply())
			{
				return;
			}
			String ls_fileName = frm.getFileName();
			String ls_query = frm.getQuery();

			// HDR=YES makes Jet take the first sheet row as column names, so it is not imported as
			// data.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_fileName + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";	
			try
			{
				oleDbConnection2.Open();
			}
			catch(System.Exception)
			{
				#region 전용 csv 로 변환 후 읽기
				// When the file will not open as a workbook, it is treated as tab-separated text.
				// The text is rewritten as a sibling CSV file and read through Jet's text driver,
				// with the folder as the data source and the file name as the table.
				// A chosen .csv file is read as it is, as FormStockInputFromExcel does.
				ls_new = System.IO.Path.ChangeExtension(ls_fileName , "csv");
				// The compare is case-insensitive, so a file whose extension already reads "csv"
				// in any case is not rewritten.
				if(String.Compare(ls_new , ls_fileName , true) != 0)
				{
				System.IO.FileStream aFileStream = new System.IO.FileStream(ls_fileName , System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				ls_fileName = ls_new;
				System.IO.FileStream aFileStream2 = new System.IO.FileStream(ls_new , System.IO.FileMode.Create, System.IO.FileAccess.Write);
				System.IO.StreamReader aReader = new System.IO.StreamReader(aFileStream , System.Text.Encoding.Default);
				System.IO.StreamWriter aWriter = new System.IO.StreamWriter(aFileStream2 , System.Text.Encoding.Default);
				aReader.BaseStream.Seek(0 , System.IO.SeekOrigin.Begin);
				aWriter.BaseStream.Seek(0 , System.IO.SeekOrigin.Begin);
				while(aReader.Peek() > -1)
				{
					// Drops every comma, so for example "1,200" becomes "1200", then turns tabs
					// into commas and trims one trailing comma. For example, "A<tab>1,200<tab>"
					// becomes "A,1200,", which becomes "A,1200".
					ls_new = aReader.ReadLine().Replace("," , "");
					ls_new = ls_new.Replace("	" , ",");
					if(ls_new.Length -1 > -1)
					{
						if(ls_new.Substring(ls_new.Length-1 , 1)=="," && ls_new.Length-1 > 0) 
						{
							ls_new = ls_new.Substring(0 , ls_new.Length-1);
						}
					}
					aWriter.WriteLine(ls_new);
				}
				aReader.Close();
				aWriter.Close();
				aFileStream.Close();
				aFileStream2.Close();
				}
				// The text driver takes the folder as its data source and the file name as the
				// table, so the path is split at its last separator.
				int li_pos = ls_fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				ls_file = ls_fileName.Substring(li_pos + 1 , ls_fileName.Length - li_pos - 1);
				ls_folder = ls_fileName.Substring(0 , li_pos);
				oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_folder + "\";Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";	
				try
				{
					oleDbConnection2.Open();
					lb_excel = true;
				}
				catch(System.Exception)
				{
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection2.Close();
					return;
				}
				#endregion
			}

			if(!lb_excel)
			{
				// For a workbook, the first table the schema lists becomes the FROM target. For
				// text, it is the file name.
				System.Data.DataTable dt1 = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});
				ls_type = dt1.Rows[0]["Table_Name"].ToString();
			}
			else
			{
				ls_type = ls_file;
			}
			// ls_query comes from the dialog and fixes the column order that the loop below reads
			// by index.
			ls_sql = " select ";
			ls_sql = ls_sql + ls_query;
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "[" + ls_type + "] ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

			System.Data.DataSet ds = new System.Data.DataSet();

			using (OleDbConnection cnnxls = oleDbConnection2)
			{
				using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2))
				{
					try
					{
						adapter.Fill(ds);
					}
					catch(System.Exception e1)
					{
						System.Windows.Forms.MessageBox.Show(e1.Message);
						oleDbConnection2.Close();
						return;
					}
				}
			}

			System.Data.DataTable dt = ds.Tables[0];

			int Pos;
			
			Pos = 0;
			ls_new = "";
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			
			double ldb_zero = 0;
			// Raised while rows are added, so ItemChanged does not recompute st_money or change
			// row_status.
			ib_retrieve = true;

			// Today's date in yyyyMMdd, built as in labelAdd_Click, is used for rows with an empty
			// date cell.
			String ls_today = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			if(ls_today.Length==5)
			{
				ls_today = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			}
			if(System.DateTime.Now.Day<10)
				ls_today = ls_today + "0" + System.DateTime.Now.Day.ToString();
			else
				ls_today = ls_today + System.DateTime.Now.Day.ToString();

			// Columns by position: 0 price, 1 supplier, 2 unit, 3 amount of money, 4 item name cut
			// to 100 characters, 5 quantity, 6 date, 7 size, 8 warehouse name, 9 type name. A
			// blank number becomes 0.
			foreach(System.Data.DataRow row in dt.Rows)
			{
				try
				{
					Pos = dw_list.InsertRow(0);
					dw_list.SetItemString(Pos ,"row_status" , "I");					
					if(row[0].ToString().Trim()=="")
					{
						dw_list.SetItemDouble(Pos ,"st_price" , ldb_zero);
					}
					else
					{
						// Removes spaces, the won sign and backslashes before converting. For
						// example, "1 200원" becomes 1200.
						dw_list.SetItemDouble(Pos ,"st_price" , System.Convert.ToInt32(row[0].ToString().Replace(" " ,"").Replace("원" , "").Replace("\\" ,"")));
					}
					dw_list.SetItemString(Pos ,"st_buy_from" , row[1].ToString());					
					dw_list.SetItemString(Pos ,"st_each" , row[2].ToString());					
					if(row[3].ToString().Trim()=="")
					{
						dw_list.SetItemDouble(Pos ,"st_money" , ldb_zero);
					}
					else
					{
						dw_list.SetItemDouble(Pos ,"st_money" , System.Convert.ToInt32(row[3].ToString().Replace(" " ,"").Replace("원" ,"").Replace("\\" , "")));
					}
					if(row[4].ToString().Trim().Length>100)
					{
						dw_list.SetItemString(Pos ,"st_name" , row[4].ToString().Trim().Substring(0 , 100));
					}
					else
					{
						dw_list.SetItemString(Pos ,"st_name" , row[4].ToString().Trim());
					}
					if(row[5].ToString().Trim()=="")
					{
						dw_list.SetItemDouble(Pos ,"st_input_amount" , ldb_zero);
					}
					else
					{
						dw_list.SetItemDouble(Pos ,"st_input_amount" , System.Convert.ToInt32(row[5].ToString().Replace(" " ,"").Replace("원" ,"").Replace("\\" ,"")));
					}
					if(row[6].ToString().Trim()=="")
					{
						dw_list.SetItemString(Pos ,"st_input_date" , ls_today);					
					}
					else
					{
						// Removes -, space, . and / and keeps the first 8 characters. For example,
						// "yyyy-MM-dd" becomes "yyyyMMdd".
						dw_list.SetItemString(Pos ,"st_input_date" , row[6].ToString().Replace("-" , "").Replace(" " , "").Replace("." , "").Replace("/" , "").Substring(0,8));										
					}
					dw_list.SetItemString(Pos ,"st_size" , row[7].ToString());					
					// A warehouse name is copied only if it is in the loaded list, otherwise
					// wh_name stays empty and saving will ask for it.
					li_wh_no = ial_wareHouseNameList.IndexOf(row[8].ToString().Trim());
					if(li_wh_no>-1)
					{
						dw_list.SetItemString(Pos ,"wh_name" , row[8].ToString().Trim());					
					}
					// The type name is turned into its code through the parallel lists. An unknown
					// name leaves st_code empty, which the save check rejects.
					li_st_code = ial_stockCodeNameList.IndexOf(row[9].ToString().Trim());
					if(li_st_code>-1)
					{
						dw_list.SetItemString(Pos ,"st_code" , ial_stockCodeIDList[li_st_code].ToString());					
					}
				}
				catch(System.Exception)
				{
					// On the first row that fails to convert, the half-filled row is removed and
					// the import stops. Rows added before it stay in the grid, unsaved.
					dw_list.DeleteRow(Pos);
					int li_pos = Pos + 1;
					ib_retrieve = false;
					MessageBox.Show("엑셀 문서의 " + li_pos.ToString() + " 번 자료는 엑셀 규격이 호환되지 않는 형식이 있는 것으로 확인되었습니다.\r\n\r\n" + 
						"고객센터 www.support.example 또는 1500-0000 로 문의후 지원을 요청해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			ib_retrieve = false;
			System.Windows.Forms.MessageBox.Show("화면상으로 엑셀 가져오기가 완료되었습니다.\r\n\r\n" +
				"[재고 분류] 를 선택 후 [저장] 을 클릭하시면 실제 자료로 저장됩니다." , "obsatec 간편 장부" ,  MessageBoxButtons.OK , MessageBoxIcon.Exclamation);			
		}

		/// <summary>
		/// Toggles the check boxes. If every row is checked, all are cleared. Otherwise all are
		/// checked, so a partly checked list becomes fully checked.
		/// </summary>
		private void labelSelectAll_Click(object sender, System.EventArgs e)
		{
			int li_cnt = 0;
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				if(	dw_list.GetItemString(i , "chk")=="Y" )
				{
					li_cnt++;
				}
			}
			if(li_cnt==dw_list.RowCount)
			{
				for(int i=1;i<dw_list.RowCount+1;i++)
				{
					dw_list.SetItemString(i , "chk" , "N");
				}
			}
			else
			{
				for(int i=1;i<dw_list.RowCount+1;i++)
				{
					dw_list.SetItemString(i , "chk" , "Y");
				}
			}
		}

		/// <summary>
		/// Appends a copy of each checked row to the end of the grid and marks the copy "I", so
		/// saving inserts it as a new record.
		/// </summary>
		private void labelCopy_Click(object sender, System.EventArgs e)
		{
			int li_cnt = 0;
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				if(	dw_list.GetItemString(i , "chk")=="Y" )
				{
					li_cnt++;
				}
			}
			if(li_cnt==0)
			{
				MessageBox.Show("복사할 입고 자료들을 선택해주십시오." , "obsatec 간편장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}
			// i holds the starting row count, so the copies added at the end, which keep chk "Y",
			// are not copied again.
			for(int i = dw_list.RowCount , k=1 ; k < i + 1 ; k++)
			{
				if(	dw_list.GetItemString(k , "chk")=="Y" )
				{
					dw_list.RowsCopy(k , k , DataBuffer.Primary , dw_list , dw_list.RowCount+1 , DataBuffer.Primary);
					dw_list.SetItemString(dw_list.RowCount , "row_status" , "I");
				}
			}
			MessageBox.Show("선택된 입고 자료들을 화면상으로 복사하였습니다.\r\n\r\n" +
				"편집할 부분들을 조정 후 [저장] 을 클릭하시면 실제 자료로 저장됩니다." , "obsatec 간편장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Only when millionaireMain.ib_checkDwByMouse is set, it records where the button went
		/// down, so the next MouseMove at the same spot is ignored.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)return;
			ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// When the switch is on and the pointer has really moved, it records the new position and
		/// sends an F9 keystroke to the focused control.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)return;
			if(ip_nowMousePosition == e.Location) 
				return;
			ip_nowMousePosition = e.Location;			
			System.Windows.Forms.SendKeys.Send("{F9}");
		}
	}
}
