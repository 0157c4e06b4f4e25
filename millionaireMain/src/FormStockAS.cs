/*
 * Lists, edits, deletes, exports and prints stock-return records kept in stockASTable of a Jet
 * database, using a Sybase DataWindow grid (dw_list) as the editor. loadData builds a
 * parameterized SELECT from the two date pickers and the search combo, refills dw_list row by row
 * and then applies the current sort. Edits are tracked in a row_status column: "I" marks rows
 * added here and "U" marks edited rows that read "N". labelSave_Click turns those statuses into
 * INSERT or UPDATE statements and then calls loadData again. Every database method opens the
 * shared oleDbConnection1 only when it is closed, replaces oleDbCommand1 with a new command, and
 * closes the connection afterwards. The ib_retrieve flag silences the grid's change and focus
 * handlers while code fills or inserts rows, and two hidden DataWindow controls serve Excel export
 * and printing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;
using Sybase.DataWindow;

namespace millionaireMain
{
    /// <summary>
    /// The grid fills the form below a toolbar panel, and both the toolbar labels and the keyboard
    /// shortcuts route to the same click handlers.
    /// </summary>
    public class FormStockAS : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelSave;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label labelDelete;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        //메인의 커넥션을 이용하지 못하는 상황일때를 대비하기 위한 연결
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// Each query or statement method assigns a new OleDbCommand here and disposes it after
        /// use, so no parameters carry over between calls.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;

        /// <summary>
        /// Points the form's own Jet connection at Millionaire.dtz and binds the three DataWindow
        /// controls to their objects in millionaire.pbl.
        /// </summary>
        public FormStockAS()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //메인의 커넥션을 이용하지 못하는 상황일때를 대비하기 위한 연결
            String asWorkingPath = System.Windows.Forms.Application.StartupPath;

            //기본 폴더일때
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // When the configured folder is the default marker text, the database file is
                // expected beside the executable; otherwise is_dbFolder itself is used as the
                // directory.
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                        + "Data Source=\""
                        + asWorkingPath
                        + "\\Millionaire.dtz\";"
                        + "User ID=Admin;"
                        + "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            //전용 폴더일때
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                        + "Data Source=\""
                        + millionaireMain.is_dbFolder
                        + "\\Millionaire.dtz\";"
                        + "User ID=Admin;"
                        + "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            // Setting LibraryList after InitializeComponent replaces the value assigned there, so
            // the library is resolved relative to the startup folder.
            this.dw_list.LibraryList = asWorkingPath+"\\millionaire.pbl";
            this.dw_list.DataWindowObject = "dw_stock_as";
            // dw_excel and dw_print are created here but never added to the form's Controls, so
            // they act only as off-screen buffers for export and printing.
            this.dw_excel = new DataWindowControl();
            this.dw_excel.LibraryList = asWorkingPath + "\\millionaire.pbl";
            this.dw_excel.DataWindowObject = "dw_stock_as_excel";
            this.dw_print = new DataWindowControl();
            this.dw_print.LibraryList = asWorkingPath + "\\millionaire.pbl";
            this.dw_print.DataWindowObject = "dw_stock_as_print";
            // Redraw is turned on for all three controls, and loadData later switches it off and
            // on around bulk row inserts on dw_list.
            this.dw_list.SetRedrawOn();
            this.dw_excel.SetRedrawOn();
            this.dw_print.SetRedrawOn();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, while the base class
            // handles the rest in both cases.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockAS));
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.labelPrint = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.comboBoxSearch = new System.Windows.Forms.ComboBox();
            this.labelSearch = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.labelSave = new System.Windows.Forms.Label();
            this.labelAdd = new System.Windows.Forms.Label();
            this.labelDelete = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.comboBoxSearch);
            this.panel2.Controls.Add(this.labelSearch);
            this.panel2.Controls.Add(this.textBoxSearch);
            this.panel2.Controls.Add(this.labelSave);
            this.panel2.Controls.Add(this.labelAdd);
            this.panel2.Controls.Add(this.labelDelete);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 36);
            this.panel2.TabIndex = 135;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(277, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 142;
            this.label1.Text = "검색";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(149, 7);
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
            this.label3.Location = new System.Drawing.Point(132, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 140;
            this.label3.Text = "~";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(10, 7);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerFrom.TabIndex = 139;
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(646, 8);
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
            this.labelExcel.Location = new System.Drawing.Point(569, 8);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 137;
            this.labelExcel.Text = "엑셀저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            // 
            // comboBoxSearch
            // 
            this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearch.Items.AddRange(new object[] {
            "반품일자",
            "품명",
            "반품수량",
            "반품사유",
            "거래처",
            "메모"});
            this.comboBoxSearch.Location = new System.Drawing.Point(308, 8);
            this.comboBoxSearch.Name = "comboBoxSearch";
            this.comboBoxSearch.Size = new System.Drawing.Size(90, 20);
            this.comboBoxSearch.TabIndex = 142;
            this.comboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearch_SelectedIndexChanged);
            this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // labelSearch
            // 
            this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
            this.labelSearch.Location = new System.Drawing.Point(479, 8);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(76, 20);
            this.labelSearch.TabIndex = 133;
            this.labelSearch.Text = "검 색";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(398, 7);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(76, 21);
            this.textBoxSearch.TabIndex = 143;
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(892, 8);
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
            this.labelAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelAdd.ForeColor = System.Drawing.Color.Black;
            this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
            this.labelAdd.Location = new System.Drawing.Point(738, 8);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(76, 20);
            this.labelAdd.TabIndex = 130;
            this.labelAdd.Text = "반품 등록";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(815, 8);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 131;
            this.labelDelete.Text = "삭  제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_stock_as";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.FullAutoScrollBars;
            this.dw_list.Size = new System.Drawing.Size(992, 482);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(992, 482);
            this.panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편 장부_반품관리";
            this.saveFileDialog1.Filter = "엑셀파일|*.xls";
            // 
            // FormStockAS
            // 
            this.ClientSize = new System.Drawing.Size(992, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStockAS";
            this.ShowInTaskbar = false;
            this.Text = "반품 관리";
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
        /// True while code itself resets, fills or inserts rows, so dw_list_ItemChanged does not
        /// mark rows "U" and dw_list_RowFocusChanging does not toggle selection during that work.
        /// </summary>
        private bool ib_retrieve;

        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.ComboBox comboBoxSearch;
        private System.Windows.Forms.Label labelExcel;
        private System.Windows.Forms.Label labelPrint;
        private DataWindowControl dw_list;
        private DataWindowControl dw_print;
        private DataWindowControl dw_excel;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label label1;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// The range starts on the first day of the current month, and the end picker keeps its
        /// initial value.
        /// </summary>
        private void FormCodeManager_Load(object sender, System.EventArgs e)
        {
            // Changing the Value raises ValueChanged, which can already run loadData once before
            // the combo has an index, so the explicit call below then reloads with the first
            // search field.
            dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.comboBoxSearch.SelectedIndex = 0;
            //데이타 로드
            this.loadData();
        }

        /// <summary>
        /// Sort column and direction are combined by sortList as "column d" or "column a", and
        /// dw_list_DoubleClick changes them.
        /// </summary>
        private string is_sort = "st_as_date";
        private string is_sortType = "d";
        /// <summary>
        /// Last pointer position seen by the mouse handlers, used to tell a real move from a
        /// repeated MouseMove at the same point.
        /// </summary>
        private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
        /// <summary>
        /// Reloads the grid from stockASTable for the picked date range and, once a search field is
        /// chosen, for the search text, then restores sort, redraw and selection.
        /// </summary>
        public void loadData()
        {
            string sqlcmd = "";
            int ll_row = 0;
            string ls_date1, ls_date2;

            // Dates are stored as eight-character yyyyMMdd text, so each part is zero-padded:
            // month 3 and day 7 become "03" and "07" after the year, and the time of day on the
            // picker is dropped.
            ls_date1 = dateTimePickerFrom.Value.Year.ToString();

            if (dateTimePickerFrom.Value.Month < 10)
                ls_date1 = ls_date1 + "0" + dateTimePickerFrom.Value.Month.ToString();
            else
                ls_date1 = ls_date1 + dateTimePickerFrom.Value.Month.ToString();

            if (dateTimePickerFrom.Value.Day < 10)
                ls_date1 = ls_date1 + "0" + dateTimePickerFrom.Value.Day.ToString();
            else
                ls_date1 = ls_date1 + dateTimePickerFrom.Value.Day.ToString();

            ls_date2 = dateTimePickerTo.Value.Year.ToString();

            if (dateTimePickerTo.Value.Month < 10)
                ls_date2 = ls_date2 + "0" + dateTimePickerTo.Value.Month.ToString();
            else
                ls_date2 = ls_date2 + dateTimePickerTo.Value.Month.ToString();

            if (dateTimePickerTo.Value.Day < 10)
                ls_date2 = ls_date2 + "0" + dateTimePickerTo.Value.Day.ToString();
            else
                ls_date2 = ls_date2 + dateTimePickerTo.Value.Day.ToString();

            // Because both bounds and the stored dates are zero-padded yyyyMMdd strings, the text
            // comparison in BETWEEN orders them the same way as real dates, and both ends are
            // inclusive.
            sqlcmd = " select "
                + "		sta_no, st_name, st_as_amount, st_sell_to, st_as_memo, st_as_date, st_as_reason "
                + "	from "
                + "		stockASTable "
                + "	where ";
            // With SelectedIndex -1, before the combo is set in Load, only the date range applies.
            // For indexes 0, 1, 3, 4 and 5 an empty search box becomes "%%", which matches every row in
            // the range.
            if (this.comboBoxSearch.SelectedIndex == 0)
            {
                // A LIKE on the date column with the wrapped search text matches any part of the
                // stored yyyyMMdd string, so typing just a month and day digits also finds rows.
                sqlcmd += "		st_as_date like @dataValue and ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 1)
            {
                sqlcmd += "		st_name like @dataValue and ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 2)
            {
                // The amount field is compared with equals and gets no wildcards, unlike the text
                // fields.
                sqlcmd += "		st_as_amount = @dataValue and ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 3)
            {
                sqlcmd += "		st_as_reason like @dataValue and ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 4)
            {
                sqlcmd += "		st_sell_to like @dataValue and ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 5)
            {
                sqlcmd += "		st_as_memo like @dataValue and ";
            }
            // The date condition always closes the WHERE clause, which is why every optional
            // condition above ends in "and".
            sqlcmd = sqlcmd + "		(st_as_date between @dateFrom and @dateTo)";
            sqlcmd += "	order by st_as_date desc ";

            // The connection may already be open if another method left it so; it is opened only
            // when closed and always closed after the read.
            if (this.oleDbConnection1.State == ConnectionState.Closed) this.oleDbConnection1.Open();
            this.oleDbCommand1 = new OleDbCommand(sqlcmd, this.oleDbConnection1);
            // OleDb binds parameters by their order of addition, not by name, so @dataValue must
            // be added before @dateFrom and @dateTo to match the placeholder order in the SQL.
            if (this.comboBoxSearch.SelectedIndex == 0)
            {
                // Wrapping the trimmed text in percent signs makes a substring match; an empty box
                // becomes a pattern that matches every value.
                this.oleDbCommand1.Parameters.Add("@dataValue", "%" + Convert.ToString(this.textBoxSearch.Text.Trim()) + "%");
            }
            else if (this.comboBoxSearch.SelectedIndex == 1)
            {
                this.oleDbCommand1.Parameters.Add("@dataValue", "%" + Convert.ToString(this.textBoxSearch.Text.Trim()) + "%");
            }
            else if (this.comboBoxSearch.SelectedIndex == 2)
            {
                // The raw trimmed text is bound as the amount value for an exact comparison.
                this.oleDbCommand1.Parameters.Add("@dataValue", Convert.ToString(this.textBoxSearch.Text.Trim()));
            }
            else if (this.comboBoxSearch.SelectedIndex == 3)
            {
                this.oleDbCommand1.Parameters.Add("@dataValue", "%" + Convert.ToString(this.textBoxSearch.Text.Trim()) + "%");
            }
            else if (this.comboBoxSearch.SelectedIndex == 4)
            {
                this.oleDbCommand1.Parameters.Add("@dataValue", "%" + Convert.ToString(this.textBoxSearch.Text.Trim()) + "%");
            }
            else if (this.comboBoxSearch.SelectedIndex == 5)
            {
                this.oleDbCommand1.Parameters.Add("@dataValue", "%" + Convert.ToString(this.textBoxSearch.Text.Trim()) + "%");
            }
            this.oleDbCommand1.Parameters.Add("@dateFrom", ls_date1);
            this.oleDbCommand1.Parameters.Add("@dateTo", ls_date2);

            // Redraw stays off while rows are appended one at a time, and it is turned back on
            // only after sorting.
            this.dw_list.SetRedrawOff();

            try
            {
                OleDbDataReader aodr_data = this.oleDbCommand1.ExecuteReader();
                // The flag is raised before Reset so that clearing and refilling the grid is not
                // treated as user editing.
                ib_retrieve = true;
                dw_list.Reset();
                while (aodr_data.Read())
                {
                    // InsertRow(0) appends after the last row, so rows arrive in the query's
                    // date-descending order before sortList applies the chosen sort.
                    ll_row = this.dw_list.InsertRow(0);
                    // Integer columns are read with GetInt32 and stored through SetItemDouble
                    // because the DataWindow numeric setter takes a double.
                    this.dw_list.SetItemDouble(ll_row, "sta_no", aodr_data.GetInt32(0));
                    // A NULL in any text column makes GetString throw; the catch then shows the
                    // message, and the rows read up to that point stay in the grid.
                    this.dw_list.SetItemString(ll_row, "st_name", aodr_data.GetString(1));
                    this.dw_list.SetItemDouble(ll_row, "st_as_amount", aodr_data.GetInt32(2));
                    this.dw_list.SetItemString(ll_row, "st_sell_to", aodr_data.GetString(3));
                    this.dw_list.SetItemString(ll_row, "st_as_memo", aodr_data.GetString(4));
                    this.dw_list.SetItemString(ll_row, "st_as_date", aodr_data.GetString(5));
                    this.dw_list.SetItemString(ll_row, "st_as_reason", aodr_data.GetString(6));
                }
                aodr_data.Close();
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }

            // Cleanup runs after the try block, so the command is disposed and the connection
            // closed whether the read succeeded or failed.
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            // The flag is cleared before sorting and selection, so the focus handler works
            // normally from here on.
            ib_retrieve = false;

            this.sortList();

            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();

            // Highlights and focuses the current row, if any, and places the cursor in the name
            // column for immediate editing.
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
                this.dw_list.Focus();
                this.dw_list.SetColumn("st_name");
            }
        }

        /// <summary>
        /// Appends a blank return row dated today, marks it as new and moves the selection to it;
        /// nothing is written to the database until save.
        /// </summary>
        private void labelAdd_Click(object sender, System.EventArgs e)
        {
            string ls_date;
            // Year plus an unpadded month gives five characters for months 1 to 9, for example
            // month 7 yields the year followed by "7", so that case is rebuilt with a leading zero
            // to keep the yyyyMM prefix.
            ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();

            if (ls_date.Length == 5)
            {
                ls_date = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
            }
            {
                // This bare block always runs; it pads the day to two digits so the result is
                // eight characters, the length labelSave_Click requires.
                if (DateTime.Now.Day < 10)
                {
                    ls_date = ls_date + "0" + DateTime.Now.Day.ToString();
                }
                else
                {
                    ls_date = ls_date + DateTime.Now.Day.ToString();
                }
            }
            int row;
            // The guarded handlers return early while the new row is inserted, focused and filled,
            // so its "I" status is not changed and selection is managed here instead.
            this.ib_retrieve = true;
            //선택취소
            if (this.dw_list.CurrentRow > 0)
            {
                // Clears the old highlight first because the flag stops the focus handler from
                // doing it during SetRow.
                this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
            }
            //신규행
            row = dw_list.InsertRow(0);
            // The "I" status makes labelSave_Click issue an INSERT for this row and lets
            // labelDelete_Click drop it without touching the database.
            this.dw_list.SetItemString(row, "row_status", "I");
            this.dw_list.SetRow(row);
            this.dw_list.SelectRow(row, true);
            this.dw_list.SetItemString(row, "st_as_date", ls_date);
            this.dw_list.ScrollToRow(row);
            this.ib_retrieve = false;
        }

        /// <summary>
        /// Removes the current row after confirmation, deleting it from stockASTable by sta_no
        /// unless it was never saved.
        /// </summary>
        private void labelDelete_Click(object sender, System.EventArgs e)
        {
            // AcceptText commits any value still being typed in the grid before rows are
            // inspected.
            this.dw_list.AcceptText();
            string ls_sqlcmd = "";
            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dw_list.CurrentRow < 0)
            {
                MessageBox.Show("삭제할 자료를 우선 선택해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            //새로 insert된 자료
            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "I")
            {
                this.dw_list.DeleteRow(this.dw_list.CurrentRow);
                if (this.dw_list.CurrentRow > 0)
                {
                    this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
                }
                return;
            }
            // A saved row is deleted from the table first and removed from the grid only after
            // ExecuteNonQuery returns, so a failing DELETE leaves the row on screen.
            if (this.oleDbConnection1.State == ConnectionState.Closed) this.oleDbConnection1.Open();
            ls_sqlcmd = " delete "
                + "		from stockASTable "
                + "	where ";
            ls_sqlcmd = ls_sqlcmd + "		sta_no = @sta_no";
            this.oleDbCommand1 = new OleDbCommand(ls_sqlcmd, this.oleDbConnection1);
            // sta_no comes back from the grid as a double and is bound as the single positional
            // parameter.
            this.oleDbCommand1.Parameters.Add("@sta_no", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "sta_no"));
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
            this.dw_list.DeleteRow(this.dw_list.CurrentRow);
            // After DeleteRow the grid moves the current row to a neighbour, which is highlighted
            // again to keep one visible selection.
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
            }
        }

        /// <summary>
        /// Writes all new and edited rows in two passes: the first validates every row and counts
        /// pending changes, and the second issues one statement per changed row.
        /// </summary>
        private void labelSave_Click(object sender, System.EventArgs e)
        {
            //검사
            string ls_sqlcmd = "";
            // Counts rows whose status is not "N", meaning inserted or edited rows waiting to be
            // written.
            int ll_row = 0;
            this.dw_list.AcceptText();
            if (this.oleDbConnection1.State == ConnectionState.Closed) this.oleDbConnection1.Open();
            // Validation covers every row, including unchanged "N" rows, and any failure closes
            // the connection and returns before a single statement runs.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                //신규 또는 수정된 row
                if (this.dw_list.GetItemString(i, "row_status") != "N")
                {
                    ll_row = ll_row + 1;
                }

                if (this.dw_list.IsItemNull(i, "st_name"))
                {
                    this.oleDbConnection1.Close();
                    System.Windows.Forms.MessageBox.Show("품명을 선택하지않은 반품 내역이 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The date must be exactly eight characters after trimming, matching the yyyyMMdd
                // form used everywhere else in this form.
                if (this.dw_list.GetItemString(i, "st_as_date").Trim().Length != 8)
                {
                    this.oleDbConnection1.Close();
                    System.Windows.Forms.MessageBox.Show("반품 일자가 정확하게 입력되지 않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.\r\n\r\n예) 2100/11/01", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // After Trim a space cannot be at index 0, so a result above zero means a space is
                // left inside the date, as an incompletely filled entry would leave.
                if (this.dw_list.GetItemString(i, "st_as_date").Trim().IndexOf(" ") > 0)
                {
                    this.oleDbConnection1.Close();
                    System.Windows.Forms.MessageBox.Show("반품 일자가 정확하게 입력되지 않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.\r\n\r\n예) 2100/11/01", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // With nothing pending the user is told so and no statements are sent.
            if (ll_row == 0)
            {
                this.oleDbConnection1.Close();
                System.Windows.Forms.MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //검색-저장
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                //저장할 내용이 없었다면
                if (this.dw_list.GetItemString(i, "row_status") == "N")
                {
                    // Unchanged rows are skipped, so only "I" rows and rows with any other status
                    // are written.
                    continue;
                }
                //신규
                if (this.dw_list.GetItemString(i, "row_status") == "I")
                {
                    // The INSERT lists no sta_no, so the key value of the new record is left to
                    // the database.
                    ls_sqlcmd = " insert into stockASTable ";
                    ls_sqlcmd += "		(st_name, st_as_amount, st_sell_to, st_as_memo, st_as_date, st_as_reason) ";
                    ls_sqlcmd += "	values ";
                    ls_sqlcmd += "		(@st_name, @st_as_amount, @st_sell_to, @st_as_memo, @st_as_date, @st_as_reason) ";
                    this.oleDbCommand1 = new OleDbCommand(ls_sqlcmd, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@st_name", this.dw_list.GetItemString(i, "st_name"));
                    this.oleDbCommand1.Parameters.Add("@st_as_amount", this.dw_list.GetItemDouble(i, "st_as_amount"));
                    // Blank text fields are stored as a single space rather than an empty string,
                    // in both the INSERT and the UPDATE branches.
                    if (this.dw_list.GetItemString(i, "st_sell_to").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_sell_to", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_sell_to", this.dw_list.GetItemString(i, "st_sell_to"));
                    }
                    if (this.dw_list.GetItemString(i, "st_as_memo").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_memo", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_memo", this.dw_list.GetItemString(i, "st_as_memo"));
                    }
                    if (this.dw_list.GetItemString(i, "st_as_date").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_date", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_date", this.dw_list.GetItemString(i, "st_as_date"));
                    }
                    if (this.dw_list.GetItemString(i, "st_as_reason").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_reason", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_reason", this.dw_list.GetItemString(i, "st_as_reason"));
                    }
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
                //수정
                else
                {
                    // Every status other than "N" and "I" is treated as an edit and updates all
                    // columns of the record matched by sta_no.
                    ls_sqlcmd = " update "
                        + "		stockASTable "
                        + " set "
                        + "		st_name = @st_name, "
                        + "		st_as_amount = @st_as_amount, "
                        + "		st_sell_to = @st_sell_to, "
                        + "		st_as_memo = @st_as_memo, "
                        + "		st_as_date = @st_as_date, "
                        + "		st_as_reason = @st_as_reason "
                        + "	where "
                        + "		sta_no = @sta_no ";
                    this.oleDbCommand1 = new OleDbCommand(ls_sqlcmd, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@st_name", this.dw_list.GetItemString(i, "st_name"));
                    this.oleDbCommand1.Parameters.Add("@st_as_amount", this.dw_list.GetItemDouble(i, "st_as_amount"));
                    if (this.dw_list.GetItemString(i, "st_sell_to").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_sell_to", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_sell_to", this.dw_list.GetItemString(i, "st_sell_to"));
                    }
                    if (this.dw_list.GetItemString(i, "st_as_memo").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_memo", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_memo", this.dw_list.GetItemString(i, "st_as_memo"));
                    }
                    if (this.dw_list.GetItemString(i, "st_as_date").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_date", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_date", this.dw_list.GetItemString(i, "st_as_date"));
                    }
                    if (this.dw_list.GetItemString(i, "st_as_reason").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_reason", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@st_as_reason", this.dw_list.GetItemString(i, "st_as_reason"));
                    }
                    //검색
                    this.oleDbCommand1.Parameters.Add("@sta_no", this.dw_list.GetItemDouble(i, "sta_no"));
                    // This command needs @sta_no last because OleDb binds by position and the
                    // WHERE placeholder follows the six SET placeholders.
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
            }
            // The connection is closed before loadData, which opens it again, and the reload
            // resets statuses and fetches keys for newly inserted rows.
            this.oleDbConnection1.Close();
            //데이타 로드
            this.loadData();
            System.Windows.Forms.MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Marks a loaded row as edited the first time one of its values changes; rows already "I"
        /// or "U" keep their status.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // Changes made while code fills or inserts rows are ignored, so only user edits change
            // a status.
            if (this.ib_retrieve == true) return;
            //상태값 확인
            this.dw_list.AcceptText();
            if (this.dw_list.GetItemString(e.RowNumber, "row_status") == "N")
            {
                this.dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }
        }

        /// <summary>
        /// Keeps exactly one highlighted row by clearing the row being left and selecting the row
        /// being entered.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            // The old row number is checked against 1..RowCount because it can be zero or out of
            // range, for example after a delete or on an empty grid.
            if (this.dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < this.dw_list.RowCount + 1)
            {
                this.dw_list.SelectRow(e.CurrentRowNumber, false);
            }
            if (e.NewRowNumber > 0)
            {
                this.dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        /// <summary>
        /// Reruns loadData with the current date range, search field and search text.
        /// </summary>
        private void labelSearch_Click(object sender, System.EventArgs e)
        {
            //데이타 로드
            this.loadData();
        }

        /// <summary>
        /// Left empty, so choosing another search field does not reload; the new field takes effect
        /// on the next search click, Enter in the text box or date change.
        /// </summary>
        private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Applies the stored sort, for example "st_as_date d" by default; an empty grid is left
        /// unsorted.
        /// </summary>
        private void sortList()
        {
            if (this.dw_list.RowCount > 0)
            {
                this.dw_list.SetSort(is_sort + " " + is_sortType);
                this.dw_list.Sort();
            }
        }

        /// <summary>
        /// Reloads both drop-down lists every time the form becomes active, so they show the
        /// current rows of clientTable and stockRegisterTable.
        /// </summary>
        private void FormStockInput_Activated(object sender, System.EventArgs e)
        {
            this.loadDDDW();
            this.dw_list.Focus();
        }

        private void loadDDDW()
        {
            // Both loaders open and close the shared connection themselves, so their order does
            // not matter.
            this.loadBuyFrom();
            this.loadStockName();

        }
        //드롭다운 리스트
        private void loadBuyFrom()
        {
            Sybase.DataWindow.DataWindowChild adwc_child = this.dw_list.GetChild("st_sell_to");
            if (this.oleDbConnection1.State == ConnectionState.Closed) this.oleDbConnection1.Open();
            try
            {
                string ls_cmd;
                ls_cmd = " select ";
                ls_cmd = ls_cmd + "		clientName ";
                ls_cmd = ls_cmd + "	from ";
                ls_cmd = ls_cmd + "		clientTable ";
                ls_cmd = ls_cmd + " order by ";
                ls_cmd = ls_cmd + "		clientName asc";
                this.oleDbCommand1 = new OleDbCommand(ls_cmd, this.oleDbConnection1);
                OleDbDataReader aodr_data = this.oleDbCommand1.ExecuteReader();
                // The child is cleared before filling, so repeated activation does not duplicate
                // entries.
                adwc_child.Reset();
                while (aodr_data.Read())
                {
                    if (aodr_data.GetString(0).Trim() != "")
                    {
                        int ll_row = adwc_child.InsertRow(0);
                        adwc_child.SetItemString(ll_row, "notedata", aodr_data.GetString(0));
                    }
                }
                aodr_data.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception ee1)
            {
                System.Windows.Forms.MessageBox.Show(ee1.Message);
            }
            // The connection is closed after the try block, so it is closed even when the query
            // fails and the message is shown.
            this.oleDbConnection1.Close();
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }
        /// <summary>
        /// Fills the drop-down child of the st_name column with names from stockRegisterTable, only
        /// those whose st_visible is 'Y', sorted ascending and skipping blanks.
        /// </summary>
        private void loadStockName()
        {
            Sybase.DataWindow.DataWindowChild adwc_child = this.dw_list.GetChild("st_name");
            if (this.oleDbConnection1.State == ConnectionState.Closed) this.oleDbConnection1.Open();
            try
            {
                string ls_cmd;
                ls_cmd = " select ";
                ls_cmd = ls_cmd + "		st_name ";
                ls_cmd = ls_cmd + "	from ";
                ls_cmd = ls_cmd + "		stockRegisterTable ";
                ls_cmd = ls_cmd + "	where ";
                ls_cmd = ls_cmd + "		st_visible = 'Y' ";
                ls_cmd = ls_cmd + " order by ";
                ls_cmd = ls_cmd + "		st_name asc";
                this.oleDbCommand1 = new OleDbCommand(ls_cmd, this.oleDbConnection1);
                OleDbDataReader aodr_data = this.oleDbCommand1.ExecuteReader();
                adwc_child.Reset();
                while (aodr_data.Read())
                {
                    if (aodr_data.GetString(0).Trim() != "")
                    {
                        int ll_row = adwc_child.InsertRow(0);
                        adwc_child.SetItemString(ll_row, "notedata", aodr_data.GetString(0));
                    }
                }
                aodr_data.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception ee1)
            {
                System.Windows.Forms.MessageBox.Show(ee1.Message);
            }
            this.oleDbConnection1.Close();
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Every change of either picker reruns the query immediately.
        /// </summary>
        private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
        {
            this.loadData();
        }

        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
        {
            this.loadData();
        }

        /// <summary>
        /// Exports the grid rows to an .xls file through dw_excel, with a first row holding the
        /// column titles.
        /// </summary>
        private void labelExcel_Click(object sender, System.EventArgs e)
        {
            string ls_filePath = "";
            int ll_row = 0;
            // Export is refused while any row has unsaved changes, so the file always matches what
            // is stored in the table.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "row_status") != "N")
                {
                    ll_row = ll_row + 1;
                }
            }
            if (ll_row > 0)
            {
                System.Windows.Forms.MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            ls_filePath = saveFileDialog1.FileName;
            // dw_excel is cleared and rebuilt on every export, so earlier exports leave nothing
            // behind.
            this.dw_excel.Reset();
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_excel.InsertRow(i);
                this.dw_excel.SetItemString(i, "st_as_date", this.dw_list.GetItemString(i, "st_as_date"));
                this.dw_excel.SetItemString(i, "st_name", this.dw_list.GetItemString(i, "st_name"));
                // The amount is copied as text because the same column also receives the title
                // text in the first row.
                this.dw_excel.SetItemString(i, "st_as_amount", this.dw_list.GetItemDouble(i, "st_as_amount").ToString());
                this.dw_excel.SetItemString(i, "st_as_reason", this.dw_list.GetItemString(i, "st_as_reason"));
                this.dw_excel.SetItemString(i, "st_sell_to", this.dw_list.GetItemString(i, "st_sell_to"));
                this.dw_excel.SetItemString(i, "st_as_memo", this.dw_list.GetItemString(i, "st_as_memo"));

            }
            // Inserting at row 1 after the data shifts every copied row down by one, so the title
            // row ends up first in the file.
            this.dw_excel.InsertRow(1);
            this.dw_excel.SetItemString(1, "st_as_date", "반품일자");
            this.dw_excel.SetItemString(1, "st_name", "품명");
            this.dw_excel.SetItemString(1, "st_as_amount", "반품수량");
            this.dw_excel.SetItemString(1, "st_as_reason", "반품사유");
            this.dw_excel.SetItemString(1, "st_sell_to", "거래처");
            this.dw_excel.SetItemString(1, "st_as_memo", "메모");
            try
            {
                // Column headers are not saved by the DataWindow, since the inserted first row
                // already serves as the header.
                this.dw_excel.SaveAs(ls_filePath, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.SystemDefault);
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Prints the grid's rows through dw_print, scaled down and stamped with today's date and
        /// the company name.
        /// </summary>
        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            // ShareData lets dw_print show dw_list's rows without copying them, so the printout
            // matches the grid, including its sort order.
            this.dw_list.ShareData(this.dw_print);
            double ldb_size1, ldb_size2, ldb_size3, ldb_size4;
            ldb_size1 = 640;
            ldb_size2 = 921;
            ldb_size3 = 100;
            // 640 / 921 * 100 is about 69.49, and Convert.ToInt32 rounds it to a zoom of 69
            // percent.
            ldb_size4 = ldb_size1 / ldb_size2 * ldb_size3;
            dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(ldb_size4).ToString() + "'");
            string ls_dateTime = DateTime.Now.Year.ToString() + " 년 " + DateTime.Now.Month.ToString() + " 월 " + DateTime.Now.Day.ToString() + " 일";
            this.dw_print.Modify("t_date.text = '출력일 : " + ls_dateTime + "'");
            // The heading text objects t_date and t_company are set through Modify expressions
            // with the value inside single quotes.
            this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            try
            {
                // A print dialog is shown before printing, and any exception from printing gives a
                // generic printer-problem message.
                this.dw_print.PrintDialog(true);
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the search box: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves,
        /// F7 exports, F8 prints and Enter searches.
        /// </summary>
        private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                if (e.Control == true)
                {
                    this.labelAdd_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                if (e.Control == true)
                {
                    this.labelDelete_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                this.labelSave_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                this.labelExcel_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }
            // Enter is checked in a separate if, but since it matches none of the keys above, each
            // key press triggers at most one action.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.labelSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Double-clicking a header text whose name ends in "_tt1" or "_tt2" sorts by the column
        /// named before that suffix.
        /// </summary>
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            string ls_objectName = this.dw_list.ObjectUnderMouse.Gob.Name;
            // ObjectUnderMouse gives the name of the DataWindow object under the pointer, which is
            // how a header is told apart from a data cell.
            if (ls_objectName.EndsWith("_tt1") || ls_objectName.EndsWith("_tt2"))
            {
                // The direction flips on every header double-click regardless of column, so
                // switching columns also reverses the order.
                if (this.is_sortType == "d")
                {
                    this.is_sortType = "a";
                }
                else
                {
                    this.is_sortType = "d";
                }
                // Stripping the suffix gives the column name, for example "st_name_tt1" becomes
                // "st_name", and sortList then applies "st_name a" when the previous direction was
                // "d".
                this.is_sort = ls_objectName.Replace("_tt1", "").Replace("_tt2", "");
                this.sortList();
            }
        }

        /// <summary>
        /// Same shortcuts as the search box, without Enter; InitializeComponent also attaches this
        /// handler to both date pickers and the search combo.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                if (e.Control == true)
                {
                    this.labelAdd_Click(sender, null);
                    return;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                if (e.Control == true)
                {
                    this.labelDelete_Click(sender, null);
                    return;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                this.labelSave_Click(sender, null);
                return;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                this.labelExcel_Click(sender, null);
                return;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }
        }

        private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Position tracking runs only when the application-wide ib_checkDwByMouse flag is set.
            if (millionaireMain.ib_checkDwByMouse == false) return;

            this.ip_nowMousePosition = e.Location;
        }

        private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (millionaireMain.ib_checkDwByMouse == false) return;

            // MouseMove can be raised again at the same point, so an unchanged position is ignored
            // and F9 is sent only after a real move.
            if (this.ip_nowMousePosition == e.Location) return;

            this.ip_nowMousePosition = e.Location;

            // SendKeys.Send queues an F9 keystroke to the active window each time the pointer
            // moves to a new position over the grid.
            System.Windows.Forms.SendKeys.Send("{F9}");
        }

    }
}
