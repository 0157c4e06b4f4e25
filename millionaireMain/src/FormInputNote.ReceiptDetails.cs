/*
 * Event handlers for the note-entry form's ledger list (dw_list) and its receipt detail list
 * (dw_detail). They copy checked ledger rows to a chosen date, reload the ledger, and store two
 * on/off settings in setUpTable. In the detail list, each line's quantity times unit price is
 * split into supply amount and VAT. calculData then sums those lines into the form's total boxes.
 * A stock-name popup (dw_stock_mini) follows the dstock column and fills in size and price. The
 * ib_retrieve flag mutes the handlers while it is set, and oleDbConnection1 is opened and closed
 * around each query. Rows marked "I" or "U" in row_status count as unsaved work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;

namespace millionaireMain
{
	public partial class FormInputNote : System.Windows.Forms.Form
	{
        #region 보조 로직
        private void labelCopy_Click(object sender, EventArgs e)
        {
            // A true result from checkRegister stops the copy before any popup is hidden or any
            // row is touched.
            if (checkRegister()) return;

            panel_notememo_mini.Visible = false;
            panel_code.Visible = false;
            panel_client.Visible = false;
            monthCalendarDate.Visible = false;

            // ii counts checked rows. Rows whose codeid is "-1" or "0" are never counted or
            // copied.
            int ii = 0;
            int li_rc_count = dw_list.RowCount;
            for (int i = 1; i < li_rc_count + 1; i++)
            {
                if (dw_list.GetItemString(i, "codeid") == "-1") continue;
                if (dw_list.GetItemString(i, "codeid") == "0") continue;

                if (dw_list.GetItemString(i, "chk") == "Y") ii++;
            }
            // The empty-list check runs after the count. With no rows, the loop above simply does
            // nothing.
            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("복사할 자료가 없습니다. [등록] 을 클릭하여 자료를 우선 입력해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (ii < 1)
            {
                MessageBox.Show("복사할 자료를 우선 선택해주십시오.\r\n\r\n복사하시려는 자료들의 가장 좌측에 있는 [] 를 체크 후 복사를 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            int mi_row = dw_list.RowCount;
            FormSetCopyDate ifrm_FormSetCopyDate = new FormSetCopyDate();
            ifrm_FormSetCopyDate.ShowDialog();

            // Cancelling the date dialog leaves the list unchanged.
            string ls_copyDate = "";
            if (ifrm_FormSetCopyDate.isOK())
            {
                ls_copyDate = ifrm_FormSetCopyDate.getDate();
            }
            else
            {
                return;
            }

            // The bound li_rc_count was taken before any row was appended, so the copies added at
            // the end are not visited again by this loop.
            for (int i = 1; i < li_rc_count + 1; i++)
            {
                if (dw_list.GetItemString(i, "codeid") == "-1") continue;
                if (dw_list.GetItemString(i, "codeid") == "0") continue;

                // Only rows whose chk is "N" are skipped here. The count above only accepted "Y".
                if (dw_list.GetItemString(i, "chk") == "N") continue;

                // The copy goes to RowCount + 1, the end of the primary buffer. mi_row then points
                // at the new row, which is marked "I", unchecked and moved to the chosen date.
                dw_list.RowsCopy(i, i, Sybase.DataWindow.DataBuffer.Primary, dw_list, dw_list.RowCount + 1, Sybase.DataWindow.DataBuffer.Primary);
                mi_row = dw_list.RowCount;
                dw_list.SetItemString(mi_row, "row_status", "I");
                dw_list.SetItemString(mi_row, "chk", "N");
                dw_list.SetItemString(mi_row, "notedate", ls_copyDate);
            }
            // The copies exist only in dw_list until the form's save runs.
            MessageBox.Show("화면상으로만 복사를 하였습니다.\r\n\r\n복사한 내용을 편집 또는 확인 후 [저장] 버튼을 클릭하셔야 실제 자료로 저장됩니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion
        
        #region 보조 로직
        private void labelFromExcel_Click(object sender, EventArgs e)
        {
            FormNoteDataFromExcel ifrm = new FormNoteDataFromExcel();
            ifrm.ShowDialog();
            // The list is reloaded only when the Excel dialog reports that it applied data.
            if (ifrm.checkApplied()) readAgain();
        }

        public void readAgain()
        {
            int i = 0;
            // AcceptText commits a pending cell edit first, so a row being edited gets its
            // row_status before the count.
            dw_list.AcceptText();
            for (int j = 1; j < dw_list.RowCount + 1; j++)
            {
                // i counts rows added ("I") or changed ("U"). If there are any, the user must
                // answer Yes before readData discards them. With none, the list is reloaded
                // without asking.
                if (dw_list.GetItemString(j, "row_status") == "I" || dw_list.GetItemString(j, "row_status") == "U")
                {
                    i++;
                }
            }

            if (i > 0)
            {
                if (MessageBox.Show("장부 환경 설정에서 정정된 설정이 있습니다." + "\r\n" + "\r\n" +
                                     "설정 적용을 위해 간편 장부를 새로 읽습니다." + "\r\n" + "\r\n" +
                                        "새로 읽을 경우 간편 장부에 현재 추가/정정중인 내용들이 취소됩니다." + "\r\n" + "\r\n" +
                                        "새로 읽기전에 추가/정정중인 내용의 저장하시려면 [아니오] 를 선택 후 [저장] 을 먼저 하시는 것을 권장드립니다." + "\r\n" + "\r\n" +
                                        "저장 후 새로운 설정이 바로 추가됩니다." + "\r\n" + "\r\n" +
                                        "간편 장부를 새로 읽으시겠습니까 ?",
                                        "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    readData();
                }
            }
            else
            {
                readData();
            }

            // The popups are hidden whether or not the reload happened.
            monthCalendarDate.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            panel_code.Visible = false;
        }
        #endregion

        private void checkBoxSortDesc_CheckedChanged(object sender, EventArgs e)
        {
            // While ib_retrieve is set, changing the check box only changes the screen and writes
            // nothing.
            if (ib_retrieve) return;

            // The UPDATE has no WHERE clause, so it writes 'd' (descending) or 'a' (ascending)
            // into easyInputSortType on every row of setUpTable.
            string ls_mysql = " update ";
            ls_mysql += "\t\tsetUpTable ";
            ls_mysql += "\tset ";
            if (checkBoxSortDesc.Checked)
                ls_mysql += "\t\teasyInputSortType = 'd'";
            else
                ls_mysql += "\t\teasyInputSortType = 'a'";

            if (oleDbConnection1.State == ConnectionState.Closed)
                oleDbConnection1.Open();


            oleDbCommand1 = new OleDbCommand(ls_mysql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // The list is re-sorted after the setting is stored.
            sortList(true);
        }

        private void checkBoxExpandReceiptMenu_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, panel1 is widened from 246 to 679 so that the detail list fits. The
            // height stays 676.
            if (checkBoxExpandReceiptMenu.Checked)
            {
                dw_detail.Visible = true;
                panel1.Size = new Size(679, 676);
            }
            else
            {
                dw_detail.Visible = false;
                panel1.Size = new Size(246, 676);
            }
        }

        private void labelAddDetail_Click(object sender, EventArgs e)
        {
            // InsertRow(0) appends at the end. The new line is marked "I" so that it counts as
            // unsaved.
            int mi_row = dw_detail.InsertRow(0);
            dw_detail.SetItemString(mi_row, "row_status", "I");
        }

        private void labelDeleteDetail_Click(object sender, EventArgs e)
        {
            // CurrentRow below 1 means the detail list has no current row.
            if (dw_detail.CurrentRow < 1)
            {
                MessageBox.Show("아래 목록에서 삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            dw_detail.DeleteRow(dw_detail.CurrentRow);

            // The totals are rebuilt from the remaining lines. An empty list gives all zeros.
            calculData();
        }

        private void checkBoxCalculVat_CheckedChanged(object sender, EventArgs e)
        {
            // As with the sort setting, nothing is stored or recalculated while ib_retrieve is
            // set.
            if (ib_retrieve) return;

            string ls_mysql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
                oleDbConnection1.Open();

            ls_mysql = " update ";
            ls_mysql += "\t\tsetUpTable ";
            ls_mysql += "\tset ";
            // calculVATauto gets '1' or '0' on every row of setUpTable.
            if (checkBoxCalculVat.Checked)
                ls_mysql += "\t\tcalculVATauto = '1' ";
            else
                ls_mysql += "\t\tcalculVATauto = '0' ";

            oleDbCommand1 = new OleDbCommand(ls_mysql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // lb_ok selects the source of the totals. True means the detail lines through
            // calculData, false means the unit price and quantity boxes. Answering No to the
            // question falls back to the boxes.
            bool lb_ok = false;

            if (dw_detail.RowCount > 0) lb_ok = true;
            if (lb_ok) if (MessageBox.Show("증빙서 연동 내역을 작성중인게 있습니다." + "\r\n" + "\r\n" +
                                            "우측의 증빙서 연동 내역 목록에 따라 공급가/부가세액을 계산하시겠습니까 ?",
                                            "유리트간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) lb_ok = false;

            if (!lb_ok)
            {
                int iMoney = 0;
                try
                {
                    // A blank unit price becomes "0". Text that fails to convert is also treated
                    // as 0.
                    if (textBoxNoteEach.Text.Trim() == "") textBoxNoteEach.Text = "0";
                    iMoney = Convert.ToInt32(textBoxNoteEach.Text.Replace(",", ""));
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                    iMoney = 0;
                }

                // Reformatting with thousands separators can lengthen the text. Example: "1000"
                // (length 4) becomes "1,000" (length 5), so the caret moves right by one to stay
                // after the same digit.
                int iMouse = textBoxNoteEach.SelectionStart;
                int iOld = textBoxNoteEach.Text.Length;
                textBoxNoteEach.Text = String.Format("{0:#,##0}", iMoney);
                int iNew = textBoxNoteEach.Text.Length;
                if (iOld < iNew) iMouse++;
                textBoxNoteEach.SelectionStart = iMouse;

                // A blank or non-numeric amount box is read as 0.
                int iAmount;
                int.TryParse(textBoxNoteAmount.Text.Replace(",", ""), out iAmount);
                int iEach = Convert.ToInt32(textBoxNoteEach.Text.Replace(",", ""));
                // Example with quantity 3 and unit price 10000: iPure is 30000. With VAT added on
                // top, iVat is 3000.
                int iPure = iAmount * iEach;
                int iVat = (int)(iPure * 0.1);

                if (checkBoxCalculVat.Checked)
                {
                    // When the price already includes VAT, the gross amount is split 10/11 to
                    // 1/11. For 30000, iPure is 27272 (27272.7 truncated) and iVat is 2728, so the
                    // two still add up to 30000.
                    if (checkBoxAutoVat.Checked)
                    {
                        int iTotal = iPure;
                        iPure = (int)(iPure * 10d / 11d);
                        iVat = iTotal - iPure;
                    }
                }
                else
                {
                    // With VAT calculation off, the supply amount equals the full product and VAT
                    // is 0.
                    iVat = 0;
                }

                textBoxPureMoney.Text = String.Format("{0:#,##0}", iPure);
                textBoxVat.Text = String.Format("{0:#,##0}", iVat);
                // The total box always shows supply plus VAT.
                textBoxMoney.Text = String.Format("{0:#,##0}", iPure + iVat);
            }
            else
            {
                calculData();
            }
        }

        /// <summary>
        /// Sums dpay and dvat over every detail line. The form's totals then come only from the
        /// detail list.
        /// </summary>
        private void calculData()
        {
            double ld_pure = 0;
            double ld_vat = 0;
            for (int i = 1; i < dw_detail.RowCount + 1; i++)
            {
                ld_pure += dw_detail.GetItemDouble(i, "dpay");
                ld_vat += dw_detail.GetItemDouble(i, "dvat");
            }

            // The unit price and quantity boxes are set to "0" because the totals no longer come
            // from them.
            textBoxNoteEach.Text = "0";
            textBoxNoteAmount.Text = "0";

            // Convert.ToInt32 rounds the double sums to the nearest whole number rather than
            // truncating.
            int iPure = Convert.ToInt32(ld_pure);
            int iVat = Convert.ToInt32(ld_vat);
            textBoxPureMoney.Text = String.Format("{0:#,##0}", iPure);
            textBoxVat.Text = String.Format("{0:#,##0}", iVat);
            textBoxMoney.Text = String.Format("{0:#,##0}", iPure + iVat);
        }

        private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (ib_retrieve) return;

            // The cell edit is committed to the buffer first. The existing note below still
            // applies to the edited column.
            dw_detail.AcceptText();

            #region 보조 로직
            // For the stock column, the name popup is placed below or above the current line and
            // then shown.
            if (e.ColumnName == "dstock")
            {
                // The popup sits at x 268. Its y starts 26 pixels below the detail list's top and
                // adds 24 pixels per row.
                int mi_x = 268;
                int mi_y = dw_detail.Location.Y + 26;

                // mi_cur_view is the current detail row minus the first row shown on dw_list's
                // page.
                int mi_head = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
                int mi_cur_view = dw_detail.CurrentRow - mi_head;

                // Example: current row 3 with head 1 gives 2, below 6, so y = top + 26 + 72 and
                // the popup opens below the line. From 6 on, the popup is moved up by one row and
                // by its own height, so it opens above the line.
                if (mi_cur_view < 6)
                {
                    mi_y += dw_detail.CurrentRow * 24;
                }
                else
                {
                    mi_y += (dw_detail.CurrentRow * 24) - 24 - dw_stock_mini.Height;
                }

                dw_stock_mini.Location = new Point(mi_x, mi_y);

                // Quotes are removed before the check and the search. A blank entry still shows
                // the popup, but no match is searched for.
                if (e.Data.Replace("'", "").Trim() != "")
                {
                    searchStockMini(e.Data.Replace("'", ""));
                }

                dw_stock_mini.Visible = true;
            }

            #endregion

            // Inside ItemChanged the edited column still holds its value from before the edit: its new
            // value is e.Data (blank: 0), the other columns are read from the row.
            double ld_data;
            double.TryParse(e.Data.Replace(",", ""), out ld_data);

            #region 보조 로직
            if (e.ColumnName == "damount" || e.ColumnName == "deach")
            {
                // The edited column takes the new value ld_data. The other factor is read from the
                // row. Example: typing 4 in damount on a line with deach 2500 gives iPure 10000.
                int iLine = System.Convert.ToInt32(e.ColumnName == "damount" ? ld_data : dw_detail.GetItemDouble(e.RowNumber, "damount"));
                int iEach = System.Convert.ToInt32(e.ColumnName == "deach" ? ld_data : dw_detail.GetItemDouble(e.RowNumber, "deach"));
                int iPure = iLine * iEach;
                int iVat = (int)(iPure * 0.1);
                // Same VAT rules as the check box handler: 10% on top, a 10/11 split when VAT is
                // included, and 0 when VAT calculation is off.
                if (checkBoxCalculVat.Checked)
                {
                    if (checkBoxAutoVat.Checked)
                    {
                        int iTotal = iPure;
                        iPure = (int)(iPure * 10d / 11d);
                        iVat = iTotal - iPure;
                    }
                }
                else
                {
                    iVat = 0;
                }

                // The line's dpay and dvat are written before calculData sums all lines.
                dw_detail.SetItemDouble(e.RowNumber, "dpay", iPure);
                dw_detail.SetItemDouble(e.RowNumber, "dvat", iVat);

                calculData();
            }
            #endregion

            #region 보조 로직
            // Editing supply or VAT directly skips the quantity × price step and only refreshes
            // the totals.
            if (e.ColumnName == "dpay" || e.ColumnName == "dvat")
            {
                dw_detail.SetItemDouble(e.RowNumber, e.ColumnName, ld_data);    // the totals count the new value
                calculData();
            }
            #endregion
            // An unchanged line ("N") becomes "U". A new line keeps "I", so it is still treated as
            // added.
            if (dw_detail.GetItemString(e.RowNumber, "row_status") == "N") dw_detail.SetItemString(e.RowNumber, "row_status", "U");
        }

        private void dw_detail_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
        {
            // Each edit keystroke is committed at once, so the buffer follows what is typed.
            dw_detail.AcceptText();
        }

        private void dw_detail_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A click on the picture closes every popup panel and the stock list.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            dw_stock_mini.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            panel_code.Visible = false;
        }
        /// <summary>
        /// Loads only the names of stock items with st_visible 'Y' into the popup, sorted by name
        /// in ascending order. The other selected columns are not read.
        /// </summary>
        private void loadStockMini()
        {
            string ls_mysql = "";
            int i = 0;

            dw_stock_mini.Visible = false;
            dw_stock_mini.SetRedrawOff();

            if (oleDbConnection1.State == ConnectionState.Closed)
                oleDbConnection1.Open();

            ls_mysql = " select ";
            ls_mysql += "\t\tst_name, st_code, wh_no, st_price, st_registerdate, st_now_amount, st_safe_amount, st_init_amount ";
            ls_mysql += "\tfrom ";
            ls_mysql += "\t\tstockRegisterTable ";
            ls_mysql += "\twhere ";
            ls_mysql += "\t\tst_visible = 'Y' ";


            oleDbCommand1 = new OleDbCommand(ls_mysql, oleDbConnection1);
            try
            {
                // Reset runs only after the reader opens, so a failed query keeps the old names.
                // The error text is shown and the connection is still closed below.
                OleDbDataReader MyDataReader = oleDbCommand1.ExecuteReader();
                dw_stock_mini.Reset();

                while (MyDataReader.Read())
                {
                    i = dw_stock_mini.InsertRow(0);
                    dw_stock_mini.SetItemString(i, "st_name", MyDataReader.GetString(0));
                }
                MyDataReader.Close();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            if (dw_stock_mini.RowCount > 0)
            {
                // Sorting is skipped when no name was loaded.
                dw_stock_mini.SetSort("st_name a");
                dw_stock_mini.Sort();
            }
        }
        /// <summary>
        /// Picks the first popup row whose name equals as_search exactly. If there is none, it
        /// picks the first row whose name contains as_search. The chosen row becomes current, is
        /// scrolled to and highlighted, and the popup is shown on top.
        /// </summary>
        private void searchStockMini(string as_search)
        {
            int i = 0;

            dw_stock_mini.Visible = false;
            dw_stock_mini.SetRedrawOff();

            // A blank search shows the list as it is, without moving the selection.
            if (as_search.Trim() == "")
            {
                dw_stock_mini.Visible = true;
                dw_stock_mini.SetRedrawOn();
                dw_stock_mini.Refresh();
                dw_stock_mini.BringToFront();
                return;
            }

            for (i = 1; i < dw_stock_mini.RowCount + 1; i++)
            {
                // Each visited row is deselected, clearing the old highlight on the way to a
                // match.
                dw_stock_mini.SelectRow(i, false);
                if (dw_stock_mini.GetItemString(i, "st_name") == as_search)
                {
                    dw_stock_mini.SetRow(i);
                    dw_stock_mini.ScrollToRow(i);
                    dw_stock_mini.SelectRow(i, true);

                    dw_stock_mini.Visible = true;
                    dw_stock_mini.SetRedrawOn();
                    dw_stock_mini.Refresh();
                    dw_stock_mini.BringToFront();
                    return;
                }
            }

            // The second pass runs only when no name matched exactly. IndexOf finds as_search
            // anywhere in the name.
            for (i = 1; i < dw_stock_mini.RowCount + 1; i++)
            {
                dw_stock_mini.SelectRow(i, false);
                if (dw_stock_mini.GetItemString(i, "st_name").IndexOf(as_search) > -1)
                {
                    dw_stock_mini.SetRow(i);
                    dw_stock_mini.ScrollToRow(i);
                    dw_stock_mini.SelectRow(i, true);

                    dw_stock_mini.Visible = true;
                    dw_stock_mini.SetRedrawOn();
                    dw_stock_mini.Refresh();
                    dw_stock_mini.BringToFront();
                    return;
                }
            }
        }

        private void dw_stock_mini_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void dw_stock_mini_MouseUp(object sender, MouseEventArgs e)
        {
            // Called on a mouse release in the popup, and also from the Enter key in the stock
            // column, where the event argument is null and not used.
            dw_stock_mini.AcceptText();
            // The chosen name is copied into the current detail row only when both lists have a
            // current row. Without both, nothing further is done.
            if (dw_stock_mini.CurrentRow > 0 && dw_detail.CurrentRow > 0)
                dw_detail.SetItemString(dw_detail.CurrentRow, "dstock", dw_stock_mini.GetItemString(dw_stock_mini.CurrentRow, "st_name"));

            dw_stock_mini.Visible = false;
            // The price lookup below needs both a chosen stock row and a target detail line.
            if (dw_stock_mini.CurrentRow < 1 || dw_detail.CurrentRow < 1) return;
                
            int mi_row = dw_detail.CurrentRow;
            string ls_st_name = dw_stock_mini.GetItemString(dw_stock_mini.CurrentRow, "st_name");
            string ls_mysql = "";

            if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();

            ls_mysql = " select ";
            // codeType "2" takes st_price, and any other value takes sell_price. Either price is
            // written into deach.
            if (is_codeType == "2")
                ls_mysql += "\t\tst_size, st_price ";
            else
                ls_mysql += "\t\tst_size, sell_price ";

            ls_mysql += "\tfrom ";
            ls_mysql += "\t\tstockRegisterTable ";
            ls_mysql += "\twhere ";
            ls_mysql += "\t\tst_name = ?";


            oleDbCommand1 = new OleDbCommand(ls_mysql, oleDbConnection1);
            // The name is passed as a parameter, with quotes removed and trimmed to match how
            // names were typed.
            oleDbCommand1.Parameters.AddWithValue("@st_name", ls_st_name.Replace("'", "").Trim());
            OleDbDataReader da = oleDbCommand1.ExecuteReader();
            // With several stock rows of the same name, each read overwrites dsize and deach, so
            // the last row read wins.
            while (da.Read())
            {
                dw_detail.SetItemString(mi_row, "dsize", da.GetString(0));
                dw_detail.SetItemDouble(mi_row, "deach", da.GetInt32(1));
            }
            da.Close();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // The loaded values are committed before damount and deach are read back.
            dw_detail.AcceptText();

            // damount comes from the line as stored. deach now holds the stock price just loaded.
            int iLine = System.Convert.ToInt32(dw_detail.GetItemDouble(mi_row, "damount"));
            int iEach = System.Convert.ToInt32(dw_detail.GetItemDouble(mi_row, "deach"));
            int iPure = iLine * iEach;
            int iVat = (int)(iPure * 0.1);
            if (checkBoxCalculVat.Checked)
            {
                if (checkBoxAutoVat.Checked)
                {
                    int iTotal = iPure;
                    // Same included-VAT split as the detail ItemChanged handler, applied after the
                    // stock price has been loaded into deach.
                    iPure = (int)(iPure * 10d / 11d);
                    iVat = iTotal - iPure;
                }
            }
            else
            {
                iVat = 0;
            }

            // dpay and dvat are set on the line, then calculData refreshes the form totals from
            // all lines.
            dw_detail.SetItemDouble(mi_row, "dpay", iPure);
            dw_detail.SetItemDouble(mi_row, "dvat", iVat);

            calculData();
        }

        private void dw_detail_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Keys move the popup selection only while the cursor is in the stock column. Enter
            // confirms the highlighted name through the mouse-release handler.
            if (dw_detail.GetColumnName() == "dstock")
            {
                if (e.KeyCode == Keys.Return)
                {
                    dw_stock_mini_MouseUp(this, null);
                }

                // Each move deselects the old row, then selects, scrolls to and makes current the
                // new one. Nothing moves when the popup has no current row.
                if (e.KeyCode == Keys.Down)
                {
                    int mi_row = dw_stock_mini.CurrentRow;
                    if (mi_row > 0)
                    {
                        dw_stock_mini.SelectRow(mi_row, false);
                        mi_row++;
                        if (mi_row > dw_stock_mini.RowCount) mi_row = dw_stock_mini.RowCount;
                        dw_stock_mini.SetRow(mi_row);
                        dw_stock_mini.ScrollToRow(mi_row);
                        dw_stock_mini.SelectRow(mi_row, true);
                    }
                }
                // Page Down moves 10 rows and stops at the last. Example: row 95 of 100 becomes
                // 100, not 105.
                if (e.KeyCode == Keys.Next)
                {
                    int mi_row = dw_stock_mini.CurrentRow;
                    if (mi_row > 0)
                    {
                        dw_stock_mini.SelectRow(mi_row, false);
                        mi_row += 10;
                        if (mi_row > dw_stock_mini.RowCount) mi_row = dw_stock_mini.RowCount;
                        dw_stock_mini.SetRow(mi_row);
                        dw_stock_mini.ScrollToRow(mi_row);
                        dw_stock_mini.SelectRow(mi_row, true);
                    }
                }
                // Up moves one row and stops at row 1.
                if (e.KeyCode == Keys.Up)
                {
                    int mi_row = dw_stock_mini.CurrentRow;
                    if (mi_row > 0)
                    {
                        dw_stock_mini.SelectRow(mi_row, false);
                        mi_row--;
                        if (mi_row < 1) mi_row = 1;
                        dw_stock_mini.SetRow(mi_row);
                        dw_stock_mini.ScrollToRow(mi_row);
                        dw_stock_mini.SelectRow(mi_row, true);
                    }
                }
                // Page Up moves 10 rows back and stops at row 1. Example: row 4 becomes 1.
                if (e.KeyCode == Keys.Prior)
                {
                    int mi_row = dw_stock_mini.CurrentRow;
                    if (mi_row > 0)
                    {
                        dw_stock_mini.SelectRow(mi_row, false);
                        mi_row -= 10;
                        if (mi_row < 1) mi_row = 1;
                        dw_stock_mini.SetRow(mi_row);
                        dw_stock_mini.ScrollToRow(mi_row);
                        dw_stock_mini.SelectRow(mi_row, true);
                    }
                }
            }
        }

        /// <summary>
        /// Entering this check box closes the client and memo popups.
        /// </summary>
        private void checkBoxCheckClientByCode_Enter(object sender, EventArgs e)
        {
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
        }
        private void checkBoxShowNoteMemoByClient_Enter(object sender, EventArgs e)
        {
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
        }

        private void dw_detail_DoubleClick(object sender, EventArgs e)
        {
            dw_detail.AcceptText();

            Sybase.DataWindow.ObjectAtPointer o1 = dw_detail.ObjectUnderMouse;
            string object_name = o1.Gob.Name.ToString();
            // A double click on the stock column shows the popup unchanged, through the
            // blank-search path of searchStockMini.
            if (dw_detail.ObjectUnderMouse.Gob.Name.ToString() == "dstock")
            {
                searchStockMini("");
            }
        }

        private void dw_detail_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            // Moving to another cell closes the stock popup.
            dw_stock_mini.Visible = false;
        }

        /// <summary>
        /// This and the next three label handlers close every popup on a mouse press.
        /// </summary>
        private void label9_MouseDown(object sender, MouseEventArgs e)
        {
            dw_stock_mini.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            panel_code.Visible = false;
        }

        private void label10_MouseDown(object sender, MouseEventArgs e)
        {
            dw_stock_mini.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            panel_code.Visible = false;
        }

        private void label16_MouseDown(object sender, MouseEventArgs e)
        {
            dw_stock_mini.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            panel_code.Visible = false;
        }

        private void label4_MouseDown(object sender, MouseEventArgs e)
        {
            dw_stock_mini.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            panel_code.Visible = false;
        }

        /// <summary>
        /// Each of these three labels closes only its own panel.
        /// </summary>
        private void labelClosePanelCode_Click(object sender, EventArgs e)
        {
            panel_code.Visible = false;
        }

        private void label18_Click(object sender, EventArgs e)
        {
            panel_client.Visible = false;
        }

        private void label19_Click(object sender, EventArgs e)
        {
            panel_notememo_mini.Visible = false;
        }

        /// <summary>
        /// Turns the chosen search type into ii_searchType and is_searchData, then reloads the list
        /// with readData.
        /// </summary>
        private void labelSearchSort_Click(object sender, EventArgs e)
        {
            if (comboBoxType.SelectedIndex == 0)
            {
                // Type 0 searches by account. It needs a selected account and uses the ial_code
                // entry at the same index as the combo box.
                if (comboBoxCode.SelectedIndex < 0)
                {
                    comboBoxCode.Focus();
                    MessageBox.Show("검색 조건에서 어느 계정인지를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ii_searchType = 0;
                is_searchData = ial_code[comboBoxCode.SelectedIndex].ToString();
            }
            else if (comboBoxType.SelectedIndex == 1)
            {
                ii_searchType = 1;
                // Types 1 and 2 use the trimmed text as typed.
                is_searchData = textBoxData.Text.Trim();
            }
            else if (comboBoxType.SelectedIndex == 2)
            {
                ii_searchType = 2;
                is_searchData = textBoxData.Text.Trim();
            }
            else if (comboBoxType.SelectedIndex == 3)
            {
                ii_searchType = 3;
                // Type 3 drops the thousands separators, so "12,000" is searched as "12000".
                is_searchData = textBoxData.Text.Trim().Replace(",","");
            }

            // With no type selected, the previous search settings stay in place for the reload.
            readData();
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Type 0 brings the account combo box to the front. Every other type brings the
            // free-text box to the front.
            if (comboBoxType.SelectedIndex == 0)
            {
                comboBoxCode.BringToFront();
            }
            else
            {
                textBoxData.BringToFront();
            }
        }

        private void labelResetSearch_Click(object sender, EventArgs e)
        {
            textBoxData.Text = "";
            // Choosing index 2 also fires comboBoxType_SelectedIndexChanged when the index
            // actually changes, which brings the text box forward.
            comboBoxType.SelectedIndex = 2;

            // Search type 2 with empty data is the reset state in which readData reloads the list.
            ii_searchType = 2;
            is_searchData = "";

            readData();
        }
	}
}
