/*
 * Shows purchase and sales totals for each stock item over a chosen year, quarter or month, and
 * prints that grid. The data is read from a Jet database into a DataWindow grid. Each time the
 * form is activated, loadClient refills the stock-name filter and loadData rebuilds the grid;
 * changing the year, period or stock combo also calls loadData. loadData lists the visible stock
 * names and sums each one's stockInTable and stockOutTable amounts over a text date range. It then
 * writes one shared scale value into every row and re-applies the current sort. The ib_load flag
 * stops the combo handlers from reloading while code sets selections, and is_sort and is_sortType
 * hold the sort that header double-clicks change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using Sybase.DataWindow;


namespace millionaireMain
{
    public class FormGoodsStat : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Grid that loadData fills; its rows are 1-based and hold the columns stockname, bmoney,
        /// amoney and max.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;
        /// <summary>
        /// Print copy of the grid, created in the constructor and never added to the form;
        /// labelPrint_Click makes it share dw_list's rows.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_print;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Opened on demand by loadData and loadClient and closed again at the end of each.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// Replaced by a new command for every query, and disposed after each use.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.ComboBox comboBoxMonth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Stock filter; index 0 is the all-stock entry that loadClient adds, and the designer's
        /// sort-label items are replaced on the first load.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxStockName;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set to 3 at the end of the constructor.
        /// </summary>
        int ii_radio = 1;
        /// <summary>
        /// While true, the combo SelectedIndexChanged handlers return at once, so selections set in
        /// code do not trigger a reload.
        /// </summary>
        bool ib_load = true;

        /// <summary>
        /// Sort column name passed to SetSort; starts on the stock name and changes when a header
        /// is double-clicked.
        /// </summary>
        string is_sort = "stockname";
        /// <summary>
        /// Sort direction, "a" or "d", toggled by each header double-click.
        /// </summary>
        string is_sortType = "a";

        public FormGoodsStat()
        {
            InitializeComponent();

            string s_Path = Application.StartupPath;
            int i = 3;
            

            // Uses the startup folder when the configured folder equals the default-folder label;
            // otherwise it opens Millionaire.dtz inside the configured folder.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + s_Path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }

            // Points both DataWindows at the library in the startup folder, replacing the
            // LibraryList and object set in InitializeComponent.
            dw_list.LibraryList = s_Path + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_stock_stat";

            dw_print = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList = s_Path + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_stock_stat_print";

            dw_list.SetRedrawOn();
            dw_print.SetRedrawOn();

            // Raised around the combo setup so that setting SelectedIndex below does not call
            // loadData before the form is shown.
            ib_load = true;

            // Adds the years 2005 through 2100, so list index = year − 2005.
            for (int i1 = 2005; i1 < 2101; i1++)
            {
                comboBoxYear.Items.Add(i1.ToString() + " 년");
            }

            // Selects the current year, e.g. 2024 → index 19.
            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
            // Month items start at index 5 after the whole-year entry and four quarter entries, so
            // March (3) → index 7.
            comboBoxMonth.SelectedIndex = DateTime.Now.Month + 4;

            ib_load = false;
            ii_radio = i;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGoodsStat));
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxStockName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.labelPrint = new System.Windows.Forms.Label();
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
            this.panel2.Controls.Add(this.comboBoxStockName);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxMonth);
            this.panel2.Controls.Add(this.comboBoxYear);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1024, 36);
            this.panel2.TabIndex = 135;
            // 
            // comboBoxStockName
            // 
            this.comboBoxStockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStockName.Items.AddRange(new object[] {
            "거래처별 정렬",
            "매출별 정렬",
            "매입별 정렬"});
            this.comboBoxStockName.Location = new System.Drawing.Point(165, 8);
            this.comboBoxStockName.Name = "comboBoxStockName";
            this.comboBoxStockName.Size = new System.Drawing.Size(156, 20);
            this.comboBoxStockName.TabIndex = 141;
            this.comboBoxStockName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxStockName.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(58)), ((System.Byte)(250)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(626, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 20);
            this.label2.TabIndex = 139;
            this.label2.Text = "매   입";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Red;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(541, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 138;
            this.label1.Text = "매   출";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Items.AddRange(new object[] {
            "전체월",
            "1 분기",
            "2 분기",
            "3 분기",
            "4 분기",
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
            this.comboBoxMonth.Location = new System.Drawing.Point(80, 8);
            this.comboBoxMonth.MaxDropDownItems = 12;
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(70, 20);
            this.comboBoxMonth.TabIndex = 137;
            this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(70, 20);
            this.comboBoxYear.TabIndex = 136;
            this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(915, 8);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 129;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_inout_statics";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.None;
            this.dw_list.Size = new System.Drawing.Size(1024, 482);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 482);
            this.panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편장부_재고별매입매출통계";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormGoodsStat
            // 
            this.ClientSize = new System.Drawing.Size(1024, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormGoodsStat";
            this.ShowInTaskbar = false;
            this.Text = "재고별 매입 · 매출 통계";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormGoodsStat_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        private void FormCodeManager_Load(object sender, System.EventArgs e)
        {
        }

        private void loadData()
        {
            string sql = "";
            int ii = 0;

            // Takes the first four characters of the year item, e.g. the item for 2024 → "2024".
            string years = comboBoxYear.SelectedItem.ToString().Substring(0, 4);
            int month = comboBoxMonth.SelectedIndex + 1;

            // Tracks the largest sum across all rows and both columns; starting at 1 keeps the
            // written scale at least 1.1 when every sum is zero.
            double max = 1;
            double money = 0;


            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

            // Drawing stays off while rows are added and filled; it is turned back on at the end
            // of the method.
            dw_list.SetRedrawOff();
            dw_list.Reset();
            
            //----------------- 재고 이름만 부르고 

            sql = " select ";
            sql += "		st_name ";
            sql += "	from ";
            sql += "		stockRegisterTable ";
            sql += "	where ";
            sql += "		st_visible = 'Y' ";

            // A name filter is added only when a specific stock is chosen; index 0 lists every
            // visible stock.
            if (comboBoxStockName.SelectedIndex > 0)
            {
                sql += "		and st_name = @st_name";
            }


            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
            oleDbCommand1.Parameters.Add("@st_name", comboBoxStockName.SelectedItem.ToString());

            System.Data.OleDb.OleDbDataReader ds1 = oleDbCommand1.ExecuteReader();


            while (ds1.Read())
            {
                // InsertRow(0) appends a row after the last one and returns its row number, which
                // then receives the name.
                ii = dw_list.InsertRow(0);

                dw_list.SetItemString(ii, "stockname", ds1.GetString(0));
            }
            ds1.Close();
            oleDbCommand1.Dispose();

            //----------------- 지정기간 계산

            string ds2 = "";
            // Fills every row with two sums: purchases into bmoney and sales into amoney.
            for (int ri = 1; ri < dw_list.RowCount + 1; ri++)
            {
                // Index 0 covers the whole year: the bounds "YYYY0000" to "YYYY9999" compare as
                // text and bracket any eight-digit date string of that year.
                if (comboBoxMonth.SelectedIndex == 0)   // 전체년수 계산
                {
                    // 입고
                    string fromdate = "";
                    string todate = "";

                    fromdate = years + "0000";
                    todate = years + "9999";

                    sql = " select ";
                    sql += "		sum (st_input_amount * st_price) ";
                    sql += " from ";
                    sql += "		stockInTable ";
                    sql += "	where ";
                    sql += "		st_name = @st_name ";
                    sql += "		and st_input_date between @fromdate and @todate";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(ri, "stockname"));
                    oleDbCommand1.Parameters.Add("@fromdate", fromdate);
                    oleDbCommand1.Parameters.Add("@todate", todate);

                    // SUM over no matching rows gives DBNull, whose ToString is empty; the next
                    // line turns that into 0 before conversion.
                    ds2 = oleDbCommand1.ExecuteScalar().ToString();

                    if (ds2.Trim() == "") ds2 = "0";
                    money = Convert.ToDouble(ds2);
                    oleDbCommand1.Dispose();

                    // bmoney holds the stockInTable sum of input amount × price.
                    dw_list.SetItemDouble(ri, "bmoney", money);
                    if (max < money) max = money;

                    //출고

                    sql = " select ";
                    sql += "		sum (st_sell_amount * st_each_price) ";
                    sql += " from ";
                    sql += "		stockOutTable ";
                    sql += "	where ";
                    sql += "		st_name = @st_name ";
                    sql += "		and st_output_date between @fromdate and @todate";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(ri, "stockname"));
                    oleDbCommand1.Parameters.Add("@fromdate", fromdate);
                    oleDbCommand1.Parameters.Add("@todate", todate);

                    ds2 = oleDbCommand1.ExecuteScalar().ToString();

                    if (ds2.Trim() == "") ds2 = "0";
                    money = Convert.ToDouble(ds2);
                    oleDbCommand1.Dispose();

                    // amoney holds the stockOutTable sum of sell amount × each price.
                    dw_list.SetItemDouble(ri, "amoney", money);
                    if (max < money) max = money;
                }
                else if (comboBoxMonth.SelectedIndex < 5)
                {
                    //분기 계산
                    int fretors = 0;
                    int totors = 0;
                    string fromdate = "";
                    string todate = "";

                    // Quarter n covers months 3n−2 through 3n; for index 2, fretors = 4 and totors
                    // = 6, so the range is "YYYY0400" to "YYYY0699".
                    fretors = ((comboBoxMonth.SelectedIndex - 1) * 3) + 1;
                    totors = (comboBoxMonth.SelectedIndex) * 3;

                    // Zero-pads one-digit months so the bounds stay eight characters and compare
                    // correctly as text.
                    if (fretors < 10) fromdate = years + "0" + fretors.ToString() + "00";
                    else fromdate = years + fretors.ToString() + "00";
                    if (totors < 10) todate = years + "0" + totors.ToString() + "99";
                    else todate = years + totors.ToString() + "99";

                    sql = " select ";
                    sql += "		sum (st_input_amount * st_price) ";
                    sql += " from ";
                    sql += "		stockInTable ";
                    sql += "	where ";
                    sql += "		st_name = @st_name ";
                    sql += "		and st_input_date between @fromdate and @todate";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(ri, "stockname"));
                    oleDbCommand1.Parameters.Add("@fromdate", fromdate);
                    oleDbCommand1.Parameters.Add("@todate", todate);

                    ds2 = oleDbCommand1.ExecuteScalar().ToString();

                    if (ds2.Trim() == "") ds2 = "0";
                    money = Convert.ToDouble(ds2);
                    oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(ri, "bmoney", money);
                    if (max < money) max = money;

                    //출고

                    sql = " select ";
                    sql += "		sum (st_sell_amount * st_each_price) ";
                    sql += " from ";
                    sql += "		stockOutTable ";
                    sql += "	where ";
                    sql += "		st_name = @st_name ";
                    sql += "		and st_output_date between @fromdate and @todate";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(ri, "stockname"));
                    oleDbCommand1.Parameters.Add("@fromdate", fromdate);
                    oleDbCommand1.Parameters.Add("@todate", todate);

                    ds2 = oleDbCommand1.ExecuteScalar().ToString();

                    if (ds2.Trim() == "") ds2 = "0";
                    money = Convert.ToDouble(ds2);
                    oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(ri, "amoney", money);
                    if (max < money) max = money;
                }
                else
                {
                    // 월 계산 
                    string fromdate = "";
                    string todate = "";
                    // Indexes 5–16 map to months 1–12, e.g. index 7 → 3 → "03" → "YYYY0300" to
                    // "YYYY0399".
                    month = comboBoxMonth.SelectedIndex - 4;
                    string smonth = month.ToString();

                    if (smonth.Length == 1) smonth = "0" + month.ToString();

                    fromdate = years + smonth + "00";
                    todate = years + smonth + "99";

                    sql = " select ";
                    sql += "		sum (st_input_amount * st_price) ";
                    sql += " from ";
                    sql += "		stockInTable ";
                    sql += "	where ";
                    sql += "		st_name = @st_name ";
                    sql += "		and st_input_date between @fromdate and @todate";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(ri, "stockname"));
                    oleDbCommand1.Parameters.Add("@fromdate", fromdate);
                    oleDbCommand1.Parameters.Add("@todate", todate);

                    ds2 = oleDbCommand1.ExecuteScalar().ToString();

                    if (ds2.Trim() == "") ds2 = "0";
                    money = Convert.ToDouble(ds2);
                    oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(ri, "bmoney", money);
                    if (max < money) max = money;

                    //출고

                    sql = " select ";
                    sql += "		sum (st_sell_amount * st_each_price) ";
                    sql += " from ";
                    sql += "		stockOutTable ";
                    sql += "	where ";
                    sql += "		st_name = @st_name ";
                    sql += "		and st_output_date between @fromdate and @todate";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(ri, "stockname"));
                    oleDbCommand1.Parameters.Add("@fromdate", fromdate);
                    oleDbCommand1.Parameters.Add("@todate", todate);

                    ds2 = oleDbCommand1.ExecuteScalar().ToString();

                    if (ds2.Trim() == "") ds2 = "0";
                    money = Convert.ToDouble(ds2);
                    oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(ri, "amoney", money);
                    if (max < money) max = money;
                }
            }
            
            // Every row gets the same value, 10% above the largest sum, e.g. a largest sum of
            // 500,000 gives 550,000.
            for (int ri = 1; ri < dw_list.RowCount + 1; ri++)
            {
                dw_list.SetItemDouble(ri, "max", max * 1.1);
            }

            // The connection is closed before sorting, because sortList works only on the grid.
            oleDbConnection1.Close();


            // Re-applies the last chosen sort, since the rows were appended in reader order.
            sortList();

            dw_list.SetRedrawOn();
            // Redraws the grid now that all rows and values are in place.
            dw_list.Invalidate(false);
            dw_list.Refresh();
        }

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {

        }

        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {

        }

        /// <summary>
        /// Changing the year rebuilds the whole grid unless the change came from code during
        /// loading.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load)
                return;

            loadData();
        }

        /// <summary>
        /// Changing the period rebuilds the whole grid unless the change came from code during
        /// loading.
        /// </summary>
        private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load)
                return;

            loadData();
        }

        /// <summary>
        /// Lists every registered stock name in ascending order with no visibility filter, while
        /// loadData only shows rows with st_visible = 'Y'; choosing a hidden name therefore gives
        /// an empty grid.
        /// </summary>
        private void loadClient()
        {
            string sql = "";

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();


            sql = " select ";
            sql += "		st_name ";
            sql += " from ";
            sql += "		stockRegisterTable ";
            sql += "	order by ";
            sql += "		st_name asc ";


            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
            System.Data.OleDb.OleDbDataReader ds = oleDbCommand1.ExecuteReader();

            // Clearing and re-adding puts the all-stock entry at index 0, which loadData reads as
            // "no name filter".
            comboBoxStockName.Items.Clear();
            comboBoxStockName.Items.Add("[모든 재고 출력]");

            while (ds.Read())
            {
                comboBoxStockName.Items.Add(ds.GetString(0).ToString());
            }
            oleDbCommand1.Dispose();
            ds.Close();
            oleDbConnection1.Close();

            // Resetting to index 0 under ib_load avoids a reload from
            // comboBoxClient_SelectedIndexChanged; the caller loads the data next.
            ib_load = true;
            comboBoxStockName.SelectedIndex = 0;
            ib_load = false;
        }

        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            string years = comboBoxYear.SelectedItem.ToString().Substring(0, 4);
            int month = comboBoxMonth.SelectedIndex + 1;
            string monthr = month.ToString();

            // dw_print now shows dw_list's rows, so it prints the current totals and sort order.
            dw_list.ShareData(dw_print);

            double items = 640;
            double datawindows = 640;
            double persents = 100;
            // 640 / 640 × 100 gives a zoom of 100.
            double max = items / datawindows * persents;

            dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(max).ToString() + "'");

            // The date caption joins the selected year and period texts; the company caption comes
            // from millionaireMain.is_name.
            dw_print.Modify("t_date.text = '통계기준 : " + comboBoxYear.SelectedItem.ToString() + comboBoxMonth.SelectedItem.ToString() + "'");
            dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

            try
            {
                // Any exception from the print dialog or the print job is caught and shown as a
                // warning message.
                dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Re-sorts the rows already loaded without querying again.
        /// </summary>
        private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load)
                return;

            sortList();
        }

        /// <summary>
        /// Runs on every activation, not only the first one, so returning to the form resets the
        /// stock filter to all stock and reloads the totals while a loading form is shown.
        /// </summary>
        private void FormGoodsStat_Activated(object sender, System.EventArgs e)
        {
            FormLoading f = new FormLoading();
            f.Show();

            loadClient();
            loadData();

            f.Close();

            dw_list.Focus();
        }

        /// <summary>
        /// Changing the stock filter reruns the query with or without the name condition.
        /// </summary>
        private void comboBoxClient_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load)
                return;

            loadData();
        }

        /// <summary>
        /// Only header objects whose names end in _tt1 or _tt2 sort the grid; the column name is
        /// the object name with that suffix removed, e.g. "amoney_tt1" → "amoney".
        /// </summary>
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            string colum = dw_list.ObjectUnderMouse.Gob.Name;

            if (colum.EndsWith("_tt1") || colum.EndsWith("_tt2"))
            {
                // The direction flips on every header double-click, even when a different column
                // is chosen.
                if (is_sortType == "d")
                {
                    is_sortType = "a";
                }
                else
                {
                    is_sortType = "d";
                }

                is_sort = colum.Replace("_tt1", "").Replace("_tt2", "");

                sortList();
            }
        }

        /// <summary>
        /// Builds a sort string such as "stockname a" and skips sorting an empty grid.
        /// </summary>
        private void sortList()
        {
            if (dw_list.RowCount > 0)
            {
                dw_list.SetSort(is_sort + " " + is_sortType);
                dw_list.Sort();
            }
        }

        /// <summary>
        /// Wired to the grid and all three combos, so F8 prints from any of them; the print handler
        /// is passed null event args.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click(sender, null);
            }
        }
    }
}
