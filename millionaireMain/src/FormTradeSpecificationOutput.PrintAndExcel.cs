/*
 * Fills print and Excel DataWindows from the trade-specification records listed in dw_list, and
 * handles row focus, item edits and form load for that list. Both print readers take ts_no from
 * dw_list's current row and count its rows in detailTradeSpecificationTable. When there are detail
 * rows, they supply the line items; otherwise the numbered ac_*1..ac_*11 columns of
 * tradeSpecificationTable do. The header fields come from tradeSpecificationTable in both cases.
 * readDetailForPrintByOne packs the lines into one print row with numbered columns, while
 * readDetailForPrint makes one print row per line and repeats the header on each. The ib_retrieve
 * flag makes both readers and both dw_list focus handlers do nothing while it is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;

namespace millionaireMain
{
	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds a one-row dw_print in which line items occupy suffixed columns
        /// (ac_month1..ac_month9, memo1..memo9 and so on) and header fields occupy unsuffixed ones.
        /// dw_list must have a current row, because every query takes its ts_no from it.
        /// oleDbConnection1 is opened if it is closed and is always closed at the end on the normal
        /// path.
        /// </summary>
        private void readDetailForPrintByOne()
        {
            string ls_file = Application.StartupPath + "\\stamp.jpg";
            // Returns before dw_print.Reset, so while ib_retrieve is set the previous print
            // content is left as it was.
            if (ib_retrieve)
            {
                return;
            }

            int li_row = 0;
            string ls_sql = "";
            // Reset followed by InsertRow(1) leaves exactly one row, and every SetItem call below
            // writes into row 1.
            dw_print.Reset();
            dw_print.InsertRow(1);
            // The connection is opened only when it is closed, so a caller that already opened it
            // does not cause a second Open.
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // The count only chooses the source of line items. The '?' placeholder is positional
            // in OleDb, so the parameter added below binds by order and not by its "@ts_no" name.
            ls_sql = " select ";
            ls_sql += "		count (*) ";
            ls_sql += "	from ";
            ls_sql += "		detailTradeSpecificationTable ";
            ls_sql += "	where ";
            ls_sql += "		ts_no = ? ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
            // ExecuteScalar returns the count as an object; it is turned into text and parsed back
            // to int.
            int li_detailCount = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            oleDbCommand1.Dispose();
            // A positive count uses detailTradeSpecificationTable for line items; zero falls
            // through to the numbered columns in the master record.
            if (li_detailCount > 0)
            {
                // Ordering by dts_no ascending fixes which detail row lands in which slot: the
                // lowest dts_no goes to slot 1.
                ls_sql = " select ";
                ls_sql += "		dts_no, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, ac_memo ";
                ls_sql += " from ";
                ls_sql += "		detailTradeSpecificationTable ";
                ls_sql += "	where ";
                ls_sql += "		ts_no = ? ";
                ls_sql += " order by ";
                ls_sql += "     dts_no asc ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader1.Read())
                {
                    // li_row starts at 0 and is raised before use, so the first detail row fills
                    // slot 1.
                    li_row++;
                    // Only nine slots are filled. With 12 detail rows, for example, slots 1..9 get
                    // rows 1..9 and the loop stops at the tenth row without reading the remaining
                    // ones.
                    if ( li_row > 9 ) {
                        break;
                    }
                    // Reader ordinal 0 is dts_no, which is used only for ordering. Ordinals 1..9
                    // map to the slot columns, and ordinal 9 (ac_memo) is written to the
                    // "memo"+slot column.
                    dw_print.SetItemString(1, "ac_month"+li_row.ToString(), oleDbDataReader1.GetString(1));
                    dw_print.SetItemString(1, "ac_day"+li_row.ToString(), oleDbDataReader1.GetString(2));
                    dw_print.SetItemString(1, "ac_stock"+li_row.ToString(), oleDbDataReader1.GetString(3));
                    dw_print.SetItemString(1, "ac_size"+li_row.ToString(), oleDbDataReader1.GetString(4));
                    dw_print.SetItemDouble(1, "ac_amount"+li_row.ToString(), oleDbDataReader1.GetDouble(5));
                    dw_print.SetItemDouble(1, "ac_each"+li_row.ToString(), oleDbDataReader1.GetDouble(6));
                    dw_print.SetItemDouble(1, "ac_pay"+li_row.ToString(), oleDbDataReader1.GetDouble(7));
                    dw_print.SetItemDouble(1, "ac_vat"+li_row.ToString(), oleDbDataReader1.GetDouble(8));
                    dw_print.SetItemString(1, "memo"+li_row.ToString(), oleDbDataReader1.GetString(9));
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                // Selects 119 columns: ordinals 0..16 are header fields, then nine groups of 11
                // numbered columns (month 17-27, day 28-38, stock 39-49, size 50-60, amount 61-71,
                // each 72-82, pay 83-93, vat 94-104, memo 105-115), then 116..118. In this branch
                // only the header ordinals are read, because the line items already came from the
                // detail table.
                ls_sql = " select ";
                ls_sql += "		ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
                ls_sql += "		cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, ac_month1, ac_month2, ";
                ls_sql += "		ac_month3, ac_month4, ac_month5, ac_month6, ac_month7, ac_month8, ac_month9, ac_month10, ac_month11, ";
                ls_sql += "		ac_day1, ac_day2, ac_day3, ac_day4, ac_day5, ac_day6, ac_day7, ac_day8, ac_day9, ac_day10, ac_day11,";
                ls_sql += "		ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_stock5, ac_stock6, ac_stock7, ac_stock8, ac_stock9, ac_stock10, ac_stock11,";
                ls_sql += "		ac_size1, ac_size2, ac_size3, ac_size4, ac_size5, ac_size6, ac_size7, ac_size8, ac_size9, ac_size10, ac_size11, ";
                ls_sql += "		ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_amount5, ac_amount6, ac_amount7, ac_amount8, ac_amount9, ac_amount10, ac_amount11, ";
                ls_sql += "		ac_each1, ac_each2, ac_each3, ac_each4, ac_each5, ac_each6, ac_each7, ac_each8, ac_each9, ac_each10, ac_each11, ";
                ls_sql += "		ac_pay1, ac_pay2, ac_pay3, ac_pay4, ac_pay5, ac_pay6, ac_pay7, ac_pay8, ac_pay9, ac_pay10, ac_pay11, ";
                ls_sql += "		ac_vat1, ac_vat2, ac_vat3, ac_vat4, ac_vat5, ac_vat6, ac_vat7, ac_vat8, ac_vat9, ac_vat10, ac_vat11, ";
                ls_sql += "		memo1, memo2, memo3, memo4, memo5, memo6, memo7, memo8, memo9, memo10, memo11, ";
                ls_sql += "		totalnotreceive, receiver, t_memo  ";
                ls_sql += " from ";
                ls_sql += "		tradeSpecificationTable ";
                ls_sql += "	where ";
                ls_sql += "		ts_no = ? ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
                oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                // Every matching record writes to row 1, so if more than one record had this
                // ts_no, the last one read would win. If none match, the header columns keep the
                // empty values left by InsertRow.
                while (oleDbDataReader1.Read())
                {
                    dw_print.SetItemString(1, "ac_year", oleDbDataReader1.GetString(0));
                    dw_print.SetItemString(1, "ac_month", oleDbDataReader1.GetString(1));
                    dw_print.SetItemString(1, "ac_day", oleDbDataReader1.GetString(2));
                    dw_print.SetItemString(1, "cm_register", oleDbDataReader1.GetString(3));
                    dw_print.SetItemString(1, "cm_name", oleDbDataReader1.GetString(4));
                    dw_print.SetItemString(1, "cm_owner", oleDbDataReader1.GetString(5));
                    dw_print.SetItemString(1, "cm_address", oleDbDataReader1.GetString(6));
                    dw_print.SetItemString(1, "cm_uptae", oleDbDataReader1.GetString(7));
                    dw_print.SetItemString(1, "cm_jongmok", oleDbDataReader1.GetString(8));
                    dw_print.SetItemString(1, "cp_register", oleDbDataReader1.GetString(9));
                    dw_print.SetItemString(1, "cp_name", oleDbDataReader1.GetString(10));
                    dw_print.SetItemString(1, "cp_owner", oleDbDataReader1.GetString(11));
                    dw_print.SetItemString(1, "cp_address", oleDbDataReader1.GetString(12));
                    dw_print.SetItemString(1, "cp_uptae", oleDbDataReader1.GetString(13));
                    dw_print.SetItemString(1, "cp_jongmok", oleDbDataReader1.GetString(14)); 
                    dw_print.SetItemString(1, "totalmoneykorea", oleDbDataReader1.GetString(15));
                    // totalmoney is read as Int32 and widened to double for SetItemDouble;
                    // totalnotreceive below is handled the same way.
                    dw_print.SetItemDouble(1, "totalmoney", oleDbDataReader1.GetInt32(16));
                    dw_print.SetItemDouble(1, "totalnotreceive", oleDbDataReader1.GetInt32(116));
                    dw_print.SetItemString(1, "receiver", oleDbDataReader1.GetString(117));
                    dw_print.SetItemString(1, "t_memo", oleDbDataReader1.GetString(118));
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();
            }
            else
            {
                // Fallback used when the record has no detail rows. It runs the same 119-column
                // query and copies the line items out of the numbered master columns.
                ls_sql = " select ";
                ls_sql += "		ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
                ls_sql += "		cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, ac_month1, ac_month2, ";
                ls_sql += "		ac_month3, ac_month4, ac_month5, ac_month6, ac_month7, ac_month8, ac_month9, ac_month10, ac_month11, ";
                ls_sql += "		ac_day1, ac_day2, ac_day3, ac_day4, ac_day5, ac_day6, ac_day7, ac_day8, ac_day9, ac_day10, ac_day11,";
                ls_sql += "		ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_stock5, ac_stock6, ac_stock7, ac_stock8, ac_stock9, ac_stock10, ac_stock11,";
                ls_sql += "		ac_size1, ac_size2, ac_size3, ac_size4, ac_size5, ac_size6, ac_size7, ac_size8, ac_size9, ac_size10, ac_size11, ";
                ls_sql += "		ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_amount5, ac_amount6, ac_amount7, ac_amount8, ac_amount9, ac_amount10, ac_amount11, ";
                ls_sql += "		ac_each1, ac_each2, ac_each3, ac_each4, ac_each5, ac_each6, ac_each7, ac_each8, ac_each9, ac_each10, ac_each11, ";
                ls_sql += "		ac_pay1, ac_pay2, ac_pay3, ac_pay4, ac_pay5, ac_pay6, ac_pay7, ac_pay8, ac_pay9, ac_pay10, ac_pay11, ";
                ls_sql += "		ac_vat1, ac_vat2, ac_vat3, ac_vat4, ac_vat5, ac_vat6, ac_vat7, ac_vat8, ac_vat9, ac_vat10, ac_vat11, ";
                ls_sql += "		memo1, memo2, memo3, memo4, memo5, memo6, memo7, memo8, memo9, memo10, memo11, ";
                ls_sql += "		totalnotreceive, receiver, t_memo  ";
                ls_sql += " from ";
                ls_sql += "		tradeSpecificationTable ";
                ls_sql += "	where ";
                ls_sql += "		ts_no = ? ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader1.Read())
                {
                    dw_print.SetItemString(1, "ac_year", oleDbDataReader1.GetString(0));
                    dw_print.SetItemString(1, "ac_month", oleDbDataReader1.GetString(1));
                    dw_print.SetItemString(1, "ac_day", oleDbDataReader1.GetString(2));
                    dw_print.SetItemString(1, "cm_register", oleDbDataReader1.GetString(3));
                    dw_print.SetItemString(1, "cm_name", oleDbDataReader1.GetString(4));
                    dw_print.SetItemString(1, "cm_owner", oleDbDataReader1.GetString(5));
                    dw_print.SetItemString(1, "cm_address", oleDbDataReader1.GetString(6));
                    dw_print.SetItemString(1, "cm_uptae", oleDbDataReader1.GetString(7));
                    dw_print.SetItemString(1, "cm_jongmok", oleDbDataReader1.GetString(8));
                    dw_print.SetItemString(1, "cp_register", oleDbDataReader1.GetString(9));
                    dw_print.SetItemString(1, "cp_name", oleDbDataReader1.GetString(10));
                    dw_print.SetItemString(1, "cp_owner", oleDbDataReader1.GetString(11));
                    dw_print.SetItemString(1, "cp_address", oleDbDataReader1.GetString(12));
                    dw_print.SetItemString(1, "cp_uptae", oleDbDataReader1.GetString(13));
                    dw_print.SetItemString(1, "cp_jongmok", oleDbDataReader1.GetString(14)); 
                    dw_print.SetItemString(1, "totalmoneykorea", oleDbDataReader1.GetString(15));
                    dw_print.SetItemDouble(1, "totalmoney", oleDbDataReader1.GetInt32(16));
                    dw_print.SetItemDouble(1, "totalnotreceive", oleDbDataReader1.GetInt32(116));
                    dw_print.SetItemString(1, "receiver", oleDbDataReader1.GetString(117));
                    dw_print.SetItemString(1, "t_memo", oleDbDataReader1.GetString(118));

                    // Slot n reads ordinal base+n-1, where each base is 11 past the previous one
                    // because each group has 11 columns. For example, n=3 puts ordinal 39+2=41
                    // (ac_stock3) into ac_stock3. Only slots 1..9 are copied, so ac_*10 and ac_*11
                    // are selected but not used.
                    for (li_row = 1; li_row < 10; li_row++)
                    {
                        dw_print.SetItemString(1, "ac_month" + li_row.ToString(), oleDbDataReader1.GetString(17+li_row-1));
                        dw_print.SetItemString(1, "ac_day" + li_row.ToString(), oleDbDataReader1.GetString(28+li_row-1));
                        dw_print.SetItemString(1, "ac_stock" + li_row.ToString(), oleDbDataReader1.GetString(39+li_row-1));
                        dw_print.SetItemString(1, "ac_size" + li_row.ToString(), oleDbDataReader1.GetString(50+li_row-1));
                        // Amount is read with GetDouble, while each, pay and vat are read with
                        // GetInt32 and widened to double when stored.
                        dw_print.SetItemDouble(1, "ac_amount" + li_row.ToString(), oleDbDataReader1.GetDouble(61+li_row-1));
                        dw_print.SetItemDouble(1, "ac_each" + li_row.ToString(), oleDbDataReader1.GetInt32(72+li_row-1));
                        dw_print.SetItemDouble(1, "ac_pay" + li_row.ToString(), oleDbDataReader1.GetInt32(83+li_row-1));
                        dw_print.SetItemDouble(1, "ac_vat" + li_row.ToString(), oleDbDataReader1.GetInt32(94+li_row-1));
                        dw_print.SetItemString(1, "memo" + li_row.ToString(), oleDbDataReader1.GetString(105 + li_row - 1));
                    }
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();
            }
            
            oleDbConnection1.Close();
            // Commits any pending edit in dw_print to its buffer before the caller prints.
            dw_print.AcceptText();

        }
        /// <summary>
        /// Builds a multi-row dw_print with one row per line item, all using the "1"-suffixed
        /// columns, and the header fields repeated on every row. With detail rows there is no cap:
        /// 15 detail rows give 15 print rows. Without them, exactly 11 rows are made from master
        /// slots 1..11, whether or not those slots hold data.
        /// </summary>
        private void readDetailForPrint()
        {
            string ls_file = Application.StartupPath+"\\stamp.jpg";
            // Same early return as readDetailForPrintByOne, so dw_print keeps its old rows while
            // ib_retrieve is set.
            if (ib_retrieve)
            {
                return;
            }
            string ls_sql = "";
            // Unlike the one-row variant, no starting row is inserted; rows are created only as
            // line items are read.
            dw_print.Reset();
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            ls_sql = " select ";
            ls_sql += "		count (*) ";
            ls_sql += "	from ";
            ls_sql += "		detailTradeSpecificationTable ";
            ls_sql += "	where ";
            ls_sql += "		ts_no = ? ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
            int li_detailCount = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            oleDbCommand1.Dispose();
            if (li_detailCount > 0)
            {
                ls_sql = " select ";
                ls_sql += "		dts_no, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, ac_memo ";
                ls_sql += " from ";
                ls_sql += "		detailTradeSpecificationTable ";
                ls_sql += "	where ";
                ls_sql += "		ts_no = ? ";
                ls_sql += " order by ";
                ls_sql += "     dts_no asc ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                int li_row;
                while (oleDbDataReader1.Read())
                {
                    // InsertRow(0) appends a row at the end of the DataWindow and returns its
                    // number, so detail rows stay in dts_no order.
                    li_row = dw_print.InsertRow(0);
                    // Every print row uses the same "1"-suffixed columns, so one row layout
                    // repeats once per line item.
                    dw_print.SetItemString(li_row, "ac_month1", oleDbDataReader1.GetString(1));
                    dw_print.SetItemString(li_row, "ac_day1", oleDbDataReader1.GetString(2));
                    dw_print.SetItemString(li_row, "ac_stock1", oleDbDataReader1.GetString(3));
                    dw_print.SetItemString(li_row, "ac_size1", oleDbDataReader1.GetString(4));
                    dw_print.SetItemDouble(li_row, "ac_amount1", oleDbDataReader1.GetDouble(5));
                    dw_print.SetItemDouble(li_row, "ac_each1", oleDbDataReader1.GetDouble(6));
                    dw_print.SetItemDouble(li_row, "ac_pay1", oleDbDataReader1.GetDouble(7));
                    dw_print.SetItemDouble(li_row, "ac_vat1", oleDbDataReader1.GetDouble(8));
                    dw_print.SetItemString(li_row, "memo1", oleDbDataReader1.GetString(9));
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                ls_sql = " select ";
                ls_sql += "		ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
                ls_sql += "		cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, ac_month1, ac_month2, ";
                ls_sql += "		ac_month3, ac_month4, ac_month5, ac_month6, ac_month7, ac_month8, ac_month9, ac_month10, ac_month11, ";
                ls_sql += "		ac_day1, ac_day2, ac_day3, ac_day4, ac_day5, ac_day6, ac_day7, ac_day8, ac_day9, ac_day10, ac_day11,";
                ls_sql += "		ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_stock5, ac_stock6, ac_stock7, ac_stock8, ac_stock9, ac_stock10, ac_stock11,";
                ls_sql += "		ac_size1, ac_size2, ac_size3, ac_size4, ac_size5, ac_size6, ac_size7, ac_size8, ac_size9, ac_size10, ac_size11, ";
                ls_sql += "		ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_amount5, ac_amount6, ac_amount7, ac_amount8, ac_amount9, ac_amount10, ac_amount11, ";
                ls_sql += "		ac_each1, ac_each2, ac_each3, ac_each4, ac_each5, ac_each6, ac_each7, ac_each8, ac_each9, ac_each10, ac_each11, ";
                ls_sql += "		ac_pay1, ac_pay2, ac_pay3, ac_pay4, ac_pay5, ac_pay6, ac_pay7, ac_pay8, ac_pay9, ac_pay10, ac_pay11, ";
                ls_sql += "		ac_vat1, ac_vat2, ac_vat3, ac_vat4, ac_vat5, ac_vat6, ac_vat7, ac_vat8, ac_vat9, ac_vat10, ac_vat11, ";
                ls_sql += "		memo1, memo2, memo3, memo4, memo5, memo6, memo7, memo8, memo9, memo10, memo11, ";
                ls_sql += "		totalnotreceive, receiver, t_memo  ";
                ls_sql += " from ";
                ls_sql += "		tradeSpecificationTable ";
                ls_sql += "	where ";
                ls_sql += "		ts_no = ? ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
                oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                // The header values are copied onto every row that the detail loop created. The
                // bound RowCount + 1 is there because DataWindow rows are numbered from 1.
                while (oleDbDataReader1.Read())
                {
                    // With 4 print rows, for example, li_count runs 1..4 and each row receives the
                    // same header, totalnotreceive, receiver and t_memo.
                    for (int li_count = 1; li_count < dw_print.RowCount + 1; li_count++)
                    {
                        dw_print.SetItemString(li_count, "ac_year", oleDbDataReader1.GetString(0));
                        dw_print.SetItemString(li_count, "ac_month", oleDbDataReader1.GetString(1));
                        dw_print.SetItemString(li_count, "ac_day", oleDbDataReader1.GetString(2));
                        dw_print.SetItemString(li_count, "cm_register", oleDbDataReader1.GetString(3));
                        dw_print.SetItemString(li_count, "cm_name", oleDbDataReader1.GetString(4));
                        dw_print.SetItemString(li_count, "cm_owner", oleDbDataReader1.GetString(5));
                        dw_print.SetItemString(li_count, "cm_address", oleDbDataReader1.GetString(6));
                        dw_print.SetItemString(li_count, "cm_uptae", oleDbDataReader1.GetString(7));
                        dw_print.SetItemString(li_count, "cm_jongmok", oleDbDataReader1.GetString(8));
                        dw_print.SetItemString(li_count, "cp_register", oleDbDataReader1.GetString(9));
                        dw_print.SetItemString(li_count, "cp_name", oleDbDataReader1.GetString(10));
                        dw_print.SetItemString(li_count, "cp_owner", oleDbDataReader1.GetString(11));
                        dw_print.SetItemString(li_count, "cp_address", oleDbDataReader1.GetString(12));
                        dw_print.SetItemString(li_count, "cp_uptae", oleDbDataReader1.GetString(13));
                        dw_print.SetItemString(li_count, "cp_jongmok", oleDbDataReader1.GetString(14)); 
                        dw_print.SetItemString(li_count, "totalmoneykorea", oleDbDataReader1.GetString(15));
                        dw_print.SetItemDouble(li_count, "totalmoney", oleDbDataReader1.GetInt32(16));

                        dw_print.SetItemDouble(li_count, "totalnotreceive", oleDbDataReader1.GetInt32(116));
                        dw_print.SetItemString(li_count, "receiver", oleDbDataReader1.GetString(117));
                        dw_print.SetItemString(li_count, "t_memo", oleDbDataReader1.GetString(118));
                    }
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();
            }
            else
            {
                // Fallback used when there are no detail rows. Each of master slots 1..11 becomes
                // its own print row, with the header copied onto each.
                ls_sql = " select ";
                ls_sql += "		ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
                ls_sql += "		cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, ac_month1, ac_month2, ";
                ls_sql += "		ac_month3, ac_month4, ac_month5, ac_month6, ac_month7, ac_month8, ac_month9, ac_month10, ac_month11, ";
                ls_sql += "		ac_day1, ac_day2, ac_day3, ac_day4, ac_day5, ac_day6, ac_day7, ac_day8, ac_day9, ac_day10, ac_day11,";
                ls_sql += "		ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_stock5, ac_stock6, ac_stock7, ac_stock8, ac_stock9, ac_stock10, ac_stock11,";
                ls_sql += "		ac_size1, ac_size2, ac_size3, ac_size4, ac_size5, ac_size6, ac_size7, ac_size8, ac_size9, ac_size10, ac_size11, ";
                ls_sql += "		ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_amount5, ac_amount6, ac_amount7, ac_amount8, ac_amount9, ac_amount10, ac_amount11, ";
                ls_sql += "		ac_each1, ac_each2, ac_each3, ac_each4, ac_each5, ac_each6, ac_each7, ac_each8, ac_each9, ac_each10, ac_each11, ";
                ls_sql += "		ac_pay1, ac_pay2, ac_pay3, ac_pay4, ac_pay5, ac_pay6, ac_pay7, ac_pay8, ac_pay9, ac_pay10, ac_pay11, ";
                ls_sql += "		ac_vat1, ac_vat2, ac_vat3, ac_vat4, ac_vat5, ac_vat6, ac_vat7, ac_vat8, ac_vat9, ac_vat10, ac_vat11, ";
                ls_sql += "		memo1, memo2, memo3, memo4, memo5, memo6, memo7, memo8, memo9, memo10, memo11, ";
                ls_sql += "		totalnotreceive, receiver, t_memo  ";
                ls_sql += " from ";
                ls_sql += "		tradeSpecificationTable ";
                ls_sql += "	where ";
                ls_sql += "		ts_no = ? ";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader1.Read())
                {
                    // li_count runs 1..11 and creates print rows 1..11 in order, so all eleven
                    // numbered slots are used here, unlike the nine in readDetailForPrintByOne.
                    for (int li_count = 1; li_count < 12; li_count++)
                    {
                        dw_print.InsertRow(li_count);
                        dw_print.SetItemString(li_count, "ac_year", oleDbDataReader1.GetString(0));
                        dw_print.SetItemString(li_count, "ac_month", oleDbDataReader1.GetString(1));
                        dw_print.SetItemString(li_count, "ac_day", oleDbDataReader1.GetString(2));
                        dw_print.SetItemString(li_count, "cm_register", oleDbDataReader1.GetString(3));
                        dw_print.SetItemString(li_count, "cm_name", oleDbDataReader1.GetString(4));
                        dw_print.SetItemString(li_count, "cm_owner", oleDbDataReader1.GetString(5));
                        dw_print.SetItemString(li_count, "cm_address", oleDbDataReader1.GetString(6));
                        dw_print.SetItemString(li_count, "cm_uptae", oleDbDataReader1.GetString(7));
                        dw_print.SetItemString(li_count, "cm_jongmok", oleDbDataReader1.GetString(8));
                        dw_print.SetItemString(li_count, "cp_register", oleDbDataReader1.GetString(9));
                        dw_print.SetItemString(li_count, "cp_name", oleDbDataReader1.GetString(10));
                        dw_print.SetItemString(li_count, "cp_owner", oleDbDataReader1.GetString(11));
                        dw_print.SetItemString(li_count, "cp_address", oleDbDataReader1.GetString(12));
                        dw_print.SetItemString(li_count, "cp_uptae", oleDbDataReader1.GetString(13));
                        dw_print.SetItemString(li_count, "cp_jongmok", oleDbDataReader1.GetString(14)); 
                        dw_print.SetItemString(li_count, "totalmoneykorea", oleDbDataReader1.GetString(15));
                        dw_print.SetItemDouble(li_count, "totalmoney", oleDbDataReader1.GetInt32(16));
                        // Slot li_count is read from ordinal base+li_count-1 into the "1"-suffixed
                        // column. For example, li_count=11 reads ordinal 17+10=27, which is
                        // ac_month11, into row 11's ac_month1.
                        dw_print.SetItemString(li_count, "ac_month1", oleDbDataReader1.GetString(17+li_count-1));
                        dw_print.SetItemString(li_count, "ac_day1", oleDbDataReader1.GetString(28+li_count-1));
                        dw_print.SetItemString(li_count, "ac_stock1", oleDbDataReader1.GetString(39+li_count-1));
                        dw_print.SetItemString(li_count, "ac_size1", oleDbDataReader1.GetString(50+li_count-1));
                        dw_print.SetItemDouble(li_count, "ac_amount1", oleDbDataReader1.GetDouble(61+li_count-1));
                        dw_print.SetItemDouble(li_count, "ac_each1", oleDbDataReader1.GetInt32(72+li_count-1));
                        dw_print.SetItemDouble(li_count, "ac_pay1", oleDbDataReader1.GetInt32(83+li_count-1));
                        dw_print.SetItemDouble(li_count, "ac_vat1", oleDbDataReader1.GetInt32(94+li_count-1));
                        dw_print.SetItemString(li_count, "memo1", oleDbDataReader1.GetString(105 + li_count - 1));

                        dw_print.SetItemDouble(li_count, "totalnotreceive", oleDbDataReader1.GetInt32(116));
                        dw_print.SetItemString(li_count, "receiver", oleDbDataReader1.GetString(117));
                        dw_print.SetItemString(li_count, "t_memo", oleDbDataReader1.GetString(118));
                    }
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();
            }
            // Closes the connection opened at the start. Together with AcceptText, this leaves
            // dw_print ready for printing.
            oleDbConnection1.Close();
            dw_print.AcceptText();
        }

        /// <summary>
        /// Moves the selection highlight with row focus: the old row is deselected only if it is
        /// between 1 and RowCount, and the new row is selected if it is positive. For example,
        /// going from row 3 to row 5 in a 10-row list clears row 3 and highlights row 5; when the
        /// old row number is 0, only the new row is highlighted. Nothing happens while ib_retrieve
        /// is set.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_retrieve) {
                return;
            }
            if (e.CurrentRowNumber < dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
            {
                dw_list.SelectRow(e.CurrentRowNumber, false);
            }
            if (e.NewRowNumber > 0 && dw_list.RowCount > 0)
            {
                dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        /// <summary>
        /// Reloads the detail view through readDetail whenever focus settles on a new list row,
        /// except during a retrieve, when row focus changes as rows are loaded.
        /// </summary>
        private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
            if (ib_retrieve == false) {
                readDetail();
            }
        }

        /// <summary>
        /// An edit to a row whose row_status is "N" marks it "U"; any other status is left
        /// unchanged. The row is taken from dw_list.CurrentRow, not from the event arguments.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
            {
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
        }

        private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_detailRetrieve) {
                return;
            }
        }

        /// <summary>
        /// Order matters here: setup is loaded before the list is read with readData(0).
        /// addTradeSpecification is called only when that read returns no rows. The combo box is
        /// set to its first entry last, after the list exists.
        /// </summary>
        private void FormBankManager_Load(object sender, System.EventArgs e)
        {
            loadSetup();
            readData(0);
            if (dw_list.RowCount == 0)
            {
                addTradeSpecification();
            }
            comboBoxFromData.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads setupTable over oleDbConnection2 and sets one of three VAT radio buttons from the
        /// first column, taxAccountVAT. ib_load is true while the buttons are being set and false
        /// afterwards.
        /// </summary>
        private void loadSetup()
        {
            ib_load = true;
            string ls_sql = "";

            if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection2.Open();
            }

            ls_sql = " select ";
            ls_sql += "		taxAccountVAT, autoBookNo, autoAcCode, autoAcSize ";
            ls_sql += " from ";
            ls_sql += "		setupTable ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
            OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
            // The values 0, 1 and 2 check radioButtonVAT1, radioButtonVAT2 and radioButtonVAT3
            // respectively. Any other value leaves the buttons unchanged, and if setupTable has
            // several rows, the last row read decides. The other three selected columns are not
            // read.
            while (oleDbDataReader1.Read())
            {
                if (oleDbDataReader1.GetInt32(0) == 0)
                {
                    radioButtonVAT1.Checked = true;
                }
                else if (oleDbDataReader1.GetInt32(0) == 1)
                {
                    radioButtonVAT2.Checked = true;
                }
                else if (oleDbDataReader1.GetInt32(0) == 2)
                {
                    radioButtonVAT3.Checked = true;
                }
            }
            oleDbDataReader1.Close();
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();
            ib_load = false;
        }

        private void buttonDetailSave_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Exports the date, partner name and total of every dw_list row to an Excel file through
        /// dw_excel. Cancelling the save dialog returns before dw_excel is touched.
        /// </summary>
        private void labelExcelDetail_Click(object sender, System.EventArgs e)
        {
            string ls_fileName="";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ls_fileName = saveFileDialog1.FileName;

            dw_excel.Reset();
            // dw_list rows 1..RowCount are copied in order, and totalmoney is converted to text so
            // that every dw_excel column is set with SetItemString.
            for (int li_count = 1; li_count < dw_list.RowCount + 1; li_count++)
            {
                dw_excel.InsertRow(li_count);
                dw_excel.SetItemString(li_count, "ts_date", dw_list.GetItemString(li_count, "ts_date"));
                dw_excel.SetItemString(li_count, "cp_name", dw_list.GetItemString(li_count, "cp_name"));
                dw_excel.SetItemString(li_count, "totalmoney", dw_list.GetItemDouble(li_count, "totalmoney").ToString());
            }
            // The header row is inserted at position 1 after the data is copied, which pushes the
            // data down by one. For example, 3 list rows become dw_excel rows 2..4, with the
            // labels in row 1.
            dw_excel.InsertRow(1);
            dw_excel.SetItemString(1, "ts_date", "발행일자");
            dw_excel.SetItemString(1, "cp_name", "거래처");
            dw_excel.SetItemString(1, "totalmoney", "금액");
            // Any exception from SaveAs is caught and answered with the same warning, which asks
            // the user to close the file if it is open and save again. The export is not retried,
            // and dw_excel keeps its rows.
            try
            {
                dw_excel.SaveAs(ls_fileName, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.Default);
            }
            catch (Exception)
            {
                MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n"
                      + "해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void labelExcel_Click(object sender, System.EventArgs e)
        {

        }

    }
}
