/*
 * Shows per-stock sales totals for a chosen year, month or single day in a DataWindow, and prints
 * them through a second DataWindow that shares its rows. The constructor points the Jet connection
 * at the database file, binds both DataWindows to the same object and preselects the current year
 * and month. ib_load is raised around programmatic selections so the change handlers don't reload.
 * Each activation refills the stock list and calls loadData, which builds one row per visible
 * stock, fills its unit price and period sales sums, sorts, sets the title and optionally drops
 * unsold rows. Double-clicking a header re-sorts, and F8 prints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;
using System.Resources;

namespace millionaireMain
{
    public class FormStockStasByDay : System.Windows.Forms.Form
    {
        private Sybase.DataWindow.DataWindowControl dw_list;
        private Panel panel2;
        private Panel panel1;
        private DataWindowControl dw_print;
        private OleDbConnection oleDbConnection1;
        private OleDbCommand oleDbCommand1;
        private Label labelPrint;
        private int ii_radio = 1;
        /// <summary>
        /// Raised while code sets combo box selections, so the SelectedIndexChanged handlers return
        /// early instead of calling loadData.
        /// </summary>
        private bool ib_load = true;
        /// <summary>
        /// Sort column and direction ("a" or "d"), which sortList joins into a DataWindow sort
        /// string such as "stockname a".
        /// </summary>
        private string is_sort = "stockname";
        private string is_sortType = "a";
        private ComboBox comboBoxYear;
        private ComboBox comboBoxMonth;
        private Label label1;
        private Label label2;
        private SaveFileDialog saveFileDialog1;
        private ComboBox comboBoxStockName;
        private Label label3;
        private ComboBox comboBoxDay;
        private Label label4;
        private Label label5;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private CheckBox checkBoxCheckStockSell;

        public FormStockStasByDay()
        {
            InitializeComponent();

            string exeFolder = System.Windows.Forms.Application.StartupPath;
            int radioValue = 3;

            // The default-folder setting means the database file sits next to the executable;
            // otherwise the configured folder is used.
            if (millionaireMain.is_dbFolder == "기본 폴더") //db path setting
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                                    + "Data Source=\""
                                    + exeFolder + "\\Millionaire.dtz\"" + ";"
                                    + "User ID=Admin;"
                                    + "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                                    + "Data Source=\""
                                    + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";"
                                    + "User ID=Admin;"
                                    + "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            dw_list.LibraryList = exeFolder + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_stock_stas_by_day_print";

            // dw_print is never added to the form's controls; it only receives dw_list's rows
            // through ShareData when printing.
            dw_print = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList = exeFolder + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_stock_stas_by_day_print";

            dw_list.SetRedrawOn();
            dw_print.SetRedrawOn();
            this.ib_load = true;
            // Adds years 2005 through 2100, so an item's index equals its year minus 2005.
            for (int i = 2005; i < 2101; i++)
            {
                comboBoxYear.Items.Add(i.ToString() + " 년");
            }

            // For 2024 this is index 19, the "2024 년" item. Month index 0 is the whole-year entry,
            // so each month number is its own index, and March selects index 3.
            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
            comboBoxMonth.SelectedIndex = DateTime.Now.Month;
            this.ib_load = false;
            this.ii_radio = radioValue;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormStockStasByDay));
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxDay = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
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
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.checkBoxCheckStockSell = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.checkBoxCheckStockSell);
            this.panel2.Controls.Add(this.comboBox2);
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.comboBoxYear);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.comboBoxDay);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.comboBoxStockName);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxMonth);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1024, 69);
            this.panel2.TabIndex = 135;
            // 
            // comboBoxDay
            // 
            this.comboBoxDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDay.Items.AddRange(new object[] {
            "전체",
            "1 일",
            "2 일",
            "3 일",
            "4 일",
            "5 일",
            "6 일",
            "7 일",
            "8 일",
            "9 일",
            "10 일",
            "11 일",
            "12 일",
            "13 일",
            "14 일",
            "15 일",
            "16 일",
            "17 일",
            "18 일",
            "19 일",
            "20 일",
            "21 일",
            "22 일",
            "23 일",
            "24 일",
            "25 일",
            "26 일",
            "27 일",
            "28 일",
            "29 일",
            "30 일",
            "31 일"});
            this.comboBoxDay.Location = new System.Drawing.Point(195, 8);
            this.comboBoxDay.MaxDropDownItems = 12;
            this.comboBoxDay.Name = "comboBoxDay";
            this.comboBoxDay.Size = new System.Drawing.Size(70, 20);
            this.comboBoxDay.TabIndex = 143;
            this.comboBoxDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxDay_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(9, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(549, 26);
            this.label3.TabIndex = 142;
            this.label3.Text = "입고 단가는 [재고 등록] 의  매입 단가를 기준, 출고 금액은 [재고 출고] 에 등록된" +
                " 자료들의 합계";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStockName
            // 
            this.comboBoxStockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStockName.Items.AddRange(new object[] {
            "거래처별 정렬",
            "매출별 정렬",
            "매입별 정렬"});
            this.comboBoxStockName.Location = new System.Drawing.Point(389, 103);
            this.comboBoxStockName.Name = "comboBoxStockName";
            this.comboBoxStockName.Size = new System.Drawing.Size(156, 20);
            this.comboBoxStockName.TabIndex = 141;
            this.comboBoxStockName.Visible = false;
            this.comboBoxStockName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxStockName.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(58)))), ((int)(((byte)(250)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(659, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 20);
            this.label2.TabIndex = 139;
            this.label2.Text = "매   입";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Red;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(574, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 138;
            this.label1.Text = "매   출";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Items.AddRange(new object[] {
            "전체",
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
            this.comboBoxMonth.Location = new System.Drawing.Point(124, 8);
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
            this.comboBoxYear.Location = new System.Drawing.Point(53, 8);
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
            this.labelPrint.Location = new System.Drawing.Point(266, 7);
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
            this.dw_list.Size = new System.Drawing.Size(1024, 449);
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
            this.panel1.Location = new System.Drawing.Point(0, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 449);
            this.panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편장부_재고별매입매출통계";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(11, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 144;
            this.label4.Text = "기간 :";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(13, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 16);
            this.label5.TabIndex = 145;
            this.label5.Text = "설정 :";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(55, 87);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(141, 20);
            this.comboBox1.TabIndex = 146;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(199, 88);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(141, 20);
            this.comboBox2.TabIndex = 147;
            // 
            // checkBoxCheckStockSell
            // 
            this.checkBoxCheckStockSell.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxCheckStockSell.Checked = true;
            this.checkBoxCheckStockSell.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCheckStockSell.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxCheckStockSell.Location = new System.Drawing.Point(367, 6);
            this.checkBoxCheckStockSell.Name = "checkBoxCheckStockSell";
            this.checkBoxCheckStockSell.Size = new System.Drawing.Size(203, 24);
            this.checkBoxCheckStockSell.TabIndex = 148;
            this.checkBoxCheckStockSell.Text = "출고 자료가 없는 재고는 미출력";
            this.checkBoxCheckStockSell.CheckedChanged += new System.EventHandler(this.checkBoxCheckStockSell_CheckedChanged);
            // 
            // FormStockStasByDay
            // 
            this.ClientSize = new System.Drawing.Size(1024, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStockStasByDay";
            this.ShowInTaskbar = false;
            this.Text = "재고별 일일/월별 판매 통계";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormStockStasByDay_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region 화면 초기화..
        /// <summary>
        /// Starts on the all-days entry, with ib_load keeping the day handler from loading here.
        /// </summary>
        private void FormCodeManager_Load(object sender, System.EventArgs e)
        {
            this.ib_load = true;
            this.comboBoxDay.SelectedIndex = 0;
            this.ib_load = false;
        }

        private void loadData()
        {
            FormLoading formLoading = new FormLoading();
            formLoading.Show();

            string stockName = "";

            int row = 0;

            // The first four characters of an item like "2024 년" give the year text.
            string year = comboBoxYear.SelectedItem.ToString().Substring(0, 4);
            int month = comboBoxMonth.SelectedIndex + 1;

            double price = 0;

            if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
            this.dw_list.SetRedrawOff();
            this.dw_list.Reset();
            // The first query makes one row per stock with st_visible = 'Y'. It is narrowed to one
            // name only when a specific stock is selected (index above 0), since index 0 is the
            // all-stocks entry added by loadClient.
            stockName = " select ";
            stockName += "\t\tst_name ";
            stockName += "\tfrom ";
            stockName += "\t\tstockRegisterTable ";
            stockName += "\twhere ";
            stockName += "\t\tst_visible = 'Y' ";
            if (comboBoxStockName.SelectedIndex > 0)
                stockName += "\t\tand st_name = @st_name";
            this.oleDbCommand1 = new OleDbCommand(stockName, oleDbConnection1);
            this.oleDbCommand1.Parameters.Add("@st_name", comboBoxStockName.SelectedItem.ToString());
            OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();
            while (reader.Read())
            {
                // InsertRow(0) appends after the last row. DataWindow rows are numbered from 1,
                // which the later loops follow.
                row = this.dw_list.InsertRow(0);
                this.dw_list.SetItemString(row, "stockname", reader.GetString(0));
            }
            reader.Close();
            oleDbCommand1.Dispose();


            String amoney = "";

            String s_date = "";
            String e_date = "";
            String s_month = "";
            string s_day = "";
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                stockName = " select ";
                stockName += "\t\tst_price ";
                stockName += " from ";
                stockName += "\t\tstockRegisterTable ";
                stockName += "\twhere ";
                stockName += "\t\tst_name = @st_name ";
                this.oleDbCommand1 = new OleDbCommand(stockName, oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@st_name", this.dw_list.GetItemString(i, "stockname"));
                // A DBNull price becomes an empty string here, which the next step maps to 0.
                amoney = this.oleDbCommand1.ExecuteScalar().ToString();

                if (amoney.Trim() == "")
                    amoney = "0";

                price = Convert.ToDouble(amoney);
                oleDbCommand1.Dispose();

                this.dw_list.SetItemDouble(i, "amoney", price);
                // Dates are compared as yyyyMMdd text. The whole of 2024 gives the range
                // "20240000" to "20249999", March alone gives "20240300" to "20240399", and March
                // 7 gives "20240307" to itself. Combo indexes equal month and day numbers because
                // index 0 is each list's whole-range entry.
                if (comboBoxMonth.SelectedIndex == 0)
                {
                    s_date = year + "0000";
                    e_date = year + "9999";
                }
                else if (comboBoxDay.SelectedIndex == 0)
                {
                    month = comboBoxMonth.SelectedIndex;
                    s_month = month.ToString();

                    if (s_month.Length == 1)
                        s_month = "0" + month.ToString();

                    s_date = year + s_month + "00";
                    e_date = year + s_month + "99";
                }
                else
                {
                    month = comboBoxMonth.SelectedIndex;
                    s_month = month.ToString();

                    if (s_month.Length == 1)
                        s_month = "0" + month.ToString();

                    if (comboBoxDay.SelectedIndex < 10)
                        s_day = "0" + comboBoxDay.SelectedIndex;
                    else
                        s_day = comboBoxDay.SelectedIndex.ToString();

                    s_date = year + s_month + s_day;
                    e_date = year + s_month + s_day;
                }
                stockName = " select ";
                stockName += "\t\tsum (st_sell_money), sum(st_sell_amount)  ";
                stockName += " from ";
                stockName += "\t\tstockOutTable ";
                stockName += "\twhere ";
                stockName += "\t\tst_name = @st_name ";
                stockName += "\t\tand st_output_date between '" + s_date + "' and '" + e_date + "'";
                this.oleDbCommand1 = new OleDbCommand(stockName, oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@st_name", this.dw_list.GetItemString(i, "stockname"));
                reader = this.oleDbCommand1.ExecuteReader();
                while (reader.Read())
                {
                    // SUM over no matching rows returns NULL, and in that case the column is left
                    // unset.
                    if (!reader.IsDBNull(0))
                        this.dw_list.SetItemDouble(i, "bmoney", reader.GetDouble(0));

                    if (!reader.IsDBNull(1))
                        this.dw_list.SetItemDouble(i, "bcount", reader.GetDouble(1));
                }
                reader.Close();
                oleDbCommand1.Dispose();
            }
            oleDbConnection1.Close();

            // Sorting uses the current is_sort and is_sortType and happens before unsold rows are
            // removed.
            sortList();

            string title;

            if (comboBoxMonth.SelectedIndex == 0)
                title = year + " 년 재고별 판매 통계";
            else if (comboBoxDay.SelectedIndex == 0)
            {
                month = comboBoxMonth.SelectedIndex;

                title = year + " 년 " + month.ToString() + " 월 재고별 판매 통계";
            }
            else
            {
                month = comboBoxMonth.SelectedIndex;

                title = year + " 년 " + month.ToString() + " 월 " + comboBoxDay.SelectedIndex.ToString() + " 일 재고별 판매 통계";
            }

            // Both DataWindows get the title, so the printed copy matches the screen.
            this.dw_list.Modify("t_title.text = '" + title + "'");
            this.dw_print.Modify("t_title.text = '" + title + "'");

            if (this.checkBoxCheckStockSell.Checked)
            {
                // Deleting row i moves the next row into slot i, so i is stepped back to recheck
                // that slot. If rows 2 and 3 are both zero, deleting row 2 makes the old row 3 the
                // new row 2, which the next pass checks.
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                {
                    if (this.dw_list.GetItemDouble(i, "bmoney") == 0)
                    {
                        dw_list.DeleteRow(i);
                        i--;
                    }
                }
            }

            // Redraw was turned off before the rows were rebuilt, so it is turned back on and the
            // control is repainted.
            this.dw_list.SetRedrawOn();
            this.dw_list.Invalidate();
            this.dw_list.Refresh();

            formLoading.Close();
        }
        #endregion

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {

        }

        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
        }

        private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_load) return;
            loadData();
        }

        private void comboBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_load) return;

            // The day picker is hidden for whole-year totals. loadData checks the month index
            // first, so the day selection is then ignored.
            if (comboBoxMonth.SelectedIndex == 0)
                comboBoxDay.Visible = false;
            else
                comboBoxDay.Visible = true;
            loadData();
        }

        #region 화면 초기화..
        /// <summary>
        /// Refills the stock combo box with every stock name after a leading all-stocks entry,
        /// without the visibility filter that loadData uses. It then resets the selection to that
        /// entry under ib_load. Because Activated calls this each time, an earlier pick returns to
        /// all stocks whenever the form is reactivated.
        /// </summary>
        private void loadClient()
        {
            string spname = "";

            if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();

            spname = " select ";
            spname += "\t\tst_name ";
            spname += " from ";
            spname += "\t\tstockRegisterTable ";
            this.oleDbCommand1 = new OleDbCommand(spname, oleDbConnection1);

            OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();

            this.comboBoxStockName.Items.Clear();
            this.comboBoxStockName.Items.Add("[모든 재고 출력]");
            while (reader.Read())
            {
                this.comboBoxStockName.Items.Add(reader.GetString(0).ToString());
            }
            oleDbCommand1.Dispose();
            reader.Close();
            oleDbConnection1.Close();

            this.ib_load = true;
            this.comboBoxStockName.SelectedIndex = 0;
            this.ib_load = false;
        }
        #endregion

        private void labelPrint_Click(object sender, EventArgs e)
        {
            // ShareData makes dw_print show the rows currently in dw_list. The company name is set
            // only on the printed copy.
            this.dw_list.ShareData(this.dw_print);
            this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            try
            {
                // Any exception from printing is reported in a warning box instead of propagating.
                this.dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void comboBoxSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_load) return;
            sortList();
        }

        /// <summary>
        /// Runs on every activation, so returning to the form reloads the stock list and all totals
        /// from the database.
        /// </summary>
        private void FormStockStasByDay_Activated(object sender, EventArgs e)
        {
            this.loadClient();
            this.loadData();
            this.dw_list.Focus();
        }

        private void comboBoxClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_load) return;
            this.loadData();
        }

        private void dw_list_DoubleClick(object sender, EventArgs e)
        {
            var obj = this.dw_list.ObjectUnderMouse;
            string tmp = obj.Gob.Name;
            // Header objects are named after their column with a _tt1 or _tt2 suffix, and
            // stripping the suffix gives the sort column. The direction flips on every such click,
            // whichever column is clicked, so "bmoney_tt1" after an ascending sort gives "bmoney
            // d".
            if (tmp.EndsWith("_tt1") || tmp.EndsWith("_tt2"))
            {
                if (this.is_sortType == "d")
                {
                    this.is_sortType = "a";
                }
                else
                {
                    this.is_sortType = "d";
                }
                this.is_sort = tmp.Replace("_tt1", "").Replace("_tt2", "");
                this.sortList();
            }

        }

        private void sortList()
        {
            // Does nothing when there are no rows.
            if (this.dw_list.RowCount > 0)
            {
                this.dw_list.SetSort(this.is_sort + " " + this.is_sortType);
                this.dw_list.Sort();
            }
        }

        private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            // F8 prints. This handler is also attached to the year, month and stock combo boxes.
            if (e.KeyCode == Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }
        }

        private void comboBoxDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_load) return;
            this.loadData();
        }

        private void checkBoxCheckStockSell_CheckedChanged(object sender, EventArgs e)
        {
            // There is no ib_load check here, so every toggle reloads the data.
            this.loadData();
        }
    }
}
