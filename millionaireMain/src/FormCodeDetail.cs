/*
 * Shows the entries of one visible account over a date range in a DataWindow grid, with print and
 * tab-separated export. When the form is activated, it refills the project lookup lists and
 * rebuilds the paired account combo boxes. It then restores the previously chosen account and
 * calls loadData. Changes to the account box, either date picker or the checkbox also run
 * loadData. Every query goes through one Jet OLE DB connection that each loader opens if it is
 * closed and closes when done, and loadData ends by sorting with is_sort and is_sortType, which
 * header double-clicks change. Printing shares dw_list's rows with the off-screen dw_print, which
 * keeps its own copies of the project and receipt lookup lists.
 */
#region using

using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Text;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Net.Security;

#endregion

namespace millionaireMain
{
    public class FormCodeDetail : Form
    {
        int ii_radio = 1;
        /// <summary>
        /// Raised while code changes a selection, so handlers that test it skip loadData or
        /// sortList. It starts true and the constructor clears it.
        /// </summary>
        bool ib_load = true;
        /// <summary>
        /// Sort column and direction used by sortList ("a" ascending, "d" descending). The list
        /// starts as notedate ascending, and dw_list_DoubleClick changes both values.
        /// </summary>
        string is_sort = "notedate"; string is_sortType = "a";
        private Panel panel2;
        private DataWindowControl dw_list;
        private Panel panel1;
        /// <summary>
        /// One connection shared by all loaders. Each opens it only when closed and closes it at
        /// the end, so nothing stays open between user actions.
        /// </summary>
        private OleDbConnection oleDbConnection1;
        /// <summary>
        /// Each query replaces this with a new command and disposes it after reading, so parameters
        /// never carry over from one query to the next.
        /// </summary>
        private OleDbCommand oleDbCommand1;
        private DataWindowControl dw_print;
        private Label labelPrint;
        private SaveFileDialog saveFileDialog1;
        private CheckBox checkBoxIncludePaid;
        private Label labelExcel;
        private DateTimePicker dateTimePicker1;
        private Label label2;
        private DateTimePicker dateTimePicker2;
        private ComboBox comboBoxCode;
        /// <summary>
        /// Holds codeid values at the same indexes as the labels in comboBoxCode. loadData reads
        /// the id from here, and the control is never shown.
        /// </summary>
        private ComboBox comboBoxCodeID;

        private System.ComponentModel.Container components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the connection string and points both DataWindows at the library beside the
        /// program. It then sets the start date to the first of the current month, while
        /// dateTimePicker2 keeps its default, the current date.
        /// </summary>
        public FormCodeDetail()
        {
            InitializeComponent();
            String ls_basefolder = Application.StartupPath; int radiov = 3;

            // The database file lives in the program folder when is_dbFolder equals "기본 폴더", and
            // otherwise in the chosen folder.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // Millionaire.dtz is opened through the Jet 4.0 provider as user Admin. The path
                // sits inside double quotes, so a folder name with spaces still parses.
                oleDbConnection1.ConnectionString =
                "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                + "Data Source=\""
                + ls_basefolder + "\\Millionaire.dtz\";"
            + "User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                oleDbConnection1.ConnectionString =
            "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
            + "Data Source=\""
            + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";"
            + "User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // dw_list uses dw_code_detail from millionaire.pbl in the startup folder, replacing
            // the object set by the designer. Column names written in loadData and sortList must
            // exist in it.
            dw_list.LibraryList = ls_basefolder + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_code_detail";

            // dw_print is never added to a form; it exists only to format shared rows for
            // printing.
            dw_print = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList = ls_basefolder + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_code_detail_print";

            // Redraw is enabled here. loadData turns it off during each fill and back on at the
            // end.
            dw_list.SetRedrawOn();
            dw_print.SetRedrawOn();

            // ib_load does not guard dateTimePicker1_ValueChanged, so this assignment still calls
            // loadData. That call returns early because comboBoxCode has no selection yet.
            ib_load = true;
            dateTimePicker1.Value = new System.DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            ib_load = false;

            ii_radio = radiov;
        }

