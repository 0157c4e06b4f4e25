/*
 * Shows a yearly report with one row per income or expense account and twelve month columns, each
 * holding that account's summed money plus tax from the notedata table for that month. The
 * constructor points both DataWindows at the report object and fills the year list. loadData then
 * rebuilds every row from the Jet database; it runs on form load, on activation, on year or
 * checkbox changes, and after a search is applied. A search chosen in a dialog is stored in two
 * fields, used by the next loadData call only, and then cleared. Printing shares the visible
 * grid's rows with a hidden second DataWindow that carries the print header and zoom.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;


namespace millionaireMain
{
    public class FormCompareMonth : System.Windows.Forms.Form
    {
        private int ii_radio = 1;
        private System.Windows.Forms.Panel panel2;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// True while the constructor fills and selects the year list, so
        /// comboBoxYear_SelectedIndexChanged does not reload before the form is shown.
        /// </summary>
        private bool ib_load = true;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.CheckBox checkBoxShowPreviousMoney;
        private System.Windows.Forms.CheckBox checkBoxIncludePaid;
        private System.Windows.Forms.Label labelSearchSort;
        private Sybase.DataWindow.DataWindowControl dw_print;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Filter kind for the next loadData: -1 none, 0 account code, 1 company text, 2 detail
        /// text, 3 receipt value. loadData resets it to -1 when done.
        /// </summary>
        private int ii_searchType = -1;
        /// <summary>
        /// Value for the current filter; for kinds 1 and 2 it is wrapped in % wildcards when bound
        /// as a LIKE parameter.
        /// </summary>
        private string is_searchData = "";

        public FormCompareMonth()
        {
            this.InitializeComponent();
            String str = System.Windows.Forms.Application.StartupPath;

            // When the folder setting equals this sentinel text, the database file is read from
            // beside the executable; any other value is used as the folder path.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + str + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // These replace the design-time absolute library path and the dw_report_month object
            // set in InitializeComponent, so the report object is loaded from the startup folder.
            this.dw_list.LibraryList = str + "\\millionaire.pbl";
            this.dw_list.DataWindowObject = "dw_compare_month";
            this.dw_print.LibraryList = str + "\\millionaire.pbl";
            this.dw_print.DataWindowObject = "dw_compare_month";
            this.dw_list.SetRedrawOn();
            this.dw_print.SetRedrawOn();
            ib_load = true;
            // Items run from 2005 to 2100, so item index plus 2005 is the year; loadData relies on
            // that offset. For example, in 2024 the selected index is 19.
            for (int i = 2005; i < 2101; i++)
            {
                this.comboBoxYear.Items.Add(i.ToString() + " 년");
            }
            // Setting the index raises SelectedIndexChanged, which ib_load turns into a no-op
            // here; the first data load comes from the Load handler.
            this.comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;

            // The title is set on both DataWindows because dw_print later shares only rows with
            // dw_list, not this text.
            dw_list.Modify("t_title.text = '" + this.comboBoxYear.SelectedItem.ToString() + " 계정별 비교 통계'");
            dw_print.Modify("t_title.text = '" + this.comboBoxYear.SelectedItem.ToString() + " 계정별 비교 통계'");
            ib_load = false;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);

        }



        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCompareMonth));
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelSearchSort = new System.Windows.Forms.Label();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.labelPrint = new System.Windows.Forms.Label();
            this.checkBoxShowPreviousMoney = new System.Windows.Forms.CheckBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.dw_print = new Sybase.DataWindow.DataWindowControl();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.labelSearchSort);
            this.panel2.Controls.Add(this.checkBoxIncludePaid);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.checkBoxShowPreviousMoney);
            this.panel2.Controls.Add(this.comboBoxYear);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1008, 36);
            this.panel2.TabIndex = 135;
            // 
            // labelSearchSort
            // 
            this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
            this.labelSearchSort.Location = new System.Drawing.Point(734, 7);
            this.labelSearchSort.Name = "labelSearchSort";
            this.labelSearchSort.Size = new System.Drawing.Size(76, 20);
            this.labelSearchSort.TabIndex = 150;
            this.labelSearchSort.Text = "검색";
            this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
            // 
            // checkBoxIncludePaid
            // 
            this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncludePaid.Checked = true;
            this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludePaid.Location = new System.Drawing.Point(106, 6);
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size(305, 24);
            this.checkBoxIncludePaid.TabIndex = 144;
            this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
            this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(655, 7);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 129;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // checkBoxShowPreviousMoney
            // 
            this.checkBoxShowPreviousMoney.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowPreviousMoney.Location = new System.Drawing.Point(869, 7);
            this.checkBoxShowPreviousMoney.Name = "checkBoxShowPreviousMoney";
            this.checkBoxShowPreviousMoney.Size = new System.Drawing.Size(169, 24);
            this.checkBoxShowPreviousMoney.TabIndex = 141;
            this.checkBoxShowPreviousMoney.Text = "이전 월의 이월금 출력";
            this.checkBoxShowPreviousMoney.Visible = false;
            this.checkBoxShowPreviousMoney.CheckedChanged += new System.EventHandler(this.checkBoxShowPreviousMoney_CheckedChanged);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(90, 20);
            this.comboBoxYear.TabIndex = 136;
            this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_report_month";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1008, 482);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_print);
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 482);
            this.panel1.TabIndex = 136;
            // 
            // dw_print
            // 
            this.dw_print.DataWindowObject = "dw_report_month";
            this.dw_print.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_print.Location = new System.Drawing.Point(2000, 2000);
            this.dw_print.Name = "dw_print";
            this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_print.Size = new System.Drawing.Size(345, 174);
            this.dw_print.TabIndex = 4;
            this.dw_print.Text = "dataWindowControl1";
            this.dw_print.Visible = false;
            // 
            // FormCompareMonth
            // 
            this.ClientSize = new System.Drawing.Size(1008, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCompareMonth";
            this.ShowInTaskbar = false;
            this.Text = "월별 계정 비교 통계";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormCompareMonth_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void FormCodeManager_Load(object sender, System.EventArgs e)
        {
            // 로딩 폼을 보여준다.
            FormLoading form = new FormLoading();
            // The loading form is shown without blocking, stays up during the synchronous loadData
            // call, and is closed once the call returns.
            form.Show();
            loadData();
            // 로딩 폼을 닫는다.
            form.Close();
        }

        /// <summary>
        /// Rebuilds the grid. It first loads every account of type 1 or 2 as a row, then queries
        /// summed money and tax from notedata for each month and row. When the paid-only checkbox
        /// is on, it also adjusts unsettled entries to what was actually paid. With 20 accounts
        /// this issues 240 queries, or 480 with the checkbox on.
        /// </summary>
        private void loadData()
        {
            int row = 0;
            int i, j;

            String tempString = "";
            String strStartDate = "", strEndDate = "";
            // Year comes from the combo offset, e.g. index 19 gives 2024.
            int iYear = this.comboBoxYear.SelectedIndex + 2005;

            //DB 접속이 안되어있으면~
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                // The connection is opened only if closed and is closed again at the end of the
                // method, so each call reopens it.
                oleDbConnection1.Open();
            }

            // Redraw stays off while rows are inserted and cells set, and is turned back on only
            // after all twelve months are filled.
            this.dw_list.SetRedrawOff();
            this.dw_list.Reset();

            strStartDate = "";
            strEndDate = "";

            //1.계정과목불러오기
            tempString = " select ";
            tempString += "\t\tcodename, codetype, codeid ";
            tempString += "\tfrom ";
            tempString += "\t\tcodeManager ";
            tempString += "\twhere ";
            // Only accounts of type 1 (income) and 2 (expense) become rows.
            tempString += "\t\tcodetype = '1' or codetype = '2' ";
            oleDbCommand1 = new OleDbCommand(tempString, oleDbConnection1);
            OleDbDataReader reader = oleDbCommand1.ExecuteReader();

            while (reader.Read())
            {
                // InsertRow(0) appends a row at the end; the returned row number is used to fill
                // its three columns.
                row = this.dw_list.InsertRow(0);
                this.dw_list.SetItemString(row, "codename", reader.GetString(0));
                this.dw_list.SetItemString(row, "codetype", reader.GetString(1));
                this.dw_list.SetItemString(row, "codeid", reader.GetString(2));
            }
            reader.Close();
            oleDbCommand1.Dispose();

            if (this.dw_list.RowCount > 0)
            {
                // Sorts income before expense and by name within each type; the month loops below
                // address rows by this sorted position.
                this.dw_list.SetSort("codetype a, codename a");
                this.dw_list.Sort();
            }

            for (i = 1; i < 13; i++)
            {
                for (j = 1; j < this.dw_list.RowCount + 1; j++)
                {
                    // Builds a yyyyMM prefix with a zero-padded month, then '00' and '99' suffixes
                    // make a string range covering every day. For 2024 and month 3 this gives
                    // '20240300' to '20240399'.
                    strStartDate = iYear.ToString() + i.ToString();
                    if (strStartDate.Length == 5)
                    {
                        strStartDate = iYear.ToString() + "0" + i.ToString();
                    }
                    strEndDate = iYear.ToString() + i.ToString();
                    if (strEndDate.Length == 5)
                    {
                        strEndDate = iYear.ToString() + "0" + i.ToString();
                    }
                    strStartDate += "00";
                    strEndDate += "99";

                    tempString = " select ";
                    // The row's account type decides which money and tax columns are summed and
                    // tested for a non-zero total.
                    if (this.dw_list.GetItemString(j, "codetype") == "1")    //계정구분 - 수입
                    {
                        tempString += "\t\tsum(a_money), sum(a_tax)  ";
                    }
                    else if (this.dw_list.GetItemString(j, "codetype") == "2")   //계정구분 - 지출
                    {
                        tempString += "\t\tsum(b_money), sum(b_tax)  ";
                    }
                    else if (this.dw_list.GetItemString(j, "codetype") == "3")   //계정구분 - 판관비
                    {
                        tempString += "\t\tsum(c_money), sum(c_tax)  ";
                    }
                    tempString += "\tfrom ";
                    tempString += "\t\tnotedata ";
                    tempString += "\twhere ";
                    if (this.dw_list.GetItemString(j, "codetype") == "1")    //계정구분 - 수입
                    {
                        tempString += "\t\ta_money + a_tax <> 0 ";
                    }
                    else if (this.dw_list.GetItemString(j, "codetype") == "2")   //계정구분 - 지출
                    {
                        tempString += "\t\tb_money + b_tax <> 0 ";
                    }
                    else if (this.dw_list.GetItemString(j, "codetype") == "3")   //계정구분 - 판관비
                    {
                        tempString += "\t\tc_money + c_tax <> 0 ";
                    }
                    tempString += "\t\tand cashNoteOnly = 'N' ";
                    // 검색에 들어와 있는 경우 조건 넣어준다.
                    if (ii_searchType > -1)
                    {
                        if (ii_searchType == 0)
                        {
                            tempString += "\t\tand codeid = ? ";
                        }
                        else if (ii_searchType == 1)
                        {
                            tempString += "\t\tand notecompany like ? ";
                        }
                        else if (ii_searchType == 2)
                        {
                            tempString += "\t\tand notedetail like ? ";
                        }
                        else if (ii_searchType == 3)
                        {
                            // For kind 3 the value is written into the SQL text itself, so no
                            // search parameter is bound for it below.
                            tempString += "\t\tand noterecipt = " + is_searchData + " ";
                        }
                    }
                    // Restricts the sums to this row's account. With search kind 0 the query also
                    // requires the searched code, so only the matching account row receives
                    // values.
                    tempString += "\t\tand codeid = ? ";
                    tempString += "\t\tand notedate between '" + strStartDate + "' and '" + strEndDate + "'";
                    oleDbCommand1 = new OleDbCommand(tempString, oleDbConnection1);
                    // OLE DB binds ? markers by position, not name, so the search value must be
                    // added before the codeid value to match the marker order in the text.
                    if (ii_searchType == 0)
                    {
                        oleDbCommand1.Parameters.AddWithValue("@searchData", is_searchData ?? "");
                    }
                    else if (ii_searchType == 1 || ii_searchType == 2)
                    {
                        oleDbCommand1.Parameters.AddWithValue("@searchData", "%" + is_searchData + "%");
                    }
                    oleDbCommand1.Parameters.AddWithValue("@codeid", this.dw_list.GetItemString(j, "codeid") ?? "");
                    reader = oleDbCommand1.ExecuteReader();
                    while (reader.Read())
                    {
                        // SUM over no matching entries returns NULL, so in that case the month
                        // cell is left as it is rather than written.
                        if (!reader.IsDBNull(0))
                        {
                            // The month cell gets money plus tax; the _i or _o copy of the same
                            // value is filled only for income or expense rows respectively.
                            this.dw_list.SetItemDouble(j, "month" + i.ToString(), reader.GetDouble(0) + reader.GetDouble(1));
                            if (this.dw_list.GetItemString(j, "codetype") == "1")
                            {
                                this.dw_list.SetItemDouble(j, "month" + i.ToString() + "_i", reader.GetDouble(0) + reader.GetDouble(1));
                            }
                            else if (this.dw_list.GetItemString(j, "codetype") == "2")
                            {
                                this.dw_list.SetItemDouble(j, "month" + i.ToString() + "_o", reader.GetDouble(0) + reader.GetDouble(1));
                            }
                        }
                    }
                    reader.Close();
                    oleDbCommand1.Dispose();

                    //입금이 있는데 미수거나 출금이 있는데 미결인 금액은 정산 처리해준다.
                    if (checkBoxIncludePaid.Checked)
                    {
                        // This pass looks only at entries whose memo marks them as unsettled. It
                        // removes their full money and tax from the month and adds back paidMoney.
                        // E.g. a month of 1000 that includes an unsettled 300, of which 100 was
                        // paid, becomes 1000 - 300 + 100 = 800.
                        tempString = " select ";
                        if (this.dw_list.GetItemString(j, "codetype") == "1")    //계정구분 - 수입
                        {
                            tempString += "\t\tsum(a_money), sum(a_tax), sum (paidMoney)  ";
                        }
                        else if (this.dw_list.GetItemString(j, "codetype") == "2")   //계정구분 - 지출
                        {
                            tempString += "\t\tsum(b_money), sum(b_tax), sum (paidMoney)  ";
                        }
                        else if (this.dw_list.GetItemString(j, "codetype") == "3")   //계정구분 - 판관비
                        {
                            tempString += "\t\tsum(c_money), sum(c_tax), sum (paidMoney)  ";
                        }
                        tempString += "\tfrom ";
                        tempString += "\t\tnotedata ";
                        tempString += "\twhere ";
                        if (this.dw_list.GetItemString(j, "codetype") == "1")    //계정구분 - 수입
                        {
                            tempString += "\t\ta_money + a_tax <> 0 ";
                        }
                        else if (this.dw_list.GetItemString(j, "codetype") == "2")   //계정구분 - 지출
                        {
                            tempString += "\t\tb_money + b_tax <> 0 ";
                        }
                        else if (this.dw_list.GetItemString(j, "codetype") == "3")   //계정구분 - 판관비
                        {
                            tempString += "\t\tc_money + c_tax <> 0 ";
                        }
                        tempString += "\t\tand cashNoteOnly = 'N' ";
                        tempString += "\t\tand (noteMemo = '미결' or noteMemo = '미수') ";
                        // 검색에 들어와 있는 경우 조건 넣어준다.
                        if (ii_searchType == 0)
                        {
                            tempString += "\t\tand codeid = ? ";
                        }
                        else if (ii_searchType == 1)
                        {
                            tempString += "\t\tand notecompany like ? ";
                        }
                        else if (ii_searchType == 2)
                        {
                            tempString += "\t\tand notedetail like ? ";
                        }
                        else if (ii_searchType == 3)
                        {
                            // Here kind 3 uses a marker, bound below with the plain value
                            // alongside kind 0.
                            tempString += "\t\tand noterecipt = ? ";
                        }
                        tempString += "\t\tand codeid = ? ";
                        tempString += "\t\tand notedate between '" + strStartDate + "' and '" + strEndDate + "'";
                        oleDbCommand1 = new OleDbCommand(tempString, oleDbConnection1);
                        if (ii_searchType == 0 || ii_searchType == 3)
                        {
                            oleDbCommand1.Parameters.AddWithValue("@searchData", is_searchData ?? "");
                        }
                        else if (ii_searchType == 1 || ii_searchType == 2)
                        {
                            oleDbCommand1.Parameters.AddWithValue("@searchData", "%" + is_searchData + "%");
                        }
                        oleDbCommand1.Parameters.AddWithValue("@codeid", this.dw_list.GetItemString(j, "codeid") ?? "");
                        reader = oleDbCommand1.ExecuteReader();
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                // Reads the value written by the first pass and adjusts it in
                                // place, so this pass must run after the first one for the same
                                // cell.
                                this.dw_list.SetItemDouble(j, "month" + i.ToString(), this.dw_list.GetItemDouble(j, "month" + i.ToString()) - reader.GetDouble(0) - reader.GetDouble(1) + reader.GetDouble(2));
                                if (this.dw_list.GetItemString(j, "codetype") == "1")
                                {
                                    this.dw_list.SetItemDouble(j, "month" + i.ToString() + "_i", this.dw_list.GetItemDouble(j, "month" + i.ToString() + "_i") - reader.GetDouble(0) - reader.GetDouble(1) + reader.GetDouble(2));
                                }
                                else if (this.dw_list.GetItemString(j, "codetype") == "2")
                                {
                                    this.dw_list.SetItemDouble(j, "month" + i.ToString() + "_o", this.dw_list.GetItemDouble(j, "month" + i.ToString() + "_o") - reader.GetDouble(0) - reader.GetDouble(1) + reader.GetDouble(2));
                                }
                            }
                        }
                        reader.Close();
                        oleDbCommand1.Dispose();

                    }       // if (), 정산처리
                }       // for (j = 1; j < this.dw_list.RowCount + 1; j++)
            }       // for (i = 1; i < 13; i++)

            // Closed here so the next loadData call finds it closed and reopens it.
            this.oleDbConnection1.Close();

            this.dw_list.SetRedrawOn();
            this.dw_list.Invalidate();
            this.dw_list.Refresh();

            // Clears the search so any later reload, such as on activation, shows unfiltered data.
            this.ii_searchType = -1;
            this.is_searchData = "";
        }

        private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skipped during construction; otherwise retitles both DataWindows for the new year
            // and reloads.
            if (!ib_load)
            {
                dw_list.Modify("t_title.text = '" + this.comboBoxYear.SelectedItem.ToString() + " 계정별 비교 통계'");
                dw_print.Modify("t_title.text = '" + this.comboBoxYear.SelectedItem.ToString() + " 계정별 비교 통계'");

                loadData();
            }
        }

        /// <summary>
        /// Prints through the hidden dw_print. It sets the company name in the header and shares
        /// dw_list's rows so the printout matches the screen. It then zooms to 88 percent and shows
        /// the print dialog. An exception while printing is caught and reported in a message box.
        /// </summary>
        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            //프린트 용지에 필요한 값 설정
            this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            //(프린트 미리보기용) 일단 데이터윈도우를 쉐어한다.
            this.dw_list.ShareData(this.dw_print);
            this.dw_print.Modify("datawindow.zoom = '88'");

            try
            {
                this.dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        #region Form 내부에서만 사용할 함수 정의

        /// <summary>
        /// 폼이 Activated 될 때 부르게 됨.
        /// 데이터베이스에 있는 값을 다시 불러와서 뿌려준다.
        /// </summary>
        private void FormCompareMonth_Activated(object sender, System.EventArgs e)
        {
            // Reloads on every activation, so the grid reflects the database each time the form
            // regains focus. A pending search is applied by this reload and then cleared.
            loadData();
            this.dw_list.Focus();
        }

        #endregion

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
        }


        #region dw_list에서 F8 누를 시 윈도우 프린트가 되도록

        /// <summary>
        /// Wired to both dw_list and comboBoxYear. F8 takes the same print path as the print label,
        /// whose handler does not use its event arguments, so passing null is accepted.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }
        }

        # endregion

        private void checkBoxShowPreviousMoney_CheckedChanged(object sender, System.EventArgs e)
        {
            // Any option change rebuilds the whole grid from the database.
            loadData();
        }

        private void checkBoxNotPaid_CheckedChanged(object sender, System.EventArgs e)
        {
            // Rebuilds the whole grid from the database.
            loadData();
        }

        private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggles the unsettled-entry adjustment pass inside loadData by rebuilding the grid.
            loadData();
        }

        private void labelSearchSort_Click(object sender, System.EventArgs e)
        {
            // The dialog is modal; only when it reports its settings as applied are the search
            // fields set and the grid reloaded. A kind outside 0 to 3 leaves the fields unchanged
            // but still reloads.
            FormSearchSort form = new FormSearchSort();
            form.ShowDialog();
            if (form.checkApply())
            {
                if (form.getType() == 0)
                {
                    this.ii_searchType = 0;
                    this.is_searchData = form.getCode();
                }
                else if (form.getType() == 1)
                {
                    this.ii_searchType = 1;
                    this.is_searchData = form.getData();
                }
                else if (form.getType() == 2)
                {
                    this.ii_searchType = 2;
                    this.is_searchData = form.getData();
                }
                else if (form.getType() == 3)
                {
                    this.ii_searchType = 3;
                    // The receipt value is kept as text; loadData writes it into the first query
                    // and binds it as a parameter in the unsettled-entry query.
                    this.is_searchData = form.getReceipt().ToString();
                }
                loadData();
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // Exports the grid's current rows as an Excel 5 file under a relative name, so it is
            // written to the process's current directory.
            dw_list.SaveAs("엑셀.xls", Sybase.DataWindow.FileSaveAsType.Excel5, false, Sybase.DataWindow.FileSaveAsEncoding.Utf16LE);
        }
    }
}
