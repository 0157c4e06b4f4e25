/*
 * Handles the note-search form's user events: keys and mouse on the main grid dw_list, three popup
 * lookup grids (dw_client_mini, dw_notememo_mini, dw_code_mini), a month calendar, and labels and
 * checkboxes that reload, sort, select, save or swap the layout. Typing in the notecompany,
 * notedetail or codeid column shows that column's popup and runs its search. Arrow and page keys
 * on the grid then move the popup's highlighted row, and Enter (or a click in the popup) copies
 * the chosen value back into dw_list's current row. The date, client, memo and code write-backs
 * each change row_status from "N" to "U". Database writes share oleDbConnection1 and
 * oleDbCommand1, and ib_retrieve is held true around bulk grid changes and the footer resize done
 * by resizeDW.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;


namespace millionaireMain
{
    public partial class FormMainNoteSearch : Form
    {
        /// <summary>
        /// Key handler for the grid. The current column picks the popup the keys act on. Enter
        /// hands off to that popup's own key handler, which commits the selection; Up/Down move its
        /// highlighted row by 1 and PageUp/PageDown by 10. Rows are 1-based and the target is
        /// clamped to 1..RowCount. For example, row 95 of 100 plus PageDown gives 105, clamped to
        /// 100, and row 4 with PageUp gives -6, clamped to 1. A popup with CurrentRow 0 is left
        /// alone. The function-key shortcuts at the end apply whatever the column is.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Commits the text being edited so that the column check and any forwarded handler see
            // the cell's current value.
            dw_list.AcceptText();
            if (dw_list.GetColumnName() == "notecompany")
            {
                if (e.KeyCode == Keys.Enter)
                    dw_client_mini_DataWindowKeyDown(sender, e);
                if (e.KeyCode == Keys.Down)
                {
                    int row = dw_client_mini.CurrentRow;
                    if (row > 0)
                    {
                        // Clears the old highlight before moving, so only one popup row stays
                        // selected.
                        dw_client_mini.SelectRow(row, false);
                        row++;
                        if (row > dw_client_mini.RowCount)
                            row = dw_client_mini.RowCount;
                        // SetRow, ScrollToRow and SelectRow are done together so that the current
                        // row, the visible position and the highlight all agree. The same three
                        // steps are repeated in every branch below.
                        dw_client_mini.SetRow(row);
                        dw_client_mini.ScrollToRow(row);
                        dw_client_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.PageDown)
                {
                    int row = dw_client_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_client_mini.SelectRow(row, false);
                        row = row + 10;
                        if (row > dw_client_mini.RowCount)
                            row = dw_client_mini.RowCount;
                        dw_client_mini.SetRow(row);
                        dw_client_mini.ScrollToRow(row);
                        dw_client_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.Up)
                {
                    int row = dw_client_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_client_mini.SelectRow(row, false);
                        row--;
                        if (row < 1)
                            row = 1;
                        dw_client_mini.SetRow(row);
                        dw_client_mini.ScrollToRow(row);
                        dw_client_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.PageUp)
                {
                    int row = dw_client_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_client_mini.SelectRow(row, false);
                        row = row - 10;
                        if (row < 1)
                            row = 1;
                        dw_client_mini.SetRow(row);
                        dw_client_mini.ScrollToRow(row);
                        dw_client_mini.SelectRow(row, true);
                    }
                }
            }

            if (dw_list.GetColumnName() == "notedetail")
            {
                if (e.KeyCode == Keys.Enter)
                    dw_notememo_mini_DataWindowKeyDown(sender, e);
                if (e.KeyCode == Keys.Down)
                {
                    int row = dw_notememo_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_notememo_mini.SelectRow(row, false);
                        row++;
                        if (row > dw_notememo_mini.RowCount)
                            row = dw_notememo_mini.RowCount;
                        dw_notememo_mini.SetRow(row);
                        dw_notememo_mini.ScrollToRow(row);
                        dw_notememo_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.PageDown)
                {
                    int row = dw_notememo_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_notememo_mini.SelectRow(row, false);
                        row = row + 10;
                        if (row > dw_notememo_mini.RowCount)
                            row = dw_notememo_mini.RowCount;
                        dw_notememo_mini.SetRow(row);
                        dw_notememo_mini.ScrollToRow(row);
                        dw_notememo_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.Up)
                {
                    int row = dw_notememo_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_notememo_mini.SelectRow(row, false);
                        row--;
                        if (row < 1)
                            row = 1;
                        dw_notememo_mini.SetRow(row);
                        dw_notememo_mini.ScrollToRow(row);
                        dw_notememo_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.PageUp)
                {
                    int row = dw_notememo_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_notememo_mini.SelectRow(row, false);
                        row = row - 10;
                        if (row < 1)
                            row = 1;
                        dw_notememo_mini.SetRow(row);
                        dw_notememo_mini.ScrollToRow(row);
                        dw_notememo_mini.SelectRow(row, true);
                    }
                }
            }

            // 2012.08.24 엔터키 시 코드검색 현상 제거주석, 사용자 요청 반영 - [ 엔터시 코드창에 커서가 걸려있게]
            if (dw_list.GetColumnName() == "codeid")
            {
                // Tab commits a code just like Enter, matching dw_code_mini_DataWindowKeyDown,
                // which also accepts both keys.
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
                    dw_code_mini_DataWindowKeyDown(sender, e);
                if (e.KeyCode == Keys.Down)
                {
                    int row = dw_code_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_code_mini.SelectRow(row, false);
                        row++;
                        if (row > dw_code_mini.RowCount)
                            row = dw_code_mini.RowCount;
                        dw_code_mini.SetRow(row);
                        dw_code_mini.ScrollToRow(row);
                        dw_code_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.PageDown)
                {
                    int row = dw_code_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_code_mini.SelectRow(row, false);
                        row = row + 10;
                        if (row > dw_code_mini.RowCount)
                            row = dw_code_mini.RowCount;
                        dw_code_mini.SetRow(row);
                        dw_code_mini.ScrollToRow(row);
                        dw_code_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.Up)
                {
                    int row = dw_code_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_code_mini.SelectRow(row, false);
                        row--;
                        if (row < 1)
                            row = 1;
                        dw_code_mini.SetRow(row);
                        dw_code_mini.ScrollToRow(row);
                        dw_code_mini.SelectRow(row, true);
                    }
                }

                if (e.KeyCode == Keys.PageUp)
                {
                    int row = dw_code_mini.CurrentRow;
                    if (row > 0)
                    {
                        dw_code_mini.SelectRow(row, false);
                        row = row - 10;
                        if (row < 1)
                            row = 1;
                        dw_code_mini.SetRow(row);
                        dw_code_mini.ScrollToRow(row);
                        dw_code_mini.SelectRow(row, true);
                    }
                }
            }

            // Only Ctrl+Delete deletes; a plain Delete does nothing here. F6 takes the same path
            // as a double-click on the grid.
            if (e.KeyCode == Keys.Delete)
            {
                if (e.Control == true)
                {
                    labelDelete_Click(sender, null);
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                labelSave_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                dw_list_DoubleClick(sender, null);
            }
            else if (e.KeyCode == Keys.F7)
            {
                labelExcel_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click(sender, null);
            }
        }

        private void dateTimePickerFrom_Enter(object sender, System.EventArgs e)
        {
        }

        private void dateTimePickerTo_Enter(object sender, System.EventArgs e)
        {
        }

        private void label2_Click(object sender, System.EventArgs e)
        {
            int intfooterHeight;
            // Shows the grid's height as the message text and the footer height read through
            // Describe as the caption.
            intfooterHeight = Convert.ToInt32(dw_list.Describe("datawindow.footer.height"));

            MessageBox.Show(dw_list.Height.ToString(), intfooterHeight.ToString());
        }

        private void labelNotice_Click(object sender, System.EventArgs e)
        {

        }

        // 다이나믹 DW 내부 리사이즈로 출력물 사이즈에 맞춤.
        private void resizeDW()
        {
            // Held true for the whole resize and reset at the end.
            // checkBoxSelectAll_CheckedChanged and checkBoxShowType3_CheckedChanged bracket their
            // bulk changes with the same flag.
            ib_retrieve = true;

            // lb_check records whether the grid height is even. Even heights try only even offsets
            // (0, 2 … 22). Odd heights try 0 and then odd offsets (1, 3 … 21).
            bool lb_check = true;
            int ll_number = 0;
            int ll_number_tot = 0;
            int ll_number_sum = 24;
            int ll_temp = 0;

            int temp;
            temp = dw_list.Height;
            ll_temp = temp % 2;
            if (ll_temp == 1)
                lb_check = false;

            // Finds the smallest tried offset that leaves the height a multiple of 24. Since 24 is
            // even, an even height always finds its remainder among the even offsets. An odd
            // height with remainder 23 finds none, so ll_number_sum keeps its starting 24 and the
            // footer becomes 24 - 5 = 19.
            for (int i = 0; i < 12; i++)   // main height값이 어떠한 값이든 맞출 수 있는 20121106
            {
                if (lb_check)
                    ll_number = i * 2;
                else
                {
                    if (i > 0)
                        ll_number = (i - 1) * 2 + 1;
                    else
                        ll_number = 0;
                }

                ll_number_tot = (temp - ll_number) % 24;
                if (ll_number_tot == 0)
                {
                    // ll_number becomes the multiple of 24 that was reached, and ll_number_sum
                    // becomes the offset that was taken off. Example: height 500 gives remainder
                    // 20, found at i = 10, so the offset is 20.
                    ll_number = (temp - ll_number);

                    ll_number_sum = temp - ll_number;

                    if (ll_number_sum >= 24)
                        break;

                    // The first pass adds 24, and since the offset is at least 0 the sum always
                    // exceeds 23 there. The sum is therefore the offset plus 24; for height 500
                    // that is 20 + 24 = 44.
                    for (int j = 1; j < 5; j++)   // 4column/1page 값보다
                    {
                        ll_number_sum = ll_number_sum + (j * 24);
                        if (ll_number_sum > 23)   // footer size가 넘어가지 않을 때까지
                            break;
                    }
                    break;
                }
            }

            // Final footer height: 44 - 6 = 38 for height 500. For odd height 501, remainder 21
            // gives 21 + 24 - 5 = 40. For height 480, remainder 0 gives 24 - 6 = 18.
            if (lb_check)
                ll_number_sum = ll_number_sum - 6;
            else
                ll_number_sum = ll_number_sum - 5;

            // The footer height is written as a quoted string in a DataWindow Modify expression.
            dw_list.Modify("datawindow.footer.height = '" + ll_number_sum.ToString() + "'");

            ib_retrieve = false;
        }

        private void FormMainNoteSearch_SizeChanged(object sender, System.EventArgs e)
        {
            // Every change of form size recomputes the footer from the grid's new height.
            resizeDW();
        }

        private void dw_list_Click(object sender, System.EventArgs e)
        {
            // A click on the grid closes the calendar and all three lookup popups.
            monthCalendar1.Visible = false;
            dw_client_mini.Visible = false;
            dw_notememo_mini.Visible = false;
            dw_code_mini.Visible = false;
        }

        private void monthCalendar1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }


        private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            String temp = "";
            monthCalendar1.Visible = false;

            // Builds a yyyyMMdd string. Year plus unpadded month gives five characters for months
            // 1 to 9 (2012 and 8 give "20128"), so it is rebuilt with a zero ("201208"). The day
            // is padded the same way, so the 5th of that month gives "20120805".
            temp = monthCalendar1.SelectionStart.Year.ToString() + monthCalendar1.SelectionStart.Month.ToString();
            if (temp.Length == 5)
                temp = monthCalendar1.SelectionStart.Year.ToString() + "0" + monthCalendar1.SelectionStart.Month.ToString();
            if (monthCalendar1.SelectionStart.Day < 10)
                temp += "0" + monthCalendar1.SelectionStart.Day.ToString();
            else
                temp += monthCalendar1.SelectionStart.Day.ToString();

            // Rows from 2 up get the date directly. Row 1, or no row, is written only when row 1
            // has a codeid that is neither null nor "-1"; dw_list_MouseUp also treats rows below 2
            // apart.
            if (dw_list.CurrentRow > 1)
            {
                dw_list.SetItemString(dw_list.CurrentRow, "notedate", temp);
                // Only a row whose status is "N" is changed to "U"; any other status value is left
                // as it is.
                if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
            else
            {
                if (!dw_list.IsItemNull(1, "codeid") && dw_list.GetItemString(1, "codeid") != "-1")
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "notedate", temp);
                    if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                        dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
                }
            }
        }

        //Click --> MouseUp
        private void dw_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Commits the edit first, so that GetColumnName and the later handlers act on the
            // cell's value.
            dw_list.AcceptText();
            if (dw_list.CurrentRow < 2)
                return;

            // 2012.08.20 더블클릭은 MouseUp에서 해줌
            if (dw_list.CurrentRow > 1 && dw_list.GetColumnName() == "codeid")
                dw_list_DoubleClick(sender, e);
        }

        private void dw_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void dw_client_mini_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Commits the client popup's choice on Enter. The popup is hidden first, so even an empty
        /// result or a blank name closes it. A blank or all-space clientName leaves dw_list
        /// unchanged.
        /// </summary>
        private void dw_client_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                dw_client_mini.Visible = false;

                if (dw_client_mini.RowCount == 0)
                    return;

                String temp = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");
                if (temp.Trim() == "")
                    return;

                // The client name goes into notecompany of the grid's current row. The row_status
                // change after it happens only when the grid has a current row.
                dw_list.SetItemString(dw_list.CurrentRow, "notecompany", temp);
                if (dw_list.CurrentRow < 1)
                    return;
                if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
        }

        private void dw_client_mini_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void dw_list_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void dw_list_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void dw_list_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }

        // 거래처 검색기능 추가
        private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
        {
            // Runs on each edit change in the grid. It commits the text, then shows the popup tied
            // to the active column and calls that column's search. Columns other than these three
            // open nothing.
            dw_list.AcceptText();

            if (dw_list.GetColumnName() == "notecompany")
            {
                dw_client_mini.Visible = true;
                searchCompany();
            }
            if (dw_list.GetColumnName() == "notedetail")
            {
                dw_notememo_mini.Visible = true;
                searchNotememo();
            }
            if (dw_list.GetColumnName() == "codeid")
            {
                dw_code_mini.Visible = true;
                searchCode();
            }
        }

        private void monthCalendar1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
        }

        private void dw_client_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            // Any mouse-up hides the popup, even one that does not pick a row.
            dw_client_mini.Visible = false;

            if (dw_client_mini.CurrentRow < 1)
                return;

            // A release that is not over a data row gives a row number below 1 and is ignored.
            // Unlike the Enter path, this path does not reject a blank clientName.
            if (dw_client_mini.ObjectUnderMouse.RowNumber < 1)
                return;

            String temp = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");

            if (dw_list.CurrentRow < 1)
                return;

            dw_list.SetItemString(dw_list.CurrentRow, "notecompany", temp);
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");

        }

        /// <summary>
        /// Enter commits a memo from the note-memo popup into notedetail of the grid's current row.
        /// It also copies the popup's p_no when that value is not null. A blank memo is rejected
        /// before any write.
        /// </summary>
        private void dw_notememo_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                dw_notememo_mini.Visible = false;

                if (dw_notememo_mini.CurrentRow < 1)
                    return;

                String temp = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");

                if (dw_list.CurrentRow < 1)
                    return;

                if (temp.Trim() == "")
                    return;

                dw_list.SetItemString(dw_list.CurrentRow, "notedetail", temp);

                // A null p_no in the popup leaves the grid row's existing p_no in place, rather
                // than clearing it.
                if (!dw_notememo_mini.IsItemNull(dw_notememo_mini.CurrentRow, "p_no"))
                    dw_list.SetItemDouble(dw_list.CurrentRow, "p_no", dw_notememo_mini.GetItemDouble(dw_notememo_mini.CurrentRow, "p_no"));

                if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
        }

        /// <summary>
        /// Mouse version of the memo pick. It checks that the release was over a row but, unlike
        /// the Enter path, does not reject a blank memo.
        /// </summary>
        private void dw_notememo_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            dw_notememo_mini.Visible = false;

            if (dw_notememo_mini.CurrentRow < 1)
                return;

            if (dw_notememo_mini.ObjectUnderMouse.RowNumber < 1)
                return;

            String temp = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");

            if (dw_list.CurrentRow < 1)
                return;

            dw_list.SetItemString(dw_list.CurrentRow, "notedetail", temp);

            if (!dw_notememo_mini.IsItemNull(dw_notememo_mini.CurrentRow, "p_no"))
                dw_list.SetItemDouble(dw_list.CurrentRow, "p_no", dw_notememo_mini.GetItemDouble(dw_notememo_mini.CurrentRow, "p_no"));

            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
        }

        /// <summary>
        /// Enter or Tab commits the highlighted code into the grid's codeid. The chosen code is
        /// then passed to resetCode after the row has been marked as updated.
        /// </summary>
        private void dw_code_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                dw_code_mini.Visible = false;

                if (dw_code_mini.CurrentRow < 1)
                    return;

                String temp = dw_code_mini.GetItemString(dw_code_mini.CurrentRow, "codeid");

                if (dw_list.CurrentRow < 1)
                    return;
                dw_list.SetItemString(dw_list.CurrentRow, "codeid", temp);
                if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");

                resetCode(temp);
            }
        }

        /// <summary>
        /// Mouse version of the code pick, with the same row checks as the other popups. It also
        /// finishes with resetCode on the chosen code.
        /// </summary>
        private void dw_code_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            dw_code_mini.Visible = false;

            if (dw_code_mini.CurrentRow < 1)
                return;

            if (dw_code_mini.ObjectUnderMouse.RowNumber < 1)
                return;

            String temp = dw_code_mini.GetItemString(dw_code_mini.CurrentRow, "codeid");

            if (dw_list.CurrentRow < 1)
                return;
            dw_list.SetItemString(dw_list.CurrentRow, "codeid", temp);
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");

            resetCode(temp);
        }

        private void label1_Click(object sender, System.EventArgs e)
        {
            FormAboutHotKey hotKeyForm = new FormAboutHotKey();
            hotKeyForm.ShowDialog();
        }

        private void dw_list_BeginRetrieve(object sender, Sybase.DataWindow.BeginRetrieveEventArgs e)
        {
        }

        private void chkBoxWithRMoney_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggling this checkbox simply reloads the list.
            readData();
        }
        /// <summary>
        /// Inserts one noteData row and then reloads the list. ls_code_type picks the money and tax
        /// columns: "1" uses a_money/a_tax, "2" uses b_money/b_tax, and any other value, including
        /// null, uses c_money/c_tax.
        /// </summary>
        public void AddNoteData(
            String ls_date,
            String ls_code_type,
            String ls_code,
            String ls_client,
            String ls_detail,
            String ls_price,
            String ls_vat,
            int li_pricetype_no,
            bool lb_money_state,
            int li_projectindex)
        {
            StringBuilder sb = new StringBuilder(1024);
            // Opens the shared connection only if it is closed. This method leaves it open
            // afterwards.
            if (oleDbConnection1.State == ConnectionState.Closed)
                oleDbConnection1.Open();
            sb.Append("insert into noteData ");
            if (ls_code_type == "1")
                sb.Append("(noteDate, codeid, noteCompany, noteDetail, a_money, a_tax, noteRecipt, noteMemo, p_no) ");
            else if (ls_code_type == "2")
                sb.Append("(noteDate, codeid, noteCompany, noteDetail, b_money, b_tax, noteRecipt, noteMemo, p_no) ");
            else
                sb.Append("(noteDate, codeid, noteCompany, noteDetail, c_money, c_tax, noteRecipt, noteMemo, p_no) ");
            // OleDb binds "?" placeholders by position, so the parameters below must be added in
            // the same order as the column list above.
            sb.Append("values (?, ?, ?, ?, ?, ?, ?, ?, ?)");

            // When lb_money_state is true, type "1" and type "2" each get their own fixed memo
            // text. Any other type, or a false state, stores an empty memo.
            String ls_memo = "";
            if (ls_code_type == "1")
            {
                if (lb_money_state)
                    ls_memo = "미수";
            }
            else if (ls_code_type == "2")
            {
                if (lb_money_state)
                    ls_memo = "미결";
            }

            // A project index of -1 is stored as 0. Example: type "2", state true and index -1
            // write b_money/b_tax, the type-2 memo text and p_no 0.
            if (li_projectindex == -1)
                li_projectindex = 0;

            string iSql = sb.ToString();
            oleDbCommand1 = new OleDbCommand(iSql, oleDbConnection1);
            // Null strings are sent as empty strings. The price and VAT go in as text, and the
            // receipt type and project index as integers.
            oleDbCommand1.Parameters.AddWithValue("@noteDate", ls_date ?? "");
            oleDbCommand1.Parameters.AddWithValue("@codeid", ls_code ?? "");
            oleDbCommand1.Parameters.AddWithValue("@noteCompany", ls_client ?? "");
            oleDbCommand1.Parameters.AddWithValue("@noteDetail", ls_detail ?? "");
            oleDbCommand1.Parameters.AddWithValue("@money", ls_price ?? "");
            oleDbCommand1.Parameters.AddWithValue("@tax", ls_vat ?? "");
            oleDbCommand1.Parameters.AddWithValue("@noteRecipt", li_pricetype_no);
            oleDbCommand1.Parameters.AddWithValue("@noteMemo", ls_memo);
            oleDbCommand1.Parameters.AddWithValue("@p_no", li_projectindex);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();

            readData();
        }

        private void dw_list_MouseHover(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// 백신에 걸리는 단점이 존재함.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Does nothing unless the shared ib_checkDwByMouse flag is set.
            if(!millionaireMain.ib_checkDwByMouse)
                return;

            // Mouse-move events can repeat at an unchanged point. Comparing with the stored
            // position sends F9 only on a real move.
            if (ip_nowMousePosition == e.Location)
                return;

            ip_nowMousePosition = e.Location;
            // SendKeys sends the F9 keystroke to whichever control has focus.
            SendKeys.Send("{F9}");
        }

        private void textBoxTotal_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void textBoxPaidMoney_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void textBoxRemaindMoney_TextChanged(object sender, System.EventArgs e)
        {
        }

        // 선택항목 수금액 저장버튼
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (oleDbConnection1.State == ConnectionState.Closed)
                oleDbConnection1.Open();

            string sqlString = "";

            sqlString = " update ";
            sqlString += "		noteData ";
            sqlString += " set ";
            sqlString += "		paidMoney = @paidMoney ";
            sqlString += "	where ";
            sqlString += "		noteno = @noteno ";

            oleDbCommand1 = new OleDbCommand(sqlString, oleDbConnection1);

            // Thousands separators are removed before saving, so "1,250,000" is stored as
            // "1250000". OleDb binds parameters by the order they are added, which matches the
            // order of @paidMoney and @noteno in the statement.
            oleDbCommand1.Parameters.Add("@paidMoney", textBoxPaidMoney.Text.Replace(",", ""));
            oleDbCommand1.Parameters.Add("@noteno", dw_list.GetItemDouble(dw_list.CurrentRow, "noteno"));

            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();

            // The connection is closed here before MemoCheck runs for the same row.
            oleDbConnection1.Close();

            MemoCheck(dw_list.CurrentRow);
        }

        private void labelSearchSort_Click(object sender, System.EventArgs e)
        {
            // Shows the search dialog modally. Nothing changes unless the dialog reports that it
            // was applied.
            FormSearchSort sortForm = new FormSearchSort();
            sortForm.ShowDialog();

            if (sortForm.checkApply())
            {
                // Types 0 to 3 set ii_searchType and is_searchData. Type 0 takes the code, types 1
                // and 2 take the data text, and type 3 takes the receipt value as a string. Any
                // other type leaves both fields unchanged, but readData still runs.
                if (sortForm.getType() == 0)
                {
                    ii_searchType = 0;
                    is_searchData = sortForm.getCode();
                }
                else if (sortForm.getType() == 1)
                {
                    ii_searchType = 1;
                    is_searchData = sortForm.getData();
                }
                else if (sortForm.getType() == 2)
                {
                    ii_searchType = 2;
                    is_searchData = sortForm.getData();
                }
                else if (sortForm.getType() == 3)
                {
                    ii_searchType = 3;
                    is_searchData = sortForm.getReceipt().ToString();
                }
                readData();
            }


        }

        private void labelSort_Click(object sender, System.EventArgs e)
        {
            panelSort.Visible = true;
            // Records the no-sort checkbox state when the panel opens, so that closing it can tell
            // whether the user changed it.
            ib_noSort = checkBoxNoSort.Checked;
        }

        private void labelHidePanelSort_Click(object sender, System.EventArgs e)
        {
            panelSort.Visible = false;

            // Re-sorts only when the checkbox differs from its state at opening. Simply opening
            // and closing the panel triggers no re-sort.
            if (ib_noSort != checkBoxNoSort.Checked)
                sortList();
        }

        private void checkBoxSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Sets chk to "Y" or "N" on every row from 1 to RowCount, with ib_retrieve held true
            // while the rows are rewritten.
            ib_retrieve = true;
            if (checkBoxSelectAll.Checked)
            {
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                    dw_list.SetItemString(i, "chk", "Y");
            }
            else
            {
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                    dw_list.SetItemString(i, "chk", "N");
            }
            ib_retrieve = false;
        }

        // 2015.07.19 조회버튼 new만 할 시 발생하는 에러수정
        private void labelSearch_Click(object sender, System.EventArgs e)
        {
            // Closes the calendar and all popups before reloading, so none stays open over the
            // refreshed list.
            monthCalendar1.Visible = false;
            dw_client_mini.Visible = false;
            dw_notememo_mini.Visible = false;
            dw_code_mini.Visible = false;
            readData();
        }

        private void checkBoxShowType3_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switches the on-screen grid and the print DataWindow together, so that printing uses
            // the layout that matches the screen.
            if (checkBoxShowType3.Checked)
            {
                dw_list.DataWindowObject = "dw_main_note_search2";
                dw_print.DataWindowObject = "dw_main_note_search2_print";
            }
            else
            {
                dw_list.DataWindowObject = "dw_main_note_search";
                dw_print.DataWindowObject = "dw_main_note_search_print";
            }

            // After the object is swapped, the grid is rebuilt under ib_retrieve. Code and project
            // lists, note setup and memos are loaded again, the footer is resized for the new
            // layout, and the focus goes to notedetail when rows exist.
            ib_retrieve = true;
            loadCodeList();
            loadProjectList();
            setNote();
            loadNoteMemo();
            dw_list.Focus();
            FormMainNoteSearch_SizeChanged(sender, e);
            dw_list.Focus();
            if (dw_list.RowCount > 0)
                dw_list.SetColumn("notedetail");

            monthCalendar1.Visible = false;
            ib_retrieve = false;

            // The data is reloaded only after ib_retrieve has been reset.
            readData();
        }

        private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Records the press position when the mouse flag is set. A following MouseMove at the
            // same point then sends no F9.
            if (!millionaireMain.ib_checkDwByMouse)
                return;

                ip_nowMousePosition = e.Location;
        }
    }
}
