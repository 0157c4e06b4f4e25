/*
 * Loads one month's (or one year's) note records from an OLE DB database into the dw_list grid,
 * derives grouping keys and the latest unpaid-detail date for each row, then sorts it. The form's
 * amount boxes are recomputed in three ways: splitting a VAT-inclusive total, rebuilding a total
 * from supply amount and VAT, or simply summing the two boxes. Checkbox and radio handlers save
 * each option as '1' or '0' into setUpTable through the shared oleDbConnection1 and oleDbCommand1,
 * opening and closing the connection on each call. The ib_retrieve flag is raised while the code
 * changes controls itself, so change handlers return early instead of saving settings or
 * reloading.
 */
using System;
using System.Windows.Forms;

namespace millionaireMain
{
    using System.Collections;
    using System.Data;


    public partial class FormInputNote : Form
    {
        /// <summary>
        /// Rebuilds dw_list from the selected year and month, and returns without touching the grid
        /// while either combo has no selection. Month index 0 means the whole year, so month combo
        /// indices 1 to 12 are taken as calendar months.
        /// </summary>
        public void readData()
        {
            if (comboBoxYear.SelectedIndex < 0)
            {
                return;
            }

            if (comboBoxMonth.SelectedIndex < 0)
            {
                return;
            }

            string ls_sql = "";
            int li_counter = 0;
            int li_quater = 0;
            int li_month = 0;
            // Year index 0 maps to 2005, so index 3 gives 2008.
            int li_year = comboBoxYear.SelectedIndex + 2005;
            int li_month2 = comboBoxMonth.SelectedIndex;
            // Builds a yyyymm key by concatenation. For 2008 with month index 3 this gives
            // "20083", which is 5 characters long and is padded to "200803". Index 10 already
            // gives "200810".
            string ls_monthkey = li_year.ToString() + li_month2.ToString();
            if (ls_monthkey.Length == 5)
            {   
                ls_monthkey = li_year.ToString() + "0" + li_month2.ToString();
            }
            // The bounds "yyyymm00" and "yyyymm99" bracket every 8-character yyyymmdd date of that
            // month when compared as strings. For example "20080315" lies between "20080300" and
            // "20080399".
            string ls_monthkey_E = ls_monthkey + "99";
            ls_monthkey = ls_monthkey + "00";

            // Month index 0 widens the range to "yyyy0100" through "yyyy1299", which covers the
            // whole year.
            if (li_month2 == 0)
            {
                ls_monthkey = li_year.ToString() + "0100";
                ls_monthkey_E = li_year.ToString() + "1299";
            }

            // The flag goes up before the grid is reset, so handlers triggered by grid changes
            // ignore them. Redraw stays off until the end of the method.
            ib_retrieve = true;
            dw_list.SetRedrawOff();
            dw_list.Reset();
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // Three parallel lists of visible codes, where one index refers to the same
            // codeManager row in all three. They are used later to find the codetype of each
            // note's code.
            ArrayList AR_code = new ArrayList();
            ArrayList AR_codename = new ArrayList();
            ArrayList AR_codetype = new ArrayList();

            ls_sql = " select ";
            ls_sql = ls_sql + "		codeid, codename, codetype ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		codeManager ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		codeVisible = 'Y' ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dr = oleDbCommand1.ExecuteReader();

            while (dr.Read())
            {
                AR_code.Add(dr.GetString(0));
                AR_codename.Add(dr.GetString(1));
                AR_codetype.Add(dr.GetString(2));
            }

            dr.Close();
            oleDbCommand1.Dispose();

            // Values for the '?' placeholders are collected in the order the placeholders are
            // appended. OLE DB binds parameters by position, so this order must match the SQL
            // text.
            ArrayList AR_param = new ArrayList();

            ls_sql = " select ";
            ls_sql = ls_sql + "		nd.noteno, nd.notedate, nd.codeid, nd.notecompany, nd.notedetail, nd.a_money, nd.a_tax, ";
            ls_sql = ls_sql + "		nd.b_money, nd.b_tax, nd.c_money, nd.c_tax, nd.noterecipt, nd.notememo, 1, p_no, protectNote, nd.paidmoney, nd.noteAmount, nd.noteEach, nd.paidmoney, nd.clientMemo  ";
            ls_sql = ls_sql + " from ";
            ls_sql = ls_sql + "		noteData as nd ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "		nd.cashNoteOnly = 'N' ";

            // ii_searchType selects one optional filter: 0 exact code, 1 company substring, 2
            // detail substring, 3 amount. Any other value adds no filter.
            if (ii_searchType > -1)
            {
                if (ii_searchType == 0)
                {
                    ls_sql = ls_sql + "		and nd.codeid = ? ";
                    // A null search string becomes an empty string for the exact code match.
                    AR_param.Add(is_searchData ?? "");
                }
                else if (ii_searchType == 1)
                {
                    ls_sql = ls_sql + "		and nd.notecompany like ? ";
                    AR_param.Add("%" + is_searchData + "%");
                }
                else if (ii_searchType == 2)
                {
                    ls_sql = ls_sql + "		and nd.notedetail like ? ";
                    AR_param.Add("%" + is_searchData + "%");
                }
                else if (ii_searchType == 3)
                {
                    double ld_searchMoney = 0;
                    // Commas are removed first. Text that cannot be parsed leaves 0, which then
                    // matches notes whose total is 0. "11,000" becomes 11000 and matches, for
                    // example, a_money 10000 plus a_tax 1000, in the a, b or c column pair.
                    double.TryParse(is_searchData.Replace(",", ""), out ld_searchMoney);
                    ls_sql = ls_sql + "		and (nd.a_money + nd.a_tax = ?" +
                        " or nd.b_money + nd.b_tax = ?" + 
                        " or nd.c_money + nd.c_tax = ?" + ")";
                    // The same value is bound three times, once for each of the three placeholders
                    // above.
                    AR_param.Add(ld_searchMoney);
                    AR_param.Add(ld_searchMoney);
                    AR_param.Add(ld_searchMoney);
                }
            }

            // The date range is appended after the optional filter, so the parameters still line
            // up with the placeholders, all of which come before it.
            ls_sql = ls_sql + "		and (nd.notedate between '" + ls_monthkey + "' and '" + ls_monthkey_E  + "')";
            ls_sql = ls_sql + "	order by nd.notedate asc, nd.noteno asc ";
            
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            foreach (object lo_param in AR_param)
            {
                oleDbCommand1.Parameters.AddWithValue("?", lo_param);
            }
            // If ExecuteReader throws, the list is left empty and redraw and ib_retrieve are
            // restored.
            try
            {
                dr = oleDbCommand1.ExecuteReader();
            }
            catch (Exception)
            {
                oleDbCommand1.Dispose();
                oleDbConnection1.Close();
                ib_retrieve = false;
                dw_list.SetRedrawOn();
                dw_list.Refresh();
                return;
            }
            string ls_temp = "";
            while (dr.Read())
            {
                // The row number returned by InsertRow is used by every SetItem call that follows
                // for this record.
                li_counter = dw_list.InsertRow(0);
                dw_list.SetItemDouble(li_counter, "noteno", dr.GetInt32(0));
                // notedate is read as yyyymmdd. For "20080315" the grid receives "0315" for
                // display, "2008" for the year group, "200803" for the year-month group and month
                // 3, shown with a unit suffix.
                dw_list.SetItemString(li_counter, "notedate", dr.GetString(1).Substring(4, 4));
                dw_list.SetItemString(li_counter, "o_notedate", dr.GetString(1));
                dw_list.SetItemString(li_counter, "yearsum", dr.GetString(1).Substring(0, 4));
                ls_temp = dr.GetString(1).Substring(0, 6);
                dw_list.SetItemString(li_counter, "yearmonthsum", ls_temp);
                li_month = Convert.ToInt32(dr.GetString(1).Substring(4, 2));
                dw_list.SetItemString(li_counter, "li_month", li_month.ToString() + " 월");

                // Columns 17 and 18 are the quantity and unit price from the select list.
                dw_list.SetItemDouble(li_counter, "noteAmount", dr.GetInt32(17));
                dw_list.SetItemDouble(li_counter, "noteEach", dr.GetInt32(18));

                // The quarter is 1 for months 1 to 3, 2 for months 4 to 6, 3 for months 7 to 9,
                // and 4 otherwise. quatersum joins the year and the quarter, so August 2008 gives
                // "20083".
                if (li_month < 4)
                {
                    li_quater = 1;
                }
                else if (li_month < 7)
                {
                    li_quater = 2;
                }
                else if (li_month < 10)
                {
                    li_quater = 3;
                }
                else
                {
                    li_quater = 4;
                }

                dw_list.SetItemString(li_counter, "quatersum", dr.GetString(1).Substring(0, 4) + li_quater.ToString());
                dw_list.SetItemDouble(li_counter, "li_quater", li_quater);
                dw_list.SetItemString(li_counter, "codeid", dr.GetString(2));
                dw_list.SetItemString(li_counter, "notecompany", dr.GetString(3));
                dw_list.SetItemString(li_counter, "notedetail", dr.GetString(4));
                dw_list.SetItemString(li_counter, "clientMemo", dr.GetString(20));
                dw_list.SetItemDouble(li_counter, "a_money", dr.GetInt32(5));
                dw_list.SetItemDouble(li_counter, "a_tax", dr.GetInt32(6));
                dw_list.SetItemDouble(li_counter, "b_money", dr.GetInt32(7));
                dw_list.SetItemDouble(li_counter, "b_tax", dr.GetInt32(8));
                dw_list.SetItemDouble(li_counter, "c_money", dr.GetInt32(9));
                dw_list.SetItemDouble(li_counter, "c_tax", dr.GetInt32(10));
                // Only notes whose memo column (index 12) holds one of two fixed values get an
                // outstanding amount. It is the a total minus the paid money in column 19, or the
                // b total minus paid money when the a total is not positive. Example: 10000 + 1000
                // - 4000 = 7000. Other rows leave this column untouched.
                if (dr.GetString(12) == "미결" || dr.GetString(12) == "미수")
                {
                    if ((dr.GetInt32(5) + dr.GetInt32(6)) > 0)
                    {
                        dw_list.SetItemDouble(li_counter, "not_accept_money", dr.GetInt32(5) + dr.GetInt32(6) - dr.GetInt32(19));
                    }
                    else
                    {
                        dw_list.SetItemDouble(li_counter, "not_accept_money", dr.GetInt32(7) + dr.GetInt32(8) - dr.GetInt32(19));
                    }
                }
                dw_list.SetItemDouble(li_counter, "noterecipt", dr.GetInt32(11));
                dw_list.SetItemString(li_counter, "notememo", dr.GetString(12));

                // A code missing from the visible codeManager list falls back to codetype 1. A
                // found code's type text is converted to an int, so it must be numeric.
                int li_codetype_index = AR_code.IndexOf(dr.GetString(2));
                if (li_codetype_index > -1)
                {
                    li_codetype_index = Convert.ToInt32(AR_codetype[li_codetype_index].ToString());
                }
                else
                {
                    li_codetype_index = 1;
                }

                dw_list.SetItemString(li_counter, "codetype", li_codetype_index.ToString());
                dw_list.SetItemDouble(li_counter, "p_no", dr.GetInt32(14));
                dw_list.SetItemString(li_counter, "protectNote", dr.GetString(15));
            } // reader end

            dr.Close();
            oleDbCommand1.Dispose();

            // A second pass runs after the reader is closed and issues one scalar query per row,
            // since grid rows are numbered from 1 to RowCount. It stores the latest
            // notPaidDetailTable date for that note number as text.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		max(notedate) ";
                ls_sql = ls_sql + " from ";
                ls_sql = ls_sql + "		notPaidDetailTable ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		noteNo = " + dw_list.GetItemDouble(i, "noteno");
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                dw_list.SetItemString(i, "last_input_date", oleDbCommand1.ExecuteScalar().ToString());
                oleDbCommand1.Dispose();
            } //for end

