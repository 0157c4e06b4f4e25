/*
 * Imports a bank statement exported as an Excel sheet or HTML page into the dw_list DataWindow,
 * one list row per transaction. getFromSH and getFromPusan ask for a file with openFileDialog1 and
 * pass the path to a reader for that format, while getFromSCFirst2 and getFromPusan_Company take a
 * path directly. Each reader opens the file, or a UTF-16 copy written to tmpFile.htm, through the
 * Jet OLE DB provider on the shared oleDbConnection2. It fills a DataSet from one table, closes
 * the connection, empties dw_list, and writes a date, an amount with type "1" or "2", a balance
 * and a memo for each row it keeps. On a row failure the reader removes the row in progress, shows
 * a warning naming is_bank, and returns false.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormGetBankByExcel.
	/// </summary>
	public partial class FormGetBankByExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads as_file through a UTF-16 HTML copy and fills dw_list from the fourth table Jet
		/// finds in it. Returns false after a warning when the copy, the connection or a row fails,
		/// and true otherwise.
		/// </summary>
		private bool getFromSCFirst2(string as_file)
		{
			string strFilename = as_file;
			string sql = "";
			string tableNames = "";
			string memo = "";
			int l_money = 0;
			string l_date;

			string strFrom = "tmpFile.htm";
			string strLine = "";
			bool flagWrite = false;

			try
			{
				// The delete gives the copy an empty file to start from, because
				// FileMode.OpenOrCreate below keeps any older and longer content past the new end.
				System.IO.File.Delete(strFrom);

				System.IO.FileStream fiFrom = new System.IO.FileStream(strFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				System.IO.FileStream fiTo = new System.IO.FileStream(strFrom, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

				// Lines are decoded with the system ANSI code page and written back as UTF-16, so
				// tmpFile.htm holds the same text in another encoding.
				StreamReader hFileFrom = new StreamReader(fiFrom, System.Text.Encoding.Default);
				StreamWriter hFileTo = new StreamWriter(fiTo, System.Text.Encoding.Unicode);

				hFileFrom.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				hFileTo.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

				// flagWrite is set before the loop, so every source line is copied unchanged.
				flagWrite = true;

				while (hFileFrom.Peek() > -1)
				{
					strLine = hFileFrom.ReadLine();
	
					if(flagWrite)
					{
						hFileTo.WriteLine(strLine);
					}
				}

				// Closing the writer flushes the copy to disk before Jet opens it below.
				hFileFrom.Close();
				hFileTo.Close();
				fiFrom.Close();
				fiTo.Close();
			}
			catch(Exception)
			{
				System.IO.File.Delete(strFrom);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// HDR=NO keeps the first table row as data, so columns are addressed only by position
			// and that first row reaches the loop like any other row. IMEX=1 reads mixed-type
			// columns as text.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + strFrom + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";

			try
			{
				oleDbConnection2.Open();
			}
			catch(Exception)
			{
				System.IO.File.Delete(strFrom);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
				
			DataTable oSheets = ((OleDbConnection)oleDbConnection2).GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[] {null, null, null, "TABLE"});

			// Index 3 picks the fourth table the schema query returns, so a file with fewer than
			// four tables makes this index throw.
			tableNames = oSheets.Rows[3]["Table_Name"].ToString();
			sql = " select * from [" + tableNames + "] ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
				
			DataSet ds =new DataSet();
			OleDbDataAdapter myCommand = new OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				myCommand.Fill(ds);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (myCommand!= null) myCommand.Dispose();
			}

			DataTable dt = ds.Tables[0];
			// Reset empties dw_list, so each import replaces whatever rows were shown before.
			dw_list.Reset();

			strLine = "";
			int l_i =0;
			int l_year = System.DateTime.Now.Year;

			// All rows are already held in dt, so the connection can be closed before the loop.
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			int l_c = 0;
			string l_year2 = "";
			int l_beongmoon = 0;

			// Redraw stays off while rows are inserted, and both the success path and the catch
			// turn it back on.
			dw_list.SetRedrawOff();
			try
			{
				
				foreach(DataRow dr in dt.Rows)
				{
					l_c++;
					if(l_c >=1)
					{
				
						// A row whose amount columns dr[1] and dr[2] both read "0" is skipped, and
						// no list row is created for it.
						if(dr[1].ToString().Trim() == "0" && dr[2].ToString().Trim() == "0")
						{
							continue;
						}
						
						// InsertRow(1) inserts before the first row, so each transaction lands at
						// the top and the list ends in the reverse of the sheet order. l_i
						// receives the number of the new row.
						l_i = dw_list.InsertRow(1);
			
						// The separators -, / and . are removed before the date is cut. For
						// example, "2023-05-01 10:20" becomes "20230501 10:20", whose space is at
						// index 8, which gives "20230501". A value that starts with "2" also keeps
						// eight characters. Any other value gets "20" in front of its first six:
						// "19.12.31" becomes "191231", then "20191231".
						strLine = dr[0].ToString().Trim();
						strLine = strLine.Replace("-", "").Trim();
						strLine = strLine.Replace("/", "").Trim();
						strLine = strLine.Replace(".", "").Trim();
						l_date = strLine;
						l_beongmoon = strLine.IndexOf(" ");

						if(l_beongmoon > 7)
						{
							l_date = strLine.Substring(0, 8);
						}
						else if(strLine.StartsWith("2") == true)
						{
							l_date = strLine.Substring (0, 8);
						}
						else
						{
							l_date = "20" + strLine.Substring(0, 6);						
						}

						// Each value written to a note or bank column is also written to its o_
						// counterpart.
						dw_list.SetItemString(l_i, "noteDate", l_date);
						dw_list.SetItemString(l_i, "o_bankdate", l_date);
				
						memo = dr[5].ToString();

						// The withdrawal column dr[1] has its commas, spaces and the character 원
						// removed. For example, "1,234,000원" becomes "1234000". Text that still is
						// not an Int32, such as "" or "12.5", becomes 0.
						try
						{
							sql = dr[1].ToString().Replace(",","");
							sql = sql.Replace(" ","");
							sql = sql.Replace("원","");
						}
						catch(Exception ex)
						{
							ex.Message.ToString();
							sql = "0";
						}
						try
						{
							l_money =  Convert.ToInt32(sql);
						}
						catch(Exception ex)
						{
							ex.Message.ToString();
							l_money =  0;
						}
						
						// The row starts as type "2" with the dr[1] amount, even when that amount
						// is 0.
						dw_list.SetItemDouble(l_i, "noteMoney", l_money);
						dw_list.SetItemString(l_i, "notetype", "2");

						dw_list.SetItemDouble(l_i, "o_bankmoney", l_money);

				
						try
						{
							sql = dr[2].ToString().Replace(",","");
							sql = sql.Replace(" ","");
							sql = sql.Replace("원","");
						}
						catch(Exception ex)
						{
							ex.Message.ToString();
							sql = "0";
						}
						
						try
						{
							l_money =  Convert.ToInt32(sql);
						}
						catch(Exception ex)
						{
							ex.Message.ToString();
							l_money =  0;
						}
						
						// A nonzero deposit column (dr[2]) overwrites the withdrawal amount and
						// type set above with notetype "1".
						if(l_money != 0)
						{
							dw_list.SetItemDouble(l_i, "noteMoney", l_money);
							dw_list.SetItemString(l_i, "notetype", "1");

							dw_list.SetItemDouble(l_i, "o_bankmoney", l_money);
						}

				
						// For the balance in dr[3], only an empty value is defaulted to "0". Any
						// other text that Convert.ToInt32 rejects throws to the outer catch and
						// ends the whole import.
						sql = dr[3].ToString().Replace(",","");
						sql = sql.Replace(" ","");
						sql = sql.Replace("원","");
						if(sql.Trim() == "")
						{
							sql = "0";
						}
						dw_list.SetItemDouble(l_i, "bankremain", Convert.ToInt32(sql));

						dw_list.SetItemString(l_i, "bankmemo", memo);
						dw_list.SetItemString(l_i, "o_bankmemo", memo);
					}

				}
			}
			catch(Exception)
			{
				// Only the row being filled (l_i) is deleted, so rows inserted before it stay in
				// dw_list while false is returned. A date shorter than the Substring length also
				// lands here.
				System.IO.File.Delete(strFrom);
				dw_list.DeleteRow(l_i);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate(false);
			
			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}

		/// <summary>
		/// Asks for a file and scans its text lines for "Microsoft Office9 User". If the marker is
		/// found, the path goes to getFromSH_Excel; if not, it goes to getFromSH_HTML. Returns
		/// false on cancel or a read failure, and true otherwise, whatever the chosen reader
		/// returns.
		/// </summary>
		private bool getFromSH()
		{	
			if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}

			string strFilename = openFileDialog1.FileName;
			string strLine = "";
			bool flagHTML = false;
			
			try
			{
				System.IO.FileStream fi = new System.IO.FileStream(strFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				StreamReader hFile = new StreamReader(fi, System.Text.Encoding.Default);
				hFile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
			
				while (hFile.Peek() > -1)
				{
					strLine = hFile.ReadLine();
	
					// The scan stops at the first line that contains the marker. Reaching the end
					// without it leaves flagHTML false.
					if(strLine.IndexOf("Microsoft Office9 User") > -1)
					{
						flagHTML = true;
						break;
					}
				}

				hFile.Close();
				fi.Close();
			}
			catch(Exception)
			{
				// Any failure to open or read the file, for example a lock held by another
				// program, ends here before either reader runs.
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if(flagHTML == false)
			{
				getFromSH_HTML(strFilename);
			}
			else
			{
				getFromSH_Excel(strFilename);
			}

			return true;
		}

		/// <summary>
		/// Reads the first table of as_file as an Excel 8.0 workbook and fills dw_list with one
		/// list row for every data row.
		/// </summary>
		private bool getFromSH_Excel(string as_file)
		{
			string strFilename = as_file;
			string sql = "";
			string tableNames = "";
			string memo = "";
			string t_string = "";
			string l_without_dash = "";

			// HDR=YES takes the first sheet row as column names, so dt holds only the rows below
			// it, and each of them becomes a list row.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + strFilename + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

			try
			{
				oleDbConnection2.Open();
			}
			catch(Exception)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
				
			DataTable oSheets = ((OleDbConnection)oleDbConnection2).GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] {null, null, null, "TABLE"});

			// Rows[0] is the first table the schema query returns.
			tableNames = oSheets.Rows[0]["Table_Name"].ToString();
			sql = " select * from [" + tableNames + "] ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
				
			DataSet ds =new DataSet();
			OleDbDataAdapter myCommand = new OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				myCommand.Fill(ds);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (myCommand!= null) myCommand.Dispose();
			}

			DataTable dt = ds.Tables[0];
			dw_list.Reset();

			int l_i =0;
			int l_year = System.DateTime.Now.Year;
			string l_year2 = "";

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			int l_c = 0;
			string l_year3 = "";

			dw_list.SetRedrawOff();
			try
			{
				foreach(DataRow dr in dt.Rows)
				{
					l_c++;

					l_i = dw_list.InsertRow(1);
			
					t_string = dr[0].ToString().Trim();
						
					t_string = t_string.Replace("-", "").Trim();
					t_string = t_string.Replace("/", "").Trim();
					t_string = t_string.Replace(".", "").Trim();

					// The date keeps the first eight characters after the separators are removed.
					// For example, "2023.05.01 10:20:33" gives "20230501". A shorter value throws
					// to the outer catch.
					l_without_dash = t_string.Substring(0, 8);
					dw_list.SetItemString(l_i, "noteDate", l_without_dash);
					dw_list.SetItemString(l_i, "o_bankdate", l_without_dash);
				
					memo = dr[5].ToString();

					// Here the withdrawal is in dr[4] and the deposit in dr[3]. getFromSH_HTML
					// reads the same two amounts from the opposite columns.
					try
					{
						sql = dr[4].ToString().Replace(",","");
						sql = sql.Replace(" ","");
						sql = sql.Replace("원","");
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}
					try
					{
						// A value that does not parse falls back to "0" before the
						// Convert.ToInt32 calls below parse it again.
						Convert.ToInt32(sql);
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}
						
					dw_list.SetItemDouble(l_i, "noteMoney", Convert.ToInt32(sql));
					dw_list.SetItemString(l_i, "notetype", "2");

					dw_list.SetItemDouble(l_i, "o_bankmoney", Convert.ToInt32(sql));

				
					try
					{
						sql = dr[3].ToString().Replace(",","");
						sql = sql.Replace(" ","");
						sql = sql.Replace("원","");
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}
						
					try
					{
						Convert.ToInt32(sql);
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}
						
					// A nonzero deposit from dr[3] overwrites the withdrawal from dr[4] with
					// type "1".
					if(Convert.ToInt32(sql) != 0)
					{
						dw_list.SetItemDouble(l_i, "noteMoney", Convert.ToInt32(sql));
						dw_list.SetItemString(l_i, "notetype", "1");

						dw_list.SetItemDouble(l_i, "o_bankmoney", Convert.ToInt32(sql));
					}

				
					// For the balance in dr[6], only an empty value becomes "0". Other unparsable
					// text throws to the outer catch.
					sql = dr[6].ToString().Replace(",","");
					sql = sql.Replace(" ","");
					sql = sql.Replace("원","");
					if(sql.Trim() == "")
					{
						sql = "0";
					}
					dw_list.SetItemDouble(l_i, "bankremain", Convert.ToInt32(sql));
	

					dw_list.SetItemString(l_i, "bankmemo", memo);
					dw_list.SetItemString(l_i, "o_bankmemo", memo);
				}
			}
			catch(Exception)
			{
				// Only the row in progress is removed, and earlier rows stay in dw_list.
				dw_list.DeleteRow(l_i);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate(false);
			
			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}

		/// <summary>
		/// Reads the first table of as_file through Jet's Excel 8.0 driver and fills dw_list. It
		/// skips the leading rows, blank rows and repeated header rows.
		/// </summary>
		private bool getFromSH_HTML(string as_file)
		{
			string strFilename = as_file;
			string sql = "";
			string tableNames = "";
			string memo = "";
			string t_string = "";
			string l_without_dash = "";

			// IMEX=1 reads mixed-type columns as text, so dates and amounts arrive as strings for
			// the cleanup below.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + strFilename + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try
			{
				oleDbConnection2.Open();
			}
			catch(Exception)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
				
			DataTable oSheets = ((OleDbConnection)oleDbConnection2).GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[] {null, null, null, "TABLE"});

			tableNames = oSheets.Rows[0]["Table_Name"].ToString();
			sql = " select * from [" + tableNames + "] ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
				
			DataSet ds =new DataSet();
			OleDbDataAdapter myCommand = new OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				myCommand.Fill(ds);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (myCommand!= null) myCommand.Dispose();
			}

			DataTable dt = ds.Tables[0];
			dw_list.Reset();

			int l_i =0;
			int l_year = System.DateTime.Now.Year;
			string l_year2 = "";

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			

			int l_c = 0;
			string l_year3 = "";

			dw_list.SetRedrawOff();
			try
			{
				foreach(DataRow dr in dt.Rows)
				{
					l_c++;

					// l_c counts the rows of dt starting at 1, so rows 1 to 6 after the header row
					// are skipped.
					if(l_c < 7)
					{
						continue;
					}

					string l_sName = dr[0].ToString().Trim();

					// A row with a blank first cell, or one that repeats the 거래일자 heading, is
					// skipped before any list row is created.
					if(l_sName == "" || l_sName == "거래일자")
					{
						continue;
					}
			
					l_i = dw_list.InsertRow(1);
			
			
					t_string = dr[0].ToString().Trim();
						
					t_string = t_string.Replace("-", "").Trim();
					t_string = t_string.Replace("/", "").Trim();
					t_string = t_string.Replace(".", "").Trim();

					// The whole cleaned date is kept without cutting it to eight characters, so
					// "2023-05-01 10:20" is stored as "20230501 10:20".
					l_without_dash = t_string;

					
					dw_list.SetItemString(l_i, "noteDate", l_without_dash);
					dw_list.SetItemString(l_i, "o_bankdate", l_without_dash);
				
					memo = dr[5].ToString();

					// dr[3] gives the type "2" amount. dr[4] gives the type "1" amount, which
					// replaces it when nonzero. A value that does not parse becomes "0" before it
					// is written.
					try
					{
						sql = dr[3].ToString().Replace(",","");
						sql = sql.Replace(" ","");
						sql = sql.Replace("원","");
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}

					try
					{
						Convert.ToInt32(sql);
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}
						
					dw_list.SetItemDouble(l_i, "noteMoney", Convert.ToInt32(sql));
					dw_list.SetItemString(l_i, "notetype", "2");

					dw_list.SetItemDouble(l_i, "o_bankmoney", Convert.ToInt32(sql));

				
					try
					{
						sql = dr[4].ToString().Replace(",","");
						sql = sql.Replace(" ","");
						sql = sql.Replace("원","");
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}
						
					try
					{
						Convert.ToInt32(sql);
					}
					catch(Exception ex)
					{
						ex.Message.ToString();
						sql = "0";
					}
						
					if(Convert.ToInt32(sql) != 0)
					{
						dw_list.SetItemDouble(l_i, "noteMoney", Convert.ToInt32(sql));
						dw_list.SetItemString(l_i, "notetype", "1");

						dw_list.SetItemDouble(l_i, "o_bankmoney", Convert.ToInt32(sql));
					}

				
					// For the balance in dr[6], only an empty value defaults to "0". Other text
					// that is not an Int32 throws to the outer catch.
					sql = dr[6].ToString().Replace(",","");
					sql = sql.Replace(" ","");
					sql = sql.Replace("원","");
					if(sql.Trim() == "")
					{
						sql = "0";
					}
					dw_list.SetItemDouble(l_i, "bankremain", Convert.ToInt32(sql));
	

					dw_list.SetItemString(l_i, "bankmemo", memo);
					dw_list.SetItemString(l_i, "o_bankmemo", memo);
				}
			}
			catch(Exception)
			{
				// Only the row being filled is deleted, so rows added earlier remain in dw_list.
				dw_list.DeleteRow(l_i);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate(false);

			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}

		//부산
		private bool getFromPusan()
		{	
			// A cancelled dialog returns false without reading anything.
			if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}

			string strFilename = openFileDialog1.FileName;
			string strLine = "";
			
			try
			{
				System.IO.FileStream fi = new System.IO.FileStream(strFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				StreamReader hFile = new StreamReader(fi, System.Text.Encoding.Default);
				hFile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				
				while (hFile.Peek() > -1)
				{
					strLine = hFile.ReadLine();
	
					// The scan stops at the first line that contains 예금주명, or at the end of the
					// file. Any open or read failure shows the warning and returns false before
					// getFromPusan_Person is called.
					if(strLine.IndexOf("예금주명") > -1)
					{
						break;
					}
				}
				
				hFile.Close();
				fi.Close();
			}
			catch(Exception)
			{
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// The result of getFromPusan_Person is not passed on, so true is returned whenever
			// this point is reached.
			getFromPusan_Person(strFilename);

			return true;
		}

		/// <summary>
		/// Copies as_file into tmpFile.htm from the line that holds &gt;[계좌번호] onward, and reads
		/// that copy with Jet's HTML import. It then fills dw_list, typing each transaction by the
		/// text in dr[2].
		/// </summary>
		private bool getFromPusan_Company(string as_file)
		{
			string strFilename = as_file;
			string sql = "";
			string tableNames = "";
			string memo = "";
			int l_money = 0;
			string l_date;

			string strFrom = "tmpFile.htm";
			string strLine = "";
			int nPos = 0;
			bool flagWrite = false;

			try
			{
				// The delete gives the copy an empty file to start from, because OpenOrCreate
				// below does not truncate.
				System.IO.File.Delete(strFrom);

				System.IO.FileStream fiFrom = new System.IO.FileStream(strFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				System.IO.FileStream fiTo = new System.IO.FileStream(strFrom, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

				StreamReader hFileFrom = new StreamReader(fiFrom, System.Text.Encoding.Default);
				StreamWriter hFileTo = new StreamWriter(fiTo, System.Text.Encoding.Unicode);

				hFileFrom.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				hFileTo.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);


				while (hFileFrom.Peek() > -1)
				{
					nPos = 0;
					strLine = hFileFrom.ReadLine();
	
					// Lines before the first one that contains >[계좌번호] are dropped. That line gets
					// <table><tr> put in front of it, and it and every later line are written. If
					// no line matches, the copy stays empty.
					nPos = strLine.IndexOf(">[계좌번호]");

					if(nPos > -1)
					{
						strLine = "<table><tr>" + strLine;
						flagWrite = true;
					}

					if(flagWrite)
					{
						hFileTo.WriteLine(strLine);
					}
				}

				hFileFrom.Close();
				hFileTo.Close();
				fiFrom.Close();
				fiTo.Close();
			}
			catch(Exception)
			{
				System.IO.File.Delete(strFrom);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// HDR=YES treats the first row of the copied table as column names.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + strFrom + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1;\"";
		
			try
			{
				oleDbConnection2.Open();
			}
			catch(Exception)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
				
			DataTable oSheets = ((OleDbConnection)oleDbConnection2).GetOleDbSchemaTable(OleDbSchemaGuid.Tables ,new Object[] {null, null, null, "TABLE"});

			tableNames = oSheets.Rows[0]["Table_Name"].ToString();
			sql = " select * from [" + tableNames + "] ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
				
			DataSet ds =new DataSet();
			OleDbDataAdapter myCommand = new OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				myCommand.Fill(ds);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (myCommand!= null) myCommand.Dispose();
			}

			DataTable dt = ds.Tables[0];
			dw_list.Reset();

			int l_i =0;
			int l_year = System.DateTime.Now.Year;
			string l_year2 = "";
			int l_beongmoon = 0;

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			

			int l_c = 0;
			string l_year3 = "";

			dw_list.SetRedrawOff();
			try
			{
				foreach(DataRow dr in dt.Rows)
				{
					l_c++;
					// The first data row is also skipped, and a row with a blank dr[0] creates no
					// list row.
					if(l_c >= 2)
					{
						if(dr[0].ToString().Trim() == "")
						{
							continue;
						}
						l_i = dw_list.InsertRow(1);
			
						// The date comes from dr[1] and is cut to its first eight characters after
						// the separators are removed. For example, "2023/05/01 09:00" gives
						// "20230501".
						strLine = dr[1].ToString().Trim();
						strLine = strLine.Replace("-", "").Trim();
						strLine = strLine.Replace("/", "").Trim();
						strLine = strLine.Replace(".", "").Trim();
						l_beongmoon = strLine.IndexOf(" ");

						l_date = strLine.Substring(0, 8);					

						dw_list.SetItemString(l_i, "noteDate", l_date);
						dw_list.SetItemString(l_i, "o_bankdate", l_date);
				
						// The memo is taken from dr[3], not dr[5] as in the other readers.
						memo = dr[3].ToString();

						// When neither type text matches, no amount is written for the row.
						if(dr[2].ToString() == "출금")
						{
							// For rows whose type text is 출금, the amount comes from dr[4], with
							// its commas, spaces and 원 removed.
							try
							{
								sql = dr[4].ToString().Replace(",","");
								sql = sql.Replace(" ","");
								sql = sql.Replace("원","");
							}
							catch(Exception ex)
							{
								ex.Message.ToString();
								sql = "0";
							}

							try
							{
								Convert.ToInt32(sql);
							}
							catch(Exception ex)
							{
								ex.Message.ToString();
							}

							dw_list.SetItemDouble(l_i, "noteMoney", Convert.ToInt32(sql));
							dw_list.SetItemString(l_i, "notetype", "2");

							dw_list.SetItemDouble(l_i, "o_bankmoney", Convert.ToInt32(sql));
						}

						// For rows whose type text is 입금, the amount comes from dr[5] and the type
						// is "1".
						if(dr[2].ToString() == "입금")
						{
							try
							{
								sql = dr[5].ToString().Replace(",","");
								sql = sql.Replace(" ","");
								sql = sql.Replace("원","");
							}
							catch(Exception ex)
							{
								ex.Message.ToString();
								sql = "0";
							}
						
							try
							{
								Convert.ToInt32(sql);
							}
							catch(Exception ex)
							{
								ex.Message.ToString();
							}

							// Each branch writes its own amount and type.
							dw_list.SetItemDouble(l_i, "noteMoney", Convert.ToInt32(sql));
							dw_list.SetItemString(l_i, "notetype", "1");

							dw_list.SetItemDouble(l_i, "o_bankmoney", Convert.ToInt32(sql));
						}

				
						// For the balance in dr[6], only an empty value defaults to "0". Other
						// unparsable text throws to the outer catch.
						sql = dr[6].ToString().Replace(",","");
						sql = sql.Replace(" ","");
						sql = sql.Replace("원","");
						if(sql.Trim() == "")
						{
							sql = "0";
						}
						dw_list.SetItemDouble(l_i, "bankremain", Convert.ToInt32(sql));

						dw_list.SetItemString(l_i, "bankmemo", memo);
						dw_list.SetItemString(l_i, "o_bankmemo", memo);
					}
					
				}
			}
			catch(Exception)
			{
				// Only the row in progress is removed, and rows inserted before it stay in dw_list
				// while false is returned.
				dw_list.DeleteRow(l_i);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
			// Redraw comes back on and the control is repainted, so the new rows appear before the
			// completion message.
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate(false);
			
			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}
	}
}
