/*
 * Imports bank transaction spreadsheets into the dw_list grid, one grid row per transaction with
 * date, amount, type, balance and memo. Each importer points oleDbConnection2 at a file through
 * the Jet OLE DB provider, picks one table from the schema list, and loads all of its rows into a
 * DataSet. It then closes the connection and walks the rows, telling layouts apart by header text
 * at fixed row positions or by which cells hold data. getFromSCFirst picks a file with
 * openFileDialog1 and scans it as text to choose between getFromSCFirst2 and getFromSCFirst1.
 * getFromSCFirst1 copies the file to a temporary HTML file and reads it through the HTML Import
 * provider. Grid redraw is switched off while rows are inserted and back on afterwards, on both
 * success and error paths.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Sybase.DataWindow;

namespace millionaireMain
{
	public partial class FormGetBankByExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads the chosen sheet, recognises one of four layouts from header cells, and fills
		/// dw_list. Returns false when the file cannot be opened, the sheet cannot be chosen or
		/// filled, or any row fails to convert. Returns true after the success message.
		/// </summary>
		private bool getFromNH_Company_old(string as_file)
		{
			string ls_file = as_file;
			string ls_sql = "" ;
			string ls_sheetname ="" ;
			string ls_data_date="";
			string ls_data_money="";

			// The path is wrapped in quotes so paths with spaces survive. HDR=YES makes the first
			// sheet row the column names, so it is not returned as a data row. IMEX=1 reads
			// mixed-type columns as text, which the string cleanup below relies on.
			this.oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""  + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try
			{
				this.oleDbConnection2.Open();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}


			// The fourth restriction, "TABLE", limits the schema rows to worksheet and named-range
			// entries. Each entry carries its name in the Table_Name column.
			DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			
			try
			{
				// With no tables a fixed name is used. With more than three, the entry at index 3 is
				// taken. Otherwise the first entry is used.
				if (dt.Rows.Count == 0)
				{
					ls_sheetname = "$Sheet0" ;
				}
				else if (dt.Rows.Count > 3)
				{
					ls_sheetname = dt.Rows[3]["Table_Name"].ToString();
				}
				else
				{
					ls_sheetname = dt.Rows[0]["Table_Name"].ToString();
				}
			}
			catch (Exception ex)
			{
				this.oleDbConnection2.Close();
				return false;
			}


			// The name is bracketed because Excel table names usually end in '$' and may contain
			// spaces.
			ls_sql = " select * from [" + ls_sheetname + "] " ;
			
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);

			System.Data.DataSet ds = new System.Data.DataSet();
			// Fill leaves an already open connection open, so it is closed explicitly below once
			// the DataSet holds every row in memory.
			using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter( ls_sql, this.oleDbConnection2))
			{
				try
				{
					da.Fill(ds);
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message) ;
					this.oleDbConnection2.Close();
					return false;
				}
			}

			// A failed Fill has already been reported and ends the import.
			System.Data.DataTable dt_ = ds.Tables[0];

			// The grid is cleared first so it shows only this file's rows.
			this.dw_list.Reset();
			int			ll_row = 0 ;
			int			ll_year ;
			string		ls_tmpdate;

			ll_year = System.DateTime.Now.Year;

			ls_data_date = "";

			this.oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();


			// noRows is the 1-based position of the current data row, counted after the header
			// row. The header-row checks below compare against it. bIsJasan and bIsNewType1 are
			// set once at row 6 and choose the layout for every later row.
			var noRows = 0;
			var bIsDataArea = false;
			var bIsJasan = false;
			var bIsDaechulceg_jasan = false;
			var bIsNewType1 = false;
			var bIsNewType2 = false;
			
			// Suspending redraw avoids a repaint on every InsertRow. Each exit after this point
			// must call SetRedrawOn again.
			this.dw_list.SetRedrawOff();
			
			try
			{
				foreach (System.Data.DataRow dr in dt_.Rows)
				{
					noRows = noRows + 1;

					// Row 6 picks the layout. "거래일시" in column 1 selects the bIsJasan layout, and
					// "거래일자" in column 3 selects bIsNewType1. The header row itself is skipped
					// with continue.
					if (noRows == 6)
					{
						if (dr[1].ToString().Trim()=="거래일시")
						{
							bIsJasan = true;
							continue;
						}
						else if (dr[3].ToString().Trim() == "거래일자")
						{
							bIsNewType1 = true;
							continue;
						}
					}

					// This test comes first in the chain, so a matching row 8 is never imported.
					// The row-6 flags are tested before bIsDataArea, so a file that set one of
					// them keeps that layout even after bIsDataArea becomes true.
					if (noRows == 8 && dr[1].ToString().Trim()=="순번")
					{
						bIsDataArea = true;
					}
					else if (bIsNewType1)
					{
						// bIsNewType1 layout: date in column 3, withdrawal in 4, deposit in 5,
						// balance in 6, memo in 8. It takes rows from 7 on whose date cell is not
						// blank.
						if (noRows >= 7 && dr[3].ToString().Trim()!="")
						{
							// InsertRow(1) inserts before the first grid row and returns its
							// number, so each new transaction lands on top. Sheet rows A, B, C end
							// up in the grid as C, B, A.
							ll_row = this.dw_list.InsertRow(1);

							// Separators and spaces are stripped so the date starts with its eight
							// digits. For example, "yyyy-MM-dd HH:mm" becomes "yyyyMMddHH:mm".
							ls_data_date = dr[3].ToString().Replace(".", "").Replace(" ", "");
							ls_data_date = ls_data_date.Replace("-", "").Trim();
							ls_data_date = ls_data_date.Replace("/", "").Trim();
							ls_data_date = ls_data_date.Replace(".", "").Trim();
							ls_data_date = ls_data_date.Replace(" ", "").Trim();

							ls_tmpdate = ls_data_date.IndexOf("오") + "";

							// Keeps "yyyyMMdd". A cell with fewer than 8 characters left throws
							// here, and the outer catch then clears the whole import.
							ls_data_date = ls_data_date.Substring(0, 8);
							this.dw_list.SetItemString(ll_row, "noteDate", ls_data_date);
							this.dw_list.SetItemString(ll_row, "o_bankdate", ls_data_date);

							string ls_data_contents = dr[8].ToString();

							// 출금
							try
							{
								// Amount cleanup removes thousands separators, spaces and "원", so
								// "1,500 원" becomes "1500". A blank cell becomes "0".
								ls_data_money = dr[4].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								// This probe swallows its own failure. The unguarded conversion
								// repeated below still throws for a non-numeric or out-of-range
								// amount, which ends the import through the outer catch.
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}
							// The withdrawal block writes noteMoney, notetype and o_bankmoney, and
							// the deposit block overwrites them only when the deposit column is
							// non-zero.
							this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
							// notetype "2" marks a withdrawal and "1" a deposit. The same values
							// are used in every layout in this file.
							this.dw_list.SetItemString(ll_row, "notetype", "2");
							this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

							// 입금
							try
							{
								// As with the withdrawal, an empty deposit cell is defaulted to "0".
								ls_data_money = dr[5].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}
							if (System.Convert.ToInt32(ls_data_money) != 0)
							{
								this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
								this.dw_list.SetItemString(ll_row, "notetype", "1");
								this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));
							}

							// 잔액
							ls_data_money = dr[6].ToString().Replace(",", "");
							ls_data_money = ls_data_money.Replace(" ", "");
							ls_data_money = ls_data_money.Replace("원", "");
							if (ls_data_money.Trim() == "")
								ls_data_money = "0";
							// The balance is read as Int64, so balances beyond the Int32 range fit.
							this.dw_list.SetItemDouble(ll_row, "bankremain", System.Convert.ToInt64(ls_data_money));

							// bankmemo and o_bankmemo get the same text, just as the date and
							// amount pairs above do.
							this.dw_list.SetItemString(ll_row, "bankmemo", ls_data_contents);
							this.dw_list.SetItemString(ll_row, "o_bankmemo", ls_data_contents);
						}
					}
					else if (bIsJasan)
					{
						// bIsJasan layout: date in column 1, the block marked 입금 in column 3, the
						// block marked 출금 in column 4, balance in 5, memo in 7. A row from 7 on is
						// imported only when column 9 is not blank.
						if (noRows >= 7 && dr[9].ToString().Trim() != "")
						{
							ll_row = this.dw_list.InsertRow(1);
							ls_data_date = dr[1].ToString().Replace(".", "").Replace(" ", "");
							ls_data_date = ls_data_date.Replace("-", "").Trim();
							ls_data_date = ls_data_date.Replace("/", "").Trim();
							ls_data_date = ls_data_date.Replace(".", "").Trim();
							ls_data_date = ls_data_date.Replace(" ", "").Trim();
							ls_tmpdate = ls_data_date.IndexOf("오") + "";

							ls_data_date = ls_data_date.Substring(0, 8);
							this.dw_list.SetItemString(ll_row, "noteDate", ls_data_date);
							this.dw_list.SetItemString(ll_row, "o_bankdate", ls_data_date);

							string ls_data_contents = dr[7].ToString();

							// 입금
							try
							{
								ls_data_money = dr[3].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}
							this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
							this.dw_list.SetItemString(ll_row, "notetype", "2");
							this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

							// 출금
							try
							{
								// This block has no blank-to-"0" default. An empty cell therefore
								// fails in the unguarded conversion below and ends the import.
								ls_data_money = dr[4].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}
							// These writes are unconditional, so each row keeps the column 4
							// amount and notetype "1", replacing what the block above wrote.
							this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
							this.dw_list.SetItemString(ll_row, "notetype", "1");
							this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

							// 잔액
							ls_data_money = dr[5].ToString().Replace(",", "");
							ls_data_money = ls_data_money.Replace(" ", "");
							ls_data_money = ls_data_money.Replace("원", "");
							if (ls_data_money.Trim() == "")
								ls_data_money = "0";
							// The balance is converted as Int32 here, so a balance above
							// 2147483647 throws to the outer catch.
							this.dw_list.SetItemDouble(ll_row, "bankremain", System.Convert.ToInt32(ls_data_money));

							this.dw_list.SetItemString(ll_row, "bankmemo", ls_data_contents);
							this.dw_list.SetItemString(ll_row, "o_bankmemo", ls_data_contents);

						}
					}
					else if (! bIsDataArea)
					{
						// Layout used when neither row-6 header nor the row-8 "순번" header matched.
						// Data is read from row 10 onward.
						if (noRows == 9)
						{
							// Row 9 is checked for the "거래일자" header in column 1.
							bIsNewType2 = dr[1].ToString()=="거래일자";
						}
					
						// Rows from 10 on are imported when the date cell keeps at least 8
						// characters after separator removal. Shorter rows are skipped.
						if (noRows >= 10 && dr[1].ToString().Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "").Trim().Length >= 8)
						{
							// Fallback layout: date in column 1, withdrawal in 2, deposit in 3,
							// balance in 4, memo in 6. The deposit block writes unconditionally,
							// so its column 3 value and notetype "1" replace the withdrawal
							// values.
							ll_row = this.dw_list.InsertRow(1);
							ls_data_date = dr[1].ToString().Replace(".", "").Replace(" ", "");
							ls_data_date = ls_data_date.Replace("-", "").Trim();
							ls_data_date = ls_data_date.Replace("/", "").Trim();
							ls_data_date = ls_data_date.Replace(".", "").Trim();
							ls_data_date = ls_data_date.Replace(" ", "").Trim();
							ls_tmpdate = ls_data_date.IndexOf("오") + "";

							ls_data_date = ls_data_date.Substring(0, 8);
							this.dw_list.SetItemString(ll_row, "noteDate", ls_data_date);
							this.dw_list.SetItemString(ll_row, "o_bankdate", ls_data_date);

							string ls_data_contents = dr[6].ToString();

							// 출금
							try
							{
								ls_data_money = dr[2].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}
							this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
							this.dw_list.SetItemString(ll_row, "notetype", "2");
							this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

							// 입금
							try
							{
								ls_data_money = dr[3].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}
							this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
							this.dw_list.SetItemString(ll_row, "notetype", "1");
							this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

							// 잔액
							ls_data_money = dr[4].ToString().Replace(",", "");
							ls_data_money = ls_data_money.Replace(" ", "");
							ls_data_money = ls_data_money.Replace("원", "");
							if (ls_data_money.Trim() == "")
								ls_data_money = "0";
							this.dw_list.SetItemDouble(ll_row, "bankremain", System.Convert.ToInt32(ls_data_money));

							this.dw_list.SetItemString(ll_row, "bankmemo", ls_data_contents);
							this.dw_list.SetItemString(ll_row, "o_bankmemo", ls_data_contents);
						}
					}
					else if (noRows >= 9 && dr[2].ToString().Trim() != "")
					{
						ll_row = this.dw_list.InsertRow(1);

						ls_data_date = dr[2].ToString().Replace(".", "").Replace(" ", "");
						ls_data_date = ls_data_date.Replace("-", "").Trim();
						ls_data_date = ls_data_date.Replace("/", "").Trim();
						ls_data_date = ls_data_date.Replace(".", "").Trim();
						ls_data_date = ls_data_date.Replace(" ", "").Trim();
						ls_tmpdate = ls_data_date.IndexOf("오") + "";

						ls_data_date = ls_data_date.Substring(0, 8);
						this.dw_list.SetItemString(ll_row, "noteDate", ls_data_date);
						this.dw_list.SetItemString(ll_row, "o_bankdate", ls_data_date);

						string ls_data_contents = dr[10].ToString();

						// 입금
						try
						{
							ls_data_money = dr[4].ToString().Replace(",", "");
							ls_data_money = ls_data_money.Replace(" ", "");
							ls_data_money = ls_data_money.Replace("원", "");
							if (ls_data_money.Trim() == "")
								ls_data_money = "0";
						}
						catch (System.Exception ex)
						{
							string strMessage = ex.Message;
							ls_data_money = "0";
						}
						try
						{
							System.Convert.ToInt32(ls_data_money);
						}
						catch (System.Exception ex)
						{
							// When the cleaned amount does not convert, its last character is
							// dropped and the conversion is retried. For example, "1500X" becomes
							// "1500", and a lone "X" becomes "" and then "0". If the retry also
							// fails, the unguarded conversion below throws to the outer catch.
							try
							{
								ls_data_money = ls_data_money.Substring(0, ls_data_money.Length - 1);
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
								System.Convert.ToInt32(ls_data_money);
							} catch (Exception) {
								string strMessage = ex.Message;
							}
						}
						this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
						this.dw_list.SetItemString(ll_row, "notetype", "2");
						this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

						// 출금
						try
						{
							ls_data_money = dr[5].ToString().Replace(",", "");
							ls_data_money = ls_data_money.Replace(" ", "");
							ls_data_money = ls_data_money.Replace("원", "");
						}
						catch (System.Exception ex)
						{
							string strMessage = ex.Message;
							ls_data_money = "0";
						}
						try
						{
							System.Convert.ToInt32(ls_data_money);
						}
						catch (System.Exception ex)
						{
							try
							{
								// The same one-character trim and retry as for column 4, applied
								// to column 5.
								ls_data_money = ls_data_money.Substring(0, ls_data_money.Length - 1);
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
								System.Convert.ToInt32(ls_data_money);
							}
							catch (Exception ex1)
							{
								string strMessage = ex.Message;
							}
						}
						// These writes are unconditional, so column 5 and notetype "1" replace the
						// column 4 values written above.
						this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
						this.dw_list.SetItemString(ll_row, "notetype", "1");
						this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

						// 잔액
						ls_data_money = dr[6].ToString().Replace(",", "");
						ls_data_money = ls_data_money.Replace(" ", "");
						ls_data_money = ls_data_money.Replace("원", "");
						if (ls_data_money.Trim() == "")
							ls_data_money = "0";
						this.dw_list.SetItemDouble(ll_row, "bankremain", System.Convert.ToInt32(ls_data_money));

						this.dw_list.SetItemString(ll_row, "bankmemo", ls_data_contents);
						this.dw_list.SetItemString(ll_row, "o_bankmemo", ls_data_contents);
					}
				}
			}
			catch (System.Exception ex)
			{
				// The row being filled when the error hit is removed, then the grid is cleared so
				// no partial import remains.
				this.dw_list.DeleteRow(ll_row);
				this.dw_list.Reset();
				this.dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}
			// Redraw is restored before Refresh and Invalidate so the grid repaints with the new
			// rows.
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Invalidate();


			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;

			return true ;
		}


		/// <summary>
		/// Keeps only the ASCII digits '0' to '9', in their original order, by appending each one
		/// to the result. Signs and decimal points are dropped, so "-1,500원" gives "1500" and
		/// "12.50" gives "1250". An input with no digits gives "". A null input throws when its
		/// Length is read.
		/// </summary>
		private string extractOnlyNumber(string as_data)
		{
			string ls_data = "";
			int lenth = as_data.Length;
			char cha;
			for (var i = 0; i < lenth; i++)
			{
				cha = as_data[i];
				if (cha >= '0' && cha <= '9')
					ls_data = ls_data + cha;
			}
			return ls_data;
		}
		
		/// <summary>
		/// Imports the first sheet of the workbook. Rows from 8 on are used only when their date
		/// cell yields exactly eight characters after separators are removed. Shorter rows are
		/// skipped quietly. Amounts pass through extractOnlyNumber, so only digits reach the
		/// conversions. Returns false on an open, schema or fill failure, or on a row error, and
		/// true after the success message.
		/// </summary>
		private bool getFromNH_Person(string as_file)
		{
			string ls_file = as_file;
			string ls_sql = "" ;
			string ls_sheetname ="" ;
			string ls_data_date ="";
			string ls_data_money="";

			this.oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""  + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			try
			{
				this.oleDbConnection2.Open();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}
			DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			// A workbook that exposes no tables ends the import.
			if (dt.Rows.Count == 0)
			{
				this.oleDbConnection2.Close();
				return false;
			}
			// The first schema entry is used as the sheet. The order of the entries comes from the
			// provider.
			ls_sheetname = dt.Rows[0]["Table_Name"].ToString();
			ls_sql = " select * from [" + ls_sheetname + "] " ;
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);

			System.Data.DataSet ds = new System.Data.DataSet();
			using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter( ls_sql, this.oleDbConnection2))
			{
				try
				{
					da.Fill(ds);
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message) ;
					this.oleDbConnection2.Close();
					return false;
				}
			}

			System.Data.DataTable dt_ = ds.Tables[0];

			this.dw_list.Reset();

			int			ll_row = 0 ;
			int			ll_year ;

			ll_year = System.DateTime.Now.Year;

			// The DataSet already holds every row, so the command and connection can be released
			// before the grid loop.
			this.oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();

			var noRows = 0;
			ls_data_date = "";
			this.dw_list.SetRedrawOff();
			try
			{
				foreach (System.Data.DataRow dr in dt_.Rows)
				{
					noRows = noRows + 1;
					// Columns: date in 2, withdrawal in 3, deposit in 4, balance in 5, memo in 7.
					if (noRows >= 8)
					{
						// For example, "yyyy/MM/dd HH:mm" becomes "yyyyMMddHH:mm", which is cut to
						// "yyyyMMdd". A blank or shorter cell stays under 8 characters and the row
						// is skipped.
						ls_data_date = dr[2].ToString().Replace("/", "").Replace("-", "").Replace(".", "").Replace(" ", "");
						if (ls_data_date.Length >= 8)
							ls_data_date = ls_data_date.Substring(0, 8);
						
						if (ls_data_date.Length == 8)
						{
							ll_row = this.dw_list.InsertRow(1);

							this.dw_list.SetItemString(ll_row, "noteDate", ls_data_date);
							this.dw_list.SetItemString(ll_row, "o_bankdate", ls_data_date);

							string ls_data_contents = dr[7].ToString();

							// 출금
							try
							{
								ls_data_money = dr[3].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
								// After digit extraction, the conversion can fail only on values
								// above 2147483647, that is, more than ten digits or a large
								// ten-digit number. Such a failure is swallowed in the probe but
								// thrown by the unguarded conversion below.
								ls_data_money = extractOnlyNumber(ls_data_money);
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							
							try
							{
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}
							this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
							this.dw_list.SetItemString(ll_row, "notetype", "2");
							this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));

							// 입금
							try
							{
								ls_data_money = dr[4].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
								ls_data_money = extractOnlyNumber(ls_data_money);
								if (ls_data_money.Trim() == "")
									ls_data_money = "0";
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
							}

							// The deposit replaces the withdrawal values only when it is non-zero.
							// A row with both cells blank keeps a zero withdrawal with notetype
							// "2".
							if (System.Convert.ToInt32(ls_data_money) != 0)
							{
								this.dw_list.SetItemDouble(ll_row, "noteMoney", System.Convert.ToInt32(ls_data_money));
								this.dw_list.SetItemString(ll_row, "notetype", "1");
								this.dw_list.SetItemDouble(ll_row, "o_bankmoney", System.Convert.ToInt32(ls_data_money));
							}

							// 잔액
							ls_data_money = dr[5].ToString().Replace(",", "");
							ls_data_money = ls_data_money.Replace(" ", "");
							ls_data_money = ls_data_money.Replace("원", "");
							ls_data_money = extractOnlyNumber(ls_data_money);
							if (ls_data_money.Trim() == "")
								ls_data_money = "0";
							this.dw_list.SetItemDouble(ll_row, "bankremain", System.Convert.ToInt32(ls_data_money));

							this.dw_list.SetItemString(ll_row, "bankmemo", ls_data_contents);
							this.dw_list.SetItemString(ll_row, "o_bankmemo", ls_data_contents);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Only the row being filled is removed. The grid is not reset here, so rows
				// inserted before the failure stay in dw_list.
				this.dw_list.DeleteRow(ll_row);
				this.dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Invalidate();


			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;

			return true ;
		}





		/// <summary>
		/// Lets the user pick a file and returns false on Cancel. It then reads the file as text in
		/// the system default encoding. If any line contains "조회기간 :", the file goes to
		/// getFromSCFirst2, otherwise to getFromSCFirst1. Returns true once the scan succeeded,
		/// whatever the chosen importer returns.
		/// </summary>
		private bool getFromSCFirst()
		{
			string ls_file, ls_data = "";
			bool	lb_ret = false;

			if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}
			ls_file = this.openFileDialog1.FileName;

			// 제1계좌, 제2계좌 확인
			try
			{
				// Any failure while opening or reading lands in the catch, which reports the file
				// as open in another program and returns false.
				using (System.IO.FileStream FS1 = new System.IO.FileStream(ls_file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read))
				using (System.IO.StreamReader SR = new System.IO.StreamReader(FS1, System.Text.Encoding.Default))
				{
					SR.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
					// Peek returns -1 at end of stream. The loop stops at the first matching line
					// or at the end of the file.
					while (SR.Peek() > -1)
					{
						ls_data = SR.ReadLine();
						if (ls_data.IndexOf("조회기간 :") > -1)
						{
							lb_ret = true;
							break;
						}
					}
				}
			} catch (Exception ex) {
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}
			
			if (lb_ret)
				this.getFromSCFirst2(ls_file);
			else
				this.getFromSCFirst1(ls_file);

			return true;
		}

		/// <summary>
		/// Copies the file line by line into tmpFile.htm in the working directory, written as
		/// UTF-16. It opens the copy with the Jet HTML Import provider so the file's HTML tables
		/// appear as tables, then imports the second one. Rows where both amount cells are "0" are
		/// skipped. Amount conversion failures fall back to 0 instead of ending the import.
		/// </summary>
		private bool getFromSCFirst1(string as_file)
		{
			string ls_file, ls_sql = "" ;
			string ls_sheetname ="" ;
			string ls_data_date="";
			string ls_data_money = "";
			int ll_data_money = 0;

			string ls_tmpfile = "tmpFile.htm";
			string ls_data = "";

			ls_file = as_file;

			var li_rtn = false;

#region -- SC에서 받은 엑셀 파일이 잘못되어서 이렇게 전체 데이터를 읽어버립니다.
			try
			{
				// The old temporary file is removed first because FileMode.OpenOrCreate does not
				// truncate. A shorter new copy would otherwise keep trailing bytes from the
				// previous run. Deleting a missing file does not throw.
				System.IO.File.Delete(ls_tmpfile);

				using (System.IO.FileStream FS = new System.IO.FileStream(ls_file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read))
				using (System.IO.FileStream FS2 = new System.IO.FileStream(ls_tmpfile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
				using (System.IO.StreamReader SR = new System.IO.StreamReader(FS, System.Text.Encoding.Default))
				using (System.IO.StreamWriter SW = new System.IO.StreamWriter(FS2, System.Text.Encoding.Unicode))
				{
					SR.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
					SW.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
					// li_rtn stays true for the whole loop, so every source line is copied.
					li_rtn = true;
					while (SR.Peek() > -1)
					{
						ls_data = SR.ReadLine();
						if (li_rtn)
							SW.WriteLine(ls_data);
					}
				}
			} catch (Exception ex) {
				System.IO.File.Delete(ls_tmpfile);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}

			// HDR=YES takes the first row of the HTML table as column names. IMEX=1 reads mixed
			// columns as text.
			this.oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_tmpfile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

#endregion

			try
			{
				this.oleDbConnection2.Open();
			}
			catch (System.Exception ex)
			{
				System.IO.File.Delete(ls_tmpfile);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}
			DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});

			// The second table in the HTML is taken, so at least two tables are required.
			if (dt.Rows.Count < 2)
			{
				this.oleDbConnection2.Close();
				System.IO.File.Delete(ls_tmpfile);
				return false;
			}
			// Index 1 is the second schema entry.
			ls_sheetname = dt.Rows[1]["Table_Name"].ToString();
			ls_sql = " select * from [" + ls_sheetname + "] " ;

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);

			System.Data.DataSet ds = new System.Data.DataSet();
			using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter( ls_sql, this.oleDbConnection2))
			{
				try
				{
					da.Fill(ds);
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message) ;
				}
			}

			System.Data.DataTable dt_ = ds.Tables[0];

			this.dw_list.Reset();

			ls_data_date = "";

			this.oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();

			var noRows = 0;
			var index = 0;
			this.dw_list.SetRedrawOff();
			try
			{
				foreach (System.Data.DataRow dr in dt_.Rows)
				{
					noRows = noRows + 1;
					if (noRows >= 1)
					{
						// Columns: date in 0, withdrawal in 1, deposit in 2, balance in 3, memo in
						// 5. A row showing "0" in both amount cells is not imported.
						if (dr[1].ToString().Trim()=="0" && dr[2].ToString().Trim()=="0") {	
						} else {
						
							index = dw_list.InsertRow(1);

							// Separators are removed but spaces are kept, so the position of the
							// first space marks where the date part ends.
							ls_data_date = dr[0].ToString().Trim();
				
							ls_data_date = ls_data_date.Replace("-", "").Trim();
							ls_data_date = ls_data_date.Replace("/", "").Trim();
							ls_data_date = ls_data_date.Replace(".", "").Trim();

							var ls_yy = ls_data_date;
							var li_space = ls_data_date.IndexOf(" ");
							// Three cases. If a space sits after index 7, as in "yyyyMMdd HH:mm",
							// the first 8 characters are kept. With no space, 8 or more characters
							// and a leading "2", the first 8 are kept. Otherwise the first six are
							// treated as a two-digit year date, so "yyMMdd" becomes "20yyMMdd".
							// Fewer than six characters throws to the outer catch.
							if (li_space > 7)
								ls_yy = ls_data_date.Substring(0, 8);
							else if (li_space < 0 && ls_data_date.Length >= 8 && ls_data_date.StartsWith("2"))
								ls_yy = ls_data_date.Substring(0, 8);
							else
								ls_yy = "20" + ls_data_date.Substring(0, 6);

							this.dw_list.SetItemString(index, "noteDate", ls_yy);
							this.dw_list.SetItemString(index, "o_bankdate", ls_yy);

							var ls_data_contents = dr[5].ToString();

							// 출금
							try
							{
								ls_data_money = dr[1].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								// In this importer a failed conversion sets the amount to 0. For
								// example, a blank cell gives a FormatException and is stored as
								// 0.
								ll_data_money = System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ll_data_money = 0;
							}
							this.dw_list.SetItemDouble(index, "noteMoney", ll_data_money);
							this.dw_list.SetItemString(index, "notetype", "2");
							this.dw_list.SetItemDouble(index, "o_bankmoney", ll_data_money);

							// 입금
							try
							{
								ls_data_money = dr[2].ToString().Replace(",", "");
								ls_data_money = ls_data_money.Replace(" ", "");
								ls_data_money = ls_data_money.Replace("원", "");
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ls_data_money = "0";
							}
							try
							{
								ll_data_money = System.Convert.ToInt32(ls_data_money);
							}
							catch (System.Exception ex)
							{
								string strMessage = ex.Message;
								ll_data_money = 0;
							}
							// As in the other importers, a non-zero deposit replaces the
							// withdrawal values with notetype "1".
							if (ll_data_money != 0)
							{
								this.dw_list.SetItemDouble(index, "noteMoney", ll_data_money);
								this.dw_list.SetItemString(index, "notetype", "1");
								this.dw_list.SetItemDouble(index, "o_bankmoney", ll_data_money);
							}

							// 잔액
							ls_data_money = dr[3].ToString().Replace(",", "");
							ls_data_money = ls_data_money.Replace(" ", "");
							ls_data_money = ls_data_money.Replace("원", "");
							if (ls_data_money.Trim() == "")
								ls_data_money = "0";
							// The balance conversion is unguarded, so a non-numeric balance ends
							// the import through the outer catch.
							this.dw_list.SetItemDouble(index, "bankremain", System.Convert.ToInt32(ls_data_money));

							this.dw_list.SetItemString(index, "bankmemo", ls_data_contents);
							this.dw_list.SetItemString(index, "o_bankmemo", ls_data_contents);
						}	
					}
				}
			}
			catch (System.Exception ex)
			{
				// The error path removes the temporary file and the row being filled. Rows
				// inserted earlier remain in the grid.
				System.IO.File.Delete(ls_tmpfile);
				this.dw_list.DeleteRow(index);
				this.dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;
				return false;
			}
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Invalidate();


			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation) ;

			return true ;
		}
		
	}
}
