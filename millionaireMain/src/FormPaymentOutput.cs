/*
 * Keeps payment receipts in the paymentTable of a Jet database and lets the user write, list,
 * search, print and export them. The constructor points two OleDb connections at database files
 * and binds the DataWindow layouts. It then sets the year and quarter filters, whose handlers turn
 * the choice into a date range for the two pickers and call readData. readData fills dw_list from
 * the table by search field and yyyyMMdd range, then focuses a row and calls readDetail, which
 * loads that one record into the single-row dw_detail. Saving inserts or updates the detail row
 * according to its row_status column and reloads the list. The flags ib_retrieve and ib_load are
 * shared by many handlers so that row-focus and filter events raised while the code itself changes
 * the controls do not start extra loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using Sybase.DataWindow;
using System.Diagnostics;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormPaymentOutput.
	/// </summary>
	public class FormPaymentOutput : System.Windows.Forms.Form
	{
		/// <summary>
		/// List pane with one row per receipt in the chosen range. Its current row decides which
		/// record dw_detail shows, which record delete removes and which record an update writes
		/// to.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Connection to the receipts database file. Each method opens it only if it is closed and
		/// closes it again before returning on its normal path.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Shared command field. Each method replaces it with a new command built for its own query
		/// before executing.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// True while the list is being reloaded. Row-focus handlers, readDetail and
		/// dw_detail_ItemChanged skip their work while it is set.
		/// </summary>
		private bool ib_retrieve=false;
		private bool ib_detailRetrieve=false;
	
		/// <summary>
		/// Last mouse point seen over dw_detail. It starts as the screen position when the form is
		/// built and later holds client coordinates stored by the mouse handlers.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;
		
		/// <summary>
		/// Single-row editor for the receipt being viewed or written. Row 1 is the only row the
		/// form reads or writes, and its row_status column tells save whether to insert or update.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_detail;

		/// <summary>
		/// Export layout, filled row by row from dw_list each time an export runs.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		/// <summary>
		/// Receipt printout layout, rebuilt from dw_detail row 1 on each print.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		/// <summary>
		/// List printout layout, which takes dw_list's rows through ShareData when printed.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print2;
		
		/// <summary>
		/// True while the constructor sets the filter defaults. Filter handlers do not reload the
		/// list while it is set.
		/// </summary>
		private bool ib_load=true;

		/// <summary>
		/// Toolbar above the list with the filters, search, export, list print and delete. It is
		/// hidden together with dw_list while a new receipt is written.
		/// </summary>
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;

		/// <summary>
		/// Current list sort: column name and "a" or "d" direction, as passed to SetSort.
		/// </summary>
		private string is_sort="pm_date";
		private string is_sortType="d";

		/// <summary>
		/// Search field chosen by index in readData: 0 is the joined date text, 1 the client name,
		/// 2 an exact total and 3 the memo.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxSearch;
		/// <summary>
		/// Search text. With a like field, empty text gives the pattern "%%", which matches every
		/// row in the date range.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.Label labelPrintTax;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelCompanyInfo;
		/// <summary>
		/// Chooses the target file for the Excel export. Cancelling the dialog stops the export
		/// before anything is built.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Connection to the second database file, which loadClient and loadCompany read for client
		/// names and company details.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// Notice shown while a new receipt is being written. addTaxAccount shows it, and every
		/// readData call hides it.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxNotice;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Button inside the notice that brings the list back without saving.
		/// </summary>
		private System.Windows.Forms.Label labelViewList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Sets up connections and layouts, then fills the filters. Setting the quarter at the end
		/// runs the month handler, which sets the date range and reads the list for the current
		/// quarter.
		/// </summary>
		public FormPaymentOutput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			{
				// Startup folder. It holds the database files when no other folder is configured
				// and always holds the DataWindow library.
				string ls_dir = Application.StartupPath;
				// The database folder is the startup folder when is_dbFolder holds the
				// default-folder value, and that folder otherwise.
				if(millionaireMain.is_dbFolder == "기본 폴더")
				{
					// Opens the receipts file taxAccount.dtz through the Jet 4.0 OLE DB provider.
					oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_dir+"\\taxAccount.dtz\";"+"User ID=Admin;"+"Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
				}
				else
				{
					oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";"+"User ID=Admin;"+"Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
				}
				
				if(millionaireMain.is_dbFolder == "기본 폴더")
				{
					// The second file, Millionaire.dtz, uses the same provider; client names and
					// company details are read from it.
					oleDbConnection2.ConnectionString = "Provider=\""+"Microsoft.Jet.OLEDB.4.0"+"\";Data Source=\""+ls_dir+"\\Millionaire.dtz\";"+"User ID=Admin;"+"Jet OLEDB:DataBase Password="+"DB_PASSWORD_PLACEHOLDER"+";";
				}
				else
				{
					oleDbConnection2.ConnectionString = "Provider=\""+"Microsoft.Jet.OLEDB.4.0"+"\";Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";"+"User ID=Admin;"+"Jet OLEDB:DataBase Password="+"DB_PASSWORD_PLACEHOLDER"+";";
				}
				
				// Each DataWindow library path is reset to the startup folder, replacing the
				// designer's path.
				dw_list.LibraryList = ls_dir + "\\millionaire.pbl";
				// List layout. readData fills its columns pm_no, pm_date, cp_name, totalmoney and
				// pm_memo.
				dw_list.DataWindowObject = "dw_payment_list";

				dw_detail.LibraryList = ls_dir + "\\millionaire.pbl";
				// Detail layout whose columns match the paymentTable fields that this form reads
				// and writes.
				dw_detail.DataWindowObject = "dw_payment";

				// These three controls are created in code and never added to the form. They are
				// used only for printing and Excel export.
				dw_print = new DataWindowControl();
				dw_print.LibraryList = ls_dir + "\\millionaire.pbl";
				dw_print.DataWindowObject = "dw_payment_print";

				dw_print2 = new DataWindowControl();
				dw_print2.LibraryList = ls_dir + "\\millionaire.pbl";
				dw_print2.DataWindowObject = "dw_payment_list_print";

				dw_excel = new DataWindowControl();
				dw_excel.LibraryList = ls_dir + "\\millionaire.pbl";
				dw_excel.DataWindowObject = "dw_payment_list_excel";

				// Redraw starts on for all five controls. readData and readDetail turn it off
				// during a refill and on again afterwards.
				dw_list.SetRedrawOn();
				dw_detail.SetRedrawOn();
				dw_print.SetRedrawOn();
				dw_print2.SetRedrawOn();
				dw_excel.SetRedrawOn();
			}
			
			// Keeps row-focus events raised during setup from loading a detail out of a list that
			// is still empty.
			ib_retrieve = true;

			// Suppresses the picker and combo handlers while the defaults below are set, so they
			// don't reload the list one by one.
			ib_load =true;
			
			// The single year entry from the designer is replaced by one entry per year from 2000
			// to 2100, which gives 101 entries.
			comboBoxYear.Items.Clear();
			for(int y = 2000 ; y < 2101 ; y++)
			{
				comboBoxYear.Items.Add(y.ToString() + " 년");
			}
			// The year list starts at 2000, so the index equals the year minus 2000, e.g. 2024 is
			// index 24.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;

			// Setting SelectedIndex on comboBoxYear above already ran its handler, which moved the
			// pickers to this year and returned without a reload because ib_load was true.
			comboBoxSearch.SelectedIndex = 0;

			// From-date starts at the first of the current month. The ValueChanged event this
			// raises returns early because ib_load is still true.
			dateTimePickerFrom.Value = new System.DateTime(System.DateTime.Now.Year, 
				System.DateTime.Now.Month, 
				1);

			// From here on, filter changes reload the list. The month selection below runs after
			// this point, so its handler sets the date range and reads the list.
			ib_load = false;

			// Cleared before the quarter is chosen, so the reload that the choice starts can focus
			// a row and load its detail.
			ib_retrieve = false;

			// Picks the quarter holding today: months 1–3 give index 0, 4–6 give 1, and so on.
			if(System.DateTime.Now.Month < 4)
			{
				comboBoxMonth.SelectedIndex = 0;
			}
			else if(System.DateTime.Now.Month < 7)
			{
				comboBoxMonth.SelectedIndex = 1;
			}
			else if(System.DateTime.Now.Month < 10)
			{
				comboBoxMonth.SelectedIndex = 2;
			}
			else if(System.DateTime.Now.Month < 13)
			{
				// Month is 10 to 12 here, so the bound of 13 covers every month left.
				comboBoxMonth.SelectedIndex = 3;
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPaymentOutput));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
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
			this.labelPrintTax = new System.Windows.Forms.Label();
			this.labelCompanyInfo = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.groupBoxNotice = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelViewList = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.groupBoxNotice.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_payment_list";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 68);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(602, 598);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			// 
			// dw_detail
			// 
			this.dw_detail.DataWindowObject = "dw_payment";
			this.dw_detail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail.Icon")));
			this.dw_detail.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail.Location = new System.Drawing.Point(0, 68);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.Size = new System.Drawing.Size(400, 598);
			this.dw_detail.TabIndex = 28;
			this.dw_detail.Text = "dataWindowControl1";
			this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
			this.dw_detail.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_detail_EditChanged);
			this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			this.dw_detail.EnabledChanged += new System.EventHandler(this.dw_detail_EnabledChanged);
			this.dw_detail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseMove);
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
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(602, 68);
			this.panel2.TabIndex = 134;
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(302, 36);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(76, 20);
			this.labelSearch.TabIndex = 142;
			this.labelSearch.Text = "검     색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(96, 34);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(201, 21);
			this.textBoxSearch.TabIndex = 141;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] {
																"작성일자",
																"거래처",
																"금액",
																"내용"});
			this.comboBoxSearch.Location = new System.Drawing.Point(12, 34);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(83, 20);
			this.comboBoxSearch.TabIndex = 140;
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
			this.comboBoxMonth.TabIndex = 136;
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
			this.comboBoxYear.TabIndex = 135;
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
			this.dateTimePickerTo.TabIndex = 138;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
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
			this.dateTimePickerFrom.TabIndex = 137;
			this.dateTimePickerFrom.Value = new System.DateTime(2007, 11, 19, 0, 0, 0, 0);
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(422, 9);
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
			this.labelPrint.Location = new System.Drawing.Point(501, 9);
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
			this.labelDelete.Location = new System.Drawing.Point(501, 35);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(224, 9);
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
			this.labelSave.Location = new System.Drawing.Point(302, 9);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(400, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(602, 666);
			this.panel1.TabIndex = 135;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.labelPrintTax);
			this.panel3.Controls.Add(this.labelSave);
			this.panel3.Controls.Add(this.labelAdd);
			this.panel3.Controls.Add(this.labelCompanyInfo);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(400, 68);
			this.panel3.TabIndex = 136;
			// 
			// labelPrintTax
			// 
			this.labelPrintTax.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrintTax.Image = ((System.Drawing.Image)(resources.GetObject("labelPrintTax.Image")));
			this.labelPrintTax.Location = new System.Drawing.Point(131, 9);
			this.labelPrintTax.Name = "labelPrintTax";
			this.labelPrintTax.Size = new System.Drawing.Size(76, 20);
			this.labelPrintTax.TabIndex = 136;
			this.labelPrintTax.Text = "프 린 트";
			this.labelPrintTax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrintTax.Click += new System.EventHandler(this.labelPrintDetail_Click);
			// 
			// labelCompanyInfo
			// 
			this.labelCompanyInfo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCompanyInfo.ForeColor = System.Drawing.Color.Black;
			this.labelCompanyInfo.Image = ((System.Drawing.Image)(resources.GetObject("labelCompanyInfo.Image")));
			this.labelCompanyInfo.Location = new System.Drawing.Point(9, 9);
			this.labelCompanyInfo.Name = "labelCompanyInfo";
			this.labelCompanyInfo.Size = new System.Drawing.Size(120, 20);
			this.labelCompanyInfo.TabIndex = 143;
			this.labelCompanyInfo.Text = "사업자 정보/도장";
			this.labelCompanyInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCompanyInfo.Click += new System.EventHandler(this.label1_Click);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.dw_detail);
			this.panel4.Controls.Add(this.panel3);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(400, 666);
			this.panel4.TabIndex = 137;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_입금표 발행목록";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// groupBoxNotice
			// 
			this.groupBoxNotice.Controls.Add(this.label5);
			this.groupBoxNotice.Controls.Add(this.label3);
			this.groupBoxNotice.Controls.Add(this.label2);
			this.groupBoxNotice.Controls.Add(this.labelViewList);
			this.groupBoxNotice.Location = new System.Drawing.Point(570, 170);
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
			this.label5.Text = "저장된 입금표 목록을 바로 확인하시려면 아래의 [목록 보기] 버튼을 클릭해주십시오.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(26, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(219, 43);
			this.label3.TabIndex = 155;
			this.label3.Text = "현재 작성중인 내용을 모두 입력 후 [저장] 버튼을 클릭하시면 저장된 모든 입금표가 목록에 출력됩니다.";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(27, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(227, 16);
			this.label2.TabIndex = 154;
			this.label2.Text = "입금표가 현재 새로 작성중입니다.";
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
			// FormPaymentOutput
			// 
			this.ClientSize = new System.Drawing.Size(1002, 666);
			this.Controls.Add(this.groupBoxNotice);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPaymentOutput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "입금표";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.StyleChanged += new System.EventHandler(this.FormPaymentOutput_StyleChanged);
			this.Deactivate += new System.EventHandler(this.FormPaymentOutput_Deactivate);
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormPaymentOutput_Activated);
			this.Leave += new System.EventHandler(this.FormPaymentOutput_Leave);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPaymentOutput_Closing);
			this.Resize += new System.EventHandler(this.FormPaymentOutput_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.groupBoxNotice.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts a new receipt in the detail pane. Ctrl+Insert in the key handlers also reaches
		/// this method.
		/// </summary>
		public void buttonAdd_Click(object sender, System.EventArgs e)
		{
			addTaxAccount();

			// The list stays hidden while a new receipt is written. Saving or [목록 보기] shows it
			// again.
			dw_list.Visible = false;
			panel2.Visible = false;


		}

		/// <summary>
		/// Replaces the detail with one blank row that carries today's date and the company details
		/// and is marked for insert. The list keeps its current row, so until the receipt is saved
		/// the detail no longer shows the selected list row.
		/// </summary>
		private void addTaxAccount()
		{
			// Reset drops any unsaved edits in the detail without asking.
			dw_detail.Reset();
			dw_detail.InsertRow(1);
			
			string ls_year;
			string ls_month;
			string ls_day;
			// Today's date as text; for example, 5 March 2024 gives "2024", "3" and "5" before
			// padding.
			ls_year = System.DateTime.Now.Year.ToString();
			ls_month = System.DateTime.Now.Month.ToString();
			ls_day = System.DateTime.Now.Day.ToString();

			// Month and day are padded to two digits to match the lengths checked on save.
			if (ls_month.Length == 1)
			{
				ls_month = "0" + ls_month;
			}

			if (ls_day.Length == 1)
			{
				ls_day = "0" + ls_day;
			}

			dw_detail.SetItemString(1, "pm_year" , ls_year );
			dw_detail.SetItemString(1, "pm_month" , ls_month );
			dw_detail.SetItemString(1, "pm_day" , ls_day );

			// Needs row 1, which the InsertRow above provides.
			loadCompany();

			// Cleared so that later edits in the new row reach dw_detail_ItemChanged instead of
			// being skipped.
			ib_retrieve = false;
			// Set after the company fields are filled, marking the row for insert on save.
			dw_detail.SetItemString(1, "row_status" , "I" );

			// The notice stays up until the next readData call hides it.
			groupBoxNotice.Visible = true;
		}

		/// <summary>
		/// Asks for confirmation, then deletes the list's current receipt from paymentTable and
		/// reloads the list. Ctrl+Delete in the key handlers also reaches this method.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// Both panes must have rows: the detail's row_status chooses the branch below, and the
			// list's current row supplies pm_no.
			if(dw_detail.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다." , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

				return;
			}

			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다." , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

				return;
			}

			// Answering No leaves both panes as they are.
			if (MessageBox.Show("정말로 삭제하시겠습니까 ?" , "obsatec 간편장부" , 
				MessageBoxButtons.YesNo , MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// A receipt with status "I" is not in the database yet, so deleting it only reloads
			// the list.
			if (dw_detail.GetItemString(1 , "row_status") == "I")
			{
				// The list has rows (checked above), so the reload focuses one and readDetail
				// overwrites the unsaved new receipt in the detail.
				readData(0);
				return;
			}

			string ls_Sql = "";
			
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				// The connection is opened only when it is closed, so an open connection is
				// reused.
				oleDbConnection1.Open();
			}

			ls_Sql = " delete ";
			ls_Sql += "		from paymentTable ";
			ls_Sql += " where ";
			// Deletes the record behind the list's current row. The detail pane shows that same
			// record.
			ls_Sql += "		pm_no = " + 
				dw_list.GetItemDouble(dw_list.CurrentRow , "pm_no").ToString();

			// The number is written into the SQL as text; a pm_no of 42 read as a double prints as
			// "42".
			oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection1 );
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// Cleared before the reload. The reload fills it again only if any rows remain in the
			// range.
			dw_detail.Reset();
			readData(0);

			MessageBox.Show("선택된 입금표를 삭제하였습니다." , "obsatec 간편장부" , 
				MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Validates the date parts of detail row 1, then inserts or updates it by row_status and
		/// reloads the list with the saved receipt focused. F2 in the key handlers also reaches
		/// this method.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string ls_Sql = "";
			// Row to focus after the reload. It stays 0 for an insert, so readData uses its
			// default row before the new receipt is found by number.
			int li_row = 0;
			// Set only by the insert path. A non-empty value tells the end of the method to find
			// the new receipt in the reloaded list.
			string ls_pm_no = "";

			// Pushes the value still being typed into the buffer before it is read below.
			dw_detail.AcceptText();
			
			// Counted after AcceptText, so an empty detail is reported before any status or date
			// is read.
			if (dw_detail.RowCount == 0)
			{
				MessageBox.Show("작성된 입금표가 없습니다.\r\n\r\n[새로 작성] 버튼을 클릭하여 입금표를 작성해주십시오.", "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

				return;
			}

			// Status "N" marks a loaded receipt with no edits, "U" an edited one and "I" a new
			// one. Only "I" inserts; anything else updates.
			if(dw_detail.GetItemString(1 , "row_status") == "N")
			{
				MessageBox.Show("정정된 내용이 없습니다." , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}


			// The list filter compares pm_year + pm_month + pm_day as one text value, so year,
			// month and day must be exactly 4, 2 and 2 characters with no inner spaces. Otherwise
			// the range and order comparisons in readData go wrong.
			if(dw_detail.GetItemString(1 , "pm_year").Trim().Length != 4)
			{
				MessageBox.Show("작성 년도를 올바르게 입력해주십시오.\r\n\r\n예)2100" , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

			// Trim removes spaces only at the ends, so this catches a space between digits. For
			// example, "20 4" passes the length check but fails here.
			if(dw_detail.GetItemString(1 , "pm_year").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("작성 년도를 올바르게 입력해주십시오.\r\n\r\n예)2100" , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

			// Month must be two characters after trimming: "3" fails and "03" passes.
			if(dw_detail.GetItemString(1 , "pm_month").Trim().Length != 2)
			{
				MessageBox.Show("작성 월을 올바르게 입력해주십시오.\r\n\r\n예)01" , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

			if(dw_detail.GetItemString(1 , "pm_month").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("작성 월을 올바르게 입력해주십시오.\r\n\r\n예)01" , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

			// Day follows the same two-character rule as month: "7" fails and "07" passes.
			if(dw_detail.GetItemString(1 , "pm_day").Trim().Length != 2)
			{
				MessageBox.Show("작성 일을 올바르게 입력해주십시오.\r\n\r\n예)01" , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

			if(dw_detail.GetItemString(1 , "pm_day").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("작성 일을 올바르게 입력해주십시오.\r\n\r\n예)01" , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}


			// Opened only after every check has passed, so a rejected save never opens the
			// connection.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}


			if (dw_detail.GetItemString(1 , "row_status") == "I")
			{
				ls_Sql = " insert into paymentTable ";
				ls_Sql += 
					"		(cp_name ,      cm_register, cm_name,   cm_owner, cm_address, cm_uptae, cm_jongmok, ";
				ls_Sql += 
					"		 pm_year,       pm_month,    pm_day,    pm_space, totalpay,   totaltax, totalmoney, pm_memo) ";
				ls_Sql += " values ";
				ls_Sql += 
					"		(@cp_name ,    @cm_register,@cm_name,  @cm_owner,@cm_address,@cm_uptae,@cm_jongmok, ";
				ls_Sql += 
					"		@pm_year,      @pm_month,   @pm_day,   @pm_space, @totalpay,@totaltax, @totalmoney,@pm_memo) ";
				
				// OleDb binds these parameters by position, not by name, so the Add calls must
				// follow the column order of the values list above. Moving one shifts every later
				// value into the wrong column.
				oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection1);

				// Blank text fields are stored as a single space rather than an empty string.
				if(dw_detail.GetItemString(1 , "cp_name").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cp_name"      , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cp_name"      , dw_detail.GetItemString(1 , "cp_name").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_register").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_register"       , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_register"       , dw_detail.GetItemString(1 , "cm_register").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_name").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_name"   , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_name"   , dw_detail.GetItemString(1 , "cm_name").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_owner").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_owner"      , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_owner"      , dw_detail.GetItemString(1 , "cm_owner").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_address").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_address"  , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_address"  , dw_detail.GetItemString(1 , "cm_address").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_uptae").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_uptae"  , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_uptae"  , dw_detail.GetItemString(1 , "cm_uptae").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_jongmok").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_jongmok"  , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_jongmok"  , dw_detail.GetItemString(1 , "cm_jongmok").Trim());
				}
				
				// Date parts are stored trimmed with no blank substitute. The checks above have
				// already made sure that they are not empty.
				oleDbCommand1.Parameters.Add("@pm_year"     , dw_detail.GetItemString(1 , "pm_year").Trim());
				oleDbCommand1.Parameters.Add("@pm_month"    , dw_detail.GetItemString(1 , "pm_month").Trim());
				oleDbCommand1.Parameters.Add("@pm_day"      , dw_detail.GetItemString(1 , "pm_day").Trim());
				
				if(dw_detail.GetItemString(1 , "pm_space").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@pm_space"    , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@pm_space"    , dw_detail.GetItemString(1 , "pm_space").Trim());
				}
		
				// The three amounts are bound as double values read from the detail row.
				oleDbCommand1.Parameters.Add("@totalpay"    , dw_detail.GetItemDouble(1 , "totalpay"));
				oleDbCommand1.Parameters.Add("@totaltax"    , dw_detail.GetItemDouble(1 , "totaltax"));
				oleDbCommand1.Parameters.Add("@totalmoney"    , dw_detail.GetItemDouble(1 , "totalmoney"));
				
				if(dw_detail.GetItemString(1 , "pm_memo").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@pm_memo"    , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@pm_memo"    , dw_detail.GetItemString(1 , "pm_memo").Trim());
				}
				

				// On failure, the exception message is shown, the command and connection are
				// closed, and the list and detail are left as they were.
				try
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (System.Exception ex)
				{

					MessageBox.Show(ex.Message);
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
				oleDbCommand1.Dispose();

				// The new receipt's number is the highest pm_no, to find it in the list after the reload.
				ls_Sql = " select max(pm_no) from paymentTable ";
				oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection1);
				// The scalar's ToString gives the number as text, for example "57", ready for the
				// FindRow expression near the end.
				ls_pm_no = oleDbCommand1.ExecuteScalar().ToString();
				oleDbCommand1.Dispose();
				
			}
			else
			{
				
				ls_Sql = " update ";
				ls_Sql += 
					"		paymentTable ";
				ls_Sql += " set ";
				ls_Sql += "		cp_name            = @cp_name , ";
				ls_Sql += "		cm_register         = @cm_register , ";
				ls_Sql += "		cm_name         = @cm_name , ";
				ls_Sql += "		cm_owner        = @cm_owner , ";
				ls_Sql += "		cm_address      = @cm_address , ";
				ls_Sql += "		cm_uptae	    = @cm_uptae, ";
				ls_Sql += "		cm_jongmok       = @cm_jongmok, ";
				ls_Sql += "		pm_year       	= @pm_year, ";
				ls_Sql += "		pm_month 	    = @pm_month, ";
				ls_Sql += "		pm_day          = @pm_day, ";
				ls_Sql += "		pm_space        = @pm_space, ";
				ls_Sql += "		totalpay        = @totalpay, ";
				ls_Sql += "		totaltax        = @totaltax, ";
				ls_Sql += "		totalmoney        = @totalmoney, ";
				ls_Sql += "		pm_memo       	= @pm_memo ";


				ls_Sql += "	where ";
				ls_Sql += "		pm_no    = @pm_no ";

				// Parameters bind by position here too: the fifteen SET values in order, then
				// @pm_no last for the WHERE clause.
				oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection1);

				if(dw_detail.GetItemString(1 , "cp_name").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cp_name"      , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cp_name"      , dw_detail.GetItemString(1 , "cp_name").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_register").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_register"       , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_register"       , dw_detail.GetItemString(1 , "cm_register").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_name").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_name"   , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_name"   , dw_detail.GetItemString(1 , "cm_name").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_owner").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_owner"      , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_owner"      , dw_detail.GetItemString(1 , "cm_owner").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_address").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_address"  , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_address"  , dw_detail.GetItemString(1 , "cm_address").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_uptae").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_uptae"  , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_uptae"  , dw_detail.GetItemString(1 , "cm_uptae").Trim());
				}
				
				if(dw_detail.GetItemString(1 , "cm_jongmok").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cm_jongmok"  , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@cm_jongmok"  , dw_detail.GetItemString(1 , "cm_jongmok").Trim());
				}
				
				oleDbCommand1.Parameters.Add("@pm_year"     , dw_detail.GetItemString(1 , "pm_year").Trim());
				oleDbCommand1.Parameters.Add("@pm_month"    , dw_detail.GetItemString(1 , "pm_month").Trim());
				oleDbCommand1.Parameters.Add("@pm_day"      , dw_detail.GetItemString(1 , "pm_day").Trim());
				
				if(dw_detail.GetItemString(1 , "pm_space").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@pm_space"    , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@pm_space"    , dw_detail.GetItemString(1 , "pm_space").Trim());
				}
		
				oleDbCommand1.Parameters.Add("@totalpay"    , dw_detail.GetItemDouble(1 , "totalpay"));
				oleDbCommand1.Parameters.Add("@totaltax"    , dw_detail.GetItemDouble(1 , "totaltax"));
				oleDbCommand1.Parameters.Add("@totalmoney"    , dw_detail.GetItemDouble(1 , "totalmoney"));
				
				if(dw_detail.GetItemString(1 , "pm_memo").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@pm_memo"    , " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@pm_memo"    , dw_detail.GetItemString(1 , "pm_memo").Trim());
				}
				
				// The detail being saved was loaded from the list's current row, so that row's
				// pm_no identifies the record to update.
				oleDbCommand1.Parameters.Add("@pm_no"       , dw_list.GetItemDouble(dw_list.CurrentRow , "pm_no"));
			
				try
				{
					// The update uses the same failure handling as the insert: message, close and
					// return with nothing reloaded.
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message);
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}

				oleDbCommand1.Dispose();

				// Remembers the list row number so that readData puts focus back on the same row
				// number after reloading.
				li_row = dw_list.CurrentRow;

			}
		
	
			// Reached only after a successful insert or update, because both failure paths return
			// earlier.
			oleDbConnection1.Close();

			MessageBox.Show("저장하였습니다." , "obsatec 간편장부" , 
				MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

			// Clears the highlight before the reload picks and highlights the row again.
			dw_list.SelectRow(dw_list.CurrentRow , false);

			readData(li_row);
			// The list is read newest first, so a new receipt is found by its number and shown.
			if(ls_pm_no != "")
			{
				// FindRow searches rows 1 to RowCount. SetRow then raises the row-focus events,
				// which move the highlight and load the new receipt into the detail.
				dw_list.SetRow(dw_list.FindRow("pm_no = " + ls_pm_no, 1, dw_list.RowCount));
			}

			// The list and toolbar come back after any successful save, which ends the new-receipt
			// state.
			dw_list.Visible = true;
			panel2.Visible = true;
		}

		/// <summary>
		/// Rebuilds dw_list from paymentTable using the search field and the pickers' date range,
		/// and sorts it. It then focuses row ai_row, or the default row when ai_row is 0, and loads
		/// that row's detail.
		/// </summary>
		private void readData(int ai_row)
		{
			string ls_Sql = "";
			// Holds each appended row number. After the loop it is the last row, which becomes the
			// default focus.
			int li_row = 0;
			string ls_from;
			string ls_to;
			// Exact total used only when searching by amount.
			long li_search;
			// Stays null for the amount search, which binds no parameter.
			string ls_like = null;
			
			OleDbDataReader oleDbDataReader;

			// Builds the lower bound as yyyyMMdd text, padding month and day to two digits. For
			// example, 2024-03-05 gives "20240305".
			ls_from = dateTimePickerFrom.Value.Year.ToString();

			if ( dateTimePickerFrom.Value.Month < 10)
			{
				ls_from += "0" + dateTimePickerFrom.Value.Month.ToString();
			}
			else
			{
				ls_from += dateTimePickerFrom.Value.Month.ToString();
			}

			if ( dateTimePickerFrom.Value.Day < 10)
			{
				ls_from += "0" + dateTimePickerFrom.Value.Day.ToString();
			}
			else
			{
				ls_from += dateTimePickerFrom.Value.Day.ToString();
			}

			// Upper bound built the same way. The SQL uses between, so receipts dated on either
			// end are included.
			ls_to = dateTimePickerTo.Value.Year.ToString();

			if ( dateTimePickerTo.Value.Month < 10)
			{
				ls_to += "0" + dateTimePickerTo.Value.Month.ToString();
			}
			else
			{
				ls_to += dateTimePickerTo.Value.Month.ToString();
			}

			if ( dateTimePickerTo.Value.Day < 10)
			{
				ls_to += "0" + dateTimePickerTo.Value.Day.ToString();
			}
			else
			{
				ls_to += dateTimePickerTo.Value.Day.ToString();
			}


			// While set, the list's row-focus handlers and readDetail return at once, so resetting
			// and refilling dw_list does not load the detail for half-built rows.
			ib_retrieve = true;

				
			// Redraw stays off until the rows are inserted and sorted, so the list is painted once
			// at the end.
			dw_list.SetRedrawOff();
			// After Reset the list is empty, so the earlier current row and highlight no longer
			// apply.
			dw_list.Reset();

			// Single quotes are stripped from the search text before it is used, and the box shows
			// the stripped text.
			textBoxSearch.Text = textBoxSearch.Text.Replace("'" , "");

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}
			
			li_search = 0;

			ls_Sql = " select ";
			ls_Sql += 
				"		pm_no, pm_year, pm_month, pm_day, cp_name, totalmoney, pm_memo ";
			ls_Sql += " from ";
			ls_Sql += 
				"		paymentTable ";
			ls_Sql += 
				"	where ";

			// Each branch adds exactly one condition; the date range is then joined to it with
			// and.
			if(comboBoxSearch.SelectedIndex == 0)
			{
				// Matches any part of the joined yyyyMMdd text, e.g. "0305" finds 5 March of any
				// year.
				ls_Sql += "		pm_year + pm_month + pm_day like @search";
				ls_like = "%" + textBoxSearch.Text + "%";
			}
			else if(comboBoxSearch.SelectedIndex == 1)
			{
				// Matches any part of the client name, for example "bank" finds every name
				// containing it.
				ls_Sql += "		cp_name like @search";
				ls_like = "%" + textBoxSearch.Text + "%";
			}
			else if(comboBoxSearch.SelectedIndex == 2)
			{
				try
				{
					// Text that is not a whole number becomes 0, so the search then matches only
					// receipts whose total is 0.
					li_search = Convert.ToInt64(textBoxSearch.Text.Trim());
				}
				catch(System.Exception ex)
				{				
					string ls_tmp = ex.Message;
					li_search = 0;
				}

				// The number goes into the SQL text directly. Only text that Convert.ToInt64 can
				// parse gets through: "12a" or "1,000" throws and becomes 0.
				ls_Sql += "		totalmoney = " + li_search.ToString();
			}
			else if(comboBoxSearch.SelectedIndex == 3)
			{
				// Matches any part of the memo text.
				ls_Sql += "		pm_memo like @search";
				ls_like = "%" + textBoxSearch.Text + "%";
			}

			// This is a text comparison on the joined columns. It matches calendar order only
			// because saved rows always hold yyyy, MM and dd, e.g. "20240305" between "20240101"
			// and "20240331".
			ls_Sql += 
				"		and pm_year + pm_month + pm_day between '"+ls_from+"' and '"+ls_to+"' ";
			ls_Sql += " order by pm_year + pm_month + pm_day desc";
			
			// The like pattern is bound as a parameter. @search appears once in the SQL, so
			// positional binding has a single value to match.
			oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection1);
			if(ls_like != null)
			{
				oleDbCommand1.Parameters.AddWithValue("@search" , ls_like);
			}

			oleDbDataReader = oleDbCommand1.ExecuteReader();

			while (oleDbDataReader.Read())
			{
				// InsertRow(0) appends after the last row, so rows keep the SQL order until
				// sortList applies the user's sort.
				li_row = dw_list.InsertRow(0);
				// Numeric columns are read with GetInt32, so pm_no and totalmoney must come back
				// from the table as 32-bit integers.
				dw_list.SetItemDouble(li_row , "pm_no",    oleDbDataReader.GetInt32(0));

				// pm_date in the list is the joined yyyyMMdd text, for example "20240305". Sorting
				// by it as text orders receipts by date.
				dw_list.SetItemString(li_row, "pm_date" , oleDbDataReader.GetString(1) + oleDbDataReader.GetString(2) + oleDbDataReader.GetString(3));
				
				dw_list.SetItemString(li_row, "cp_name" , oleDbDataReader.GetString(4));
				dw_list.SetItemDouble(li_row, "totalmoney" , oleDbDataReader.GetInt32(5));
				dw_list.SetItemString(li_row, "pm_memo" , oleDbDataReader.GetString(6));
			}

			oleDbDataReader.Close();
			oleDbCommand1.Dispose();
			

			oleDbConnection1.Close();

			// The sort runs while ib_retrieve is still set, so row moves during it do not load a
			// detail.
			sortList();

			ib_retrieve = false;

			dw_list.SetRedrawOn();
			dw_list.Refresh();


			// With ai_row 0, li_row still holds the number of the last inserted row, which equals
			// RowCount, so focus lands on the last row after sorting. A row number past the end
			// falls back to row 1.
			if(ai_row > 0)
			{
				li_row = ai_row;
			}

			if(dw_list.RowCount > 0)
			{
				if(li_row > dw_list.RowCount)
				{
					li_row = 1;
				}

				// ib_retrieve is false by now, so SetRow's row-focus events can also highlight the
				// row and load its detail.
				dw_list.SetRow(li_row);
				dw_list.SelectRow(li_row , true);
				// Called directly as well, so the detail is loaded even when SetRow does not move
				// the focus and no RowFocusChanged event fires.
				readDetail();
			}


			ib_retrieve = false;

			// Any reload ends the new-receipt notice.
			groupBoxNotice.Visible = false;
		}

		/// <summary>
		/// Replaces dw_detail with the paymentTable record named by the list's current row. All
		/// other reads of the list row go through this method too, so the list must have a current
		/// row when it runs.
		/// </summary>
		private void readDetail()
		{
			string ls_dir = Application.StartupPath + "\\stamp.jpg";


			if(ib_retrieve == true)
			{
				return;
			}

			string ls_Sql = "";
			
			// Redraw is off while the pane is reset and refilled, so the empty pane is not
			// painted.
			dw_detail.SetRedrawOff();
			dw_detail.Reset();


			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}

			ls_Sql = " select ";
			ls_Sql += 
				"		cp_name, cm_register , cm_name,   cm_owner, cm_address, cm_uptae, cm_jongmok, ";
			ls_Sql += 
				"		pm_year,       pm_month,    pm_day,    pm_space, totalpay,   totaltax, totalmoney, pm_memo ";
			ls_Sql += " from ";
			ls_Sql += 
				"		paymentTable ";
			ls_Sql += 
				"	where ";
			// The current row's pm_no is written into the SQL as plain text, for example "pm_no =
			// 42".
			ls_Sql += "		pm_no = " + 
				dw_list.GetItemDouble(dw_list.CurrentRow , "pm_no").ToString();

			oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection1);

			OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();

			// The detail always gets one row, even if no record matches pm_no. Without a match,
			// the row keeps its default values.
			dw_detail.InsertRow(1);

			// Each matching record overwrites row 1, so with several matches the last one read
			// remains.
			while (oleDbDataReader.Read())
			{
				dw_detail.SetItemString(1, "cp_name" , oleDbDataReader.GetString(0));
				dw_detail.SetItemString(1, "cm_register" , oleDbDataReader.GetString(1));
				dw_detail.SetItemString(1, "cm_name" , oleDbDataReader.GetString(2));
				dw_detail.SetItemString(1, "cm_owner" , oleDbDataReader.GetString(3));
				dw_detail.SetItemString(1, "cm_address" , oleDbDataReader.GetString(4));
				dw_detail.SetItemString(1, "cm_uptae" , oleDbDataReader.GetString(5));
				dw_detail.SetItemString(1, "cm_jongmok" , oleDbDataReader.GetString(6));
				dw_detail.SetItemString(1, "pm_year" , oleDbDataReader.GetString(7));
				dw_detail.SetItemString(1, "pm_month" , oleDbDataReader.GetString(8));
				dw_detail.SetItemString(1, "pm_day" , oleDbDataReader.GetString(9));
				dw_detail.SetItemString(1, "pm_space" , oleDbDataReader.GetString(10));
				// Amounts are read as 32-bit integers and widened to double for the DataWindow.
				dw_detail.SetItemDouble(1, "totalpay" , (double)oleDbDataReader.GetInt32(11));
				dw_detail.SetItemDouble(1, "totaltax" , (double)oleDbDataReader.GetInt32(12));
				dw_detail.SetItemDouble(1, "totalmoney" , (double)oleDbDataReader.GetInt32(13));
				dw_detail.SetItemString(1, "pm_memo" , oleDbDataReader.GetString(14));
			}

			oleDbConnection1.Close();

			dw_detail.SetRedrawOn();
			dw_detail.Refresh();

			
		}


		/// <summary>
		/// Moves the highlight from the old row to the new one as focus moves in the list, except
		/// during a reload.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return;
			}

			// The old row number can be 0 or past the end right after a reset or delete, so it is
			// unhighlighted only when it is a real row.
			if(e.CurrentRowNumber < dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}

			// A new row number of 0 means no row gains focus, so nothing is highlighted.
			if(e.NewRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}
			
		}

		/// <summary>
		/// Loads the detail for the newly focused list row, except during a reload, when readData
		/// loads it itself.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return;
			}

			readDetail();
		}

		/// <summary>
		/// Marks the list's current row as edited when one of its cells changes.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Marks an unchanged row as edited. New rows keep their status.
			if(dw_list.GetItemString(dw_list.CurrentRow , "row_status") == "N")
			{
				dw_list.SetItemString(dw_list.CurrentRow , "row_status" , "U");
			}
		}

		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_detailRetrieve == true)
			{
				return;
			}
		}

		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			// If nothing matches the current period, the form starts with a new blank receipt.
			readData(0);
			// Checked after the reload. An empty period leaves the empty list on screen beside the
			// new receipt.
			if(dw_list.RowCount == 0)
			{
				addTaxAccount();
			}
		}

		private void buttonDetailSave_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Exports the list's rows, with a header row first, to the file chosen in the save dialog.
		/// F7 in the key handlers also reaches this method.
		/// </summary>
		private void labelExcelDetail_Click(object sender, System.EventArgs e)
		{
			string ls_file = "";

			if(saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}

			ls_file = saveFileDialog1.FileName;

			// Reset first, so rows from an earlier export do not stay in the file.
			dw_excel.Reset();
			
			// Copies rows 1 to RowCount in the order shown in the list, so the export follows the
			// current sort.
			for(int i=1 ; i < dw_list.RowCount+1 ; i++)
			{
				dw_excel.InsertRow(i);
				
				dw_excel.SetItemString(i , "pm_date"    , dw_list.GetItemString(i , "pm_date"));

				dw_excel.SetItemString(i , "cp_name"    , dw_list.GetItemString(i , "cp_name"));
				// The amount is written as text because the export row is filled with string
				// values.
				dw_excel.SetItemString(i , "totalmoney"    , dw_list.GetItemDouble(i , "totalmoney").ToString());
				dw_excel.SetItemString(i , "pm_memo"    , dw_list.GetItemString(i , "pm_memo"));
			}
			
			
			// SaveAs below is called with headings off, so a header row is inserted at row 1 after
			// the data is copied, pushing the data down by one row.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1 , "pm_date"    , "작성일자");
			dw_excel.SetItemString(1 , "cp_name"    , "거래처");
			dw_excel.SetItemString(1 , "totalmoney"    , "금액");
			dw_excel.SetItemString(1 , "pm_memo"    , "비고");


			try
			{
				// The false argument turns headings off, and the text is written as UTF-8. Any
				// exception from SaveAs is reported with the file-in-use message.
				dw_excel.SaveAs(
					ls_file
					, Sybase.DataWindow.FileSaveAsType.Excel
					, false				
					, Sybase.DataWindow.FileSaveAsEncoding.Utf8 );
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오." , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
			}

		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			dw_detail.InsertRow(0);
		}

		/// <summary>
		/// Prints detail row 1 as a receipt through dw_print after the print dialog, with amounts
		/// spread into single-digit boxes. F8 in the key handlers also reaches this method.
		/// </summary>
		private void labelPrintDetail_Click(object sender, System.EventArgs e)
		{
			string ls_str="";
			string ls_each="";

			if(dw_detail.RowCount == 0)
			{
				MessageBox.Show("출력할 내용이 없습니다.\r\n\r\n[새로 작성] 을 클릭하여 입금표를 우선 작성해주십시오." , "obsatec 간편장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

			// Commits the value being typed, so the printout shows it.
			dw_detail.AcceptText();

			// dw_print is rebuilt as one fresh row each time.
			dw_print.Reset();
			dw_print.InsertRow(1);


			string ls_dir = Application.StartupPath + "\\stamp.jpg";
			// Both stamp images on the printout point to stamp.jpg in the startup folder.
			dw_print.Modify("p_stamp.filename = '" + ls_dir + "'");
			dw_print.Modify("p_stamp2.filename = '" + ls_dir + "'");

			if(dw_detail.RowCount > 0)
			{
				dw_print.SetItemString(1 , "cp_name" , dw_detail.GetItemString(1 , "cp_name"));
				dw_print.SetItemString(1 , "cm_register" , dw_detail.GetItemString(1 , "cm_register"));
				dw_print.SetItemString(1 , "cm_name" , dw_detail.GetItemString(1 , "cm_name"));
				dw_print.SetItemString(1 , "cm_owner" , dw_detail.GetItemString(1 , "cm_owner"));
				dw_print.SetItemString(1 , "cm_address" , dw_detail.GetItemString(1 , "cm_address"));
				dw_print.SetItemString(1 , "cm_uptae" , dw_detail.GetItemString(1 , "cm_uptae"));
				dw_print.SetItemString(1 , "cm_jongmok" , dw_detail.GetItemString(1 , "cm_jongmok"));
				dw_print.SetItemString(1 , "pm_year" , dw_detail.GetItemString(1 , "pm_year"));
				dw_print.SetItemString(1 , "pm_month" , dw_detail.GetItemString(1 , "pm_month"));
				dw_print.SetItemString(1 , "pm_day" , dw_detail.GetItemString(1 , "pm_day"));
				
				
				dw_print.SetItemString(1 , "pm_memo" , dw_detail.GetItemString(1 , "pm_memo"));
				int li_i;
				int li_sapce;


				// Digits are spread one per print box, e.g. 12345 becomes "1 2 3 4 5".
				ls_str = dw_detail.GetItemDouble(1,"totaltax").ToString();
				ls_each ="";
				for(li_i=0;li_i < ls_str.Length;li_i++)
				{
					ls_each += ls_str[li_i].ToString();
					
					if(li_i < ls_str.Length -1)
					{
						ls_each += " ";
					}
				}
				dw_print.SetItemString(1 , "totaltax" , ls_each);


				ls_str = dw_detail.GetItemDouble(1,"totalmoney").ToString();
				ls_each ="";
				for(li_i=0;li_i < ls_str.Length;li_i++)
				{
					ls_each += ls_str[li_i].ToString();
					
					if(li_i < ls_str.Length -1)
					{
						ls_each += " ";
					}
				}
				dw_print.SetItemString(1 , "totalmoney" , ls_each);


				ls_str = dw_detail.GetItemDouble(1,"totalpay").ToString();
				ls_each ="";
				for(li_i=0;li_i < ls_str.Length;li_i++)
				{
					ls_each += ls_str[li_i].ToString();
					
					if(li_i < ls_str.Length -1)
					{
						ls_each += " ";
					}
				}
				dw_print.SetItemString(1 , "totalpay" , ls_each);

				// Leading empty boxes for a nine-digit field. For example, a payment of 150000 has
				// 6 digits and gives 3.
				li_sapce = 9 - ls_str.Length;
				dw_print.SetItemString(1 , "pm_space" , li_sapce.ToString());
			}

			try
			{
				// PrintDialog lets the user choose the printer first. Any failure shows the
				// printer-connection message.
				dw_print.PrintDialog();
			}
			catch(Exception ex)
			{
				string tt = ex.Message;
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
			}


		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			try
			{
				dw_list.PrintDialog();
			}
			catch(Exception ex)
			{
				string asd = ex.Message;
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Reloads the list when the start date changes. During constructor setup it does nothing.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)
			{
				return;
			}

			// The detail is cleared first. The reload fills it again only if the new range has
			// rows.
			dw_detail.Reset();

			readData(0);
		}

		/// <summary>
		/// Does the same as the start-date handler, for the end date.
		/// </summary>
		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)
			{
				return;
			}

			dw_detail.Reset();

			readData(0);
		}

		private void comboBoxWorkType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)
			{
				return;
			}

			readData(0);
		}

		private void comboBoxDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)
			{
				return;
			}

			readData(0);
		}

		/// <summary>
		/// Marks a loaded receipt as edited when a detail cell changes, except during a reload.
		/// </summary>
		private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return;
			}
			
			dw_detail.AcceptText();
			// Only "N" moves to "U". A new row keeps "I" so that saving still inserts it.
			if(dw_detail.GetItemString(1 , "row_status") == "N")
			{
				dw_detail.SetItemString(1 , "row_status" , "U");
			}
		}

		private void calculTotal()
		{
			dw_list.AcceptText();
			dw_detail.AcceptText();

			double ld_money=0;
			double ld_rationTax=0;			
			double ld_total=0;

			for(int i=1 ; i < 16 ; i++)
			{
				ld_money += dw_detail.GetItemDouble(1 , "ac_pay" + i.ToString());
			}

			ld_total = ld_money + ld_rationTax;

			dw_detail.SetItemDouble(1 , "totalmoney" , ld_total);
		}

		private void comboBoxDetailType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(dw_detail.RowCount > 0 && dw_detail.GetItemString(1 , "row_status") == "N" )
			{
				dw_detail.SetItemString(1 , "row_status" , "U");
			}
		}

		/// <summary>
		/// Moves both pickers to the chosen year and reloads.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The detail is cleared even during constructor setup, before the ib_load check.
			dw_detail.Reset();
			int y;

			// Turns the index back into a year: index 7 gives 2007.
			y = comboBoxYear.SelectedIndex + 2000;

			// Keeps each picker's month and day and replaces only the year; a day past the month's end in
			// that year (29 February) becomes its last day.
			dateTimePickerFrom.Value = new DateTime(y , dateTimePickerFrom.Value.Month , Math.Min(dateTimePickerFrom.Value.Day , DateTime.DaysInMonth(y , dateTimePickerFrom.Value.Month)));
			// Each of these assignments raises that picker's ValueChanged handler, which reloads
			// on its own once ib_load is false.
			dateTimePickerTo.Value = new DateTime(y , dateTimePickerTo.Value.Month , Math.Min(dateTimePickerTo.Value.Day , DateTime.DaysInMonth(y , dateTimePickerTo.Value.Month)));
			
			if(ib_load == true)
			{
				return;
			}
			
			readData(0);
		}

		/// <summary>
		/// Sets the pickers to the whole quarter or half-year chosen, in the year from
		/// comboBoxYear, then reloads.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			dw_detail.Reset();
			int y , fm , tm;

			y = comboBoxYear.SelectedIndex + 2000;
			
			// Indices 0–3 are quarters: index 2 gives months 7 to 9. Indices 4 and 5 are
			// half-years from the block below: index 5 gives months 7 to 12.
			fm = comboBoxMonth.SelectedIndex * 3 + 1;
			// For index 3 this gives months 10 to 12.
			tm = (comboBoxMonth.SelectedIndex + 1) * 3 ;

			if(comboBoxMonth.SelectedIndex > 3)
			{
				// Index 4 gives months 1 to 6.
				fm = (comboBoxMonth.SelectedIndex - 4) * 6 + 1;
				tm = (comboBoxMonth.SelectedIndex - 3) * 6 ;
			}


			// Once ib_load is false, each picker assignment also raises its ValueChanged handler,
			// which reloads the list, so one selection can read the list more than once.
			dateTimePickerFrom.Value = new DateTime(y , fm , 1);
			// Ends on the month's last day, e.g. index 0 in 2024 gives 2024-01-01 to 2024-03-31.
			dateTimePickerTo.Value = new DateTime(y , tm , DateTime.DaysInMonth(y , tm));
			
			if(ib_load == true)
			{
				return;
			}
			
			// Runs after the picker handlers have already reloaded, so the list ends up matching
			// the final range.
			readData(0);
		}

		/// <summary>
		/// Runs the search with the current field, text and date range. Enter in the search box
		/// also reaches this method.
		/// </summary>
		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			readData(0);
		}

		private void FormPaymentOutput_Activated(object sender, System.EventArgs e)
		{
			// Run on each activation, so client names and the stamp changed while the form was
			// inactive are picked up.
			loadClient();
			// Focus goes to the list, so the shortcut keys reach dw_list's key handler.
			dw_list.Focus();

			string ls_dir = Application.StartupPath + "\\stamp.jpg";
			// Only the detail's p_stamp is pointed at the file here. The receipt print sets both
			// stamps on its own layout.
			dw_detail.Modify("p_stamp.filename = '" + ls_dir + "'");
				
		}

		/// <summary>
		/// Fills the cp_name drop-down of dw_detail with the client names from clientTable in the
		/// second database, in ascending order.
		/// </summary>
		private void loadClient()
		{
			// The child list behind the cp_name column.
			DataWindowChild ldwc_name = dw_detail.GetChild("cp_name");

			if (oleDbConnection2.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection2.Open();
			}
			
			try
			{
				string ls_Sql=" select ";
				ls_Sql += 
					"		clientName ";
				ls_Sql += 
					"	from ";
				ls_Sql += 
					"		clientTable ";
				ls_Sql += 
					"	order by ";
				ls_Sql += 
					"		clientName asc";

				oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection2);
				int li_row;

				OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();

				// Cleared only after the query has run, so an error before this point keeps the
				// old names.
				ldwc_name.Reset();

				while (oleDbDataReader.Read())
				{
					// Blank client names are left out of the drop-down. Appending keeps the
					// ascending order from the query.
					if( ! (oleDbDataReader.GetString(0).Trim() == ""))
					{
						li_row = ldwc_name.InsertRow(0);
						ldwc_name.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));
					}
				}

				oleDbDataReader.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception ex)
			{
				string tem = ex.Message;
				// Errors are shown as a message. The connection below is closed whether or not the
				// try succeeded.
				MessageBox.Show(ex.Message);
			}
			oleDbConnection2.Close();

			// AcceptText and Refresh repaint the detail with the new drop-down contents.
			dw_detail.AcceptText();
			dw_detail.Refresh();
		}


		private void loadStockName()
		{
			DataWindowChild ldwc_name = dw_detail.GetChild("ac_stock1");
			DataWindowChild ldwc_name2 = dw_detail.GetChild("ac_stock2");
			DataWindowChild ldwc_name3 = dw_detail.GetChild("ac_stock3");
			DataWindowChild ldwc_name4 = dw_detail.GetChild("ac_stock4");
			DataWindowChild ldwc_name5 = dw_detail.GetChild("ac_stock5");
			DataWindowChild ldwc_name6 = dw_detail.GetChild("ac_stock6");
			DataWindowChild ldwc_name7 = dw_detail.GetChild("ac_stock7");
			DataWindowChild ldwc_name8 = dw_detail.GetChild("ac_stock8");
			DataWindowChild ldwc_name9 = dw_detail.GetChild("ac_stock9");
			DataWindowChild ldwc_name10 = dw_detail.GetChild("ac_stock10");
			DataWindowChild ldwc_name11 = dw_detail.GetChild("ac_stock11");
			DataWindowChild ldwc_name12 = dw_detail.GetChild("ac_stock12");
			DataWindowChild ldwc_name13 = dw_detail.GetChild("ac_stock13");
			DataWindowChild ldwc_name14 = dw_detail.GetChild("ac_stock14");
			DataWindowChild ldwc_name15 = dw_detail.GetChild("ac_stock15");

			if (oleDbConnection2.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection2.Open();
			}
			
			try
			{
				string ls_Sql=" select ";
				ls_Sql += 
					"		st_name ";
				ls_Sql += 
					"	from ";
				ls_Sql += 
					"		stockRegisterTable ";
				ls_Sql += 
					"	where ";
				ls_Sql += 
					"		st_visible = 'Y' ";
				ls_Sql += 
					"	order by ";
				ls_Sql += 
					"		st_name asc";

				oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection2);
				int li_row;

				OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();

				ldwc_name.Reset();
				ldwc_name2.Reset();
				ldwc_name3.Reset();
				ldwc_name4.Reset();
				ldwc_name5.Reset();
				ldwc_name6.Reset();
				ldwc_name7.Reset();
				ldwc_name8.Reset();
				ldwc_name9.Reset();
				ldwc_name10.Reset();
				ldwc_name11.Reset();
				ldwc_name12.Reset();
				ldwc_name13.Reset();
				ldwc_name14.Reset();
				ldwc_name15.Reset();

				while (oleDbDataReader.Read())
				{
					if( ! (oleDbDataReader.GetString(0).Trim() == ""))
					{
						li_row = ldwc_name.InsertRow(0);
						ldwc_name.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name2.InsertRow(0);
						ldwc_name2.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name3.InsertRow(0);
						ldwc_name3.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name4.InsertRow(0);
						ldwc_name4.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name5.InsertRow(0);
						ldwc_name5.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name6.InsertRow(0);
						ldwc_name6.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name7.InsertRow(0);
						ldwc_name7.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name8.InsertRow(0);
						ldwc_name8.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name9.InsertRow(0);
						ldwc_name9.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name10.InsertRow(0);
						ldwc_name10.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name11.InsertRow(0);
						ldwc_name11.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name12.InsertRow(0);
						ldwc_name12.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name13.InsertRow(0);
						ldwc_name13.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name14.InsertRow(0);
						ldwc_name14.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

						li_row = ldwc_name15.InsertRow(0);
						ldwc_name15.SetItemString(li_row , "notedata" , oleDbDataReader.GetString(0));

					}
				}

				oleDbDataReader.Close();
				oleDbCommand1.Dispose();
			}
			catch(System.Exception ex)
			{
				string tem = ex.Message;
				MessageBox.Show(ex.Message);
			}
			oleDbConnection2.Close();

			dw_detail.AcceptText();
			dw_detail.Refresh();
		}

		private void FormPaymentOutput_Leave(object sender, System.EventArgs e)
		{
		}

		private void FormPaymentOutput_Deactivate(object sender, System.EventArgs e)
		{
			
		}

		private void FormPaymentOutput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void FormPaymentOutput_Resize(object sender, System.EventArgs e)
		{
		}

		private void FormPaymentOutput_StyleChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Opens the company information screen through the parent window. The form must be an MDI
		/// child of a millionaireMain window for the cast to work.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
			((millionaireMain)this.MdiParent).menuItemCompanyInfo_Click(sender , e);
		}

		/// <summary>
		/// Requires dw_detail to already hold row 1. addTaxAccount inserts it before calling this.
		/// </summary>
		private void loadCompany()
		{
			string ls_Sql = "";
		
			if (oleDbConnection2.State == System.Data.ConnectionState.Closed) 
			{
				// Opened only if closed and closed again at the end, matching the pattern of the
				// other readers.
				oleDbConnection2.Open();
			}

			ls_Sql = " select ";
			ls_Sql += 
				"		cm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
			ls_Sql += " from ";
			ls_Sql += 
				"		companyInformation ";

			oleDbCommand1 = new OleDbCommand(ls_Sql , oleDbConnection2);

			OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();

			while (oleDbDataReader.Read())
			{
				// Registration number and name come from the main form's fields, the other company
				// fields from the table. If the table has several rows, the last one wins.
				dw_detail.SetItemString(1, "cm_register"        , millionaireMain.is_register);
				dw_detail.SetItemString(1, "cm_name" , millionaireMain.is_name);
				dw_detail.SetItemString(1, "cm_owner" , oleDbDataReader.GetString(2));
				dw_detail.SetItemString(1, "cm_uptae" , oleDbDataReader.GetString(3));
				dw_detail.SetItemString(1, "cm_jongmok" , oleDbDataReader.GetString(4));
				dw_detail.SetItemString(1, "cm_address" , oleDbDataReader.GetString(5));
			}

			oleDbDataReader.Close();
			oleDbCommand1.Dispose();

			// The reader and command are already closed, so only the connection remains to close.
			oleDbConnection2.Close();
		}

		private void recalculTax()
		{
			double ld_money=0;
			double ld_totalMoney=0;

			for(int i=1; i < 5 ; i++)
			{
				ld_money = 0;

				ld_totalMoney = 0;

				dw_detail.SetItemDouble(1 , "ac_pay" + i.ToString() , ld_money);
				dw_detail.SetItemDouble(1 , "ac_vat" + i.ToString() , ld_totalMoney);

				ld_money = dw_detail.GetItemDouble(1 , "ac_each" + i.ToString()) *
					dw_detail.GetItemDouble(1 , "ac_amount" + i.ToString());

				dw_detail.SetItemDouble(1 , "ac_pay" + i.ToString() , ld_money);


			}

			calculTotal();
		}


		/// <summary>
		/// Switches the input mode to Hangul whenever focus moves to another cell of the list.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			dw_list.ImeMode = ImeMode.Hangul;

		}

		/// <summary>
		/// Prints the list through dw_print2 with a fixed zoom and with the date range and company
		/// name in the header.
		/// </summary>
		private void labelPrint_Click_1(object sender, System.EventArgs e)
		{
			// Shares rows with the list rather than copying them, so the printout shows the list's
			// current filter and sort.
			dw_list.ShareData(dw_print2);

			double width = 640;
			double heigh = 640;
			double percent = 100;
			
			// 640 / 640 × 100 gives a zoom of 100.
			double Real = width/heigh * percent;


			// Zoom is set through a DataWindow property string, for example "datawindow.zoom =
			// '100'".
			dw_print2.Modify("datawindow.zoom = '" + Convert.ToInt32(Real).ToString() + "'");
			// Takes the first 13 characters of each long date, so the header depends on the
			// current culture's long date format being at least that long.
			dw_print2.Modify("t_date.text = '일 자 : " + dateTimePickerFrom.Value.ToLongDateString().Substring(0,13) + " ~ " + dateTimePickerTo.Value.ToLongDateString().Substring(0,13) + "'");
			// The company name comes from the main form's field and goes into the t_company text.
			dw_print2.Modify("t_company.text = '" + millionaireMain.is_name + "'");


			try
			{
				// PrintDialog(true) shows the dialog before printing. Any failure shows the
				// general print message.
				dw_print2.PrintDialog (true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다." , "obsatec 간편장부" , 
					MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Double-clicking a column header re-sorts the list by that header's column.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Name of the object under the pointer. Names without a header suffix are ignored.
			string ls_column = dw_list.ObjectUnderMouse.Gob.Name;

			// Header objects are named after their column plus "_tt1" or "_tt2". Stripping the
			// suffix gives the sort column.
			if(ls_column.EndsWith("_tt1") || ls_column.EndsWith("_tt2"))
			{
				// Every header double-click flips the direction, even when the column changes.
				if(is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}

				// For example, "cp_name_tt1" gives "cp_name".
				is_sort = ls_column.Replace("_tt1" , "").Replace("_tt2" , "");

				this.sortList();
			}
		}

		/// <summary>
		/// Applies is_sort and is_sortType to the list, for example "pm_date d" for newest first.
		/// </summary>
		private void sortList()
		{
			// Skipped on an empty list.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Shared key handler for the list, the detail, the filter combos, the date pickers and the
		/// form itself.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Shortcuts: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves, F7 exports to Excel and
			// F8 prints the receipt. The called handlers do not read their EventArgs, so null is
			// passed.
			if(e.KeyCode == Keys.Insert && e.Control)
			{
				this.buttonAdd_Click(sender , null);
			}
			else if(e.KeyCode == Keys.Delete && e.Control)
			{
				this.buttonDelete_Click(sender , null);
			}
			else if(e.KeyCode == Keys.F2)
			{
				this.buttonSave_Click(sender , null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				this.labelExcelDetail_Click(sender , null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				this.labelPrintDetail_Click(sender , null);
			}
		}


		/// <summary>
		/// Key handler for the search box only. It has the same shortcuts as the shared handler and
		/// also runs the search on Enter.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert && e.Control)
			{
				this.buttonAdd_Click(sender , null);
			}
			else if(e.KeyCode == Keys.Delete && e.Control)
			{
				this.buttonDelete_Click(sender , null);
			}
			else if(e.KeyCode == Keys.F2)
			{
				this.buttonSave_Click(sender , null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				this.labelExcelDetail_Click(sender , null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				this.labelPrintDetail_Click(sender , null);
			}

			// Enter runs the search as well as the shared shortcuts above.
			if(e.KeyCode == Keys.Enter)
			{
				// Passes its own KeyEventArgs, which labelSearch_Click does not read.
				this.labelSearch_Click(sender , e);
			}
		}

		/// <summary>
		/// Leaves the new-receipt state without saving. It shows the list and reloads, which
		/// replaces the unsaved detail when the range has rows.
		/// </summary>
		private void labelViewList_Click(object sender, System.EventArgs e)
		{
			dw_list.Visible = true;
			panel2.Visible = true;

			readData(0);
		}

		private void dw_detail_EnabledChanged(object sender, System.EventArgs e)
		{
						
		}

		/// <summary>
		/// Runs as a detail cell is edited and keeps totalmoney equal to totalpay plus totaltax.
		/// </summary>
		private void dw_detail_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			int li_money=0;

			// Commits the edit first so GetItemDouble reads the value just typed.
			dw_detail.AcceptText();

			// Edits to other columns leave the total as it is.
			if(e.ColumnName == "totalpay" || e.ColumnName == "totaltax")
			{
				// Keeps the total equal to payment plus tax as whole numbers, e.g. 10000 + 1000
				// gives 11000.
				li_money = Convert.ToInt32(dw_detail.GetItemDouble(dw_detail.CurrentRow , "totalpay")) + Convert.ToInt32(dw_detail.GetItemDouble(dw_detail.CurrentRow , "totaltax"));
				// Convert.ToInt32 above rounds each amount to the nearest whole number, with
				// halves going to the even one: 2.5 gives 2 and 3.5 gives 4.
				dw_detail.SetItemDouble(dw_detail.CurrentRow , "totalmoney" , (double)li_money);
			} 
		}

		/// <summary>
		/// Does anything only while the main form's ib_checkDwByMouse is set.
		/// </summary>
		private void dw_detail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}

			// Records where the button went down, so a move handler that follows at the same point
			// sends no key.
			ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// While the main form's ib_checkDwByMouse is set, sends F9 each time the pointer reaches a
		/// new point over dw_detail.
		/// </summary>
		private void dw_detail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}

			// A click without movement sends nothing. Only a move to a new position sends F9.
			if(ip_nowMousePosition == e.Location)
			{
				return;
			}

			// Stored before sending, so a following event at the same point is skipped.
			ip_nowMousePosition = e.Location;
			// Sends an F9 keystroke to the focused window on each such move.
			System.Windows.Forms.SendKeys.Send("{F9}");
		}
	}
}
