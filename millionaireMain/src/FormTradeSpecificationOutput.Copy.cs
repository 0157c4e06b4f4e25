/*
 * Copies the trade statement now on screen into a new record. It first checks the issue date on
 * dw_detail1 and asks the user to confirm. It then inserts a header row into
 * tradeSpecificationTable from dw_detail1 and dw_detail3, takes the highest ts_no as the new
 * statement number, and inserts one detailTradeSpecificationTable row for each dw_detail2 row
 * under that number. When ib_autoNote is set and item rows exist, it also writes a noteData entry
 * through oleDbConnection2, stores that note's number on the new statement, and asks the parent
 * form to reload. Every query reuses the oleDbCommand1 field, which is rebuilt and disposed each
 * time, so each query must finish before the next one is built.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO.Compression;

namespace millionaireMain
{
	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{
		private void labelCopy_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";
			// AcceptText moves any value still being edited in each DataWindow into its buffer, so
			// the GetItem reads below see what the user last typed.
			dw_detail1.AcceptText();			
			dw_detail2.AcceptText();						
			dw_detail3.AcceptText();						

			// Only row 1 of dw_detail1 is read later, so a DataWindow with no rows has no header
			// to copy.
			if (dw_detail1.RowCount == 0)
			{
				MessageBox.Show("작성된 거래명세서가 없습니다.\r\n\r\n" +
					"[새로 작성] 버튼을 클릭하여 거래명세서를 작성해주십시오."
					, "obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}
			// Date parts are checked as trimmed fixed-width strings: the year must be 4 characters
			// and the month and day 2 each, as in "2100", "01", "07". A month of "1" is rejected
			// here rather than padded.
			if (dw_detail1.GetItemString(1,"ac_year").Trim().Length != 4)
			{
				MessageBox.Show("발행 년도를 올바르게 입력해주십시오.\r\n\r\n" +
					"예)2100"
					, "obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}
			// After Trim only inner spaces can remain, so this rejects a value such as "20 4" that
			// passes the length check.
			if (dw_detail1.GetItemString(1,"ac_year").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("발행 년도를 올바르게 입력해주십시오.\r\n\r\n" +
					"예)2100"
					, "obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}
			if (dw_detail1.GetItemString(1,"ac_month").Trim().Length != 2)
			{
				MessageBox.Show("발행 월을 올바르게 입력해주십시오.\r\n\r\n" +
					"예)01"
					, "obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}
			if (dw_detail1.GetItemString(1,"ac_month").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("발행 월을 올바르게 입력해주십시오.\r\n\r\n" +
					"예)01"
					, "obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}
			if (dw_detail1.GetItemString(1,"ac_day").Trim().Length != 2)
			{
				MessageBox.Show("발행 일을 올바르게 입력해주십시오.\r\n\r\n" +
					"예)01"
					, "obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}
			if (dw_detail1.GetItemString(1,"ac_day").Trim().IndexOf(" ") > -1)
			{
				MessageBox.Show("발행 일을 올바르게 입력해주십시오.\r\n\r\n" +
					"예)01"
					, "obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}
			// Nothing is written until the user answers Yes; answering No returns before the
			// connection is opened.
			if ( MessageBox.Show("정말로 복사하시겠습니까 ?"
				, "obsatec 간편장부", 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question) == DialogResult.No ) return;

			// 거래명세서 등록
			if (oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			// The parameters added below are bound by position, not by name, with the OleDb
			// provider. Their Add order must therefore match this column list exactly.
			ls_sql = " insert into tradeSpecificationTable ";		
			ls_sql += "		(ac_year, ac_month, ac_day, cm_register, cm_name, cm_owner, cm_address, cm_uptae, cm_jongmok, cp_register, ";
			ls_sql += "		 cp_name, cp_owner, cp_address, cp_uptae, cp_jongmok, totalmoneykorea, totalmoney, totalnotreceive, receiver, t_memo ) ";		
			ls_sql += " values ";		
			ls_sql += "		(@ac_year, @ac_month, @ac_day, @cm_register, @cm_name, @cm_owner, @cm_address, @cm_uptae, @cm_jongmok, @cp_register, ";
			ls_sql += "		 @cp_name, @cp_owner, @cp_address, @cp_uptae, @cp_jongmok, @totalmoneykorea, @totalmoney, @totalnotreceive, @receiver, @t_memo ) ";		
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);		


			oleDbCommand1.Parameters.Add("@ac_year", dw_detail1.GetItemString(1,"ac_year").Trim() );
			oleDbCommand1.Parameters.Add("@ac_month", dw_detail1.GetItemString(1,"ac_month").Trim() );
			oleDbCommand1.Parameters.Add("@ac_day", dw_detail1.GetItemString(1,"ac_day").Trim() );
			// Each text value is trimmed first, so "  A  " becomes "A". A value that ends up empty
			// is stored as a single space rather than an empty string.
			if (dw_detail1.GetItemString(1,"cm_register").Trim()=="")
				oleDbCommand1.Parameters.Add("@cm_register", " " );
			else
				oleDbCommand1.Parameters.Add("@cm_register", dw_detail1.GetItemString(1,"cm_register").Trim() );
			if (dw_detail1.GetItemString(1,"cm_name").Trim()=="")
				oleDbCommand1.Parameters.Add("@cm_name", " " );
			else
				oleDbCommand1.Parameters.Add("@cm_name", dw_detail1.GetItemString(1,"cm_name").Trim() );
			if (dw_detail1.GetItemString(1,"cm_owner").Trim()=="")
				oleDbCommand1.Parameters.Add("@cm_owner", " " );
			else
				oleDbCommand1.Parameters.Add("@cm_owner", dw_detail1.GetItemString(1,"cm_owner").Trim() );
			if (dw_detail1.GetItemString(1,"cm_address").Trim()=="")
				oleDbCommand1.Parameters.Add("@cm_address", " " );
			else
				oleDbCommand1.Parameters.Add("@cm_address", dw_detail1.GetItemString(1,"cm_address").Trim() );
			if (dw_detail1.GetItemString(1,"cm_uptae").Trim()=="")
				oleDbCommand1.Parameters.Add("@cm_uptae", " " );
			else
				oleDbCommand1.Parameters.Add("@cm_uptae", dw_detail1.GetItemString(1,"cm_uptae").Trim() );
			if (dw_detail1.GetItemString(1,"cm_jongmok").Trim()=="")
				oleDbCommand1.Parameters.Add("@cm_jongmok", " " );
			else
				oleDbCommand1.Parameters.Add("@cm_jongmok", dw_detail1.GetItemString(1,"cm_jongmok").Trim() );
			if (dw_detail1.GetItemString(1,"cp_register").Trim()=="")
				oleDbCommand1.Parameters.Add("@cp_register", " " );
			else
				oleDbCommand1.Parameters.Add("@cp_register", dw_detail1.GetItemString(1,"cp_register").Trim() );
			if (dw_detail1.GetItemString(1,"cp_name").Trim()=="")
				oleDbCommand1.Parameters.Add("@cp_name", " " );
			else
				oleDbCommand1.Parameters.Add("@cp_name", dw_detail1.GetItemString(1,"cp_name").Trim() );
			if (dw_detail1.GetItemString(1,"cp_owner").Trim()=="")
				oleDbCommand1.Parameters.Add("@cp_owner", " " );
			else
				oleDbCommand1.Parameters.Add("@cp_owner", dw_detail1.GetItemString(1,"cp_owner").Trim() );
			if (dw_detail1.GetItemString(1,"cp_address").Trim()=="")
				oleDbCommand1.Parameters.Add("@cp_address", " " );
			else
				oleDbCommand1.Parameters.Add("@cp_address", dw_detail1.GetItemString(1,"cp_address").Trim() );
			if (dw_detail1.GetItemString(1,"cp_uptae").Trim()=="")
				oleDbCommand1.Parameters.Add("@cp_uptae", " " );
			else
				oleDbCommand1.Parameters.Add("@cp_uptae", dw_detail1.GetItemString(1,"cp_uptae").Trim() );
			if (dw_detail1.GetItemString(1,"cp_jongmok").Trim()=="")
				oleDbCommand1.Parameters.Add("@cp_jongmok", " " );
			else
				oleDbCommand1.Parameters.Add("@cp_jongmok", dw_detail1.GetItemString(1,"cp_jongmok").Trim() );
			if (dw_detail1.GetItemString(1,"totalmoneykorea").Trim()=="")
				oleDbCommand1.Parameters.Add("@totalmoneykorea", " " );
			else
				oleDbCommand1.Parameters.Add("@totalmoneykorea", dw_detail1.GetItemString(1,"totalmoneykorea").Trim() );
			// Amounts are read with GetItemDouble. The unreceived total, receiver and memo come
			// from dw_detail3, not dw_detail1.
			oleDbCommand1.Parameters.Add("@totalmoney", dw_detail1.GetItemDouble(1,"totalmoney") );
			oleDbCommand1.Parameters.Add("@totalnotreceive", dw_detail3.GetItemDouble(1,"totalnotreceive") );
			if (dw_detail3.GetItemString(1,"receiver").Trim()=="")
				oleDbCommand1.Parameters.Add("@receiver", " " );
			else
				oleDbCommand1.Parameters.Add("@receiver", dw_detail3.GetItemString(1,"receiver").Trim() );
			// t_memo is tested with IsItemNull before GetItemString, so Trim is only reached for a
			// value that exists.
			if (dw_detail3.IsItemNull(1,"t_memo"))
				oleDbCommand1.Parameters.Add("@t_memo", " " );
			else if (dw_detail3.GetItemString(1,"t_memo").Trim()=="")
				oleDbCommand1.Parameters.Add("@t_memo", " " );
			else
				oleDbCommand1.Parameters.Add("@t_memo", dw_detail3.GetItemString(1,"t_memo").Trim() );
			

			// If the header insert fails, the error is shown and the method stops before it reads
			// the statement number or inserts the item lines.
			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			catch (Exception error)
			{
				MessageBox.Show(error.Message);
				// On failure both the command and the connection are released, so a later click
				// finds the connection closed and the State check reopens it.
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}
			oleDbCommand1.Dispose();

			// The new statement's number is the largest ts_no in the table. This read must come
			// after the header insert on the same connection; if that insert produced 57, every
			// detail row below is stored under 57.
			string ls_ts_no = "";
			ls_sql = " select ";
			ls_sql += "		max(ts_no) ";
			ls_sql += "	from ";
			ls_sql += "		tradeSpecificationTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);		
			ls_ts_no = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			// 상세내역 등록
			for (int ii=1;ii<dw_detail2.RowCount+1;ii++)
			{
				ls_sql = " insert into detailTradeSpecificationTable ";		
				ls_sql += "		(ts_no, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, ac_memo) ";		
				ls_sql += " values ";		
				ls_sql += "		(@ts_no, @ac_month, @ac_day, @ac_stock, @ac_size, @ac_amount, @ac_each, @ac_pay, @ac_vat, @ac_memo) ";		
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);		
				// ls_ts_no holds max(ts_no) as text and is converted back to an integer for the
				// key column.
				oleDbCommand1.Parameters.Add("@ts_no", Convert.ToInt32(ls_ts_no));
				// Binding is positional, so the values land in their columns only because of the
				// order of these Add calls: ts_no, month, day, stock, size, amount, each, pay,
				// vat, memo. Each text field is null-checked, then trimmed, and stored as a single
				// space when empty.
				if (dw_detail2.IsItemNull(ii,"ac_month1"))
					oleDbCommand1.Parameters.Add("ac_month", " " );
				else if (dw_detail2.GetItemString(ii,"ac_month1").Trim()=="")
					oleDbCommand1.Parameters.Add("ac_month", " " );
				else
					oleDbCommand1.Parameters.Add("ac_month", dw_detail2.GetItemString(ii,"ac_month1").Trim() );
				if (dw_detail2.IsItemNull(ii,"ac_day1"))
					oleDbCommand1.Parameters.Add("ac_day", " " );
				else if (dw_detail2.GetItemString(ii,"ac_day1").Trim()=="")
					oleDbCommand1.Parameters.Add("ac_day", " " );
				else
					oleDbCommand1.Parameters.Add("ac_day", dw_detail2.GetItemString(ii,"ac_day1").Trim() );
				if (dw_detail2.IsItemNull(ii,"ac_stock1"))
					oleDbCommand1.Parameters.Add("ac_stock", " " );
				else if (dw_detail2.GetItemString(ii,"ac_stock1").Trim()=="")
					oleDbCommand1.Parameters.Add("ac_stock", " " );
				else
					oleDbCommand1.Parameters.Add("ac_stock", dw_detail2.GetItemString(ii,"ac_stock1").Trim() );
				if (dw_detail2.IsItemNull(ii,"ac_size1"))
					oleDbCommand1.Parameters.Add("ac_size", " " );
				else if (dw_detail2.GetItemString(ii,"ac_size1").Trim()=="")
					oleDbCommand1.Parameters.Add("ac_size", " " );
				else
					oleDbCommand1.Parameters.Add("ac_size", dw_detail2.GetItemString(ii,"ac_size1").Trim() );
				// The four numeric columns are read with GetItemDouble and are not null-checked.
				oleDbCommand1.Parameters.Add("@ac_amount1", dw_detail2.GetItemDouble(ii,"ac_amount1") );
				oleDbCommand1.Parameters.Add("@ac_each1", dw_detail2.GetItemDouble(ii,"ac_each1") );
				oleDbCommand1.Parameters.Add("@ac_pay1", dw_detail2.GetItemDouble(ii,"ac_pay1") );
				oleDbCommand1.Parameters.Add("@ac_vat1", dw_detail2.GetItemDouble(ii,"ac_vat1") );
				if (dw_detail2.IsItemNull(ii,"ac_memo1"))
					oleDbCommand1.Parameters.Add("ac_memo", " " );
				else if (dw_detail2.GetItemString(ii,"ac_memo1").Trim()=="")
					oleDbCommand1.Parameters.Add("ac_memo", " " );
				else
					oleDbCommand1.Parameters.Add("ac_memo", dw_detail2.GetItemString(ii,"ac_memo1").Trim() );

				// Each item row is committed by its own ExecuteNonQuery outside any try block. An
				// exception here leaves the header and the earlier item rows already stored.
				oleDbCommand1.ExecuteNonQuery();				
				oleDbCommand1.Dispose();			
			}

			// 거래명세서의 ts_no를 확보한다.
			ls_sql = " select ";
			ls_sql += "		max(ts_no) ";
			ls_sql += "	from ";
			ls_sql += "		tradeSpecificationTable ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// The statement number is read again as an integer for the note link and the later
			// update. This method writes nothing else to tradeSpecificationTable in between, so
			// the value equals ls_ts_no.
			int li_ts_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			//---------
			// auto note
			//---------			
			if (ib_autoNote)
			{
				if (dw_detail2.RowCount>0)
				{
					string ls_notedetail="";
					// The note detail is the first item's ac_stock1, with " 외" appended when there
					// are two or more rows. For example, three rows starting with "A" give "A 외".
					if (dw_detail2.RowCount == 0)
						ls_notedetail = "적요 미입력";
					else if (dw_detail2.RowCount == 1)
						ls_notedetail = dw_detail2.GetItemString(1,"ac_stock1");
					else
						ls_notedetail = dw_detail2.GetItemString(1,"ac_stock1")+" 외";


					// The note is written through oleDbConnection2, while the link update later
					// runs on oleDbConnection1, so both connections must be open at that point.
					if (oleDbConnection2.State == ConnectionState.Closed)
						oleDbConnection2.Open();


					// 사입처
					double ld_cp_no = 0;


					// 부가세 계산
					double ld_money = 0;
					int li_vat1=0;
					int li_vat2=0;

					// li_vat1 sums ac_pay1 and li_vat2 sums ac_vat1 over every item row, each
					// value rounded by Convert.ToInt32 before it is added. For example, pays of
					// 1000 and 2500 with VAT of 100 and 250 give 3500 and 350, and a cash amount
					// of 3850.
					for (int ii=1;ii<dw_detail2.RowCount+1;ii++)
					{
						li_vat1+=Convert.ToInt32(dw_detail2.GetItemDouble(ii,"ac_pay1"));
					}
					for (int ii=1;ii<dw_detail2.RowCount+1;ii++)
					{
						li_vat2+=Convert.ToInt32(dw_detail2.GetItemDouble(ii,"ac_vat1"));
					}

					// The note date is the current year from the clock, not ac_year, followed by
					// the first item's month and day. Spaces are removed from each, a single digit
					// gets a leading zero, and a null counts as empty. For example, month "3" and
					// day "15" give yyyy0315.
					string ls_notedate = DateTime.Now.Year.ToString();

					if ((dw_detail2.GetItemString(1,"ac_month1") ?? "").Replace(" ","").Length==1)
						ls_notedate+="0"+dw_detail2.GetItemString(1,"ac_month1").Replace(" ","");
					else
						ls_notedate+=(dw_detail2.GetItemString(1,"ac_month1") ?? "").Replace(" ","");

					if ((dw_detail2.GetItemString(1,"ac_day1") ?? "").Replace(" ","").Length==1)
						ls_notedate+="0"+dw_detail2.GetItemString(1,"ac_day1").Replace(" ","");
					else
						ls_notedate+=(dw_detail2.GetItemString(1,"ac_day1") ?? "").Replace(" ","");
		

					ls_sql = " insert into noteData ";
					ls_sql+="		(notedate, codeid, notecompany, notedetail, a_money, a_tax, a_cashNoteMoney, noterecipt, notememo, p_no, ta_no, paidMoney) ";
					ls_sql+="	values ";
					ls_sql+="		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @a_cashNoteMoney, @noterecipt, @notememo, @p_no, @ta_no, @paidMoney) ";
					// Parameters again bind by position, so the Add calls must follow the column
					// order from notedate to paidMoney.
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);		
					// 날짜는 발행일을 입력
					oleDbCommand1.Parameters.Add("@notedate",ls_notedate);
					oleDbCommand1.Parameters.Add("@codeid",is_code);					
					oleDbCommand1.Parameters.Add("@notecompany",dw_detail1.GetItemString(1,"cp_name"));											
					oleDbCommand1.Parameters.Add("@notedetail",ls_notedetail);																
					oleDbCommand1.Parameters.Add("@a_money",li_vat1);							
					oleDbCommand1.Parameters.Add("@a_tax",li_vat2);														
					oleDbCommand1.Parameters.Add("@a_cashNoteMoney",li_vat1+li_vat2);													

					// noterecipt is stored as the fixed value 3.
					ld_money = 3;
					
					oleDbCommand1.Parameters.Add("@noterecipt",ld_money);									
					
					// notememo becomes "미수" only when ib_autoPayNotOut is set and the unreceived
					// total on dw_detail3 is above zero. In every other case it is a single space.
					if (ib_autoPayNotOut)
					{
						if (dw_detail3.GetItemDouble(1,"totalnotreceive") > 0)
						{
							oleDbCommand1.Parameters.Add("@notememo","미수");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@notememo"," ");
						}
					}
					else
					{
						oleDbCommand1.Parameters.Add("@notememo"," ");
					}
					// p_no is always 0 here, and ta_no ties the note to the new statement number.
					oleDbCommand1.Parameters.Add("@p_no",ld_cp_no);												
					oleDbCommand1.Parameters.Add("@ta_no",li_ts_no);													

					// paidMoney is the note total minus the unreceived amount; for example, 3850
					// with 850 unreceived gives 3000.
					oleDbCommand1.Parameters.Add("@paidMoney",li_vat1+li_vat2 - dw_detail3.GetItemDouble(1,"totalnotreceive"));										

					try
					{
						// If this insert fails, both connections are closed and the method
						// returns. That happens before the link update, the success message and
						// the list refresh, and the statement and its items stay stored.
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception error)
					{
						MessageBox.Show(error.Message);
						oleDbCommand1.Dispose();
						oleDbConnection2.Close();
						oleDbConnection1.Close();
						return;
					}
					oleDbCommand1.Dispose();

					// 자동입력한 전표번호를 확보
					ls_sql = " select ";
					// The new note's number is taken as max(noteNo) on oleDbConnection2, read
					// right after the insert on that connection.
					ls_sql += "		max(noteNo) ";
					ls_sql += "	from ";
					ls_sql += "		noteData ";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);					
					int li_noteno = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();

					// The note number and statement number are integers formatted by ToString and
					// placed directly into the SQL text. This update runs on oleDbConnection1
					// because the statement table is read through that connection.
					ls_sql = " update ";
					ls_sql+="		tradeSpecificationTable ";
					ls_sql+="	set ";
					ls_sql+="		noteNo = "+li_noteno.ToString();
					ls_sql+=" where ";
					ls_sql+="		ts_no = "+li_ts_no.ToString();
					
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();				
					oleDbCommand1.Dispose();
					// oleDbConnection2 is closed before the parent form re-reads its cash data.
					oleDbConnection2.Close();	

					((millionaireMain)this.ParentForm).readCashManagerAgain();
				}
			}
			// oleDbConnection1 is closed on every path that reaches here, whether or not a note
			// was written.
			oleDbConnection1.Close();

			MessageBox.Show("복사하였습니다."
				, "obsatec 간편장부", 
				MessageBoxButtons.OK, 
				MessageBoxIcon.Exclamation );

	
			// The current list row is deselected and readData(0) reloads the list so the copy
			// shows up. The list and panel2 are then made visible again.
			dw_list.SelectRow(dw_list.CurrentRow,false);
			readData(0);
			dw_list.Visible = true;
			panel2.Visible = true;	
		}
	}
}
