/*
 * Creates a new sales tax invoice row from the trade specification on this form, and handles a few
 * small UI events for its three data windows. labelToTax_Click checks the header (dw_detail1) and
 * the item lines (dw_detail2). It pads the item lines to four rows and sums their supply amounts
 * and VAT. It then binds every value into one insert on taxAccountTable over oleDbConnection3 and
 * removes the padding rows. The mouse handlers share ip_nowMousePosition. While
 * millionaireMain.ib_checkDwByMouse is set, they send F9 each time the pointer reaches a new point
 * over a data window.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace millionaireMain
{
	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each return before the insert leaves the grids and the database unchanged; after the
		/// insert, the padding rows are always removed, whether or not the insert worked.
		/// </summary>
		private void labelToTax_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";
			//거래명세서의 경우는 공급하는자 보관용으로 인쇄된다.
			//세금계산서와의 연동작업과 별개이다.
			//문제는 거래명세서에 입력된 CP의 경우가 세금계산서 공급 받는 자일 수도 있다.
			//이 경우의 명세서는 명백한 오류이다.
			//그러므로 반드시 아래 내용을 확인하도록 한다.

			dw_detail1.AcceptText();
			// Pending edits in the grids are committed first, so a value still being typed into a
			// cell is included in the checks and the insert.
			dw_detail2.AcceptText();
			dw_detail3.AcceptText();

			// An empty item grid means there is nothing to copy, so the handler warns and stops.
			if(dw_detail2.RowCount == 0)
			{
				MessageBox.Show("작성된 거래명세서가 없습니다.\r\n\r\n[새로 작성] 버튼을 클릭하여 거래명세서를 작성해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The invoice row has exactly four line slots (ac_month1..4, ac_pay1..4 and so on), so
			// a fifth item line could not be stored and is refused here.
			if(dw_detail2.RowCount > 4)
			{
				MessageBox.Show("세금 계산서와 연동시 거래 명세서의 자료가 4 건을 초과하는 경우 정확한 내용 공유에 문제가 있습니다.\r\n거래 명세서의 자료를 4 줄 또는 그 미만으로 조정 후 세금계산서 자동 생성을 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The header is always read from row 1 of dw_detail1; the buyer's trade name must be
			// non-blank after trimming.
			if(dw_detail1.GetItemString(1, "cp_name").Trim() == "")
			{
				MessageBox.Show("공급 받는 자의 상호를 입력후 세금 계산서를 다시 생성해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Only the raw length is checked, without trimming: any ten characters pass, while a
			// number with hyphens or extra spaces, longer or shorter than ten, is refused.
			if(dw_detail1.GetItemString(1, "cp_register").Length != 10)
			{
				MessageBox.Show("공급 받는 자의 사업자 번호를 입력후 세금 계산서를 다시 생성해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Answering No returns before any row is inserted or padded.
			if(MessageBox.Show("거래명세서를 토대로 세금계산서를 신규로 자동 발행하시겠습니까 ?\r\n\r\n세금계산서의 발행 일자는 거래 명세서의 발행일자를 그대로 따라서 생성됩니다.\r\n\r\n세금 계산서의 일자가 다른 경우에는 발행 후 세금계산서의 일자를 정정해주십시오.\r\n\r\n세금계산서를 생성 후 거래명세서 정정시에는 발행된 세금 계산서의 내용도 [증빙서] 에서 정정해주십시오.", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			//세금계산서
			//거래명세서의 칸 개수는 4 줄이다.
			int ll_kan = 0;
			// If there are fewer than four item lines, blank rows are inserted until there are
			// four. For example, 2 lines give ll_kan = 2 and two inserts. The later reads of rows
			// 1 to 4 rely on this, and ll_kan records how many rows to remove at the end.
			int ll_sayang;
			int ll_n;
			if(dw_detail2.RowCount < 4)
			{
				ll_sayang = dw_detail2.RowCount;
				ll_kan = 4 - ll_sayang;
				for(ll_n = 0; ll_n < ll_kan; ll_n++)
				{
					// InsertRow(0) appends after the last row, so the padding rows take the
					// highest indexes, which is what the delete loop near the end expects.
					dw_detail2.InsertRow(0);
				}
			}

			int ll_vat = 0;
			int ll_pay = 0;
			// DataWindow rows are 1-based, so the loop runs from 1 to RowCount inclusive. Each
			// amount is rounded to an int before it is added, e.g. 10000 + 5000 gives ll_pay =
			// 15000.
			for(int i = 1; i < dw_detail2.RowCount + 1; i++)
			{
				ll_pay = ll_pay + Convert.ToInt32(dw_detail2.GetItemDouble(i, "ac_pay1"));
				ll_vat = ll_vat + Convert.ToInt32(dw_detail2.GetItemDouble(i, "ac_vat1"));
			}
			string ls_pay = ll_pay.ToString();
			string ls_vat = ll_vat.ToString();


			double ld_zero = 0;
			// The width is taken from the digits before spacing is added, e.g. "15000" has 5
			// characters, so ll_space = 6; it is stored as ac_space.
			int ll_space = 11 - ls_pay.Length;
			//총금액은 " " 을 중간중간 삽입하여 총 길이를 11 로 맞춘다.
			if(true)
			{
				//supply pay
				string ls_bae = ls_pay;
				// A space is put between each pair of digits and none after the last, so "15000"
				// becomes "1 5 0 0 0", 2n - 1 characters for n digits. ToString gives at least
				// "0", so the loop always runs at least once.
				int ll_balen = ls_bae.Length;
				ls_pay = "";
				for(int i = 0; i < ll_balen; i++)
				{
					if(i < ll_balen - 1)
					{
						ls_pay = ls_pay + ls_bae.Substring(i, 1) + " ";
					}
					else
					{
						ls_pay = ls_pay + ls_bae.Substring(i, 1);
					}
				}
			}
			if(true)
			{
				// The VAT total gets the same digit spacing, e.g. "1500" becomes "1 5 0 0".
				string ls_bae = ls_vat;
				int ll_balen = ls_bae.Length;
				ls_vat = "";
				for(int i = 0; i < ll_balen; i++)
				{
					if(i < ll_balen - 1)
					{
						ls_vat = ls_vat + ls_bae.Substring(i, 1) + " ";
					}
					else
					{
						ls_vat = ls_vat + ls_bae.Substring(i, 1);
					}
				}
			}

			// The connection is opened only when it is closed and is not closed here, so it stays
			// open for later use by the form.
			if(oleDbConnection3.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection3.Open();
			}

			// OleDb binds parameters by position, not by name, so the order of the Parameters.Add
			// calls below must follow this column list exactly; adding, removing or moving a
			// column means moving its Add call to match.
			ls_sql = ls_sql + " insert into taxAccountTable ";
			ls_sql = ls_sql + "		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
			ls_sql = ls_sql + "		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
			ls_sql = ls_sql + "		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
			ls_sql = ls_sql + "		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
			ls_sql = ls_sql + "		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
			ls_sql = ls_sql + "		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
			ls_sql = ls_sql + "		 cp_owner, bookho, ta_codeNo, totaltax, totalpay) ";
			ls_sql = ls_sql + " values ";
			ls_sql = ls_sql + "		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
			ls_sql = ls_sql + "		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
			ls_sql = ls_sql + "		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
			ls_sql = ls_sql + "		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
			ls_sql = ls_sql + "		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
			ls_sql = ls_sql + "		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
			ls_sql = ls_sql + "		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay) ";

			// A new command replaces the field on each click and is disposed after execution.
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection3);
			oleDbCommand1.Parameters.Add("@ac_year", dw_detail1.GetItemString(1, "ac_year"));
			oleDbCommand1.Parameters.Add("@ac_month", dw_detail1.GetItemString(1, "ac_month").Trim());
			oleDbCommand1.Parameters.Add("@ac_day", dw_detail1.GetItemString(1, "ac_day").Trim());
			// Bound second to last in the header group, matching the ac_space column position
			// after ac_day.
			oleDbCommand1.Parameters.Add("@ac_space", ll_space);
			//4줄이기 때문에 겨우 건도 추가 칸을 채우게 된다.
			if(dw_detail2.GetItemString(1, "ac_month1").Trim() == "")
			{
				// A blank text cell is stored as a single space rather than an empty string; the
				// same rule repeats for each text column below.
				oleDbCommand1.Parameters.Add("@ac_month1", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_month1", dw_detail2.GetItemString(1, "ac_month1").Trim());
			}
			// Slot N of the invoice takes row N of the grid; the grid has one column per field
			// (ac_month1), and the row number picks the slot.
			if(dw_detail2.RowCount > 1)
			{
				if(dw_detail2.GetItemString(2, "ac_month1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_month2", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_month2", dw_detail2.GetItemString(2, "ac_month1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_month2", " ");
			}

			if(dw_detail2.RowCount > 2)
			{
				if(dw_detail2.GetItemString(3, "ac_month1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_month3", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_month3", dw_detail2.GetItemString(3, "ac_month1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_month3", " ");
			}

			if(dw_detail2.RowCount > 3)
			{
				if(dw_detail2.GetItemString(4, "ac_month1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_month4", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_month4", dw_detail2.GetItemString(4, "ac_month1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_month4", " ");
			}

			// Day values follow the same row-to-slot mapping as the months.
			if(dw_detail2.GetItemString(1, "ac_day1").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@ac_day1", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_day1", dw_detail2.GetItemString(1, "ac_day1").Trim());
			}

			if(dw_detail2.RowCount > 1)
			{
				if(dw_detail2.GetItemString(2, "ac_day1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_day2", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_day2", dw_detail2.GetItemString(2, "ac_day1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_day2", " ");
			}

			if(dw_detail2.RowCount > 2)
			{
				if(dw_detail2.GetItemString(3, "ac_day1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_day3", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_day3", dw_detail2.GetItemString(3, "ac_day1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_day3", " ");
			}

			if(dw_detail2.RowCount > 3)
			{
				if(dw_detail2.GetItemString(4, "ac_day1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_day4", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_day4", dw_detail2.GetItemString(4, "ac_day1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_day4", " ");
			}

			// Item names from rows 1 to 4 fill ac_stock1..4.
			if(dw_detail2.GetItemString(1, "ac_stock1").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@ac_stock1", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_stock1", dw_detail2.GetItemString(1, "ac_stock1").Trim());
			}

			if(dw_detail2.RowCount > 1)
			{
				if(dw_detail2.GetItemString(2, "ac_stock1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_stock2", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_stock2", dw_detail2.GetItemString(2, "ac_stock1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_stock2", " ");
			}

			if(dw_detail2.RowCount > 2)
			{
				if(dw_detail2.GetItemString(3, "ac_stock1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_stock3", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_stock3", dw_detail2.GetItemString(3, "ac_stock1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_stock3", " ");
			}

			if(dw_detail2.RowCount > 3)
			{
				if(dw_detail2.GetItemString(4, "ac_stock1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_stock4", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_stock4", dw_detail2.GetItemString(4, "ac_stock1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_stock4", " ");
			}

			// Sizes from rows 1 to 4 fill ac_size1..4.
			if(dw_detail2.GetItemString(1, "ac_size1").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@ac_size1", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_size1", dw_detail2.GetItemString(1, "ac_size1").Trim());
			}

			if(dw_detail2.RowCount > 1)
			{
				if(dw_detail2.GetItemString(2, "ac_size1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_size2", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_size2", dw_detail2.GetItemString(2, "ac_size1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_size2", " ");
			}

			if(dw_detail2.RowCount > 2)
			{
				if(dw_detail2.GetItemString(3, "ac_size1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_size3", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_size3", dw_detail2.GetItemString(3, "ac_size1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_size3", " ");
			}

			if(dw_detail2.RowCount > 3)
			{
				if(dw_detail2.GetItemString(4, "ac_size1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@ac_size4", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@ac_size4", dw_detail2.GetItemString(4, "ac_size1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@ac_size4", " ");
			}


			// Numeric columns are read from rows 2 to 4 with no RowCount guard; this works only
			// because the padding above guarantees four rows.
			oleDbCommand1.Parameters.Add("@ac_each1", dw_detail2.GetItemDouble(1, "ac_each1"));
			oleDbCommand1.Parameters.Add("@ac_each2", dw_detail2.GetItemDouble(2, "ac_each1"));
			oleDbCommand1.Parameters.Add("@ac_each3", dw_detail2.GetItemDouble(3, "ac_each1"));
			oleDbCommand1.Parameters.Add("@ac_each4", dw_detail2.GetItemDouble(4, "ac_each1"));
			oleDbCommand1.Parameters.Add("@ac_amount1", dw_detail2.GetItemDouble(1, "ac_amount1"));
			oleDbCommand1.Parameters.Add("@ac_amount2", dw_detail2.GetItemDouble(2, "ac_amount1"));
			oleDbCommand1.Parameters.Add("@ac_amount3", dw_detail2.GetItemDouble(3, "ac_amount1"));
			oleDbCommand1.Parameters.Add("@ac_amount4", dw_detail2.GetItemDouble(4, "ac_amount1"));
			// Each slot keeps its unrounded double amount, while totalpay and totaltax below come
			// from the rounded integer sums.
			oleDbCommand1.Parameters.Add("@ac_pay1", dw_detail2.GetItemDouble(1, "ac_pay1"));
			oleDbCommand1.Parameters.Add("@ac_pay2", dw_detail2.GetItemDouble(2, "ac_pay1"));
			oleDbCommand1.Parameters.Add("@ac_pay3", dw_detail2.GetItemDouble(3, "ac_pay1"));
			oleDbCommand1.Parameters.Add("@ac_pay4", dw_detail2.GetItemDouble(4, "ac_pay1"));
			oleDbCommand1.Parameters.Add("@ac_vat1", dw_detail2.GetItemDouble(1, "ac_vat1"));
			oleDbCommand1.Parameters.Add("@ac_vat2", dw_detail2.GetItemDouble(2, "ac_vat1"));
			oleDbCommand1.Parameters.Add("@ac_vat3", dw_detail2.GetItemDouble(3, "ac_vat1"));
			oleDbCommand1.Parameters.Add("@ac_vat4", dw_detail2.GetItemDouble(4, "ac_vat1"));


			//세금 계산서의 cm cp 의 정리
			//극히 자동이어야 하기 때문에, 거래 명세서의 내용을 그대로 보관용으로 한다.
			if(dw_detail1.GetItemString(1, "cm_owner").Trim() == "")
			{
				// Supplier (cm_) and buyer (cp_) fields are copied from header row 1, so the
				// invoice names whichever parties the specification holds.
				oleDbCommand1.Parameters.Add("@cm_owner", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cm_owner", dw_detail1.GetItemString(1, "cm_owner").Trim());
			}
			if(dw_detail1.GetItemString(1, "cm_register").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cm_register", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cm_register", dw_detail1.GetItemString(1, "cm_register").Trim());
			}
			if(dw_detail1.GetItemString(1, "cm_name").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cm_name", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cm_name", dw_detail1.GetItemString(1, "cm_name").Trim());
			}
			if(dw_detail1.GetItemString(1, "cm_address").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cm_address", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cm_address", dw_detail1.GetItemString(1, "cm_address").Trim());
			}
			if(dw_detail1.GetItemString(1, "cm_uptae").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cm_uptae", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cm_uptae", dw_detail1.GetItemString(1, "cm_uptae").Trim());
			}
			if(dw_detail1.GetItemString(1, "cm_jongmok").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cm_jongmok", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cm_jongmok", dw_detail1.GetItemString(1, "cm_jongmok").Trim());
			}
			// Here the register number is trimmed before storing, while the length check above
			// used the untrimmed value.
			if(dw_detail1.GetItemString(1, "cp_register").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cp_register", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cp_register", dw_detail1.GetItemString(1, "cp_register").Trim());
			}
			if(dw_detail1.GetItemString(1, "cp_name").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cp_name", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cp_name", dw_detail1.GetItemString(1, "cp_name").Trim());
			}
			if(dw_detail1.GetItemString(1, "cp_address").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cp_address", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cp_address", dw_detail1.GetItemString(1, "cp_address").Trim());
			}
			if(dw_detail1.GetItemString(1, "cp_uptae").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cp_uptae", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cp_uptae", dw_detail1.GetItemString(1, "cp_uptae").Trim());
			}
			if(dw_detail1.GetItemString(1, "cp_jongmok").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cp_jongmok", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cp_jongmok", dw_detail1.GetItemString(1, "cp_jongmok").Trim());
			}


			//memo 정리
			oleDbCommand1.Parameters.Add("@memo0", " ");

			// Item memos go into memo1..4 by row; memo0 was bound just above as a single space.
			if(dw_detail2.GetItemString(1, "ac_memo1").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@memo1", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@memo1", dw_detail2.GetItemString(1, "ac_memo1").Trim());
			}

			if(dw_detail2.RowCount > 1)
			{
				if(dw_detail2.GetItemString(2, "ac_memo1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@memo2", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@memo2", dw_detail2.GetItemString(2, "ac_memo1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@memo2", " ");
			}

			if(dw_detail2.RowCount > 2)
			{
				if(dw_detail2.GetItemString(3, "ac_memo1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@memo3", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@memo3", dw_detail2.GetItemString(3, "ac_memo1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@memo3", " ");
			}

			if(dw_detail2.RowCount > 3)
			{
				if(dw_detail2.GetItemString(4, "ac_memo1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@memo4", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@memo4", dw_detail2.GetItemString(4, "ac_memo1").Trim());
				}
			}
			else
			{
				oleDbCommand1.Parameters.Add("@memo4", " ");
			}


			//total 정리
			oleDbCommand1.Parameters.Add("@totalmoney", dw_detail1.GetItemDouble(1, "totalmoney"));
			// The per-slot totals are always stored as zero; only the totalmoney value from the
			// header is carried over.
			oleDbCommand1.Parameters.Add("@total1", ld_zero);
			oleDbCommand1.Parameters.Add("@total2", ld_zero);
			oleDbCommand1.Parameters.Add("@total3", ld_zero);
			oleDbCommand1.Parameters.Add("@total4", ld_zero);
			// bookno is filled with the year and bookho (further down) with the month from the
			// header.
			oleDbCommand1.Parameters.Add("@bookno", dw_detail1.GetItemString(1, "ac_year").Trim());
			// Every row created here gets ac_check "1".
			oleDbCommand1.Parameters.Add("@ac_check", "1");
			if(dw_detail1.GetItemString(1, "cp_owner").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@cp_owner", " ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@cp_owner", dw_detail1.GetItemString(1, "cp_owner").Trim());
			}
			oleDbCommand1.Parameters.Add("@bookho", dw_detail1.GetItemString(1, "ac_month").Trim());
			// ld_zero is reused as 1 for ta_codeNo. The earlier Add calls boxed the value 0 when
			// they were made, so total1 to total4 keep 0.
			ld_zero = 1;
			oleDbCommand1.Parameters.Add("@ta_codeno", ld_zero);
			// These are the spaced digit strings, e.g. "1 5 0 0" and "1 5 0 0 0", not numbers.
			oleDbCommand1.Parameters.Add("@totaltax", ls_vat);
			oleDbCommand1.Parameters.Add("@totalpay", ls_pay);
			// Stays true unless ExecuteNonQuery throws; it decides whether the success message is
			// shown.
			bool lb_inserted = true;

			try
			{
				// A failed insert shows the exception text and is not rethrown, so the padding
				// rows are still removed below.
				oleDbCommand1.ExecuteNonQuery();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message);
				lb_inserted = false;
			}
			// The command is disposed whether or not the insert succeeded.
			oleDbCommand1.Dispose();
			int ll_count_tax = dw_list.RowCount;
			
			//추가한 거래명세서의 4 줄을 원상회복
			if(ll_kan > 0)
			{
				// Rows are deleted from index 4 downwards, so each delete leaves the indexes of
				// the remaining targets unchanged, e.g. ll_kan = 2 deletes rows 4 and 3, leaving
				// the user's original 2 rows.
				for(int i = 4; i > 4 - ll_kan; i--)
				{
					dw_detail2.DeleteRow(i);
				}
			}

			if(lb_inserted)
			{
				// Shown only when the insert did not throw.
				MessageBox.Show("세금계산서가 발행되었습니다.\r\n\r\n[매출 세금계산서] 메뉴에서 확인 가능합니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void radioButtonPage2_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void radioButtonPage1_CheckedChanged(object sender, System.EventArgs e)
		{
			// The warning appears each time this option becomes checked, not when it is cleared.
			if(radioButtonPage1.Checked == true)
			{
				MessageBox.Show("A4 1 장에 공급자용과 공급받는자용을 모두 출력하는 경우는 용지 제한으로 인해 최대 9 건까지 출력됩니다.\r\n\r\n9 건을 초과하는 경우는 [각각 인쇄] 를 체크해서 프린트해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void dw_detail2_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			// Each focus change in the grid switches input back to Hangul, even if the user
			// switched it to another mode before.
			dw_detail2.ImeMode = ImeMode.Hangul;
		}

		private void dw_detail1_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			// Same Hangul reset for the header grid.
			dw_detail1.ImeMode = ImeMode.Hangul;
		}

		private void checkBoxShowBankAccount_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every check or uncheck calls showBankAccount, which reads the box's state itself.
			this.showBankAccount();
		}


		private void dw_detail1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Records where the press happened so the move handler can tell a real move from a
			// repeated event at the same point.
			if(!millionaireMain.ib_checkDwByMouse) return;
			ip_nowMousePosition = e.Location;
		}

		private void dw_detail2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;
			// Same press tracking for the item grid.
			ip_nowMousePosition = e.Location;
		}

		private void dw_detail3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;
			// Same press tracking for the third grid.
			ip_nowMousePosition = e.Location;
		}

		private void dw_detail1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;
			// F9 is sent only when the pointer has reached a new point since the last press or
			// move. Repeated events at the same location send nothing, which keeps keystrokes from
			// piling up.
			if(ip_nowMousePosition == e.Location) return;
			ip_nowMousePosition = e.Location;
			// SendKeys delivers F9 to whichever window is active, not to this grid in particular.
			SendKeys.Send("{F9}");
		}

		private void dw_detail2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;
			if(ip_nowMousePosition == e.Location) return;
			ip_nowMousePosition = e.Location;
			// Same F9 behaviour for the item grid, sharing the one position field.
			SendKeys.Send("{F9}");
		}

		private void dw_detail3_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;
			if(ip_nowMousePosition == e.Location) return;
			ip_nowMousePosition = e.Location;
			// Same F9 behaviour for the third grid; all three share ip_nowMousePosition, so a move
			// over one grid compares against a press or move recorded on another.
			SendKeys.Send("{F9}");
		}
	}
}
