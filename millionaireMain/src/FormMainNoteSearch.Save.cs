using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop;

namespace millionaireMain
{
	/// <summary>
	/// FormMainNoteSearch에 대한 요약 설명입니다.
	/// </summary>
	public partial class FormMainNoteSearch : System.Windows.Forms.Form
	{
		#region	Event
		/// <summary>
		/// Works in two passes over the 1-based rows of dw_list: a read-only check pass that can
		/// stop with a message, then a write pass. When checkRegister returns true the click ends
		/// at once, before any popup is hidden, any grid value is read or any connection is opened.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e) {
			if (checkRegister()) {
				return;
			}
			
			// The calendar and the three mini lists are hidden on every save that gets past
			// checkRegister, whether or not the save later stops at a check.
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;

			// li_row counts the rows that will be written. li_noteno and li_taxNo carry the note
			// key and the evidence key between the statements for one row, and each row overwrites
			// them before use.
			int	li_row = 0;
			int	li_noteno = 0;
			int	li_taxNo = 0;
			// ld_val is reused as a 0 or 1 double for the filler parameters, and ls_strVal builds
			// the digit-spaced amounts. li_taxPay, li_taxVat and li_taxTotal hold a sales row's
			// amounts as int; for example pay 10000 and vat 1000 give a total of 11000.
			double ld_val = 0;
			string ls_strVal = "";
			int	li_taxPay = 0;
			int	li_taxVat = 0;
			int	li_taxTotal = 0;

			// ls_date is reused: during the checks it holds the row date, and later it holds the
			// text result of count and max queries.
			string	ls_date = "";
			string	ls_sql = "";
			// The startup folder is used for taxAccount.dtz when millionaireMain.is_dbFolder holds
			// the text 기본 폴더. Any other value is used as the folder path itself.
			string	ls_exePath		= System.Windows.Forms.Application.StartupPath;

			// Own-company fields written into every taxAccountTable row of this save. They stay
			// empty strings unless the companyInformation read below fills them.
			string	ls_cm_register	= "";
			string	ls_cm_name		= "";
			string	ls_cm_owner		= "";
			string	ls_cm_uptae		= "";
			string	ls_cm_jongmok	= "";
			string	ls_cm_address	= "";

			// Counterparty fields. Each sales row clears them and refills them from clientTable
			// before they are written, so one row's values do not carry over to the next.
			string	ls_cp_register	= "";
			string	ls_cp_name		= "";
			string	ls_cp_owner		= "";
			string	ls_cp_uptae		= "";
			string	ls_cp_jongmok	= "";
			string	ls_cp_address	= "";

			// AcceptText runs before any value is read from dw_list, so both passes work from the
			// values the grid holds after this call.
			dw_list.AcceptText();

