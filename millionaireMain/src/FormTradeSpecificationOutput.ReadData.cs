/*
 * Fills a list of trade statements from an OLE DB database and shows the selected statement's
 * header, line items and memo in three DataWindow controls. readData queries
 * tradeSpecificationTable using a search filter and the picker date range. It fills dw_list, sets
 * each row's td_date from its first detail row, sorts, selects a row and then calls readDetail.
 * readDetail loads the current list row into dw_detail1, dw_detail2 and dw_detail3, reading lines
 * from detailTradeSpecificationTable or, when that table has no rows for the statement, from the
 * eleven numbered column sets on the header row. The shared ib_retrieve flag makes readDetail
 * return at once, and readData relies on it to hold off detail loading until the list is complete.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text;
using Sybase.DataWindow;

using Microsoft.Win32;

namespace millionaireMain
{
	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{
		/// <summary>
		/// ai_row is the list row to select after loading; 0, or a number above the row count,
		/// falls back to another row as traced near the end.
		/// </summary>
		private void readData( int ai_row )
		{
			string ls_data = "";
			int	 li_repair = 0;
			string ls_start, ls_end;
			long ll_search = 0;
			OleDbDataReader oleDbDataReader1;
			int	li_cnt, li_row = 0;

			// Builds a yyyymmdd string with month and day padded to two digits, e.g. 5 March 2021
			// gives "2021" + "03" + "05" = "20210305"; ls_end is built the same way from the other
			// picker.
			ls_start = dateTimePickerFrom.Value.Year.ToString();
			if(dateTimePickerFrom.Value.Month < 10)
				ls_start += "0" + dateTimePickerFrom.Value.Month.ToString();
			else
				ls_start += dateTimePickerFrom.Value.Month.ToString();

			if(dateTimePickerFrom.Value.Day < 10)
				ls_start += "0" + dateTimePickerFrom.Value.Day.ToString();
			else
				ls_start += dateTimePickerFrom.Value.Day.ToString();

			ls_end = dateTimePickerTo.Value.Year.ToString();
			if(dateTimePickerTo.Value.Month < 10)
				ls_end += "0" + dateTimePickerTo.Value.Month.ToString();
			else
				ls_end += dateTimePickerTo.Value.Month.ToString();

			if(dateTimePickerTo.Value.Day < 10)
				ls_end += "0" + dateTimePickerTo.Value.Day.ToString();
			else
				ls_end += dateTimePickerTo.Value.Day.ToString();

			// While this is true readDetail returns immediately, so nothing loads details for a
			// half-filled list.
			ib_retrieve = true;

			// Redraw stays off until the list is filled and sorted; Reset drops the previous
			// result.
			dw_list.SetRedrawOff();
			dw_list.Reset();
			
			// The quote removal is written back to the text box itself, so the user sees the
			// stripped text afterwards.
			textBoxSearch.Text = textBoxSearch.Text.Replace("'", "");

			// The connection is opened only when closed and is closed again after both query
			// passes.
			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			ll_search = 0;
			ls_data = " select ";
			ls_data += "		ts_no, cp_name, ac_year, ac_month, ac_day, totalmoney, ac_month1, ac_day1";
			ls_data += " from ";
			ls_data += "		tradeSpecificationTable ";
			ls_data += "	where ";
			// Index 0 matches the search text anywhere in the concatenated date, so "0305" finds 5
			// March of any year; index 1 matches anywhere in the company name; index 2 matches the
			// total exactly.
			if(comboBoxSearch.SelectedIndex == 0)
				ls_data += "		ac_year + ac_month + ac_day like '%" + textBoxSearch.Text + "%'";
			else if(comboBoxSearch.SelectedIndex == 1)
				ls_data += "		cp_name like '%" + textBoxSearch.Text + "%'";
			else if(comboBoxSearch.SelectedIndex == 2)
			{
				try
				{
					// Text that is not a whole number makes the query search for totalmoney = 0.
					ll_search = Convert.ToInt64(textBoxSearch.Text.Trim());
				}
				catch(Exception e1)
				{
					ll_search = 0;
				}

				ls_data += "		totalmoney = " + ll_search.ToString();
			}
			// BETWEEN includes both ends, so statements dated on either picker's day are listed.
			ls_data += "		and ac_year + ac_month + ac_day between '" + ls_start + "' and '" + ls_end + "' ";
			ls_data += "	order by  ac_year + ac_month + ac_day desc ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while(oleDbDataReader1.Read()) 
			{
				// InsertRow(0) appends, so rows keep the query's date-descending order until
				// sortList runs; li_row keeps the number of the last inserted row, which is used
				// again when choosing the row to select.
				li_row = dw_list.InsertRow(0);

				dw_list.SetItemDouble(li_row, "ts_no", 		oleDbDataReader1.GetInt32(0));
				dw_list.SetItemString(li_row, "cp_name", 	oleDbDataReader1.GetString(1));
				// ts_date is the raw concatenation of the three stored parts, with no padding
				// added.
				dw_list.SetItemString(li_row, "ts_date", 	oleDbDataReader1.GetString(2) + oleDbDataReader1.GetString(3) + oleDbDataReader1.GetString(4));
				dw_list.SetItemDouble(li_row, "totalmoney", oleDbDataReader1.GetInt32(5));
				// td_date is set only when both the first line's month and day are present; each
				// part is padded to two characters, e.g. "3" and "7" give "0307" and "12" and "5"
				// give "1205".
				if(!(oleDbDataReader1.IsDBNull(6)) && !(oleDbDataReader1.IsDBNull(7)))				
				{
					if(oleDbDataReader1.GetString(6).Length == 1 && oleDbDataReader1.GetString(7).Length == 1)
						dw_list.SetItemString(li_row, "td_date", "0" + oleDbDataReader1.GetString(6) + "0" + oleDbDataReader1.GetString(7));
					else if(oleDbDataReader1.GetString(6).Length == 1)
						dw_list.SetItemString(li_row, "td_date", "0" + oleDbDataReader1.GetString(6) + oleDbDataReader1.GetString(7));
					else if(oleDbDataReader1.GetString(7).Length == 1)
						dw_list.SetItemString(li_row, "td_date", oleDbDataReader1.GetString(6) + "0" + oleDbDataReader1.GetString(7));
					else
						dw_list.SetItemString(li_row, "td_date", oleDbDataReader1.GetString(6) + oleDbDataReader1.GetString(7));
				}
				
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
		
			// Second pass over every list row (DataWindow rows start at 1), running one count
			// query per row after the reader above is closed.
			for(li_cnt = 1; li_cnt < dw_list.RowCount + 1 ; li_cnt++)
			{
				ls_data = " select ";
				ls_data += "		count (*) ";
				ls_data += "	from ";
				ls_data += "		detailTradeSpecificationTable ";
				ls_data += "	where ";
				// ts_no is stored as a double in the list and read back the same way for the query
				// text.
				ls_data += "		ts_no = " + dw_list.GetItemDouble(li_cnt, "ts_no").ToString();
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
				li_repair = 0;
				// A failed count is treated as 0, so the row keeps the td_date taken from the
				// header columns.
				try
				{
					li_repair = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch(Exception e1)
				{
					li_repair = 0;
				}
				oleDbCommand1.Dispose();

				// When detail rows exist, the first one by dts_no replaces td_date, using the same
				// padding rules as above.
				if(li_repair > 0)
				{
					ls_data = " select ";
					ls_data += "		ac_month, ac_day ";
					ls_data += " from ";
					ls_data += "		detailTradeSpecificationTable ";
					ls_data += "	where ";
					ls_data += "		ts_no = " + dw_list.GetItemDouble(li_cnt, "ts_no").ToString();
					ls_data += "	order by ";
					ls_data += "		dts_no asc ";
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
					// Every branch ends in break, so only the first row returned is used.
					while(oleDbDataReader1.Read()) 
					{
						if(oleDbDataReader1.GetString(0).Length == 1 && oleDbDataReader1.GetString(1).Length == 1)
						{
							dw_list.SetItemString(li_cnt, "td_date", "0" + oleDbDataReader1.GetString(0) + "0" + oleDbDataReader1.GetString(1));
							break;
						}
						else if(oleDbDataReader1.GetString(0).Length == 1)
						{
							dw_list.SetItemString(li_cnt, "td_date", "0" + oleDbDataReader1.GetString(0) + oleDbDataReader1.GetString(1));					
							break;
						}
						else if(oleDbDataReader1.GetString(1).Length == 1)
						{
							dw_list.SetItemString(li_cnt, "td_date", oleDbDataReader1.GetString(0) + "0" + oleDbDataReader1.GetString(1));				
							break;
						}
						else
						{
							dw_list.SetItemString(li_cnt, "td_date", oleDbDataReader1.GetString(0) + oleDbDataReader1.GetString(1));
							break;
						}
					}
					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();

			// Cleared before sorting; sortList itself does nothing while ib_load is true.
			ib_retrieve = false;

			sortList();

			dw_list.SetRedrawOn();
			dw_list.Refresh();

			// A positive ai_row wins; otherwise li_row still holds the last InsertRow result, or 0
			// when nothing was read.
			if( ai_row > 0)
				li_row = ai_row;
			
			if(dw_list.RowCount > 0)
			{				
				// Out-of-range or zero falls back to row 1, e.g. ai_row 9 with 4 rows selects row
				// 1.
				if(li_row > dw_list.RowCount || li_row == 0)
					li_row = 1;
                
				// Set around SetRow and SelectRow so any readDetail call made during the row
				// change returns at once; readDetail is then called once directly with the flag
				// cleared.
				ib_retrieve = true;
				dw_list.SetRow(li_row);

				dw_list.SelectRow(li_row, true);
				ib_retrieve = false;
				readDetail();
			}
			
			// Also clears the flag on the path where the list came back empty.
			ib_retrieve = false;
			groupBoxNotice.Visible = false;
		}
		
		private void sortList()
		{
			// No sorting happens while ib_load is true.
			if(ib_load == true) {	return;	}

			if(dw_list.RowCount > 0)
			{
				// The sort string is is_sort and is_sortType joined by one space; an empty list is
				// left unsorted.
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		private void readDetail()
		{
			string	ls_img = Application.StartupPath + @"\stamp.jpg";
			
			// Returns while readData is filling or selecting rows.
			if(ib_retrieve == true) {	return;	}

			string ls_data = "";
			// All three detail controls are frozen and cleared before loading, so the previous
			// statement never shows through.
			dw_detail1.SetRedrawOff();
			dw_detail2.SetRedrawOff();
			dw_detail3.SetRedrawOff();

			dw_detail1.Reset();
			dw_detail2.Reset();
			dw_detail3.Reset();

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			ls_data = " select ";
			ls_data += "		count (*) ";
			ls_data += "	from ";
			ls_data += "		detailTradeSpecificationTable ";
			ls_data += "	where ";
			// Uses dw_list.CurrentRow, so a list row must already be current, as readData ensures
			// before calling.
			ls_data += "		ts_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no").ToString();
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
			int li_cnt = 0;
			try
			{
				li_cnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception e1)
			{
				li_cnt = 0;
			}
			oleDbCommand1.Dispose();

			OleDbDataReader oleDbDataReader1;
			int	li_row;

			// A count above zero means the lines live in detailTradeSpecificationTable; otherwise
			// they are read from the numbered columns of the header row.
			if(li_cnt > 0)
			{
				// Column positions: 0 to 16 are header fields, 17 to 115 are nine groups of eleven
				// (month, day, stock, size, amount, each, pay, vat, memo), and 116 to 118 are the
				// totals and memo. The else branch uses the same query and index arithmetic, so
				// both must change together.
				ls_data = " select ";
				ls_data += "		ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
				ls_data += "		cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, ac_month1, ac_month2, ";
				ls_data += "		ac_month3, ac_month4, ac_month5, ac_month6, ac_month7, ac_month8, ac_month9, ac_month10, ac_month11, ";
				ls_data += "		ac_day1, ac_day2, ac_day3, ac_day4, ac_day5, ac_day6, ac_day7, ac_day8, ac_day9, ac_day10, ac_day11,";
				ls_data += "		ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_stock5, ac_stock6, ac_stock7, ac_stock8, ac_stock9, ac_stock10, ac_stock11,";
				ls_data += "		ac_size1, ac_size2, ac_size3, ac_size4, ac_size5, ac_size6, ac_size7, ac_size8, ac_size9, ac_size10, ac_size11, ";
				ls_data += "		ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_amount5, ac_amount6, ac_amount7, ac_amount8, ac_amount9, ac_amount10, ac_amount11, ";
				ls_data += "		ac_each1, ac_each2, ac_each3, ac_each4, ac_each5, ac_each6, ac_each7, ac_each8, ac_each9, ac_each10, ac_each11, ";
				ls_data += "		ac_pay1, ac_pay2, ac_pay3, ac_pay4, ac_pay5, ac_pay6, ac_pay7, ac_pay8, ac_pay9, ac_pay10, ac_pay11, ";
				ls_data += "		ac_vat1, ac_vat2, ac_vat3, ac_vat4, ac_vat5, ac_vat6, ac_vat7, ac_vat8, ac_vat9, ac_vat10, ac_vat11, ";
				ls_data += "		memo1, memo2, memo3, memo4, memo5, memo6, memo7, memo8, memo9, memo10, memo11, ";
				ls_data += "		totalnotreceive, receiver, t_memo  ";
				ls_data += " from ";
				ls_data += "		tradeSpecificationTable ";
				ls_data += "	where ";
				ls_data += "		ts_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no").ToString();
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				dw_detail1.Reset();
				// dw_detail1 and dw_detail3 each get exactly one row; every Read overwrites row 1,
				// so if several header rows match, the last one read is shown.
				dw_detail1.InsertRow(1);
				dw_detail3.Reset();
				dw_detail3.InsertRow(1);
		
				while(oleDbDataReader1.Read()) 
				{
					dw_detail1.SetItemString(1, "ac_year",			oleDbDataReader1.GetString(0));
					dw_detail1.SetItemString(1, "ac_month",			oleDbDataReader1.GetString(1));
					dw_detail1.SetItemString(1, "ac_day",			oleDbDataReader1.GetString(2));
					dw_detail1.SetItemString(1, "cm_register",		oleDbDataReader1.GetString(3));
					dw_detail1.SetItemString(1, "cm_name",			oleDbDataReader1.GetString(4));
					dw_detail1.SetItemString(1, "cm_owner",			oleDbDataReader1.GetString(5));
					dw_detail1.SetItemString(1, "cm_address",		oleDbDataReader1.GetString(6));
					dw_detail1.SetItemString(1, "cm_uptae",			oleDbDataReader1.GetString(7));
					dw_detail1.SetItemString(1, "cm_jongmok",		oleDbDataReader1.GetString(8));
					dw_detail1.SetItemString(1, "cp_register",		oleDbDataReader1.GetString(9));
		            dw_detail1.SetItemString(1, "cp_name",			oleDbDataReader1.GetString(10));
		            dw_detail1.SetItemString(1, "cp_owner",			oleDbDataReader1.GetString(11));
		            dw_detail1.SetItemString(1, "cp_address", 		oleDbDataReader1.GetString(12));
					dw_detail1.SetItemString(1, "cp_uptae", 		oleDbDataReader1.GetString(13));
					dw_detail1.SetItemString(1, "cp_jongmok", 		oleDbDataReader1.GetString(14));
					dw_detail1.SetItemString(1, "totalmoneykorea", 	oleDbDataReader1.GetString(15));
					// This branch reads only columns 0 to 16 and 116 to 118; the numbered line
					// columns are ignored because the lines come from the detail table below.
					dw_detail1.SetItemDouble(1, "totalmoney", 		oleDbDataReader1.GetInt32(16));

					dw_detail3.SetItemDouble(1, "totalnotreceive", 	oleDbDataReader1.GetInt32(116));
					dw_detail3.SetItemString(1, "receiver", 		oleDbDataReader1.GetString(117));
					dw_detail3.SetItemString(1, "t_memo", 			oleDbDataReader1.GetString(118));
				}
				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				ls_data = " select ";
				ls_data += "		dts_no, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, ac_memo ";
				ls_data += " from ";
				ls_data += "		detailTradeSpecificationTable ";
				ls_data += "	where ";
				ls_data += "		ts_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no").ToString();
				ls_data += " order by ";
				ls_data += "     dts_no asc ";
				// Lines are read in dts_no order and appended, so dw_detail2 shows them in that
				// order.
				oleDbCommand1 = new OleDbCommand(ls_data, oleDbConnection1);
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				
				while(oleDbDataReader1.Read())
				{
					li_row = dw_detail2.InsertRow(0);
					dw_detail2.SetItemDouble(li_row, "dts_no",		oleDbDataReader1.GetInt32(0));
					dw_detail2.SetItemString(li_row, "ac_month1", 	oleDbDataReader1.GetString(1));
		            dw_detail2.SetItemString(li_row, "ac_day1", 	oleDbDataReader1.GetString(2));
		            dw_detail2.SetItemString(li_row, "ac_stock1", 	oleDbDataReader1.GetString(3));
		            dw_detail2.SetItemString(li_row, "ac_size1", 	oleDbDataReader1.GetString(4));
		            dw_detail2.SetItemDouble(li_row, "ac_amount1", 	oleDbDataReader1.GetDouble(5));
		            dw_detail2.SetItemDouble(li_row, "ac_each1",	oleDbDataReader1.GetDouble(6));
		            dw_detail2.SetItemDouble(li_row, "ac_pay1",		oleDbDataReader1.GetDouble(7));
		            dw_detail2.SetItemDouble(li_row, "ac_vat1",		oleDbDataReader1.GetDouble(8));
		            dw_detail2.SetItemString(li_row, "ac_memo1", 	oleDbDataReader1.GetString(9));
				}
			}
			else
			{
				ls_data = " select ";
				ls_data += "		ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
				ls_data += "		cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, ac_month1, ac_month2, ";
				ls_data += "		ac_month3, ac_month4, ac_month5, ac_month6, ac_month7, ac_month8, ac_month9, ac_month10, ac_month11, ";
				ls_data += "		ac_day1, ac_day2, ac_day3, ac_day4, ac_day5, ac_day6, ac_day7, ac_day8, ac_day9, ac_day10, ac_day11,";
				ls_data += "		ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_stock5, ac_stock6, ac_stock7, ac_stock8, ac_stock9, ac_stock10, ac_stock11,";
				ls_data += "		ac_size1, ac_size2, ac_size3, ac_size4, ac_size5, ac_size6, ac_size7, ac_size8, ac_size9, ac_size10, ac_size11, ";
				ls_data += "		ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_amount5, ac_amount6, ac_amount7, ac_amount8, ac_amount9, ac_amount10, ac_amount11, ";
				ls_data += "		ac_each1, ac_each2, ac_each3, ac_each4, ac_each5, ac_each6, ac_each7, ac_each8, ac_each9, ac_each10, ac_each11, ";
				ls_data += "		ac_pay1, ac_pay2, ac_pay3, ac_pay4, ac_pay5, ac_pay6, ac_pay7, ac_pay8, ac_pay9, ac_pay10, ac_pay11, ";
				ls_data += "		ac_vat1, ac_vat2, ac_vat3, ac_vat4, ac_vat5, ac_vat6, ac_vat7, ac_vat8, ac_vat9, ac_vat10, ac_vat11, ";
				ls_data += "		memo1, memo2, memo3, memo4, memo5, memo6, memo7, memo8, memo9, memo10, memo11, ";
				ls_data += "		totalnotreceive, receiver, t_memo  ";
				ls_data += " from ";
				ls_data += "		tradeSpecificationTable ";
				ls_data += "	where ";
				ls_data += "		ts_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no").ToString();
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				dw_detail1.Reset();
				dw_detail1.InsertRow(1);
				dw_detail2.Reset();

				dw_detail3.Reset();
				dw_detail3.InsertRow(1);

				while(oleDbDataReader1.Read()) 
				{
					// A null or unreadable year becomes a single space instead of stopping the
					// load; the other header fields have no such fallback.
					try
					{
						dw_detail1.SetItemString(1, "ac_year",			oleDbDataReader1.GetString(0));
					}
					catch(Exception e1)
					{
						dw_detail1.SetItemString(1, "ac_year", 	" ");
					}
					dw_detail1.SetItemString(1, "ac_month",			oleDbDataReader1.GetString(1));
					dw_detail1.SetItemString(1, "ac_day",			oleDbDataReader1.GetString(2));
					dw_detail1.SetItemString(1, "cm_register",		oleDbDataReader1.GetString(3));
					dw_detail1.SetItemString(1, "cm_name",			oleDbDataReader1.GetString(4));
					dw_detail1.SetItemString(1, "cm_owner",			oleDbDataReader1.GetString(5));
					dw_detail1.SetItemString(1, "cm_address",		oleDbDataReader1.GetString(6));
					dw_detail1.SetItemString(1, "cm_uptae",			oleDbDataReader1.GetString(7));
					dw_detail1.SetItemString(1, "cm_jongmok",		oleDbDataReader1.GetString(8));
					dw_detail1.SetItemString(1, "cp_register",		oleDbDataReader1.GetString(9));
		            dw_detail1.SetItemString(1, "cp_name",			oleDbDataReader1.GetString(10));
		            dw_detail1.SetItemString(1, "cp_owner",			oleDbDataReader1.GetString(11));
		            dw_detail1.SetItemString(1, "cp_address", 		oleDbDataReader1.GetString(12));
					dw_detail1.SetItemString(1, "cp_uptae", 		oleDbDataReader1.GetString(13));
					dw_detail1.SetItemString(1, "cp_jongmok", 		oleDbDataReader1.GetString(14));
					dw_detail1.SetItemString(1, "totalmoneykorea", 	oleDbDataReader1.GetString(15));
					dw_detail1.SetItemDouble(1, "totalmoney", 		oleDbDataReader1.GetInt32(16));

					// Builds eleven rows, one for each numbered slot, even when a slot is empty.
					for(li_row = 1; li_row < 12; li_row++)
					{
						dw_detail2.InsertRow(li_row);

						try
						{
							// Index = 16 + 11 × group + 1 + (row − 1); for row 3 the month is 16 +
							// 1 + 2 = 19, and the stock is 16 + 22 + 1 + 2 = 41.
							dw_detail2.SetItemString(li_row, "ac_month1", 	oleDbDataReader1.GetString(16 + 1 + (li_row- 1)));
						}
						catch(Exception e1)
						{
							dw_detail2.SetItemString(li_row, "ac_month1", 	" ");
						}

						try
						{
							dw_detail2.SetItemString(li_row, "ac_day1", 	oleDbDataReader1.GetString(16 + 11 + 1 + (li_row- 1)));
						}
						catch(Exception e1)
						{
							dw_detail2.SetItemString(li_row, "ac_day1", 	" ");
						}
					
						// Stock, size and memo turn nulls into a space, and month and day fall
						// back through their catch blocks; amount, each, pay and vat are read
						// without a null check.
						if(oleDbDataReader1.IsDBNull(16 + (11*2) + 1 + (li_row- 1)))
				            dw_detail2.SetItemString(li_row, "ac_stock1", 	" ");
						else
							dw_detail2.SetItemString(li_row, "ac_stock1", 	oleDbDataReader1.GetString(16 + (11*2) + 1 + (li_row- 1)));

						if(oleDbDataReader1.IsDBNull(16 + (11*3) + 1 + (li_row- 1)))
							dw_detail2.SetItemString(li_row, "ac_size1", 	" ");
						else
							dw_detail2.SetItemString(li_row, "ac_size1", 	oleDbDataReader1.GetString(16 + (11*3) + 1 + (li_row- 1)));

						dw_detail2.SetItemDouble(li_row, "ac_amount1", 	oleDbDataReader1.GetDouble(16 + (11*4) + 1 + (li_row- 1)));
			            dw_detail2.SetItemDouble(li_row, "ac_each1", 	oleDbDataReader1.GetInt32(16 + (11*5) + 1 + (li_row- 1)));
			            dw_detail2.SetItemDouble(li_row, "ac_pay1", 	oleDbDataReader1.GetInt32(16 + (11*6) + 1 + (li_row- 1)));
			            dw_detail2.SetItemDouble(li_row, "ac_vat1", 	oleDbDataReader1.GetInt32(16 + (11*7) + 1 + (li_row- 1)));
			            if(oleDbDataReader1.IsDBNull(16 + (11*8) + 1 + (li_row- 1)))
				            dw_detail2.SetItemString(li_row, "ac_memo1", 	" ");
						else
							dw_detail2.SetItemString(li_row, "ac_memo1", 	oleDbDataReader1.GetString(16 + (11*8) + 1 + (li_row- 1)));

						// Every row built from the header columns is marked "I" in row_status.
						dw_detail2.SetItemString(li_row, "row_status",	"I");
					}

					dw_detail3.SetItemDouble(1, "totalnotreceive", 	oleDbDataReader1.GetInt32(116));
					dw_detail3.SetItemString(1, "receiver", 		oleDbDataReader1.GetString(117));
					dw_detail3.SetItemString(1, "t_memo", 			oleDbDataReader1.GetString(118));
				}
				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}
			oleDbConnection1.Close();
			
			// showBankAccount reads dw_detail3 row 1, which both branches insert before this
			// point; calculTotal runs after the lines are in dw_detail2.
			showBankAccount();
			calculTotal();

			dw_detail1.SetRedrawOn();
			dw_detail2.SetRedrawOn();
			dw_detail3.SetRedrawOn();

			dw_detail1.Refresh();
			dw_detail2.Refresh();
			dw_detail3.Refresh();	
		}

		private void showBankAccount()
		{
			string	ls_data = "", ls_data1 = "", ls_data2 = "";

			// The bank account is read through oleDbConnection2, reusing the oleDbCommand1 field,
			// and that connection is closed again right after the read.
			if(oleDbConnection2.State == ConnectionState.Closed)
				oleDbConnection2.Open();

			ls_data1 = " select ";
			ls_data1 += "		cm_bankaccount ";
			ls_data1 += "	from ";
			ls_data1 += "		companyInformation ";
			oleDbCommand1 = new OleDbCommand(ls_data1, oleDbConnection2);
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			// If companyInformation returns several rows, the last one read wins; with no rows or
			// a null value ls_data stays empty and the memo is left as it was.
			while(oleDbDataReader1.Read())
			{
				if(oleDbDataReader1.IsDBNull(0))
					ls_data = "";
				else
					ls_data = oleDbDataReader1.GetString(0).Trim();
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			// A null memo is handled as a single space.
			if(dw_detail3.IsItemNull(1, "t_memo"))
				ls_data2 = " ";
			else
				ls_data2 = dw_detail3.GetItemString(1, "t_memo");
		
			if(ls_data.Length > 0)
			{
				if(checkBoxShowBankAccount.Checked == true)
				{
					// Removes every copy of the account, first with its trailing line break and
					// then any bare copy. This keeps repeat calls from stacking, e.g. account "A"
					// and memo "A\r\nnote" become "note".
					ls_data2 = ls_data2.Replace(ls_data + "\r\n", "");
					ls_data2 = ls_data2.Replace(ls_data, "");

					// When the box is checked the account is put back as the first line, so "note"
					// becomes "A\r\nnote" however many times this runs.
					ls_data2 = ls_data + "\r\n" + ls_data2;
				}
				else
				{
					ls_data2 = ls_data2.Replace(ls_data + "\r\n", "");
					ls_data2 = ls_data2.Replace(ls_data, "");
				}				
			}
			// Always written back, so a null memo becomes " " even when no account is found.
			dw_detail3.SetItemString(1, "t_memo", ls_data2);
		}
	}
}
