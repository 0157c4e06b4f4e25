/*
 * Saves the trade statement being edited on this form when the save button is clicked, writing its
 * header to tradeSpecificationTable and its lines to detailTradeSpecificationTable through
 * oleDbConnection1. The header's row_status in dw_detail1 picks the path: "N" stops with a
 * message, "I" inserts a new statement, and any other value updates the statement selected in
 * dw_list. A new statement can also post one receivables entry to noteData on oleDbConnection2,
 * and that entry's number is then written back onto the statement. Header fields come from
 * dw_detail1 and dw_detail3 and detail lines from dw_detail2, while oleDbCommand1 is rebuilt and
 * disposed for every statement it runs. After a successful save the list is reread and the
 * statement just saved is shown.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel=Microsoft.Office.Interop.Excel;

namespace millionaireMain
{
	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{
		/// <summary>
		/// Validates the header, then takes the insert or the update path. If the header write
		/// itself fails, the error is shown, oleDbConnection1 is closed and the method returns
		/// before any detail row is written and before the list is refreshed.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string  ls_sql = "";
			
			// Stays 0 on the insert path. The update path sets it to the list row being edited.
			// Either way it is handed to readData at the end.
			int li_listRow = 0;
			// Filled only on the insert path, with the new statement's number. A non-empty value
			// at the end makes the list select that statement.
			string ls_ts_no = "";

			// Commits any value still being typed in the three DataWindows, so the GetItem reads
			// below see the latest edits.
			dw_detail1.AcceptText();
			dw_detail2.AcceptText();
			dw_detail3.AcceptText();
			

			// With no header row there is nothing to save, so the user is told to create a
			// statement first.
			if(dw_detail1.RowCount == 0)
			{
				MessageBox.Show("작성된 거래명세서가 없습니다.\r\n\r\n[새로 작성] 버튼을 클릭하여 거래명세서를 작성해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Only row 1 of dw_detail1 is checked. "N" means nothing was changed, so nothing is
			// written.
			if(dw_detail1.GetItemString(1, "row_status") == "N")
			{
				MessageBox.Show("정정된 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			

			// The year must be exactly four characters after trimming, so "21" or "02100" is
			// rejected.
			if(dw_detail1.GetItemString(1, "ac_year").Trim().Length != 4)
			{
				MessageBox.Show("발행 년도를 올바르게 입력해주십시오.\r\n\r\n예)2100", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Catches an inner space that the length check lets through. For example, "2 10" trims
			// to four characters but is rejected here.
			if(dw_detail1.GetItemString(1, "ac_year").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("발행 년도를 올바르게 입력해주십시오.\r\n\r\n예)2100", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The month must be exactly two characters, so "1" is rejected while "01" passes. The
			// next check rejects an inner space, as for the year.
			if(dw_detail1.GetItemString(1, "ac_month").Trim().Length != 2)
			{
				MessageBox.Show("발행 월을 올바르게 입력해주십시오.\r\n\r\n예)01", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(dw_detail1.GetItemString(1, "ac_month").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("발행 월을 올바르게 입력해주십시오.\r\n\r\n예)01", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The day follows the same two-character, no-inner-space rule as the month.
			if(dw_detail1.GetItemString(1, "ac_day").Trim().Length != 2)
			{
				MessageBox.Show("발행 일을 올바르게 입력해주십시오.\r\n\r\n예)01", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(dw_detail1.GetItemString(1, "ac_day").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("발행 일을 올바르게 입력해주십시오.\r\n\r\n예)01", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			

			// The connection is opened only if closed. It is closed again at the end of the
			// method, or just before an early return when a header write fails.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}
						

			// A new statement: insert the header, read back its number, insert every detail line,
			// and optionally post a receivables entry.
			if(dw_detail1.GetItemString(1, "row_status") == "I")
			{
				ls_sql = " insert into tradeSpecificationTable ";
				ls_sql += "		(ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
				ls_sql += "		 cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, totalnotreceive, receiver, t_memo ) ";
				ls_sql += " values ";
				ls_sql += "		(@ac_year, @ac_month, @ac_day, @cm_register, @cm_name, @cm_owner, @cm_address, @cm_uptae, @cm_jongmok, @cp_register, ";
				ls_sql += "		 @cp_name, @cp_owner, @cp_address, @cp_uptae, @cp_jongmok, @totalmoneykorea, @totalmoney, @totalnotreceive, @receiver, @t_memo ) ";
																
				// OleDb binds parameters by the order they are added, not by their names, so each
				// Add below must follow the order of the placeholders in the SQL.
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@ac_year",  dw_detail1.GetItemString(1, "ac_year").Trim());
				oleDbCommand1.Parameters.Add("@ac_month",  dw_detail1.GetItemString(1, "ac_month").Trim());
				oleDbCommand1.Parameters.Add("@ac_day",  dw_detail1.GetItemString(1, "ac_day").Trim());

				// A blank field is stored as a single space, not as an empty string or null. This
				// rule is repeated for every text column below.
				if(dw_detail1.GetItemString(1, "cm_register").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_register", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_register",  dw_detail1.GetItemString(1, "cm_register").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_name").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_name", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_name",  dw_detail1.GetItemString(1, "cm_name").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_owner").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_owner", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_owner",  dw_detail1.GetItemString(1, "cm_owner").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_address").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_address", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_address",  dw_detail1.GetItemString(1, "cm_address").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_uptae").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_uptae", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_uptae",  dw_detail1.GetItemString(1, "cm_uptae").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_jongmok").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_jongmok", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_jongmok",  dw_detail1.GetItemString(1, "cm_jongmok").Trim()); }


				if(dw_detail1.GetItemString(1, "cp_register").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_register", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_register",  dw_detail1.GetItemString(1, "cp_register").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_name").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_name", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_name",  dw_detail1.GetItemString(1, "cp_name").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_owner").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_owner", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_owner",  dw_detail1.GetItemString(1, "cp_owner").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_address").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_address", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_address",  dw_detail1.GetItemString(1, "cp_address").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_uptae").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_uptae", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_uptae",  dw_detail1.GetItemString(1, "cp_uptae").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_jongmok").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_jongmok", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_jongmok",  dw_detail1.GetItemString(1, "cp_jongmok").Trim()); }


				if(dw_detail1.GetItemString(1, "totalmoneykorea").Trim() == "") { oleDbCommand1.Parameters.Add("@totalmoneykorea", " "); }
				else { oleDbCommand1.Parameters.Add("@totalmoneykorea",  dw_detail1.GetItemString(1, "totalmoneykorea").Trim()); }

				// The grand total is read from dw_detail1, while the unreceived amount and the
				// receiver come from row 1 of dw_detail3.
				oleDbCommand1.Parameters.Add("@totalmoney",  dw_detail1.GetItemDouble(1, "totalmoney"));
				oleDbCommand1.Parameters.Add("@totalnotreceive",  dw_detail3.GetItemDouble(1, "totalnotreceive"));

				if(dw_detail3.GetItemString(1, "receiver").Trim() == "") { oleDbCommand1.Parameters.Add("@receiver", " "); }
				else { oleDbCommand1.Parameters.Add("@receiver",  dw_detail3.GetItemString(1, "receiver").Trim()); }


				// The memo is checked for null before it is trimmed, so a null memo is stored as a
				// single space like a blank one.
				if(dw_detail3.IsItemNull(1, "t_memo") == true) { oleDbCommand1.Parameters.Add("@t_memo", " "); }
				else if(dw_detail3.GetItemString(1, "t_memo").Trim() == "") { oleDbCommand1.Parameters.Add("@t_memo", " "); }
				else { oleDbCommand1.Parameters.Add("@t_memo", dw_detail3.GetItemString(1, "t_memo").Trim()); }

				

				// If this insert fails, no detail lines or receivables entry are written and the
				// method returns.
				try
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch(Exception e1)
				{
					MessageBox.Show(e1.Message);
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}

				oleDbCommand1.Dispose();


				// 거래명세서 번호 조회

				ls_sql = " select ";
				ls_sql += "		max(ts_no) ";
				ls_sql += "	from ";
				ls_sql += "		tradeSpecificationTable ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				// The highest ts_no in the table is taken as the number of the header just
				// inserted. It is kept as text for the FindRow at the end and converted to int for
				// the detail rows.
				ls_ts_no = oleDbCommand1.ExecuteScalar().ToString();

				oleDbCommand1.Dispose();


				// 세부내역 저장
				for(int k=1; k < dw_detail2.RowCount + 1; k++)
				{
					// Every dw_detail2 row is inserted here, whatever its own row_status. Rows are
					// 1-based, so k runs from 1 to RowCount.
					ls_sql = " insert into detailTradeSpecificationTable ";
					ls_sql += "		(ts_no, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, ac_memo) ";
					ls_sql += " values ";
					ls_sql += "		(@ts_no, @ac_month, @ac_day, @ac_stock, @ac_size, @ac_amount, @ac_each, @ac_pay, @ac_vat, @ac_memo) ";
																	
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					// Links each detail line to the header inserted above.
					oleDbCommand1.Parameters.Add("@ts_no",  Convert.ToInt32(ls_ts_no));

					// The grid's columns carry a trailing 1 (ac_month1 and so on), while the table
					// columns do not. A null or blank value is stored as a single space.
					if(dw_detail2.IsItemNull(k, "ac_month1") == true) { oleDbCommand1.Parameters.Add("ac_month", " "); }
					else if(dw_detail2.GetItemString(k, "ac_month1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_month", " "); }
					else { oleDbCommand1.Parameters.Add("ac_month", dw_detail2.GetItemString(k, "ac_month1").Trim()); }

					if(dw_detail2.IsItemNull(k, "ac_day1") == true) { oleDbCommand1.Parameters.Add("ac_day", " "); }
					else if(dw_detail2.GetItemString(k, "ac_day1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_day", " "); }
					else { oleDbCommand1.Parameters.Add("ac_day", dw_detail2.GetItemString(k, "ac_day1").Trim()); }

					if(dw_detail2.IsItemNull(k, "ac_stock1") == true) { oleDbCommand1.Parameters.Add("ac_stock", " "); }
					else if(dw_detail2.GetItemString(k, "ac_stock1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_stock", " "); }
					else { oleDbCommand1.Parameters.Add("ac_stock", dw_detail2.GetItemString(k, "ac_stock1").Trim()); }

					if(dw_detail2.IsItemNull(k, "ac_size1") == true) { oleDbCommand1.Parameters.Add("ac_size", " "); }
					else if(dw_detail2.GetItemString(k, "ac_size1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_size", " "); }
					else { oleDbCommand1.Parameters.Add("ac_size", dw_detail2.GetItemString(k, "ac_size1").Trim()); }

					// These names differ from the SQL placeholders, but binding is by position, so
					// they fill ac_amount, ac_each, ac_pay and ac_vat in that order.
					oleDbCommand1.Parameters.Add("@ac_amount1",  dw_detail2.GetItemDouble(k, "ac_amount1"));
					oleDbCommand1.Parameters.Add("@ac_each1",  dw_detail2.GetItemDouble(k, "ac_each1"));
					oleDbCommand1.Parameters.Add("@ac_pay1",  dw_detail2.GetItemDouble(k, "ac_pay1"));
					oleDbCommand1.Parameters.Add("@ac_vat1",  dw_detail2.GetItemDouble(k, "ac_vat1"));

					if(dw_detail2.IsItemNull(k, "ac_memo1") == true) { oleDbCommand1.Parameters.Add("ac_memo", " "); }
					else if(dw_detail2.GetItemString(k, "ac_memo1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_memo", " "); }
					else { oleDbCommand1.Parameters.Add("ac_memo", dw_detail2.GetItemString(k, "ac_memo1").Trim()); }

					oleDbCommand1.ExecuteNonQuery();

					oleDbCommand1.Dispose();
				}



				//명세서 번호
				ls_sql = " select ";
				ls_sql += "		max(ts_no) ";
				ls_sql += "	from ";
				ls_sql += "		tradeSpecificationTable ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				// The same maximum is read again, this time as an int. It is stored on the
				// receivables entry as ta_no and used to link the entry back to the statement.
				int li_ts_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

				oleDbCommand1.Dispose();



				// 매출채권 입력
				if(ib_autoNote == true && dw_detail2.RowCount > 0)
				{
					// 적요
					string ls_notedetail;
					ls_notedetail = "";

					if(dw_detail2.RowCount == 0)
					{
						ls_notedetail = "적요 미입력";
					}
					else if(dw_detail2.RowCount == 1)
					{
						ls_notedetail = dw_detail2.GetItemString(1, "ac_stock1");
					}
					else
					{
						ls_notedetail = dw_detail2.GetItemString(1, "ac_stock1") + " 외";
					}


					// The ledger table is on a second connection. It is opened here and closed
					// once the entry is linked, or once its insert has failed.
					if(oleDbConnection2.State == System.Data.ConnectionState.Closed)
					{
						oleDbConnection2.Open();
					}


					double ldb_p_no;
					double ldb_noterecipt;

					// p_no is always written as 0. noterecipt is fixed below.
					ldb_p_no = 0;
					ldb_noterecipt = 0;


					// 금액 & 세액 계산
					int li_a_money = 0;		// 금액
                    int li_a_tax = 0;		// 세액


					for(int i=1; i < dw_detail2.RowCount + 1; i++)
					{
						// Each row's supply amount is rounded to an int before it is summed.
						// Convert.ToInt32 rounds halves to even, so 1500.5 becomes 1500 and 1501.5
						// becomes 1502.
						li_a_money += Convert.ToInt32(dw_detail2.GetItemDouble(i, "ac_pay1"));
					}


					for(int i = 1; i < dw_detail2.RowCount + 1; i++)
					{
						// The tax is summed row by row with the same rounding as the amount.
						li_a_tax += Convert.ToInt32(dw_detail2.GetItemDouble(i, "ac_vat1"));
					}


					// 전표일자
					string ls_notedate;

					ls_notedate = System.DateTime.Now.Year.ToString();

					// A one-digit month is zero-padded, so "3" becomes "03" while "12" is kept.
					// Spaces are removed first, and the ?? "" guards a null value.
					if((dw_detail2.GetItemString(1, "ac_month1") ?? "").Replace(" ", "").Length == 1)
					{
						ls_notedate += "0" + dw_detail2.GetItemString(1, "ac_month1").Replace(" ", "");
					}
					else
					{
						ls_notedate += (dw_detail2.GetItemString(1, "ac_month1") ?? "").Replace(" ", "");
					}

					// The day is padded the same way. For month "3" and day "7", notedate is the
					// current year followed by "0307", eight characters in all.
					if((dw_detail2.GetItemString(1, "ac_day1") ?? "").Replace(" ", "").Length == 1)
					{
						ls_notedate += "0" + dw_detail2.GetItemString(1, "ac_day1").Replace(" ", "");
					}
					else
					{
						ls_notedate += (dw_detail2.GetItemString(1, "ac_day1") ?? "").Replace(" ", "");
					}


					ls_sql = " insert into noteData ";
					ls_sql += "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, a_cashNoteMoney, noterecipt, notememo, p_no, ta_no, paidMoney) ";
					ls_sql += "	values ";
					ls_sql += "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @a_cashNoteMoney, @noterecipt, @notememo, @p_no, @ta_no, @paidMoney) ";

					// Unlike the statement tables, noteData is written through oleDbConnection2.
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
					oleDbCommand1.Parameters.Add("@notedate", ls_notedate);
					oleDbCommand1.Parameters.Add("@codeid", is_code);
					// The partner name is passed as read from dw_detail1. It is not trimmed and
					// not replaced by a space when blank.
					oleDbCommand1.Parameters.Add("@notecompany", dw_detail1.GetItemString(1, "cp_name"));
					oleDbCommand1.Parameters.Add("@notedetail", ls_notedetail);
					oleDbCommand1.Parameters.Add("@a_money", li_a_money);
					oleDbCommand1.Parameters.Add("@a_tax", li_a_tax);
					// The cash-note amount is the supply amount plus tax. For example, 10000 plus
					// 1000 gives 11000.
					oleDbCommand1.Parameters.Add("@a_cashNoteMoney", (li_a_money + li_a_tax));

					ldb_noterecipt = 3;	// 결제방법(매출채권)

					oleDbCommand1.Parameters.Add("@noterecipt", ldb_noterecipt);


					// The memo "미수" is written only when this option is on and some amount is
					// still unreceived. Otherwise the memo is a single space.
					if(ib_autoPayNotOut == true)
					{
						if(dw_detail3.GetItemDouble(1, "totalnotreceive") > 0)
						{
							oleDbCommand1.Parameters.Add("@notememo", "미수");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@notememo", " ");
						}
					}
					else
					{
						oleDbCommand1.Parameters.Add("@notememo", " ");
					}


					oleDbCommand1.Parameters.Add("@p_no", ldb_p_no);
					oleDbCommand1.Parameters.Add("@ta_no", li_ts_no);
					// The paid amount is the total minus what is unreceived. For example, 10000 +
					// 1000 − 3000 = 8000.
					oleDbCommand1.Parameters.Add("@paidMoney", (li_a_money + li_a_tax - dw_detail3.GetItemDouble(1, "totalnotreceive")));
					// A failed insert is only reported. The method goes on to close
					// oleDbConnection2 and refresh the parent form, but the statement gets no
					// noteNo.
					bool lb_inserted = true;

					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch(Exception e1)
					{
						MessageBox.Show(e1.Message);
						lb_inserted = false;
					}

					oleDbCommand1.Dispose();


					if(lb_inserted)
					{
						// 매출채권 등록 번호
						ls_sql = " select ";
						ls_sql += "		max(noteNo) ";
						ls_sql += "	from ";
						ls_sql += "		noteData ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
						// The highest noteNo is taken as the number of the entry just inserted.
						int li_noteNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

						oleDbCommand1.Dispose();


						ls_sql =  " update ";
						ls_sql += "		tradeSpecificationTable ";
						ls_sql += "	set ";
						// Both numbers come from Convert.ToInt32, so the concatenated SQL holds
						// only integer text.
						ls_sql += "		noteNo = " + li_noteNo.ToString();
						ls_sql += " where ";
						ls_sql += "		ts_no = " + li_ts_no.ToString();

						// The statement table is on oleDbConnection1, so this update runs there
						// while oleDbConnection2 is still open.
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();

						oleDbCommand1.Dispose();
					}



					// Closed here whether or not the ledger insert succeeded.
					oleDbConnection2.Close();


					((millionaireMain)this.ParentForm).readCashManagerAgain();
				}
			}
			else
			{
				// Reached for any header row_status other than "N" or "I". The statement that
				// dw_list has selected is overwritten with the form's values.
				ls_sql = " update ";
				ls_sql += "		tradeSpecificationTable ";
				ls_sql += " set ";
				ls_sql += "		ac_year = @ac_year, ";
				ls_sql += "		ac_month = @ac_month, ";
				ls_sql += "		ac_day = @ac_day, ";
				ls_sql += "		cm_register = @cm_register, ";
				ls_sql += "		cm_name = @cm_name, ";
				ls_sql += "		cm_owner = @cm_owner, ";
				ls_sql += "		cm_address = @cm_address, ";
				ls_sql += "		cm_uptae = @cm_uptae, ";
				ls_sql += "		cm_jongmok = @cm_jongmok, ";
				ls_sql += "		cp_register = @cp_register, ";
				ls_sql += "		cp_name = @cp_name, ";
				ls_sql += "		cp_owner = @cp_owner, ";
				ls_sql += "		cp_address = @cp_address, ";
				ls_sql += "		cp_uptae = @cp_uptae, ";
				ls_sql += "		cp_jongmok = @cp_jongmok, ";
				ls_sql += "		totalmoneykorea = @totalmoneykorea, ";
				ls_sql += "		totalmoney = @totalmoney, ";
				ls_sql += "		totalnotreceive = @totalnotreceive, ";
				ls_sql += "		t_memo = @t_memo, ";
				// The SQL sets t_memo before receiver, so the parameters below add t_memo before
				// receiver. ts_no is added last for the where clause.
				ls_sql += "		receiver = @receiver  ";
				ls_sql += "	where ";
				ls_sql += "		ts_no = @ts_no ";
																
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@ac_year",  dw_detail1.GetItemString(1, "ac_year").Trim());
				oleDbCommand1.Parameters.Add("@ac_month",  dw_detail1.GetItemString(1, "ac_month").Trim());
				oleDbCommand1.Parameters.Add("@ac_day",  dw_detail1.GetItemString(1, "ac_day").Trim());

				if(dw_detail1.GetItemString(1, "cm_register").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_register", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_register",  dw_detail1.GetItemString(1, "cm_register").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_name").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_name", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_name",  dw_detail1.GetItemString(1, "cm_name").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_owner").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_owner", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_owner",  dw_detail1.GetItemString(1, "cm_owner").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_address").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_address", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_address",  dw_detail1.GetItemString(1, "cm_address").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_uptae").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_uptae", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_uptae",  dw_detail1.GetItemString(1, "cm_uptae").Trim()); }

				if(dw_detail1.GetItemString(1, "cm_jongmok").Trim() == "") { oleDbCommand1.Parameters.Add("@cm_jongmok", " "); }
				else { oleDbCommand1.Parameters.Add("@cm_jongmok",  dw_detail1.GetItemString(1, "cm_jongmok").Trim()); }


				if(dw_detail1.GetItemString(1, "cp_register").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_register", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_register",  dw_detail1.GetItemString(1, "cp_register").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_name").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_name", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_name",  dw_detail1.GetItemString(1, "cp_name").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_owner").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_owner", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_owner",  dw_detail1.GetItemString(1, "cp_owner").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_address").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_address", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_address",  dw_detail1.GetItemString(1, "cp_address").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_uptae").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_uptae", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_uptae",  dw_detail1.GetItemString(1, "cp_uptae").Trim()); }

				if(dw_detail1.GetItemString(1, "cp_jongmok").Trim() == "") { oleDbCommand1.Parameters.Add("@cp_jongmok", " "); }
				else { oleDbCommand1.Parameters.Add("@cp_jongmok",  dw_detail1.GetItemString(1, "cp_jongmok").Trim()); }


				if(dw_detail1.GetItemString(1, "totalmoneykorea").Trim() == "") { oleDbCommand1.Parameters.Add("@totalmoneykorea", " "); }
				else { oleDbCommand1.Parameters.Add("@totalmoneykorea",  dw_detail1.GetItemString(1, "totalmoneykorea").Trim()); }

				oleDbCommand1.Parameters.Add("@totalmoney",  dw_detail1.GetItemDouble(1, "totalmoney"));
				oleDbCommand1.Parameters.Add("@totalnotreceive",  dw_detail3.GetItemDouble(1, "totalnotreceive"));

				if(dw_detail3.IsItemNull(1, "t_memo") == true) { oleDbCommand1.Parameters.Add("@t_memo", " "); }
				else if(dw_detail3.GetItemString(1, "t_memo").Trim() == "") { oleDbCommand1.Parameters.Add("@t_memo", " "); }
				else { oleDbCommand1.Parameters.Add("@t_memo", dw_detail3.GetItemString(1, "t_memo").Trim()); }

				
				if(dw_detail3.GetItemString(1, "receiver").Trim() == "") { oleDbCommand1.Parameters.Add("@receiver", " "); }
				else { oleDbCommand1.Parameters.Add("@receiver",  dw_detail3.GetItemString(1, "receiver").Trim()); }


				// The header row to update is found by the ts_no of dw_list's current row, so the
				// edited statement must be the one selected in the list.
				oleDbCommand1.Parameters.Add("@ts_no",  dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));


				try
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch(Exception e1)
				{
					MessageBox.Show(e1.Message);
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}

				oleDbCommand1.Dispose();

				// Remembered so that readData can be given the row being edited.
				li_listRow = dw_list.CurrentRow;



				// 세부내역 저장
				for(int k=1; k < dw_detail2.RowCount + 1; k++)
				{
					// Each detail line is handled by its own row_status. "I" inserts it under the
					// list's ts_no, "U" updates it by its dts_no, and any other status leaves it
					// untouched.
					if(dw_detail2.GetItemString(k, "row_status") == "I")
					{
						ls_sql = " insert into detailTradeSpecificationTable ";
						ls_sql += "		(ts_no, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, ac_memo) ";
						ls_sql += " values ";
						ls_sql += "		(@ts_no, @ac_month, @ac_day, @ac_stock, @ac_size, @ac_amount, @ac_each, @ac_pay, @ac_vat, @ac_memo) ";
					
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@ts_no",  dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));

						if(dw_detail2.IsItemNull(k, "ac_month1") == true) { oleDbCommand1.Parameters.Add("ac_month", " "); }
						else if(dw_detail2.GetItemString(k, "ac_month1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_month", " "); }
						else { oleDbCommand1.Parameters.Add("ac_month", dw_detail2.GetItemString(k, "ac_month1").Trim()); }

						if(dw_detail2.IsItemNull(k, "ac_day1") == true) { oleDbCommand1.Parameters.Add("ac_day", " "); }
						else if(dw_detail2.GetItemString(k, "ac_day1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_day", " "); }
						else { oleDbCommand1.Parameters.Add("ac_day", dw_detail2.GetItemString(k, "ac_day1").Trim()); }

						if(dw_detail2.IsItemNull(k, "ac_stock1") == true) { oleDbCommand1.Parameters.Add("ac_stock", " "); }
						else if(dw_detail2.GetItemString(k, "ac_stock1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_stock", " "); }
						else { oleDbCommand1.Parameters.Add("ac_stock", dw_detail2.GetItemString(k, "ac_stock1").Trim()); }

						if(dw_detail2.IsItemNull(k, "ac_size1") == true) { oleDbCommand1.Parameters.Add("ac_size", " "); }
						else if(dw_detail2.GetItemString(k, "ac_size1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_size", " "); }
						else { oleDbCommand1.Parameters.Add("ac_size", dw_detail2.GetItemString(k, "ac_size1").Trim()); }

						// As on the insert path, these names do not match the placeholders, and
						// the values bind by position.
						oleDbCommand1.Parameters.Add("@ac_amount1",  dw_detail2.GetItemDouble(k, "ac_amount1"));
						oleDbCommand1.Parameters.Add("@ac_each1",  dw_detail2.GetItemDouble(k, "ac_each1"));
						oleDbCommand1.Parameters.Add("@ac_pay1",  dw_detail2.GetItemDouble(k, "ac_pay1"));
						oleDbCommand1.Parameters.Add("@ac_vat1",  dw_detail2.GetItemDouble(k, "ac_vat1"));

						if(dw_detail2.IsItemNull(k, "ac_memo1") == true) { oleDbCommand1.Parameters.Add("ac_memo", " "); }
						else if(dw_detail2.GetItemString(k, "ac_memo1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_memo", " "); }
						else { oleDbCommand1.Parameters.Add("ac_memo", dw_detail2.GetItemString(k, "ac_memo1").Trim()); }

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else if(dw_detail2.GetItemString(k, "row_status") == "U")
					{
						ls_sql = " update ";
						ls_sql += "		detailTradeSpecificationTable ";
						ls_sql += "	set ";
						ls_sql += "		ac_month = @ac_month, ";
						ls_sql += "		ac_day = @ac_day, ";
						ls_sql += "		ac_stock = @ac_stock, ";
						ls_sql += "		ac_size = @ac_size, ";
						ls_sql += "		ac_amount = @ac_amount, ";
						ls_sql += "		ac_each = @ac_each, ";
						ls_sql += "		ac_pay = @ac_pay, ";
						ls_sql += "		ac_vat = @ac_vat, ";
						ls_sql += "		ac_memo = @ac_memo";
						ls_sql += " where ";
						ls_sql += "		dts_no = @dts_no ";
					
						// No ts_no parameter is needed here. The parameters run in the set-clause
						// order, with dts_no last.
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);						

						if(dw_detail2.IsItemNull(k, "ac_month1") == true) { oleDbCommand1.Parameters.Add("ac_month", " "); }
						else if(dw_detail2.GetItemString(k, "ac_month1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_month", " "); }
						else { oleDbCommand1.Parameters.Add("ac_month", dw_detail2.GetItemString(k, "ac_month1").Trim()); }

						if(dw_detail2.IsItemNull(k, "ac_day1") == true) { oleDbCommand1.Parameters.Add("ac_day", " "); }
						else if(dw_detail2.GetItemString(k, "ac_day1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_day", " "); }
						else { oleDbCommand1.Parameters.Add("ac_day", dw_detail2.GetItemString(k, "ac_day1").Trim()); }

						if(dw_detail2.IsItemNull(k, "ac_stock1") == true) { oleDbCommand1.Parameters.Add("ac_stock", " "); }
						else if(dw_detail2.GetItemString(k, "ac_stock1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_stock", " "); }
						else { oleDbCommand1.Parameters.Add("ac_stock", dw_detail2.GetItemString(k, "ac_stock1").Trim()); }

						if(dw_detail2.IsItemNull(k, "ac_size1") == true) { oleDbCommand1.Parameters.Add("ac_size", " "); }
						else if(dw_detail2.GetItemString(k, "ac_size1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_size", " "); }
						else { oleDbCommand1.Parameters.Add("ac_size", dw_detail2.GetItemString(k, "ac_size1").Trim()); }

						oleDbCommand1.Parameters.Add("@ac_amount",  dw_detail2.GetItemDouble(k, "ac_amount1"));
						oleDbCommand1.Parameters.Add("@ac_each",  dw_detail2.GetItemDouble(k, "ac_each1"));
						oleDbCommand1.Parameters.Add("@ac_pay",  dw_detail2.GetItemDouble(k, "ac_pay1"));
						oleDbCommand1.Parameters.Add("@ac_vat",  dw_detail2.GetItemDouble(k, "ac_vat1"));

						if(dw_detail2.IsItemNull(k, "ac_memo1") == true) { oleDbCommand1.Parameters.Add("ac_memo", " "); }
						else if(dw_detail2.GetItemString(k, "ac_memo1").Trim() == "") { oleDbCommand1.Parameters.Add("ac_memo", " "); }
						else { oleDbCommand1.Parameters.Add("ac_memo", dw_detail2.GetItemString(k, "ac_memo1").Trim()); }

						// Matches the existing detail row by its own number, which is read from
						// the grid.
						oleDbCommand1.Parameters.Add("@dts_no",  dw_detail2.GetItemDouble(k, "dts_no"));

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}
			}


			// Reached after either path completes.
			oleDbConnection1.Close();


			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			

			// The current list row is deselected before the list is reread.
			dw_list.SelectRow(dw_list.CurrentRow, false);
			// On the insert path li_listRow is still 0, so the new statement is located by its
			// number below instead.
			readData(li_listRow);
			// The list is read newest first, so a new statement is found by its number and shown.
			if(ls_ts_no != "")
				dw_list.SetRow(dw_list.FindRow("ts_no = " + ls_ts_no, 1, dw_list.RowCount));
			// The list and panel2 are made visible again after the save.
			dw_list.Visible = true;
			panel2.Visible = true;
		}
	}
}
