/*
 * Shows ledger entries in an editable grid (dw_list) with a matching print grid (dw_print), using
 * the shared connection oleDbConnection1 to read settings from setUpTable and the tax type from
 * companyInformation. setNote loads the settings into fields and picks the DataWindow objects. It
 * reloads lists and data only when the layout, remain type or start-money setting differ from the
 * last call, and it finishes by calling setNoteListType to label the columns. dw_list_ItemChanged
 * checks edits, moves a row's amounts into the a, b or c columns when its code changes, and marks
 * edited rows "U". labelDelete_Click removes checked rows and can also remove linked stock and tax
 * records through oleDbConnection2. The ib_retrieve flag makes dw_list_ItemChanged return at once
 * while it is set, and the code sets it around row deletions it makes itself.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;

using Excel = Microsoft.Office.Interop.Excel;

using System.Text;
using System.Linq;
using System.Runtime.CompilerServices;

namespace millionaireMain
{
	public partial class FormMainNoteSearch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Puts the first two setUpTable columns into the t_a_total and t_b_total labels of
		/// dw_print, only when checkBoxShowType3 is unchecked. Every row read overwrites the same
		/// labels, so with several setUpTable rows the last row's titles stay. The connection is
		/// opened here if it is closed and is closed at the end.
		/// </summary>
		private void setDwTitle()
		{
			string ls_sql = "";
			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();

			ls_sql  = " select ";
			ls_sql += "		i_title, o_title, s_title, i_title1, i_title2, o_title1, o_title2, s_title1, s_title2, setNote_WithRMoney, setNote_QuaterSum, setNote_ShowVAT, setNote_ShowTotal ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			while (oleDbDataReader1.Read())
			{
				if (!checkBoxShowType3.Checked)
				{
					dw_print.Modify("t_a_total.text = '" + oleDbDataReader1.GetString(0) + "'");
					dw_print.Modify("t_b_total.text = '" + oleDbDataReader1.GetString(1) + "'");
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
		}
		/// <summary>
		/// Writes the setUpTable titles into the header labels of dw_list (columns 0 to 8 of the
		/// query). The c-column labels are set only when ii_noteListType is not 2 or
		/// checkBoxShowType3 is checked. setNote calls this last, after it has chosen the
		/// DataWindow object, so the labels go onto the current layout.
		/// </summary>
		private void setNoteListType()
		{
			string ls_sql = "";
			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
			
			ls_sql  = " select ";
			ls_sql += "		i_title, o_title, s_title, i_title1, i_title2, o_title1, o_title2, s_title1, s_title2, setNote_WithRMoney, setNote_QuaterSum, setNote_ShowVAT, setNote_ShowTotal ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while (oleDbDataReader1.Read())
			{
				dw_list.Modify("t_a_total.text = '" + oleDbDataReader1.GetString(0) + "'");
				dw_list.Modify("t_b_total.text = '" + oleDbDataReader1.GetString(1) + "'");
				if (ii_noteListType != 2 || checkBoxShowType3.Checked)
				{
					// Any exception from this Modify is caught and dropped, so the remaining
					// labels are still set.
					try
					{
						dw_list.Modify("t_c_total.text = '" + oleDbDataReader1.GetString(2) + "'");
					}
					catch (System.Exception)
					{
					}
				}
				dw_list.Modify("a_money_tt1.text = '" + oleDbDataReader1.GetString(3) + "'");
				dw_list.Modify("a_tax_tt1.text = '" + oleDbDataReader1.GetString(4) + "'");
				dw_list.Modify("b_money_tt1.text = '" + oleDbDataReader1.GetString(5) + "'");
				dw_list.Modify("b_tax_tt1.text = '" + oleDbDataReader1.GetString(6) + "'");
				if (ii_noteListType != 2 || checkBoxShowType3.Checked)
				{
					try
					{
						dw_list.Modify("c_money_tt1.text = '" + oleDbDataReader1.GetString(7) + "'");
						dw_list.Modify("c_tax_tt1.text = '" + oleDbDataReader1.GetString(8) + "'");
					}
					catch (System.Exception)
					{
					}
				}
				bool lb_ShowType3 = oleDbDataReader1.GetString(9) == "Y" ? true : false;
                bool lb_setNote_QuaterSum = oleDbDataReader1.GetString(10) == "Y" ? true : false;
                bool lb_setNote_ShowVAT = oleDbDataReader1.GetString(11) == "Y" ? true : false;
                bool lb_setNote_ShowTotal = oleDbDataReader1.GetString(12) == "Y" ? true : false;
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// Both branches leave ib_retrieve false, which turns dw_list_ItemChanged back on; the
			// first call also clears ib_firstSet.
			if (ib_firstSet)
			{
				ib_retrieve = false;
				ib_firstSet = false;
			}
			else
				ib_retrieve = false;

			dw_list.Focus();
			// The column is only set when the grid has rows.
			if (dw_list.RowCount > 0)
				dw_list.SetColumn("notedetail");
		}
		/// <summary>
		/// Reads the note settings into fields, picks the list and print layouts, and reloads the
		/// data only when a setting that shapes it has changed since the previous call.
		/// </summary>
		private void setNote()
		{
			string ls_sql = "";
			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
			
			ls_sql  = " select ";
			ls_sql += "		noteListType, noteRemainType, setStartMoney, inputAutoI, inputAutoITax, prevMonthChk, remainedMoneyChk1, prevMonthAuto, autoSaveCompany, monthStart0,outputTax1,outputTax2, ";
			ls_sql += "		i_title, o_title, s_title, i_title1, i_title2, o_title1, o_title2, s_title1, s_title2, setNote_WithRMoney, setNote_QuaterSum, setNote_ShowVAT, setNote_ShowTotal ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while (oleDbDataReader1.Read())
			{
				// The fields are assigned in order, so if one read fails, for example a null in
				// column 2, then ii_noteListType and ii_noteRemainType are already updated while
				// the later fields keep their old values, and only the exception message is shown.
				try
				{
					ii_noteListType = oleDbDataReader1.GetInt32(0);
					ii_noteRemainType = oleDbDataReader1.GetInt32(1);
					ii_setStartMoney = oleDbDataReader1.GetInt32(2);
					// Only the exact text "Y" gives true; "N", "y" or any other text gives false.
					if (oleDbDataReader1.GetString(5) == "Y") ib_prevMonth = true;
					else ib_prevMonth = false;
					if (oleDbDataReader1.GetString(6) == "Y") ib_remainedMoneyChk1 = true;
					else ib_remainedMoneyChk1 = false;
					ii_autoI = oleDbDataReader1.GetInt32(3);
					ii_autoITax = oleDbDataReader1.GetInt32(4);
					if (oleDbDataReader1.GetString(7) == "Y") ib_prevMonthAuto = true;
					else ib_prevMonthAuto = false;
					if (oleDbDataReader1.GetString(8) == "Y") ib_autoSaveCompany = true;
					else ib_autoSaveCompany = false;
					if (oleDbDataReader1.GetString(9) == "Y") ib_monthStart0 = true;
					else ib_monthStart0 = false;
					ii_autoO = oleDbDataReader1.GetInt32(10);
					ii_autoOTax = oleDbDataReader1.GetInt32(11);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
				}
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			ls_sql  = " select ";
			ls_sql += "		cm_tax_type ";
			ls_sql += "	from ";
			ls_sql += "		companyInformation ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// ExecuteScalar returns the first column of the first companyInformation row, and that
			// value is converted to int, so non-numeric text throws a FormatException here.
			ii_quaterType = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// List type 0, or a checked checkBoxShowType3, selects the "2" layouts for both grids;
			// every other list type uses the plain ones.
			if (ii_noteListType == 0 || checkBoxShowType3.Checked)
			{
				dw_list.DataWindowObject = "dw_main_note_search2";
				dw_print.DataWindowObject = "dw_main_note_search2_print";
			}
			else
			{
				dw_list.DataWindowObject = "dw_main_note_search";
				dw_print.DataWindowObject = "dw_main_note_search_print";
			}

			dw_list.Modify("compute_income.width = '70'");
			dw_list.Modify("compute_output.width = '70'");
			// compute_c is widened only when the list type is not 2, and a failure there is
			// ignored.
			if (ii_noteListType != 2)
			{
				try
				{
					dw_list.Modify("compute_c.width = '70'");
				}
				catch (System.Exception)
				{
				}
			}

			// Checks in order: a different layout object, then a different remain type, then a
			// different start-money setting, and the first that differs triggers the reload. For
			// example, with the same layout and remain type but a start money that went from 0 to
			// 1000, the third branch reloads. When none differ, nothing is reloaded.
			if (dw_list.DataWindowObject != is_prevDw)
			{
				loadReciptList();
				loadReciptList();
				loadProjectList();
				loadCodeList();
				readData();
			}
			else
			{
				if (ii_prevNoteRemainType != ii_noteRemainType)
				{
					loadReciptList();
					loadProjectList();
					loadCodeList();
					readData();
				}
				else
				{
					if (ii_prevSetStartMoney != ii_setStartMoney)
					{
						loadReciptList(); 
						loadReciptList();
						loadProjectList();
						loadCodeList();
						readData();
					}
				}
			}
			// The previous values are saved only after the comparison, so the next call compares
			// against these settings and reloads nothing if they are unchanged.
			is_prevDw = dw_list.DataWindowObject;
			ii_prevNoteRemainType = ii_noteRemainType;
			ii_prevSetStartMoney = ii_setStartMoney;

			setNoteListType();
		}

		/// <summary>
		/// Returns true when the edit should be blocked. A register value of exactly 10 characters
		/// returns false at once. When is_demoStatus is "registerSN", a Yes/No warning is shown and
		/// true is returned whatever the answer. Any other state returns false.
		/// </summary>
		private static bool checkRegister()
		{
			string registerFolder = Application.StartupPath;
			if (millionaireMain.is_register.Length == 10)
				return false;
			if (millionaireMain.is_demoStatus == "registerSN")
			{
				if (MessageBox.Show("체험판 사용 기한이 종료되었습니다.\r\n\r\nobsatec 간편장부 홈페이지 (www.lanrerelAccount.example) 에서 정품을 구입하시면 평생 사용하실 수 있습니다.\r\n\r\nobsatec 간편장부 홈페이지로 이동하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// Only a Yes answer starts iexplore on the web page.
					Process procExplorer = new Process();
					procExplorer.StartInfo.FileName = "iexplore";
					procExplorer.StartInfo.Arguments = "http://www.lanrerel.example/lanrerelAccountNote/communication/index.htm";
					procExplorer.StartInfo.CreateNoWindow = true;
					procExplorer.Start();
				}
				return true;
			}
			return false;
		}
		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Handles edits to dw_list cells. Most checks only show a warning and return early, which
		/// also skips the row_status update at the end.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// ib_retrieve is set around row deletions in labelDelete_Click, and setNoteListType
			// clears it.
			if (ib_retrieve) return;
			// Ticking the chk box returns here, so marking a row for deletion does not mark it as
			// updated.
			if (e.ColumnName == "chk")
			{
				return;
			}
			// For a row whose codetype is "2", choosing "미수" warns and returns; any other memo
			// value falls through to the status update.
			if (e.ColumnName == "notememo" && dw_list.GetItemString(dw_list.CurrentRow, "codetype") == "2")
			{
				if (e.Data == "미수")
				{
					MessageBox.Show("매입 계정인데 미수로 체크하였습니다.\r\n\r\n매입 계정은 미결로 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			else if (e.ColumnName == "notememo")
			{
				// The reverse case: a row whose codetype is "1" that is given "미결" warns and
				// returns.
				if (e.Data == "미결" && dw_list.GetItemString(dw_list.CurrentRow, "codetype") == "1")
				{
					MessageBox.Show("매출 계정인데 미결로 체크하였습니다.\r\n\r\n매출 계정은 미수로 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			else if (e.ColumnName == "noterecipt")
			{
				// Rows with row_status "I" are skipped. For other rows, when automatic tax is 1 or
				// 2, the value already in the row and the new e.Data are compared against 3 and 4,
				// and a warning is shown either way, but the edit still goes through.
				if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") != "I")
				{
					if (ii_autoITax == 1 || ii_autoITax == 2)
					{
						if (dw_list.GetItemDouble(dw_list.CurrentRow, "noterecipt") == 3 || dw_list.GetItemDouble(dw_list.CurrentRow, "noterecipt") == 4)
						{
							MessageBox.Show("비고를 정정하여 저장시 자동으로 생성된 세금 계산서가 있다면 [증빙서] -> [매출 세금계산서] 메뉴에서 조정해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else if (e.Data.ToString() == "3" || e.Data.ToString() == "4")
						{
							MessageBox.Show("비세금계산서 비고에서 카드 또는 세금계산서 유형으로 정정하여 저장시 자동으로 세금계산서가 연동되지 않습니다.\r\n\r\n세금계산서 등록을 원하시는 경우 [증빙서] -> [매출 세금계산서] 메뉴에서 등록해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				}
			}
			else if (e.ColumnName == "notedate")
			{
				// The date is expected as exactly 8 characters, in the form yyyyMMdd, with the
				// month at positions 4-5 and the day at 6-7. For example, "20200520" passes with
				// month 05 and day 20. Non-digit text in the month or day is refused before the
				// range checks.
				if (e.Data.Length != 8)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// A date such as "2020 520" is 8 characters long, so spaces need their own check
				// here.
				if (e.Data.ToString().IndexOf(" ") > -1)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The first four characters are never examined. A month or day text such as "-1"
				// parses, for example "2020-105", and is then refused by the check below zero.
				int li_datePart;
				if (!int.TryParse(e.Data.ToString().Substring(4, 2), out li_datePart) || !int.TryParse(e.Data.ToString().Substring(6, 2), out li_datePart))
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// Months 00 through 12 and days 00 through 31 pass; the day is not compared with
				// the length of its month.
				if (Convert.ToInt32(e.Data.ToString().Substring(4, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (Convert.ToInt32(e.Data.ToString().Substring(4, 2)) > 12)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (Convert.ToInt32(e.Data.ToString().Substring(6, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (Convert.ToInt32(e.Data.ToString().Substring(6, 2)) > 31)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			else if (e.ColumnName == "codeid")
			{
				string ls_codeid = "";
				// Any character that is not a digit ends the handler before the amounts are
				// touched or the status is updated; an empty code passes this loop.
				for (int i = 0; i < e.Data.Length; i++)
				{
					ls_codeid = e.Data[i].ToString();
					if (ls_codeid != "0" && ls_codeid != "1" && ls_codeid != "2" && ls_codeid != "3" && ls_codeid != "4" && ls_codeid != "5" && ls_codeid != "6" && ls_codeid != "7" && ls_codeid != "8" && ls_codeid != "9")
					{
						return;
					}
				}
				double ldb_moneyData;
				double ldb_taxData;
				// The three money columns and the three tax columns are each summed, so the totals
				// can be moved to the columns for the new code's type. For example, a_money 1000
				// and a_tax 100 with a new code of type "2" end as b_money 1000 and b_tax 100,
				// with the a columns set to 0.
				ldb_moneyData = dw_list.GetItemDouble(e.RowNumber, "a_money") + dw_list.GetItemDouble(e.RowNumber, "b_money") + dw_list.GetItemDouble(e.RowNumber, "c_money");
				ldb_taxData = dw_list.GetItemDouble(e.RowNumber, "a_tax") + dw_list.GetItemDouble(e.RowNumber, "b_tax") + dw_list.GetItemDouble(e.RowNumber, "c_tax");
				if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
				string ls_sql = "";
				ls_sql  = " select ";
				ls_sql += "		count(*) ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				ls_sql += "		codeid = '" + e.Data.ToString() + "'";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				// count(*) of codeManager rows with this code; blank text is treated as 0.
				ls_codeid = oleDbCommand1.ExecuteScalar().ToString();

				if (ls_codeid.Trim() == "")
					ls_codeid = "0";
				
				double ldb_important = Convert.ToDouble(ls_codeid);

				// An unknown code returns before the six amount columns are cleared.
				if (ldb_important == 0)
				{
					oleDbConnection1.Close();
					return;
				}
				// The six amount columns are cleared before the totals are written back, so only
				// one pair of columns holds the amounts.
				double ldb_nullData = 0;
				dw_list.SetItemDouble(e.RowNumber, "a_money", ldb_nullData);
				dw_list.SetItemDouble(e.RowNumber, "a_tax", ldb_nullData);
				dw_list.SetItemDouble(e.RowNumber, "b_money", ldb_nullData);
				dw_list.SetItemDouble(e.RowNumber, "b_tax", ldb_nullData);
				dw_list.SetItemDouble(e.RowNumber, "c_money", ldb_nullData);
				dw_list.SetItemDouble(e.RowNumber, "c_tax", ldb_nullData);
				ls_sql = " select ";
				ls_sql += "		codeType ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				ls_sql += "		codeid = '" + e.Data.ToString() + "'";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				string ls_codeType = oleDbCommand1.ExecuteScalar().ToString();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();

				dw_list.SetItemString(e.RowNumber, "codeType", ls_codeType);
				// Type "1" goes to the a columns, type "2" to the b columns, and every other type
				// to the c columns.
				if (ls_codeType == "1")
				{
					dw_list.SetItemDouble(e.RowNumber, "a_money", ldb_moneyData);
					dw_list.SetItemDouble(e.RowNumber, "a_tax", ldb_taxData);
				}
				else if (ls_codeType == "2")
				{
					dw_list.SetItemDouble(e.RowNumber, "b_money", ldb_moneyData);
					dw_list.SetItemDouble(e.RowNumber, "b_tax", ldb_taxData);
				}
				else
				{
					dw_list.SetItemDouble(e.RowNumber, "c_money", ldb_moneyData);
					dw_list.SetItemDouble(e.RowNumber, "c_tax", ldb_taxData);
				}
			}
			// Only rows with status "N" become "U"; inserted rows keep "I". CurrentRow is used
			// here rather than e.RowNumber.
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
			{
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}

			if (e.ColumnName.Equals("notememo"))
			{
				toolTip.SetToolTip(dw_list, "미결/미수금 지정시 매입/매출에는 원금 총액을 입력해주세요.\n미결/미수금 관리는 상단 메뉴의 \"장부 > 미결/미수금 관리 대장\"에서 하실 수 있습니다.");
				toolTip.Active = true;
			}
		}
		/// <summary>
		/// Moves the current row's money and tax totals into the column pair that matches as_code's
		/// codeType in codeManager, in the same way as the codeid branch, but with a positional
		/// parameter.
		/// </summary>
		private void resetCode(string as_code)
		{
			int ll_row = dw_list.CurrentRow;

			double ldb_moneyData;
			double ldb_taxData;
			ldb_moneyData = dw_list.GetItemDouble(ll_row, "a_money") + dw_list.GetItemDouble(ll_row, "b_money") + dw_list.GetItemDouble(ll_row, "c_money");
			ldb_taxData = dw_list.GetItemDouble(ll_row, "a_tax") + dw_list.GetItemDouble(ll_row, "b_tax") + dw_list.GetItemDouble(ll_row, "c_tax");
			double ldb_nullData = 0;
			dw_list.SetItemDouble(ll_row, "a_money", ldb_nullData);
			dw_list.SetItemDouble(ll_row, "a_tax", ldb_nullData);
			dw_list.SetItemDouble(ll_row, "b_money", ldb_nullData);
			dw_list.SetItemDouble(ll_row, "b_tax", ldb_nullData);
			dw_list.SetItemDouble(ll_row, "c_money", ldb_nullData);
			dw_list.SetItemDouble(ll_row, "c_tax", ldb_nullData);
			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
			string ls_sql = "";

			ls_sql = " select ";
			ls_sql += "		codeType ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += " where ";
			ls_sql += "		codeid = ? ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// OleDb binds "?" placeholders by position, so the parameter name is only a label; a
			// null code is sent as an empty string.
			oleDbCommand1.Parameters.AddWithValue("@codeid", as_code ?? "");

			string ls_codeType = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			dw_list.SetItemString(ll_row, "codeType", ls_codeType);
			if (ls_codeType == "1")
			{
				dw_list.SetItemDouble(ll_row, "a_money", ldb_moneyData);
				dw_list.SetItemDouble(ll_row, "a_tax", ldb_taxData);
			}
			else if (ls_codeType == "2")
			{
				dw_list.SetItemDouble(ll_row, "b_money", ldb_moneyData);
				dw_list.SetItemDouble(ll_row, "b_tax", ldb_taxData);
			}
			else
			{
				dw_list.SetItemDouble(ll_row, "c_money", ldb_moneyData);
				dw_list.SetItemDouble(ll_row, "c_tax", ldb_taxData);
			}
		}

		/// <summary>
		/// Deletes the checked rows. Rows still stored in the database also have their noteData
		/// removed, and the linked stock and tax records are removed if the answers allow it; rows
		/// with status "I" only leave the grid.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			// A true result from checkRegister stops the delete before anything changes.
			if (checkRegister()) return;
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;

			// AcceptText commits a pending cell edit, so a chk box that was just ticked is
			// counted.
			dw_list.AcceptText();
			string ls_sql = "";
			int li_deleteCount = 0;
			// Rows whose codeid is "-1" or "0" are skipped in both passes. Any other row with
			// protectNote "Y" stops the whole delete, whether or not it is checked.
			for (int i = 1; i < dw_list.RowCount + 1; i++)
			{
				if (dw_list.GetItemString(i, "codeid") == "-1" || dw_list.GetItemString(i, "codeid") == "0")
				{
				}
				else
				{
					if (dw_list.GetItemString(i, "chk") == "Y") li_deleteCount++;
					if (dw_list.GetItemString(i, "protectNote") == "Y")
					{
						MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
				}
			}
			// This check comes after the loop, which does nothing on an empty grid.
			if (dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (li_deleteCount < 1)
			{
				MessageBox.Show("삭제할 자료를 우선 선택해주십시오.\r\n\r\n삭제하시려는 자료의 가장 좌측에 있는 [] 를 체크 후 삭제를 클릭해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;

			dw_list.SelectRow(dw_list.CurrentRow, false);

			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
			// The tax tables are read and changed through oleDbConnection2, while the note and
			// stock tables use oleDbConnection1.
			if (oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}
			bool lb_refreshTax = false;
			bool lb_refreshTax2 = false;
			bool lb_refreshTax3 = false;
			bool lb_refreshTax4 = false;

			// Each deletion is followed by i--, so the row that moves into slot i is not skipped.
			// For example, with rows 3 and 4 checked, row 3 is deleted, i falls to 2, and the
			// increment revisits slot 3, which now holds the old row 4.
			for (int i = 1; i < dw_list.RowCount + 1; i++)
			{
				if (dw_list.GetItemString(i, "codeid") == "-1" || dw_list.GetItemString(i, "codeid") == "0")
				{
					continue;
				}
				// Only "Y" counts as checked, as in the count above, so a row whose chk is empty
				// or holds some third value is kept.
				if (dw_list.GetItemString(i, "chk") == "Y")
				{
					// Rows with a status other than "I" exist in the database, so their stored
					// data is handled first.
					if (dw_list.GetItemString(i, "row_status") != "I")
					{
						// 재고에서 거래건
						ls_sql = " select ";
						ls_sql += "		count(*) ";
						ls_sql += "	from ";
						// Code type "1" is checked against stockOutTable and every other type
						// against stockInTable.
						if (dw_list.GetItemString(i, "codeType") == "1") ls_sql += "		stockOutTable ";
						else ls_sql += "		stockInTable ";
						ls_sql += "	where ";
						ls_sql += "		noteNo = " + dw_list.GetItemDouble(i, "noteno").ToString();
						double ldb_stockCode = 0;
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						try
						{
							// A failed count is treated as 0, which skips the stock question.
							ldb_stockCode = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						}
						catch (System.Exception)
						{
							ldb_stockCode = 0;
						}
						oleDbCommand1.Dispose();

						if (ldb_stockCode > 0)
						{
							string ls_salesPurchase = "재고출고";
							if (dw_list.GetItemString(i, "codeType") == "2") ls_salesPurchase = "재고 입고";
							if (MessageBox.Show("[" + ls_salesPurchase + "] 메뉴에 연동된 " + ls_salesPurchase + " 자료도 함께 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								ls_sql = "	delete ";
								ls_sql += "	from ";
								if (dw_list.GetItemString(i, "codeType") == "1") ls_sql += "		stockOutTable ";
								else ls_sql += "		stockInTable ";
								ls_sql += "	where ";
								ls_sql += "		noteNo = " + dw_list.GetItemDouble(i, "noteno").ToString();
								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();

							}
						}

						// 간편장부 거래 번호 찾기
						ls_sql = " select ";
						ls_sql += "		ta_no ";
						ls_sql += "	from ";
						ls_sql += "		noteData ";
						ls_sql += "	where ";
						ls_sql += "		noteno = " + dw_list.GetItemDouble(i, "noteno").ToString();
						ls_sql += "		and cashNoteOnly = 'N' ";
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						double ldb_taNo = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						// 간편장부 거래 번호 지움
						ls_sql = " delete ";
						ls_sql += "		from noteData ";
						ls_sql += "	where ";
						ls_sql += "		noteno = " + dw_list.GetItemDouble(i, "noteno").ToString();
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						// Code type "1" is counted in taxAccountTable and type "2" in
						// taxAccountGetTable.
						if (dw_list.GetItemString(i, "codeType") == "1")
						{
							ls_sql = " select ";
							ls_sql += "		count (*) ";
							ls_sql += " from ";
							ls_sql += "		taxAccountTable ";
							ls_sql += "	where ";
							ls_sql += "		ta_no = " + ldb_taNo.ToString();
						}
						else if (dw_list.GetItemString(i, "codeType") == "2")
						{
							ls_sql = " select ";
							ls_sql += "		count (*) ";
							ls_sql += " from ";
							ls_sql += "		taxAccountGetTable ";
							ls_sql += "	where ";
							ls_sql += "		ta_no = " + ldb_taNo.ToString();
						}

						int li_taxAccountCount = 0;
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
						try
						{
							li_taxAccountCount = Convert.ToInt32(oleDbCommand1.ExecuteScalar());
						}
						catch (System.Exception)
						{
							li_taxAccountCount = 0;
						}
						oleDbCommand1.Dispose();

						// 지움
						if (li_taxAccountCount > 0)
						{
							// After one Yes, lb_refreshTax stays true, so linked documents of
							// later rows are deleted without asking again; a No leaves it false,
							// so the next row asks again.
							if (lb_refreshTax || MessageBox.Show("간편장부와 연동된 거래내역 증빙서(영수증, 계산서, 세금계산서)도 함께 삭제하시겠습니까 ? ", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								lb_refreshTax = true;
								if (dw_list.GetItemString(i, "codeType") == "1")
								{
									ls_sql = " delete ";
									ls_sql += "		from taxAccountTable ";
									ls_sql += "	where ";
									ls_sql += "		ta_no = " + ldb_taNo.ToString();
									lb_refreshTax4 = true;
								}
								else if (dw_list.GetItemString(i, "codeType") == "2")
								{
									ls_sql = " delete ";
									ls_sql += "		from taxAccountGetTable ";
									ls_sql += "	where ";
									ls_sql += "		ta_no = " + ldb_taNo.ToString();
									lb_refreshTax3 = true;
								}

								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
								lb_refreshTax2 = true;
							}
						}
						// ib_retrieve is true during DeleteRow so that dw_list_ItemChanged returns
						// at once.
						ib_retrieve = true;
						dw_list.DeleteRow(i);
						ib_retrieve = false;
						i--;
					}
					else
					{
						ib_retrieve = true;
						dw_list.DeleteRow(i);
						ib_retrieve = false;
						i--;
					}
				}
			}

			oleDbConnection2.Close();
			oleDbConnection1.Close();

			// Reselects the row that is current after the deletions, if there is one.
			if (dw_list.CurrentRow > 0)
			{
				dw_list.ScrollToRow(dw_list.CurrentRow);
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}

			// readTaxAgain runs on ParentForm whenever a tax record was deleted.
			if (lb_refreshTax2)
			{
				((millionaireMain)this.ParentForm).readTaxAgain();
			}
			// Deletions from taxAccountTable (code type "1") call setTax2 on MdiParent.
			if (lb_refreshTax4)
			{
				((millionaireMain)this.MdiParent).setTax2(true);
			}
			// Deletions from taxAccountGetTable (code type "2") call setTax1 on MdiParent.
			if (lb_refreshTax3)
			{
				((millionaireMain)this.MdiParent).setTax1(true);
			}
		}
	}
}
