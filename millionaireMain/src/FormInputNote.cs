/*
 * Lets the user enter a bookkeeping note: a date, an account code, a client, amounts and memo
 * text, plus optional detail rows. On load it reads settings and code, client and note-memo lists
 * from an OLE DB database into check boxes, combo boxes and DataWindow controls. Entry moves step
 * by step: picking a date shows the code panel, picking a code shows the client panel, and Return
 * keys move focus between the amount boxes. F2, F9 and F5 in the amount boxes call save, add and
 * delete. Every query method shares oleDbConnection1 and oleDbCommand1: it opens the connection if
 * it is closed and closes it when done. The fields is_code, is_codeType, is_date and ib_retrieve
 * carry state between the handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32; //├--> 윈도우 레지스트리 사용 자료형
using System.Data.OleDb;                  //├--> 오라클, MSSQL, ACCESS
using System.Diagnostics;             //├--> for Process

using Excel = Microsoft.Office.Interop.Excel;  //-->엑셀 개체 사용
using HTTPCApp;
using System.Threading;                   //--> for 스레드

using JRO;

using System.Xml.Serialization;

using Sybase.DataWindow;

namespace millionaireMain
{
    public partial class FormInputNote : Form
    {
        /// <summary>
        /// Startup runs in a fixed order: it sends dw_code to the back of the z-order, fills the
        /// code lists, hides the three popup panels, loads projects, then loads the saved setup
        /// flags. The combo box defaults are applied last.
        /// </summary>
        private void FormInputNote_Load(object sender, EventArgs e)
        {
            this.dw_code.SendToBack();
            
            loadCodeList();

            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;

            loadProjectList();

            this.comboBoxReceipt.SelectedIndex = 3;

            loadSetUp();

            // These indexes are set after loadSetUp, so they are the values the form opens with.
            // loadSetUp itself writes only check boxes and radio buttons.
            this.comboBoxType.SelectedIndex = 2;
            this.comboBoxReceipt.SelectedIndex = 3;
        }

        /// <summary>
        /// Copies the ten flag columns of setUpTable onto the option controls. A column value of
        /// "1" means checked; any other value means unchecked.
        /// </summary>
        private void loadSetUp()
        {
            // While ib_retrieve is true, handlers that test it, such as textBoxCode_TextChanged
            // and textBoxNoteMemo_Enter, return at once. Setting controls during the load
            // therefore starts no lookups.
            ib_retrieve = true;
            string ls_sql = "";

            // Same lazy-open pattern as the other query methods: open only if closed, and close
            // again at the end of the method.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            ls_sql = " select ";
            ls_sql = ls_sql + "		createStockInput, createStockOutput, createReceipt, calculTotal, calculVAT, showMemoByClient, showClientByCode, sendCardToReceipt, easyInputSortType, calculVATauto ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		setUpTable ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            OleDbDataReader dr1 = oleDbCommand1.ExecuteReader();
                        
            // Each row overwrites the controls, so if setUpTable holds several rows the last one
            // read decides. If it holds none, the controls keep their designer state.
            while (dr1.Read())
            {
                if (dr1.GetString(0) == "1")
                { this.checkBoxCreateStockInput.Checked = true; }
                else
                { this.checkBoxCreateStockInput.Checked = false; }

                if (dr1.GetString(1) == "1")
                { this.checkBoxCreateStockOutput.Checked = true; }
                else
                { this.checkBoxCreateStockOutput.Checked = false; }

                // For the radio pair, the No button is checked instead of unchecking Yes. Checking
                // one button in a group clears the other, so exactly one stays selected.
                if (dr1.GetString(2) == "1")
                { this.radioButtonCreateReceiptYes.Checked = true; }
                else
                { this.radioButtonCreateReceiptNo.Checked = true; }

                if (dr1.GetString(3) == "1")
                { this.checkBoxCalculTotal.Checked = true; }
                else
                { this.checkBoxCalculTotal.Checked = false; }

                if (dr1.GetString(4) == "1")
                { this.checkBoxAutoVat.Checked = true; }
                else
                { this.checkBoxAutoVat.Checked = false; }

                if (dr1.GetString(5) == "1")
                { this.checkBoxShowNoteMemoByClient.Checked = true; }
                else
                { this.checkBoxShowNoteMemoByClient.Checked = false; }

                if (dr1.GetString(6) == "1")
                { this.checkBoxCheckClientByCode.Checked = true; }
                else
                { this.checkBoxCheckClientByCode.Checked = false; }

                if (dr1.GetString(7) == "1")
                { this.checkBoxCardVat.Checked = true; }
                else
                { this.checkBoxCardVat.Checked = false; }

                // Unlike the other columns, easyInputSortType is compared with "d", not "1". Only
                // that exact value turns on descending sort.
                if (dr1.GetString(8) == "d")
                { this.checkBoxSortDesc.Checked = true; }
                else
                { this.checkBoxSortDesc.Checked = false; }

                if (dr1.GetString(9) == "1")
                { this.checkBoxCalculVat.Checked = true; }
                else
                { this.checkBoxCalculVat.Checked = false; }
            }

            dr1.Close();

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // The flag is cleared only after the reader is closed and the connection shut, so
            // normal handling resumes for later user edits.
            ib_retrieve = false;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the display date from ii_year, ii_month and ii_day as year/MM/dd and stores the
        /// digits-only form in is_date. For example, a four-digit year with month 3 and day 7 shows
        /// as year/03/07, and is_date becomes the year followed by 0307.
        /// </summary>
        private void setDateLabel()
        {
            string ls_date = "";
            ls_date = ii_year.ToString() + "/" + ii_month.ToString();
            // With a four-digit year, a length of 6 means a one-digit month (4 + 1 + 1), so the
            // string is rebuilt with a leading zero. saveDetail later depends on this fixed layout
            // when it takes Substring(5, 2) and Substring(8, 2).
            if (ls_date.Length == 6)
            {
                ls_date = ii_year.ToString() + "/0" + ii_month.ToString();
            }
            if (ii_day < 10)
            {
                ls_date = ls_date + "/0" + ii_day.ToString();
            }
            else
            {
                ls_date = ls_date + "/" + ii_day.ToString();
            }
            this.textBoxDate.Text = ls_date;
            // Removing the slashes gives an eight-character year-month-day key.
            this.is_date = ls_date.Replace("/", "");
        }
        /// <summary>
        /// Toggles the calendar and closes the code, client and memo popups, so only one picker is
        /// open at a time.
        /// </summary>
        private void buttonSetDate_Click(object sender, EventArgs e)
        {
            if (monthCalendarDate.Visible) { this.monthCalendarDate.Visible = false; } else { this.monthCalendarDate.Visible = true; }

            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;        
        }

        /// <summary>
        /// Clicking the date box does the same toggle as the date button.
        /// </summary>
        private void textBoxDate_MouseDown(object sender, MouseEventArgs e)
        {
            if (monthCalendarDate.Visible) { this.monthCalendarDate.Visible = false; } else { this.monthCalendarDate.Visible = true; }

            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;        
        }
        /// <summary>
        /// Copies the picked date into the three day fields, refreshes the label, then moves the
        /// user on to code entry with the code panel visible.
        /// </summary>
        private void monthCalendarDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            ii_year = this.monthCalendarDate.SelectionStart.Year;
            ii_month = this.monthCalendarDate.SelectionStart.Month;
            ii_day = this.monthCalendarDate.SelectionStart.Day;

            this.setDateLabel();
            this.monthCalendarDate.Visible = false;
            
            this.textBoxCode.Focus();
            this.panel_code.Visible = true;
        }

        /// <summary>
        /// Opens the quick code manager modally. The code list is reloaded only if that dialog
        /// reports a save, which avoids an extra query when nothing changed.
        /// </summary>
        private void buttonAddCode_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;  

            FormQuickCodeManager form_quickManager = new FormQuickCodeManager();
            form_quickManager.ShowDialog();
            if (form_quickManager.checkSaved())
            {
                this.loadCodeList();
            }
        }

        /// <summary>
        /// Rebuilds every code list from codeManager rows with codeVisible = 'Y', ordered by
        /// codeid. The lists are ial_code, comboBoxCode, dw_code and the codeid drop-down child of
        /// dw_list.
        /// </summary>
        private void loadCodeList()
        {
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }            

            dw_code.Reset();
            // dwc_code is the drop-down data of dw_list's codeid column. Filling it here keeps
            // that column's choices in step with dw_code.
            DataWindowChild dwc_code = dw_list.GetChild("codeid");
            // ial_code and comboBoxCode.Items are filled in the same loop, so index i in the combo
            // box is the name of the code whose id is at index i in ial_code.
            ial_code.Clear();
            this.comboBoxCode.Items.Clear();

            try
            {
                string ls_sql = " select ";
                ls_sql = ls_sql + "		codeno, codeid, codename, ioChk,codeType ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		codeManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		codeVisible = 'Y'";
                ls_sql = ls_sql + "	order by codeid asc ";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);                
                OleDbDataReader dr1 = oleDbCommand1.ExecuteReader();
                dw_code.Reset();
                dwc_code.Reset();
                // The drop-down gets a first entry with id "-99" and the name meaning a
                // non-existent account. Rows whose codeid matches no visible code still have a
                // value to show.
                int li_null_row = dwc_code.InsertRow(0);
                dwc_code.SetItemString(li_null_row, "codeID", "-99");
                dwc_code.SetItemString(li_null_row, "codeName", "미존재 계정");
                while (dr1.Read())
                {
                    ial_code.Add(dr1.GetString(1));
                    this.comboBoxCode.Items.Add(dr1.GetString(2));

                    int row_li = dw_code.InsertRow(0);
                    dw_code.SetItemDouble(row_li, "codeno", dr1.GetInt32(0));
                    dw_code.SetItemString(row_li, "codeid", dr1.GetString(1));
                    // o_codeid keeps a second copy of the id as read, next to the editable codeid
                    // column.
                    dw_code.SetItemString(row_li, "o_codeid", dr1.GetString(1));
                    dw_code.SetItemString(row_li, "codename", dr1.GetString(2));
                    dw_code.SetItemString(row_li, "ioChk", dr1.GetString(3));
                    // Spaces are removed from codeType so later comparisons such as codeType ==
                    // "3" match even if the stored value is padded.
                    dw_code.SetItemString(row_li, "codeType", dr1.GetString(4).Replace(" ",""));

                    int row2 = dwc_code.InsertRow(0);
                    dwc_code.SetItemString(row2, "codeID", dr1.GetString(1));
                    dwc_code.SetItemString(row2, "codeName", dr1.GetString(2));                   

                }
                dr1.Close();
                oleDbCommand1.Dispose();
            }
            catch (System.Exception lij)
            {
                string loom_data = lij.Message;
                System.Windows.Forms.MessageBox.Show(lij.Message, "체크");
            }
            oleDbConnection1.Close();

            // DataWindow rows are 1-based, so row 1 is the first code. It is made current,
            // scrolled into view and highlighted.
            if (dw_code.RowCount > 0)
            {
                dw_code.SetRow(1);
                dw_code.ScrollToRow(1);
                dw_code.SelectRow(1, true);
            }
        }

        /// <summary>
        /// Runs every time the form becomes active. All lists are reloaded so codes, stock and
        /// projects changed in other forms appear here.
        /// </summary>
        private void FormInputNote_Activated(object sender, EventArgs e)
        {
            this.dw_code.SendToBack();

            this.loadCodeList();
            this.loadStockList();
            loadProjectList();

            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;

            this.loadStockMini();

            // labelAdd_Click is called with a null event argument, then readData refreshes the
            // data shown.
            this.labelAdd_Click(this, null);
            this.readData();
        }

        /// <summary>
        /// Entering the code box hides the calendar. The code panel is shown only when dw_code is
        /// not visible; otherwise all popups are hidden.
        /// </summary>
        private void textBoxCode_Enter(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;

            if (dw_code.Visible)
            {
                this.panel_code.Visible = false;
                this.panel_client.Visible = false;
                this.panel_notememo_mini.Visible = false;  
            }
            else
            {
                panel_code.Visible = true;
            }
        }

        /// <summary>
        /// Fills dw_client from clientTable ordered by name. The list can be limited by the current
        /// code's type.
        /// </summary>
        private void loadClientList()
        {         
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // Redraw is turned off during the row inserts and turned back on at the end. The catch
            // block does not return, so redraw is restored even after an error.
            dw_client.SetRedrawOff();
            dw_client.Reset();
            string ls_sql;
            // A placeholder first row with clientNo 0 and a single-space name comes before the
            // real clients.
            int li_null_row = dw_client.InsertRow(0);
            double d = 0;
            dw_client.SetItemDouble(li_null_row, "clientNo", d);
            dw_client.SetItemString(li_null_row, "clientName", " ");
            try
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		clientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		clientTable ";
                // When filtering by code is on, clients whose clientType is a single space always
                // match. Code type "1" also adds '매출' clients, type "2" adds '매입' clients, and any
                // other type gets only the blank-type clients.
                if (this.checkBoxCheckClientByCode.Checked)
                {
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		clientType = ' ' ";
                    if (is_codeType == "1")
                    { ls_sql = ls_sql + "		or clientType = '매출' "; }
                    if (is_codeType == "2")
                    { ls_sql = ls_sql + "		or clientType = '매입' "; }
                }
                ls_sql = ls_sql + "	order by clientName asc ";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                OleDbDataReader dr1 = oleDbCommand1.ExecuteReader();

                while (dr1.Read())
                {
                    int li_row = dw_client.InsertRow(0);
                    dw_client.SetItemDouble(li_row, "clientNo", dr1.GetInt32(0));
                    dw_client.SetItemString(li_row, "clientName", dr1.GetString(1));
                    dw_client.SetItemString(li_row, "clientSn", dr1.GetString(2));
                    dw_client.SetItemString(li_row, "type1", dr1.GetString(3));
                    dw_client.SetItemString(li_row, "type2", dr1.GetString(4));
                    dw_client.SetItemString(li_row, "cRepresent", dr1.GetString(5));
                    dw_client.SetItemString(li_row, "cCare", dr1.GetString(6));
                    dw_client.SetItemString(li_row, "tel1", dr1.GetString(7));
                    dw_client.SetItemString(li_row, "tel2", dr1.GetString(8));
                    dw_client.SetItemString(li_row, "fax", dr1.GetString(9));
                    dw_client.SetItemString(li_row, "address", dr1.GetString(10));
                    dw_client.SetItemString(li_row, "clientmemo", dr1.GetString(11));

                }
                dr1.Close();
                oleDbCommand1.Dispose();
            }
            catch (System.Exception lij)
            {
                string loom_data = lij.Message;
                System.Windows.Forms.MessageBox.Show(lij.Message, "체크5");
            }
            oleDbConnection1.Close();

            if (dw_client.RowCount > 0)
            {
                dw_client.SetRow(1);
                dw_client.ScrollToRow(1);
                dw_client.SelectRow(1, true);
            }

            dw_client.SetRedrawOn();
        }

        /// <summary>
        /// Opens the quick client register modally and reloads dw_client only when the dialog
        /// reports a save.
        /// </summary>
        private void buttonAddClient_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;
            FormQuickClientRegister form_client = new FormQuickClientRegister();
            
            form_client.ShowDialog();
            if (form_client.checkSaved())
            {
                this.loadClientList();
            }
        }
                
        /// <summary>
        /// Returns true only for a non-blank string made up entirely of ASCII digits 0 to 9. A
        /// space anywhere, a sign or a comma makes it false: "123" is true, while " 12" and "-5"
        /// are false.
        /// </summary>
        private bool isNumber(string as_data)
        {
            if (as_data.Trim() == "")
            { return false; }
            
            int li_len = as_data.Length;
            Char lc_num;
            for (int i = 0; i < li_len; i++)
            {
                lc_num = as_data[i];
                if ((lc_num >= '0') && (lc_num <= '9'))
                {
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Resolves the typed text to a code on each change. Digits are matched against codeid and
        /// anything else against codename. A match sets is_code and is_codeType and closes the
        /// popups; no match clears is_code and colors the box salmon.
        /// </summary>
        private void textBoxCode_TextChanged(object sender, EventArgs e)
        {
            // Skipped during loadSetUp, so setting controls there starts no database lookups.
            if (ib_retrieve) { return; }

            string ls_code = this.textBoxCode.Text;
            string ls_codeid = "";
            string ls_sql = "";
            int li_rtn = 0;

            if (isNumber(ls_code))
            { ls_codeid = ls_code.Trim(); }

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // Numeric path: first count the rows with this codeid, and only if one exists read its
            // codeType.
            if (isNumber(ls_code))
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		count(*) ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		codeManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		codeid = @codeid";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                // OleDbCommand binds parameters by position, not by name, so each Parameters.Add
                // must come in the same order as its placeholder in the SQL.
                oleDbCommand1.Parameters.Add("@codeid", ls_code.ToString());
                li_rtn = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                oleDbCommand1.Dispose();

                // When nothing matches, only is_code is cleared. is_codeType keeps whatever value
                // it had before.
                if (li_rtn == 0)
                {
                    this.is_code = "";
                    this.textBoxCode.BackColor = Color.Salmon;
                }
                else
                {
                    this.is_code = ls_codeid;
                    this.textBoxCode.BackColor = Color.White;

                    ls_sql = " select ";
                    ls_sql = ls_sql + "		codeType ";
                    ls_sql = ls_sql + "	from ";
                    ls_sql = ls_sql + "		codeManager ";
                    ls_sql = ls_sql + " where ";
                    ls_sql = ls_sql + "		codeid = @codeid";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@codeid", ls_codeid);
                    this.is_codeType = oleDbCommand1.ExecuteScalar().ToString();
                    oleDbCommand1.Dispose();
                    this.panel_code.Visible = false;
                    this.panel_client.Visible = false;
                    this.panel_notememo_mini.Visible = false;  
                }
            }
            else
            {
                // Name path: count the rows with this exact codename, then read its codeid into
                // is_code, then use that id to read codeType.
                ls_sql = " select ";
                ls_sql = ls_sql + "		count(*) ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		codeManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		codename = @codename";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.Add("@codename", ls_code.ToString());
                li_rtn = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                oleDbCommand1.Dispose();

                if (li_rtn == 0)
                {
                    this.is_code = "";
                    this.textBoxCode.BackColor = Color.Salmon;
                }
                else
                {
                    ls_sql = " select ";
                    ls_sql = ls_sql + "		codeid ";
                    ls_sql = ls_sql + "	from ";
                    ls_sql = ls_sql + "		codeManager ";
                    ls_sql = ls_sql + " where ";
                    ls_sql = ls_sql + "		codename = @codename";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@codename", ls_code.ToString());
                    // ExecuteScalar returns the codeid of the first matching row, so if two codes
                    // share a name the first one the query returns is used.
                    this.is_code = oleDbCommand1.ExecuteScalar().ToString();
                    oleDbCommand1.Dispose();
                    this.textBoxCode.BackColor = Color.White;

                    this.panel_code.Visible = false;
                    this.panel_client.Visible = false;
                    this.panel_notememo_mini.Visible = false;  

                    ls_sql = " select ";
                    ls_sql = ls_sql + "		codeType ";
                    ls_sql = ls_sql + "	from ";
                    ls_sql = ls_sql + "		codeManager ";
                    ls_sql = ls_sql + " where ";
                    ls_sql = ls_sql + "		codeid = @codeid";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@codeid", this.is_code);
                    this.is_codeType = oleDbCommand1.ExecuteScalar().ToString();
                    oleDbCommand1.Dispose();
                }
            }
            oleDbConnection1.Close();
            
            // Code type "3" hides the not-paid amount box, and every other type shows it. This
            // runs even when no match was found, using the kept is_codeType.
            if (is_codeType == "3")
            { this.textBoxNotPaidMoney.Visible = false; }
            else
            { this.textBoxNotPaidMoney.Visible = true; }
        }

        /// <summary>
        /// Handles a click in the code list. It copies the chosen row's id, type and name into the
        /// form, then moves on to client entry.
        /// </summary>
        private void dw_code_MouseUp(object sender, MouseEventArgs e)
        {
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;

            // CurrentRow below 1 means no row is under the click, so focus just moves to the
            // client box.
            if (dw_code.CurrentRow < 1)
            {
                this.textBoxClient.Focus();
                return;
            }
            
            this.is_code = dw_code.GetItemString(dw_code.CurrentRow, "codeid");
            this.is_codeType = dw_code.GetItemString(dw_code.CurrentRow, "codetype");
            // If this changes the text, WinForms raises TextChanged, and textBoxCode_TextChanged
            // looks the code up again by name.
            this.textBoxCode.Text = dw_code.GetItemString(dw_code.CurrentRow, "codename");

            // For type "3" the user is warned, receipt creation is forced to No with Yes disabled,
            // and the stock combo is reset to its first entry and locked. Other types re-enable
            // both controls.
            if (dw_code.GetItemString(dw_code.CurrentRow, "codetype") == "3")
            {
                MessageBox.Show("매매 계정은 세금계산서 등의 증빙서와 자동 연동되지 않고 재고 연동을 하지 않습니다." + "\r\n\r\n세금계산서 등은 [증빙서] 메뉴에서 직접 등록을 해주십시오.", "새봄 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.radioButtonCreateReceiptNo.Checked = true;
                this.radioButtonCreateReceiptYes.Enabled = false;
                this.comboBoxStock.SelectedIndex = 0;
                this.comboBoxStock.Enabled = false;
            }
            else
            {
                this.radioButtonCreateReceiptYes.Enabled = true;
                this.comboBoxStock.Enabled = true;
            }
            this.textBoxClient.Focus();
            this.panel_client.Visible = true;
        }

        /// <summary>
        /// Entering the memo box closes all popups and refreshes the list of earlier memos, unless
        /// a setup load is running.
        /// </summary>
        private void textBoxNoteMemo_Enter(object sender, EventArgs e)
        {
            if (ib_retrieve) { return; }
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
            this.monthCalendarDate.Visible = false;
            
            this.loadNoteDetailList();
        }

        /// <summary>
        /// Fills dw_notememo_mini with the distinct noteDetail and p_no pairs from noteData where
        /// cashNoteOnly is 'N' and showPrevNote is 'Y', sorted by text. The list can be limited to
        /// the client typed in textBoxClient.
        /// </summary>
        private void loadNoteDetailList()
        {
            string ls_sql;
            int li_row = 0;

            // The current row is remembered before Reset, which empties the control.
            int li_row_num = dw_notememo_mini.CurrentRow;

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            dw_notememo_mini.Reset();

            try
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		distinct noteDetail, p_no ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		noteData ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		cashNoteOnly = 'N' ";
                ls_sql = ls_sql + "		and showPrevNote = 'Y' ";
                
                // The client filter is added to the SQL and its parameter is bound under the same
                // condition, so the placeholder and the parameter always appear together.
                if (this.checkBoxShowNoteMemoByClient.Checked)
                { ls_sql = ls_sql + "		and noteCompany = @noteCompany "; }
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "		noteDetail asc";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                if (this.checkBoxShowNoteMemoByClient.Checked)
                { oleDbCommand1.Parameters.Add("@noteCompany", textBoxClient.Text.ToString().Trim()); }
                OleDbDataReader dr1 = oleDbCommand1.ExecuteReader();
                while (dr1.Read())
                {
                    // Rows whose detail text is blank after trimming are skipped and never shown.
                    if (dr1.GetString(0).Trim() == "") { continue; }
                    li_row = dw_notememo_mini.InsertRow(0);
                    dw_notememo_mini.SetItemString(li_row, "notememo", dr1.GetString(0));
                    dw_notememo_mini.SetItemDouble(li_row, "p_no", dr1.GetInt32(1));
                }
                dr1.Close();
                oleDbCommand1.Dispose();
            } catch(System.Exception li_j){
                string ls_str = li_j.Message;
                System.Windows.Forms.MessageBox.Show(li_j.Message, "체크6");
            }
            oleDbConnection1.Close();

            // The remembered row is restored only if it lies within 1 to RowCount of the new list.
            if ((li_row_num > 0) && (li_row_num < dw_notememo_mini.RowCount + 1))
            {
                dw_notememo_mini.SetRow(li_row_num);
                dw_notememo_mini.ScrollToRow(li_row_num);
            }
            
            // Whenever any row exists, the first row is made current, scrolled into view and
            // highlighted.
            if (dw_notememo_mini.RowCount > 0)
            {
                dw_notememo_mini.SetRow(1);
                dw_notememo_mini.ScrollToRow(1);
                dw_notememo_mini.SelectRow(1, true);
            }

        }

        private void textBoxTotalMoney_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Allows only digits, backspace (character code 8) and '-'. Every other key press is
        /// marked handled and never reaches the box. Commas come only from the KeyUp formatting.
        /// </summary>
        private void textBoxTotalMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
            
        }

        private void textBoxPureMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
            
        }

        private void textBoxVat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Reformats textBoxMoney with thousands separators after each key. It then handles the
        /// shortcuts F2 save, F9 add and F5 delete, recalculates on digit keys, and moves to the
        /// not-paid box on Return.
        /// </summary>
        private void textBoxTotalMoney_KeyUp(object sender, KeyEventArgs e)
        {
            // Text ending in '-', or equal to "-0", is reset to a lone "-" with the cursor after
            // it, so a negative number can be typed digit by digit.
            if ((textBoxMoney.Text.EndsWith("-") == true) || (textBoxMoney.Text.Trim() == "-0"))
            {
                this.textBoxMoney.Text = "-";
                this.textBoxMoney.SelectionStart = 1;
            }
            else
            {
                try
                {
                    Int32 li_data = 0;
                    try
                    {
                        if (textBoxMoney.Text.Trim() == "")
                        { textBoxMoney.Text = "0"; }
                        // Commas are removed before parsing. Text that still fails, such as "1-2"
                        // or a value outside the Int32 range, becomes 0.
                        li_data = Convert.ToInt32(textBoxMoney.Text.Replace(",", ""));
                    }
                    catch (System.Exception li_j)
                    {
                        String ls_str = li_j.Message;
                        li_data = 0;
                    }
                    // Formatting with "#,##0" can add a comma before the cursor. If the text grew,
                    // the cursor moves one place right. Example: "999" with the cursor at 3, then
                    // typing 9, gives "9999" (length 4, cursor 4), which is formatted to "9,999"
                    // (length 5) with the cursor at 5.
                    int li_cursor_location = textBoxMoney.SelectionStart;
                    int li_len = textBoxMoney.Text.Length;
                    textBoxMoney.Text = String.Format("{0:#,##0}", li_data);
                    if (li_len < textBoxMoney.Text.Length)
                    { li_cursor_location++; }
                    textBoxMoney.SelectionStart = li_cursor_location;
                }
                catch (System.Exception li_j)
                {
                    MessageBox.Show(li_j.Message);
                }
            }

            // Each shortcut calls its handler and returns, so no recalculation follows it.
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
                return;
            }
            // KeyValue 48 to 57 are the top-row digit keys. Numpad digits have other key values,
            // so they do not reach calculMoney from this check.
            if ((e.KeyValue >= 48) && (e.KeyValue <= 57))
            {
                this.calculMoney();
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                textBoxNotPaidMoney.Focus();
            }
        }

        /// <summary>
        /// Same formatting as the money box, applied to textBoxPureMoney. Any key other than the
        /// shortcuts and Return recalculates through calculMoney2, and Return moves focus to the
        /// VAT box.
        /// </summary>
        private void textBoxPureMoney_KeyUp(object sender, KeyEventArgs e)
        {
            if ((textBoxPureMoney.Text.EndsWith("-") == true) || (textBoxPureMoney.Text.Trim() == "-0"))
            {
                this.textBoxPureMoney.Text = "-";
                this.textBoxPureMoney.SelectionStart = 1;
            }
            else
            {
                try
                {
                    Int32 li_data = 0;
                    try
                    {
                        if (textBoxPureMoney.Text.Trim() == "")
                        { textBoxPureMoney.Text = "0"; }
                        li_data = Convert.ToInt32(textBoxPureMoney.Text.Replace(",", ""));
                    }
                    catch (System.Exception li_j)
                    {
                        String ls_str = li_j.Message;
                        li_data = 0;
                    }
                    int li_cursor_location = textBoxPureMoney.SelectionStart;
                    int li_len = textBoxPureMoney.Text.Length;
                    textBoxPureMoney.Text = String.Format("{0:#,##0}", li_data);
                    if (li_len < textBoxPureMoney.Text.Length)
                    { li_cursor_location++; }
                    textBoxPureMoney.SelectionStart = li_cursor_location;
                }
                catch (System.Exception li_j)
                {
                    MessageBox.Show(li_j.Message);
                }
            }

            // A null event argument skips the key checks: the text is reformatted and calculMoney2
            // runs. Code can therefore call this handler directly without a key.
            if (e == null)
            {
                this.calculMoney2();
                return;
            }

            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                textBoxVat.Focus();
                return;
            }

            // Unlike the money box, which recalculates only on digit keys, every remaining key
            // here, including backspace, runs calculMoney2.
            this.calculMoney2();            
        }

        /// <summary>
        /// Same formatting for textBoxVat. Return moves focus back to textBoxMoney, and other keys
        /// run calculMoney3. There is no null check, so e must be a real key event.
        /// </summary>
        private void textBoxVat_KeyUp(object sender, KeyEventArgs e)
        {
            if ((textBoxVat.Text.EndsWith("-") == true) || (textBoxVat.Text.Trim() == "-0"))
            {
                this.textBoxVat.Text = "-";
                this.textBoxVat.SelectionStart = 1;
            }
            else
            {
                try
                {
                    Int32 li_data = 0;
                    try
                    {
                        if (textBoxVat.Text.Trim() == "")
                        { textBoxVat.Text = "0"; }
                        li_data = Convert.ToInt32(textBoxVat.Text.Replace(",", ""));
                    }
                    catch (System.Exception li_j)
                    {
                        String ls_str = li_j.Message;
                        li_data = 0;
                    }
                    int li_cursor_location = textBoxVat.SelectionStart;
                    int li_len = textBoxVat.Text.Length;
                    textBoxVat.Text = String.Format("{0:#,##0}", li_data);
                    if (li_len < textBoxVat.Text.Length)
                    { li_cursor_location++; }
                    textBoxVat.SelectionStart = li_cursor_location;
                }
                catch (System.Exception li_j)
                {
                    MessageBox.Show(li_j.Message);
                }
            }

            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                textBoxMoney.Focus();
                return;
            }

            this.calculMoney3();
        }

        /// <summary>
        /// Validates the detail rows, saves the note, optionally saves the detail rows, then clears
        /// the entry fields and refreshes the lists and the parent window.
        /// </summary>
        private void labelSave_Click(object sender, EventArgs e)
        {
            dw_stock_mini.Visible = false;
            // AcceptText commits any value still being edited in dw_detail, so the check below
            // sees what the user typed.
            dw_detail.AcceptText();
            if (dw_detail.RowCount > 0)
            {
                // Every detail row needs a non-blank item name (dstock). At the first row without
                // one, the user is warned, that row and column get focus, and nothing is saved.
                for (int li_l = 1; li_l < dw_detail.RowCount + 1; li_l++)
                {
                    if ((dw_detail.IsItemNull(li_l, "dstock")) || (dw_detail.GetItemString(li_l, "dstock").Trim() == ""))
                    {
                        MessageBox.Show("품명을 입력하지 않은 자료가 있습니다." + "\r\n\r\n품명을 입력 후 저장 또는 저장하지 않으신다면 해당 줄을 선택 후 삭제를 해주십시오.", "새봄 간편장부", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        dw_detail.Focus();
                        dw_detail.SetRow(li_l);
                        dw_detail.ScrollToRow(li_l);
                        dw_detail.SetRow(li_l);
                        dw_stock_mini.Visible = false;
                        dw_detail.Focus();
                        dw_detail.SetColumn("dstock");
                        return;
                    }
                }
            }
            // saveDetail runs only after saveNote succeeds. It looks up the highest noteNo and
            // uses it for new detail rows, so the note just saved is meant to be that highest
            // number.
            if (this.saveNote())
            {
                if (this.checkBoxExpandReceiptMenu.Checked)
                {
                    this.saveDetail();
                }

                this.loadNoteDetailList();
                this.dw_code.SendToBack();
                this.textBoxMoney.Text = "";
                this.textBoxPureMoney.Text = "0";
                this.textBoxVat.Text = "0";
                this.textBoxNoteEach.Text = "0";
                this.textBoxNoteAmount.Text = "0";
                this.textBoxClient.Text = "";
                this.textBoxClient.BackColor = Color.White;
                this.textBoxClientMemo.Text = "";
                this.textBoxNoteMemo.Text = "";
                this.textBoxNotPaidMoney.Text = "0";
                // Clearing both tax flags together with the amount and client boxes leaves the
                // form ready for a new, empty note.
                ib_parentSetTax1 = false;
                ib_parentSetTax2 = false;
                this.textBoxClient.Focus();
                this.readData();
                // Next, the MDI parent is asked to re-read its cash data. The cast requires this
                // form to have been opened as an MDI child of the millionaireMain window.
                this.labelSave.Text = "저장하기 (F2)";
                ((millionaireMain)this.MdiParent).readCashManagerAgain();
                MessageBox.Show("저장하였습니다.", "새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.textBoxCode.Focus();
                this.panel_code.Visible = false;
                this.panel_client.Visible = false;
                this.panel_notememo_mini.Visible = false;        
            }
        }
        /// <summary>
        /// Writes dw_detail to detailReceiptInNoteTable. Rows with noteNo 0 are inserted under the
        /// newest noteNo, rows marked "U" are updated by dtn_no, and the final noteNo is passed to
        /// saveTrade.
        /// </summary>
        private void saveDetail()
        {            
            // With no detail rows the method returns before any query, and saveTrade is not
            // called.
            if (dw_detail.RowCount == 0) { return; }
            int li_noteno = 0;
            string ls_sql = "";
            
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            ls_sql = " select ";
            ls_sql = ls_sql + "		max(noteNo) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		noteData ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            // If noteData is empty or the result cannot be converted, the exception is ignored and
            // li_noteno stays 0.
            try
            {
                li_noteno = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (System.Exception loop) { }
            oleDbCommand1.Dispose();

            for (int li_j = 1; li_j < dw_detail.RowCount + 1; li_j++)
            {
                // noteNo 0 marks a row not yet stored. It is inserted with the note number found
                // above.
                if (dw_detail.GetItemDouble(li_j, "noteNo") == 0)
                {
                    ls_sql = " insert into detailReceiptInNoteTable ";
                    ls_sql = ls_sql + "		(noteNo, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@noteNo, @ac_month, @ac_day, @ac_stock, @ac_size, @ac_amount, @ac_each, @ac_pay, @ac_vat) ";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@noteNo", li_noteno);
                    // The month and day come from positions 5 to 6 and 8 to 9 of the year/MM/dd
                    // text built by setDateLabel. Every row gets the note's date.
                    oleDbCommand1.Parameters.Add("@ac_month", textBoxDate.Text.Substring(5, 2));
                    oleDbCommand1.Parameters.Add("@ac_day", textBoxDate.Text.Substring(8, 2));
                    oleDbCommand1.Parameters.Add("@ac_stock", dw_detail.GetItemString(li_j, "dstock").Trim());
                    oleDbCommand1.Parameters.Add("@ac_size", dw_detail.GetItemString(li_j, "dsize").Trim());
                    oleDbCommand1.Parameters.Add("@ac_amount", dw_detail.GetItemDouble(li_j, "damount"));
                    oleDbCommand1.Parameters.Add("@ac_each", dw_detail.GetItemDouble(li_j, "deach"));
                    oleDbCommand1.Parameters.Add("@ac_pay", dw_detail.GetItemDouble(li_j, "dpay"));
                    oleDbCommand1.Parameters.Add("@ac_vat", dw_detail.GetItemDouble(li_j, "dvat"));
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                }
                else
                {
                    // A row that already has a noteNo sets li_noteno to that number. Later new
                    // rows, and the saveTrade call, then use it.
                    li_noteno = Convert.ToInt32(dw_detail.GetItemDouble(li_j, "noteNo"));
                    // Stored rows are written back only when their row_status is "U". Other stored
                    // rows are left as they are.
                    if (dw_detail.GetItemString(li_j, "row_status") == "U")
                    {
                        ls_sql = " update ";
                        ls_sql = ls_sql + "		detailReceiptInNoteTable ";
                        ls_sql = ls_sql + "	set ";
                        ls_sql = ls_sql + "		ac_month = @ac_month, ";
                        ls_sql = ls_sql + "		ac_day = @ac_day, ";
                        ls_sql = ls_sql + "		ac_stock = @ac_stock, ";
                        ls_sql = ls_sql + "		ac_size = @ac_size, ";
                        ls_sql = ls_sql + "		ac_amount = @ac_amount, ";
                        ls_sql = ls_sql + "		ac_each = @ac_each, ";
                        ls_sql = ls_sql + "		ac_pay = @ac_pay, ";
                        ls_sql = ls_sql + "		ac_vat = @ac_vat ";
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		dtn_no = @dtn_no ";

                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                        oleDbCommand1.Parameters.Add("@ac_month", textBoxDate.Text.Substring(5, 2));
                        oleDbCommand1.Parameters.Add("@ac_day", textBoxDate.Text.Substring(8, 2));
                        oleDbCommand1.Parameters.Add("@ac_stock", dw_detail.GetItemString(li_j, "dstock").Trim());
                        oleDbCommand1.Parameters.Add("@ac_size", dw_detail.GetItemString(li_j, "dsize").Trim());
                        oleDbCommand1.Parameters.Add("@ac_amount", dw_detail.GetItemDouble(li_j, "damount"));
                        oleDbCommand1.Parameters.Add("@ac_each", dw_detail.GetItemDouble(li_j, "deach"));
                        oleDbCommand1.Parameters.Add("@ac_pay", dw_detail.GetItemDouble(li_j, "dpay"));
                        oleDbCommand1.Parameters.Add("@ac_vat", dw_detail.GetItemDouble(li_j, "dvat"));
                        oleDbCommand1.Parameters.Add("@dtn_no", dw_detail.GetItemDouble(li_j, "dtn_no"));
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();
                    }
                }   
            }
            oleDbConnection1.Close();
            // saveTrade receives the last value li_noteno held: the highest noteNo, or the noteNo
            // of the last stored row met in the loop.
            this.saveTrade(li_noteno);
        }
    }
}