        /// <summary>
        /// The receipt list is filled once on load. Project and code lists are refreshed on every
        /// activation instead.
        /// </summary>
        private void FormCodeManager_Load(object sender, EventArgs e)
        {
            loadReciptList();
        }

        /// <summary>
        /// Rebuilds dw_list from noteData for the selected account and date range, then reapplies
        /// the current sort. Callers include the Activated handler and the change handlers of the
        /// account box, both date pickers and the checkbox.
        /// </summary>
        public void loadData()
        {
            String ls_sql = ""; int ll_row = 0;
            string noteDate; string noteDate2;

            // Builds the start date as yyyyMMdd text, because notedate is read as a string and
            // "between" compares text. Example: 2024 and 3 give "20243", length 5, which is
            // rebuilt as "202403"; day 7 then gives "20240307". The length test assumes a
            // four-digit year.
            noteDate = dateTimePicker1.Value.Year + (dateTimePicker1.Value.Month).ToString();
            if (noteDate.Length == 5)
            {
                noteDate = dateTimePicker1.Value.Year + "0" + (dateTimePicker1.Value.Month).ToString();
            }
            if (dateTimePicker1.Value.Day < 10)
            {
                noteDate = noteDate + "0" + (dateTimePicker1.Value.Day).ToString();
            }
            else
            {
                noteDate = noteDate + (dateTimePicker1.Value.Day).ToString();
            }
            // The end date is built the same way. Because between is inclusive, entries dated
            // exactly on either end of the range are listed.
            noteDate2 = dateTimePicker2.Value.Year + (dateTimePicker2.Value.Month).ToString();
            if (noteDate2.Length == 5)
            {
                noteDate2 = dateTimePicker2.Value.Year + "0" + (dateTimePicker2.Value.Month).ToString();
            }
            if (dateTimePicker2.Value.Day < 10)
            {
                noteDate2 = noteDate2 + "0" + (dateTimePicker2.Value.Day).ToString();
            }
            else
            {
                noteDate2 = noteDate2 + (dateTimePicker2.Value.Day).ToString();
            }


            // Without a selected account there is no id to query, so the current list is left as
            // it is.
            if (comboBoxCode.SelectedIndex < 0)
            {
                return;
            }

            // Redraw stays off through the fill, sort and connection close, so the grid is not
            // repainted once per inserted row.
            dw_list.SetRedrawOff();
            dw_list.Reset();

            // An already open connection is reused rather than opened a second time, which would
            // throw.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // The reader below takes columns by index. Adding or moving a column in this select
            // list means changing every GetString and GetInt32 index in the loop.
            ls_sql = " select ";
            ls_sql = ls_sql + "\t\tnotedate, notedetail, a_money + a_tax, ";
            ls_sql = ls_sql + "\t\tb_money + b_tax, noterecipt, notememo, p_no, paidmoney  ";
            ls_sql = ls_sql + " from ";
            ls_sql = ls_sql + "\t\tnoteData";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "\t\tcashNoteOnly = 'N' ";
            ls_sql = ls_sql + "\t\tand codeid = ? ";
            ls_sql = ls_sql + "\t\tand notedate between ? and ?";
            // A new command is created for each call, so the three parameters below are the only
            // ones it carries.
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            // OLE DB ignores these parameter names and binds by position, so the three
            // AddWithValue calls must stay in the order of the ? marks: codeid, start date, end
            // date. The id is taken from comboBoxCodeID at the same index as the visible label.
            oleDbCommand1.Parameters.AddWithValue("@codeid", comboBoxCodeID.Items[comboBoxCode.SelectedIndex].ToString());
            oleDbCommand1.Parameters.AddWithValue("@noteDate", noteDate);
            oleDbCommand1.Parameters.AddWithValue("@noteDate2", noteDate2);
            OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();
            // GetString and GetInt32 throw on a DBNull value, so every selected column must be
            // non-null in the rows this query returns. Column order: 2 = a_money+a_tax, 3 =
            // b_money+b_tax, 4 noterecipt, 5 notememo, 6 p_no, 7 paidmoney.
            while (oleDbDataReader.Read())
            {
                // InsertRow(0) appends a row at the end and returns its number, which every Set
                // call below targets.
                ll_row = dw_list.InsertRow(0);

                dw_list.SetItemString(ll_row, "notedate", oleDbDataReader.GetString(0));
                dw_list.SetItemString(ll_row, "notedetail", oleDbDataReader.GetString(1));
                // When the box is checked, entries whose memo is "미결" or "미수" show paidmoney
                // (column 7) instead of the amount plus tax (column 2). Other memos always show
                // the full amount.
                if(checkBoxIncludePaid.Checked) { 
                    if(oleDbDataReader.GetString(5) == "미결" || oleDbDataReader.GetString(5) == "미수") { 
                        // GetInt32 needs the column to hold 32-bit integers, and the value is
                        // widened to double for SetItemDouble. For example, a paidmoney of 15000
                        // is stored as 15000.0.
                        dw_list.SetItemDouble(ll_row, "a_money", oleDbDataReader.GetInt32(7));
                    } else
                    { 
                        dw_list.SetItemDouble(ll_row, "a_money", oleDbDataReader.GetInt32(2));
                    }
                } else
                {
                    dw_list.SetItemDouble(ll_row, "a_money", oleDbDataReader.GetInt32(2));
                }

                // The same rule is applied to the purchase side. For unsettled entries, paidmoney
                // goes into b_money as well as a_money.
                if (checkBoxIncludePaid.Checked)
                {
                    if (oleDbDataReader.GetString(5) == "미결" || oleDbDataReader.GetString(5) == "미수")
                    {
                        dw_list.SetItemDouble(ll_row, "b_money", oleDbDataReader.GetInt32(7));
                    }
                    else
                    {
                        dw_list.SetItemDouble(ll_row, "b_money", oleDbDataReader.GetInt32(3));
                    }
                }
                else
                {
                    dw_list.SetItemDouble(ll_row, "b_money", oleDbDataReader.GetInt32(3));
                }

                // noterecipt is a code from 0 to 5, shown through the list loaded by
                // loadReciptList. p_no is shown through the project list from loadProjectList.
                dw_list.SetItemDouble(ll_row, "noterecipt", oleDbDataReader.GetInt32(4));
                dw_list.SetItemString(ll_row, "notememo", oleDbDataReader.GetString(5));
                dw_list.SetItemDouble(ll_row, "p_no", oleDbDataReader.GetInt32(6));
            }
            oleDbDataReader.Close();
            oleDbCommand1.Dispose();

            // Sorting is done after all rows are inserted. Redraw is switched off again because
            // sortList may redraw, and it is switched on only after the connection is closed.
            sortList(); dw_list.SetRedrawOff();

            oleDbConnection1.Close();

            // Refresh forces one repaint with the final, sorted rows.
            dw_list.SetRedrawOn();
            dw_list.Refresh();
        }

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
        }

