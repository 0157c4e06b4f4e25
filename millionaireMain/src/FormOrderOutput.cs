/*
 * Runs the purchase-order window: one order is composed or edited in dw_detail while dw_list shows
 * stored orders filtered by a date range and a search column. The constructor, Load and Activated
 * handlers fill the controls, readData refills the list and calls readDetail for the chosen row,
 * and buttonSave_Click or buttonDelete_Click write to orderOutputTable and then call readData
 * again. The ib_load, ib_retrieve and ib_recalcul flags are shared state that stop event handlers
 * from reacting while code is filling controls. Edits in dw_detail pass through
 * dw_detail_ItemChanged into calculTotal or recalculTotal. The detail row's row_status decides
 * whether a save inserts, updates or does nothing.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace millionaireMain
{
    /// <summary>
    /// This is the purchase order screen. The left pane (panel4) edits one order in dw_detail. The
    /// right pane (panel1) lists stored orders in dw_list, with date, search, export, print and
    /// delete controls. Orders and settings live in orderOutput.dtz; company, client, unit and
    /// stock data come from Millionaire.dtz.
    /// </summary>
    public class FormOrderOutput : System.Windows.Forms.Form
    {
        /// <summary>
        /// dw_list holds one row per stored order in the current range and search. Its order_no
        /// column is the key that readDetail, buttonDelete_Click and the update branch of
        /// buttonSave_Click all read from CurrentRow. The list's current row must therefore be the
        /// order whose details dw_detail shows, or those methods read, delete or overwrite a
        /// different order.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;

        /// <summary>
        /// oleDbConnection1 serves the company, client, unit and stock lookups. On the normal path,
        /// every method here opens it only when it is closed and closes it again before returning.
        /// No connection therefore stays open between two events, and each lookup pays for its own
        /// open.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;

        /// <summary>
        /// oleDbCommand1 is a scratch field. Each query builds a new OleDbCommand into it just
        /// before running and disposes it when done, so parameters and text never carry over from
        /// one call to the next. Any method that runs a query while another is still using this
        /// field would replace it.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;

        /// <summary>
        /// ib_load is true while controls are being filled at startup or from settings.
        /// Value-changed handlers and sortList skip their work while it is set.
        /// </summary>
        private bool ib_load = true;

        /// <summary>
        /// is_sort and is_sortType are the list's sort column and direction ("a" or "d").
        /// Double-clicking a column header changes them.
        /// </summary>
        private string is_sort = "order_date";

        private string is_sortType = "d";

        /// <summary>
        /// ib_retrieve is true while dw_list is being rebuilt, so that focus and item events don't
        /// load details for a half-filled list.
        /// </summary>
        private bool ib_retrieve;

        private bool ib_detailRetrieve;

        /// <summary>
        /// ip_nowMousePosition is the last pointer position seen over dw_detail. It is compared in
        /// MouseMove.
        /// </summary>
        private System.Drawing.Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;

        /// <summary>
        /// ib_recalcul is set while recalculTax writes the totals, so that recalculTotal stands
        /// aside.
        /// </summary>
        private bool ib_recalcul;

        /// <summary>
        /// dw_detail holds at most one row. addOrder and readDetail both Reset it and insert row 1
        /// before filling it, so every read and write in this form addresses row 1, or e.RowNumber
        /// inside its own events.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_detail;

        /// <summary>
        /// dw_excel is rebuilt from scratch on every export in labelExcelDetail_Click. It gets one
        /// row per list row plus an extra first row that carries the Korean column titles.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_excel;

        /// <summary>
        /// dw_print never gets rows of its own. labelPrint_Click_1 shares dw_list's data into it
        /// and changes only its two header text objects before printing.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_print;

        private Sybase.DataWindow.DataWindowControl dw_print2;

        /// <summary>
        /// panel2 holds the date pickers, year and search controls and the Excel, list print and
        /// delete labels. It is hidden together with dw_list while a new order is being written and
        /// shown again after a save or the notice's list button.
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

        /// <summary>
        /// comboBoxSearch chooses, by index, which column readData matches the search text against:
        /// 0 order date, 1 delivery date, 2 recipient, 3 remarks.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSearch;

        /// <summary>
        /// textBoxSearch has its own KeyDown handler rather than the shared one, so Enter in it
        /// runs the search.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSearch;

        private System.Windows.Forms.Label labelSearch;

        private System.Windows.Forms.Label labelPrintTax;

        private System.Windows.Forms.Label labelExcel;

        private System.Windows.Forms.Label labelPrint;

        /// <summary>
        /// saveFileDialog1 offers only .xls files and starts from a default file name.
        /// labelExcelDetail_Click uses the chosen path as the SaveAs target.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// The VAT radio buttons decide how calculTotal and recalculTax split the line sum. Their
        /// checked state mirrors setupTable's vatType values 1 to 3, which loadSetup reads and the
        /// CheckedChanged handlers write.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonVAT1;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.RadioButton radioButtonVAT3;

        private System.Windows.Forms.RadioButton radioButtonVAT2;

        /// <summary>
        /// oleDbConnection2 is opened and closed around each order or setting query.
        /// buttonSave_Click keeps it open across the whole insert or update and closes it on both
        /// the success path and the failure path.
        /// </summary>
        private OleDbConnection oleDbConnection2;

        /// <summary>
        /// oleDbCommand2 is used only for the delete statement in buttonDelete_Click. All other
        /// queries go through oleDbCommand1.
        /// </summary>
        private OleDbCommand oleDbCommand2;

        private OleDbConnection oleDbConnection3;

        /// <summary>
        /// groupBoxNotice is shown by addOrder and hidden at the end of every readData. It
        /// therefore stays up from the start of a new order until the next list reload, whether
        /// that reload comes from a save, a search or the notice's own button.
        /// </summary>
        private GroupBox groupBoxNotice;

        private Label label5;

        private Label label3;

        private Label label2;

        private Label labelViewList;

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The constructor points the connections at the data folder, binds the DataWindows to
        /// their report objects, and fills the year list. It ends with both suppression flags
        /// cleared.
        /// </summary>
        public FormOrderOutput()
        {
            // InitializeComponent must run first, because it creates the connections, DataWindows,
            // pickers and combo boxes that every line below configures.
            this.InitializeComponent();
            // startupPath is the executable's folder. It anchors both database files in the
            // default case, and it anchors the millionaire.pbl library for every DataWindow
            // whatever the database folder is.
            string startupPath = System.Windows.Forms.Application.StartupPath;
            // The default-folder marker means the databases sit next to the executable. Any other
            // value is used as the folder that holds them.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + startupPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            // Millionaire.dtz, on oleDbConnection1, holds company, client, unit and stock data.
            // orderOutput.dtz, on oleDbConnection2, holds the orders and this screen's settings.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + startupPath + "\\orderOutput.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\orderOutput.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            // The library path is rebuilt from the program folder, replacing the absolute path set
            // in InitializeComponent.
            this.dw_list.LibraryList = startupPath + "\\millionaire.pbl";
            // DataWindowObject is set right after LibraryList so the report name is looked up in
            // the library just named. The same order is kept for each DataWindow below.
            this.dw_list.DataWindowObject = "dw_order_output_list";
            this.dw_detail.LibraryList = startupPath + "\\millionaire.pbl";
            this.dw_detail.DataWindowObject = "dw_order_output";
            // The print and export DataWindows are created here and never added to the form's
            // controls. They serve only as off-screen sources.
            this.dw_print = new Sybase.DataWindow.DataWindowControl();
            this.dw_print.LibraryList = startupPath + "\\millionaire.pbl";
            this.dw_print.DataWindowObject = "dw_order_output_list_print";
            this.dw_excel = new Sybase.DataWindow.DataWindowControl();
            this.dw_excel.LibraryList = startupPath + "\\millionaire.pbl";
            this.dw_excel.DataWindowObject = "dw_order_output_list_excel";
            // Redraw is switched on for all four DataWindows here. readData and readDetail later
            // switch it off and on again around their bulk updates.
            this.dw_list.SetRedrawOn();
            this.dw_detail.SetRedrawOn();
            this.dw_print.SetRedrawOn();
            this.dw_excel.SetRedrawOn();
            // ib_retrieve is raised together with ib_load, so row-focus and item events that fire
            // while the controls are filled load nothing.
            this.ib_retrieve = true;
            this.ib_load = true;
            // Clearing first removes the single placeholder year that InitializeComponent puts in
            // the list, so only the generated years remain.
            this.comboBoxYear.Items.Clear();
            // The year list runs from 2000 through 2100.
            for (int i = 2000; i < 2101; i++)
            {
                // Each item is the year number followed by a space and the Korean year suffix.
                // Item 0 is the year 2000 and item 100 the year 2100, so 101 items in all.
                this.comboBoxYear.Items.Add(i.ToString() + " 년");
            }
            // The list starts at 2000, so the index is year minus 2000. Assigning it fires
            // comboBoxYear_SelectedIndexChanged, which also moves both date pickers. ib_load must
            // already be true here so that none of those handlers query the database before the
            // form has loaded.
            this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;
            // Index 0 is the order-date column, so readData first matches the search text against
            // order_date. With the search box empty, that matches every order in the range.
            this.comboBoxSearch.SelectedIndex = 0;
            // This overrides the From date set by the year handler, making the initial range run
            // from January 1 of this year.
            this.dateTimePickerFrom.Value = new System.DateTime(System.DateTime.Now.Year, 1, 1);
            // Both flags are cleared only after every control is filled, so later user changes
            // trigger reloads.
            this.ib_load = false;
            this.ib_retrieve = false;
        }

        protected override void Dispose(bool disposing)
        {
            // With components null, only the base Dispose runs, and it disposes the form together
            // with its child controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout is built here. Most input controls route KeyDown to
        /// dw_list_DataWindowKeyDown, so the shortcuts work wherever focus is. The DataWindow
        /// object names and library paths set here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderOutput));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.dw_detail = new Sybase.DataWindow.DataWindowControl();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelSearch = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.comboBoxSearch = new System.Windows.Forms.ComboBox();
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
            this.radioButtonVAT3 = new System.Windows.Forms.RadioButton();
            this.radioButtonVAT2 = new System.Windows.Forms.RadioButton();
            this.labelPrintTax = new System.Windows.Forms.Label();
            this.radioButtonVAT1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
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
            this.dw_list.DataWindowObject = "dw_order_list";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = (Icon)resources.GetObject("dw_list.Icon");
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 89);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(329, 577);
            this.dw_list.TabIndex = 24;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_detail.DataWindowObject = "dw_order";
            this.dw_detail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_detail.Icon = (Icon)resources.GetObject("dw_detail.Icon");
            this.dw_detail.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_detail.Location = new System.Drawing.Point(0, 48);
            this.dw_detail.Name = "dw_detail";
            this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_detail.Size = new System.Drawing.Size(673, 618);
            this.dw_detail.TabIndex = 28;
            this.dw_detail.Text = "dataWindowControl1";
            this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
            this.dw_detail.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail_ItemFocusChanged);
            this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
            this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
            this.dw_detail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dw_detail_KeyUp);
            this.dw_detail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseMove);
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.labelSearch);
            this.panel2.Controls.Add(this.textBoxSearch);
            this.panel2.Controls.Add(this.comboBoxSearch);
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
            this.panel2.Size = new System.Drawing.Size(329, 89);
            this.panel2.TabIndex = 134;
            this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearch.Image = (Image)resources.GetObject("labelSearch.Image");
            this.labelSearch.Location = new System.Drawing.Point(254, 33);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(76, 20);
            this.labelSearch.TabIndex = 142;
            this.labelSearch.Text = "검     색";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            this.textBoxSearch.Location = new System.Drawing.Point(96, 31);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(153, 21);
            this.textBoxSearch.TabIndex = 148;
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearch.Items.AddRange(new object[]
            {
                "발주일",
                "납품일",
                "수신처",
                "특기사항"
            });
            this.comboBoxSearch.Location = new System.Drawing.Point(12, 32);
            this.comboBoxSearch.Name = "comboBoxSearch";
            this.comboBoxSearch.Size = new System.Drawing.Size(83, 20);
            this.comboBoxSearch.TabIndex = 147;
            this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Items.AddRange(new object[]
            {
                "2007 년"
            });
            this.comboBoxYear.Location = new System.Drawing.Point(12, 8);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(83, 20);
            this.comboBoxYear.TabIndex = 144;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.dateTimePickerTo.CustomFormat = "yyyy/MM/dd";
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new System.Drawing.Point(202, 8);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(86, 21);
            this.dateTimePickerTo.TabIndex = 146;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(185, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 133;
            this.label4.Text = "~";
            this.dateTimePickerFrom.CustomFormat = "yyyy/MM/dd";
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(97, 8);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerFrom.TabIndex = 145;
            this.dateTimePickerFrom.Value = new System.DateTime(2007, 11, 19, 0, 0, 0, 0);
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelExcel.Image = (Image)resources.GetObject("labelExcel.Image");
            this.labelExcel.Location = new System.Drawing.Point(97, 57);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 135;
            this.labelExcel.Text = "엑셀 저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcelDetail_Click);
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = (Image)resources.GetObject("labelPrint.Image");
            this.labelPrint.Location = new System.Drawing.Point(174, 57);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 139;
            this.labelPrint.Text = "목록 프린트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click_1);
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = (Image)resources.GetObject("labelDelete.Image");
            this.labelDelete.Location = new System.Drawing.Point(254, 57);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 131;
            this.labelDelete.Text = "삭     제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdd.Image = (Image)resources.GetObject("labelAdd.Image");
            this.labelAdd.Location = new System.Drawing.Point(504, 11);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(76, 20);
            this.labelAdd.TabIndex = 130;
            this.labelAdd.Text = "새로 작성";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = (Image)resources.GetObject("labelSave.Image");
            this.labelSave.Location = new System.Drawing.Point(582, 11);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(76, 20);
            this.labelSave.TabIndex = 129;
            this.labelSave.Text = "저   장";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(673, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(329, 666);
            this.panel1.TabIndex = 135;
            this.panel3.BackColor = System.Drawing.Color.DarkGray;
            this.panel3.BackgroundImage = (Image)resources.GetObject("panel3.BackgroundImage");
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.radioButtonVAT3);
            this.panel3.Controls.Add(this.radioButtonVAT2);
            this.panel3.Controls.Add(this.labelPrintTax);
            this.panel3.Controls.Add(this.labelSave);
            this.panel3.Controls.Add(this.labelAdd);
            this.panel3.Controls.Add(this.radioButtonVAT1);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(673, 48);
            this.panel3.TabIndex = 136;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            this.radioButtonVAT3.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonVAT3.ForeColor = System.Drawing.Color.Black;
            this.radioButtonVAT3.Location = new System.Drawing.Point(311, 11);
            this.radioButtonVAT3.Name = "radioButtonVAT3";
            this.radioButtonVAT3.Size = new System.Drawing.Size(56, 21);
            this.radioButtonVAT3.TabIndex = 143;
            this.radioButtonVAT3.TabStop = true;
            this.radioButtonVAT3.Text = "면세";
            this.radioButtonVAT3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.radioButtonVAT3.UseVisualStyleBackColor = false;
            this.radioButtonVAT3.Visible = false;
            this.radioButtonVAT3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.radioButtonVAT2.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonVAT2.Checked = true;
            this.radioButtonVAT2.ForeColor = System.Drawing.Color.Black;
            this.radioButtonVAT2.Location = new System.Drawing.Point(231, 11);
            this.radioButtonVAT2.Name = "radioButtonVAT2";
            this.radioButtonVAT2.Size = new System.Drawing.Size(74, 21);
            this.radioButtonVAT2.TabIndex = 142;
            this.radioButtonVAT2.TabStop = true;
            this.radioButtonVAT2.Text = "VAT 별도";
            this.radioButtonVAT2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.radioButtonVAT2.UseVisualStyleBackColor = false;
            this.radioButtonVAT2.CheckedChanged += new System.EventHandler(this.radioButtonVAT2_CheckedChanged);
            this.radioButtonVAT2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.labelPrintTax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrintTax.Image = (Image)resources.GetObject("labelPrintTax.Image");
            this.labelPrintTax.Location = new System.Drawing.Point(422, 11);
            this.labelPrintTax.Name = "labelPrintTax";
            this.labelPrintTax.Size = new System.Drawing.Size(76, 20);
            this.labelPrintTax.TabIndex = 136;
            this.labelPrintTax.Text = "프 린 트";
            this.labelPrintTax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrintTax.Click += new System.EventHandler(this.labelPrintDetail_Click);
            this.radioButtonVAT1.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonVAT1.ForeColor = System.Drawing.Color.Black;
            this.radioButtonVAT1.Location = new System.Drawing.Point(152, 11);
            this.radioButtonVAT1.Name = "radioButtonVAT1";
            this.radioButtonVAT1.Size = new System.Drawing.Size(77, 21);
            this.radioButtonVAT1.TabIndex = 141;
            this.radioButtonVAT1.TabStop = true;
            this.radioButtonVAT1.Text = "VAT 포함";
            this.radioButtonVAT1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.radioButtonVAT1.UseVisualStyleBackColor = false;
            this.radioButtonVAT1.CheckedChanged += new System.EventHandler(this.radioButtonVAT1_CheckedChanged);
            this.radioButtonVAT1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(11, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 11);
            this.label1.TabIndex = 145;
            this.label1.Text = "공급가/VAT 자동 계산 :";
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.dw_detail);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(673, 666);
            this.panel4.TabIndex = 137;
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편장부_발주서 발행목록";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            this.groupBoxNotice.Controls.Add(this.label5);
            this.groupBoxNotice.Controls.Add(this.label3);
            this.groupBoxNotice.Controls.Add(this.label2);
            this.groupBoxNotice.Controls.Add(this.labelViewList);
            this.groupBoxNotice.Location = new System.Drawing.Point(690, 170);
            this.groupBoxNotice.Name = "groupBoxNotice";
            this.groupBoxNotice.Size = new System.Drawing.Size(278, 246);
            this.groupBoxNotice.TabIndex = 136;
            this.groupBoxNotice.TabStop = false;
            this.groupBoxNotice.Text = " 안내";
            this.groupBoxNotice.Visible = false;
            this.label5.Location = new System.Drawing.Point(28, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(220, 48);
            this.label5.TabIndex = 156;
            this.label5.Text = "저장되어있는 발주서 목록을 바로 확인하시려면 아래의 [목록 보기] 버튼을 클릭해주십시오.";
            this.label3.Location = new System.Drawing.Point(26, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(219, 43);
            this.label3.TabIndex = 155;
            this.label3.Text = "현재 작성중인 내용을 모두 입력 후 [저장] 버튼을 클릭하시면 저장된 모든 발주서가 목록에 출력됩니다.";
            this.label2.Location = new System.Drawing.Point(27, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(227, 16);
            this.label2.TabIndex = 154;
            this.label2.Text = "발주서가 현재 새로 작성중입니다.";
            this.labelViewList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelViewList.Image = (Image)resources.GetObject("labelViewList.Image");
            this.labelViewList.Location = new System.Drawing.Point(104, 193);
            this.labelViewList.Name = "labelViewList";
            this.labelViewList.Size = new System.Drawing.Size(76, 20);
            this.labelViewList.TabIndex = 153;
            this.labelViewList.Text = "목록 보기";
            this.labelViewList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelViewList.Click += new System.EventHandler(this.labelViewList_Click);
            this.ClientSize = new System.Drawing.Size(1002, 666);
            this.Controls.Add(this.groupBoxNotice);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormOrderOutput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "발주서";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormBankManager_Load);
            this.Activated += new System.EventHandler(this.FormOrderOutput_Activated_1);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.groupBoxNotice.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs for the [새로 작성] label and for Ctrl+Insert from both keyboard handlers. Those
        /// handlers pass null as the event arguments, and this method reads neither argument.
        /// </summary>
        public void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // addOrder builds the new row first, so the detail already shows the blank order with
            // today's dates and a fresh code when the list pane disappears.
            this.addOrder();
            // The list is hidden while a new order is being written. Otherwise a click on a list
            // row would reload dw_detail and overwrite the unsaved order. A save or the notice's
            // [목록 보기] brings it back.
            this.dw_list.Visible = false;
            // panel2 carries the date, search, Excel, list print and delete labels, so they vanish
            // too. Shortcut keys still reach the shared handler through dw_detail.
            this.panel2.Visible = false;
        }

        /// <summary>
        /// addOrder starts a new order in dw_detail. It sets today as both order and delivery date,
        /// fills in this company's details and a fresh order code, and marks the row "I" so that
        /// save inserts it.
        /// </summary>
        private void addOrder()
        {
            // Reset drops whatever order was shown, so any unsaved edits in the detail are lost at
            // this point without a prompt.
            this.dw_detail.Reset();
            // On an empty DataWindow, inserting before row 1 creates row 1, which every later
            // SetItem call in this method addresses.
            this.dw_detail.InsertRow(1);
            // Year, month and day are read as unpadded text. The third month reads "3" and the
            // ninth day "9" until the padding below turns them into "03" and "09".
            string text = System.DateTime.Now.Year.ToString();
            string text2 = System.DateTime.Now.Month.ToString();
            string text3 = System.DateTime.Now.Day.ToString();
            // Month and day are padded to two digits so that order_date and to_date are always
            // eight characters. buttonSave_Click rejects any other length.
            if (text2.Length == 1)
            {
                text2 = "0" + text2;
            }
            if (text3.Length == 1)
            {
                text3 = "0" + text3;
            }
            // Both dates start as today in yyyyMMdd form, so a new order has the same order and
            // delivery day unless the user edits one of them.
            this.dw_detail.SetItemString(1, "order_date", text + text2 + text3);
            this.dw_detail.SetItemString(1, "to_date", text + text2 + text3);
            // loadCompany writes into row 1, so it must run after InsertRow. It fills the cm_
            // supplier fields that the insert later stores with the order.
            this.loadCompany();
            this.ib_retrieve = false;
            // "I" sends the next save to the insert branch. It also makes buttonDelete_Click
            // discard the order by reloading, instead of running a delete against the table.
            this.dw_detail.SetItemString(1, "row_status", "I");
            string text4 = "";
            string value = "";
            // The count runs against orderOutputTable, which is reached through oleDbConnection2,
            // so that connection is opened here if it is closed.
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }
            text4 = " select ";
            text4 += "\t\tcount(*) ";
            text4 += "\tfrom ";
            text4 += "\t\torderOutputTable ";
            text4 += "\twhere ";
            // order_date is stored as yyyyMMdd text, so the prefix yyyyMM followed by % matches
            // every order dated in the current month.
            text4 = text4 + "\t\torder_date like '" + text + text2 + "%' ";
            this.oleDbCommand1 = new OleDbCommand(text4, this.oleDbConnection2);
            try
            {
                // A failed count falls back to "0", so the new code ends in 0001.
                value = this.oleDbCommand1.ExecuteScalar().ToString();
            }
            catch (System.Exception)
            {
                value = "0";
            }
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();
            // An empty result text is treated like a count of zero, so Convert.ToInt32 below
            // always receives digits. The order code then ends in 0001.
            if (value.Trim() == "")
            {
                value = "0";
            }
            // Builds the next order code from how many stored orders already carry an order_date
            // in the current month. The counter is left-padded to four digits. With three such
            // orders, the code is "ORD" + yyyyMM + "0004".
            int li_orderSeq = System.Convert.ToInt32(value) + 1;
            // Above 9999 orders in a month, li_zeroCount goes negative and the loop adds no zeros, so the
            // counter simply grows to five digits.
            int li_zeroCount = 4 - li_orderSeq.ToString().Length;
            // value is reused to collect the zero padding. With li_orderSeq 12, the length is 2,
            // li_zeroCount is 2, and the loop adds "00", giving "0012".
            value = "";
            for (int i = 0; i < li_zeroCount; i++)
            {
                value += "0";
            }
            value = string.Concat(new string[]
            {
                "ORD",
                text,
                text2,
                value,
                li_orderSeq.ToString()
            });
            // The finished code is written into row 1 and later stored through the insert's
            // order_code parameter. It is shown on the order but is not the table key, which is
            // order_no.
            this.dw_detail.SetItemString(1, "order_code", value);
            // This notice explains how to return to the list. readData hides it again.
            this.groupBoxNotice.Visible = true;
        }

        /// <summary>
        /// This deletes the stored order shown in the list, after confirmation. For an unsaved new
        /// order it only discards the order.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // Delete needs both a detail and at least one list row, because the key is read from
            // the list.
            if (this.dw_detail.RowCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            if (this.dw_list.RowCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // The question offers Yes and No only, so any answer other than No carries on to the
            // row_status check and the delete.
            if (System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            // An order with row_status "I" has never been stored, so there is nothing to delete in
            // the table. Reloading the list discards it.
            if (this.dw_detail.GetItemString(1, "row_status") == "I")
            {
                this.readData(0);
                return;
            }
            // text collects the delete statement. The key is appended as a number read from the
            // list row rather than passed as a parameter.
            string text = "";
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                // The delete goes to orderOutputTable through oleDbConnection2 and uses the
                // separate oleDbCommand2 field, which is disposed right after it runs.
                this.oleDbConnection2.Open();
            }
            text = " delete ";
            text += "\t\tfrom orderOutputTable ";
            text += " where ";
            // The record deleted is the list's current row, which is the row whose details
            // dw_detail shows.
            text = text + "\t\torder_no = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "order_no").ToString();
            this.oleDbCommand2 = new OleDbCommand(text, this.oleDbConnection2);
            // ExecuteNonQuery removes every row whose order_no equals the list key, and the
            // connection is closed straight afterwards.
            this.oleDbCommand2.ExecuteNonQuery();
            this.oleDbCommand2.Dispose();
            this.oleDbConnection2.Close();
            // The detail is emptied first, so nothing from the deleted order stays visible if the
            // list comes back empty.
            this.dw_detail.Reset();
            // readData(0) reloads the list for the current filter and selects its last row. That
            // also refills dw_detail whenever any row remains.
            this.readData(0);
            // The confirmation appears after the reload, so the list no longer shows the deleted
            // order while the message is up.
            System.Windows.Forms.MessageBox.Show("선택된 발주서를 삭제하였습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// This validates the order, then inserts it when it is "I" or updates it by the list row's
        /// key. It then reloads the list, selecting the saved row. A failed insert or update stops
        /// after its message, keeping the unsaved order on screen.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // text collects either the insert or the update statement, depending on row_status.
            string text = "";
            // li_selectRow is the list position passed to readData after a successful write. Each
            // branch sets it on success, and each failure returns before it is used.
            int li_selectRow = 0;
            // This commits the cell still being edited, so that the values read below include the
            // last keystrokes.
            this.dw_detail.AcceptText();
            // A form with no detail row has nothing to save. This happens when the list comes back
            // empty after a delete or a range change that reset dw_detail.
            if (this.dw_detail.RowCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("작성된 발주서가 없습니다.\r\n\r\n[새로 작성] 버튼을 클릭하여 발주서를 작성해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // row_status "N" marks a loaded order that has not been edited since. Edit handlers
            // switch it to "U", and a new order stays "I" until it is saved.
            if (this.dw_detail.GetItemString(1, "row_status") == "N")
            {
                System.Windows.Forms.MessageBox.Show("정정된 내용이 없습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // Dates are kept as exactly eight characters. Length alone does not exclude embedded
            // blanks, so a second check rejects any value that still contains a space.
            if (this.dw_detail.GetItemString(1, "order_date").Trim().Length != 8)
            {
                // The message shows a slash-separated example. The value addOrder writes has no
                // separators: eight characters in yyyyMMdd form, which is what the length rule
                // measures.
                System.Windows.Forms.MessageBox.Show("발주일을 올바르게 입력해주십시오.\r\n\r\n예)2100/05/01", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            if (this.dw_detail.GetItemString(1, "order_date").Trim().IndexOf(" ") > -1)
            {
                System.Windows.Forms.MessageBox.Show("발주일을 올바르게 입력해주십시오.\r\n\r\n예)2100/05/01", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // The delivery date gets the same two checks as the order date, the length of eight
            // and then no embedded blank.
            if (this.dw_detail.GetItemString(1, "to_date").Trim().Length != 8)
            {
                System.Windows.Forms.MessageBox.Show("납품일을 올바르게 입력해주십시오.\r\n\r\n예)2100/05/01", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            if (this.dw_detail.GetItemString(1, "to_date").Trim().IndexOf(" ") > -1)
            {
                System.Windows.Forms.MessageBox.Show("납품일을 올바르게 입력해주십시오.\r\n\r\n예)2100/05/01", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // The 100-character limit is checked on the raw value before trimming.
            if (this.dw_detail.GetItemString(1, "order_place").Length > 100)
            {
                System.Windows.Forms.MessageBox.Show("납품 장소를 100 자 이내로 입력해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // The connection is opened once here for whichever statement is built next. Both
            // failure paths close it before returning, and the success path closes it after the
            // branch.
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }
            // row_status "I" means the order was never stored, so it is inserted. Any other value
            // reaching this point, such as "U", takes the update, because "N" has already
            // returned.
            if (this.dw_detail.GetItemString(1, "row_status") == "I")
            {
                // order_no is absent from the column list, so the insert supplies no key value.
                // readData later reads order_no back from the table for the new row.
                text = " insert into orderOutputTable ";
                text += "\t\t(od_memo1, od_memo2, od_memo3, od_memo4, od_memo5, od_memo6, od_memo7, od_memo8, od_memo9, od_memo10, ";
                text += "\t\t od_memo11, od_memo12, od_price1, od_price2, od_price3, od_price4, od_price5, od_price6, od_price7, ";
                text += "\t\t od_price8, od_price9, od_price10, od_price11, od_price12, od_each1, od_each2, od_each3, od_each4, ";
                text += "\t\t od_each5, od_each6, od_each7, od_each8, od_each9, od_each10, od_each11, od_each12, od_amount1, od_amount2, od_amount3,";
                text += "\t\t od_amount4, od_amount5, od_amount6, od_amount7, od_amount8, od_amount9, od_amount10, od_amount11, od_amount12, od_unit1, od_unit2,";
                text += "\t\t od_unit3, od_unit4, od_unit5, od_unit6, od_unit7, od_unit8, od_unit9, od_unit10, od_unit11, od_unit12, od_size1, ";
                text += "\t\t od_size2, od_size3, od_size4, od_size5, od_size6, od_size7, od_size8, od_size9, od_size10, od_size11, od_size12, ";
                text += "\t\t od_stock1, od_stock2, od_stock3, od_stock4, od_stock5, od_stock6, od_stock7, od_stock8, od_stock9, od_stock10, od_stock11, ";
                text += "\t\t od_stock12, cm_name, cm_owner, cm_address, cm_jongmok, cm_uptae, cm_tel, cm_fax, order_memo, total_money, total_vat, ";
                text += "\t\t total_order, how_to_order, order_place, to_tel, cp_name, to_person, to_date, order_code, order_date, cm_register, to_fax) ";
                text += " values ";
                text += "\t\t(@od_memo1, @od_memo2, @od_memo3, @od_memo4, @od_memo5, @od_memo6, @od_memo7, @od_memo8, @od_memo9, @od_memo10, ";
                text += "\t\t @od_memo11, @od_memo12, @od_price1, @od_price2, @od_price3, @od_price4, @od_price5, @od_price6, @od_price7, ";
                text += "\t\t @od_price8, @od_price9, @od_price10, @od_price11, @od_price12, @od_each1, @od_each2, @od_each3, @od_each4, ";
                text += "\t\t @od_each5, @od_each6, @od_each7, @od_each8, @od_each9, @od_each10, @od_each11, @od_each12, @od_amount1, @od_amount2, @od_amount3,";
                text += "\t\t @od_amount4, @od_amount5, @od_amount6, @od_amount7, @od_amount8, @od_amount9, @od_amount10, @od_amount11, @od_amount12, @od_unit1, @od_unit2,";
                text += "\t\t @od_unit3, @od_unit4, @od_unit5, @od_unit6, @od_unit7, @od_unit8, @od_unit9, @od_unit10, @od_unit11, @od_unit12, @od_size1, ";
                text += "\t\t @od_size2, @od_size3, @od_size4, @od_size5, @od_size6, @od_size7, @od_size8, @od_size9, @od_size10, @od_size11, @od_size12, ";
                text += "\t\t @od_stock1, @od_stock2, @od_stock3, @od_stock4, @od_stock5, @od_stock6, @od_stock7, @od_stock8, @od_stock9, @od_stock10, @od_stock11, ";
                text += "\t\t @od_stock12, @cm_name, @cm_owner, @cm_address, @cm_jongmok, @cm_uptae, @cm_tel, @cm_fax, @order_memo, @total_money, @total_vat, ";
                text += "\t\t @total_order, @how_to_order, @order_place, @to_tel, @cp_name, @to_person, @to_date, @order_code, @order_date, @cm_register, @to_fax) ";
                // OleDbCommand binds parameters by position, not by name, so the @names are only
                // labels. The Parameters.Add calls below must follow exactly the order of the
                // placeholders in the VALUES list: twelve memos, prices, eaches, amounts, units,
                // sizes and stocks, then cm_name through to_fax. Reordering either side silently
                // stores values in the wrong columns.
                this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection2);
                if (this.dw_detail.GetItemString(1, "od_memo1").Trim() == "")
                {
                    // Blank text fields are always stored as a single space, never as an empty
                    // string. The same rule applies to every text parameter below, so a stored
                    // field is never empty text.
                    this.oleDbCommand1.Parameters.Add("@od_memo1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo1", this.dw_detail.GetItemString(1, "od_memo1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo2", this.dw_detail.GetItemString(1, "od_memo2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo3", this.dw_detail.GetItemString(1, "od_memo3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo4", this.dw_detail.GetItemString(1, "od_memo4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo5", this.dw_detail.GetItemString(1, "od_memo5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo6", this.dw_detail.GetItemString(1, "od_memo6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo7", this.dw_detail.GetItemString(1, "od_memo7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo8", this.dw_detail.GetItemString(1, "od_memo8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo9", this.dw_detail.GetItemString(1, "od_memo9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo10", this.dw_detail.GetItemString(1, "od_memo10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo11", this.dw_detail.GetItemString(1, "od_memo11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo12", this.dw_detail.GetItemString(1, "od_memo12").Trim());
                }
                // Prices, unit prices, quantities and the two totals are passed as doubles
                // straight from the DataWindow. As numbers, they are not trimmed and get no
                // blank-to-space handling.
                this.oleDbCommand1.Parameters.Add("@od_price1", this.dw_detail.GetItemDouble(1, "od_price1"));
                this.oleDbCommand1.Parameters.Add("@od_price2", this.dw_detail.GetItemDouble(1, "od_price2"));
                this.oleDbCommand1.Parameters.Add("@od_price3", this.dw_detail.GetItemDouble(1, "od_price3"));
                this.oleDbCommand1.Parameters.Add("@od_price4", this.dw_detail.GetItemDouble(1, "od_price4"));
                this.oleDbCommand1.Parameters.Add("@od_price5", this.dw_detail.GetItemDouble(1, "od_price5"));
                this.oleDbCommand1.Parameters.Add("@od_price6", this.dw_detail.GetItemDouble(1, "od_price6"));
                this.oleDbCommand1.Parameters.Add("@od_price7", this.dw_detail.GetItemDouble(1, "od_price7"));
                this.oleDbCommand1.Parameters.Add("@od_price8", this.dw_detail.GetItemDouble(1, "od_price8"));
                this.oleDbCommand1.Parameters.Add("@od_price9", this.dw_detail.GetItemDouble(1, "od_price9"));
                this.oleDbCommand1.Parameters.Add("@od_price10", this.dw_detail.GetItemDouble(1, "od_price10"));
                this.oleDbCommand1.Parameters.Add("@od_price11", this.dw_detail.GetItemDouble(1, "od_price11"));
                this.oleDbCommand1.Parameters.Add("@od_price12", this.dw_detail.GetItemDouble(1, "od_price12"));
                // od_each is each line's unit price. dw_detail_ItemChanged multiplies it by
                // od_amount to produce the line's od_price.
                this.oleDbCommand1.Parameters.Add("@od_each1", this.dw_detail.GetItemDouble(1, "od_each1"));
                this.oleDbCommand1.Parameters.Add("@od_each2", this.dw_detail.GetItemDouble(1, "od_each2"));
                this.oleDbCommand1.Parameters.Add("@od_each3", this.dw_detail.GetItemDouble(1, "od_each3"));
                this.oleDbCommand1.Parameters.Add("@od_each4", this.dw_detail.GetItemDouble(1, "od_each4"));
                this.oleDbCommand1.Parameters.Add("@od_each5", this.dw_detail.GetItemDouble(1, "od_each5"));
                this.oleDbCommand1.Parameters.Add("@od_each6", this.dw_detail.GetItemDouble(1, "od_each6"));
                this.oleDbCommand1.Parameters.Add("@od_each7", this.dw_detail.GetItemDouble(1, "od_each7"));
                this.oleDbCommand1.Parameters.Add("@od_each8", this.dw_detail.GetItemDouble(1, "od_each8"));
                this.oleDbCommand1.Parameters.Add("@od_each9", this.dw_detail.GetItemDouble(1, "od_each9"));
                this.oleDbCommand1.Parameters.Add("@od_each10", this.dw_detail.GetItemDouble(1, "od_each10"));
                this.oleDbCommand1.Parameters.Add("@od_each11", this.dw_detail.GetItemDouble(1, "od_each11"));
                this.oleDbCommand1.Parameters.Add("@od_each12", this.dw_detail.GetItemDouble(1, "od_each12"));
                // od_amount is each line's quantity. Its twelve values come after the twelve unit
                // prices, as in the VALUES list.
                this.oleDbCommand1.Parameters.Add("@od_amount1", this.dw_detail.GetItemDouble(1, "od_amount1"));
                this.oleDbCommand1.Parameters.Add("@od_amount2", this.dw_detail.GetItemDouble(1, "od_amount2"));
                this.oleDbCommand1.Parameters.Add("@od_amount3", this.dw_detail.GetItemDouble(1, "od_amount3"));
                this.oleDbCommand1.Parameters.Add("@od_amount4", this.dw_detail.GetItemDouble(1, "od_amount4"));
                this.oleDbCommand1.Parameters.Add("@od_amount5", this.dw_detail.GetItemDouble(1, "od_amount5"));
                this.oleDbCommand1.Parameters.Add("@od_amount6", this.dw_detail.GetItemDouble(1, "od_amount6"));
                this.oleDbCommand1.Parameters.Add("@od_amount7", this.dw_detail.GetItemDouble(1, "od_amount7"));
                this.oleDbCommand1.Parameters.Add("@od_amount8", this.dw_detail.GetItemDouble(1, "od_amount8"));
                this.oleDbCommand1.Parameters.Add("@od_amount9", this.dw_detail.GetItemDouble(1, "od_amount9"));
                this.oleDbCommand1.Parameters.Add("@od_amount10", this.dw_detail.GetItemDouble(1, "od_amount10"));
                this.oleDbCommand1.Parameters.Add("@od_amount11", this.dw_detail.GetItemDouble(1, "od_amount11"));
                this.oleDbCommand1.Parameters.Add("@od_amount12", this.dw_detail.GetItemDouble(1, "od_amount12"));
                // The twelve units come next, matching the placeholders that follow od_amount12.
                // Each is trimmed, or stored as a single space when blank.
                if (this.dw_detail.GetItemString(1, "od_unit1").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit1", this.dw_detail.GetItemString(1, "od_unit1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit2", this.dw_detail.GetItemString(1, "od_unit2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit3", this.dw_detail.GetItemString(1, "od_unit3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit4", this.dw_detail.GetItemString(1, "od_unit4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit5", this.dw_detail.GetItemString(1, "od_unit5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit6", this.dw_detail.GetItemString(1, "od_unit6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit7", this.dw_detail.GetItemString(1, "od_unit7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit8", this.dw_detail.GetItemString(1, "od_unit8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit9", this.dw_detail.GetItemString(1, "od_unit9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit10", this.dw_detail.GetItemString(1, "od_unit10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit11", this.dw_detail.GetItemString(1, "od_unit11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit12", this.dw_detail.GetItemString(1, "od_unit12").Trim());
                }
                // Sizes follow the units. loadUnitName fills these columns' drop-downs with unit
                // names, and a stock pick writes the register's size into them.
                if (this.dw_detail.GetItemString(1, "od_size1").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size1", this.dw_detail.GetItemString(1, "od_size1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size2", this.dw_detail.GetItemString(1, "od_size2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size3", this.dw_detail.GetItemString(1, "od_size3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size4", this.dw_detail.GetItemString(1, "od_size4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size5", this.dw_detail.GetItemString(1, "od_size5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size6", this.dw_detail.GetItemString(1, "od_size6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size7", this.dw_detail.GetItemString(1, "od_size7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size8", this.dw_detail.GetItemString(1, "od_size8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size9", this.dw_detail.GetItemString(1, "od_size9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size10", this.dw_detail.GetItemString(1, "od_size10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size11", this.dw_detail.GetItemString(1, "od_size11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size12", this.dw_detail.GetItemString(1, "od_size12").Trim());
                }
                // Stock names close the line groups. They are either picked from the loadStockName
                // drop-downs or typed as free text, and both are stored as they appear.
                if (this.dw_detail.GetItemString(1, "od_stock1").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock1", this.dw_detail.GetItemString(1, "od_stock1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock2", this.dw_detail.GetItemString(1, "od_stock2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock3", this.dw_detail.GetItemString(1, "od_stock3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock4", this.dw_detail.GetItemString(1, "od_stock4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock5", this.dw_detail.GetItemString(1, "od_stock5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock6", this.dw_detail.GetItemString(1, "od_stock6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock7", this.dw_detail.GetItemString(1, "od_stock7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock8", this.dw_detail.GetItemString(1, "od_stock8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock9", this.dw_detail.GetItemString(1, "od_stock9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock10", this.dw_detail.GetItemString(1, "od_stock10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock11", this.dw_detail.GetItemString(1, "od_stock11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock12", this.dw_detail.GetItemString(1, "od_stock12").Trim());
                }
                // The order-level fields start here, beginning with the supplier details that
                // loadCompany copied into the new order.
                if (this.dw_detail.GetItemString(1, "cm_name").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_name", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_name", this.dw_detail.GetItemString(1, "cm_name").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_owner").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_owner", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_owner", this.dw_detail.GetItemString(1, "cm_owner").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_address").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_address", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_address", this.dw_detail.GetItemString(1, "cm_address").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_jongmok").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", this.dw_detail.GetItemString(1, "cm_jongmok").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_uptae").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_uptae", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_uptae", this.dw_detail.GetItemString(1, "cm_uptae").Trim());
                }
                // The supplier phone is trimmed and then cut to its first 12 characters. A
                // 14-character number keeps characters 1 to 12 and loses the last two.
                if (this.dw_detail.GetItemString(1, "cm_tel").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_tel", " ");
                }
                else if (this.dw_detail.GetItemString(1, "cm_tel").Trim().Length > 12)
                {
                    this.oleDbCommand1.Parameters.Add("@cm_tel", this.dw_detail.GetItemString(1, "cm_tel").Trim().Substring(0, 12));
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_tel", this.dw_detail.GetItemString(1, "cm_tel").Trim());
                }
                // The supplier fax gets the same 12-character cut as the phone; a value of 12
                // characters or fewer is stored whole.
                if (this.dw_detail.GetItemString(1, "cm_fax").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_fax", " ");
                }
                else if (this.dw_detail.GetItemString(1, "cm_fax").Trim().Length > 12)
                {
                    this.oleDbCommand1.Parameters.Add("@cm_fax", this.dw_detail.GetItemString(1, "cm_fax").Trim().Substring(0, 12));
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_fax", this.dw_detail.GetItemString(1, "cm_fax").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_memo").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_memo", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_memo", this.dw_detail.GetItemString(1, "order_memo").Trim());
                }
                // Supply value and VAT are stored as numbers. total_order below is the formatted
                // text total built by calculTotal, recalculTotal or recalculTax.
                this.oleDbCommand1.Parameters.Add("@total_money", this.dw_detail.GetItemDouble(1, "total_money"));
                this.oleDbCommand1.Parameters.Add("@total_vat", this.dw_detail.GetItemDouble(1, "total_vat"));
                // total_order is display text with separators and the amount in Korean words, so
                // it is passed as text like the other string fields.
                if (this.dw_detail.GetItemString(1, "total_order").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@total_order", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@total_order", this.dw_detail.GetItemString(1, "total_order").Trim());
                }
                if (this.dw_detail.GetItemString(1, "how_to_order").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@how_to_order", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@how_to_order", this.dw_detail.GetItemString(1, "how_to_order").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_place").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_place", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_place", this.dw_detail.GetItemString(1, "order_place").Trim());
                }
                // The recipient phone and fax are only trimmed. Unlike the supplier numbers, they
                // are not cut to 12 characters.
                if (this.dw_detail.GetItemString(1, "to_tel").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_tel", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_tel", this.dw_detail.GetItemString(1, "to_tel").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cp_name").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cp_name", this.dw_detail.GetItemString(1, "cp_name").Trim());
                }
                if (this.dw_detail.GetItemString(1, "to_person").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_person", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_person", this.dw_detail.GetItemString(1, "to_person").Trim());
                }
                // to_date has already passed the eight-character checks, so its trimmed value
                // cannot be blank here, and the single-space branch is never taken.
                if (this.dw_detail.GetItemString(1, "to_date").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_date", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_date", this.dw_detail.GetItemString(1, "to_date").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_code").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_code", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_code", this.dw_detail.GetItemString(1, "order_code").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_date").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_date", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_date", this.dw_detail.GetItemString(1, "order_date").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_register").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_register", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_register", this.dw_detail.GetItemString(1, "cm_register").Trim());
                }
                if (this.dw_detail.GetItemString(1, "to_fax").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_fax", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_fax", this.dw_detail.GetItemString(1, "to_fax").Trim());
                }
                try
                {
                    // Only the execution is inside try. Building the parameters above runs
                    // unguarded before it.
                    this.oleDbCommand1.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    // On failure the provider's message is shown, the command and connection are
                    // released, and the method returns before the reload. The order stays on
                    // screen still marked "I".
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection2.Close();
                    return;
                }
                this.oleDbCommand1.Dispose();
                // After reload the list has one more row, and that count selects the last row
                // position.
                li_selectRow = this.dw_list.RowCount + 1;
            }
            else
            {
                // The update sets every stored column from the detail row, whether or not the user
                // edited it.
                text = " update ";
                text += "\t\torderOutputTable ";
                text += " set ";
                text += "\t\tod_memo1 = @od_memo1, ";
                text += "\t\tod_memo2 = @od_memo2, ";
                text += "\t\tod_memo3 = @od_memo3, ";
                text += "\t\tod_memo4 = @od_memo4, ";
                text += "\t\tod_memo5 = @od_memo5, ";
                text += "\t\tod_memo6 = @od_memo6, ";
                text += "\t\tod_memo7 = @od_memo7, ";
                text += "\t\tod_memo8 = @od_memo8, ";
                text += "\t\tod_memo9 = @od_memo9, ";
                text += "\t\tod_memo10 = @od_memo10, ";
                text += "\t\tod_memo11 = @od_memo11, ";
                text += "\t\tod_memo12 = @od_memo12, ";
                text += "\t\tod_price1 = @od_price1, ";
                text += "\t\tod_price2 = @od_price2, ";
                text += "\t\tod_price3 = @od_price3, ";
                text += "\t\tod_price4 = @od_price4, ";
                text += "\t\tod_price5 = @od_price5, ";
                text += "\t\tod_price6 = @od_price6, ";
                text += "\t\tod_price7 = @od_price7, ";
                text += "\t\tod_price8 = @od_price8, ";
                text += "\t\tod_price9 = @od_price9, ";
                text += "\t\tod_price10 = @od_price10, ";
                text += "\t\tod_price11 = @od_price11, ";
                text += "\t\tod_price12 = @od_price12, ";
                text += "\t\tod_each1 = @od_each1, ";
                text += "\t\tod_each2 = @od_each2, ";
                text += "\t\tod_each3 = @od_each3, ";
                text += "\t\tod_each4 = @od_each4, ";
                text += "\t\tod_each5 = @od_each5, ";
                text += "\t\tod_each6 = @od_each6, ";
                text += "\t\tod_each7 = @od_each7, ";
                text += "\t\tod_each8 = @od_each8, ";
                text += "\t\tod_each9 = @od_each9, ";
                text += "\t\tod_each10 = @od_each10, ";
                text += "\t\tod_each11 = @od_each11, ";
                text += "\t\tod_each12 = @od_each12, ";
                text += "\t\tod_amount1 = @od_amount1, ";
                text += "\t\tod_amount2 = @od_amount2, ";
                text += "\t\tod_amount3 = @od_amount3,";
                text += "\t\tod_amount4 = @od_amount4, ";
                text += "\t\tod_amount5 = @od_amount5, ";
                text += "\t\tod_amount6 = @od_amount6, ";
                text += "\t\tod_amount7 = @od_amount7, ";
                text += "\t\tod_amount8 = @od_amount8, ";
                text += "\t\tod_amount9 = @od_amount9, ";
                text += "\t\tod_amount10 = @od_amount10, ";
                text += "\t\tod_amount11 = @od_amount11, ";
                text += "\t\tod_amount12 = @od_amount12, ";
                text += "\t\tod_unit1 = @od_unit1, ";
                text += "\t\tod_unit2 = @od_unit2,";
                text += "\t\tod_unit3 = @od_unit3, ";
                text += "\t\tod_unit4 = @od_unit4, ";
                text += "\t\tod_unit5 = @od_unit5, ";
                text += "\t\tod_unit6 = @od_unit6, ";
                text += "\t\tod_unit7 = @od_unit7, ";
                text += "\t\tod_unit8 = @od_unit8, ";
                text += "\t\tod_unit9 = @od_unit9, ";
                text += "\t\tod_unit10 = @od_unit10, ";
                text += "\t\tod_unit11 = @od_unit11, ";
                text += "\t\tod_unit12 = @od_unit12, ";
                text += "\t\tod_size1 = @od_size1, ";
                text += "\t\tod_size2 = @od_size2, ";
                text += "\t\tod_size3 = @od_size3, ";
                text += "\t\tod_size4 = @od_size4, ";
                text += "\t\tod_size5 = @od_size5, ";
                text += "\t\tod_size6 = @od_size6, ";
                text += "\t\tod_size7 = @od_size7, ";
                text += "\t\tod_size8 = @od_size8, ";
                text += "\t\tod_size9 = @od_size9, ";
                text += "\t\tod_size10 = @od_size10, ";
                text += "\t\tod_size11 = @od_size11, ";
                text += "\t\tod_size12 = @od_size12, ";
                text += "\t\tod_stock1 = @od_stock1, ";
                text += "\t\tod_stock2 = @od_stock2, ";
                text += "\t\tod_stock3 = @od_stock3, ";
                text += "\t\tod_stock4 = @od_stock4, ";
                text += "\t\tod_stock5 = @od_stock5, ";
                text += "\t\tod_stock6 = @od_stock6, ";
                text += "\t\tod_stock7 = @od_stock7, ";
                text += "\t\tod_stock8 = @od_stock8, ";
                text += "\t\tod_stock9 = @od_stock9, ";
                text += "\t\tod_stock10 = @od_stock10, ";
                text += "\t\tod_stock11 = @od_stock11, ";
                text += "\t\tod_stock12 = @od_stock12, ";
                text += "\t\tcm_name = @cm_name, ";
                text += "\t\tcm_owner = @cm_owner, ";
                text += "\t\tcm_address = @cm_address, ";
                text += "\t\tcm_jongmok = @cm_jongmok, ";
                text += "\t\tcm_uptae = @cm_uptae, ";
                text += "\t\tcm_tel = @cm_tel, ";
                text += "\t\tcm_fax = @cm_fax, ";
                text += "\t\torder_memo = @order_memo, ";
                text += "\t\ttotal_money = @total_money, ";
                text += "\t\ttotal_vat = @total_vat, ";
                text += "\t\ttotal_order = @total_order, ";
                text += "\t\thow_to_order = @how_to_order, ";
                text += "\t\torder_place = @order_place, ";
                text += "\t\tto_tel = @to_tel, ";
                text += "\t\tcp_name = @cp_name, ";
                text += "\t\tto_person = @to_person, ";
                text += "\t\tto_date = @to_date, ";
                text += "\t\torder_code = @order_code, ";
                text += "\t\torder_date = @order_date, ";
                text += "\t\tcm_register = @cm_register, ";
                text += "\t\tto_fax = @to_fax";
                text += "\twhere ";
                text += "\t\torder_no = @order_no ";
                // The same positional binding applies here. Parameters are added in the order of
                // the SET clauses, and @order_no for the WHERE clause must stay last. Any new SET
                // column must be inserted at the matching place in both the text and the Add
                // sequence.
                this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection2);
                // Parameter building repeats the insert branch field for field, because the SET
                // clauses list the columns in the same order as the insert's VALUES.
                if (this.dw_detail.GetItemString(1, "od_memo1").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo1", this.dw_detail.GetItemString(1, "od_memo1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo2", this.dw_detail.GetItemString(1, "od_memo2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo3", this.dw_detail.GetItemString(1, "od_memo3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo4", this.dw_detail.GetItemString(1, "od_memo4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo5", this.dw_detail.GetItemString(1, "od_memo5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo6", this.dw_detail.GetItemString(1, "od_memo6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo7", this.dw_detail.GetItemString(1, "od_memo7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo8", this.dw_detail.GetItemString(1, "od_memo8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo9", this.dw_detail.GetItemString(1, "od_memo9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo10", this.dw_detail.GetItemString(1, "od_memo10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo11", this.dw_detail.GetItemString(1, "od_memo11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_memo12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_memo12", this.dw_detail.GetItemString(1, "od_memo12").Trim());
                }
                this.oleDbCommand1.Parameters.Add("@od_price1", this.dw_detail.GetItemDouble(1, "od_price1"));
                this.oleDbCommand1.Parameters.Add("@od_price2", this.dw_detail.GetItemDouble(1, "od_price2"));
                this.oleDbCommand1.Parameters.Add("@od_price3", this.dw_detail.GetItemDouble(1, "od_price3"));
                this.oleDbCommand1.Parameters.Add("@od_price4", this.dw_detail.GetItemDouble(1, "od_price4"));
                this.oleDbCommand1.Parameters.Add("@od_price5", this.dw_detail.GetItemDouble(1, "od_price5"));
                this.oleDbCommand1.Parameters.Add("@od_price6", this.dw_detail.GetItemDouble(1, "od_price6"));
                this.oleDbCommand1.Parameters.Add("@od_price7", this.dw_detail.GetItemDouble(1, "od_price7"));
                this.oleDbCommand1.Parameters.Add("@od_price8", this.dw_detail.GetItemDouble(1, "od_price8"));
                this.oleDbCommand1.Parameters.Add("@od_price9", this.dw_detail.GetItemDouble(1, "od_price9"));
                this.oleDbCommand1.Parameters.Add("@od_price10", this.dw_detail.GetItemDouble(1, "od_price10"));
                this.oleDbCommand1.Parameters.Add("@od_price11", this.dw_detail.GetItemDouble(1, "od_price11"));
                this.oleDbCommand1.Parameters.Add("@od_price12", this.dw_detail.GetItemDouble(1, "od_price12"));
                this.oleDbCommand1.Parameters.Add("@od_each1", this.dw_detail.GetItemDouble(1, "od_each1"));
                this.oleDbCommand1.Parameters.Add("@od_each2", this.dw_detail.GetItemDouble(1, "od_each2"));
                this.oleDbCommand1.Parameters.Add("@od_each3", this.dw_detail.GetItemDouble(1, "od_each3"));
                this.oleDbCommand1.Parameters.Add("@od_each4", this.dw_detail.GetItemDouble(1, "od_each4"));
                this.oleDbCommand1.Parameters.Add("@od_each5", this.dw_detail.GetItemDouble(1, "od_each5"));
                this.oleDbCommand1.Parameters.Add("@od_each6", this.dw_detail.GetItemDouble(1, "od_each6"));
                this.oleDbCommand1.Parameters.Add("@od_each7", this.dw_detail.GetItemDouble(1, "od_each7"));
                this.oleDbCommand1.Parameters.Add("@od_each8", this.dw_detail.GetItemDouble(1, "od_each8"));
                this.oleDbCommand1.Parameters.Add("@od_each9", this.dw_detail.GetItemDouble(1, "od_each9"));
                this.oleDbCommand1.Parameters.Add("@od_each10", this.dw_detail.GetItemDouble(1, "od_each10"));
                this.oleDbCommand1.Parameters.Add("@od_each11", this.dw_detail.GetItemDouble(1, "od_each11"));
                this.oleDbCommand1.Parameters.Add("@od_each12", this.dw_detail.GetItemDouble(1, "od_each12"));
                this.oleDbCommand1.Parameters.Add("@od_amount1", this.dw_detail.GetItemDouble(1, "od_amount1"));
                this.oleDbCommand1.Parameters.Add("@od_amount2", this.dw_detail.GetItemDouble(1, "od_amount2"));
                this.oleDbCommand1.Parameters.Add("@od_amount3", this.dw_detail.GetItemDouble(1, "od_amount3"));
                this.oleDbCommand1.Parameters.Add("@od_amount4", this.dw_detail.GetItemDouble(1, "od_amount4"));
                this.oleDbCommand1.Parameters.Add("@od_amount5", this.dw_detail.GetItemDouble(1, "od_amount5"));
                this.oleDbCommand1.Parameters.Add("@od_amount6", this.dw_detail.GetItemDouble(1, "od_amount6"));
                this.oleDbCommand1.Parameters.Add("@od_amount7", this.dw_detail.GetItemDouble(1, "od_amount7"));
                this.oleDbCommand1.Parameters.Add("@od_amount8", this.dw_detail.GetItemDouble(1, "od_amount8"));
                this.oleDbCommand1.Parameters.Add("@od_amount9", this.dw_detail.GetItemDouble(1, "od_amount9"));
                this.oleDbCommand1.Parameters.Add("@od_amount10", this.dw_detail.GetItemDouble(1, "od_amount10"));
                this.oleDbCommand1.Parameters.Add("@od_amount11", this.dw_detail.GetItemDouble(1, "od_amount11"));
                this.oleDbCommand1.Parameters.Add("@od_amount12", this.dw_detail.GetItemDouble(1, "od_amount12"));
                if (this.dw_detail.GetItemString(1, "od_unit1").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit1", this.dw_detail.GetItemString(1, "od_unit1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit2", this.dw_detail.GetItemString(1, "od_unit2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit3", this.dw_detail.GetItemString(1, "od_unit3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit4", this.dw_detail.GetItemString(1, "od_unit4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit5", this.dw_detail.GetItemString(1, "od_unit5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit6", this.dw_detail.GetItemString(1, "od_unit6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit7", this.dw_detail.GetItemString(1, "od_unit7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit8", this.dw_detail.GetItemString(1, "od_unit8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit9", this.dw_detail.GetItemString(1, "od_unit9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit10", this.dw_detail.GetItemString(1, "od_unit10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit11", this.dw_detail.GetItemString(1, "od_unit11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_unit12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_unit12", this.dw_detail.GetItemString(1, "od_unit12").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size1").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size1", this.dw_detail.GetItemString(1, "od_size1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size2", this.dw_detail.GetItemString(1, "od_size2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size3", this.dw_detail.GetItemString(1, "od_size3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size4", this.dw_detail.GetItemString(1, "od_size4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size5", this.dw_detail.GetItemString(1, "od_size5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size6", this.dw_detail.GetItemString(1, "od_size6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size7", this.dw_detail.GetItemString(1, "od_size7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size8", this.dw_detail.GetItemString(1, "od_size8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size9", this.dw_detail.GetItemString(1, "od_size9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size10", this.dw_detail.GetItemString(1, "od_size10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size11", this.dw_detail.GetItemString(1, "od_size11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_size12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_size12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_size12", this.dw_detail.GetItemString(1, "od_size12").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock1").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock1", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock1", this.dw_detail.GetItemString(1, "od_stock1").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock2").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock2", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock2", this.dw_detail.GetItemString(1, "od_stock2").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock3").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock3", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock3", this.dw_detail.GetItemString(1, "od_stock3").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock4").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock4", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock4", this.dw_detail.GetItemString(1, "od_stock4").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock5").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock5", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock5", this.dw_detail.GetItemString(1, "od_stock5").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock6").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock6", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock6", this.dw_detail.GetItemString(1, "od_stock6").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock7").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock7", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock7", this.dw_detail.GetItemString(1, "od_stock7").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock8").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock8", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock8", this.dw_detail.GetItemString(1, "od_stock8").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock9").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock9", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock9", this.dw_detail.GetItemString(1, "od_stock9").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock10").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock10", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock10", this.dw_detail.GetItemString(1, "od_stock10").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock11").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock11", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock11", this.dw_detail.GetItemString(1, "od_stock11").Trim());
                }
                if (this.dw_detail.GetItemString(1, "od_stock12").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock12", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@od_stock12", this.dw_detail.GetItemString(1, "od_stock12").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_name").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_name", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_name", this.dw_detail.GetItemString(1, "cm_name").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_owner").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_owner", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_owner", this.dw_detail.GetItemString(1, "cm_owner").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_address").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_address", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_address", this.dw_detail.GetItemString(1, "cm_address").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_jongmok").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", this.dw_detail.GetItemString(1, "cm_jongmok").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_uptae").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_uptae", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_uptae", this.dw_detail.GetItemString(1, "cm_uptae").Trim());
                }
                // The same 12-character cut applies to the supplier phone and fax on update, so an
                // edited number longer than 12 is shortened here too.
                if (this.dw_detail.GetItemString(1, "cm_tel").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_tel", " ");
                }
                else if (this.dw_detail.GetItemString(1, "cm_tel").Trim().Length > 12)
                {
                    this.oleDbCommand1.Parameters.Add("@cm_tel", this.dw_detail.GetItemString(1, "cm_tel").Trim().Substring(0, 12));
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_tel", this.dw_detail.GetItemString(1, "cm_tel").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_fax").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_fax", " ");
                }
                else if (this.dw_detail.GetItemString(1, "cm_fax").Trim().Length > 12)
                {
                    this.oleDbCommand1.Parameters.Add("@cm_fax", this.dw_detail.GetItemString(1, "cm_fax").Trim().Substring(0, 12));
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_fax", this.dw_detail.GetItemString(1, "cm_fax").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_memo").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_memo", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_memo", this.dw_detail.GetItemString(1, "order_memo").Trim());
                }
                this.oleDbCommand1.Parameters.Add("@total_money", this.dw_detail.GetItemDouble(1, "total_money"));
                this.oleDbCommand1.Parameters.Add("@total_vat", this.dw_detail.GetItemDouble(1, "total_vat"));
                if (this.dw_detail.GetItemString(1, "total_order").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@total_order", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@total_order", this.dw_detail.GetItemString(1, "total_order").Trim());
                }
                if (this.dw_detail.GetItemString(1, "how_to_order").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@how_to_order", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@how_to_order", this.dw_detail.GetItemString(1, "how_to_order").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_place").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_place", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_place", this.dw_detail.GetItemString(1, "order_place").Trim());
                }
                if (this.dw_detail.GetItemString(1, "to_tel").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_tel", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_tel", this.dw_detail.GetItemString(1, "to_tel").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cp_name").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cp_name", this.dw_detail.GetItemString(1, "cp_name").Trim());
                }
                if (this.dw_detail.GetItemString(1, "to_person").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_person", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_person", this.dw_detail.GetItemString(1, "to_person").Trim());
                }
                if (this.dw_detail.GetItemString(1, "to_date").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_date", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_date", this.dw_detail.GetItemString(1, "to_date").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_code").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_code", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_code", this.dw_detail.GetItemString(1, "order_code").Trim());
                }
                if (this.dw_detail.GetItemString(1, "order_date").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@order_date", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@order_date", this.dw_detail.GetItemString(1, "order_date").Trim());
                }
                if (this.dw_detail.GetItemString(1, "cm_register").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@cm_register", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@cm_register", this.dw_detail.GetItemString(1, "cm_register").Trim());
                }
                if (this.dw_detail.GetItemString(1, "to_fax").Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@to_fax", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@to_fax", this.dw_detail.GetItemString(1, "to_fax").Trim());
                }
                // Added last because the WHERE placeholder is the final one in the statement text.
                // The key comes from the list's current row, so dw_list.CurrentRow must still be
                // the row whose details are in dw_detail.
                this.oleDbCommand1.Parameters.Add("@order_no", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "order_no"));
                try
                {
                    // Only the execution is guarded. Its return value, the number of rows changed,
                    // is not used.
                    this.oleDbCommand1.ExecuteNonQuery();
                }
                catch (System.Exception ex2)
                {
                    System.Windows.Forms.MessageBox.Show(ex2.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection2.Close();
                    return;
                }
                // li_selectRow is taken before the reload, while CurrentRow still points at the
                // edited order's list position.
                this.oleDbCommand1.Dispose();
                // An edited order keeps its key, so the same list position is selected again after
                // reload.
                li_selectRow = this.dw_list.CurrentRow;
            }
            // The connection is closed here once for both successful branches; each failure path
            // closed it already.
            this.oleDbConnection2.Close();
            System.Windows.Forms.MessageBox.Show("저장하였습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            // The highlight is cleared first, because readData draws selection only on the row it
            // chooses.
            this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
            // readData reloads the list with the saved order's position and loads its details back
            // from the table, so the detail now shows the stored version.
            this.readData(li_selectRow);
            // These undo the hiding done when a new order was started.
            this.dw_list.Visible = true;
            this.panel2.Visible = true;
        }

        /// <summary>
        /// readData reloads dw_list with orders whose order_date lies within the picker range and
        /// whose chosen column contains the search text. It then selects row ai_row and loads its
        /// details. Pass 0 to select the last row.
        /// </summary>
        private void readData(int ai_row)
        {
            // text gathers the select statement. The two date bounds are built first from the
            // pickers.
            string text = "";
            // li_row ends as the last appended row unless ai_row overrides it below.
            int li_row = 0;
            string text2;
            // Month and day are zero-padded so that the bounds keep the same eight-character
            // yyyyMMdd shape as the stored order_date.
            if (this.dateTimePickerFrom.Value.Month < 10)
            {
                // For a From value in month 3, the bound starts as the year followed by "03".
                // Months 10 to 12 are appended as they are.
                text2 = this.dateTimePickerFrom.Value.Year.ToString() + "0" + this.dateTimePickerFrom.Value.Month.ToString();
            }
            else
            {
                text2 = this.dateTimePickerFrom.Value.Year.ToString() + this.dateTimePickerFrom.Value.Month.ToString();
            }
            // The day is padded the same way, so day 7 adds "07" and a month-3 bound ends in
            // "0307".
            if (this.dateTimePickerFrom.Value.Day < 10)
            {
                text2 = text2 + "0" + this.dateTimePickerFrom.Value.Day.ToString();
            }
            else
            {
                text2 += this.dateTimePickerFrom.Value.Day.ToString();
            }
            string text3;
            // The upper bound is built the same way from dateTimePickerTo.
            if (this.dateTimePickerTo.Value.Month < 10)
            {
                text3 = this.dateTimePickerTo.Value.Year.ToString() + "0" + this.dateTimePickerTo.Value.Month.ToString();
            }
            else
            {
                text3 = this.dateTimePickerTo.Value.Year.ToString() + this.dateTimePickerTo.Value.Month.ToString();
            }
            if (this.dateTimePickerTo.Value.Day < 10)
            {
                text3 = text3 + "0" + this.dateTimePickerTo.Value.Day.ToString();
            }
            else
            {
                text3 += this.dateTimePickerTo.Value.Day.ToString();
            }
            // ib_retrieve stops row-focus and item events from loading details while the list is
            // being emptied and refilled.
            this.ib_retrieve = true;
            // Redraw is off while the list is emptied and refilled. SetRedrawOn at the end shows
            // the final rows in one repaint.
            this.dw_list.SetRedrawOff();
            // Reset empties the list before reading, so rows from an earlier filter never mix with
            // the new ones.
            this.dw_list.Reset();
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }
            text = " select ";
            // Only the seven columns the list needs are read. readDetail fetches the full order
            // separately by order_no.
            text += "\t\torder_no, to_date, order_date, cp_name, total_money, total_vat, order_memo";
            text += " from ";
            text += "\t\torderOutputTable ";
            text += "\twhere ";
            // The combo box is a fixed drop-down list whose four items correspond in order to
            // these four columns. Changing the item order changes which column is searched.
            if (this.comboBoxSearch.SelectedIndex == 0)
            {
                text += "\t\torder_date like @dataValue";
            }
            else if (this.comboBoxSearch.SelectedIndex == 1)
            {
                text += "\t\tto_date like @dataValue";
            }
            else if (this.comboBoxSearch.SelectedIndex == 2)
            {
                text += "\t\tcp_name like @dataValue";
            }
            else if (this.comboBoxSearch.SelectedIndex == 3)
            {
                text += "\t\torder_memo like @dataValue";
            }
            // Both bounds are eight-character yyyyMMdd strings, so text comparison follows date
            // order. BETWEEN includes both ends.
            text = text + "\t\tand order_date between '" + text2 + "' and '" + text3 + "' ";
            text += "\torder by  order_date asc, to_date asc ";
            this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection2);
            // The Jet OLE DB provider uses % as its wildcard, so the text matches anywhere in the
            // chosen column. An empty search box gives "%%", which matches every non-null value.
            this.oleDbCommand1.Parameters.Add("@dataValue", "%" + this.textBoxSearch.Text + "%");
            try
            {
                // ExecuteReader runs inside the try, so a query failure before any row arrives
                // shows its message and leaves the list empty.
                System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    // InsertRow(0) appends after the last row, so rows arrive in query order:
                    // order_date then to_date ascending. sortList reorders them afterwards. li_row
                    // ends as the position of the last row read.
                    li_row = this.dw_list.InsertRow(0);
                    // order_no is read as a 32-bit integer and kept as a double, matching the
                    // GetItemDouble reads that later use it as the key.
                    this.dw_list.SetItemDouble(li_row, "order_no", oleDbDataReader.GetInt32(0));
                    this.dw_list.SetItemString(li_row, "to_date", oleDbDataReader.GetString(1));
                    this.dw_list.SetItemString(li_row, "order_date", oleDbDataReader.GetString(2));
                    this.dw_list.SetItemString(li_row, "cp_name", oleDbDataReader.GetString(3));
                    // The list shows one amount per order: supply value plus VAT from the stored
                    // columns.
                    this.dw_list.SetItemDouble(li_row, "total_order", oleDbDataReader.GetInt32(4) + oleDbDataReader.GetInt32(5));
                    this.dw_list.SetItemString(li_row, "order_memo", oleDbDataReader.GetString(6));
                }
                oleDbDataReader.Close();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // The command is disposed and the connection closed whether or not the read failed.
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();
            // ib_retrieve is cleared here so that the readDetail call below is not skipped by its
            // own flag check.
            this.ib_retrieve = false;
            // A caller row above zero wins. Otherwise the last appended position is selected. A
            // row number beyond the reloaded count falls back to row 1.
            if (ai_row > 0)
            {
                // buttonSave_Click passes its chosen position here. Callers that pass 0 keep the
                // last appended row.
                li_row = ai_row;
            }
            // With no rows nothing is selected and dw_detail is left as it was. Callers that need
            // it empty reset it before calling.
            if (this.dw_list.RowCount > 0)
            {
                // Sorting must happen before SetRow, because the row number refers to a position
                // in the sorted list.
                this.sortList();
                // For example, a save after an insert with three rows listed passes 4. If the
                // reload returns four rows, row 4 is selected; if the filter drops the new order
                // and returns three, row 1 is selected.
                if (li_row > this.dw_list.RowCount)
                {
                    li_row = 1;
                }
                // SetRow makes the row current, so CurrentRow, which readDetail and the save and
                // delete code read, is that row.
                this.dw_list.SetRow(li_row);
                // SelectRow only draws the highlight. It is separate from the current row.
                this.dw_list.SelectRow(li_row, true);
                // Called directly so that dw_detail matches the selected list row even when SetRow
                // does not move focus.
                this.readDetail();
            }
            this.ib_retrieve = false;
            // Drawing is switched back on and the list repainted once with its final, sorted rows.
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            // Hiding the notice here means any reload, including the one after a save, ends the
            // new-order notice.
            this.groupBoxNotice.Visible = false;
        }

        /// <summary>
        /// Applies the is_sort column and is_sortType direction to dw_list. readData calls it after
        /// each refill, and a header double-click calls it after changing the column or direction.
        /// </summary>
        private void sortList()
        {
            // Skipped during setup, so the list keeps query order until loading is finished.
            if (this.ib_load)
            {
                return;
            }
            // An empty list is left unsorted, since there are no rows to order.
            if (this.dw_list.RowCount > 0)
            {
                // DataWindow sort syntax is the column name, a space, then "a" or "d". For
                // example: "order_date d".
                this.dw_list.SetSort(this.is_sort + " " + this.is_sortType);
                this.dw_list.Sort();
            }
        }

        /// <summary>
        /// readDetail replaces dw_detail with the stored order whose key is in the list's current
        /// row.
        /// </summary>
        private void readDetail()
        {
            // Skipped while readData is refilling the list. readData calls this itself once a row
            // is chosen.
            if (this.ib_retrieve)
            {
                return;
            }
            // text gathers a select of all 105 stored order columns for a single order_no.
            string text = "";
            // Redraw is off while the row is rebuilt field by field, and it is restored at the
            // end.
            this.dw_detail.SetRedrawOff();
            this.dw_detail.Reset();
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }
            text = " select ";
            text += "\t\tod_memo1, od_memo2, od_memo3, od_memo4, od_memo5, od_memo6, od_memo7, od_memo8, od_memo9, od_memo10, ";
            text += "\t\tod_memo11, od_memo12, od_price1, od_price2, od_price3, od_price4, od_price5, od_price6, od_price7, ";
            text += "\t\tod_price8, od_price9, od_price10, od_price11, od_price12, od_each1, od_each2, od_each3, od_each4, ";
            text += "\t\tod_each5, od_each6, od_each7, od_each8, od_each9, od_each10, od_each11, od_each12, od_amount1, od_amount2, od_amount3,";
            text += "\t\tod_amount4, od_amount5, od_amount6, od_amount7, od_amount8, od_amount9, od_amount10, od_amount11, od_amount12, od_unit1, od_unit2,";
            text += "\t\tod_unit3, od_unit4, od_unit5, od_unit6, od_unit7, od_unit8, od_unit9, od_unit10, od_unit11, od_unit12, od_size1, ";
            text += "\t\tod_size2, od_size3, od_size4, od_size5, od_size6, od_size7, od_size8, od_size9, od_size10, od_size11, od_size12, ";
            text += "\t\tod_stock1, od_stock2, od_stock3, od_stock4, od_stock5, od_stock6, od_stock7, od_stock8, od_stock9, od_stock10, od_stock11, ";
            text += "\t\tod_stock12, cm_name, cm_owner, cm_address, cm_jongmok, cm_uptae, cm_tel, cm_fax, order_memo, total_money, total_vat, ";
            text += "\t\ttotal_order, how_to_order, order_place, to_tel, cp_name, to_person, to_date, order_code, order_date, cm_register, to_fax ";
            text += " from ";
            text += "\t\torderOutputTable ";
            text += "\twhere ";
            // The key is the current list row's order_no, written into the statement as a number.
            text = text + "\t\torder_no = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "order_no").ToString();
            this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection2);
            // The GetString/GetInt32 ordinals below, 0 through 104, are positions in the SELECT
            // list above. Adding, removing or moving a column in the query shifts every later
            // ordinal.
            System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
            // The detail is reset a second time just before the blank row goes in, so it holds
            // exactly one row while the fields are copied.
            this.dw_detail.Reset();
            this.dw_detail.InsertRow(1);
            while (oleDbDataReader.Read())
            {
                // A blank row has already been inserted. If no record matches order_no, the loop
                // never runs and the detail shows an empty form rather than an error. If several
                // records match, the last one read wins.
                this.dw_detail.SetItemString(1, "od_memo1", oleDbDataReader.GetString(0));
                this.dw_detail.SetItemString(1, "od_memo2", oleDbDataReader.GetString(1));
                this.dw_detail.SetItemString(1, "od_memo3", oleDbDataReader.GetString(2));
                this.dw_detail.SetItemString(1, "od_memo4", oleDbDataReader.GetString(3));
                this.dw_detail.SetItemString(1, "od_memo5", oleDbDataReader.GetString(4));
                this.dw_detail.SetItemString(1, "od_memo6", oleDbDataReader.GetString(5));
                this.dw_detail.SetItemString(1, "od_memo7", oleDbDataReader.GetString(6));
                this.dw_detail.SetItemString(1, "od_memo8", oleDbDataReader.GetString(7));
                this.dw_detail.SetItemString(1, "od_memo9", oleDbDataReader.GetString(8));
                this.dw_detail.SetItemString(1, "od_memo10", oleDbDataReader.GetString(9));
                this.dw_detail.SetItemString(1, "od_memo11", oleDbDataReader.GetString(10));
                this.dw_detail.SetItemString(1, "od_memo12", oleDbDataReader.GetString(11));
                // Numeric columns are read as 32-bit integers and stored as doubles in the
                // DataWindow.
                this.dw_detail.SetItemDouble(1, "od_price1", oleDbDataReader.GetInt32(12));
                this.dw_detail.SetItemDouble(1, "od_price2", oleDbDataReader.GetInt32(13));
                this.dw_detail.SetItemDouble(1, "od_price3", oleDbDataReader.GetInt32(14));
                this.dw_detail.SetItemDouble(1, "od_price4", oleDbDataReader.GetInt32(15));
                this.dw_detail.SetItemDouble(1, "od_price5", oleDbDataReader.GetInt32(16));
                this.dw_detail.SetItemDouble(1, "od_price6", oleDbDataReader.GetInt32(17));
                this.dw_detail.SetItemDouble(1, "od_price7", oleDbDataReader.GetInt32(18));
                this.dw_detail.SetItemDouble(1, "od_price8", oleDbDataReader.GetInt32(19));
                this.dw_detail.SetItemDouble(1, "od_price9", oleDbDataReader.GetInt32(20));
                this.dw_detail.SetItemDouble(1, "od_price10", oleDbDataReader.GetInt32(21));
                this.dw_detail.SetItemDouble(1, "od_price11", oleDbDataReader.GetInt32(22));
                this.dw_detail.SetItemDouble(1, "od_price12", oleDbDataReader.GetInt32(23));
                this.dw_detail.SetItemDouble(1, "od_each1", oleDbDataReader.GetInt32(24));
                this.dw_detail.SetItemDouble(1, "od_each2", oleDbDataReader.GetInt32(25));
                this.dw_detail.SetItemDouble(1, "od_each3", oleDbDataReader.GetInt32(26));
                this.dw_detail.SetItemDouble(1, "od_each4", oleDbDataReader.GetInt32(27));
                this.dw_detail.SetItemDouble(1, "od_each5", oleDbDataReader.GetInt32(28));
                this.dw_detail.SetItemDouble(1, "od_each6", oleDbDataReader.GetInt32(29));
                this.dw_detail.SetItemDouble(1, "od_each7", oleDbDataReader.GetInt32(30));
                this.dw_detail.SetItemDouble(1, "od_each8", oleDbDataReader.GetInt32(31));
                this.dw_detail.SetItemDouble(1, "od_each9", oleDbDataReader.GetInt32(32));
                this.dw_detail.SetItemDouble(1, "od_each10", oleDbDataReader.GetInt32(33));
                this.dw_detail.SetItemDouble(1, "od_each11", oleDbDataReader.GetInt32(34));
                this.dw_detail.SetItemDouble(1, "od_each12", oleDbDataReader.GetInt32(35));
                this.dw_detail.SetItemDouble(1, "od_amount1", oleDbDataReader.GetInt32(36));
                this.dw_detail.SetItemDouble(1, "od_amount2", oleDbDataReader.GetInt32(37));
                this.dw_detail.SetItemDouble(1, "od_amount3", oleDbDataReader.GetInt32(38));
                this.dw_detail.SetItemDouble(1, "od_amount4", oleDbDataReader.GetInt32(39));
                this.dw_detail.SetItemDouble(1, "od_amount5", oleDbDataReader.GetInt32(40));
                this.dw_detail.SetItemDouble(1, "od_amount6", oleDbDataReader.GetInt32(41));
                this.dw_detail.SetItemDouble(1, "od_amount7", oleDbDataReader.GetInt32(42));
                this.dw_detail.SetItemDouble(1, "od_amount8", oleDbDataReader.GetInt32(43));
                this.dw_detail.SetItemDouble(1, "od_amount9", oleDbDataReader.GetInt32(44));
                this.dw_detail.SetItemDouble(1, "od_amount10", oleDbDataReader.GetInt32(45));
                this.dw_detail.SetItemDouble(1, "od_amount11", oleDbDataReader.GetInt32(46));
                this.dw_detail.SetItemDouble(1, "od_amount12", oleDbDataReader.GetInt32(47));
                this.dw_detail.SetItemString(1, "od_unit1", oleDbDataReader.GetString(48));
                this.dw_detail.SetItemString(1, "od_unit2", oleDbDataReader.GetString(49));
                this.dw_detail.SetItemString(1, "od_unit3", oleDbDataReader.GetString(50));
                this.dw_detail.SetItemString(1, "od_unit4", oleDbDataReader.GetString(51));
                this.dw_detail.SetItemString(1, "od_unit5", oleDbDataReader.GetString(52));
                this.dw_detail.SetItemString(1, "od_unit6", oleDbDataReader.GetString(53));
                this.dw_detail.SetItemString(1, "od_unit7", oleDbDataReader.GetString(54));
                this.dw_detail.SetItemString(1, "od_unit8", oleDbDataReader.GetString(55));
                this.dw_detail.SetItemString(1, "od_unit9", oleDbDataReader.GetString(56));
                this.dw_detail.SetItemString(1, "od_unit10", oleDbDataReader.GetString(57));
                this.dw_detail.SetItemString(1, "od_unit11", oleDbDataReader.GetString(58));
                this.dw_detail.SetItemString(1, "od_unit12", oleDbDataReader.GetString(59));
                this.dw_detail.SetItemString(1, "od_size1", oleDbDataReader.GetString(60));
                this.dw_detail.SetItemString(1, "od_size2", oleDbDataReader.GetString(61));
                this.dw_detail.SetItemString(1, "od_size3", oleDbDataReader.GetString(62));
                this.dw_detail.SetItemString(1, "od_size4", oleDbDataReader.GetString(63));
                this.dw_detail.SetItemString(1, "od_size5", oleDbDataReader.GetString(64));
                this.dw_detail.SetItemString(1, "od_size6", oleDbDataReader.GetString(65));
                this.dw_detail.SetItemString(1, "od_size7", oleDbDataReader.GetString(66));
                this.dw_detail.SetItemString(1, "od_size8", oleDbDataReader.GetString(67));
                this.dw_detail.SetItemString(1, "od_size9", oleDbDataReader.GetString(68));
                this.dw_detail.SetItemString(1, "od_size10", oleDbDataReader.GetString(69));
                this.dw_detail.SetItemString(1, "od_size11", oleDbDataReader.GetString(70));
                this.dw_detail.SetItemString(1, "od_size12", oleDbDataReader.GetString(71));
                this.dw_detail.SetItemString(1, "od_stock1", oleDbDataReader.GetString(72));
                this.dw_detail.SetItemString(1, "od_stock2", oleDbDataReader.GetString(73));
                this.dw_detail.SetItemString(1, "od_stock3", oleDbDataReader.GetString(74));
                this.dw_detail.SetItemString(1, "od_stock4", oleDbDataReader.GetString(75));
                this.dw_detail.SetItemString(1, "od_stock5", oleDbDataReader.GetString(76));
                this.dw_detail.SetItemString(1, "od_stock6", oleDbDataReader.GetString(77));
                this.dw_detail.SetItemString(1, "od_stock7", oleDbDataReader.GetString(78));
                this.dw_detail.SetItemString(1, "od_stock8", oleDbDataReader.GetString(79));
                this.dw_detail.SetItemString(1, "od_stock9", oleDbDataReader.GetString(80));
                this.dw_detail.SetItemString(1, "od_stock10", oleDbDataReader.GetString(81));
                this.dw_detail.SetItemString(1, "od_stock11", oleDbDataReader.GetString(82));
                this.dw_detail.SetItemString(1, "od_stock12", oleDbDataReader.GetString(83));
                this.dw_detail.SetItemString(1, "cm_name", oleDbDataReader.GetString(84));
                this.dw_detail.SetItemString(1, "cm_owner", oleDbDataReader.GetString(85));
                this.dw_detail.SetItemString(1, "cm_address", oleDbDataReader.GetString(86));
                this.dw_detail.SetItemString(1, "cm_jongmok", oleDbDataReader.GetString(87));
                this.dw_detail.SetItemString(1, "cm_uptae", oleDbDataReader.GetString(88));
                this.dw_detail.SetItemString(1, "cm_tel", oleDbDataReader.GetString(89));
                this.dw_detail.SetItemString(1, "cm_fax", oleDbDataReader.GetString(90));
                this.dw_detail.SetItemString(1, "order_memo", oleDbDataReader.GetString(91));
                // The stored supply value and VAT are shown as saved. No recalculation runs when
                // an order is loaded, so the VAT option in force when it was saved still shows.
                this.dw_detail.SetItemDouble(1, "total_money", oleDbDataReader.GetInt32(92));
                this.dw_detail.SetItemDouble(1, "total_vat", oleDbDataReader.GetInt32(93));
                // total_order is the saved text total, so the amount in words appears exactly as
                // it was at save time.
                this.dw_detail.SetItemString(1, "total_order", oleDbDataReader.GetString(94));
                this.dw_detail.SetItemString(1, "how_to_order", oleDbDataReader.GetString(95));
                this.dw_detail.SetItemString(1, "order_place", oleDbDataReader.GetString(96));
                this.dw_detail.SetItemString(1, "to_tel", oleDbDataReader.GetString(97));
                this.dw_detail.SetItemString(1, "cp_name", oleDbDataReader.GetString(98));
                this.dw_detail.SetItemString(1, "to_person", oleDbDataReader.GetString(99));
                this.dw_detail.SetItemString(1, "to_date", oleDbDataReader.GetString(100));
                this.dw_detail.SetItemString(1, "order_code", oleDbDataReader.GetString(101));
                this.dw_detail.SetItemString(1, "order_date", oleDbDataReader.GetString(102));
                this.dw_detail.SetItemString(1, "cm_register", oleDbDataReader.GetString(103));
                this.dw_detail.SetItemString(1, "to_fax", oleDbDataReader.GetString(104));
            }
            // Reader, command and connection are released in that order once the row is copied.
            oleDbDataReader.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();
            // Drawing resumes and the detail repaints once with the loaded order.
            this.dw_detail.SetRedrawOn();
            this.dw_detail.Refresh();
        }

        /// <summary>
        /// Keeps the list highlight following the current row as it moves. For example, moving from
        /// row 3 to row 5 in a ten-row list clears row 3 and highlights row 5.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (this.ib_retrieve)
            {
                return;
            }
            // Clears the highlight on the row being left only when that row number is still inside
            // the list. After a Reset the old number can be 0 or past the end.
            if (e.CurrentRowNumber < this.dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && this.dw_list.RowCount > 0)
            {
                this.dw_list.SelectRow(e.CurrentRowNumber, false);
            }
            // Selection is drawn by hand: the old row is deselected above and the new one
            // highlighted here.
            if (e.NewRowNumber > 0 && this.dw_list.RowCount > 0)
            {
                this.dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
            // Moving to another list row replaces dw_detail with that order's stored values.
            // Unsaved edits in the detail are not kept.
            if (!this.ib_retrieve)
            {
                this.readDetail();
            }
        }

        /// <summary>
        /// Runs when a list cell is edited. List rows carry their own row_status column, separate
        /// from the detail's.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "N")
            {
                // The same rule applies to list rows: the first edit of an unchanged row marks it
                // "U".
                this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
            }
        }

        private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
        }

        /// <summary>
        /// Wired to the form's Load event. It runs after the constructor has filled the controls
        /// and before the form first appears.
        /// </summary>
        private void FormBankManager_Load(object sender, System.EventArgs e)
        {
            // The VAT setting is applied before the first reload.
            this.loadSetup();
            // readData(0) fills the list for the range the constructor set and loads the last
            // row's details into dw_detail.
            this.readData(0);
            if (this.dw_list.RowCount == 0)
            {
                // With no stored orders, the form opens straight on a new order.
                this.addOrder();
            }
        }

        /// <summary>
        /// Reads the stored VAT choice from setupTable and checks the matching radio button before
        /// any order is shown.
        /// </summary>
        private void loadSetup()
        {
            // ib_load makes the radio button handlers skip their database write and their
            // recalculation prompt while the stored setting is applied.
            this.ib_load = true;
            string text = "";
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }
            text = " select ";
            text += "\t\tvatType ";
            text += " from ";
            text += "\t\tsetupTable ";
            this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection2);
            System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
            // Every row of setupTable is read, and the last row decides.
            while (oleDbDataReader.Read())
            {
                // vatType 1, 2 and 3 select the three radio buttons in order. Any other value
                // leaves the designer default, "VAT 별도". Because ib_load is set, the
                // CheckedChanged handlers do nothing while this runs.
                if (oleDbDataReader.GetInt32(0) == 1)
                {
                    this.radioButtonVAT1.Checked = true;
                }
                else if (oleDbDataReader.GetInt32(0) == 2)
                {
                    this.radioButtonVAT2.Checked = true;
                }
                else if (oleDbDataReader.GetInt32(0) == 3)
                {
                    this.radioButtonVAT3.Checked = true;
                }
            }
            oleDbDataReader.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();
            // ib_load is cleared here in any case, so loadSetup leaves the flag false even if it
            // was set before it ran.
            this.ib_load = false;
        }

        private void buttonDetailSave_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// This exports the order list, as currently shown, to an Excel file chosen by the user,
        /// with a Korean header row.
        /// </summary>
        private void labelExcelDetail_Click(object sender, System.EventArgs e)
        {
            string text = "";
            // Cancelling the save dialog leaves dw_excel untouched and writes no file.
            if (this.saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            text = this.saveFileDialog1.FileName;
            // Reset removes the rows of any earlier export before copying.
            this.dw_excel.Reset();
            // Rows are copied in the list's current on-screen order, including its sort and search
            // filter.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                // Row i of the list becomes row i of the export, until the header row inserted
                // afterwards shifts every row down by one.
                this.dw_excel.InsertRow(i);
                this.dw_excel.SetItemString(i, "order_date", this.dw_list.GetItemString(i, "order_date"));
                this.dw_excel.SetItemString(i, "to_date", this.dw_list.GetItemString(i, "to_date"));
                this.dw_excel.SetItemString(i, "cp_name", this.dw_list.GetItemString(i, "cp_name"));
                // The numeric total is turned into text with a plain ToString, without group
                // separators, so 110000 is exported as "110000".
                this.dw_excel.SetItemString(i, "total_order", this.dw_list.GetItemDouble(i, "total_order").ToString());
                this.dw_excel.SetItemString(i, "order_memo", this.dw_list.GetItemString(i, "order_memo"));
            }
            // The header row is inserted after the data rows, pushing them down by one. SaveAs is
            // called without column headings, so this row supplies the Korean titles. total_order
            // is written as text for the same reason: the header needs a text cell in that column.
            this.dw_excel.InsertRow(1);
            this.dw_excel.SetItemString(1, "order_date", "발주일");
            this.dw_excel.SetItemString(1, "to_date", "납품일");
            this.dw_excel.SetItemString(1, "cp_name", "수신처");
            this.dw_excel.SetItemString(1, "total_order", "발주금액");
            this.dw_excel.SetItemString(1, "order_memo", "특기사항");
            try
            {
                // Any failure while writing is reported as the file being open in another program.
                this.dw_excel.SaveAs(text, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.UTF8);
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void labelExcel_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Prints the order in dw_detail. It is reached by the [프 린 트] label and by F8 through both
        /// keyboard handlers.
        /// </summary>
        private void labelPrintDetail_Click(object sender, System.EventArgs e)
        {
            // The cell being edited is committed so that the printout shows its current text.
            this.dw_detail.AcceptText();
            try
            {
                // PrintDialog lets the user choose a printer before the current detail is printed.
                // Any exception is reported as a printer connection problem.
                this.dw_detail.PrintDialog();
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            this.dw_list.AcceptText();
            try
            {
                this.dw_list.PrintDialog();
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Reloads the list whenever the From date changes, except while ib_load is set, as during
        /// the constructor.
        /// </summary>
        private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
        {
            // The detail is cleared because the selected order may fall outside the new date
            // range.
            if (!this.ib_load)
            {
                this.dw_detail.Reset();
                this.readData(0);
            }
        }

        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
        {
            // Same as the From picker: the detail is cleared and the list reloaded for the new
            // range.
            if (!this.ib_load)
            {
                this.dw_detail.Reset();
                this.readData(0);
            }
        }

        private void comboBoxWorkType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.ib_load)
            {
                this.readData(0);
            }
        }

        private void comboBoxDate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.ib_load)
            {
                this.readData(0);
            }
        }

        /// <summary>
        /// This handles edits in dw_detail. Quantity or unit price edits recompute the line price
        /// and totals. Edits to the totals rebuild the text total. Picking a client or stock item
        /// fills its details. Every edit marks a loaded order as changed.
        /// </summary>
        private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // text holds the lookup queries. value holds the size read from the stock register.
            string text = "";
            string value = "";
            // Values written while a reload is in progress are not treated as user edits.
            if (this.ib_retrieve)
            {
                return;
            }
            this.dw_detail.AcceptText();
            // The prefix checks are separate ifs, but the prefixes differ, so a column matches at
            // most one of these branches.
            if (e.ColumnName.StartsWith("od_amount"))
            {
                // Gets the line number from the column name. "od_amount" is nine characters, so
                // "od_amount7" yields "7". Names longer than ten characters take two digits, so
                // "od_amount12" yields "12".
                string text2 = e.ColumnName.Substring(9, 1);
                if (e.ColumnName.Length > 10)
                {
                    text2 = e.ColumnName.Substring(9, 2);
                }
                // The quantity just typed is still in e.Data, so it is read from there (an emptied
                // cell counts as 0). The unit price comes from the same line's stored od_each. The
                // product becomes the line price.
                this.dw_detail.SetItemDouble(e.RowNumber, "od_price" + text2, (e.Data.Trim() == "" ? 0.0 : System.Convert.ToDouble(e.Data)) * this.dw_detail.GetItemDouble(e.RowNumber, "od_each" + text2));
                // For example, a quantity of 4 typed into od_amount3 with od_each3 at 2500 sets
                // od_price3 to 10000 before calculTotal sums the lines.
                this.calculTotal();
            }
            if (e.ColumnName.StartsWith("od_each"))
            {
                // "od_each" is seven characters. "od_each3" yields "3" and "od_each11" yields
                // "11", taken as two characters once the name is longer than eight.
                string text3 = e.ColumnName.Substring(7, 1);
                if (e.ColumnName.Length > 8)
                {
                    text3 = e.ColumnName.Substring(7, 2);
                }
                // This mirrors the amount branch: the new unit price from e.Data times the stored
                // quantity gives the line price.
                this.dw_detail.SetItemDouble(e.RowNumber, "od_price" + text3, (e.Data.Trim() == "" ? 0.0 : System.Convert.ToDouble(e.Data)) * this.dw_detail.GetItemDouble(e.RowNumber, "od_amount" + text3));
                this.calculTotal();
            }
            if (e.ColumnName.StartsWith("od_price"))
            {
                // A line price typed directly is summed as entered. That line's quantity and unit
                // price are left unchanged.
                this.calculTotal();
            }
            if (e.ColumnName.StartsWith("total_money"))
            {
                // Editing total_money keeps both totals as typed, and recalculTotal only rebuilds
                // the text total from them.
                this.recalculTotal();
            }
            if (e.ColumnName.StartsWith("total_vat"))
            {
                this.recalculTotal();
            }
            // Choosing a client fills the recipient person, delivery place, phone and fax from
            // clientTable. A name with no match leaves those fields unchanged. If several clients
            // share the name, the last one read wins.
            if (e.ColumnName == "cp_name")
            {
                // Client data is read from clientTable through oleDbConnection1.
                if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
                {
                    this.oleDbConnection1.Open();
                }
                text = " select ";
                text += "\t\tcCare, address, tel1, fax ";
                text += "\tfrom ";
                text += "\t\tclientTable ";
                text += " where  ";
                text += "\t\tclientName = @clientName ";
                this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection1);
                // The picked or typed name is trimmed before it is matched exactly against
                // clientName.
                this.oleDbCommand1.Parameters.Add("@clientName", e.Data.Trim());
                System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    this.dw_detail.SetItemString(e.RowNumber, "to_person", oleDbDataReader.GetString(0));
                    this.dw_detail.SetItemString(e.RowNumber, "order_place", oleDbDataReader.GetString(1));
                    // Spaces are removed from the client's phone and fax numbers before they are
                    // shown.
                    this.dw_detail.SetItemString(e.RowNumber, "to_tel", oleDbDataReader.GetString(2).Replace(" ", ""));
                    this.dw_detail.SetItemString(e.RowNumber, "to_fax", oleDbDataReader.GetString(3).Replace(" ", ""));
                }
                oleDbDataReader.Close();
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
            }
            if (e.ColumnName.StartsWith("od_stock"))
            {
                // A picked item whose quantity is zero gets a quantity of 1, so the computed price
                // is one unit's price.
                if (this.dw_detail.GetItemDouble(e.RowNumber, "od_amount" + e.ColumnName.Substring(8)) == 0.0)
                {
                    // Substring(8) removes "od_stock" from the column name, so "od_stock12" gives
                    // "12" and the check addresses od_amount12.
                    this.dw_detail.SetItemDouble(e.RowNumber, "od_amount" + e.ColumnName.Substring(8), 1.0);
                }
                double ld_price = 0.0;
                int li_stockCount = 0;
                if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
                {
                    this.oleDbConnection1.Open();
                }
                text = " select ";
                text += "\t\tcount(*) ";
                text += "\tfrom ";
                text += "\t\tstockRegisterTable ";
                text += "\twhere ";
                text += "\t\tst_name = @st_name ";
                this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection1);
                // The stock name is matched as typed, without trimming, unlike the client name.
                this.oleDbCommand1.Parameters.Add("@st_name", e.Data);
                try
                {
                    li_stockCount = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (System.Exception ex)
                {
                    // If the count fails, its message is shown and li_stockCount stays 0, so the
                    // register lookup below is skipped.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                this.oleDbCommand1.Dispose();
                // A name that is not in stockRegisterTable is kept as typed. Only the connection
                // is closed, and the line's other fields are left alone.
                if (li_stockCount > 0)
                {
                    // value and text2 collect the size and unit read from the register row.
                    value = "";
                    string text2 = "";
                    text = " select ";
                    text += "\t\tst_price, st_size, st_each ";
                    text += "\tfrom ";
                    text += "\t\tstockRegisterTable ";
                    text += "\twhere ";
                    text += "\t\tst_name = @st_name ";
                    this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@st_name", e.Data);
                    System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        // The register row supplies the unit price, size and unit. If the name
                        // appears more than once, the last row read wins.
                        ld_price = oleDbDataReader.GetInt32(0);
                        value = oleDbDataReader.GetString(1);
                        text2 = oleDbDataReader.GetString(2);
                    }
                    oleDbDataReader.Close();
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection1.Close();
                    // The line's unit price, size and unit are replaced by the register values,
                    // overwriting anything typed into them.
                    this.dw_detail.SetItemDouble(e.RowNumber, "od_each" + e.ColumnName.Substring(8), ld_price);
                    this.dw_detail.SetItemString(e.RowNumber, "od_size" + e.ColumnName.Substring(8), value);
                    this.dw_detail.SetItemString(e.RowNumber, "od_unit" + e.ColumnName.Substring(8), text2);
                    this.dw_detail.AcceptText();
                    // The line price becomes the register price times the quantity. A price of
                    // 3000 with the default quantity of 1 gives 3000; with quantity 5 it gives
                    // 15000.
                    this.dw_detail.SetItemDouble(e.RowNumber, "od_price" + e.ColumnName.Substring(8), ld_price * this.dw_detail.GetItemDouble(e.RowNumber, "od_amount" + e.ColumnName.Substring(8)));
                    this.calculTotal();
                }
                else
                {
                    this.oleDbConnection1.Close();
                }
            }
            // Any edit to a loaded order marks it "U" so that save will run. A new order keeps
            // "I".
            if (this.dw_detail.GetItemString(1, "row_status") == "N")
            {
                // row_status is checked on row 1 whatever e.RowNumber is, since the detail has a
                // single row.
                this.dw_detail.SetItemString(1, "row_status", "U");
            }
        }

        /// <summary>
        /// calculTotal recomputes the supply value, VAT and text total from the twelve line prices,
        /// using the VAT option that is currently checked.
        /// </summary>
        private void calculTotal()
        {
            // Pending text is committed first so the line prices read below include the cell being
            // edited.
            this.dw_detail.AcceptText();
            double ld_money = 0.0;
            double ld_vat = 0.0;
            double ld_total = 0.0;
            // An order always has exactly twelve line price columns, od_price1 to od_price12.
            for (int i = 1; i < 13; i++)
            {
                ld_money += this.dw_detail.GetItemDouble(1, "od_price" + i.ToString());
            }
            if (this.radioButtonVAT1.Checked)
            {
                // With VAT included, the entered line prices already contain 10% tax. Tax is
                // therefore one eleventh of the sum and supply is the rest. For a sum of 1000:
                // 1000 / 11 = 90.909, rounded to 91, so supply is 909 and the total stays 1000.
                ld_vat = ld_money / 11.0;
                // Convert.ToInt64 rounds to the nearest whole won and sends exact halves to the
                // even neighbour. So 0.5 becomes 0 and 1.5 becomes 2.
                ld_vat = System.Convert.ToInt64(ld_vat);
                ld_money -= ld_vat;
            }
            else
            {
                // With VAT excluded, or with the tax-free choice, the sum is the supply value and
                // 10% is added on top. For example, 100000 gives a tax of 10000 and a total of
                // 110000.
                ld_vat = ld_money * 0.1;
                ld_vat = System.Convert.ToInt64(ld_vat);
            }
            ld_total = ld_money + ld_vat;
            // Both totals are written back into row 1, replacing any values the user typed into
            // them by hand.
            this.dw_detail.SetItemDouble(1, "total_money", ld_money);
            this.dw_detail.SetItemDouble(1, "total_vat", ld_vat);
            // "n" formats with group separators and the culture's default two decimals. For
            // example, 110000 becomes "110,000.00". The next line cuts off the last three
            // characters to drop ".00", which relies on exactly two decimals plus one separator.
            string text = ld_total.ToString("n");
            text = text.Substring(0, text.Length - 3) + " (";
            // Worked example: total 110000 gives "110,000 (일십 일만 원)", and a total of 0 gives "0
            // (원)", because getKoreanMoney returns an empty string for zero.
            text = text + this.getKoreanMoney(ld_total) + "원)";
            this.dw_detail.SetItemString(1, "total_order", text);
        }

        /// <summary>
        /// Spells a won amount in Sino-Korean digits with place words. The fraction is dropped
        /// first. A zero digit writes nothing, and 십/백/천 are written only after a nonzero digit. 만
        /// and 억 are written whenever the number reaches those positions, closing each four-digit
        /// group. Example: 12345 gives "일만 이천 삼백 사십 오". Zero gives "". A minus sign matches no case
        /// and is skipped.
        /// </summary>
        private string getKoreanMoney(double al_money)
        {
            // The cast truncates toward zero, so 1234.9 is spelled as 1234. The int range limits
            // input to ten digits, which is the highest position the place switch names.
            al_money = (int)al_money;
            // After the cast the double holds a whole number, so ToString gives plain digits, such
            // as "10500".
            string text = al_money.ToString();
            int i = 0;
            int li_lastIndex = text.Length - 1;
            string text2 = "";
            // Trace for "10500": the last index is 4. The leading 1 at position 4 writes 일 and 만,
            // position 3 writes nothing, the 5 at position 2 writes 오 and 백, and both trailing
            // zeros write nothing, giving "일만 오백 ".
            while (i <= li_lastIndex)
            {
                // Each digit 1 to 9 adds its Sino-Korean word here. The second switch then decides
                // the place word from the digit's position.
                switch (text[i])
                {
                    case '1':
                        text2 += "일";
                        break;
                    case '2':
                        text2 += "이";
                        break;
                    case '3':
                        text2 += "삼";
                        break;
                    case '4':
                        text2 += "사";
                        break;
                    case '5':
                        text2 += "오";
                        break;
                    case '6':
                        text2 += "육";
                        break;
                    case '7':
                        text2 += "칠";
                        break;
                    case '8':
                        text2 += "팔";
                        break;
                    case '9':
                        text2 += "구";
                        break;
                }
                // li_lastIndex - i is the power of ten of the current digit: 0 for units, up to 9 for 십억.
                // Positions 1–3 and 5–7 repeat 십/백/천, once for below 만 and once for the 만 group.
                // Position 9 has no trailing space, so it joins the following 억 digit, as in
                // "일십이억".
                switch (li_lastIndex - i)
                {
                    // Positions above 9 fall through with no place word.
                    case 1:
                        if (text[i] != '0')
                        {
                            text2 += "십 ";
                        }
                        break;
                    case 2:
                        if (text[i] != '0')
                        {
                            text2 += "백 ";
                        }
                        break;
                    case 3:
                        if (text[i] != '0')
                        {
                            text2 += "천 ";
                        }
                        break;
                    // 만 is written even when its own digit is 0. 1000000 becomes "일백 만 ": 일 and 백
                    // for the leading 1, nothing for the zero at position 5, then 만 at position 4.
                    case 4:
                        text2 += "만 ";
                        break;
                    case 5:
                        if (text[i] != '0')
                        {
                            text2 += "십 ";
                        }
                        break;
                    case 6:
                        if (text[i] != '0')
                        {
                            text2 += "백 ";
                        }
                        break;
                    case 7:
                        if (text[i] != '0')
                        {
                            text2 += "천 ";
                        }
                        break;
                    case 8:
                        text2 += "억 ";
                        break;
                    case 9:
                        if (text[i] != '0')
                        {
                            text2 += "십";
                        }
                        break;
                }
                i++;
            }
            // After a place word the result ends with a space, as in "오만 사천 ". A nonzero units
            // digit ends it without one, as in "...사십 오".
            return text2;
        }

        private void comboBoxDetailType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.dw_detail.RowCount > 0 && this.dw_detail.GetItemString(1, "row_status") == "N")
            {
                this.dw_detail.SetItemString(1, "row_status", "U");
            }
        }

        /// <summary>
        /// Moves the date range to the chosen year. It runs on user selection and once from the
        /// constructor, where ib_load is set.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The detail is emptied first, because the order shown may lie outside the new year.
            this.dw_detail.Reset();
            // The list of years starts at 2000, so the year is the index plus 2000.
            int li_year = this.comboBoxYear.SelectedIndex + 2000;
            this.dateTimePickerFrom.Value = new System.DateTime(li_year, 1, 1);
            // The range runs from January 1 of the chosen year to today's month and day in that
            // year (29 February becomes the month's last day in a year without it). Each picker
            // assignment can start its own reload through its ValueChanged handler.
            this.dateTimePickerTo.Value = new System.DateTime(li_year, System.DateTime.Now.Month, System.Math.Min(System.DateTime.Now.Day, System.DateTime.DaysInMonth(li_year, System.DateTime.Now.Month)));
            // With ib_load set, as in the constructor, no reload happens here, and the form's Load
            // handler does the first one.
            if (!this.ib_load)
            {
                this.readData(0);
            }
        }

        /// <summary>
        /// Reloads the list with the current range, search column and text. The detail is not reset
        /// first, so when nothing matches it keeps showing the previous order.
        /// </summary>
        private void labelSearch_Click(object sender, System.EventArgs e)
        {
            this.readData(0);
        }

        private void FormOrderOutput_Activated(object sender, System.EventArgs e)
        {
        }

        private void FormOrderOutput_Leave(object sender, System.EventArgs e)
        {
        }

        private void FormOrderOutput_Deactivate(object sender, System.EventArgs e)
        {
        }

        private void FormOrderOutput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void FormOrderOutput_Resize(object sender, System.EventArgs e)
        {
        }

        private void FormOrderOutput_StyleChanged(object sender, System.EventArgs e)
        {
        }

        private void label1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// loadCompany copies this company's details into the new order's supplier fields.
        /// </summary>
        private void loadCompany()
        {
            string text = "";
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            text = " select ";
            text += "\t\tcm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type, cm_fax, cm_tel ";
            text += "\tfrom ";
            text += "\t\tcompanyInformation ";
            this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
            // companyInformation is expected to hold one row. With none, the company fields stay
            // blank; with several, the last one wins.
            while (oleDbDataReader.Read())
            {
                this.dw_detail.SetItemString(1, "cm_register", millionaireMain.is_register);
                // The register number and company name come from the values held by
                // millionaireMain, not from the query columns. The other fields use reader
                // ordinals that match the SELECT list; cm_type at ordinal 6 is read but not used.
                this.dw_detail.SetItemString(1, "cm_name", millionaireMain.is_name);
                this.dw_detail.SetItemString(1, "cm_owner", oleDbDataReader.GetString(2));
                this.dw_detail.SetItemString(1, "cm_uptae", oleDbDataReader.GetString(3));
                this.dw_detail.SetItemString(1, "cm_jongmok", oleDbDataReader.GetString(4));
                this.dw_detail.SetItemString(1, "cm_address", oleDbDataReader.GetString(5));
                this.dw_detail.SetItemString(1, "cm_fax", oleDbDataReader.GetString(7));
                this.dw_detail.SetItemString(1, "cm_tel", oleDbDataReader.GetString(8));
            }
            oleDbDataReader.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// This repeats the calculTotal arithmetic for a VAT option change, with ib_recalcul raised
        /// while the totals are written.
        /// </summary>
        private void recalculTax()
        {
            this.dw_detail.AcceptText();
            double ld_money = 0.0;
            double ld_vat = 0.0;
            double ld_total = 0.0;
            // The supply value is rebuilt from the twelve line prices, so totals typed by hand are
            // replaced.
            for (int i = 1; i < 13; i++)
            {
                ld_money += this.dw_detail.GetItemDouble(1, "od_price" + i.ToString());
            }
            if (this.radioButtonVAT1.Checked)
            {
                ld_vat = ld_money / 11.0;
                ld_vat = System.Convert.ToInt64(ld_vat);
                ld_money -= ld_vat;
            }
            else
            {
                ld_vat = ld_money * 0.1;
                ld_vat = System.Convert.ToInt64(ld_vat);
            }
            // This flag makes recalculTotal return early while the totals are being written here.
            this.ib_recalcul = true;
            this.dw_detail.SetItemDouble(1, "total_money", ld_money);
            this.dw_detail.SetItemDouble(1, "total_vat", ld_vat);
            ld_total = ld_money + ld_vat;
            string text = ld_total.ToString("n");
            text = text.Substring(0, text.Length - 3) + " (";
            text = text + this.getKoreanMoney(ld_total) + "원)";
            this.dw_detail.SetItemString(1, "total_order", text);
            // The flag is lowered once the text total is written, so later hand edits to
            // total_money or total_vat rebuild the text again.
            this.ib_recalcul = false;
        }

        /// <summary>
        /// Rebuilds only the text total from the supply value and VAT as they now stand. It runs
        /// when either total is edited by hand.
        /// </summary>
        private void recalculTotal()
        {
            // This skips the rebuild while recalculTax is writing the totals itself.
            if (this.ib_recalcul)
            {
                return;
            }
            this.dw_detail.AcceptText();
            double ld_money = 0.0;
            double ld_vat = 0.0;
            double ld_total = 0.0;
            // Unlike calculTotal, this takes total_money and total_vat as the user typed them and
            // only rebuilds the text total. A hand-corrected VAT is kept until a line price
            // changes.
            ld_money = this.dw_detail.GetItemDouble(1, "total_money");
            ld_vat = this.dw_detail.GetItemDouble(1, "total_vat");
            ld_total = ld_money + ld_vat;
            // For example, total_money 50000 and total_vat 4000 give "54,000 (오만 사천 원)".
            string text = ld_total.ToString("n");
            text = text.Substring(0, text.Length - 3) + " (";
            text = text + this.getKoreanMoney(ld_total) + "원)";
            this.dw_detail.SetItemString(1, "total_order", text);
        }

        private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// This prints the order list, with the date range and company name in the report header.
        /// </summary>
        private void labelPrint_Click_1(object sender, System.EventArgs e)
        {
            // ShareData lets dw_print show dw_list's rows without copying them, so the printout
            // holds exactly what the list holds now.
            this.dw_list.ShareData(this.dw_print);
            // t_date receives the From and To long date strings, each cut to its first 13
            // characters and joined by " ~ ".
            this.dw_print.Modify(string.Concat(new string[]
            {
                "t_date.text = '일 자 : ",
                this.dateTimePickerFrom.Value.ToLongDateString().Substring(0, 13),
                " ~ ",
                this.dateTimePickerTo.Value.ToLongDateString().Substring(0, 13),
                "'"
            }));
            // The company name is placed into the report's header text object.
            this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            try
            {
                // PrintDialog(true) opens the printer dialog before the shared list rows are
                // printed.
                this.dw_print.PrintDialog(true);
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.sortList();
        }

        /// <summary>
        /// Saves "VAT included" as the setting and offers to recompute the open order's totals on
        /// that basis.
        /// </summary>
        private void radioButtonVAT1_CheckedChanged(object sender, System.EventArgs e)
        {
            string text = "";
            if (this.ib_load)
            {
                return;
            }
            // CheckedChanged fires both for the button being unchecked and for the one being
            // checked. Only the newly checked button acts.
            if (!this.radioButtonVAT1.Checked)
            {
                return;
            }
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }
            // There is no WHERE clause, so every row of setupTable gets the new setting.
            text = " update ";
            text += "\t\tsetupTable ";
            text += "\tset ";
            text += "\t\tvatType = 1";
            // The new choice is written before the prompt, so it persists even when the user
            // declines the recalculation.
            this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection2);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();
            // A recalculation is offered only when the current order has a supply value. Declining
            // keeps the totals as they are until a line price changes.
            if (this.dw_detail.GetItemDouble(1, "total_money") > 0.0 && System.Windows.Forms.MessageBox.Show("공급가액과 세액을 부가세 포함 기준으로 새로 계산을 하시겠습니까 ?", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // recalculTax now sees radioButtonVAT1 checked and takes one eleventh of the line
                // sum as the tax.
                this.recalculTax();
            }
        }

        /// <summary>
        /// Saves "VAT excluded" as the setting and offers to add 10% on top of the current line
        /// sum.
        /// </summary>
        private void radioButtonVAT2_CheckedChanged(object sender, System.EventArgs e)
        {
            string text = "";
            if (this.ib_load)
            {
                return;
            }
            // Like the other button, this acts only when it becomes checked.
            if (!this.radioButtonVAT2.Checked)
            {
                return;
            }
            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }
            text = " update ";
            text += "\t\tsetupTable ";
            text += "\tset ";
            text += "\t\tvatType = 2";
            this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection2);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();
            // Recalculation is offered only for an order with a supply value above zero.
            if (this.dw_detail.GetItemDouble(1, "total_money") > 0.0 && System.Windows.Forms.MessageBox.Show("공급가액과 세액을 부가세 별도 기준으로 새로 계산을 하시겠습니까 ?", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // recalculTax takes its else branch here. For example, a line sum of 50000 gives a
                // supply value of 50000 and VAT of 5000.
                this.recalculTax();
            }
        }

        private void dw_detail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The edit text is committed after every key, so GetItem calls, and shortcuts such as
            // F2, see the value currently being typed.
            this.dw_detail.AcceptText();
        }

        private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking a list column header resorts the list by that column.
        /// </summary>
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            // The name of the DataWindow object under the pointer decides whether the double-click
            // landed on a header.
            string name = this.dw_list.ObjectUnderMouse.Gob.Name;
            // Only double-clicks on those header objects change the sort. Clicks on data rows are
            // ignored.
            if (!name.EndsWith("_tt1") && !name.EndsWith("_tt2"))
            {
                return;
            }
            // The direction flips on every header double-click, even when switching to another
            // column. From the initial "d", the first double-click sorts ascending.
            if (this.is_sortType == "d")
            {
                this.is_sortType = "a";
            }
            else
            {
                this.is_sortType = "d";
            }
            // Header text objects are named after the column they sort, with a "_tt1" or "_tt2"
            // suffix. "cp_name_tt1" becomes the sort column "cp_name".
            this.is_sort = name.Replace("_tt1", "").Replace("_tt2", "");
            // sortList reapplies the sort at once. While ib_load is set it would return without
            // sorting.
            this.sortList();
        }

        /// <summary>
        /// These are the keyboard shortcuts shared by the form and most of its controls.
        /// Ctrl+Insert starts a new order, Ctrl+Delete deletes, F2 saves, F7 exports to Excel and
        /// F8 prints the detail. The handlers called do not use their event arguments, so null is
        /// passed.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Insert or Delete without Ctrl does nothing here, so those keys keep their usual
            // meaning in the focused control.
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                if (e.Control)
                {
                    this.buttonAdd_Click(sender, null);
                    return;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                if (e.Control)
                {
                    this.buttonDelete_Click(sender, null);
                    return;
                }
            }
            else
            {
                // F2, F7 and F8 act with or without modifier keys.
                if (e.KeyCode == System.Windows.Forms.Keys.F2)
                {
                    this.buttonSave_Click(sender, null);
                    return;
                }
                if (e.KeyCode == System.Windows.Forms.Keys.F7)
                {
                    this.labelExcelDetail_Click(sender, null);
                    return;
                }
                if (e.KeyCode == System.Windows.Forms.Keys.F8)
                {
                    // F8 prints the detail order, not the list, which only the [목록 프린트] label
                    // prints.
                    this.labelPrintDetail_Click(sender, null);
                }
            }
        }

        /// <summary>
        /// Runs whenever the window becomes active, including its first showing after Load.
        /// </summary>
        private void FormOrderOutput_Activated_1(object sender, System.EventArgs e)
        {
            // Lookup lists are rebuilt on every activation, so clients, units and stock items
            // entered elsewhere appear without reopening the form.
            this.loadUnitName();
            this.loadClient();
            this.loadStockName();
            // Focus returns to the list on every activation.
            this.dw_list.Focus();
            // The stamp path is rebuilt from the executable's folder each time.
            string filename = System.Windows.Forms.Application.StartupPath + "\\stamp.jpg";
            // The stamp picture is read from stamp.jpg in the program folder each time the form is
            // activated.
            this.dw_detail.Modify("p_stamp.filename = '" + filename + "'");
        }

        /// <summary>
        /// loadStockName fills the item drop-down of each of the twelve lines with the visible
        /// registered stock names.
        /// </summary>
        private void loadStockName()
        {
            // One child DataWindow is fetched for each line column, od_stock1 to od_stock12, so
            // the same name list can be written to all twelve.
            Sybase.DataWindow.DataWindowChild[] array = new Sybase.DataWindow.DataWindowChild[12];
            for (int i = 0; i < 12; i++)
            {
                int li_colNo = i + 1;
                array[i] = this.dw_detail.GetChild("od_stock" + li_colNo.ToString());
            }
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            try
            {
                string text = " select ";
                text += "\t\tst_name ";
                text += "\tfrom ";
                text += "\t\tstockRegisterTable ";
                text += "\twhere ";
                // Only stock items marked st_visible = 'Y' are offered.
                text += "\t\tst_visible = 'Y' ";
                text += " order by ";
                text += "\t\tst_name asc";
                this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection1);
                System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
                for (int i = 0; i < 12; i++)
                {
                    // Old entries are cleared only after the query has succeeded. If ExecuteReader
                    // throws, the drop-downs keep their previous contents.
                    array[i].Reset();
                }
                while (oleDbDataReader.Read())
                {
                    // Blank names are skipped. Each non-blank name is added to all twelve line
                    // drop-downs, so every line offers the same visible stock items in ascending
                    // order.
                    if (!(oleDbDataReader.GetString(0).Trim() == ""))
                    {
                        for (int i = 0; i < 12; i++)
                        {
                            // InsertRow(0) appends, so each child keeps the query's ascending name
                            // order.
                            int row = array[i].InsertRow(0);
                            // notedata is the column of the drop-down child that holds the name
                            // shown to the user.
                            array[i].SetItemString(row, "notedata", oleDbDataReader.GetString(0));
                        }
                    }
                }
                oleDbDataReader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // The connection is closed after the try, whether or not the query failed.
            this.oleDbConnection1.Close();
            // AcceptText and Refresh commit any pending cell text and repaint the detail with the
            // new drop-down contents.
            this.dw_detail.AcceptText();
            this.dw_detail.Refresh();
        }

        /// <summary>
        /// Refills the cp_name drop-down with every client name in ascending order.
        /// </summary>
        private void loadClient()
        {
            // The cp_name column has its own child DataWindow. Picking from it fires
            // dw_detail_ItemChanged, which fills the recipient fields.
            Sybase.DataWindow.DataWindowChild child = this.dw_detail.GetChild("cp_name");
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            try
            {
                string text = " select ";
                text += "\t\tclientName ";
                text += "\tfrom ";
                text += "\t\tclientTable ";
                text += " order by ";
                text += "\t\tclientName asc";
                this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection1);
                System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
                // The old entries are cleared only once the query has succeeded, so a failure
                // keeps the previous names.
                child.Reset();
                while (oleDbDataReader.Read())
                {
                    // Blank client names are skipped. InsertRow(0) appends, so the ascending order
                    // from the query is kept.
                    if (!(oleDbDataReader.GetString(0).Trim() == ""))
                    {
                        int row = child.InsertRow(0);
                        child.SetItemString(row, "notedata", oleDbDataReader.GetString(0));
                    }
                }
                oleDbDataReader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            this.oleDbConnection1.Close();
            this.dw_detail.AcceptText();
            this.dw_detail.Refresh();
        }

        /// <summary>
        /// The search box uses its own key handler. It offers the same shortcuts as the shared
        /// handler, plus Enter to search.
        /// </summary>
        private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                if (e.Control)
                {
                    this.buttonAdd_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                if (e.Control)
                {
                    this.buttonDelete_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                this.buttonSave_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                this.labelExcelDetail_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                this.labelPrintDetail_Click(sender, null);
            }
            // Enter runs the search. This is checked separately, after the shortcut keys.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // e is passed on, though labelSearch_Click does not read it.
                this.labelSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Reached from the notice's [목록 보기] label while a new order is being written.
        /// </summary>
        private void labelViewList_Click(object sender, System.EventArgs e)
        {
            // This shows the list again after composing a new order. Reloading selects a stored
            // order, which replaces the unsaved one in the detail.
            this.dw_list.Visible = true;
            this.panel2.Visible = true;
            this.readData(0);
        }

        /// <summary>
        /// loadUnitName fills the drop-downs of the twelve od_size columns with the names from
        /// unitTable.
        /// </summary>
        private void loadUnitName()
        {
            // The twelve od_size child DataWindows, one per line, are fetched before querying.
            Sybase.DataWindow.DataWindowChild[] array = new Sybase.DataWindow.DataWindowChild[12];
            for (int i = 0; i < 12; i++)
            {
                int li_colNo = i + 1;
                array[i] = this.dw_detail.GetChild("od_size" + li_colNo.ToString());
            }
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            try
            {
                string text = " select ";
                text += "\t\tunitName ";
                text += "\tfrom ";
                text += "\t\tunitTable ";
                text += " order by ";
                text += "\t\tunitName asc";
                this.oleDbCommand1 = new OleDbCommand(text, this.oleDbConnection1);
                System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
                // Each child is emptied only after ExecuteReader has succeeded, so a failed query
                // leaves the old unit names in place.
                for (int i = 0; i < 12; i++)
                {
                    array[i].Reset();
                }
                while (oleDbDataReader.Read())
                {
                    // Blank unit names are skipped. Each unit name goes into the drop-downs of all
                    // twelve od_size columns.
                    if (!(oleDbDataReader.GetString(0).Trim() == ""))
                    {
                        int row;
                        for (int i = 0; i < 12; i++)
                        {
                            row = array[i].InsertRow(0);
                            // unitName is the drop-down column that holds the unit name.
                            array[i].SetItemString(row, "unitName", oleDbDataReader.GetString(0));
                        }
                    }
                }
                oleDbDataReader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            this.oleDbConnection1.Close();
            this.dw_detail.AcceptText();
            this.dw_detail.Refresh();
        }

        /// <summary>
        /// Runs when the cursor moves to another field of the detail.
        /// </summary>
        private void dw_detail_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            if (this.ib_retrieve)
            {
                return;
            }
            // Switches input to Hangul and selects the cell's existing text, so typing replaces
            // it. An empty cell has nothing to select.
            this.dw_detail.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            short start = 0;
            // The edit text's length becomes the selection length, so a 12-character entry is
            // selected from position 0 through 11.
            short length = System.Convert.ToInt16(this.dw_detail.CurrentEdit.Text.Length);
            if (length > 0)
            {
                this.dw_detail.CurrentEdit.SelectText(start, length);
            }
        }

        /// <summary>
        /// Records where the button went down, so MouseMove compares against that point.
        /// </summary>
        private void dw_detail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Mouse tracking runs only when the global ib_checkDwByMouse switch is on.
            if (!millionaireMain.ib_checkDwByMouse)
            {
                return;
            }
            this.ip_nowMousePosition = e.Location;
        }

        /// <summary>
        /// Turns pointer movement over the detail into an F9 keystroke when the global switch is
        /// on.
        /// </summary>
        private void dw_detail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!millionaireMain.ib_checkDwByMouse)
            {
                return;
            }
            // MouseMove can fire without the pointer moving. The stored position makes the F9
            // keystroke go out only on real movement.
            if (this.ip_nowMousePosition == e.Location)
            {
                return;
            }
            // The new position is stored before sending, so the next event compares against it.
            this.ip_nowMousePosition = e.Location;
            // SendKeys.Send queues F9 for the control that has focus. This form's shortcut
            // handlers give F9 no action of their own.
            System.Windows.Forms.SendKeys.Send("{F9}");
        }
    }
}