			// The connection is opened only when it is closed. Each abort inside the check loop
			// below closes it again before returning.
			if (oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			System.Data.OleDb.OleDbDataReader oleDbDataReader;
			// Company details are loaded only when ii_autoOTax is 1; for any other value the six
			// cm_ fields stay empty for this save.
			if (ii_autoOTax == 1) {
				ls_sql =  " select ";
				ls_sql += "		cm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
				ls_sql += "	from ";
				ls_sql += "		companyInformation ";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
				oleDbDataReader = oleDbCommand1.ExecuteReader();

				// Each row read overwrites all six fields, so with several companyInformation rows
				// the last one wins, and with none they stay empty. The registration number and
				// name come from the static millionaireMain fields; only owner, uptae, jongmok and
				// address come from reader columns 2 to 5.
				while (oleDbDataReader.Read()) {
					ls_cm_register	= millionaireMain.is_register;
					ls_cm_name		= millionaireMain.is_name;
					ls_cm_owner		= oleDbDataReader.GetString(2);
					ls_cm_uptae		= oleDbDataReader.GetString(3);
					ls_cm_jongmok	= oleDbDataReader.GetString(4);
					ls_cm_address	= oleDbDataReader.GetString(5);
				}
				// The reader and its command are closed before the check pass, which builds new
				// commands on the same connection.
				oleDbDataReader.Close();
				oleDbCommand1.Dispose();
			}

			bool	lb_taxCheckUse = false;

			// Check pass: the row index runs from 1 to RowCount inclusive. This pass only reads,
			// so any return below leaves both databases as they were.
			for (int i=1;i<dw_list.RowCount+1;i++) {
				// li_row counts every row whose row_status is not N, the first row included. If it
				// ends at 0, the save stops with the nothing-to-save message.
				if (dw_list.GetItemString(i, "row_status") != "N") {
					li_row++;
				}
				// Any counted row with a nonzero c_money or c_tax sets the flag for the warning
				// shown after the pass. The flag does not stop the save.
				if (dw_list.GetItemDouble(i, "c_money") != 0 || dw_list.GetItemDouble(i, "c_tax") != 0) {
					if (dw_list.GetItemString(i, "row_status") != "N") {
						lb_taxCheckUse = true;
					}
				}
				// The first row gets none of the date or account checks in the else branch. The
				// carry-over test here only ends its iteration early, when its noteDetail contains
				// 이월금 and its codeid is set to -1.
				if (i == 1) {
					if (dw_list.GetItemString(1, "noteDetail").IndexOf("이월금") > -1) {
						if (!dw_list.IsItemNull(1, "codeid") && dw_list.GetItemString(1, "codeid") == "-1") {
							continue;
						}
					}
				}
				else {
					// Rows after the first are checked whatever their row_status, so a row that
					// the write pass will skip can still block the save.
					if (dw_list.IsItemNull(i, "notedate")) {
						MessageBox.Show("일자 입력이 되지않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// The date is an 8-character string read as year, month and day slices. For
					// 20200520 the month is 05 from index 4 and the day is 20 from index 6; the
					// evidence writes later use the same slices.
					ls_date = dw_list.GetItemString(i, "notedate");
					if (ls_date.Trim() == "") {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// The length must be exactly 8, so a 7-character value such as 2020520 is
					// refused here before any slicing.
					if (ls_date.Length != 8) {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// Spaces are refused separately, so an 8-character value such as 2020 520 gets
					// the remove-spaces message instead of passing on.
					if (ls_date.ToString().IndexOf(" ") > -1) {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// Non-digit text in the month or day, such as "2020ab20", is refused with the
					// date message. Month "00" and day "00" pass both range checks, because only
					// values below 0 are rejected.
					int li_datePart;
					if (!int.TryParse(ls_date.Substring(4, 2), out li_datePart) || !int.TryParse(ls_date.Substring(6, 2), out li_datePart)) {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// TryParse accepts a sign. The month text -1 in 2020-105 parses to -1, so this
					// check rejects that value instead of TryParse.
					if (Convert.ToInt32(ls_date.ToString().Substring(4, 2)) < 0) {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// A month from 13 to 99 is refused. Month and day are checked separately, with
					// no day limit per month.
					if (Convert.ToInt32(ls_date.ToString().Substring(4, 2)) > 12) {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					if (Convert.ToInt32(ls_date.ToString().Substring(6, 2)) < 0) {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// The day must be at most 31 for any month, so 20200231 passes every date
					// check.
					if (Convert.ToInt32(ls_date.ToString().Substring(6, 2)) > 31) {
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// Every row after the first needs a codeid. The value -1 is accepted here, and
					// it skips both the codeManager lookup and the noteRecipt range check.
					if (dw_list.IsItemNull(i, "codeid")) {
						MessageBox.Show("계정이 선택되지않은 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return;
					}
					// The account must exist in codeManager. The count comes back as text in
					// ls_date; a failed query shows the error with caption 체크7 and leaves ls_date
					// empty, which the next test treats like a count of 0.
					if (dw_list.GetItemString(i, "codeid") != "-1") {
						ls_sql =  " select ";
						ls_sql += "		count(*) ";
						ls_sql += " from ";
						ls_sql += "		codeManager ";
						ls_sql += " where ";
						ls_sql += "		codeid = @codeid";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
						// OleDb binds parameters by position, not by name. In every command in
						// this method, the Parameters.Add calls must follow the order of the @
						// placeholders in the SQL text.
						oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
						try {
							ls_date = oleDbCommand1.ExecuteScalar().ToString();
						}
						catch (Exception ex) {
							MessageBox.Show(ex.Message, "체크7");
							ls_date = "";
						}		
						oleDbCommand1.Dispose();
						// An empty or 0 count refuses the account and ends the save. Any other
						// count moves on to the noteRecipt check.
						if (ls_date.Trim() == "" || ls_date.Trim() == "0") {
							if (dw_list.GetItemString(i, "codeid") != "-1") {
								MessageBox.Show("계정이 올바르지않게 선택된 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								oleDbConnection1.Close();
								return;
							}
						}
						else {
							// noteRecipt must lie within 0 to 5 inclusive. The write pass acts
							// only on 2, 3 and 4: on insert, 0, 1 and 5 save the note without
							// evidence, and on update they remove any linked evidence.
							if (dw_list.GetItemDouble(i, "noteRecipt") < 0 || dw_list.GetItemDouble(i, "noteRecipt") > 5) {
								MessageBox.Show("비고가 올바르게 선택되지않은 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								oleDbConnection1.Close();
								return;
							}
						}
					}
				}
			}

			// Only a counted row sets lb_taxCheckUse. Whenever this warning appears, li_row is
			// above 0 and the save goes on after the user closes it.
			if (lb_taxCheckUse) {
				MessageBox.Show("매매 계정은 세금계산서 등의 증빙서와 자동 연동되지 않습니다.\r\n\r\n세금계산서 등은 [증빙서] 메뉴에서 직접 등록을 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// This point is reached only when every checked row passed. With no counted row, the
			// click returns before the write pass touches either database.
			if (li_row == 0) {
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Write pass: rows with row_status N or codeid -1 are skipped, so a carry-over first
			// row with codeid -1 is never written here.
			for (int i=1;i<dw_list.RowCount+1;i++) {
				if (dw_list.GetItemString(i, "row_status") == "N" || dw_list.GetItemString(i, "codeid") == "-1") {
					continue;
				}
				// With ib_autoSaveCompany set, a counterparty name not yet in clientTable is
				// inserted with only its name, before the note row is written. If two rows name
				// the same new company in one save, the name is inserted once, because the second
				// row's count finds the first row's insert.
				if (dw_list.GetItemString(i, "notecompany").Trim() != "" && ib_autoSaveCompany) {
					ls_sql =  " select ";
					ls_sql += "		count(*) ";
					ls_sql += " from ";
					ls_sql += "		clientTable ";
					ls_sql += "	where ";
					ls_sql += "		clientName = @clientName";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					// The name is stored as typed, including any spaces around it; only the blank
					// test trims it.
					oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));		
					ls_date = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();
					if (ls_date.Trim() == "" || ls_date.Trim() == "0") {
						ls_sql =  " insert into clientTable ";
						ls_sql += "		(clientName) ";
						ls_sql += "	values ";
						ls_sql += "		(@clientName) ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}

				// ls_businessCode receives the counterparty's clientSn. ll_sell_money holds first
				// a stock-row count and then an amount, and ll_i indexes the digit-spacing loops.
				string	ls_businessCode;
				string	ls_memoTemp = "";
				double	ll_sell_money = 0;
				int		ll_i;

				if (dw_list.GetItemString(i, "row_status") == "I") {
					ls_sql =  " insert into noteData ";
					ls_sql += "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, a_cashNoteMoney, b_cashNoteMoney, c_money, c_tax, noterecipt, notememo, p_no) ";
					ls_sql += "	values ";
					ls_sql += "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @a_cashNoteMoney, @b_cashNoteMoney, @c_money, @c_tax, @noterecipt, @notememo, @p_no) ";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "notedate"));			
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
					// A blank notecompany, notedetail or notememo is stored as a single space
					// instead of an empty string. The update below and the cp_name of
					// taxAccountGetTable follow the same rule.
					if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
						oleDbCommand1.Parameters.Add("@notecompany", " ");
					}
					else {
						oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "notecompany"));
					}
					if (dw_list.GetItemString(i, "notedetail").Trim() == "") {
						oleDbCommand1.Parameters.Add("@notedetail", " ");
					}
					else {
						oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "notedetail"));
					}
					oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "a_money"));
					oleDbCommand1.Parameters.Add("@a_tax", dw_list.GetItemDouble(i, "a_tax"));
					oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "b_money"));
					oleDbCommand1.Parameters.Add("@b_tax", dw_list.GetItemDouble(i, "b_tax"));
					// The cash totals come from the row itself. a_money 10000 and a_tax 1000 give
					// an a_cashNoteMoney of 11000, and b_cashNoteMoney is built the same way from
					// the b_ pair.
					oleDbCommand1.Parameters.Add("@a_cashNoteMoney", dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax"));
					oleDbCommand1.Parameters.Add("@b_cashNoteMoney", dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax"));
					oleDbCommand1.Parameters.Add("@c_money", dw_list.GetItemDouble(i, "c_money"));
					oleDbCommand1.Parameters.Add("@c_tax", dw_list.GetItemDouble(i, "c_tax"));
					oleDbCommand1.Parameters.Add("@noterecipt", dw_list.GetItemDouble(i, "noterecipt"));
					if (dw_list.GetItemString(i, "notememo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@notememo", " ");
					}
					else {
						oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(i, "notememo"));
					}
					oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					// A row with any purchase amount goes down this branch even if it also carries
					// sales amounts. The sales branch runs only when b_money plus b_tax is 0.
					if (dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax") != 0) {	// 매입 이면서 공급가액 또는 세액이 있을 경우
						if (dw_list.GetItemDouble(i, "noterecipt") == 3 || dw_list.GetItemDouble(i, "noterecipt") == 4) {		// 과세
							// With ii_autoITax 1, any taxed purchase (noterecipt 3 or 4) with a
							// nonzero b_tax gets evidence; with 2, only noterecipt 3 does. A b_tax
							// of 0 never creates a row here, even when b_money is set.
							if ((ii_autoITax == 1 && dw_list.GetItemDouble(i, "b_tax") != 0) || (ii_autoITax == 2 && dw_list.GetItemDouble(i, "noterecipt") == 3 && dw_list.GetItemDouble(i, "b_tax") != 0)) {
								ls_sql =  " select ";
								ls_sql += "		max(noteNo) ";
								ls_sql += "	from ";
								ls_sql += "		noteData ";
								ls_sql += "	where ";
								ls_sql += "		cashNoteOnly = 'N' ";
								// The insert does not return the new note's key, so the key is
								// taken as the highest noteNo among rows with cashNoteOnly N. The
								// insert does not set cashNoteOnly, so this finds the new row only
								// when the table stores N for it and no higher noteNo exists.
								oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);		
								li_noteno = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
								oleDbCommand1.Dispose();
								// A blank counterparty leaves ls_businessCode as a space and skips
								// the evidence insert entirely.
								ls_businessCode = " ";
								if (dw_list.GetItemString(i, "notecompany").Trim() != "") {
									ls_sql =  " select ";
									ls_sql += "		clientSn ";
									ls_sql += " from ";
									ls_sql += "		clientTable ";
									ls_sql += "	where ";
									ls_sql += "		clientName = @clientName";

									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
									oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
									// When no clientTable row matches, ExecuteScalar returns null
									// and the ToString call throws. The catch then reports missing
									// client data and no evidence row is written. Failures while
									// opening the second database or inserting land in the same
									// catch.
									try {
										ls_businessCode = oleDbCommand1.ExecuteScalar().ToString();

										// Evidence lives in the separate file taxAccount.dtz. Each
										// evidence block creates a new connection to it, while
										// oleDbConnection1 stays open throughout.
										OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
										if (millionaireMain.is_dbFolder == "기본 폴더" ) {
											oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
										}
										else {
											oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
										}
										oleDbConnection2.Open();

										ls_sql =  " insert into taxAccountGetTable ";
										ls_sql += "		(get_date, cp_name, totaltax, memo0, buy_date, totalmoney, as_stock, gettype, businessCode, noteNo) ";
										ls_sql += " values ";
										ls_sql += "		(@get_date, @cp_name, @totaltax, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @businessCode, @noteNo) ";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
										// The purchase evidence row stores notedate as both
										// get_date and buy_date, b_tax as totaltax, b_money as
										// totalmoney and li_noteno as noteNo; the update path
										// later finds the row again by that noteNo. memo0 takes
										// notememo as it is, without the blank-to-space rule.
										oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i, "notedate"));
										if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
											oleDbCommand1.Parameters.Add("@cp_name", " ");
										}
										else {
											oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i, "notecompany"));
										}
										oleDbCommand1.Parameters.Add("@totaltax", dw_list.GetItemDouble(i, "b_tax"));
										oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i, "notememo"));
										oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i, "notedate"));
										oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i, "b_money"));
										oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i, "notedetail"));
										oleDbCommand1.Parameters.Add("@gettype", " ");
										oleDbCommand1.Parameters.Add("@businessCode", ls_businessCode);
										oleDbCommand1.Parameters.Add("@noteNo", li_noteno);
										oleDbCommand1.ExecuteNonQuery();
										oleDbCommand1.Dispose();
										// The second connection is closed before setTax1 is called
										// on the MDI parent, and the cast requires that parent to
										// be a millionaireMain.
										oleDbConnection2.Close();