        private void dw_list_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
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
            loadData();
        }

        /// <summary>
        /// Fills the account box with every visible code, with labels prefixed by a type tag. It
        /// then selects the first entry without triggering a reload.
        /// </summary>
        private void loadCode()
        {
            String ls_sql = "";

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            ls_sql = " select ";
            // codeType, column 2, chooses the label prefix. Column 0 is the id stored in
            // comboBoxCodeID, and column 1 is the displayed name.
            ls_sql = ls_sql + "\t\tcodeid, codename, codeType ";
            ls_sql = ls_sql + "\tfrom ";
            ls_sql = ls_sql + "\t\tcodeManager ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "\t\tcodeVisible = 'Y'";
            ls_sql = ls_sql + " order by ";
            // Ordering by type first keeps all accounts of one type together, and each group is
            // sorted by name.
            ls_sql = ls_sql + "\t\tcodeType asc, codename asc ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();

            // Both lists are cleared together, so their indexes start aligned. This also discards
            // the placeholder items the designer puts in both boxes.
            comboBoxCode.Items.Clear();
            comboBoxCodeID.Items.Clear();
            // comboBoxCode and comboBoxCodeID are matched by index, so each row must add exactly
            // one entry to both. A codeType other than "1", "2" or "3" adds an id with no label
            // and shifts every later pairing by one.
            while (oleDbDataReader.Read())
            { 
                comboBoxCodeID.Items.Add(oleDbDataReader.GetString(0));
                // codeType is compared as text, so it must come back as a string column or
                // GetString throws.
                if (oleDbDataReader.GetString(2) == "1")
                {
                    comboBoxCode.Items.Add("[매출] " + oleDbDataReader.GetString(1).ToString());
                }
                else if (oleDbDataReader.GetString(2) == "2")
                {
                    comboBoxCode.Items.Add("[매입] " + oleDbDataReader.GetString(1).ToString());
                }
                else if (oleDbDataReader.GetString(2) == "3")
                {
                    comboBoxCode.Items.Add("[매매] " + oleDbDataReader.GetString(1).ToString());
                }
            }
            oleDbCommand1.Dispose();
            oleDbDataReader.Close();

            oleDbConnection1.Close();

            
            // ib_load stops comboBoxCode_SelectedIndexChanged from reloading here; callers run
            // loadData themselves. Setting index 0 throws if no visible code produced a label.
            ib_load = true;
            comboBoxCode.SelectedIndex = 0;
            ib_load = false;
        }
        
        /// <summary>
        /// Builds the layout. panel2, docked at the top, holds the account box, both date pickers,
        /// the checkbox and the print and Excel labels, and panel1 fills the rest with dw_list. The
        /// DataWindow object and library set here are replaced in the constructor, and the combo
        /// box items are replaced by loadCode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCodeDetail));
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelExcel = new System.Windows.Forms.Label();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.comboBoxCode = new System.Windows.Forms.ComboBox();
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
            this.panel2.Controls.Add(this.comboBoxCodeID);
            this.panel2.Controls.Add(this.dateTimePicker2);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.dateTimePicker1);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.checkBoxIncludePaid);
            this.panel2.Controls.Add(this.comboBoxCode);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1024, 36);
            this.panel2.TabIndex = 135;
            // 
            // comboBoxCodeID
            // 
            this.comboBoxCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeID.Items.AddRange(new object[] {
            "거래처별 정렬",
            "매출별 정렬",
            "매입별 정렬"});
            this.comboBoxCodeID.Location = new System.Drawing.Point(650, 8);
            this.comboBoxCodeID.MaxDropDownItems = 15;
            this.comboBoxCodeID.Name = "comboBoxCodeID";
            this.comboBoxCodeID.Size = new System.Drawing.Size(156, 20);
            this.comboBoxCodeID.TabIndex = 147;
            this.comboBoxCodeID.Visible = false;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(306, 7);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(116, 21);
            this.dateTimePicker2.TabIndex = 146;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(290, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 9);
            this.label2.TabIndex = 145;
            this.label2.Text = "~";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(171, 7);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(116, 21);
            this.dateTimePicker1.TabIndex = 144;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // labelExcel
            // 
            this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
            this.labelExcel.Location = new System.Drawing.Point(838, 8);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 143;
            this.labelExcel.Text = "엑셀 저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            // 
            // checkBoxIncludePaid
            // 
            this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncludePaid.Checked = true;
            this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludePaid.Location = new System.Drawing.Point(431, 6);
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
            this.checkBoxIncludePaid.TabIndex = 142;
            this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
            this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
            // 
            // comboBoxCode
            // 
            this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCode.Items.AddRange(new object[] {
            "거래처별 정렬",
            "매출별 정렬",
            "매입별 정렬"});
            this.comboBoxCode.Location = new System.Drawing.Point(10, 8);
            this.comboBoxCode.MaxDropDownItems = 15;
            this.comboBoxCode.Name = "comboBoxCode";
            this.comboBoxCode.Size = new System.Drawing.Size(156, 20);
            this.comboBoxCode.TabIndex = 141;
            this.comboBoxCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxCode_SelectedIndexChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(916, 8);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 129;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_client_trade";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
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
            this.saveFileDialog1.FileName = "유리트간편장부_계정별상세매입매출현황";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormCodeDetail
            // 
            this.ClientSize = new System.Drawing.Size(1024, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCodeDetail";
            this.ShowInTaskbar = false;
            this.Text = "계정별 상세 매입/매출 현황";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormCodeDetail_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Prepares dw_print with the current rows, a period title and the account name, then opens
        /// printing.
        /// </summary>
        private void labelPrint_Click(object sender, EventArgs e)
        {
            String ls_date = "", ls_date2 = "";
            
            // Same padding as loadData, but with slashes for display. Example: "2024/3" has length
            // 6 and becomes "2024/03", then day 7 gives "2024/03/07".
            ls_date = dateTimePicker1.Value.Year + "/" + (dateTimePicker1.Value.Month).ToString();
            if (ls_date.Length == 6)
            {
                ls_date = dateTimePicker1.Value.Year + "/0" + (dateTimePicker1.Value.Month).ToString();
            }
            if (dateTimePicker1.Value.Day < 10)
            {
                ls_date = ls_date + "/0" + (dateTimePicker1.Value.Day).ToString();
            }
            else
            {
                ls_date = ls_date + "/" + (dateTimePicker1.Value.Day).ToString();
            }
            ls_date2 = dateTimePicker2.Value.Year + "/" + (dateTimePicker2.Value.Month).ToString();
            if (ls_date2.Length == 6)
            {
                ls_date2 = dateTimePicker2.Value.Year + "/0" + (dateTimePicker2.Value.Month).ToString();
            }
            if (dateTimePicker2.Value.Day < 10)
            {
                ls_date2 = ls_date2 + "/0" + (dateTimePicker2.Value.Day).ToString();
            }
            else
            {
                ls_date2 = ls_date2 + "/" + (dateTimePicker2.Value.Day).ToString();
            }

            // dw_print shows dw_list's rows through ShareData, so the print matches the current
            // filter and sort without a second query.
            dw_list.ShareData(dw_print);
            // A zoom of 96 prints the layout at 96 percent of its designed size.
            dw_print.Modify("datawindow.zoom = '96'");
            // t_date and t_client are text objects in dw_code_detail_print. Their text is replaced
            // on every print, so the title always shows the current range and account.
            dw_print.Modify("t_date.text = '거래기간 : " + ls_date + " ~ " + ls_date2 + "'");
            // Requires a selected account, because SelectedItem is read directly.
            dw_print.Modify("t_client.text = '계정 : " + comboBoxCode.SelectedItem.ToString()+ "'");

            try
            {
                // Printing runs inside try, so any failure while printing ends in the message box
                // below rather than an unhandled exception.
                dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void comboBoxSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_load) return;
            sortList();
        }

        /// <summary>
        /// Runs every time the form is activated, so projects, codes and entries are re-read from
        /// the database. The selected account is remembered by its label text and restored if it
        /// still exists.
        /// </summary>
        private void FormCodeDetail_Activated(object sender, EventArgs e)
        {
            String ls_codeName = "";
            int li_code = -1;
            // Only a selection past the first entry is remembered. Index 0 or no selection leaves
            // ls_codeName empty, which matches no label because every label has a type prefix.
            if (comboBoxCode.SelectedIndex > 0)
            {
                ls_codeName = (comboBoxCode.SelectedItem).ToString();
            }

            // Project names are reloaded first, so the rows that loadData inserts below are shown
            // against the current project list.
            loadProjectList();

            loadCode();
            li_code = comboBoxCode.Items.IndexOf(ls_codeName);
            // Index 0 is already selected by loadCode, so only a later position needs setting. A
            // missing label gives -1 and leaves the first account selected.
            if (li_code > 0)
            {
                // The remembered label is found by its text. An account that was renamed, retyped
                // or hidden since the last activation falls back to the first entry.
                comboBoxCode.SelectedIndex = li_code;
            }

            loadData();
            // Focus moves to the grid, so keys such as F8 reach dw_list's key handler.
            dw_list.Focus();
        }

        private void comboBoxCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_load) return;
            loadData();
        }

        

        /// <summary>
        /// Only a double-click on a header object (name ending "_tt1" or "_tt2") changes the sort.
        /// Double-clicks anywhere else do nothing.
        /// </summary>
        private void dw_list_DoubleClick(object sender, EventArgs e)
        {
            string ls_sGob = dw_list.ObjectUnderMouse.Gob.Name;

            if (ls_sGob.EndsWith("_tt1") || ls_sGob.EndsWith("_tt2") )
            {
                if (is_sortType == "d")
                {
                    is_sortType = "a";
                }
                else
                {
                    is_sortType = "d";
                }
                // Header objects are named after their column with a "_tt1" or "_tt2" suffix, so
                // stripping it gives the sort column. Example: "notedetail_tt1" gives
                // "notedetail". The direction flips on every header double-click, even when the
                // column changes.
                is_sort = ls_sGob.Replace("_tt1", "").Replace("_tt2", "");
                sortList();
            }
        }

        /// <summary>
        /// Applies is_sort and is_sortType to dw_list. It is called at the end of loadData and
        /// after each header double-click.
        /// </summary>
        private void sortList()
        {
            if (dw_list.RowCount > 0)
            {
                // The sort string is column plus "a" or "d", for example "notedate a". It is
                // skipped when there are no rows.
                dw_list.SetSort(is_sort + " " + is_sortType);
                dw_list.Sort();
            }
        }

        private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8) {
                // labelPrint_Click never reads its EventArgs, so passing null is enough. F8 prints
                // from either the grid or the account box.
                labelPrint_Click(sender, null);
            }
        }

        /// <summary>
        /// Not guarded by ib_load, so every change reloads at once. The new Checked value decides
        /// whether unsettled entries show paidmoney or the full amount.
        /// </summary>
        private void checkBoxIncludePaid_CheckedChanged(object sender, EventArgs e)
        {
            loadData();
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            loadData();
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// Refills the p_no lookup lists of dw_list and dw_print from projects whose p_visible and
        /// p_status are both 'Y', sorted by name. A query error is shown in a message box, and the
        /// lists may then be left only partly filled.
        /// </summary>
        private void loadProjectList()
        {
            String ls_sql = "";
            int id;
            // Both child lists are fetched before the query, so the p_no column in each DataWindow
            // object must be a drop-down DataWindow.
            DataWindowChild child = dw_list.GetChild("p_no");
            DataWindowChild child2 = dw_print.GetChild("p_no");

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            try
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\tp_no, p_name ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tprojectManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "\t\tp_visible = 'Y' ";
                ls_sql = ls_sql + "\t\tand p_status = 'Y' ";
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "\t\tp_name asc";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();
                child.Reset();
                child2.Reset();
                // A blank project with p_no 0 is added first, so entries with p_no 0 show an empty
                // name. dw_print has its own child list and is filled the same way.
                id = child.InsertRow(0);
                child.SetItemDouble(id, "p_no", 0);
                child.SetItemString(id, "p_name", " ");
                id = child2.InsertRow(0);
                child2.SetItemDouble(id, "p_no", 0);
                child2.SetItemString(id, "p_name", " ");

                while (oleDbDataReader.Read())
                {
                    // Rows are appended, so after the blank entry the lists follow the query's
                    // p_name order.
                    id = child.InsertRow(0);
                    child.SetItemDouble(id, "p_no", oleDbDataReader.GetInt32(0));
                    child.SetItemString(id, "p_name", oleDbDataReader.GetString(1));
                    id = child2.InsertRow(0);
                    child2.SetItemDouble(id, "p_no", oleDbDataReader.GetInt32(0));
                    child2.SetItemString(id, "p_name", oleDbDataReader.GetString(1));
                }
                oleDbDataReader.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                String aa = ex.Message;
                MessageBox.Show(ex.Message, "체크3");
            }

            // The connection is closed whether or not the query failed.
            oleDbConnection1.Close();

            // AcceptText commits any pending edit in the grid before it is repainted with the new
            // names.
            dw_list.AcceptText();
            dw_list.Refresh();
        }

        private void loadReciptList()
        {
            int nRow;
            // Receipt codes 0 to 5 map to a short label and a full name. Both DataWindows need
            // their own copy of this list.
            DataWindowChild child = dw_list.GetChild("noteRecipt");
            child.Reset();
            // Rows are appended in code order 0 to 5, so the drop-down lists them in that order.
            nRow = child.InsertRow(0);
            child.SetItemDouble(nRow, "noterecipt", 0);
            child.SetItemString(nRow, "reciptname", "영");
            child.SetItemString(nRow, "reciptfull", "영수증");
            nRow = child.InsertRow(0);
            child.SetItemDouble(nRow, "noterecipt", 1);
            child.SetItemString(nRow, "reciptname", "현영");
            child.SetItemString(nRow, "reciptfull", "현금영수증");
            nRow = child.InsertRow(0);
            child.SetItemDouble(nRow, "noterecipt", 2);
            child.SetItemString(nRow, "reciptname", "계");
            child.SetItemString(nRow, "reciptfull", "계산서");
            nRow = child.InsertRow(0);
            child.SetItemDouble(nRow, "noterecipt", 3);
            child.SetItemString(nRow, "reciptname", "세계");
            child.SetItemString(nRow, "reciptfull", "세금계산서");
            nRow = child.InsertRow(0);
            child.SetItemDouble(nRow, "noterecipt", 4);
            child.SetItemString(nRow, "reciptname", "카드");
            child.SetItemString(nRow, "reciptfull", "신용카드");
            nRow = child.InsertRow(0);
            child.SetItemDouble(nRow, "noterecipt", 5);
            child.SetItemString(nRow, "reciptname", "기타");
            child.SetItemString(nRow, "reciptfull", "기타");

            // Any change to a code or name above must also be made here, or the printed receipt
            // names will differ from the grid.
            DataWindowChild child2 = dw_print.GetChild("noteRecipt");
            child2.Reset();
            nRow = child2.InsertRow(0);
            child2.SetItemDouble(nRow, "noterecipt", 0);
            child2.SetItemString(nRow, "reciptname", "영");
            child2.SetItemString(nRow, "reciptfull", "영수증");
            nRow = child2.InsertRow(0);
            child2.SetItemDouble(nRow, "noterecipt", 1);
            child2.SetItemString(nRow, "reciptname", "현영");
            child2.SetItemString(nRow, "reciptfull", "현금영수증");
            nRow = child2.InsertRow(0);
            child2.SetItemDouble(nRow, "noterecipt", 2);
            child2.SetItemString(nRow, "reciptname", "계");
            child2.SetItemString(nRow, "reciptfull", "계산서");
            nRow = child2.InsertRow(0);
            child2.SetItemDouble(nRow, "noterecipt", 3);
            child2.SetItemString(nRow, "reciptname", "세계");
            child2.SetItemString(nRow, "reciptfull", "세금계산서");
            nRow = child2.InsertRow(0);
            child2.SetItemDouble(nRow, "noterecipt", 4);
            child2.SetItemString(nRow, "reciptname", "카드");
            child2.SetItemString(nRow, "reciptfull", "신용카드");
            nRow = child2.InsertRow(0);
            child2.SetItemDouble(nRow, "noterecipt", 5);
            child2.SetItemString(nRow, "reciptname", "기타");
            child2.SetItemString(nRow, "reciptfull", "기타");

            dw_list.AcceptText();
            dw_list.Refresh();
        }

        /// <summary>
        /// Saves the grid rows as they are currently filtered and sorted, with column headings, to
        /// the file chosen in the dialog. Cancelling the dialog or giving a blank name does
        /// nothing.
        /// </summary>
        private void labelExcel_Click(object sender, EventArgs e)
        {
            String ls_excelFile = "";

            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            ls_excelFile = saveFileDialog1.FileName;
            if (ls_excelFile.Trim() == "")
            {
                return;
            }
            try
            {
                // Writes tab-separated UTF-16 text under the .xls name from the dialog; Excel
                // opens it as a sheet. A file already open elsewhere makes the save throw, which
                // leads to the second message.
                dw_list.SaveAs(ls_excelFile, FileSaveAsType.TabSeparated, true, FileSaveAsEncoding.UnicodeLittle);
                MessageBox.Show("엑셀로 저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                MessageBox.Show("엑셀로 저장에 문제가 있습니다.\r\n\r\n해당 파일이 열려있는 것은 아닌지 확인해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
