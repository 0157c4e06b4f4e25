/*
 * Imports a bank transaction spreadsheet into the dw_list DataWindow, with one importer per sheet
 * layout: getFromKJ and getFromKN each ask for a file themselves, while getFromNH asks for one and
 * hands the path to getFromNH_Company. Each importer points the shared oleDbConnection2 at the
 * workbook through the Jet Excel provider (with an ACE fallback in getFromNH_Company), reads one
 * sheet into a DataTable with an OleDbDataAdapter, and closes the connection before any row is
 * written. It then clears dw_list, turns redraw off, and for each qualifying sheet row inserts a
 * DataWindow row with the date as eight characters in noteDate and o_bankdate, the amount in
 * noteMoney and o_bankmoney, notetype "1" or "2" by the column that held the amount, the balance
 * in bankremain and the memo in bankmemo and o_bankmemo. Amounts are cleaned by removing commas,
 * spaces and "원" before Convert.ToInt32. Every exit after SetRedrawOff calls SetRedrawOn first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;


namespace millionaireMain
{
	public partial class FormGetBankByExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads the first table the provider lists from the chosen workbook and fills dw_list from
		/// it. Returns false on a cancelled dialog, a file that will not open, or a row that fails
		/// to convert, and true after a complete import.
		/// </summary>
		private bool getFromKJ()
		{
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}

			string openFileName = openFileDialog1.FileName;

			string selectCommandText = "";

			string lib1 = "";
			int ll_val = 0;
			string memo = "";



			// HDR=YES makes the first sheet row the column headers, so the first DataTable row is
			// the sheet's second row; columns are read by position, not by header name.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + openFileName + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";


			try
			{
				oleDbConnection2.Open();
			}
			catch (Exception)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// The restriction array keeps only schema entries of type TABLE; only the name in the
			// first listed row is used.
			DataTable readSchema = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] {null, null, null, "TABLE"});
			lib1 = readSchema.Rows[0]["Table_Name"].ToString();

			// The name is bracketed because sheet names reported by the Excel provider typically
			// end in '$' and may contain spaces.
			selectCommandText = " select * from [" + lib1 + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(selectCommandText, oleDbConnection2);

			DataSet dataSet1 = new DataSet();
			System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter(selectCommandText, oleDbConnection2);

			// The connection is already open, so Fill leaves it open; it loads every sheet row
			// into a new table in dataSet1.
			try
			{
				// DataSet에 데이터 채우기
				oleDbDataAdapter1.Fill(dataSet1);
			}
			catch (Exception excep)
			{
				MessageBox.Show(excep.Message);
			}
			finally
			{
				if (oleDbDataAdapter1 != null)
				{
					oleDbDataAdapter1.Dispose();
				}
			}

			DataTable dtab1 = dataSet1.Tables[0];

			// Clearing first makes an import replace any rows already listed; rows inserted before
			// a later failure stay in the list.
			dw_list.Reset();

			int il_row = 0;

			oleDbCommand1.Dispose();
			// The connection is closed once the data sits in dtab1; every later step works on the
			// in-memory table only.
			oleDbConnection2.Close();

			int rn = 0;

			// Redraw stays off while rows are inserted so the grid repaints once at the end rather
			// than after each SetItem call.
			dw_list.SetRedrawOff();

			try
			{


				foreach (DataRow dr in dtab1.Rows)
				{
					// rn is the 1-based position in dtab1, one less than the sheet row number
					// because of the header row.
					rn++;

					// Table rows 1 to 7 are skipped, as are rows whose column 7 or 8 reads "NaN";
					// every other row from rn 8 on is imported.
					if ((rn >= 8) && (dr[7].ToString().Trim() != "NaN") && (dr[8].ToString().Trim() != "NaN"))
					{
						// InsertRow(1) puts each new row before the current first row, so the list
						// ends up in reverse of the sheet order.
						il_row = dw_list.InsertRow(1);

						// Slashes are removed and the first eight characters kept, e.g.
						// "YYYY/MM/DD hh:mm" becomes "YYYYMMDD"; fewer than eight characters
						// throws and aborts through the outer catch.
						dw_list.SetItemString(il_row, "noteDate", dr[0].ToString().Replace("/", "").Substring(0, 8));
						dw_list.SetItemString(il_row, "o_bankdate", dr[0].ToString().Replace("/", "").Substring(0, 8));


						memo = dr[2].ToString();

						try
						{
							// Cleaning turns a cell such as "1,500원" into "1500".
							lib1 = dr[6].ToString().Replace(",", "");
							lib1 = lib1.Replace(" ", "");
							lib1 = lib1.Replace("원", "");
						}
						catch (Exception)
						{
							lib1 = "0";
						}

						try
						{
							// An empty or non-integer value such as "" or "12.5" makes ToInt32
							// throw, leaving ll_val at 0 so nothing is written for this column.
							ll_val = Convert.ToInt32(lib1);
						}
						catch (Exception)
						{
							ll_val = 0;
						}

						// Column 6 gives type "2"; only a positive value is written, so zero,
						// negative or unreadable amounts leave noteMoney unset.
						if (ll_val > 0)
						{
							dw_list.SetItemDouble(il_row, "noteMoney", Convert.ToInt32(lib1));
							dw_list.SetItemString(il_row, "notetype", "2");
							dw_list.SetItemDouble(il_row, "o_bankmoney", Convert.ToInt32(lib1));
						}

						ll_val = 0;

						try
						{
							lib1 = dr[7].ToString().Replace(",", "");
							lib1 = lib1.Replace(" ", "");
							lib1 = lib1.Replace("원", "");
						}
						catch (Exception)
						{
							lib1 = "0";
						}

						try
						{
							ll_val = Convert.ToInt32(lib1);
						}
						catch (Exception)
						{
							ll_val = 0;
						}

						// Column 7 is checked after column 6, so when both are positive its amount
						// and type "1" overwrite the earlier values.
						if (ll_val > 0)
						{
							dw_list.SetItemDouble(il_row, "noteMoney", Convert.ToInt32(lib1));
							dw_list.SetItemString(il_row, "notetype", "1");
							dw_list.SetItemDouble(il_row, "o_bankmoney", Convert.ToInt32(lib1));
						}

						// The balance in column 8 has no inner catch: a blank cell becomes 0, but
						// other text that fails to convert reaches the outer catch and aborts the
						// import.
						lib1 = dr[8].ToString().Replace(",", "");
						lib1 = lib1.Replace(" ", "");
						lib1 = lib1.Replace("원", "");

						if (lib1.Trim() == "")
						{
							lib1 = "0";
						}

						dw_list.SetItemDouble(il_row, "bankremain", Convert.ToInt32(lib1));

						dw_list.SetItemString(il_row, "bankmemo", memo);
						dw_list.SetItemString(il_row, "o_bankmemo", memo);
					}
				}
			}
			catch (Exception)
			{
				// Removes the row at il_row, which is the partly filled row when the failure
				// follows its insertion, then restores redraw before the message.
				dw_list.DeleteRow(il_row);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return false;
			}



			dw_list.SetRedrawOn();

			// Forces the grid to repaint with the rows added while redraw was off.
			dw_list.Refresh();
			dw_list.Invalidate();

			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);


			return true;
		}

		/// <summary>
		/// Same flow as getFromKJ for another layout: rows are appended in sheet order, columns 3
		/// and 4 hold the two amounts, column 5 the balance and column 6 the memo, and tmpFile.htm
		/// is deleted on each exit after the dialog.
		/// </summary>
		private bool getFromKN()
		{
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}

			string openFileName = openFileDialog1.FileName;

			string lib1 = "";
			int ll_val = 0;
			string memo = "";


			// A relative name, so it resolves against the process's current directory; File.Delete
			// raises no error when the file is absent.
			string tmpHtmlFile = "tmpFile.htm";


			// IMEX=1 makes the Jet Excel driver read mixed-type columns as text, so amount and
			// date cells arrive as strings.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + openFileName + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try
			{
				oleDbConnection2.Open();
			}
			catch (Exception)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				System.IO.File.Delete(tmpHtmlFile);
				return false;
			}



			string selectTableName = "";

			DataTable readSchema = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] {null, null, null, "TABLE"});
			lib1 = readSchema.Rows[0]["Table_Name"].ToString();

			selectTableName = " select * from [" + lib1 + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(selectTableName, oleDbConnection2);

			DataSet dataSet1 = new DataSet();
			System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter(selectTableName, oleDbConnection2);

			try
			{
				// DataSet에 데이터 채우기
				oleDbDataAdapter1.Fill(dataSet1);
			}
			catch (Exception excep)
			{
				MessageBox.Show(excep.Message);
			}
			finally
			{
				if (oleDbDataAdapter1 != null)
				{
					oleDbDataAdapter1.Dispose();
				}
			}

			DataTable dtab1 = dataSet1.Tables[0];

			dw_list.Reset();

			int il_row = 0;

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			int rn = 0;

			dw_list.SetRedrawOff();

			try
			{
				foreach (DataRow dr in dtab1.Rows)
				{
					rn++;


					// Skips the first table row and any row whose column 0 is blank or contains
					// "합계", keeping summary lines out of the import.
					if ((rn >= 2) && (dr[0].ToString().IndexOf("합계") <= -1) && (dr[0].ToString().Trim() != ""))
					{
						// InsertRow(0) appends, so rows keep the sheet's order, unlike getFromKJ.
						il_row = dw_list.InsertRow(0);

						// Dots are removed and the first eight characters kept, e.g. "YYYY.MM.DD
						// hh:mm" becomes "YYYYMMDD"; a shorter value throws into the outer catch.
						dw_list.SetItemString(il_row, "noteDate", dr[1].ToString().Replace(".", "").Substring(0, 8));
						dw_list.SetItemString(il_row, "o_bankdate", dr[1].ToString().Replace(".", "").Substring(0, 8));


						memo = dr[6].ToString();

						try
						{
							lib1 = dr[4].ToString().Replace(",", "");
							lib1 = lib1.Replace(" ", "");
							lib1 = lib1.Replace("원", "");
						}
						catch (Exception)
						{
							lib1 = "0";
						}

						try
						{
							ll_val = Convert.ToInt32(lib1);
						}
						catch (Exception)
						{
							ll_val = 0;
						}

						// Column 4 gives type "1"; column 3, checked next, gives type "2" and
						// overwrites when both are positive, the reverse of getFromKJ's order.
						if (ll_val > 0)
						{
							dw_list.SetItemDouble(il_row, "noteMoney", Convert.ToInt32(lib1));
							dw_list.SetItemString(il_row, "notetype", "1");
							dw_list.SetItemDouble(il_row, "o_bankmoney", Convert.ToInt32(lib1));
						}

						ll_val = 0;

						try
						{
							lib1 = dr[3].ToString().Replace(",", "");
							lib1 = lib1.Replace(" ", "");
							lib1 = lib1.Replace("원", "");

							// A blank becomes "0" so the conversion below yields 0 without
							// throwing.
							if (lib1.Trim() == "")
							{
								lib1 = "0";
							}
						}
						catch (Exception)
						{
							lib1 = "0";
						}

						try
						{
							ll_val = Convert.ToInt32(lib1);
						}
						catch (Exception)
						{
							ll_val = 0;
						}

						if (ll_val > 0)
						{
							dw_list.SetItemDouble(il_row, "noteMoney", Convert.ToInt32(lib1));
							dw_list.SetItemString(il_row, "notetype", "2");
							dw_list.SetItemDouble(il_row, "o_bankmoney", Convert.ToInt32(lib1));
						}

						lib1 = dr[5].ToString().Replace(",", "");
						lib1 = lib1.Replace(" ", "");
						lib1 = lib1.Replace("원", "");

						if (lib1.Trim() == "")
						{
							lib1 = "0";
						}

						// As in getFromKJ, a balance that is neither blank nor an integer aborts
						// the import through the outer catch.
						dw_list.SetItemDouble(il_row, "bankremain", Convert.ToInt32(lib1));

						dw_list.SetItemString(il_row, "bankmemo", memo);
						dw_list.SetItemString(il_row, "o_bankmemo", memo);
					}
				}
			}
			catch (Exception)
			{
				dw_list.DeleteRow(il_row);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				System.IO.File.Delete(tmpHtmlFile);

				return false;
			}


			dw_list.SetRedrawOn();

			dw_list.Refresh();
			dw_list.Invalidate();

			System.IO.File.Delete(tmpHtmlFile);

			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);


			return true;
		}

		/// <summary>
		/// Only asks for the file; all reading and conversion happen in getFromNH_Company.
		/// </summary>
		private bool getFromNH()
		{
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			
			string openFileName = openFileDialog1.FileName;

			// The returned value is not passed on: true is returned whenever a file was chosen,
			// and failures show only through the message boxes raised inside.
			getFromNH_Company(openFileName);

			

			return true;
		}
		/// <summary>
		/// Imports the workbook at as_file, choosing one of four column layouts from header text in
		/// table rows 6 and 7. Returns false on open, sheet-name or row errors, each reported under
		/// a short caption such as "nh-4".
		/// </summary>
		private bool getFromNH_Company(	string as_file)
		{ 
			string openFileName = as_file;

			string lib1 = "";
			string lib2 = "";
			int ll_val = 0;
			string memo = "";


			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + openFileName + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try
			{
				// When Jet cannot open the file, the ACE provider with Excel 12.0 Xml is tried;
				// the method gives up only if both fail.
				oleDbConnection2.Open();
			}
			catch (Exception)
			{
				//xlsx인 경우에는 
				oleDbConnection2.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + openFileName + "\";Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"";

				try
				{
					oleDbConnection2.Open();
				}
				catch (Exception ex)
				{
					oleDbConnection2.Close();

					MessageBox.Show(ex.Message, "nh-1-2");

					return false;
				}
			}





			string selectTableName = "";

			DataTable readSchema = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] {null, null, null, "TABLE"});


			try
			{
				// With no listed tables the name "$Sheet0" is tried. With more than three, the 4th
				// listed table is read. Otherwise the first is read.
				if (readSchema.Rows.Count == 0)
				{
					lib1 = "$Sheet0";
				}
				else  if(readSchema.Rows.Count > 3)
				{
					lib1 = readSchema.Rows[3]["Table_Name"].ToString();
				}
				else
				{
					lib1 = readSchema.Rows[0]["Table_Name"].ToString();
				}
			}
			catch (Exception ex)
			{
				oleDbConnection2.Close();

				MessageBox.Show(ex.Message, "nh-2");
				return false;
			}

			selectTableName = " select * from [" + lib1 + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(selectTableName, oleDbConnection2);

			DataSet dataSet1 = new DataSet();
			System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter(selectTableName, oleDbConnection2);

			try
			{
				// DataSet에 데이터 채우기
				oleDbDataAdapter1.Fill(dataSet1);
			}
			catch (Exception excep)
			{
				MessageBox.Show(excep.Message, "nh-3");
			}
			finally
			{
				if (oleDbDataAdapter1 != null)
				{
					oleDbDataAdapter1.Dispose();
				}
			}

			DataTable dtab1 = dataSet1.Tables[0];




			int il_row = 0;
			string ssDate = "";

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			
			int rn = 0;

			// Layout flags set while scanning table rows 6 and 7 and read for every later row;
			// with none set, the default layout applies.
			bool lb_21 = false;
			bool lb_kookmin = false;
			bool lb_nh = false;

			dw_list.Reset();
			dw_list.SetRedrawOff();

			try
			{
				foreach (DataRow dr in dtab1.Rows)
				{
					rn++;

					// Table row 6 (sheet row 7) holds headers for two layouts; when one matches,
					// its flag is set and the header row itself is skipped.
					if (rn == 6)
					{
						if (dr[1].ToString().Trim() == "거래일시")
						{
							lb_21 = true;
							continue;
						}
						else if (dr[3].ToString().Trim() == "거래일자")
						{
							lb_nh = true;
							continue;
						}
					}

					

					// This test runs before the layout branches, so a row 7 with "순번" in column 1
					// is never imported; lb_nh and lb_21 are tested before lb_kookmin, so a flag
					// from row 6 still decides later rows.
					if ((rn == 7) && (dr[1].ToString().Trim() == "순번"))
					{
						lb_kookmin = true;
					}
					else if (lb_nh)
					{
						// lb_nh layout: column 3 date, 4 withdrawal, 5 deposit, 6 balance, 8 memo;
						// rows with a blank column 3 are skipped.
						if (rn >= 7 && dr[3].ToString().Trim() != "")
						{
							ssDate = dr[3].ToString().Replace(".", "").Replace(" ", "") ;

							if (ssDate != "")
							{
								// After removing '-', '/', '.' and spaces the first eight
								// characters are the date, e.g. "YYYY-MM-DD hh:mm" becomes
								// "YYYYMMDDhh:mm" and then "YYYYMMDD"; fewer than eight characters
								// throws into the outer catch.
								ssDate = ssDate.Replace("-", "").Trim();
								ssDate = ssDate.Replace("/", "").Trim();
								ssDate = ssDate.Replace(".", "").Trim();
								ssDate = ssDate.Replace(" ", "").Trim();

									int i_oh = ssDate.IndexOf("오");

									ssDate = ssDate.Substring(0, 8);

									// As in getFromKJ, each row goes in at position 1, so the list
									// ends in reverse sheet order.
									il_row = dw_list.InsertRow(1);
	
									dw_list.SetItemString(il_row, "noteDate", ssDate);
									dw_list.SetItemString(il_row, "o_bankdate", ssDate);
	
									memo = dr[8].ToString();
	
									ll_val = 0;
	
									try
									{
										lib1 = dr[4].ToString().Replace(",", "");
										lib1 = lib1.Replace(" ", "");
										lib1 = lib1.Replace("원", "");

										if (lib1.Trim() == "")
										{
											lib1 = "0";
										}

										ll_val = Convert.ToInt32(lib1);
									}
									catch (Exception)
									{
										try
										{
											// On a failed parse the last character is dropped and
											// the parse retried, so "1500*" still yields 1500; an
											// empty string makes Substring throw and the amount
											// ends at 0.
											lib1 = lib1.Substring(0, lib1.Length - 1);
											ll_val = Convert.ToInt32(lib1);
										}
										catch (Exception)
										{
											ll_val = 0;
										}
									}
	
									
	
									// The withdrawal is written unconditionally and then
									// replaced by the deposit below only when the deposit is
									// non-zero, so a withdrawal-only row keeps type "2".
									dw_list.SetItemDouble(il_row, "noteMoney", ll_val);
									dw_list.SetItemString(il_row, "notetype", "2");
									dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);
	
									ll_val = 0;
	
									try
									{
										lib1 = dr[5].ToString().Replace(",", "");
										lib1 = lib1.Replace(" ", "");
										lib1 = lib1.Replace("원", "");
										ll_val = Convert.ToInt32(lib1);
									}
									catch (Exception)
									{
										try
										{
											lib1 = lib1.Substring(0, lib1.Length - 1);
											ll_val = Convert.ToInt32(lib1);
										}
										catch (Exception)
										{
											ll_val = 0;
										}
									}
	
									// The test is != 0, so a negative deposit also replaces the
									// withdrawal, whereas getFromKJ and getFromKN write only
									// positive amounts.
									if (ll_val != 0)
									{
										dw_list.SetItemDouble(il_row, "noteMoney", ll_val);
										dw_list.SetItemString(il_row, "notetype", "1");
										dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);
									}
	
									ll_val = 0;
	
									try
									{
										lib1 = dr[6].ToString().Replace(",", "");
										lib1 = lib1.Replace(" ", "");
										lib1 = lib1.Replace("원", "");

										if (lib1.Trim() == "")
										{
											lib1 = "0";
										}

										ll_val = Convert.ToInt32(lib1);


									}
									catch (Exception)
									{
										try
										{
											lib1 = lib1.Substring(0, lib1.Length - 1);
											ll_val = Convert.ToInt32(lib1);
										}
										catch (Exception)
										{
											ll_val = 0;
										}
									}

									// An unreadable balance becomes 0 here instead of aborting the
									// import.
									dw_list.SetItemDouble(il_row, "bankremain", ll_val);
	
									dw_list.SetItemString(il_row, "bankmemo", memo);
									dw_list.SetItemString(il_row, "o_bankmemo", memo);
							}
						}
					}
					
					
					else if (lb_21)
					{
						// lb_21 layout: column 1 date and time, 2 withdrawal, 3 deposit, 4
						// balance, memo from column 6 or from column 5 when 6 is blank; a row is
						// taken only when column 7 is non-blank.
						if (rn >= 7 && dr[7].ToString().Trim() != "")
						{
							ssDate = dr[1].ToString().Replace(".", "").Replace(" ", "");

							if (ssDate != "")
							{
								ssDate = ssDate.Replace("-", "").Trim();
								ssDate = ssDate.Replace("/", "").Trim();
								ssDate = ssDate.Replace(".", "").Trim();
								ssDate = ssDate.Replace(" ", "").Trim();

								int i_oh = ssDate.IndexOf("오");

								ssDate = ssDate.Substring(0, 8);

								il_row = dw_list.InsertRow(1);

								dw_list.SetItemString(il_row, "noteDate", ssDate);
								dw_list.SetItemString(il_row, "o_bankdate", ssDate);


								memo = dr[6].ToString();

								if (memo.Trim() == "")
								{
									memo = dr[5].ToString();
								}

								ll_val = 0;

								try
								{
									lib1 = dr[2].ToString().Replace(",", "");
									lib1 = lib1.Replace(" ", "");
									lib1 = lib1.Replace("원", "");

									if (lib1.Trim() == "")
									{
										lib1 = "0";
									}

									ll_val = Convert.ToInt32(lib1);
								}
								catch (Exception ex)
								{
									// The exception text goes to lib2 and the amount falls back to
									// 0; this layout has no retry that drops a trailing character.
									lib2 = ex.Message;
									ll_val = 0;
								}


								// Written even when zero, so a row with neither amount still gets
								// noteMoney 0 and type "2".
								dw_list.SetItemDouble(il_row, "noteMoney", ll_val);
								dw_list.SetItemString(il_row, "notetype", "2");
								dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);



								ll_val = 0;

								try
								{
									lib1 = dr[3].ToString().Replace(",", "");
									lib1 = lib1.Replace(" ", "");
									lib1 = lib1.Replace("원", "");

									ll_val = Convert.ToInt32(lib1);
								}
								catch (Exception exdd)
								{
									lib2 = exdd.Message;

									ll_val = 0;
								}

								if (ll_val != 0)
								{
									dw_list.SetItemDouble(il_row, "noteMoney", ll_val);
									dw_list.SetItemString(il_row, "notetype", "1");
									dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);
								}


								ll_val = 0;


								try
								{
									lib1 = dr[4].ToString().Replace(",", "");
									lib1 = lib1.Replace(" ", "");
									lib1 = lib1.Replace("원", "");

									if (lib1.Trim() == "")
									{
										lib1 = "0";
									}

									ll_val = Convert.ToInt32(lib1);
								}
								catch (Exception exsss)
								{
									lib2 = exsss.Message;

									ll_val = 0;
								}

								dw_list.SetItemDouble(il_row, "bankremain", ll_val);

								dw_list.SetItemString(il_row, "bankmemo", memo);
								dw_list.SetItemString(il_row, "o_bankmemo", memo);
							}
						}


					}
					else if (!lb_kookmin)
					{
						// Default layout, used when no row-6 header matched and row 7 had no "순번":
						// from table row 7 on, any row with a date in column 1 is imported, with
						// column 2 withdrawal, 3 deposit, 4 balance and 7 memo.
						if (rn >= 7)
						{


							ssDate = dr[1].ToString().Replace(".", "").Replace(" ", "");

							if (ssDate != "")
							{
								ssDate = ssDate.Replace("-", "").Trim();
								ssDate = ssDate.Replace("/", "").Trim();
								ssDate = ssDate.Replace(".", "").Trim();
								ssDate = ssDate.Replace(" ", "").Trim();

								int i_oh = ssDate.IndexOf("오");

								ssDate = ssDate.Substring(0, 8);

								il_row = dw_list.InsertRow(1);

								dw_list.SetItemString(il_row, "noteDate", ssDate);
								dw_list.SetItemString(il_row, "o_bankdate", ssDate);


								memo = dr[7].ToString();

								ll_val = 0;

								try
								{
									lib1 = dr[2].ToString().Replace(",", "");
									lib1 = lib1.Replace(" ", "");
									lib1 = lib1.Replace("원", "");

									if (lib1.Trim() == "")
									{
										lib1 = "0";
									}

									ll_val = Convert.ToInt32(lib1);
								}
								catch (Exception exsss)
								{
									lib2 = exsss.Message;

									ll_val = 0;
								}


								dw_list.SetItemDouble(il_row, "noteMoney", ll_val);

								dw_list.SetItemString(il_row, "notetype", "2");
								dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);

								ll_val = 0;

								try
								{
									lib1 = dr[3].ToString().Replace(",", "");
									lib1 = lib1.Replace(" ", "");
									lib1 = lib1.Replace("원", "");

									ll_val = Convert.ToInt32(lib1);
								}
								catch (Exception exggg)
								{
									lib2 = exggg.Message;

									ll_val = 0;
								}

								if (ll_val != 0)
								{
									dw_list.SetItemDouble(il_row, "noteMoney", ll_val);
									dw_list.SetItemString(il_row, "notetype", "1");
									dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);
								}


								ll_val = 0;


								try
								{
									lib1 = dr[4].ToString().Replace(",", "");
									lib1 = lib1.Replace(" ", "");
									lib1 = lib1.Replace("원", "");

									if (lib1.Trim() == "")
									{
										lib1 = "0";
									}

									ll_val = Convert.ToInt32(lib1);
								}
								catch (Exception exdaa)
								{
									lib2 = exdaa.Message;

									ll_val = 0;
								}
								dw_list.SetItemDouble(il_row, "bankremain", ll_val);

								dw_list.SetItemString(il_row, "bankmemo", memo);
								dw_list.SetItemString(il_row, "o_bankmemo", memo);
							}
						}


					}
					else if ((rn >= 8) && dr[2].ToString().Trim() != "")
					{
						//0==순번
						//2==거래일시
						//3==출금
						//4==입금
						//5==잔액
						//7==비고


						ssDate = dr[2].ToString().Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "").Substring(0, 8);

						// lb_kookmin layout starts at table row 8, just after the "순번" header; the
						// date from column 2 is cut to eight characters in one chained expression,
						// and a blank column 2 skips the row.
						il_row = dw_list.InsertRow(1);

						dw_list.SetItemString(il_row, "noteDate", ssDate);
						dw_list.SetItemString(il_row, "o_bankdate", ssDate);


						memo = dr[7].ToString();

						

						ll_val = 0;

						try
						{
							lib1 = dr[3].ToString().Replace(",", "");
							lib1 = lib1.Replace(" ", "");
							lib1 = lib1.Replace("원", "");

							if (lib1.Trim() == "")
							{
								lib1 = "0";
							}

							ll_val = Convert.ToInt32(lib1);
						}
						catch (Exception exggg)
						{
							// This retry also maps a blank result to "0", so a one-character value
							// such as "-" ends as 0 without a second exception.
							try
							{
								lib1 = lib1.Substring(0, lib1.Length - 1);

								if (lib1.Trim() == "")
								{
									lib1 = "0";
								}

								ll_val = Convert.ToInt32(lib1);
							}
							catch (Exception)
							{
								lib2 = exggg.Message;

								ll_val = 0;
							}
						}


						dw_list.SetItemDouble(il_row, "noteMoney", ll_val);

						dw_list.SetItemString(il_row, "notetype", "2");
						dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);


						ll_val = 0;

						try
						{
							lib1 = dr[4].ToString().Replace(",", "");
							lib1 = lib1.Replace(" ", "");
							lib1 = lib1.Replace("원", "");

							ll_val = Convert.ToInt32(lib1);
						}
						catch (Exception exhhh)
						{
							try
							{
								lib1 = lib1.Substring(0, lib1.Length - 1);

								ll_val = Convert.ToInt32(lib1);
							}
							catch (Exception)
							{
								lib2 = exhhh.Message;

								ll_val = 0;
							}
							
						}

						if (ll_val != 0)
						{
							dw_list.SetItemDouble(il_row, "noteMoney", ll_val);
							dw_list.SetItemString(il_row, "notetype", "1");
							dw_list.SetItemDouble(il_row, "o_bankmoney", ll_val);
						}


						ll_val = 0;

						try
						{
							lib1 = dr[5].ToString().Replace(",", "");
							lib1 = lib1.Replace(" ", "");
							lib1 = lib1.Replace("원", "");

							if (lib1.Trim() == "")
							{
								lib1 = "0";
							}

							ll_val = Convert.ToInt32(lib1);
						}
						catch (Exception exaaa)
						{
							try
							{
								lib1 = lib1.Substring(0, lib1.Length - 1);

								if (lib1.Trim() == "")
								{
									lib1 = "0";
								}

								ll_val = Convert.ToInt32(lib1);
							}
							catch (Exception)
							{
								lib2 = exaaa.Message;

								ll_val = 0;
							}
						}

						dw_list.SetItemDouble(il_row, "bankremain", ll_val);

						dw_list.SetItemString(il_row, "bankmemo", memo);
						dw_list.SetItemString(il_row, "o_bankmemo", memo);
					}


				}

			}
			catch (Exception exx)
			{
				// Restores redraw and shows the error with rn, the table row counter at the
				// failure; no row is deleted, so rows inserted so far stay in dw_list.
				dw_list.SetRedrawOn();
				MessageBox.Show(exx.Message + "\r\n" + rn, "nh-4");

				oleDbConnection2.Close();
				return false;
			}

			// No completion message is shown and no explicit Refresh is called, unlike getFromKJ
			// and getFromKN.
			dw_list.SetRedrawOn();

			return true;
		}
	}
}
