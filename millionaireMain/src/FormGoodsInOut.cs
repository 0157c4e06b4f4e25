/*
 * Shows, for each stock item, the summed incoming and outgoing amounts over a chosen year, quarter
 * or month in a DataWindow list, and prints that list. The constructor points the Jet OLE DB
 * connection at the database folder, binds the list and print DataWindows to their library objects
 * and preselects the current year and month. Each time the form is activated, loadClient refills
 * the stock-name filter and loadData rebuilds the rows. loadData lists visible stock names, then
 * runs two SUM queries per row against the in and out tables and writes one shared max value
 * before sorting. ib_load keeps combo-change handlers from reloading while the code itself sets
 * selections, and is_sort/is_sortType hold the sort that sortList reapplies after reloads and
 * header double-clicks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;


using Microsoft.Office.Interop.Excel;
using System.Data;

namespace millionaireMain
{
    /// <summary>
    /// 동적 차트를 이용한 재고 통계 정보 창.
    /// </summary>
    public class FormGoodsInOut : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Holds one row per stock name with the columns stockname, amoney (incoming sum), bmoney
        /// (outgoing sum) and max.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;
        /// <summary>
        /// Created in the constructor and never added to the form's controls; it prints the list's
        /// rows through ShareData.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_print;
        private System.Windows.Forms.Panel panel1;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.ComboBox comboBoxMonth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ComboBox comboBoxStockName;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set to 3 at the end of the constructor.
        /// </summary>
        private int ii_radio = 1;
        /// <summary>
        /// While true, the year, month and stock combo handlers return at once, so selections made
        /// by code do not trigger loadData.
        /// </summary>
        private bool ib_load = true;

        /// <summary>
        /// Column name passed to SetSort; header double-clicks replace it with the clicked header's
        /// column.
        /// </summary>
        private string is_sort = "stockname";
        /// <summary>
        /// Sort direction for SetSort: "a" is ascending and "d" is descending.
        /// </summary>
        private string is_sortType = "a";

        public FormGoodsInOut()
        {
            // Must run first, because the lines below change controls that it creates.
            InitializeComponent();

            // application path.
            string is_appPath = System.Windows.Forms.Application.StartupPath;

            int ll_on;
            ll_on = 3;

            // DB 경로를 설정합니다.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // The "기본 폴더" setting means the default folder, so the database file is taken from
                // the application's startup folder. Any other value is used as the folder path
                // itself.
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + is_appPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            // 라이브러리를 설정합니다.
            dw_list.LibraryList = is_appPath + "\\millionaire.pbl";
            // Replaces the library path and object name that InitializeComponent assigned, so the
            // list loads from the library next to the executable.
            dw_list.DataWindowObject = "dw_goods_inout";

            // 인쇄용 데이터윈도
            dw_print = new Sybase.DataWindow.DataWindowControl();

            // 라이브러리를 설정합니다.
            dw_print.LibraryList = is_appPath + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_goods_inout_print";

            dw_list.SetRedrawOn();
            dw_print.SetRedrawOn();

            // Setting SelectedIndex below raises SelectedIndexChanged. The flag makes those
            // handlers return instead of querying before the form is shown.
            ib_load = true;

            // 년도, 분기 세팅.
            for (int i = 2005; i < 2101; i++)
            {
                // Adds 96 entries, "2005 년" through "2100 년", so an entry's index equals its year
                // minus 2005.
                this.comboBoxYear.Items.Add(i.ToString()+" 년");
            }

            // For 2024 this gives index 19, the entry "2024 년". If the current year is outside
            // 2005–2100, the index is out of range and the assignment throws.
            this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
            // The month combo holds "전체월" (all) at 0, quarters 1–4 at 1–4, and months 1–12 at
            // 5–16. That is why the month number plus 4 selects it; March gives index 7, "3 월".
            this.comboBoxMonth.SelectedIndex = System.DateTime.Now.Month + 4;
            
            ib_load = false;
            ii_radio = ll_on;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout. It wires the combos' KeyDown to the F8 print handler and their
        /// SelectedIndexChanged to the reload handlers, and wires Load and Activated on the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGoodsInOut));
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
            this.label2.Text = "출   고";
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
            this.label1.Text = "입   고";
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
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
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
            this.saveFileDialog1.FileName = "유리트간편장부_재고별입고출고통계";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormGoodsInOut
            // 
            this.ClientSize = new System.Drawing.Size(1024, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormGoodsInOut";
            this.ShowInTaskbar = false;
            this.Text = "재고별 입고 · 출고 통계";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormGoodsInOut_Activated);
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
            string select = "";
            int ll_row = 0;

            // Takes the first four characters of an entry such as "2024 년" to get "2024".
            string ls_year = comboBoxYear.SelectedItem.ToString().Substring(0, 4);
            int li_month = comboBoxMonth.SelectedIndex + 1;

            // Starting at 1 rather than 0 keeps the written max at 1.1 or more even when every sum
            // is zero or the list is empty.
            double max = 1;
            double temp = 0;

            // The connection is closed again at the end of this method, so each call opens it
            // anew.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // Redraw stays off while rows are added and filled, and is turned back on only after
            // sorting.
            dw_list.SetRedrawOff();

            dw_list.Reset();

            select = " select ";
            select += "		st_name ";
            select += "	from ";
            select += "		stockRegisterTable ";
            select += "	where ";
            select += "		st_visible = 'Y' ";

            // Index 0 is the "[모든 재고 출력]" (all stock) entry that loadClient inserts, so only a
            // specific name narrows the query to that single item.
            if (comboBoxStockName.SelectedIndex > 0)
            {
                select += "		and st_name = @st_name";
            }

            this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.Add("@st_name", comboBoxStockName.SelectedItem.ToString());
            OleDbDataReader odr = oleDbCommand1.ExecuteReader();

            while (odr.Read())
            {
                // InsertRow(0) appends a row at the end; the returned 1-based row number receives
                // the name.
                ll_row = dw_list.InsertRow(0);
                dw_list.SetItemString(ll_row, "stockname", odr.GetString(0));
            }

            odr.Close();
            oleDbCommand1.Dispose();

            string ls_max = "";

            // DataWindow rows are 1-based, so the loop runs from 1 to RowCount inclusive.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                //전체
                if (comboBoxMonth.SelectedIndex == 0)
                {
                    string date_from = "",
                           date_to = "";

                    // Compared as text, '20240000' to '20249999' brackets any date stored as a
                    // year, two-digit month and two-digit day within 2024.
                    date_from = ls_year + "0000";
                    date_to = ls_year + "9999";

                    // 입고
                    select = " select ";
                    select += "		sum (st_input_amount) ";
                    select += " from ";
                    select += "		stockInTable ";
                    select += "	where ";
                    select += "		st_name = @st_name ";
                    select += "		and st_input_date between '" + date_from + "' and '" + date_to + "'";

                    this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);

                    this.oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));

                    ls_max = this.oleDbCommand1.ExecuteScalar().ToString();

                    if (ls_max.Trim() == "")
                    {
                        ls_max = "0";
                    }

                    temp = Convert.ToDouble(ls_max);

                    this.oleDbCommand1.Dispose();

                    // amoney holds the incoming total for the row's stock name.
                    dw_list.SetItemDouble(i, "amoney", temp);

                    // max tracks the largest incoming or outgoing total across all rows and feeds
                    // the shared max column written after the loop.
                    if (max < temp)
                    {
                        max = temp;
                    }

                    // 출고
                    select = " select ";
                    select += "		sum (st_sell_amount) ";
                    select += " from ";
                    select += "		stockOutTable ";
                    select += "	where ";
                    select += "		st_name = @st_name ";
                    select += "		and st_output_date between '" + date_from + "' and '" + date_to + "'";

                    this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);

                    this.oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));

                    ls_max = this.oleDbCommand1.ExecuteScalar().ToString();

                    if (ls_max.Trim() == "")
                    {
                        ls_max = "0";
                    }

                    temp = Convert.ToDouble(ls_max);

                    this.oleDbCommand1.Dispose();

                    // bmoney holds the outgoing total for the same stock and period.
                    dw_list.SetItemDouble(i, "bmoney", temp);

                    if (max < temp)
                    {
                        max = temp;
                    }

                }
                // 분기
                else if (comboBoxMonth.SelectedIndex < 5)
                {
                    string date_from = "",
                           date_to = "";

                    int from = 0,
                        to = 0;

                    // Quarter index q spans months 3q-2 to 3q. For example, index 2 gives from=4
                    // and to=6.
                    from = (comboBoxMonth.SelectedIndex - 1) * 3 + 1;
                    to = comboBoxMonth.SelectedIndex * 3;

                    if (from < 10)
                    {
                        // Months below 10 are padded to two digits. Quarter 2 of 2024 gives the
                        // range '20240400' to '20240699'.
                        date_from = ls_year + "0" + from.ToString() + "00";
                    }
                    else
                    {
                        // Only quarter 4 reaches this branch: from=10 gives '20241000', with to=12
                        // giving '20241299'.
                        date_from = ls_year + from.ToString() + "00";
                    }

                    if (to < 10)
                    {
                        date_to = ls_year + "0" + to.ToString() + "99";
                    }
                    else
                    {
                        date_to = ls_year + to.ToString() + "99";
                    }

                    // 입고
                    select = " select ";
                    select += "		sum (st_input_amount) ";
                    select += " from ";
                    select += "		stockInTable ";
                    select += "	where ";
                    select += "		st_name = @st_name ";
                    select += "		and st_input_date between '" + date_from + "' and '" + date_to + "'";

                    this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);

                    this.oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));

                    ls_max = this.oleDbCommand1.ExecuteScalar().ToString();

                    if (ls_max.Trim() == "")
                    {
                        ls_max = "0";
                    }

                    temp = Convert.ToDouble(ls_max);

                    this.oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(i, "amoney", temp);

                    if (max < temp)
                    {
                        max = temp;
                    }

                    //출고
                    select = " select ";
                    select += "		sum (st_sell_amount) ";
                    select += " from ";
                    select += "		stockOutTable ";
                    select += "	where ";
                    select += "		st_name = @st_name ";
                    select += "		and st_output_date between '" + date_from + "' and '" + date_to + "'";

                    this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);

                    this.oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));

                    ls_max = this.oleDbCommand1.ExecuteScalar().ToString();

                    if (ls_max.Trim() == "")
                    {
                        ls_max = "0";
                    }

                    temp = Convert.ToDouble(ls_max);

                    this.oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(i, "bmoney", temp);

                    if (max < temp)
                    {
                        max = temp;
                    }

                }
                // 월
                else
                {
                    string date_from = "",
                           date_to = "";

                    // Month entries start at index 5, so subtracting 4 gives the month number.
                    // Index 7 gives 3, padded below to "03" for the range '20240300'–'20240399'.
                    li_month = comboBoxMonth.SelectedIndex - 4;

                    string month = li_month.ToString();

                    if (month.Length == 1)
                    {
                        month = "0" + li_month.ToString();
                    }

                    date_from = ls_year + month + "00";
                    date_to = ls_year + month + "99";

                    // 입고
                    select = " select ";
                    select += "		sum (st_input_amount) ";
                    select += " from ";
                    select += "		stockInTable ";
                    select += "	where ";
                    select += "		st_name = @st_name ";
                    select += "		and st_input_date between '" + date_from + "' and '" + date_to + "'";

                    this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);

                    this.oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));

                    ls_max = this.oleDbCommand1.ExecuteScalar().ToString();

                    if (ls_max.Trim() == "")
                    {
                        ls_max = "0";
                    }

                    temp = Convert.ToDouble(ls_max);

                    this.oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(i, "amoney", temp);

                    if (max < temp)
                    {
                        max = temp;
                    }

                    // 출고
                    select = " select ";
                    select += "		sum (st_sell_amount) ";
                    select += " from ";
                    select += "		stockOutTable ";
                    select += "	where ";
                    select += "		st_name = @st_name ";
                    select += "		and st_output_date between '" + date_from + "' and '" + date_to + "'";

                    this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);

                    this.oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));

                    ls_max = this.oleDbCommand1.ExecuteScalar().ToString();

                    if (ls_max.Trim() == "")
                    {
                        ls_max = "0";
                    }

                    temp = Convert.ToDouble(ls_max);

                    this.oleDbCommand1.Dispose();

                    dw_list.SetItemDouble(i, "bmoney", temp);

                    if (max < temp)
                    {
                        max = temp;
                    }

                }

            }

            // Every row gets the same value, 10% above the largest total; a largest total of 500
            // gives 550.
            for (int j = 1; j < dw_list.RowCount + 1; j++)
            {
                dw_list.SetItemDouble(j, "max", max * 1.1);
            }

            oleDbConnection1.Close();

            // Re-applies the current is_sort/is_sortType, because the rows were inserted in query
            // order.
            sortList();

            dw_list.SetRedrawOn();

            // Forces a repaint after redraw is turned back on, so the new values and max appear
            // immediately.
            dw_list.Invalidate();
            dw_list.Refresh();
        }

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
        }

        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
        }

        private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load)
                return;

            this.loadData();
        }

        private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load)
                return;

            this.loadData();
        }

        /// <summary>
        /// Rebuilds the stock combo from every name in stockRegisterTable in ascending order.
        /// Unlike loadData, it does not filter on st_visible, and the designer's three sort entries
        /// are cleared here.
        /// </summary>
        private void loadClient()
        {
            string select = "";

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            select = " select ";
            select += "		st_name ";
            select += " from ";
            select += "		stockRegisterTable ";
            select += "	order by ";
            select += "		st_name asc ";

            this.oleDbCommand1 = new OleDbCommand(select, this.oleDbConnection1);

            OleDbDataReader drtcli = oleDbCommand1.ExecuteReader();

            comboBoxStockName.Items.Clear();
            comboBoxStockName.Items.Add("[모든 재고 출력]");

            while (drtcli.Read())
            {
                comboBoxStockName.Items.Add(drtcli.GetString(0).ToString());
            }

            this.oleDbCommand1.Dispose();
            drtcli.Close();

            oleDbConnection1.Close();

            // Selecting the first entry raises comboBoxClient_SelectedIndexChanged. The flag stops
            // that from calling loadData, which the Activated handler runs next anyway.
            ib_load = true;
            comboBoxStockName.SelectedIndex = 0;
            ib_load = false;

        }

        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            string ls_year = comboBoxYear.SelectedItem.ToString().Substring(0, 4);
            int li_month = comboBoxMonth.SelectedIndex + 1;

            string month = li_month.ToString();

            // After ShareData, the print DataWindow shows the same rows as the list, including
            // their current values and order, without another query.
            dw_list.ShareData(dw_print);

            double pageWidth = 640;
            double pageLength = 640;

            double unit = 100;
            // With both page sizes at 640 the ratio is 1, so the zoom sent to the print DataWindow
            // is 100.
            double zoom = (pageWidth / pageLength) * unit;

            this.dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(zoom) + "'");

            // Joins the selected entries, for example "2024 년" and "3 월", into the print header's
            // date text.
            this.dw_print.Modify("t_date.text = '통계기준 : " + comboBoxYear.SelectedItem.ToString() + comboBoxMonth.SelectedItem.ToString() + "'");

            this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

            try
            {
                // Any exception from the print dialog or printing is caught and reported with a
                // message box instead of ending the handler.
                this.dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Re-sorts the existing rows without querying again, unless ib_load is set.
        /// </summary>
        private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load) return;

            sortList();
        }

        /// <summary>
        /// Runs on every activation. Each time the form regains focus, the stock filter resets to
        /// all stock and all sums are queried again while a FormLoading window is shown.
        /// </summary>
        private void FormGoodsInOut_Activated(object sender, System.EventArgs e)
        {
            FormLoading fl = new FormLoading();

            fl.Show();

            loadClient();
            loadData();

            fl.Close();

            dw_list.Focus();
        }

        /// <summary>
        /// Changing the stock filter reloads the rows, filtered to the chosen name or including
        /// every visible name at index 0.
        /// </summary>
        private void comboBoxClient_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_load) return;

            this.loadData();
        }

        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            // Reads the name of the DataWindow object under the mouse when the double-click
            // happens.
            string objectName = dw_list.ObjectUnderMouse.Gob.Name;


            // 제목 부분을 더블 클릭할 경우 재정렬
            if ((objectName.EndsWith("_tt1")) || (objectName.EndsWith("_tt2")))
            {
                // 소트
                if (this.is_sortType == "d")
                {
                    this.is_sortType = "a";
                }
                else
                {
                    this.is_sortType = "d";
                }

                this.is_sort = objectName.Replace("_tt1", "").Replace("_tt2", "");
                sortList();
            }
        }

        private void sortList()
        {
            // Sorting is skipped when the list has no rows.
            if (dw_list.RowCount > 0)
            {
                // Builds a sort string such as "stockname a" from the current column and
                // direction.
                dw_list.SetSort(this.is_sort + " " + this.is_sortType);
                dw_list.Sort();
            }
        }

        /// <summary>
        /// Attached to the list and to all three combos, so F8 in any of them opens printing; it
        /// passes null for the event arguments, which labelPrint_Click does not read.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }
        }
    }
}
