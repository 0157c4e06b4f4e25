/*
 * Fills the dw_list grid with the note rows for the selected year, or for one month of it, and
 * computes the money totals and running balance shown beside them. readData first derives a
 * yyyyMMdd-style date range from the two combo boxes. It then builds an opening balance from
 * setupTable plus the net of all earlier notes, and adds year-to-date sums for the months before
 * the selected one. Next it streams the matching noteData rows into the grid while accumulating
 * per-column totals and a running remainder. Depending on ib_prevMonthAuto and the month choice,
 * it then adds codeid "-1" carry-over rows and per-month subtotals, and finally restores
 * selection, focus and redraw on the grid. A single oleDbConnection1 is opened if closed, reused
 * by every query in order, and closed before the grid is finalised.
 */
#region Using Directives
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Remoting;


using System.Data.OleDb;

#endregion

namespace millionaireMain
{
    public partial class FormMainNote : System.Windows.Forms.Form
    {
        /// <summary>
        /// Does nothing unless both combo boxes have a selection and ib_load is false. ib_reading
        /// stays true from the point it is set until near the end, while the grid is rebuilt.
        /// </summary>
        public void readData()
        {
			if (comboBoxYear.SelectedIndex < 0) {
				return;
			}
			if (comboBoxMonth.SelectedIndex < 0) {
				return;
			}
			if (ib_load) {
				return;
			}
			// Set only after the guards pass, so an early return leaves ib_reading unchanged.
			ib_reading = true;

            string ls_sql;

			int RowNumber, li_monthtype, li_month, li_insertRow;
			long li_prevmonthsum;
			int li_month2, li_newLineRow;
			long prevMonth;
			double sum_a_money = 0;
			double sum_a_tax = 0;
			double sum_b_money = 0;
			double sum_b_tax = 0;
			double sum_c_money = 0;
			double sum_c_tax = 0;
            double yearSum_a_money = 0;
            double yearSum_a_tax = 0;
            double yearSum_b_money = 0;
            double yearSum_b_tax = 0;

            double yearSum_c_money = 0;
			double yearSum_c_tax = 0;
			double usum_a_money = 0;
			double usum_a_tax = 0;
			double usum_b_money = 0;

            double usum_b_tax = 0;
            double usum_c_money = 0;
            double usum_c_tax = 0;
            // The year is the combo index plus 2000, and the month is the combo index itself,
            // where index 0 means the whole year. For example, indexes 24 and 3 give "2024" and
            // "3", so startSearch is "20243" before padding.
            string yearstr = ((comboBoxYear.SelectedIndex + 2000)).ToString();
            string monthstr = (comboBoxMonth.SelectedIndex).ToString();
            string startSearch = yearstr + monthstr;
			
            // A one-digit month yields five characters and gets a leading zero, so "20243" becomes
            // "202403". Two-digit months such as "202411" already have six.
            if (startSearch.Length == 5)
            {
                startSearch = yearstr + "0" + monthstr;
            }
            // Dates are compared as strings, so the range "yyyyMM00".."yyyyMM99" covers every day
            // of the month. In the example that is "20240300" to "20240399".
            string endSearch = startSearch + "99";
            startSearch = startSearch + "00";

            // Month index 0 widens the range to the whole year, "20240100".."20241299", and
            // replaces the values built above.
            if (comboBoxMonth.SelectedIndex == 0)
            {
                startSearch = yearstr + "0100";
                endSearch = yearstr + "1299";
            }

            // Redraw stays off from here until SetRedrawOn near the end, so the many row inserts
            // and item writes are not painted one by one. Reset empties the grid before refilling.
            ib_retrieve = true;
            dw_list.SetRedrawOff();
            dw_list.Reset();

            // The connection is opened only if closed. All later queries share it, and it is
            // closed after the grouping steps.
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // The configured starting amount is the base of the running balance.
            ls_sql = " select ";
            ls_sql += "		setStartMoney ";
            ls_sql += "	from ";
            ls_sql += "		setupTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            try
            {
                // An empty result or a value that cannot be converted to a long falls into the
                // catch, so the start amount becomes 0.
                li_prevmonthsum = System.Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (Exception)
            {
                li_prevmonthsum = 0;
            }
            oleDbCommand1.Dispose();

            // Net of every note dated before the range start, limited to rows whose codeid exists
            // in codeManager. With ii_noteRemainType 0 the taxes count too (a side plus, b side
            // minus); otherwise only the money columns do.
            ls_sql = " select ";
            if (ii_noteRemainType == 0) {
                ls_sql += "		sum(nd.a_money + nd.a_tax - nd.b_money - nd.b_tax) ";
            } else {
				ls_sql += "		sum(nd.a_money - nd.b_money)";
			}

            ls_sql += "	from ";
            ls_sql += "		noteData nd, codeManager cd";
            ls_sql += " where ";
            ls_sql += "		nd.codeid = cd.codeid and ";
            ls_sql += "		nd.notedate < '" + startSearch + "' ";
            ls_sql += "		and nd.cashNoteOnly = 'N' ";
			// Stays 0 when SUM returns NULL because no earlier rows exist. Only the first column
			// is tested for NULL.
			long liNoteRemainMoney = 0;
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oleDBDataReader1 = oleDbCommand1.ExecuteReader();
			while (oleDBDataReader1.Read())
			{
				if (!oleDBDataReader1.IsDBNull(0)) {
					liNoteRemainMoney = System.Convert.ToInt64(oleDBDataReader1.GetDouble(0));
				} 
			}
			oleDBDataReader1.Close();
			oleDbCommand1.Dispose();

			// With checkBoxIncludePaid set, the two queries below replace the full amounts of
			// earlier '미수' and '미결' rows with their paidMoney. For a '미수' row with a_money 100,
			// a_tax 10 and paidMoney 40, the first query counted +110. Here it is -110 +40,
			// leaving a net 40.
			if (checkBoxIncludePaid.Checked) {
				ls_sql = " select ";
				if (ii_noteRemainType == 0) {
					ls_sql += "		sum(nd.a_money + nd.a_tax), sum(nd.paidMoney) ";
				} else {
					ls_sql += "		sum(nd.a_money), sum (nd.paidMoney)";
				}
				
				ls_sql += "	from ";
				ls_sql += "		noteData nd, codeManager cd";
				ls_sql += " where ";
				ls_sql += "		nd.codeid = cd.codeid and ";
				ls_sql += "		nd.cashNoteOnly = 'N' and ";
				ls_sql += "		nd.noteMemo = '미수' and ";
				ls_sql += "		nd.notedate < '" + startSearch + "' ";
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
				try {
					oleDBDataReader1 = oleDbCommand1.ExecuteReader();
					while (oleDBDataReader1.Read()) {
						if (!oleDBDataReader1.IsDBNull(0)) {
							// The a total of the '미수' rows is removed and their paid total added.
							// An error in this query is shown in a message box, and the method
							// continues with the value reached so far.
							liNoteRemainMoney = liNoteRemainMoney - System.Convert.ToInt64(oleDBDataReader1.GetDouble(0)) + System.Convert.ToInt64(oleDBDataReader1.GetDouble(1));
						} 
					}
					oleDBDataReader1.Close();
				} catch (Exception ex) {
					if (oleDBDataReader1 != null && !oleDBDataReader1.IsClosed) {
						oleDBDataReader1.Close();
					}
                    MessageBox.Show(ex.Message);
					
				}
				oleDbCommand1.Dispose();

				// The mirror case for '미결' rows on the b side: their b total is added back and the
				// paid total subtracted. This query has no error handling of its own.
				ls_sql = " select ";
				if (ii_noteRemainType == 0) {
					ls_sql += "		sum(nd.b_money + nd.b_tax), sum(paidMoney) ";
				} else {
					ls_sql += "		sum(nd.b_money), sum (paidMoney)";
				}
				
				ls_sql += "	from ";
				ls_sql += "		noteData nd, codeManager cd";
				ls_sql += " where ";
				ls_sql += "		nd.codeid = cd.codeid and ";
				ls_sql += "		nd.cashNoteOnly = 'N' and ";
				ls_sql += "		nd.noteMemo = '미결' and ";
				ls_sql += "		nd.notedate < '" + startSearch + "' ";
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
				oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				while (oleDBDataReader1.Read()) {
					if (!oleDBDataReader1.IsDBNull(0)) {
						liNoteRemainMoney = liNoteRemainMoney + System.Convert.ToInt64(oleDBDataReader1.GetDouble(0)) - System.Convert.ToInt64(oleDBDataReader1.GetDouble(1));
					} 
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();
			}

			// li_prevmonthsum becomes the running balance that advances with each row below.
			// prevMonth keeps this opening value for the carry-over rows and the prevMonth column.
			li_prevmonthsum += liNoteRemainMoney;
			prevMonth = li_prevmonthsum;
			
            // ib_monthStart0 makes both the opening value and the running balance start from zero,
            // whatever the earlier queries returned.
            if (ib_monthStart0)
            {
                prevMonth = 0;
                li_prevmonthsum = 0;
            }

            // Year-to-date sums apply only for a single month. For the whole year the yearSum
            // values stay 0, so the csum columns equal the range sums.
            if (comboBoxMonth.SelectedIndex > 0)
            {
                string yearStartSearch = yearstr + "0100";
                ls_sql = " select ";
                ls_sql += "		sum(a_money), sum(a_tax), sum(b_money), sum(b_tax), sum(c_money), sum(c_tax) ";
                ls_sql += "	from ";
                ls_sql += "		noteData";
                ls_sql += " where ";
                ls_sql += "		cashNoteOnly = 'N' and ";
                // The upper bound is startSearch ("yyyyMM00"), so only days of earlier months fall
                // inside. For March 2024 the range is "20240100".."20240300", covering January and
                // February. Unlike the balance query, this one has no codeManager join.
                ls_sql += "		notedate between '" + yearStartSearch + "' and '" + startSearch + "'";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                oleDBDataReader1 = oleDbCommand1.ExecuteReader();
                while (oleDBDataReader1.Read()) {
                    // An aggregate with no matching rows returns one row of NULLs. Checking the
                    // first column resets all six values to 0.
                    if (oleDBDataReader1.IsDBNull(0)) {
                        yearSum_a_money = 0;
                        yearSum_a_tax = 0;
                        yearSum_b_money = 0;
                        yearSum_b_tax = 0;
                        yearSum_c_money = 0;
                        yearSum_c_tax = 0;
                    } else {
                        yearSum_a_money = oleDBDataReader1.GetDouble(0);
                        yearSum_a_tax = oleDBDataReader1.GetDouble(1);
                        yearSum_b_money = oleDBDataReader1.GetDouble(2);
                        yearSum_b_tax = oleDBDataReader1.GetDouble(3);
                        yearSum_c_money = oleDBDataReader1.GetDouble(4);
                        yearSum_c_tax = oleDBDataReader1.GetDouble(5);
                    }
                }
                oleDBDataReader1.Close();
                oleDbCommand1.Dispose();

				// The same '미수'/'미결' adjustment applied to the year-to-date sums: each memo
				// group's money total is swapped for its paid total, and its tax total is removed.
				if (checkBoxIncludePaid.Checked) {
					ls_sql = " select ";
					ls_sql += "		sum(nd.a_money), sum(nd.a_tax), sum(nd.paidMoney) ";
					ls_sql += "	from ";
					ls_sql += "		noteData as nd";
					ls_sql += " where ";
					ls_sql += "		cashNoteOnly = 'N' and ";
					ls_sql += "		nd.noteMemo = '미수' ";
					ls_sql += "		and nd.notedate between '" + yearStartSearch + "' and '" + startSearch + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDBDataReader1 = oleDbCommand1.ExecuteReader();
					while (oleDBDataReader1.Read()) {
						if (!oleDBDataReader1.IsDBNull(0)) {
							// For example, a yearSum_a_money of 500, with '미수' rows totalling 120
							// and paid 30, becomes 500 - 120 + 30 = 410.
							yearSum_a_money = yearSum_a_money - oleDBDataReader1.GetDouble(0) + oleDBDataReader1.GetDouble(2);
							yearSum_a_tax = yearSum_a_tax - oleDBDataReader1.GetDouble(1);
						} 
					}
					oleDBDataReader1.Close();
					oleDbCommand1.Dispose();

					ls_sql = " select ";
					ls_sql += "		sum(nd.b_money), sum(nd.b_tax), sum(nd.paidMoney) ";
					ls_sql += "	from ";
					ls_sql += "		noteData as nd";
					ls_sql += " where ";
					ls_sql += "		cashNoteOnly = 'N' and ";
					ls_sql += "		nd.noteMemo = '미결' ";
					ls_sql += "		and nd.notedate between '" + yearStartSearch + "' and '" + startSearch + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDBDataReader1 = oleDbCommand1.ExecuteReader();
					while (oleDBDataReader1.Read()) {
						if (!oleDBDataReader1.IsDBNull(0)) {
							yearSum_b_money = yearSum_b_money - oleDBDataReader1.GetDouble(0) + oleDBDataReader1.GetDouble(2);
							yearSum_b_tax = yearSum_b_tax - oleDBDataReader1.GetDouble(1);
						} 
					}
					oleDBDataReader1.Close();
					oleDbCommand1.Dispose();

					ls_sql = " select ";
					ls_sql += "		sum(nd.c_money), sum(nd.c_tax), sum(nd.paidMoney) ";
					ls_sql += "	from ";
					ls_sql += "		noteData as nd";
					ls_sql += " where ";
					ls_sql += "		cashNoteOnly = 'N' and ";
					// The c columns are adjusted for rows carrying either memo, using one paid
					// total for both.
					ls_sql += "		(nd.noteMemo = '미결' or nd.noteMemo = '미수') ";
					ls_sql += "		and nd.notedate between '" + yearStartSearch + "' and '" + startSearch + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDBDataReader1 = oleDbCommand1.ExecuteReader();
					while (oleDBDataReader1.Read()) {
						if (!oleDBDataReader1.IsDBNull(0)) {
							yearSum_c_money = yearSum_c_money - oleDBDataReader1.GetDouble(0) + oleDBDataReader1.GetDouble(2);
							yearSum_c_tax = yearSum_c_tax - oleDBDataReader1.GetDouble(1);
						} 
					}
					oleDBDataReader1.Close();
					oleDbCommand1.Dispose();
				}
            }

			// Parallel lists for visible codes. A code's position in arrCodeID indexes its type in
			// arrCompanyType when each grid row is filled.
			ArrayList arrCodeID = new System.Collections.ArrayList();
			ArrayList arrCompanyName = new System.Collections.ArrayList();
			ArrayList arrCompanyType = new System.Collections.ArrayList();

			ls_sql = " select ";
			ls_sql += "		codeid, codename, codetype ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += "	where ";
			ls_sql += "		codeVisible = 'Y' ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			oleDBDataReader1 = oleDbCommand1.ExecuteReader();
			while (oleDBDataReader1.Read()) {
				arrCodeID.Add(oleDBDataReader1.GetString(0));
				arrCompanyName.Add(oleDBDataReader1.GetString(1));
				arrCompanyType.Add(oleDBDataReader1.GetString(2));
			}
			oleDBDataReader1.Close();
			oleDbCommand1.Dispose();

            // Column order matters, because the loop reads by index: 0 noteno, 1 notedate, 2
            // codeid, 3 notecompany, 4 notedetail, 5–10 the a/b/c money and tax, 11 noterecipt, 12
            // notememo, 13 a constant, 14 p_no, 15 protectNote, 16 paidmoney.
            ls_sql = " select ";
            ls_sql += "		nd.noteno, nd.notedate, nd.codeid, nd.notecompany, nd.notedetail, nd.a_money, nd.a_tax, ";
            ls_sql += "		nd.b_money, nd.b_tax, nd.c_money, nd.c_tax, nd.noterecipt, nd.notememo, 1, p_no, protectNote, nd.paidmoney  ";
            ls_sql += " from ";
			ls_sql += "		noteData as nd ";
			ls_sql += " where ";
			ls_sql += "		nd.cashNoteOnly = 'N' ";
            // ii_searchType selects one extra filter: 0 exact codeid, 1 company substring, 2
            // detail substring, 3 exact receipt. A negative value adds no filter.
            if (ii_searchType > -1) {
                if (ii_searchType == 0) {
                    ls_sql += "		and nd.codeid = ? ";
                } else if (ii_searchType == 1) {
                    ls_sql += "		and nd.notecompany like ? ";
                } else if (ii_searchType == 2) {
                    ls_sql += "		and nd.notedetail like ? ";
                } else if (ii_searchType == 3) {
                    ls_sql += "		and nd.noterecipt = ? ";
                }
            }
            // The date range built above limits the rows to the selected month or year.
            ls_sql += "		and nd.notedate between '" + startSearch + "' and '" + endSearch + "'";

			// With checkBoxNoSort the rows come in note-number order only. Otherwise they come by
			// date and then number, which is the order the running balance is accumulated in.
			if (checkBoxNoSort.Checked) {
				ls_sql += " order by ";
				ls_sql += "		nd.noteno asc";
			} else {
				ls_sql += "	order by nd.notedate asc, nd.noteno asc ";
			}
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            // OleDb binds "?" markers by position, so the single parameter added here fills the
            // one marker appended above. The like searches wrap the text in % for a substring
            // match, and a null search text becomes empty.
            if (ii_searchType == 0 || ii_searchType == 3) {
                oleDbCommand1.Parameters.AddWithValue("@searchData", is_searchData ?? "");
            } else if (ii_searchType == 1 || ii_searchType == 2) {
                oleDbCommand1.Parameters.AddWithValue("@searchData", "%" + (is_searchData ?? "") + "%");
            }
            try {
                oleDBDataReader1 = oleDbCommand1.ExecuteReader();
			} catch (System.Exception) {
			}

			// After the loop this holds the year-month of the last row read, which the grouping
			// passes compare against.
			string yearMonthSum = "";
			string groupMonthSum;
			while (oleDBDataReader1.Read()) {
                // Each query row becomes a new grid row. Grid rows are addressed from 1, as the
                // loops below show.
                RowNumber = dw_list.InsertRow(0);
                dw_list.SetItemDouble(RowNumber, "noteno", System.Convert.ToDouble(oleDBDataReader1.GetInt32(0)));
                dw_list.SetItemString(RowNumber, "notedate", oleDBDataReader1.GetString(1));
                // Derives grouping keys from the notedate string. "20240815" gives yearsum "2024",
                // yearmonthsum "202408" and li_month 8, shown as "8 월".
                dw_list.SetItemString(RowNumber, "yearsum", oleDBDataReader1.GetString(1).Substring(0, 4));
                yearMonthSum = oleDBDataReader1.GetString(1).Substring(0, 6);
				dw_list.SetItemString(RowNumber, "yearmonthsum", yearMonthSum);
				li_month = System.Convert.ToInt32(oleDBDataReader1.GetString(1).Substring(4, 2));
				dw_list.SetItemString(RowNumber, "li_month", li_month.ToString() + " 월");
				// Months 1–3 give quarter 1, 4–6 give 2, 7–9 give 3 and 10–12 give 4. quatersum
				// joins year and quarter, so August 2024 gives "20243".
				if (li_month < 4) {
					li_monthtype = 1;
				} else if (li_month < 7) {
					li_monthtype = 2;
				} else if (li_month < 10) {
					li_monthtype = 3;
				} else {
					li_monthtype = 4;
				}
				dw_list.SetItemString(RowNumber, "quatersum", oleDBDataReader1.GetString(1).Substring(0, 4) + 
					li_monthtype.ToString());
				dw_list.SetItemDouble(RowNumber, "li_quater", System.Convert.ToDouble(li_monthtype));
                dw_list.SetItemString(RowNumber, "codeid", oleDBDataReader1.GetString(2));
                dw_list.SetItemString(RowNumber, "notecompany", oleDBDataReader1.GetString(3));
                dw_list.SetItemString(RowNumber, "notedetail", oleDBDataReader1.GetString(4));
                dw_list.SetItemDouble(RowNumber, "a_money", oleDBDataReader1.GetInt32(5));
				// Unless chkBoxWithRMoney is checked, rows whose memo is '미결' or '미수' are shown
				// but left out of the range totals. The same test repeats for each of the six
				// columns.
				if (!chkBoxWithRMoney.Checked) {
					if (!oleDBDataReader1.GetString(12).Equals("미결") && !oleDBDataReader1.GetString(12).Equals("미수")) {
						sum_a_money += oleDBDataReader1.GetInt32(5);
					} 
				} else {
					sum_a_money += oleDBDataReader1.GetInt32(5);
				}
				// The year-to-date values are identical on every row.
				dw_list.SetItemDouble(RowNumber, "year_a_money", yearSum_a_money);
                dw_list.SetItemDouble(RowNumber, "year_a_tax", yearSum_a_tax);
                dw_list.SetItemDouble(RowNumber, "year_b_money", yearSum_b_money);
                dw_list.SetItemDouble(RowNumber, "year_b_tax", yearSum_b_tax);
                dw_list.SetItemDouble(RowNumber, "year_c_money", yearSum_c_money);
                dw_list.SetItemDouble(RowNumber, "year_c_tax", yearSum_c_tax);
                dw_list.SetItemDouble(RowNumber, "a_tax", oleDBDataReader1.GetInt32(6));
				if (!chkBoxWithRMoney.Checked) {
					if (!oleDBDataReader1.GetString(12).Equals("미결") && !oleDBDataReader1.GetString(12).Equals("미수")) {
						sum_a_tax += oleDBDataReader1.GetInt32(6);
					} 
				} else {
					sum_a_tax += oleDBDataReader1.GetInt32(6);
				}
                dw_list.SetItemDouble(RowNumber, "b_money", oleDBDataReader1.GetInt32(7));

				if (!chkBoxWithRMoney.Checked) {
					if (!oleDBDataReader1.GetString(12).Equals("미결") && !oleDBDataReader1.GetString(12).Equals("미수")) {
						sum_b_money += oleDBDataReader1.GetInt32(7);
					} 
				} else {
					sum_b_money += oleDBDataReader1.GetInt32(7);
				}
                dw_list.SetItemDouble(RowNumber, "b_tax", oleDBDataReader1.GetInt32(8));

				if (!chkBoxWithRMoney.Checked) {
					if (!oleDBDataReader1.GetString(12).Equals("미결") && !oleDBDataReader1.GetString(12).Equals("미수")) {
						sum_b_tax += oleDBDataReader1.GetInt32(8);
					} 
				} else {
					sum_b_tax += oleDBDataReader1.GetInt32(8);
				}

                dw_list.SetItemDouble(RowNumber, "c_money", oleDBDataReader1.GetInt32(9));
				if (!chkBoxWithRMoney.Checked) {
					if (!oleDBDataReader1.GetString(12).Equals("미결") && !oleDBDataReader1.GetString(12).Equals("미수")) {
						sum_c_money += oleDBDataReader1.GetInt32(9);
					} 
				} else {
					sum_c_money += oleDBDataReader1.GetInt32(9);
				}

                dw_list.SetItemDouble(RowNumber, "c_tax", oleDBDataReader1.GetInt32(10));
				if (!chkBoxWithRMoney.Checked) {
					if (!oleDBDataReader1.GetString(12).Equals("미결") && !oleDBDataReader1.GetString(12).Equals("미수")) {
						sum_c_tax += oleDBDataReader1.GetInt32(10);
					} 
				} else {
					sum_c_tax += oleDBDataReader1.GetInt32(10);
				}

                dw_list.SetItemDouble(RowNumber, "noterecipt", oleDBDataReader1.GetInt32(11));
                dw_list.SetItemString(RowNumber, "notememo", oleDBDataReader1.GetString(12));

				// li_month2 is reused here as a lookup index. A codeid missing from the visible
				// codes gets codetype 1.
				li_month2 = arrCodeID.IndexOf(oleDBDataReader1.GetString(2));
				if (li_month2 > -1) {
					li_month2 = System.Convert.ToInt32(arrCompanyType[li_month2].ToString());
				} else {
					li_month2 = 1;
				}
				dw_list.SetItemString(RowNumber, "codetype", li_month2.ToString());
				dw_list.SetItemDouble(RowNumber, "p_no", oleDBDataReader1.GetInt32(14));
                dw_list.SetItemString(RowNumber, "protectNote", oleDBDataReader1.GetString(15));
                // Advances the running balance. With checkBoxIncludePaid, a '미수' or '미결' row moves
                // it only by its paidMoney. Rows without those memos, or any row when the box is
                // clear, move it by their net per ii_noteRemainType.
                if (checkBoxIncludePaid.Checked) {
                    if (oleDBDataReader1.GetString(12) == "미수" || oleDBDataReader1.GetString(12) == "미결") {
                        // The paid amount is added when the row has an a-side amount and
                        // subtracted otherwise. For example, a_money 0, a_tax 0 and paid 50 lowers
                        // the balance by 50.
                        if (oleDBDataReader1.GetInt32(5) + oleDBDataReader1.GetInt32(6) != 0) {
                            li_prevmonthsum += oleDBDataReader1.GetInt32(16);
                        } else {
					        li_prevmonthsum -= oleDBDataReader1.GetInt32(16);
                        }
                    } else {
						if (ii_noteRemainType == 0) {
							li_prevmonthsum += oleDBDataReader1.GetInt32(5) + oleDBDataReader1.GetInt32(6) - 
								oleDBDataReader1.GetInt32(7) - oleDBDataReader1.GetInt32(8);
						} else {
							li_prevmonthsum += oleDBDataReader1.GetInt32(5) - oleDBDataReader1.GetInt32(7);
						} 
                    }
                } else {
					if (ii_noteRemainType == 0) {
						li_prevmonthsum += oleDBDataReader1.GetInt32(5) + oleDBDataReader1.GetInt32(6) - 
							oleDBDataReader1.GetInt32(7) - oleDBDataReader1.GetInt32(8);
					} else {
						li_prevmonthsum += oleDBDataReader1.GetInt32(5) - oleDBDataReader1.GetInt32(7);
					} 
                }

                // Every row shows the same opening balance unless ib_prevMonth is set.
                if (!ib_prevMonth) {
                    dw_list.SetItemDouble(RowNumber, "prevMonth", prevMonth);
                }
                // Each row shows the balance after that row, in query order. Starting from 1000,
                // rows netting +200 and -50 show 1200 and 1150.
                dw_list.SetItemDouble(RowNumber, "remainedmoney", li_prevmonthsum);
			}
			// These copies keep the whole-range totals, because the grouping passes below reuse
			// the sum_ variables for per-month subtotals.
			usum_a_money = sum_a_money;
			usum_a_tax = sum_a_tax;
			usum_b_money = sum_b_money;
			usum_b_tax = sum_b_tax;
			usum_c_money = sum_c_money;
			usum_c_tax = sum_c_tax;

			// At first, every row carries the same range totals. The grouping passes later
			// overwrite some of them with monthly subtotals.
			for (li_month2 = 1; li_month2 <= dw_list.RowCount; li_month2++) {
				dw_list.SetItemDouble(li_month2, "sum_a_money", sum_a_money);
				dw_list.SetItemDouble(li_month2, "sum_a_tax", sum_a_tax);
				dw_list.SetItemDouble(li_month2, "sum_b_money", sum_b_money);
				dw_list.SetItemDouble(li_month2, "sum_b_tax", sum_b_tax);
				dw_list.SetItemDouble(li_month2, "sum_c_money", sum_c_money);
				dw_list.SetItemDouble(li_month2, "sum_c_tax", sum_c_tax);
				// Cumulative totals are the range sum plus year-to-date. A March range of 200
				// after 500 in January–February gives 700.
				dw_list.SetItemDouble(li_month2, "csum_a_money", sum_a_money + yearSum_a_money);
				dw_list.SetItemDouble(li_month2, "csum_a_tax", sum_a_tax + yearSum_a_tax);
				dw_list.SetItemDouble(li_month2, "csum_b_money", sum_b_money + yearSum_b_money);
				dw_list.SetItemDouble(li_month2, "csum_b_tax", sum_b_tax + yearSum_b_tax);
				dw_list.SetItemDouble(li_month2, "csum_c_money", sum_c_money + yearSum_c_money);
				dw_list.SetItemDouble(li_month2, "csum_c_tax", sum_c_tax + yearSum_c_tax);
			}

            oleDBDataReader1.Close();
            oleDbCommand1.Dispose();

			// Sorting here comes before the carry-over rows are added, so "row 2" below is the
			// first data row after sorting.
			if (!checkBoxNoSort.Checked) {
				sortList(false);
			}
			ib_retrieve = true;

			// ib_prevMonthAuto adds carry-over rows, marked by codeid "-1", that show the balance
			// brought forward.
			if (ib_prevMonthAuto) {
				if (dw_list.RowCount > 0) {
					// Whole year with data: one opening carry row, then per-month subtotals and a
					// carry row for each new month.
					if (comboBoxMonth.SelectedIndex == 0) {
						// Inserting at 1 pushes the first data row to 2, and the grouping fields
						// are copied from there so the carry row groups with that month.
						dw_list.InsertRow(1);
						dw_list.SetItemDouble(1, "a_money", prevMonth);
						dw_list.SetItemDouble(1, "sum_a_money", prevMonth);
						dw_list.SetItemDouble(1, "csum_a_money", prevMonth);
						sum_a_money = prevMonth;
						// A day of "00" makes the date sort ahead of any real day in the same
						// month when ordered by notedate.
						dw_list.SetItemString(1, "notedate", dw_list.GetItemString(2, "yearmonthsum") + "00");
						dw_list.SetItemString(1, "codeid", "-1");
						dw_list.SetItemString(1, "noteDetail", "전년도 이월금");
						dw_list.SetItemString(1, "yearSum", dw_list.GetItemString(2, "yearSum"));
						dw_list.SetItemString(1, "li_month", dw_list.GetItemString(2, "li_month"));
						dw_list.SetItemDouble(1, "li_quater", dw_list.GetItemDouble(2, "li_quater"));
						dw_list.SetItemString(1, "yearmonthsum", dw_list.GetItemString(2, "yearmonthsum"));
						dw_list.SetItemString(1, "quatersum", dw_list.GetItemString(2, "quatersum"));
						// The first month's subtotal starts from the carried amount, so January's
						// subtotal includes prevMonth.
						groupMonthSum = dw_list.GetItemString(1, "yearmonthsum");
						dw_list.AcceptText();
						sum_a_money = prevMonth;
						sum_a_tax = 0;
						sum_b_money = 0;
						sum_b_tax = 0;
						sum_c_money = 0;
						sum_c_tax = 0;
						RowNumber = 0;
						bool lsExit = false;
						// RowCount is re-read on every pass, so carry rows appended at the end
						// during the loop are visited too.
						for (RowNumber = 1; RowNumber < dw_list.RowCount + 1; RowNumber++) {
							// Carry rows are skipped for subtotals and balance. If lsExit is set,
							// the subtotal of the month just finished is first written to the row
							// before, which is the last data row once the appended rows are
							// reached.
							if (dw_list.GetItemString(RowNumber, "codeid") == "-1") {
								if (lsExit) {
									dw_list.SetItemDouble(RowNumber - 1, "sum_a_money", sum_a_money);
									dw_list.SetItemDouble(RowNumber - 1, "sum_a_tax", sum_a_tax);
									dw_list.SetItemDouble(RowNumber - 1, "sum_b_money", sum_b_money);
									dw_list.SetItemDouble(RowNumber - 1, "sum_b_tax", sum_b_tax);
									dw_list.SetItemDouble(RowNumber - 1, "sum_c_money", sum_c_money);
									dw_list.SetItemDouble(RowNumber - 1, "sum_c_tax", sum_c_tax);
									lsExit = false;
								}
								continue;
							}
							// A change of year-month ends a group. Its subtotal is written to the
							// previous row, a carry row is appended, and the sums restart from
							// this row's amounts, with the same memo exclusion as above.
							if (dw_list.GetItemString(RowNumber, "yearmonthsum") != groupMonthSum) {
								dw_list.SetItemDouble(RowNumber - 1, "sum_a_money", sum_a_money);
								dw_list.SetItemDouble(RowNumber - 1, "sum_a_tax", sum_a_tax);
								dw_list.SetItemDouble(RowNumber - 1, "sum_b_money", sum_b_money);
								dw_list.SetItemDouble(RowNumber - 1, "sum_b_tax", sum_b_tax);
								dw_list.SetItemDouble(RowNumber - 1, "sum_c_money", sum_c_money);
								dw_list.SetItemDouble(RowNumber - 1, "sum_c_tax", sum_c_tax);

								// The new carry row gets remainedmoney equal to prevMonth before
								// this row is added. It therefore shows the balance at the start
								// of the new month: 1000 plus January rows netting 500 gives 1500
								// on February's carry row.
								li_insertRow = dw_list.InsertRow(0);
								dw_list.SetItemString(li_insertRow, "codeid", "-1");
								dw_list.SetItemString(li_insertRow, "noteDetail", "저번달 이월금");
								dw_list.SetItemString(li_insertRow, "yearSum", dw_list.GetItemString(RowNumber, "yearSum"));
								dw_list.SetItemString(li_insertRow, "li_month", dw_list.GetItemString(RowNumber, "li_month"));
								dw_list.SetItemDouble(li_insertRow, "li_quater", dw_list.GetItemDouble(RowNumber, "li_quater"));
								dw_list.SetItemString(li_insertRow, "yearmonthsum", dw_list.GetItemString(RowNumber, "yearmonthsum"));
								dw_list.SetItemString(li_insertRow, "notedate", dw_list.GetItemString(RowNumber, "yearmonthsum") + "00");
								dw_list.SetItemString(li_insertRow, "quatersum", dw_list.GetItemString(RowNumber, "quatersum"));
								dw_list.SetItemDouble(li_insertRow, "remainedmoney", prevMonth);

								groupMonthSum = dw_list.GetItemString(RowNumber, "yearmonthsum");
								sum_a_money = 0;
								sum_a_tax = 0;
								sum_b_money = 0;
								sum_b_tax = 0;
								sum_c_money = 0;
								sum_c_tax = 0;

								// The first row of a new group seeds the sums, so a group with one
								// row still gets its own subtotal.
								if (!chkBoxWithRMoney.Checked) {
									if (!dw_list.GetItemString(RowNumber, "notememo").Equals("미결") && !dw_list.GetItemString(RowNumber, "notememo").Equals("미수")) {
										sum_a_money = dw_list.GetItemDouble(RowNumber, "a_money");
										sum_a_tax = dw_list.GetItemDouble(RowNumber, "a_tax");
										sum_b_money = dw_list.GetItemDouble(RowNumber, "b_money");
										sum_b_tax = dw_list.GetItemDouble(RowNumber, "b_tax");
										sum_c_money = dw_list.GetItemDouble(RowNumber, "c_money");
										sum_c_tax = dw_list.GetItemDouble(RowNumber, "c_tax");
									} 
								} else {
									sum_a_money = dw_list.GetItemDouble(RowNumber, "a_money");
									sum_a_tax = dw_list.GetItemDouble(RowNumber, "a_tax");
									sum_b_money = dw_list.GetItemDouble(RowNumber, "b_money");
									sum_b_tax = dw_list.GetItemDouble(RowNumber, "b_tax");
									sum_c_money = dw_list.GetItemDouble(RowNumber, "c_money");
									sum_c_tax = dw_list.GetItemDouble(RowNumber, "c_tax");
								}

								// Marks that the final month of the data has begun, so its
								// subtotal is written when the loop meets the first appended carry
								// row.
								if (dw_list.GetItemString(RowNumber, "yearmonthsum").Equals(yearMonthSum)) {
									lsExit = true;
								}
							} else {
								if (!chkBoxWithRMoney.Checked) {
									if (!dw_list.GetItemString(RowNumber, "notememo").Equals("미결") && !dw_list.GetItemString(RowNumber, "notememo").Equals("미수")) {
										sum_a_money += dw_list.GetItemDouble(RowNumber, "a_money");
										sum_a_tax += dw_list.GetItemDouble(RowNumber, "a_tax");
										sum_b_money += dw_list.GetItemDouble(RowNumber, "b_money");
										sum_b_tax += dw_list.GetItemDouble(RowNumber, "b_tax");
										sum_c_money += dw_list.GetItemDouble(RowNumber, "c_money");
										sum_c_tax += dw_list.GetItemDouble(RowNumber, "c_tax");
										} 
								} else {
									sum_a_money += dw_list.GetItemDouble(RowNumber, "a_money");
									sum_a_tax += dw_list.GetItemDouble(RowNumber, "a_tax");
									sum_b_money += dw_list.GetItemDouble(RowNumber, "b_money");
									sum_b_tax += dw_list.GetItemDouble(RowNumber, "b_tax");
									sum_c_money += dw_list.GetItemDouble(RowNumber, "c_money");
									sum_c_tax += dw_list.GetItemDouble(RowNumber, "c_tax");
								}
							}
							// With ib_remainedMoneyChk1 every row moves prevMonth. Otherwise '미수'
							// and '미결' rows are ignored, so the carry amounts can differ from the
							// per-row remainedmoney above.
							if (ib_remainedMoneyChk1) {
								if (ii_noteRemainType == 0) {
									prevMonth += System.Convert.ToInt64(
										dw_list.GetItemDouble(RowNumber, "a_money") + 
										dw_list.GetItemDouble(RowNumber, "a_tax") - 
										dw_list.GetItemDouble(RowNumber, "b_money") -
										dw_list.GetItemDouble(RowNumber, "b_tax"));
								} else {
									prevMonth += System.Convert.ToInt64(
										dw_list.GetItemDouble(RowNumber, "a_money") - 
										dw_list.GetItemDouble(RowNumber, "b_money"));
								}
							} else {
								if (dw_list.GetItemString(RowNumber, "noteMemo") != "미수" &&
									dw_list.GetItemString(RowNumber, "noteMemo") != "미결") {
									if (ii_noteRemainType == 0) {
										prevMonth += System.Convert.ToInt64(
											dw_list.GetItemDouble(RowNumber, "a_money") + 
											dw_list.GetItemDouble(RowNumber, "a_tax") - 
											dw_list.GetItemDouble(RowNumber, "b_money") -
											dw_list.GetItemDouble(RowNumber, "b_tax"));
									} else {
										prevMonth += System.Convert.ToInt64(
											dw_list.GetItemDouble(RowNumber, "a_money") - 
											dw_list.GetItemDouble(RowNumber, "b_money"));
									}
								}
							}
						}
						// RowNumber is now RowCount + 1, so the last grid row receives the
						// whole-range totals saved before grouping.
						dw_list.SetItemDouble(RowNumber - 1, "sum_a_money", usum_a_money);
						dw_list.SetItemDouble(RowNumber - 1, "sum_a_tax", usum_a_tax);
						dw_list.SetItemDouble(RowNumber - 1, "sum_b_money", usum_b_money);
						dw_list.SetItemDouble(RowNumber - 1, "sum_b_tax", usum_b_tax);
						dw_list.SetItemDouble(RowNumber - 1, "sum_c_money", usum_c_money);
						dw_list.SetItemDouble(RowNumber - 1, "sum_c_tax", usum_c_tax);

						// Sorts again after the carry rows were appended at the end.
						if (!checkBoxNoSort.Checked) {
							sortList(false);
						}
					} else {
						// A single month with data gets one carry row on top, showing the opening
						// balance and grouped with the first data row.
						dw_list.InsertRow(1);
						dw_list.SetItemDouble(1, "remainedmoney", prevMonth);
						dw_list.SetItemString(1, "notedate", dw_list.GetItemString(2, "yearmonthsum") + "00");
						dw_list.SetItemString(1, "codeid", "-1");
						dw_list.SetItemString(1, "noteDetail", "저번달 이월금");
						dw_list.SetItemString(1, "yearSum", dw_list.GetItemString(2, "yearSum"));
						dw_list.SetItemString(1, "li_month", dw_list.GetItemString(2, "li_month"));
						dw_list.SetItemDouble(1, "li_quater", dw_list.GetItemDouble(2, "li_quater"));
						dw_list.SetItemString(1, "yearmonthsum", dw_list.GetItemString(2, "yearmonthsum"));
						dw_list.SetItemString(1, "quatersum", dw_list.GetItemString(2, "quatersum"));
					}
				} else {
					// With no data, a lone carry row is still added, and its grouping fields are
					// derived from the combo boxes instead of a neighbouring row.
					if (comboBoxMonth.SelectedIndex == 0) {
						dw_list.InsertRow(1);
						dw_list.SetItemDouble(1, "a_money", prevMonth);
						dw_list.SetItemDouble(1, "prevmonth", prevMonth);
						dw_list.SetItemString(1, "notedate", "00");
						dw_list.SetItemString(1, "codeid", "-1");
						dw_list.SetItemString(1, "noteDetail", "전년도 이월금");
						dw_list.SetItemString(1, "yearSum", ((comboBoxYear.SelectedIndex + 2000)).ToString());
						dw_list.SetItemString(1, "li_month", "1 월");
						// ii_quaterType 0 groups by half year (index below 7 gives 1, else 2).
						// Otherwise quarters apply. For the whole year the index is 0, so both
						// give 1.
						if (ii_quaterType == 0) {
							if (comboBoxMonth.SelectedIndex < 7) {
								li_monthtype = 1;
							} else {
								li_monthtype = 2;
							}
						} else {
							if (comboBoxMonth.SelectedIndex < 4) {
								li_monthtype = 1;
							} else if (comboBoxMonth.SelectedIndex < 7) {
								li_monthtype = 2;
							} else if (comboBoxMonth.SelectedIndex < 10) {
								li_monthtype = 3;
							} else {
								li_monthtype = 4;
							}
						}
						dw_list.SetItemDouble(1, "li_quater", li_monthtype);
						// Pads one-digit months, so March 2024 gives "202403". For the whole-year
						// case the month part is "00".
						if (comboBoxMonth.SelectedIndex > 9) {
							dw_list.SetItemString(1, "yearmonthsum", ((comboBoxYear.SelectedIndex + 2000)).ToString() + comboBoxMonth.SelectedIndex.ToString());
						} else {
							dw_list.SetItemString(1, "yearmonthsum", ((comboBoxYear.SelectedIndex + 2000)).ToString() + "0" + comboBoxMonth.SelectedIndex.ToString());
						}
						dw_list.SetItemString(1, "quatersum", ((comboBoxYear.SelectedIndex + 2000)).ToString() + li_monthtype.ToString());
					} else {
						dw_list.InsertRow(1);
						dw_list.SetItemDouble(1, "remainedmoney", prevMonth);
						dw_list.SetItemString(1, "notedate", "00");
						dw_list.SetItemString(1, "codeid", "-1");
						dw_list.SetItemString(1, "noteDetail", "저번달 이월금");
						dw_list.SetItemString(1, "yearSum", ((comboBoxYear.SelectedIndex + 2000)).ToString());
						dw_list.SetItemString(1, "li_month", comboBoxMonth.SelectedIndex.ToString() + " 월");
						if (ii_quaterType == 0) {
							if (comboBoxMonth.SelectedIndex < 7) {
								li_monthtype = 1;
							} else {
								li_monthtype = 2;
							}
						} else {
							if (comboBoxMonth.SelectedIndex < 4) {
								li_monthtype = 1;
							} else if (comboBoxMonth.SelectedIndex < 7) {
								li_monthtype = 2;
							} else if (comboBoxMonth.SelectedIndex < 10) {
								li_monthtype = 3;
							} else {
								li_monthtype = 4;
							}
						}
						dw_list.SetItemDouble(1, "li_quater", li_monthtype);
						if (comboBoxMonth.SelectedIndex > 9) {
							dw_list.SetItemString(1, "yearmonthsum", ((comboBoxYear.SelectedIndex + 2000)).ToString() + comboBoxMonth.SelectedIndex.ToString());
						} else {
							dw_list.SetItemString(1, "yearmonthsum", ((comboBoxYear.SelectedIndex + 2000)).ToString() + "0" + comboBoxMonth.SelectedIndex.ToString());
						}
						// Replaces the "00" set above with "yyyyMM00", matching the carry rows
						// made when data exists.
						dw_list.SetItemString(1, "notedate", dw_list.GetItemString(1, "yearmonthsum") + "00");
						dw_list.SetItemString(1, "quatersum", ((comboBoxYear.SelectedIndex + 2000)).ToString() + li_monthtype.ToString());
					}
				}
			} else {
				// Without automatic carry-over, only the whole-year case regroups by month. Its
				// subtotals start at 0 instead of the opening balance, since no opening carry row
				// exists.
				if (dw_list.RowCount > 0) {
					if (comboBoxMonth.SelectedIndex == 0) {
						groupMonthSum = dw_list.GetItemString(1, "yearmonthsum");
						dw_list.AcceptText();
						sum_a_money = 0;
						sum_a_tax = 0;
						sum_b_money = 0;
						sum_b_tax = 0;
						sum_c_money = 0;
						sum_c_tax = 0;
						RowNumber = 0;
						bool lsExit = false;
						for (RowNumber = 1; RowNumber < dw_list.RowCount + 1; RowNumber++) {
							if (dw_list.GetItemString(RowNumber, "codeid") == "-1") {
								if (lsExit) {
									dw_list.SetItemDouble(RowNumber - 1, "sum_a_money", sum_a_money);
									dw_list.SetItemDouble(RowNumber - 1, "sum_a_tax", sum_a_tax);
									dw_list.SetItemDouble(RowNumber - 1, "sum_b_money", sum_b_money);
									dw_list.SetItemDouble(RowNumber - 1, "sum_b_tax", sum_b_tax);
									dw_list.SetItemDouble(RowNumber - 1, "sum_c_money", sum_c_money);
									dw_list.SetItemDouble(RowNumber - 1, "sum_c_tax", sum_c_tax);
									lsExit = false;
								}
								continue;
							}
							if (dw_list.GetItemString(RowNumber, "yearmonthsum") != groupMonthSum) {
								dw_list.SetItemDouble(RowNumber - 1, "sum_a_money", sum_a_money);
								dw_list.SetItemDouble(RowNumber - 1, "sum_a_tax", sum_a_tax);
								dw_list.SetItemDouble(RowNumber - 1, "sum_b_money", sum_b_money);
								dw_list.SetItemDouble(RowNumber - 1, "sum_b_tax", sum_b_tax);
								dw_list.SetItemDouble(RowNumber - 1, "sum_c_money", sum_c_money);
								dw_list.SetItemDouble(RowNumber - 1, "sum_c_tax", sum_c_tax);

								li_insertRow = dw_list.InsertRow(0);
								dw_list.SetItemString(li_insertRow, "codeid", "-1");
								dw_list.SetItemString(li_insertRow, "noteDetail", "저번달 이월금");
								dw_list.SetItemString(li_insertRow, "yearSum", dw_list.GetItemString(RowNumber, "yearSum"));
								dw_list.SetItemString(li_insertRow, "li_month", dw_list.GetItemString(RowNumber, "li_month"));
								dw_list.SetItemDouble(li_insertRow, "li_quater", dw_list.GetItemDouble(RowNumber, "li_quater"));
								dw_list.SetItemString(li_insertRow, "yearmonthsum", dw_list.GetItemString(RowNumber, "yearmonthsum"));
								dw_list.SetItemString(li_insertRow, "notedate", dw_list.GetItemString(RowNumber, "yearmonthsum") + "00");
								dw_list.SetItemString(li_insertRow, "quatersum", dw_list.GetItemString(RowNumber, "quatersum"));
								dw_list.SetItemDouble(li_insertRow, "remainedmoney", prevMonth);

								groupMonthSum = dw_list.GetItemString(RowNumber, "yearmonthsum");
								sum_a_money = 0;
								sum_a_tax = 0;
								sum_b_money = 0;
								sum_b_tax = 0;
								sum_c_money = 0;
								sum_c_tax = 0;
								if (!chkBoxWithRMoney.Checked) {
									if (!dw_list.GetItemString(RowNumber, "notememo").Equals("미결") && !dw_list.GetItemString(RowNumber, "notememo").Equals("미수")) {
										sum_a_money = dw_list.GetItemDouble(RowNumber, "a_money");
										sum_a_tax = dw_list.GetItemDouble(RowNumber, "a_tax");
										sum_b_money = dw_list.GetItemDouble(RowNumber, "b_money");
										sum_b_tax = dw_list.GetItemDouble(RowNumber, "b_tax");
										sum_c_money = dw_list.GetItemDouble(RowNumber, "c_money");
										sum_c_tax = dw_list.GetItemDouble(RowNumber, "c_tax");
									} 
								} else {
									sum_a_money = dw_list.GetItemDouble(RowNumber, "a_money");
									sum_a_tax = dw_list.GetItemDouble(RowNumber, "a_tax");
									sum_b_money = dw_list.GetItemDouble(RowNumber, "b_money");
									sum_b_tax = dw_list.GetItemDouble(RowNumber, "b_tax");
									sum_c_money = dw_list.GetItemDouble(RowNumber, "c_money");
									sum_c_tax = dw_list.GetItemDouble(RowNumber, "c_tax");
								}

								if (dw_list.GetItemString(RowNumber, "yearmonthsum").Equals(yearMonthSum)) {
									lsExit = true;
								}
							} else {
								if (!chkBoxWithRMoney.Checked) {
									if (!dw_list.GetItemString(RowNumber, "notememo").Equals("미결") && !dw_list.GetItemString(RowNumber, "notememo").Equals("미수")) {
										sum_a_money += dw_list.GetItemDouble(RowNumber, "a_money");
										sum_a_tax += dw_list.GetItemDouble(RowNumber, "a_tax");
										sum_b_money += dw_list.GetItemDouble(RowNumber, "b_money");
										sum_b_tax += dw_list.GetItemDouble(RowNumber, "b_tax");
										sum_c_money += dw_list.GetItemDouble(RowNumber, "c_money");
										sum_c_tax += dw_list.GetItemDouble(RowNumber, "c_tax");
									} 
								} else {
									sum_a_money += dw_list.GetItemDouble(RowNumber, "a_money");
									sum_a_tax += dw_list.GetItemDouble(RowNumber, "a_tax");
									sum_b_money += dw_list.GetItemDouble(RowNumber, "b_money");
									sum_b_tax += dw_list.GetItemDouble(RowNumber, "b_tax");
									sum_c_money += dw_list.GetItemDouble(RowNumber, "c_money");
									sum_c_tax += dw_list.GetItemDouble(RowNumber, "c_tax");
								}
							}
							if (ib_remainedMoneyChk1) {
								if (ii_noteRemainType == 0) {
									prevMonth += System.Convert.ToInt64(
										dw_list.GetItemDouble(RowNumber, "a_money") + 
										dw_list.GetItemDouble(RowNumber, "a_tax") - 
										dw_list.GetItemDouble(RowNumber, "b_money") -
										dw_list.GetItemDouble(RowNumber, "b_tax"));
								} else {
									prevMonth += System.Convert.ToInt64(
										dw_list.GetItemDouble(RowNumber, "a_money") - 
										dw_list.GetItemDouble(RowNumber, "b_money"));
								}
							} else {
								if (dw_list.GetItemString(RowNumber, "noteMemo") != "미수" &&
									dw_list.GetItemString(RowNumber, "noteMemo") != "미결") {
									if (ii_noteRemainType == 0) {
										prevMonth += System.Convert.ToInt64(
											dw_list.GetItemDouble(RowNumber, "a_money") + 
											dw_list.GetItemDouble(RowNumber, "a_tax") - 
											dw_list.GetItemDouble(RowNumber, "b_money") -
											dw_list.GetItemDouble(RowNumber, "b_tax"));
									} else {
										prevMonth += System.Convert.ToInt64(
											dw_list.GetItemDouble(RowNumber, "a_money") - 
											dw_list.GetItemDouble(RowNumber, "b_money"));
									}
								}
							}
						}
						dw_list.SetItemDouble(RowNumber - 1, "sum_a_money", usum_a_money);
						dw_list.SetItemDouble(RowNumber - 1, "sum_a_tax", usum_a_tax);
						dw_list.SetItemDouble(RowNumber - 1, "sum_b_money", usum_b_money);
						dw_list.SetItemDouble(RowNumber - 1, "sum_b_tax", usum_b_tax);
						dw_list.SetItemDouble(RowNumber - 1, "sum_c_money", usum_c_money);
						dw_list.SetItemDouble(RowNumber - 1, "sum_c_tax", usum_c_tax);

						if (!checkBoxNoSort.Checked) {
							sortList(false);
						}
					}
				}
			}

			// All queries are done. The rest of the method works only on the grid.
			oleDbConnection1.Close();

			// Clears any row selection left from the rebuild.
			for (RowNumber = 1; RowNumber < dw_list.RowCount + 1; RowNumber++) {
				dw_list.SelectRow(RowNumber, false);
			}

			li_newLineRow = 0;
			// Group calculation runs only when rows exist.
			if (dw_list.RowCount > 0) {
				dw_list.CalculateGroups();
			}

			// li_newLineRow records the last existing row, so the first blank line added by
			// addNewLine can be selected afterwards.
			if (ii_readyNewLine > 0) {
				li_newLineRow = dw_list.RowCount;
				for (int i1 = 0; i1 < ii_readyNewLine; i1++) {
					addNewLine(this, null);
				}
			}

			// Redraw stays off through the final edits and selection changes, until SetRedrawOn
			// below.
			dw_list.SetRedrawOff();
			dw_list.AcceptText();
			monthCalendar1.Visible = false;
			ib_reading = false;
			checkBoxSelectAll.Checked = false;
		
			// Deselects again so the blank lines just added start unselected.
			for (RowNumber = 1; RowNumber < dw_list.RowCount + 1; RowNumber++) {
				dw_list.SelectRow(RowNumber, false);
			}

			resizeDW();
            ib_retrieve = false;
			dw_list.Focus();
			// Without new lines the current row is reselected. Otherwise the cursor moves to the
			// first added line and scrolls to it.
			if (dw_list.CurrentRow > 0) {
				if (li_newLineRow == 0) {
					dw_list.SetRow(dw_list.CurrentRow);
					dw_list.SelectRow(dw_list.CurrentRow, true);
				} else {
					dw_list.SetRow(li_newLineRow + 1);
					dw_list.SelectRow(li_newLineRow + 1, true);
					dw_list.ScrollToRow(li_newLineRow + 1);
				}
			}

			//	스크린 출력 옵션 (보이기 / 안보이기)
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			// Only a non-empty grid gets the column focus and the client list reload.
			if (dw_list.RowCount > 0) {
				dw_list.Focus();
				// ib_retrieve is true only for the duration of the SetColumn call.
				ib_retrieve = true;
				dw_list.SetColumn("notecompany");
				ib_retrieve = false;

				// When blank lines were added, loadClientList runs here and again on the next
				// call, so twice in all.
				if (ii_readyNewLine > 0) {
					loadClientList();
				}

				loadClientList();
			}
		}
	}
}