										((millionaireMain)this.MdiParent).setTax1(true);
									}
									catch(Exception) {
										MessageBox.Show("거래처 정보가 없어 세금 계산서 등의 증빙서를 자동 생성하지 않습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									}
									oleDbCommand1.Dispose();
								}
							}
						}
						else {	// 영세,비과세
							// Zero-rated or untaxed purchases (noterecipt 2) create evidence only
							// when ii_autoI is 1, and noterecipt 0, 1 or 5 creates none. Unlike
							// the taxed branch, no counterparty name or clientSn is needed.
							if (dw_list.GetItemDouble(i, "noterecipt") == 2 && ii_autoI == 1) {
								ls_sql =  " select ";
								ls_sql += "		max(noteNo) ";
								ls_sql += "	from ";
								ls_sql += "		noteData ";
								ls_sql += "	where ";
								ls_sql += "		cashNoteOnly = 'N' ";
								oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);		
								// The same highest-noteNo lookup as the taxed branch links the
								// evidence row to the note just inserted.
								li_noteno = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
								oleDbCommand1.Dispose();
								OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
								if (millionaireMain.is_dbFolder == "기본 폴더" ) {
									oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
								}
								else {
									oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
								}
								oleDbConnection2.Open();

								// This row stores the gross amount, b_money plus b_tax, as
								// totalmoney (10000 and 1000 give 11000) and sets ta_status to 계.
								// It leaves totaltax and businessCode out of the column list.
								ls_sql =  " insert into taxAccountGetTable ";
								ls_sql += "		(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
								ls_sql += " values ";
								ls_sql += "		(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";

								oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
								oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i, "notedate"));
								if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
									oleDbCommand1.Parameters.Add("@cp_name", " ");
								}
								else {
									oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i, "notecompany"));
								}
								oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i, "notememo"));
								oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i, "notedate"));
								oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax"));
								oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i, "notedetail"));
								oleDbCommand1.Parameters.Add("@gettype", " ");
								oleDbCommand1.Parameters.Add("@ta_status", "계");
								oleDbCommand1.Parameters.Add("@noteNo", li_noteno);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
								oleDbConnection2.Close();

								((millionaireMain)this.MdiParent).setTax1(true);
							}
						}
					}
					else {	// 매출 이면서 공급가액 또는 세액이 있을 경우
						// Sales side: when a_money and a_tax are both 0, the row gets no evidence
						// at all.
						if (dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax") != 0) {
							if (dw_list.GetItemDouble(i, "noterecipt") == 3 || dw_list.GetItemDouble(i, "noterecipt") == 4) {		// 과세
								// ii_autoOTax 1 creates an invoice for noterecipt 3 and 4, and
								// ii_autoOTax 2 only for 3. Any other setting creates no invoice
								// for taxed sales.
								if (ii_autoOTax == 1 || (ii_autoOTax == 2 && dw_list.GetItemDouble(i, "noterecipt") == 3)) {
									ls_sql =  " select ";
									ls_sql += "		max(noteNo) ";
									ls_sql += "	from ";
									ls_sql += "		noteData ";
									ls_sql += "	where ";
									ls_sql += "		cashNoteOnly = 'N' ";
									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);		
									li_noteno = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									oleDbCommand1.Dispose();
									// Without a counterparty name, no invoice row is created,
									// though the note row is already saved.
									if (dw_list.GetItemString(i, "notecompany").Trim() != "") {
										ls_cp_name = dw_list.GetItemString(i, "notecompany").Trim();

										ls_sql =  " select ";
										ls_sql += "		clientSn, type1, type2, cRepresent, address";
										ls_sql += "	from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany").Trim());
										oleDbDataReader = oleDbCommand1.ExecuteReader();
										// The counterparty fields are cleared before reading, so a
										// name with no match writes empty strings instead of the
										// previous row's values.
										ls_cp_register	= "";
										ls_cp_owner		= "";
										ls_cp_uptae		= "";
										ls_cp_jongmok	= "";
										ls_cp_address	= "";

										// clientTable columns map as follows: clientSn to
										// cp_register, type1 to cp_uptae, type2 to cp_jongmok,
										// cRepresent to cp_owner and address to cp_address. With
										// several matching rows, the last one read wins.
										while (oleDbDataReader.Read()) {
											ls_cp_register	= oleDbDataReader.GetString(0);
											ls_cp_owner		= oleDbDataReader.GetString(3);
											ls_cp_uptae		= oleDbDataReader.GetString(1);
											ls_cp_jongmok	= oleDbDataReader.GetString(2);
											ls_cp_address	= oleDbDataReader.GetString(4);
										}
										oleDbDataReader.Close();
										oleDbCommand1.Dispose();

										ls_sql =  " select ";
										ls_sql += "		clientSn ";
										ls_sql += " from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										// This second clientSn query acts as the existence check
										// inside the try. No match makes ToString throw into the
										// catch, which reports missing client data before anything
										// reaches the second database.
										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
										try {
											ls_businessCode = oleDbCommand1.ExecuteScalar().ToString();
											OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
											if (millionaireMain.is_dbFolder == "기본 폴더" ) {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											else {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											oleDbConnection2.Open();

											// ll_no becomes the ta_codeNo of the new invoice,
											// numbered within the note's year and month.
											long ll_no = 0;

											ls_sql =  " select ";
											ls_sql += "		max(ta_codeNo) ";
											ls_sql += "	from ";
											ls_sql += "		taxAccountTable ";
											ls_sql += "	where ";
											ls_sql += "		ac_year = @ac_year ";
											ls_sql += "		and ac_month = @ac_month ";

											// This reads the highest ta_codeNo stored for the same
											// year and month. An empty max or a failed query
											// starts from the month base instead.
											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											try {
												ls_date = oleDbCommand1.ExecuteScalar().ToString().Trim();
												if (ls_date == "") {
													// The month base is year times 1000000 plus month
													// times 10000. For 20200520 that is 2020000000 +
													// 50000 = 2020050000, so the month's first invoice
													// gets 2020050001 after the increment. The product
													// is computed as int and fits for years up to 2147.
													ll_no = Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(0, 4)) * 1000000 + (Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(4, 2)) * 10000);
												}
												else {
													// Otherwise the stored maximum is continued, so
													// 2020050003 becomes 2020050004 after the increment.
													ll_no = Convert.ToInt64(ls_date);
												}
											}
											catch(Exception) {
												ll_no = Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(0, 4)) * 1000000 + (Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(4, 2)) * 10000);
											}
											oleDbCommand1.Dispose();
											ll_no++;
											// ll_no is 1 only when the stored maximum was 0. In
											// that case the number becomes the yyyyMM slice
											// followed by 01, so 20200520 gives 20200501.
											if (ll_no == 1) {
												ll_no = Convert.ToInt64(Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(0, 6)).ToString() + "01");
											}

											// Convert.ToInt32 rounds to the nearest whole number
											// with ties to even, so 1000.5 becomes 1000 and 1001.5
											// becomes 1002. The invoice gets these rounded values,
											// while noteData keeps the grid doubles. An amount
											// outside int range throws into the catch.
											li_taxPay	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_money"));
											li_taxVat	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_tax"));
											// The total is the rounded pay plus the rounded vat:
											// 1000.5 and 100.5 give 1000 + 100 = 1100.
											li_taxTotal	= li_taxPay + li_taxVat;

											ls_sql =  " insert into taxAccountTable ";
											ls_sql += "		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
											ls_sql += "		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
											ls_sql += "		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
											ls_sql += "		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
											ls_sql += "		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
											ls_sql += "		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
											ls_sql += "		 cp_owner, bookho, ta_codeNo, totaltax, totalpay) ";
											ls_sql += " values ";
											ls_sql += "		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
											ls_sql += "		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
											ls_sql += "		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
											ls_sql += "		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
											ls_sql += "		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
											ls_sql += "		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
											ls_sql += "		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay) ";

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											// ac_space is 11 minus the character count of the
											// total: 11000 has 5 characters, which gives 6. A
											// negative total counts its minus sign, so -500 gives
											// 7.
											oleDbCommand1.Parameters.Add("@ac_space", 11 - li_taxTotal.ToString().Length);
											// Only the first of the four item slots is filled,
											// with month, day, item text, total, quantity 1, pay
											// and vat. Slots 2 to 4 get a space or 0.
											oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_month2", " ");
											oleDbCommand1.Parameters.Add("@ac_month3", " ");
											oleDbCommand1.Parameters.Add("@ac_month4", " ");
											oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											oleDbCommand1.Parameters.Add("@ac_day2", " ");
											oleDbCommand1.Parameters.Add("@ac_day3", " ");
											oleDbCommand1.Parameters.Add("@ac_day4", " ");
											oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i, "notedetail").Trim());
											oleDbCommand1.Parameters.Add("@ac_stock2", " ");
											oleDbCommand1.Parameters.Add("@ac_stock3", " ");
											oleDbCommand1.Parameters.Add("@ac_stock4", " ");
											oleDbCommand1.Parameters.Add("@ac_size1", " ");
											oleDbCommand1.Parameters.Add("@ac_size2", " ");
											oleDbCommand1.Parameters.Add("@ac_size3", " ");
											oleDbCommand1.Parameters.Add("@ac_size4", " ");
											// ld_val switches between 0 and 1 so the filler
											// numbers are passed as doubles. These Add calls must
											// still follow the column order of the SQL.
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_each1", li_taxTotal);
											oleDbCommand1.Parameters.Add("@ac_each2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each4", ld_val);
											ld_val = 1;
											oleDbCommand1.Parameters.Add("@ac_amount1", ld_val);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_amount2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay1", li_taxPay);
											oleDbCommand1.Parameters.Add("@ac_pay2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat1", li_taxVat);
											oleDbCommand1.Parameters.Add("@ac_vat2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat4", ld_val);
											// The own-company fields come from the
											// companyInformation read at the start of the click
											// and are the same for every invoice written in this
											// save.
											oleDbCommand1.Parameters.Add("@cm_owner", ls_cm_owner);
											oleDbCommand1.Parameters.Add("@cm_register", ls_cm_register);
											oleDbCommand1.Parameters.Add("@cm_name", ls_cm_name);
											oleDbCommand1.Parameters.Add("@cm_address", ls_cm_address);
											oleDbCommand1.Parameters.Add("@cm_uptae", ls_cm_uptae);
											oleDbCommand1.Parameters.Add("@cm_jongmok", ls_cm_jongmok);
											oleDbCommand1.Parameters.Add("@cp_register", ls_cp_register);
											oleDbCommand1.Parameters.Add("@cp_name", ls_cp_name);
											oleDbCommand1.Parameters.Add("@cp_address", ls_cp_address);
											oleDbCommand1.Parameters.Add("@cp_uptae", ls_cp_uptae);
											oleDbCommand1.Parameters.Add("@cp_jongmok", ls_cp_jongmok);
											oleDbCommand1.Parameters.Add("@memo0", " ");
											oleDbCommand1.Parameters.Add("@memo1", " ");
											oleDbCommand1.Parameters.Add("@memo2", " ");
											oleDbCommand1.Parameters.Add("@memo3", " ");
											oleDbCommand1.Parameters.Add("@memo4", " ");
											// totalmoney and total1 both carry the rounded gross
											// total; totals 2 to 4 are 0.
											oleDbCommand1.Parameters.Add("@totalmoney", li_taxTotal);
											oleDbCommand1.Parameters.Add("@total1", li_taxTotal);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@total2", ld_val);
											oleDbCommand1.Parameters.Add("@total3", ld_val);
											oleDbCommand1.Parameters.Add("@total4", ld_val);
											// bookno takes the year slice and bookho the month
											// slice of the note date.
											oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_check", "1");
											oleDbCommand1.Parameters.Add("@cp_owner", ls_cp_owner);
											oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											// This parameter name differs in case from @ta_codeNo
											// in the SQL; positional binding still puts ll_no into
											// the ta_codeNo column.
											oleDbCommand1.Parameters.Add("@ta_codeno", ll_no);

											//	totaltax 는 세액 부가세를 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											// The VAT digits are joined with single spaces: 1000
											// becomes 1 0 0 0 and 0 stays 0. A minus sign counts
											// as one more character, so -500 becomes - 5 0 0.
											ls_memoTemp = li_taxVat.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totaltax", ls_strVal);

											//	totalpay 는 공급가액 을 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											// The supply amount gets the same spacing, so 10000
											// becomes 1 0 0 0 0.
											ls_memoTemp = li_taxPay.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totalpay", ls_strVal);
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											// The new invoice key is read as the highest ta_no in
											// taxAccountTable right after the insert, on the same
											// second connection.
											ls_sql =  " select ";
											ls_sql += "		max(ta_no) ";
											ls_sql += "	from ";
											ls_sql += "		taxAccountTable ";

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											li_taxNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
											oleDbCommand1.Dispose();
											oleDbConnection2.Close();

											// Storing ta_no on the note row links the note to its
											// invoice. The update path reads this link to decide
											// whether to update or remove the invoice; both
											// numbers are formatted into the SQL text.
											ls_sql =  " update ";
											ls_sql += "		noteData ";
											ls_sql += "	set ";
											ls_sql += "		ta_no = " + li_taxNo.ToString();
											ls_sql += " where ";
											ls_sql += "		noteNo = " + li_noteno.ToString();
											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											((millionaireMain)this.MdiParent).setTax2(true);
										}
										catch(Exception) {
											// Anything thrown from the clientSn lookup through the
											// noteData link update ends here, and the save goes on
											// to the next row. Statements that ran before the
											// throw are not undone.
											MessageBox.Show("거래처 정보가 없어 세금계산서를 자동으로 생성하지 않았습니다.\r\n\r\n세금계산서를 자동으로 생성하시려면 [업무] -> [거래업체관리] 에서 거래처를 우선 등록해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										}
										oleDbCommand1.Dispose();
									}
								}
							}
							else {	// 영세,비과세
								// Zero-rated or untaxed sales (noterecipt 2) need ii_autoO set to
								// 1 and a counterparty name before an invoice is created.
								if (dw_list.GetItemDouble(i, "noterecipt") == 2 && ii_autoO == 1) {
									ls_sql =  " select ";
									ls_sql += "		max(noteNo) ";
									ls_sql += "	from ";
									ls_sql += "		noteData ";
									ls_sql += "	where ";
									ls_sql += "		cashNoteOnly = 'N' ";
									// The new note's key is found the same way as in the other
									// insert branches.
									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);		
									li_noteno = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									oleDbCommand1.Dispose();
									if (dw_list.GetItemString(i, "notecompany").Trim() != "") {
										ls_cp_name = dw_list.GetItemString(i, "notecompany").Trim();

										ls_sql =  " select ";
										ls_sql += "		clientSn, type1, type2, cRepresent, address";
										ls_sql += "	from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany").Trim());
										oleDbDataReader = oleDbCommand1.ExecuteReader();
										ls_cp_register	= "";
										ls_cp_owner		= "";
										ls_cp_uptae		= "";
										ls_cp_jongmok	= "";
										ls_cp_address	= "";

										while (oleDbDataReader.Read()) {
											ls_cp_register	= oleDbDataReader.GetString(0);
											ls_cp_owner		= oleDbDataReader.GetString(3);
											ls_cp_uptae		= oleDbDataReader.GetString(1);
											ls_cp_jongmok	= oleDbDataReader.GetString(2);
											ls_cp_address	= oleDbDataReader.GetString(4);
										}
										oleDbDataReader.Close();
										oleDbCommand1.Dispose();

										ls_sql =  " select ";
										ls_sql += "		clientSn ";
										ls_sql += " from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
										try {
											ls_businessCode = oleDbCommand1.ExecuteScalar().ToString();
											OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
											if (millionaireMain.is_dbFolder == "기본 폴더" ) {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											else {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											oleDbConnection2.Open();

											// This uses the same invoice layout and rounding as
											// the taxed sales branch, but no per-month number is
											// computed, and the row is also given ta_status and
											// ta_type values.
											li_taxPay	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_money"));
											li_taxVat	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_tax"));
											li_taxTotal	= li_taxPay + li_taxVat;

											ls_sql =  " insert into taxAccountTable ";
											ls_sql += "		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
											ls_sql += "		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
											ls_sql += "		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
											ls_sql += "		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
											ls_sql += "		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
											ls_sql += "		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
											ls_sql += "		 cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
											ls_sql += " values ";
											ls_sql += "		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
											ls_sql += "		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
											ls_sql += "		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
											ls_sql += "		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
											ls_sql += "		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
											ls_sql += "		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
											ls_sql += "		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											oleDbCommand1.Parameters.Add("@ac_space", 11 - li_taxTotal.ToString().Length);
											oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_month2", " ");
											oleDbCommand1.Parameters.Add("@ac_month3", " ");
											oleDbCommand1.Parameters.Add("@ac_month4", " ");
											oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											oleDbCommand1.Parameters.Add("@ac_day2", " ");
											oleDbCommand1.Parameters.Add("@ac_day3", " ");
											oleDbCommand1.Parameters.Add("@ac_day4", " ");
											oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i, "notedetail").Trim());
											oleDbCommand1.Parameters.Add("@ac_stock2", " ");
											oleDbCommand1.Parameters.Add("@ac_stock3", " ");
											oleDbCommand1.Parameters.Add("@ac_stock4", " ");
											oleDbCommand1.Parameters.Add("@ac_size1", " ");
											oleDbCommand1.Parameters.Add("@ac_size2", " ");
											oleDbCommand1.Parameters.Add("@ac_size3", " ");
											oleDbCommand1.Parameters.Add("@ac_size4", " ");
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_each1", li_taxTotal);
											oleDbCommand1.Parameters.Add("@ac_each2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each4", ld_val);
											ld_val = 1;
											oleDbCommand1.Parameters.Add("@ac_amount1", ld_val);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_amount2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay1", li_taxPay);
											oleDbCommand1.Parameters.Add("@ac_pay2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat1", li_taxVat);
											oleDbCommand1.Parameters.Add("@ac_vat2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat4", ld_val);
											oleDbCommand1.Parameters.Add("@cm_owner", ls_cm_owner);
											oleDbCommand1.Parameters.Add("@cm_register", ls_cm_register);
											oleDbCommand1.Parameters.Add("@cm_name", ls_cm_name);
											oleDbCommand1.Parameters.Add("@cm_address", ls_cm_address);
											oleDbCommand1.Parameters.Add("@cm_uptae", ls_cm_uptae);
											oleDbCommand1.Parameters.Add("@cm_jongmok", ls_cm_jongmok);
											oleDbCommand1.Parameters.Add("@cp_register", ls_cp_register);
											oleDbCommand1.Parameters.Add("@cp_name", ls_cp_name);
											oleDbCommand1.Parameters.Add("@cp_address", ls_cp_address);
											oleDbCommand1.Parameters.Add("@cp_uptae", ls_cp_uptae);
											oleDbCommand1.Parameters.Add("@cp_jongmok", ls_cp_jongmok);
											oleDbCommand1.Parameters.Add("@memo0", " ");
											oleDbCommand1.Parameters.Add("@memo1", " ");
											oleDbCommand1.Parameters.Add("@memo2", " ");
											oleDbCommand1.Parameters.Add("@memo3", " ");
											oleDbCommand1.Parameters.Add("@memo4", " ");
											oleDbCommand1.Parameters.Add("@totalmoney", li_taxTotal);
											oleDbCommand1.Parameters.Add("@total1", li_taxTotal);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@total2", ld_val);
											oleDbCommand1.Parameters.Add("@total3", ld_val);
											oleDbCommand1.Parameters.Add("@total4", ld_val);
											oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_check", "1");
											oleDbCommand1.Parameters.Add("@cp_owner", ls_cp_owner);
											oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											// ld_val is 0 at this point, so the ta_codeNo column
											// receives 0.
											oleDbCommand1.Parameters.Add("@ta_codeno", ld_val);

											//	totaltax 는 세액 부가세를 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											ls_memoTemp = li_taxVat.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totaltax", ls_strVal);

											//	totalpay 는 공급가액 을 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											ls_memoTemp = li_taxPay.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totalpay", ls_strVal);
											// The two extra columns at the end of the SQL list are
											// filled here, last, to match their position:
											// ta_status gets 계 and ta_type gets O.
											oleDbCommand1.Parameters.Add("@ta_status", "계");
											oleDbCommand1.Parameters.Add("@ta_type", "O");
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											ls_sql =  " select ";
											ls_sql += "		max(ta_no) ";
											ls_sql += "	from ";
											ls_sql += "		taxAccountTable ";

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											li_taxNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
											oleDbCommand1.Dispose();
											oleDbConnection2.Close();

											ls_sql =  " update ";
											ls_sql += "		noteData ";
											ls_sql += "	set ";
											ls_sql += "		ta_no = " + li_taxNo.ToString();
											ls_sql += " where ";
											ls_sql += "		noteNo = " + li_noteno.ToString();
											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											((millionaireMain)this.MdiParent).setTax2(true);
										}
										catch(Exception ex) {
											// The first message shows ls_sql, the last statement
											// built before the failure, with the exception text as
											// its caption; the general message follows.
											MessageBox.Show(ls_sql, ex.Message);
											MessageBox.Show("거래처 정보가 없거나 세금 계산서 자동 생성에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										}
										oleDbCommand1.Dispose();
									}
								}
							}
						}
					}
				}
				else {
					// Rows that are not new overwrite every stored noteData column by noteno, with
					// the same space and cash-total rules as the insert.
					ls_sql =  " update ";
					ls_sql += "		noteData ";
					ls_sql += " set ";
					ls_sql += "		notedate = @notedate, ";
					ls_sql += "		codeid = @codeid, ";
					ls_sql += "		notecompany = @notecompany, ";
					ls_sql += "		notedetail = @notedetail, ";
					ls_sql += "		a_money = @a_money, ";
					ls_sql += "		a_tax = @a_tax, ";
					ls_sql += "		b_money = @b_money, ";
					ls_sql += "		b_tax = @b_tax, ";
					ls_sql += "		a_cashNoteMoney = @a_cashNoteMoney, ";
					ls_sql += "		b_cashNoteMoney = @b_cashNoteMoney, ";
					ls_sql += "		c_money = @c_money, ";
					ls_sql += "		c_tax = @c_tax, ";
					ls_sql += "		noterecipt = @noterecipt, ";
					ls_sql += "		notememo = @notememo, ";
					ls_sql += "		p_no = @p_no ";
					ls_sql += "	where ";
					ls_sql += "		noteno = @noteno ";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "notedate"));
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
					if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
						oleDbCommand1.Parameters.Add("@notecompany", " ");
					}
					else {
						oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "notecompany"));
					}
					if (dw_list.GetItemString(i, "notedetail").Trim() == "") {
						oleDbCommand1.Parameters.Add("@notedetail", " ");
					}
					else {
						oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "notedetail"));
					}
					oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "a_money"));
					oleDbCommand1.Parameters.Add("@a_tax", dw_list.GetItemDouble(i, "a_tax"));
					oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "b_money"));
					oleDbCommand1.Parameters.Add("@b_tax", dw_list.GetItemDouble(i, "b_tax"));
					oleDbCommand1.Parameters.Add("@a_cashNoteMoney", dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax"));
					oleDbCommand1.Parameters.Add("@b_cashNoteMoney", dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax"));
					oleDbCommand1.Parameters.Add("@c_money", dw_list.GetItemDouble(i, "c_money"));
					oleDbCommand1.Parameters.Add("@c_tax", dw_list.GetItemDouble(i, "c_tax"));
					oleDbCommand1.Parameters.Add("@noterecipt", dw_list.GetItemDouble(i, "noterecipt"));
					if (dw_list.GetItemString(i, "notememo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@notememo", " ");
					}
					else {
						oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(i, "notememo"));
					}
					oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));
					oleDbCommand1.Parameters.Add("@noteno", dw_list.GetItemDouble(i, "noteno"));
					// A failed update is shown with caption 체크8 and does not stop the rest of this
					// row or the rows after it.
					try {
						oleDbCommand1.ExecuteNonQuery();
					}
					catch(Exception ex) {
						MessageBox.Show(ex.Message, "체크8");
					}	
					oleDbCommand1.Dispose();

					// When noterecipt is no longer 2, 3 or 4, any evidence linked through ta_no is
					// removed. A ta_no of 0 means no link, and nothing is deleted.
					if (dw_list.GetItemDouble(i, "noterecipt") != 2 && dw_list.GetItemDouble(i, "noterecipt") != 3 && dw_list.GetItemDouble(i, "noterecipt") != 4) {
						li_noteno = Convert.ToInt32(dw_list.GetItemDouble(i, "noteno"));
						ls_sql =  " select ";
						ls_sql += "		ta_no ";
						ls_sql += "	from ";
						ls_sql += "		noteData ";
						ls_sql += "	where ";
						ls_sql += "		noteNo = " + li_noteno.ToString();

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
						li_taxNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						// The link on the note row is cleared first, then the evidence row is
						// deleted in the second database.
						if (li_taxNo > 0) {
							ls_sql =  " update  ";
							ls_sql += "		noteData ";
							ls_sql += "	set ";
							ls_sql += "		ta_no = 0 ";
							ls_sql += "	where ";
							ls_sql += "		noteNo = " + li_noteno.ToString();

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();

							// The second database is opened only when a link exists to remove.
							OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
							if (millionaireMain.is_dbFolder == "기본 폴더" ) {
								oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
							}
							else {
								oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
							}
							oleDbConnection2.Open();

							// The amounts choose the table. A nonzero b_money plus b_tax deletes
							// from taxAccountGetTable; otherwise a nonzero sales sum deletes from
							// taxAccountTable. When both sums are 0, neither table is touched,
							// though the link is already cleared.
							if (dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax") != 0) {
								ls_sql =  " delete from ";
								ls_sql += "		taxAccountGetTable ";
								ls_sql += "	where ";
								ls_sql += "		ta_no = " + li_taxNo.ToString();
								oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();

								((millionaireMain)this.MdiParent).setTax1(true);
							}
							else {
								if (dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax") != 0) {
									ls_sql =  " delete from ";
									ls_sql += "		taxAccountTable ";
									ls_sql += "	where ";
									ls_sql += "		ta_no = " + li_taxNo.ToString();
									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
									oleDbCommand1.ExecuteNonQuery();
									oleDbCommand1.Dispose();

									((millionaireMain)this.MdiParent).setTax2(true);
								}
							}
							oleDbConnection2.Close();
						}
					}

					// Stock rows tied to this note are looked up in stockOutTable when codeType is
					// 1 and in stockInTable otherwise. ll_sell_money holds the count, or 0 when
					// the query fails.
					ls_sql = " select ";
					ls_sql += "		count(*) ";
					ls_sql += "	from ";
					if (dw_list.GetItemString(i, "codeType") == "1") {
						ls_sql += "		stockOutTable ";
					}
					else {
						ls_sql += "		stockInTable ";
					}
					ls_sql += "	where ";
					ls_sql += "		noteNo = " + dw_list.GetItemDouble(i, "noteno").ToString();

					ll_sell_money	= 0;
					oleDbCommand1	= new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					try {
						ll_sell_money = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch(Exception) {
						ll_sell_money = 0;
					}
					oleDbCommand1.Dispose();
					// Only existing stock rows are updated, with the gross amount formatted into
					// the SQL text. For codeType 1, a_money 10000 and a_tax 1000 write
					// st_sell_money = 11000; other types write b_money plus b_tax into st_money.
					if (ll_sell_money > 0) {
						ls_sql = "	update ";
						if (dw_list.GetItemString(i, "codeType") == "1") {
							ls_sql += "		stockOutTable ";
						}
						else {
							ls_sql += "		stockInTable ";
						}
						ls_sql += " set ";
						if (dw_list.GetItemString(i, "codeType") == "1") {
							ls_sql += "		st_sell_to = @st_sell_to, ";
							ll_sell_money = dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax");
							ls_sql += "		st_sell_money = " + ll_sell_money.ToString();
						}
						else {
							ll_sell_money = dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax");
							ls_sql += "		st_buy_from = @st_buy_from, ";
							ls_sql += "		st_money = " + ll_sell_money.ToString();
						}
						ls_sql += "	where ";
						ls_sql += "		noteNo = " + dw_list.GetItemDouble(i, "noteno").ToString();

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);

						// The counterparty parameter follows the same codeType choice, and a blank
						// name is stored as a space.
						if (dw_list.GetItemString(i, "codeType") == "1") {
							if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
								oleDbCommand1.Parameters.Add("@st_sell_to", " ");
							}
							else {
								oleDbCommand1.Parameters.Add("@st_sell_to", dw_list.GetItemString(i, "notecompany"));
							}
						}
						else {
							if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
								oleDbCommand1.Parameters.Add("@st_buy_from", " ");
							}
							else {
								oleDbCommand1.Parameters.Add("@st_buy_from", dw_list.GetItemString(i, "notecompany"));
							}
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}

					// On update, purchase evidence is refreshed only for noterecipt 3 with
					// ii_autoITax 1. noterecipt 4 leads to neither inner branch here, while the
					// insert path also handles 4.
					if (dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax") != 0) {	// 매입 이면서 공급가액 또는 세액이 있을 경우
						if (dw_list.GetItemDouble(i, "noterecipt") == 3) {		// 과세
							if (ii_autoITax == 1) {
								li_noteno = Convert.ToInt32(dw_list.GetItemDouble(i, "noteno"));
								// ls_businessCode starts as a space, so a blank counterparty still
								// runs the update with a space. A name with no clientTable match
								// makes ToString throw, turns the code into an empty string and
								// skips the update.
								ls_businessCode = " ";
								if (dw_list.GetItemString(i, "notecompany").Trim() != "") {
									ls_sql =  " select ";
									ls_sql += "		clientSn ";
									ls_sql += " from ";
									ls_sql += "		clientTable ";
									ls_sql += "	where ";
									ls_sql += "		clientName = @clientName";

									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
									oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany").Trim());
									try {
										ls_businessCode = oleDbCommand1.ExecuteScalar().ToString();
									}
									catch(Exception) {
										ls_businessCode = "";
									}
									oleDbCommand1.Dispose();
								}

								if (ls_businessCode != "") {
									OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
									if (millionaireMain.is_dbFolder == "기본 폴더" ) {
										oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
									}
									else {
										oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
									}
									oleDbConnection2.Open();

									// The evidence row is found by noteNo. If no row has that
									// noteNo, the update changes nothing and no row is created.
									// setTax1 is called after this block whether or not the update
									// ran.
									ls_sql =  " update ";
									ls_sql += "		taxAccountGetTable ";
									ls_sql += "	set ";
									ls_sql += "		get_date = @get_date, ";
									ls_sql += "		cp_name = @cp_name, ";
									ls_sql += "		totaltax = @totaltax, ";
									ls_sql += "		memo0 = @memo0, ";
									ls_sql += "		buy_date = @buy_date, ";
									ls_sql += "		totalmoney = @totalmoney, ";
									ls_sql += "		as_stock = @as_stock, ";
									ls_sql += "		gettype = @gettype, ";
									ls_sql += "		businessCode = @businessCode ";
									ls_sql += " where ";
									ls_sql += "		noteNo = @noteNo ";
									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
									oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i, "notedate"));
									if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
										oleDbCommand1.Parameters.Add("@cp_name", " ");
									}
									else {
										oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i, "notecompany"));
									}
									// Amounts are refreshed from the grid with the same split as
									// the insert: totaltax from b_tax and totalmoney from b_money.
									oleDbCommand1.Parameters.Add("@totaltax", dw_list.GetItemDouble(i, "b_tax"));
									oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i, "notememo"));
									oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i, "notedate"));
									oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i, "b_money"));
									oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i, "notedetail"));
									oleDbCommand1.Parameters.Add("@gettype", " ");
									oleDbCommand1.Parameters.Add("@businessCode", ls_businessCode);
									oleDbCommand1.Parameters.Add("@noteNo", li_noteno);
									oleDbCommand1.ExecuteNonQuery();
									oleDbCommand1.Dispose();
									oleDbConnection2.Close();
								}
								((millionaireMain)this.MdiParent).setTax1(true);
							}
						}
						else {	// 영세,비과세
							// Zero-rated purchase evidence is refreshed by noteNo under the same
							// noterecipt 2 and ii_autoI 1 condition as the insert, with the gross
							// b_money plus b_tax as totalmoney.
							if (dw_list.GetItemDouble(i, "noterecipt") == 2 && ii_autoI == 1) {
								li_noteno = Convert.ToInt32(dw_list.GetItemDouble(i, "noteno"));
								OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
								if (millionaireMain.is_dbFolder == "기본 폴더" ) {
									oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
								}
								else {
									oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
								}
								oleDbConnection2.Open();

								ls_sql =  " update ";
								ls_sql += "		taxAccountGetTable ";
								ls_sql += "	set ";
								ls_sql += "		get_date = @get_date, ";
								ls_sql += "		cp_name = @cp_name, ";
								ls_sql += "		memo0 = @memo0, ";
								ls_sql += "		buy_date = @buy_date, ";
								ls_sql += "		totalmoney = @totalmoney, ";
								ls_sql += "		as_stock = @as_stock, ";
								ls_sql += "		gettype = @gettype, ";
								ls_sql += "		ta_status = @ta_status ";
								ls_sql += " where ";
								ls_sql += "		noteNo = @noteNo ";
								oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
								oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i, "notedate"));
								if (dw_list.GetItemString(i, "notecompany").Trim() == "") {
									oleDbCommand1.Parameters.Add("@cp_name", " ");
								}
								else {
									oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i, "notecompany"));
								}
								oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i, "notememo"));
								oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i, "notedate"));
								oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i, "b_money") + dw_list.GetItemDouble(i, "b_tax"));
								oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i, "notedetail"));
								oleDbCommand1.Parameters.Add("@gettype", " ");
								oleDbCommand1.Parameters.Add("@ta_status", "계");
								oleDbCommand1.Parameters.Add("@noteNo", li_noteno);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
								oleDbConnection2.Close();

								((millionaireMain)this.MdiParent).setTax1(true);
							}
						}
					}
					else {	// 매출 이면서 공급가액 또는 세액이 있을 경우
						// On update, sales invoices are refreshed only for noterecipt 3 with
						// ii_autoOTax 1; noterecipt 4 changes nothing here.
						if (dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax") != 0) {
							if (dw_list.GetItemDouble(i, "noterecipt") == 3) {		// 과세
								if (ii_autoOTax == 1) {
									li_noteno = Convert.ToInt32(dw_list.GetItemDouble(i, "noteno"));
									ls_sql =  " select ";
									ls_sql += "		ta_no ";
									ls_sql += "	from ";
									ls_sql += "		noteData ";
									ls_sql += "	where ";
									ls_sql += "		noteNo = " + li_noteno.ToString();

									// The stored ta_no locates the invoice. A row with no link (0)
									// or a blank counterparty gets no invoice update, and no
									// invoice is created for it.
									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
									li_taxNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									oleDbCommand1.Dispose();
									if (dw_list.GetItemString(i, "notecompany").Trim() != "" && li_taxNo > 0) {
										ls_cp_name = dw_list.GetItemString(i, "notecompany").Trim();

										ls_sql =  " select ";
										ls_sql += "		clientSn, type1, type2, cRepresent, address";
										ls_sql += "	from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany").Trim());
										oleDbDataReader = oleDbCommand1.ExecuteReader();
										ls_cp_register	= "";
										ls_cp_owner		= "";
										ls_cp_uptae		= "";
										ls_cp_jongmok	= "";
										ls_cp_address	= "";

										while (oleDbDataReader.Read()) {
											ls_cp_register	= oleDbDataReader.GetString(0);
											ls_cp_owner		= oleDbDataReader.GetString(3);
											ls_cp_uptae		= oleDbDataReader.GetString(1);
											ls_cp_jongmok	= oleDbDataReader.GetString(2);
											ls_cp_address	= oleDbDataReader.GetString(4);
										}
										oleDbDataReader.Close();
										oleDbCommand1.Dispose();

										ls_sql =  " select ";
										ls_sql += "		clientSn ";
										ls_sql += " from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
										try {
											ls_businessCode = oleDbCommand1.ExecuteScalar().ToString();
											OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
											if (millionaireMain.is_dbFolder == "기본 폴더" ) {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											else {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											oleDbConnection2.Open();

											// The invoice is rewritten from the current row with
											// the same layout and rounding as the insert, and it
											// is matched by the ta_no read above.
											li_taxPay	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_money"));
											li_taxVat	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_tax"));
											li_taxTotal	= li_taxPay + li_taxVat;
											ls_sql =  " update ";
											ls_sql += "		taxAccountTable ";
											ls_sql += "	set ";
											ls_sql += "		ac_year = @ac_year, ";
											ls_sql += "		ac_month = @ac_month, ";
											ls_sql += "		ac_day = @ac_day, ";
											ls_sql += "		ac_space = @ac_space, ";
											ls_sql += "		ac_month1 = @ac_month1, ";
											ls_sql += "		ac_month2 = @ac_month2, ";
											ls_sql += "		ac_month3 = @ac_month3, ";
											ls_sql += "		ac_month4 = @ac_month4, ";
											ls_sql += "		ac_day1 = @ac_day1, ";
											ls_sql += "		ac_day2 = @ac_day2, ";
											ls_sql += "		ac_day3 = @ac_day3, ";
											ls_sql += "		ac_day4 = @ac_day4, ";
											ls_sql += "		ac_stock1 = @ac_stock1, ";
											ls_sql += "		ac_stock2 = @ac_stock2, ";
											ls_sql += "		ac_stock3 = @ac_stock3, ";
											ls_sql += "		ac_stock4 = @ac_stock4, ";
											ls_sql += "		ac_size1 = @ac_size1, ";
											ls_sql += "		ac_size2 = @ac_size2, ";
											ls_sql += "		ac_size3 = @ac_size3, ";
											ls_sql += "		ac_size4 = @ac_size4, ";
											ls_sql += "		ac_each1 = @ac_each1, ";
											ls_sql += "		ac_each2 = @ac_each2, ";
											ls_sql += "		ac_each3 = @ac_each3, ";
											ls_sql += "		ac_each4 = @ac_each4, ";
											ls_sql += "		ac_amount1 = @ac_amount1, ";
											ls_sql += "		ac_amount2 = @ac_amount2, ";
											ls_sql += "		ac_amount3 = @ac_amount3, ";
											ls_sql += "		ac_amount4 = @ac_amount4, ";
											ls_sql += "		ac_pay1 = @ac_pay1, ";
											ls_sql += "		ac_pay2 = @ac_pay2, ";
											ls_sql += "		ac_pay3 = @ac_pay3, ";
											ls_sql += "		ac_pay4 = @ac_pay4, ";
											ls_sql += "		ac_vat1 = @ac_vat1, ";
											ls_sql += "		ac_vat2 = @ac_vat2, ";
											ls_sql += "		ac_vat3 = @ac_vat3, ";
											ls_sql += "		ac_vat4 = @ac_vat4, ";
											ls_sql += "		cm_owner = @cm_owner, ";
											ls_sql += "		cm_register = @cm_register, ";
											ls_sql += "		cm_name = @cm_name, ";
											ls_sql += "		cm_address = @cm_address, ";
											ls_sql += "		cm_uptae = @cm_uptae, ";
											ls_sql += "		cm_jongmok = @cm_jongmok, ";
											ls_sql += "		cp_register = @cp_register, ";
											ls_sql += "		cp_name = @cp_name, ";
											ls_sql += "		cp_address = @cp_address, ";
											ls_sql += "		cp_uptae = @cp_uptae, ";
											ls_sql += "		cp_jongmok = @cp_jongmok, ";
											ls_sql += "		memo0 = @memo0, ";
											ls_sql += "		memo1 = @memo1, ";
											ls_sql += "		memo2 = @memo2, ";
											ls_sql += "		memo3 = @memo3, ";
											ls_sql += "		memo4 = @memo4, ";
											ls_sql += "		totalmoney = @totalmoney, ";
											ls_sql += "		total1 = @total1, ";
											ls_sql += "		total2 = @total2, ";
											ls_sql += "		total3 = @total3, ";
											ls_sql += "		total4 = @total4, ";
											ls_sql += "		bookno = @bookno, ";
											ls_sql += "		ac_check = @ac_check, ";
											ls_sql += "		cp_owner = @cp_owner, ";
											ls_sql += "		bookho = @bookho, ";
											ls_sql += "		ta_codeNo = @ta_codeNo, ";
											ls_sql += "		totaltax = @totaltax, ";
											ls_sql += "		totalpay = @totalpay ";
											ls_sql += " where ";
											// The invoice row is addressed by the ta_no from the
											// note row, formatted into the SQL text rather than
											// bound as a parameter.
											ls_sql += "		ta_no = " + li_taxNo.ToString();

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											// ac_space and the spaced totals are recomputed from
											// the new amounts, so a change from 9999 to 10000
											// moves ac_space from 7 to 6.
											oleDbCommand1.Parameters.Add("@ac_space", 11 - li_taxTotal.ToString().Length);
											oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_month2", " ");
											oleDbCommand1.Parameters.Add("@ac_month3", " ");
											oleDbCommand1.Parameters.Add("@ac_month4", " ");
											oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											oleDbCommand1.Parameters.Add("@ac_day2", " ");
											oleDbCommand1.Parameters.Add("@ac_day3", " ");
											oleDbCommand1.Parameters.Add("@ac_day4", " ");
											oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i, "notedetail").Trim());
											oleDbCommand1.Parameters.Add("@ac_stock2", " ");
											oleDbCommand1.Parameters.Add("@ac_stock3", " ");
											oleDbCommand1.Parameters.Add("@ac_stock4", " ");
											oleDbCommand1.Parameters.Add("@ac_size1", " ");
											oleDbCommand1.Parameters.Add("@ac_size2", " ");
											oleDbCommand1.Parameters.Add("@ac_size3", " ");
											oleDbCommand1.Parameters.Add("@ac_size4", " ");
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_each1", li_taxTotal);
											oleDbCommand1.Parameters.Add("@ac_each2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each4", ld_val);
											ld_val = 1;
											oleDbCommand1.Parameters.Add("@ac_amount1", ld_val);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_amount2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay1", li_taxPay);
											oleDbCommand1.Parameters.Add("@ac_pay2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat1", li_taxVat);
											oleDbCommand1.Parameters.Add("@ac_vat2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat4", ld_val);
											oleDbCommand1.Parameters.Add("@cm_owner", ls_cm_owner);
											oleDbCommand1.Parameters.Add("@cm_register", ls_cm_register);
											oleDbCommand1.Parameters.Add("@cm_name", ls_cm_name);
											oleDbCommand1.Parameters.Add("@cm_address", ls_cm_address);
											oleDbCommand1.Parameters.Add("@cm_uptae", ls_cm_uptae);
											oleDbCommand1.Parameters.Add("@cm_jongmok", ls_cm_jongmok);
											oleDbCommand1.Parameters.Add("@cp_register", ls_cp_register);
											oleDbCommand1.Parameters.Add("@cp_name", ls_cp_name);
											oleDbCommand1.Parameters.Add("@cp_address", ls_cp_address);
											oleDbCommand1.Parameters.Add("@cp_uptae", ls_cp_uptae);
											oleDbCommand1.Parameters.Add("@cp_jongmok", ls_cp_jongmok);
											oleDbCommand1.Parameters.Add("@memo0", " ");
											oleDbCommand1.Parameters.Add("@memo1", " ");
											oleDbCommand1.Parameters.Add("@memo2", " ");
											oleDbCommand1.Parameters.Add("@memo3", " ");
											oleDbCommand1.Parameters.Add("@memo4", " ");
											oleDbCommand1.Parameters.Add("@totalmoney", li_taxTotal);
											oleDbCommand1.Parameters.Add("@total1", li_taxTotal);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@total2", ld_val);
											oleDbCommand1.Parameters.Add("@total3", ld_val);
											oleDbCommand1.Parameters.Add("@total4", ld_val);
											oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_check", "1");
											oleDbCommand1.Parameters.Add("@cp_owner", ls_cp_owner);
											oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											// ld_val is 0 at this point, so the update writes 0
											// into ta_codeNo.
											oleDbCommand1.Parameters.Add("@ta_codeno", ld_val);

											//	totaltax 는 세액 부가세를 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											ls_memoTemp = li_taxVat.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totaltax", ls_strVal);

											//	totalpay 는 공급가액 을 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											ls_memoTemp = li_taxPay.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totalpay", ls_strVal);
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											// After the update, the highest ta_no in
											// taxAccountTable is read and written back to the note
											// row as its link.
											ls_sql =  " select ";
											ls_sql += "		max(ta_no) ";
											ls_sql += "	from ";
											ls_sql += "		taxAccountTable ";

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											li_taxNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
											oleDbCommand1.Dispose();
											oleDbConnection2.Close();

											ls_sql =  " update ";
											ls_sql += "		noteData ";
											ls_sql += "	set ";
											ls_sql += "		ta_no = " + li_taxNo.ToString();
											ls_sql += " where ";
											ls_sql += "		noteNo = " + li_noteno.ToString();
											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											((millionaireMain)this.MdiParent).setTax2(true);
										}
										catch(Exception ex) {
											// This reports failures the same way as the insert
											// branches: first the last SQL text built, with the
											// exception text as caption, then the general message.
											MessageBox.Show(ls_sql, ex.Message);
											MessageBox.Show("거래처 정보가 없거나 세금 계산서 자동 생성에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										}
										oleDbCommand1.Dispose();
									}
								}
							}
							else {	// 영세,비과세
								// Zero-rated sales invoices are refreshed under noterecipt 2 with
								// ii_autoO 1. This update does not set ta_status or ta_type.
								if (dw_list.GetItemDouble(i, "noterecipt") == 2 && ii_autoO == 1) {
									li_noteno = Convert.ToInt32(dw_list.GetItemDouble(i, "noteno"));
									ls_sql =  " select ";
									ls_sql += "		ta_no ";
									ls_sql += "	from ";
									ls_sql += "		noteData ";
									ls_sql += "	where ";
									ls_sql += "		noteNo = " + li_noteno.ToString();

									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
									li_taxNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									oleDbCommand1.Dispose();
									if (dw_list.GetItemString(i, "notecompany").Trim() != "" && li_taxNo > 0) {
										ls_cp_name = dw_list.GetItemString(i, "notecompany").Trim();

										ls_sql =  " select ";
										ls_sql += "		clientSn, type1, type2, cRepresent, address";
										ls_sql += "	from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany").Trim());
										oleDbDataReader = oleDbCommand1.ExecuteReader();
										ls_cp_register	= "";
										ls_cp_owner		= "";
										ls_cp_uptae		= "";
										ls_cp_jongmok	= "";
										ls_cp_address	= "";

										while (oleDbDataReader.Read()) {
											ls_cp_register	= oleDbDataReader.GetString(0);
											ls_cp_owner		= oleDbDataReader.GetString(3);
											ls_cp_uptae		= oleDbDataReader.GetString(1);
											ls_cp_jongmok	= oleDbDataReader.GetString(2);
											ls_cp_address	= oleDbDataReader.GetString(4);
										}
										oleDbDataReader.Close();
										oleDbCommand1.Dispose();

										ls_sql =  " select ";
										ls_sql += "		clientSn ";
										ls_sql += " from ";
										ls_sql += "		clientTable ";
										ls_sql += "	where ";
										ls_sql += "		clientName = @clientName";

										oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
										try {
											ls_businessCode = oleDbCommand1.ExecuteScalar().ToString();
											OleDbConnection oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
											if (millionaireMain.is_dbFolder == "기본 폴더" ) {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_exePath + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											else {
												oleDbConnection2.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\taxAccount.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
											}
											oleDbConnection2.Open();

											// The untaxed sales update reuses the taxed column
											// list, with the current rounded amounts, and writes 0
											// into ta_codeNo.
											li_taxPay	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_money"));
											li_taxVat	= Convert.ToInt32(dw_list.GetItemDouble(i, "a_tax"));
											li_taxTotal	= li_taxPay + li_taxVat;
											ls_sql =  " update ";
											ls_sql += "		taxAccountTable ";
											ls_sql += "	set ";
											ls_sql += "		ac_year = @ac_year, ";
											ls_sql += "		ac_month = @ac_month, ";
											ls_sql += "		ac_day = @ac_day, ";
											ls_sql += "		ac_space = @ac_space, ";
											ls_sql += "		ac_month1 = @ac_month1, ";
											ls_sql += "		ac_month2 = @ac_month2, ";
											ls_sql += "		ac_month3 = @ac_month3, ";
											ls_sql += "		ac_month4 = @ac_month4, ";
											ls_sql += "		ac_day1 = @ac_day1, ";
											ls_sql += "		ac_day2 = @ac_day2, ";
											ls_sql += "		ac_day3 = @ac_day3, ";
											ls_sql += "		ac_day4 = @ac_day4, ";
											ls_sql += "		ac_stock1 = @ac_stock1, ";
											ls_sql += "		ac_stock2 = @ac_stock2, ";
											ls_sql += "		ac_stock3 = @ac_stock3, ";
											ls_sql += "		ac_stock4 = @ac_stock4, ";
											ls_sql += "		ac_size1 = @ac_size1, ";
											ls_sql += "		ac_size2 = @ac_size2, ";
											ls_sql += "		ac_size3 = @ac_size3, ";
											ls_sql += "		ac_size4 = @ac_size4, ";
											ls_sql += "		ac_each1 = @ac_each1, ";
											ls_sql += "		ac_each2 = @ac_each2, ";
											ls_sql += "		ac_each3 = @ac_each3, ";
											ls_sql += "		ac_each4 = @ac_each4, ";
											ls_sql += "		ac_amount1 = @ac_amount1, ";
											ls_sql += "		ac_amount2 = @ac_amount2, ";
											ls_sql += "		ac_amount3 = @ac_amount3, ";
											ls_sql += "		ac_amount4 = @ac_amount4, ";
											ls_sql += "		ac_pay1 = @ac_pay1, ";
											ls_sql += "		ac_pay2 = @ac_pay2, ";
											ls_sql += "		ac_pay3 = @ac_pay3, ";
											ls_sql += "		ac_pay4 = @ac_pay4, ";
											ls_sql += "		ac_vat1 = @ac_vat1, ";
											ls_sql += "		ac_vat2 = @ac_vat2, ";
											ls_sql += "		ac_vat3 = @ac_vat3, ";
											ls_sql += "		ac_vat4 = @ac_vat4, ";
											ls_sql += "		cm_owner = @cm_owner, ";
											ls_sql += "		cm_register = @cm_register, ";
											ls_sql += "		cm_name = @cm_name, ";
											ls_sql += "		cm_address = @cm_address, ";
											ls_sql += "		cm_uptae = @cm_uptae, ";
											ls_sql += "		cm_jongmok = @cm_jongmok, ";
											ls_sql += "		cp_register = @cp_register, ";
											ls_sql += "		cp_name = @cp_name, ";
											ls_sql += "		cp_address = @cp_address, ";
											ls_sql += "		cp_uptae = @cp_uptae, ";
											ls_sql += "		cp_jongmok = @cp_jongmok, ";
											ls_sql += "		memo0 = @memo0, ";
											ls_sql += "		memo1 = @memo1, ";
											ls_sql += "		memo2 = @memo2, ";
											ls_sql += "		memo3 = @memo3, ";
											ls_sql += "		memo4 = @memo4, ";
											ls_sql += "		totalmoney = @totalmoney, ";
											ls_sql += "		total1 = @total1, ";
											ls_sql += "		total2 = @total2, ";
											ls_sql += "		total3 = @total3, ";
											ls_sql += "		total4 = @total4, ";
											ls_sql += "		bookno = @bookno, ";
											ls_sql += "		ac_check = @ac_check, ";
											ls_sql += "		cp_owner = @cp_owner, ";
											ls_sql += "		bookho = @bookho, ";
											ls_sql += "		ta_codeNo = @ta_codeNo, ";
											ls_sql += "		totaltax = @totaltax, ";
											ls_sql += "		totalpay = @totalpay ";
											ls_sql += " where ";
											ls_sql += "		ta_no = " + li_taxNo.ToString();

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											oleDbCommand1.Parameters.Add("@ac_space", 11 - li_taxTotal.ToString().Length);
											oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ac_month2", " ");
											oleDbCommand1.Parameters.Add("@ac_month3", " ");
											oleDbCommand1.Parameters.Add("@ac_month4", " ");
											oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i, "notedate").Substring(6, 2));
											oleDbCommand1.Parameters.Add("@ac_day2", " ");
											oleDbCommand1.Parameters.Add("@ac_day3", " ");
											oleDbCommand1.Parameters.Add("@ac_day4", " ");
											oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i, "notedetail").Trim());
											oleDbCommand1.Parameters.Add("@ac_stock2", " ");
											oleDbCommand1.Parameters.Add("@ac_stock3", " ");
											oleDbCommand1.Parameters.Add("@ac_stock4", " ");
											oleDbCommand1.Parameters.Add("@ac_size1", " ");
											oleDbCommand1.Parameters.Add("@ac_size2", " ");
											oleDbCommand1.Parameters.Add("@ac_size3", " ");
											oleDbCommand1.Parameters.Add("@ac_size4", " ");
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_each1", li_taxTotal);
											oleDbCommand1.Parameters.Add("@ac_each2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_each4", ld_val);
											ld_val = 1;
											oleDbCommand1.Parameters.Add("@ac_amount1", ld_val);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@ac_amount2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_amount4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay1", li_taxPay);
											oleDbCommand1.Parameters.Add("@ac_pay2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_pay4", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat1", li_taxVat);
											oleDbCommand1.Parameters.Add("@ac_vat2", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat3", ld_val);
											oleDbCommand1.Parameters.Add("@ac_vat4", ld_val);
											oleDbCommand1.Parameters.Add("@cm_owner", ls_cm_owner);
											oleDbCommand1.Parameters.Add("@cm_register", ls_cm_register);
											oleDbCommand1.Parameters.Add("@cm_name", ls_cm_name);
											oleDbCommand1.Parameters.Add("@cm_address", ls_cm_address);
											oleDbCommand1.Parameters.Add("@cm_uptae", ls_cm_uptae);
											oleDbCommand1.Parameters.Add("@cm_jongmok", ls_cm_jongmok);
											oleDbCommand1.Parameters.Add("@cp_register", ls_cp_register);
											oleDbCommand1.Parameters.Add("@cp_name", ls_cp_name);
											oleDbCommand1.Parameters.Add("@cp_address", ls_cp_address);
											oleDbCommand1.Parameters.Add("@cp_uptae", ls_cp_uptae);
											oleDbCommand1.Parameters.Add("@cp_jongmok", ls_cp_jongmok);
											oleDbCommand1.Parameters.Add("@memo0", " ");
											oleDbCommand1.Parameters.Add("@memo1", " ");
											oleDbCommand1.Parameters.Add("@memo2", " ");
											oleDbCommand1.Parameters.Add("@memo3", " ");
											oleDbCommand1.Parameters.Add("@memo4", " ");
											oleDbCommand1.Parameters.Add("@totalmoney", li_taxTotal);
											oleDbCommand1.Parameters.Add("@total1", li_taxTotal);
											ld_val = 0;
											oleDbCommand1.Parameters.Add("@total2", ld_val);
											oleDbCommand1.Parameters.Add("@total3", ld_val);
											oleDbCommand1.Parameters.Add("@total4", ld_val);
											oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i, "notedate").Substring(0, 4));
											oleDbCommand1.Parameters.Add("@ac_check", "1");
											oleDbCommand1.Parameters.Add("@cp_owner", ls_cp_owner);
											oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i, "notedate").Substring(4, 2));
											oleDbCommand1.Parameters.Add("@ta_codeno", ld_val);

											//	totaltax 는 세액 부가세를 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											ls_memoTemp = li_taxVat.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totaltax", ls_strVal);

											//	totalpay 는 공급가액 을 스페이스가 포함된형태으로 출력해야됨.
											ls_strVal = "";
											ls_memoTemp = li_taxPay.ToString();
											for (ll_i=1; ll_i<ls_memoTemp.Length + 1;ll_i++) {
												ls_strVal += ls_memoTemp.Substring(ll_i - 1, 1);
												if (ll_i < ls_memoTemp.Length) {	ls_strVal += " ";	}
											}
											oleDbCommand1.Parameters.Add("@totalpay", ls_strVal);
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											ls_sql =  " select ";
											ls_sql += "		max(ta_no) ";
											ls_sql += "	from ";
											ls_sql += "		taxAccountTable ";

											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
											li_taxNo = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
											oleDbCommand1.Dispose();
											oleDbConnection2.Close();

											ls_sql =  " update ";
											ls_sql += "		noteData ";
											ls_sql += "	set ";
											ls_sql += "		ta_no = " + li_taxNo.ToString();
											ls_sql += " where ";
											ls_sql += "		noteNo = " + li_noteno.ToString();
											oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
											oleDbCommand1.ExecuteNonQuery();
											oleDbCommand1.Dispose();

											((millionaireMain)this.MdiParent).setTax2(true);
										}
										catch(Exception ex) {
											MessageBox.Show(ls_sql, ex.Message);
											MessageBox.Show("거래처 정보가 없거나 세금 계산서 자동 생성에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										}
										oleDbCommand1.Dispose();
									}
								}
							}
						}
					}
				}
			}
			// The main connection stays open through the whole write pass and is closed only here,
			// after every row has been processed.
			oleDbConnection1.Close();
			// readData runs only after the connection is closed, and the saved message follows it.
			readData();
			
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		#endregion
	}
}