            // Passes false because redraw is already off here and is turned back on below.
            sortList(false);

            ib_retrieve = true;
            oleDbConnection1.Close();

            // The selection is cleared both before and after AcceptText while ib_retrieve is still
            // up. The flag drops only just before redraw resumes.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                dw_list.SelectRow(i, false);
            }
            dw_list.SetRedrawOff();
            dw_list.AcceptText();
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                dw_list.SelectRow(i, false);
            }
            ib_retrieve = false;
            dw_list.SetRedrawOn();
            dw_list.Refresh();

            // Focus and column placement happen only when rows exist. ib_retrieve wraps SetColumn
            // so column-change handlers ignore the move.
            if (dw_list.RowCount > 0)
            {
                dw_list.Focus();
                ib_retrieve = true;
                dw_list.SetColumn("notecompany");
                ib_retrieve = false;
            }
        }

        /// <summary>
        /// Sorts dw_list by date and note number, descending when checkBoxSortDesc is checked, then
        /// recalculates groups so the group sums follow the new order. Callers that have already
        /// turned redraw off pass false so it is not toggled here. Focus is set even on an empty
        /// grid, but the column is set only when rows exist.
        /// </summary>
        private void sortList(bool ab_setRedraw)
        {
            ib_retrieve = true;
            if (dw_list.RowCount > 0)
            {
                if (ab_setRedraw)
                {
                    dw_list.SetRedrawOff();
                }
                if (checkBoxSortDesc.Checked)
                {
                    dw_list.SetSort("notedate d, noteNo d");
                }
                else
                {
                    dw_list.SetSort("notedate a, noteNo a");
                }
                dw_list.Sort();

                dw_list.CalculateGroups();
                if (ab_setRedraw)
                {
                    dw_list.SetRedrawOn();
                    dw_list.Refresh();
                }
            }
            dw_list.Focus();
            if (dw_list.RowCount > 0)
            {
                dw_list.SetColumn("notedetail");
            }
            ib_retrieve = false;
        }

        /// <summary>
        /// Treats textBoxMoney as a VAT-inclusive total and splits it. VAT is floor(total / 11), so
        /// 11000 gives 1000 VAT and 10000 supply, and 10005 gives 909 VAT and 9096 supply. With
        /// auto VAT off the whole amount is supply and VAT is 0. Blank, "-" or "-0" counts as 0.
        /// </summary>
        private void calculMoney()
        {
            string moneyStr = textBoxMoney.Text.Replace(",", "");
            if (moneyStr.Trim() == "" || moneyStr.Trim() == "-" || moneyStr.Trim() == "-0")
            {
                moneyStr = "0";
            }

            double dmoney = Convert.ToDouble(moneyStr);

            // Math.Floor rounds toward negative infinity, so a negative total of -11005 gives
            // floor(-1000.45) = -1001 VAT.
            double dtax = Convert.ToInt32(Math.Floor(dmoney / 11.0));

            int tempDMoney = Convert.ToInt32(dmoney);

            int pureMoney = 0;
            int vatMoney = 0;

            if (checkBoxAutoVat.Checked)
            {
                vatMoney = Convert.ToInt32(dtax);
                pureMoney = tempDMoney - vatMoney;
            }
            else
            {
                vatMoney = 0;
                pureMoney = Convert.ToInt32(tempDMoney);
            }

            string totalStr = "";

            // The "n" format adds group separators and decimals. Dropping the last three
            // characters removes the decimal separator and two decimals, so "10,000.00" becomes
            // "10,000".
            totalStr = pureMoney.ToString("n");
            totalStr = totalStr.Substring(0, totalStr.Length - 3);
            textBoxPureMoney.Text = totalStr;

            totalStr = vatMoney.ToString("n");
            totalStr = totalStr.Substring(0, totalStr.Length - 3);
            textBoxVat.Text = totalStr;
        }

        //금액 합계 통합 연산

        private void calculMoney2() 
        {
            // Rebuilds the total from the supply box. With checkBoxCalculTotal and auto VAT both
            // on, VAT is 10% of supply and both the total and VAT boxes are rewritten. With auto
            // VAT off, the typed VAT is kept and summed. With total calculation off, the boxes are
            // summed directly. The blank, "-" and "-0" guard covers the total and supply text in
            // the first two cases only.
            string moneyStr = textBoxMoney.Text.Replace(",", "");
            if (moneyStr.Trim() == "" || moneyStr.Trim() == "-" || moneyStr.Trim() == "-0")
            {
                moneyStr = "0";
            }
            int tempDMoney = Convert.ToInt32(moneyStr);
            int pureMoney = 0;
            string pureMoneyStr = textBoxPureMoney.Text.Replace(",", "");
            if (pureMoneyStr.Trim() == "" || pureMoneyStr.Trim() == "-" || pureMoneyStr.Trim() == "-0")
            {
                pureMoney = 0;
            }
            else
            {
                pureMoney = Convert.ToInt32(pureMoneyStr);
            }

            string totalStr = "";

            if (checkBoxCalculTotal.Checked)
            {
                if (checkBoxAutoVat.Checked)
                {
                    // Convert.ToInt32 on a double rounds halves to even: supply 15 gives 1.5,
                    // which becomes VAT 2, while supply 25 gives 2.5, which also becomes VAT 2.
                    double dmoney = pureMoney;
                    dmoney *= 0.1;
                    int vatMoney = Convert.ToInt32(dmoney);
                    tempDMoney = pureMoney + vatMoney;

                    totalStr = tempDMoney.ToString("n");
                    totalStr = totalStr.Substring(0, totalStr.Length - 3);
                    textBoxMoney.Text = totalStr;

                    totalStr = vatMoney.ToString("n");
                    totalStr = totalStr.Substring(0, totalStr.Length - 3);
                    textBoxVat.Text = totalStr;
                }
                else
                {
                    // pureMoneyStr is reused here to hold the VAT box text, not the supply text.
                    pureMoneyStr = textBoxVat.Text.Replace(",", "");
                    double tempD = 0.0;
                    if (pureMoneyStr.Trim() == "" || pureMoneyStr.Trim() == "-" || pureMoneyStr.Trim() == "-0")
                    {
                        tempD = 0.0;
                    }
                    else
                    {
                        tempD = Convert.ToInt32(pureMoneyStr);
                    }

                    int vatMoney = Convert.ToInt32(tempD);
                    tempDMoney = pureMoney + vatMoney;

                    totalStr = tempDMoney.ToString("n");
                    totalStr = totalStr.Substring(0, totalStr.Length - 3);
                    textBoxMoney.Text = totalStr;

                    totalStr = vatMoney.ToString("n");
                    totalStr = totalStr.Substring(0, totalStr.Length - 3);
                    textBoxVat.Text = totalStr;
                }
            }
            else
            {
                // This branch parses both boxes without the blank guard, so empty or "-" text
                // throws a FormatException out of the method.
                pureMoney = Convert.ToInt32(textBoxPureMoney.Text.Replace(",", ""));
                int vatMoney = Convert.ToInt32(textBoxVat.Text.Replace(",", ""));

                tempDMoney = pureMoney + vatMoney;

                totalStr = tempDMoney.ToString("n");
                totalStr = totalStr.Substring(0, totalStr.Length - 3);
                textBoxMoney.Text = totalStr;
            }
        }

        private void calculMoney3()
        {
            // Sums the supply and VAT boxes and writes the total with "#,##0" grouping. Empty or
            // non-numeric text in either box throws.
            int pureMoney = Convert.ToInt32(textBoxPureMoney.Text.Replace(",", ""));
            int vatMoney = Convert.ToInt32(textBoxVat.Text.Replace(",", ""));

            int totalMoney = pureMoney + vatMoney;
            textBoxMoney.Text = string.Format("{0:#,##0}", totalMoney);
        }

        private void textBoxNotPaidMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace (code 8) and the minus sign, and swallows every other
            // typed character by marking it handled.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                if (e.KeyChar.ToString() != "-")
                    e.Handled = true;
        }

        /// <summary>
        /// After each key the box is reformatted with thousands separators. Text ending in "-" or
        /// equal to "-0" is reset to a lone "-" with the caret after it, so a negative number can
        /// be typed. Unparsable text becomes 0, and blank text is first set to "0".
        /// </summary>
        private void textBoxNotPaidMoney_KeyUp(object sender, KeyEventArgs e)
        {
            // blank char comma etc.
            if (textBoxNotPaidMoney.Text.EndsWith("-") || textBoxNotPaidMoney.Text.Trim() == "-0")
            {
                textBoxNotPaidMoney.Text = "-";
                textBoxNotPaidMoney.SelectionStart = 1;
            }    
            else
            {
                try
                {
                    int customerMoney = 0;
                    try
                    {
                        if (textBoxNotPaidMoney.Text.Trim() == "")
                        {
                            textBoxNotPaidMoney.Text = "0";
                        }
                        customerMoney = Convert.ToInt32(textBoxNotPaidMoney.Text.Replace(",", ""));
                    }
                    catch (Exception  ex)
                    {
                        string aa = ex.Message;
                        customerMoney = 0;
                    }

                    int ll_cursorLoc = textBoxNotPaidMoney.SelectionStart;
                    int ll_textLength = textBoxNotPaidMoney.Text.Length;
                    textBoxNotPaidMoney.Text = string.Format("{0:#,##0}", customerMoney);

                    // When formatting makes the text longer, for example "1000" (4 characters)
                    // becoming "1,000" (5), the caret moves one place right so it stays after the
                    // same digit. It is not moved back when the text gets shorter.
                    if (ll_textLength < textBoxNotPaidMoney.Text.Length)
                    {
                        ll_cursorLoc = ll_cursorLoc + 1;
                    }

                    textBoxNotPaidMoney.SelectionStart = ll_cursorLoc;
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
            }

            // Shortcut keys are handled after the reformatting: F2 saves, F9 starts a new entry,
            // F5 deletes, and Enter moves focus to the receipt combo.
            if (e.KeyCode == Keys.F2)
            {
                labelSave_Click(sender, e);
                return;
            }
            else if (e.KeyCode == Keys.F9)
            {
                labelAdd_Click(sender, e);
                return;
            }
            else if (e.KeyCode == Keys.F5)
            {
                labelDelete_Click(sender, e);
                return;
            }
            else if (e.KeyCode == Keys.Return)
            {
                comboBoxReceipt.Focus();
            }
        }

        /// <summary>
        /// Saves calculVAT to every row of setUpTable, since the update has no WHERE clause, and
        /// then recalculates the amounts. If dw_detail has rows and the user answers Yes,
        /// calculData takes over. Otherwise the amounts come from quantity times unit price.
        /// </summary>
        private void checkBoxCalculVAT_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            
            string ls_sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            ls_sql = " update ";
            ls_sql = ls_sql + "		setUpTable ";
            ls_sql = ls_sql + "	set ";
            if (checkBoxAutoVat.Checked)
            {
                ls_sql = ls_sql + "		calculVAT = '1' ";
            }
            else
            {
                ls_sql = ls_sql + "		calculVAT = '0' ";
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            bool validExist = false;

            if (dw_detail.RowCount > 0)
            {
                validExist = true;
            }

            if (validExist)
            {
                if (MessageBox.Show("증빙서 연동 내역을 작성중인게 있습니다.\r\n\r\n우측의 증빙서 연동 내역 목록에 따라 공급가/부가세액을 계산하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    validExist = false;
                }
            }

            if (!validExist)
            {
                // Empty quantity or unit-price text is treated as zero.
                int li_a = textBoxNoteAmount.Text.Trim() == "" ? 0 : Convert.ToInt32(textBoxNoteAmount.Text.Replace(",", ""));
                int li_b = textBoxNoteEach.Text.Trim() == "" ? 0 : Convert.ToInt32(textBoxNoteEach.Text.Replace(",", "")); 
                int li_c = li_a * li_b;

                // With auto VAT off, the product is the supply amount and VAT is 10% truncated: 3
                // × 3333 = 9999 gives VAT 999 and total 10998. With auto VAT on, the product is
                // VAT-inclusive: 10005 gives supply (int)9095.45 = 9095 and VAT 910.
                int li_d = (int)(li_c * 0.1);
                if (checkBoxAutoVat.Checked)
                {
                    int tempLi_C = li_c;
                    li_c = (int)(li_c * 10.0 / 11.0);
                    li_d = tempLi_C - li_c;
                }

                textBoxPureMoney.Text = string.Format("{0:#,##0}", li_c);
                textBoxVat.Text = string.Format("{0:#,##0}", li_d);
                textBoxMoney.Text = string.Format("{0:#,##0}", li_c + li_d);
            }
            else
            {
                calculData();
            }
        }

        private void buttonAddProject_Click(object sender, EventArgs e)
        {
            // Hides the calendar and opens the project manager modally. The project list is
            // reloaded only if that dialog reports a save.
            monthCalendarDate.Visible = false;
            FormQuickProjectManager ll_projectManager = new FormQuickProjectManager();
            ll_projectManager.ShowDialog();
            if (ll_projectManager.checkSaved())
            {
                loadProjectList();
            }
        }

        /// <summary>
        /// Refills two parallel combos. Index 0 holds a no-project placeholder paired with the
        /// number "0", and each later index pairs a visible, active project name with its p_no at
        /// the same index. Query errors are swallowed, leaving whatever was added before the
        /// failure, and the first entry is selected afterwards.
        /// </summary>
        private void loadProjectList()
        {
            comboBoxProject.Items.Clear();
            comboBoxProjectNo.Items.Clear();

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            try
            {
                string ls_sql = " select ";
                ls_sql = ls_sql + "		p_no, p_name ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		projectManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		p_visible = 'Y' ";
                ls_sql = ls_sql + "		and p_status = 'Y' ";
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "		p_name asc";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                System.Data.OleDb.OleDbDataReader dr = oleDbCommand1.ExecuteReader();

                comboBoxProject.Items.Add("프로젝트 미선택");
                comboBoxProjectNo.Items.Add("0");

                while (dr.Read())
                {
                    comboBoxProject.Items.Add(dr.GetString(1));
                    // Project numbers are stored as ints while the placeholder is the string "0".
                    // Callers compare entries through ToString, so both kinds match.
                    comboBoxProjectNo.Items.Add(dr.GetInt32(0));
                }
                dr.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception err)
            {
                string errString = err.Message;
            }

            oleDbConnection1.Close();

            comboBoxProject.SelectedIndex = 0;
        }

        private void comboBoxProject_Enter(object sender, EventArgs e)
        {
            // Closes the popup panels, then saves the selected project's number before the reload
            // and reselects that entry by number afterwards. If no entry matches, index 0 from the
            // reload stays selected.
            panel_code.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            monthCalendarDate.Visible = false;
            int li_index = comboBoxProject.SelectedIndex;
            string ls_pno = (li_index > 0 && li_index < comboBoxProjectNo.Items.Count) ? comboBoxProjectNo.Items[li_index].ToString() : "0";
            loadProjectList();
            for (int i = 0; i < comboBoxProjectNo.Items.Count; i++)
            {
                if (comboBoxProjectNo.Items[i].ToString() == ls_pno)
                {
                    comboBoxProject.SelectedIndex = i;
                    break;
                }
            }
        }

        private void comboBoxStock_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills comboBoxStock with a blank placeholder at index 0, followed by the name of each
        /// visible stock item. A query error is shown in a message box, and the placeholder stays
        /// selected.
        /// </summary>
        private void loadStockList()
        {
            string ls_sql  = "";
            panel_code.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            monthCalendarDate.Visible = false;

            ls_sql = " select ";
            ls_sql = ls_sql + "		st_no, st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_registerdate, st_init_amount, st_safe_amount, sell_price, linkMemo ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		stockRegisterTable ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "		st_visible = 'Y' ";

            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            try
            {
                System.Data.OleDb.OleDbDataReader dr = oleDbCommand1.ExecuteReader();
                comboBoxStock.Items.Clear();
                comboBoxStock.Items.Add(" ");
                while (dr.Read())
                {
                    comboBoxStock.Items.Add(dr.GetString(1));
                }
                dr.Close();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            comboBoxStock.SelectedIndex = 0;
        }

        private void comboBoxReceipt_Enter(object sender, EventArgs e)
        {
            panel_code.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            monthCalendarDate.Visible = false;
        }

        private void buttonAddStock_Click(object sender, EventArgs e)
        {
            // Casts MdiParent, so the form must be open as an MDI child of the main window.
            millionaireMain mm_parent = (millionaireMain)this.MdiParent;
            mm_parent.menuItemStockRegister_Click(this, null);
        }

        private void textBoxCode_MouseDown(object sender, MouseEventArgs e)
        {
            panel_code.Visible = true;
        }

        /// <summary>
        /// Puts the form into new-entry mode: it sets ib_new, clears the detail grid and inputs,
        /// resets both combos to their placeholders and all amount boxes to "0". ib_retrieve
        /// suppresses the handlers these changes would trigger. The method ends with the code panel
        /// shown.
        /// </summary>
        private void labelAdd_Click(object sender, EventArgs e)
        {
            ib_new = true;
            
            ib_retrieve = true;
            dw_detail.Reset();

            textBoxCode.Text = "";
            is_code = "";
            textBoxClient.Text = "";
            textBoxNoteMemo.Text = "";

            if (comboBoxProject.Items.Count > 0)
                comboBoxProject.SelectedIndex = 0;
            
            if (comboBoxStock.Items.Count > 0)
                comboBoxStock.SelectedIndex = 0;

            textBoxMoney.Text = "0";
            textBoxVat.Text = "0";
            textBoxPureMoney.Text = "0";
            textBoxNotPaidMoney.Text = "0";

            textBoxNoteEach.Text = "0";
            textBoxNoteAmount.Text = "0";

            textBoxNotPaidMoney.Enabled = true;
            panel_code.Visible = false;
            panel_client.Visible = false;
            panel_notememo_mini.Visible = false;
            textBoxCode.Focus();
            panel_code.Visible = true;
            labelSave.Text = "저장하기 (F2)";
            ib_retrieve = false;
        }

        private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during retrieval. Otherwise the form resets to a new entry before reloading
            // the list, so no half-edited record survives a period change.
            if (ib_retrieve)
            {
                return;
            }
            labelAdd_Click(sender, null);
            readData();
        }

        private void comboBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }

            // Same reset-then-reload order as the year combo.
            labelAdd_Click(sender, null);
            readData();
        }

        private void comboBoxStock_Enter(object sender, EventArgs e)
        {
            // Saves the selected stock name, reloads, and reselects the name if it is still
            // present. A blank or missing name leaves the placeholder selected.
            string ls_stock = comboBoxStock.SelectedIndex > 0 ? comboBoxStock.Items[comboBoxStock.SelectedIndex].ToString() : null;
            loadStockList();
            if (ls_stock != null)
            {
                int li_stock = comboBoxStock.Items.IndexOf(ls_stock);
                if (li_stock > 0)
                {
                    comboBoxStock.SelectedIndex = li_stock;
                }
            }
        }
        /// <summary>
        /// Saves showClientByCode to setUpTable, then reloads the client list so the new display
        /// mode takes effect, and focuses the client box.
        /// </summary>
        private void checkBoxCheckClientByCode_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }

            string ls_sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            ls_sql = " update ";
            ls_sql = ls_sql + "		setUpTable ";
            ls_sql = ls_sql + "	set ";
            if (checkBoxCheckClientByCode.Checked)
            {
                ls_sql = ls_sql + "		showClientByCode = '1' ";
            }
            else
            {
                ls_sql = ls_sql + "		showClientByCode = '0' ";
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            loadClientList();
            textBoxClient.Focus();
        }

        /// <summary>
        /// Saves showMemoByClient, then reloads the note detail list and focuses the memo box.
        /// </summary>
        private void checkBoxShowNoteMemoByClient_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            
            string ls_sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            ls_sql = " update ";
            ls_sql = ls_sql + "		setUpTable ";
            ls_sql = ls_sql + "	set ";
            if (checkBoxShowNoteMemoByClient.Checked)
            {
                ls_sql = ls_sql + "		showMemoByClient = '1' ";
            }
            else
            {
                ls_sql = ls_sql + "		showMemoByClient = '0' ";
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            loadNoteDetailList();
            textBoxNoteMemo.Focus();
        }

        /// <summary>
        /// Saves calculTotal, then reruns the supply box key handler with null event arguments so
        /// the totals are recomputed under the new option.
        /// </summary>
        private void checkBoxCalculTotal_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            
            string ls_sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            ls_sql = " update ";
            ls_sql = ls_sql + "		setUpTable ";
            ls_sql = ls_sql + "	set ";
            if (checkBoxCalculTotal.Checked)
            {
                ls_sql = ls_sql + "		calculTotal = '1' ";
            }
            else
            {
                ls_sql = ls_sql + "		calculTotal = '0' ";
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            textBoxPureMoney_KeyUp(this, null);
        }

        /// <summary>
        /// Switching a radio pair raises CheckedChanged on both buttons. Acting only on the one
        /// that became checked writes the setting once. Choosing Yes saves createReceipt and
        /// enables the card VAT option.
        /// </summary>
        private void radioButtonCreateReceiptYes_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCreateReceiptYes.Checked)
            {
                if (ib_retrieve)
                {
                    return;
                }

                string ls_sql = "";
                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }
                ls_sql = " update ";
                ls_sql = ls_sql + "		setUpTable ";
                ls_sql = ls_sql + "	set ";
                ls_sql = ls_sql + "		createReceipt = '1' ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
                oleDbConnection1.Close();
                checkBoxCardVat.Enabled = true;
            }
        }

        /// <summary>
        /// Choosing No also clears sendCardToReceipt in the same update, and unchecks and disables
        /// the card VAT option.
        /// </summary>
        private void radioButtonCreateReceiptNo_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCreateReceiptNo.Checked)
            {
                if (ib_retrieve)
                {
                    return;
                }

                string ls_sql = "";
                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }
                ls_sql = " update ";
                ls_sql = ls_sql + "		setUpTable ";
                ls_sql = ls_sql + "	set ";
                ls_sql = ls_sql + "		createReceipt = '0', ";
                ls_sql = ls_sql + "		sendCardToReceipt = '0' ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
                oleDbConnection1.Close();
                checkBoxCardVat.Checked = false;
                checkBoxCardVat.Enabled = false;
            }
        }

        /// <summary>
        /// Saves createStockOutput as '1' or '0' following the checkbox.
        /// </summary>
        private void checkBoxCreateStockOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }

            string ls_sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            ls_sql = " update ";
            ls_sql = ls_sql + "		setUpTable ";
            ls_sql = ls_sql + "	set ";
            if (checkBoxCreateStockOutput.Checked)
            {
                ls_sql = ls_sql + "		createStockOutput = '1' ";
            }
            else
            {
                ls_sql = ls_sql + "		createStockOutput = '0' ";
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
        }

        /// <summary>
        /// Saves createStockInput as '1' or '0' following the checkbox.
        /// </summary>
        private void checkBoxCreateStockInput_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }

            string ls_sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            ls_sql = " update ";
            ls_sql = ls_sql + "		setUpTable ";
            ls_sql = ls_sql + "	set ";
            if (checkBoxCreateStockInput.Checked)
            {
                ls_sql = ls_sql + "		createStockInput = '1' ";
            }
            else
            {
                ls_sql = ls_sql + "		createStockInput = '0' ";
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
        }

        //내부메서드영역 ----------------------------------------------------------------

        private static bool checkRegister()
        {
            // Returns false when is_register is 10 characters long. Returns true only when
            // is_demoStatus is "registerSN", after offering to open a web page in an external
            // browser process. Any other state returns false.
            string fileRegister = Application.StartupPath;
            if (millionaireMain.is_register.Length == 10)
            {
                // 정상 레지스트된 상태 이면 false로 리턴해서 기능을 정상적으로 동작되도록 변경.
                return false;
            }
            else if (millionaireMain.is_demoStatus == "registerSN")
            {
                if (MessageBox.Show("체험판 사용 기한이 종료되었습니다.\r\n\r\n" + "obsatec 간편 장부 홈페이지 (www.lanrerelAccount.example) 에서 정품을 구입하시면 평생 사용하실 수 있습니다.\r\n\r\nobsatec 간편 장부 홈페이지로 이동하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    System.Diagnostics.Process editProcess = new System.Diagnostics.Process();
                    editProcess.StartInfo.FileName = "iexplore";
                    editProcess.StartInfo.Arguments = "http://www.lanrerel.example/lanrerelAccountNote/communication/index.htm";

                    editProcess.StartInfo.CreateNoWindow = true;
                    editProcess.Start();
                }
                return true;
            }

            return false;
        }
    }
}
