/*
 * Imports bank transaction exports into the dw_list grid and saves the checked rows into the
 * noteData table. The exports are HTML tables read through the Jet OLE DB "HTML Import" provider
 * on oleDbConnection2. getFromPusan_Person first rewrites the given file into two temporary
 * copies, one with a line break after every '>' and one that starts at "<thead>"; getFromSuHyup
 * reads a file chosen in a dialog as it is. Both write date, amount, type, balance and memo into
 * each grid row, and calculBankToNoteMoney later splits each amount into a_money and a_tax.
 * labelSave_Click_1 checks every checked row on oleDbConnection1 before inserting any, then sets
 * ib_save, resets the grid and asks the parent form to reload.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace millionaireMain
{
	public partial class FormGetBankByExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true once rows from as_file are in dw_list; every false return shows a message
		/// box first. The file takes two passes through temporary files before Jet reads it.
		/// </summary>
		private bool getFromPusan_Person(string as_file)
		{
			string		lstr_filename	= as_file;
			string		lstr_sql = "";
			string		lstr_tablename = "";
			string		ls_filename2 = "";
			string		lstr_abc = "";
			// Both temporary names are relative, so the files land in the current working
			// directory.
			string		tmpfilename = "tmpFile.htm";
			string		ls_buffer = "";
			string		ls_htmlfilename = "tmpFile.htm2";
			int			ll_thnum		= 0;
			bool		lb_th07		= false;
			bool		lb_Push_Save	= false;

			try 
			{
				// The delete is needed because FileMode.OpenOrCreate does not truncate: without
				// it, the tail of an older, longer copy would stay after the new text.
				File.Delete(tmpfilename);

				FileStream fos  = new FileStream(lstr_filename, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream fos2 = new FileStream(tmpfilename, FileMode.OpenOrCreate, FileAccess.Write);
				// The source is read in the system default code page and written as UTF-16. The
				// second pass's StreamReader finds the UTF-16 byte order mark the writer put at
				// the start, so its Default encoding argument does not apply there.
				StreamReader sw = new StreamReader(fos, System.Text.Encoding.Default);
				StreamWriter sw2 = new StreamWriter(fos2, System.Text.Encoding.Unicode);

				sw.BaseStream.Seek(0, SeekOrigin.Begin);
				sw2.BaseStream.Seek(0, SeekOrigin.Begin);

				while (sw.Peek() > -1)
				{
					ls_buffer = sw.ReadLine();

					// This test runs on the raw line, before the replacement below. When that
					// header cell is present, the export has an extra column, and every later
					// column index in the row loop shifts right by one.
					if (ls_buffer.IndexOf(">거래시간</font></th>") > -1)
					{
						lb_th07 = true;
					}

					// Putting each tag on its own line lets the next pass find "<thead>" line by
					// line. For example, "<tr><td>1</td>" becomes "<tr>", "<td>", "1</td>" on
					// three lines.
					ls_buffer = ls_buffer.Replace(">", ">\r\n");
					sw2.WriteLine(ls_buffer);
				}

				sw.Close();
				sw2.Close();
				fos.Close();
				fos2.Close();

				File.Delete(ls_htmlfilename);

				FileStream fos3  = new FileStream(tmpfilename, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream fos4 = new FileStream(ls_htmlfilename, FileMode.OpenOrCreate, FileAccess.Write);
				StreamReader sw3 = new StreamReader(fos3, System.Text.Encoding.Default);
				StreamWriter sw4 = new StreamWriter(fos4, System.Text.Encoding.Unicode);

				sw3.BaseStream.Seek(0, SeekOrigin.Begin);
				sw4.BaseStream.Seek(0, SeekOrigin.Begin);

				while (sw3.Peek() > -1)
				{
					ll_thnum = 0;
					ls_buffer = sw3.ReadLine();
					
					// Lines before the first "<thead>" line are dropped. That line gets
					// "<table><thead>" in front of it so that the copy opens with a table tag, and
					// every line after it is copied.
					ll_thnum = ls_buffer.IndexOf("<thead>");

					if (ll_thnum > -1)
					{
						ls_buffer = "<table>" + "<thead>" + ls_buffer;
						lb_Push_Save = true;
					}

					if (lb_Push_Save)
					{
						sw4.WriteLine(ls_buffer);
					}


					// The C# literal "\\table" is a backslash followed by "table". Reading stops
					// after the first line containing it is written; without such a line, copying
					// runs to the end of the file.
					if (ls_buffer.IndexOf("\\table") > -1)
					{
						sw4.WriteLine(ls_buffer);

						break;
					}
				}

				sw3.Close();
				sw4.Close();
				fos3.Close();
				fos4.Close();
			}
			catch(Exception e)
			{
				// Any I/O exception in either pass, such as the source being locked by another
				// program, ends here. The message tells the user that the Excel file is open and
				// to close it.
				e.ToString();
				File.Delete(tmpfilename);
				File.Delete(ls_htmlfilename);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}



			// Jet reads the trimmed copy. HDR=NO treats the first row as data, so columns are
			// reached by index and the header row is skipped in the loop. IMEX=1 reads mixed
			// columns as text.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""+ls_htmlfilename
					+"\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1;\"";

			try{
				oleDbConnection2.Open();
			}
			catch(Exception e)
			{
				e.ToString();
				File.Delete(tmpfilename);
				File.Delete(ls_htmlfilename);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}					

			// The restriction keeps only entries of type TABLE, and the Table_Name of the first
			// one is put in square brackets in the select.
			DataTable dt = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[]{null,null,null,"TABLE"});

			// Only the first table Jet reports is read. A file without "<thead>" leaves the copy
			// without a table, and the import stops with a message.
			if (dt.Rows.Count == 0)
			{
				oleDbConnection2.Close();
				File.Delete(tmpfilename);
				File.Delete(ls_htmlfilename);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			lstr_tablename	= dt.Rows[0]["Table_Name"].ToString();
			lstr_sql	= " select * from [" + lstr_tablename + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(lstr_sql, oleDbConnection2);

			DataSet ds = new System.Data.DataSet();		   
			OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(lstr_sql, oleDbConnection2);
			
			try
			{
				// The connection is already open, so Fill leaves it open; it is closed only after
				// the rows have been copied out of the DataSet.
				da.Fill(ds);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
				File.Delete(tmpfilename);
				File.Delete(ls_htmlfilename);
				return false;
			}
			finally
			{
				if (da != null)
				{
					da.Dispose();
				}

			}

			DataTable table = ds.Tables[0]; 

			dw_list.Reset();

			int i = 0;

			int	currentYear		= System.DateTime.Now.Year;
			string tmpString	= "";
			ll_thnum	= 0;
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			int li_rowcount = 0;

			string ls_buffertemp = "";

			// Redraw is switched back on both on the success path and in the row-loop handler
			// below.
			dw_list.SetRedrawOff();

			try
			{
				foreach(DataRow dr in table.Rows)
				{
					// li_rowcount counts every row, skipped or not, so only the first row (the
					// header under HDR=NO) is passed over by this test.
					li_rowcount = li_rowcount + 1;
					if (li_rowcount < 2) continue;

					if(dr[0].ToString().Trim() == "") continue;

					// i is the row number InsertRow returns. Every SetItem call for this source
					// row and the handler's DeleteRow use it.
					i = dw_list.InsertRow(0);

					// Dashes, slashes and dots are removed and the first 8 characters are kept.
					// For example, "2021-03-05 14:22" becomes "20210305 1422" and then "20210305".
					// A date shorter than 8 characters makes Substring throw, which the outer
					// handler catches.
					tmpString = dr[1].ToString().Trim();
					tmpString = tmpString.Replace("-", "").Trim();
					tmpString = tmpString.Replace("/", "").Trim();
					tmpString = tmpString.Replace(".", "").Trim();

					ll_thnum = tmpString.IndexOf(" ");

					ls_buffertemp = tmpString.Substring(0, 8);

					dw_list.SetItemString(i, "noteDate", ls_buffertemp);
					dw_list.SetItemString(i, "o_bankdate", ls_buffertemp);

					// The memo is held in ls_buffertemp until the end of the row. The date was
					// already stored, so the variable can be reused.
					if (lb_th07)
					{
						ls_buffertemp = dr[4].ToString(); //적요
					}
					else
					{
						ls_buffertemp = dr[3].ToString(); //적요
					}
					
					// Commas, spaces and "원" are removed. For example, "1,250,000원" becomes
					// "1250000". An empty or non-numeric value, or one beyond the int range, fails
					// the Convert check below and becomes "0".
					try
					{
						if (lb_th07)
						{
							tmpString = dr[6].ToString().Replace(",", "");	//금액
						}
						else
						{
							tmpString = dr[5].ToString().Replace(",", "");	//금액
						}

						tmpString = tmpString.Replace(" ", "");
						tmpString = tmpString.Replace("원", "");
					}
					catch(Exception e)
					{
						e.Message.ToString();
						tmpString = "0";
					}

					try
					{
						Convert.ToInt32(tmpString);
					}
					catch(Exception e)
					{
						e.Message.ToString();
						tmpString = "0";
					}

					// The first amount column is always written with notetype "2", even when it is
					// 0.
					dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(tmpString));
					dw_list.SetItemString(i, "notetype", "2");
					dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(tmpString));

					try
					{
						if (lb_th07)
						{
							tmpString = dr[5].ToString().Replace(",", "");	//금액
						}
						else
						{
							tmpString = dr[4].ToString().Replace(",", "");	//금액
						}

						tmpString = tmpString.Replace(" ", "");
						tmpString = tmpString.Replace("원", "");
					}
					catch(Exception e)
					{
						e.Message.ToString();
						tmpString = "0";
					}

					try
					{
						Convert.ToInt32(tmpString);
					}
					catch(Exception e)
					{
						e.Message.ToString();
						tmpString = "0";
					}

					// A deposit of 0 leaves the withdrawal set above.
					if (Convert.ToInt32(tmpString) != 0)
					{
						dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(tmpString));
						dw_list.SetItemString(i, "notetype", "1");
						dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(tmpString));
					}

					// The balance is not checked the way the amounts are: an empty cell becomes 0,
					// but text that is not a whole number makes Convert throw and ends the import
					// through the outer handler.
					if (lb_th07)
					{
						tmpString = dr[7].ToString().Replace(",", "");	//잔액
					}
					else
					{
						tmpString = dr[6].ToString().Replace(",", "");	//잔액
					}

					tmpString = tmpString.Replace(" ", "");
					tmpString = tmpString.Replace("원", "");

					if (tmpString.Trim() == "") tmpString = "0";
					dw_list.SetItemDouble(i, "bankremain", Convert.ToInt32(tmpString));

					// ls_buffertemp still holds the memo chosen above. These two writes must stay
					// after that branch.
					dw_list.SetItemString(i, "bankmemo", ls_buffertemp); //적요
					dw_list.SetItemString(i, "o_bankmemo", ls_buffertemp); //적요
				}
			}
			catch(Exception e)
			{
				// The row that failed is removed and false is returned; rows loaded before it stay
				// in the grid.
				e.ToString();
				dw_list.DeleteRow(i);
				dw_list.SetRedrawOn();

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			// The temporary copies are removed only after every row has been read from the
			// DataSet.
			File.Delete(tmpfilename);
			File.Delete(ls_htmlfilename);

			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate(false);

			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			return true;
		}

		/// <summary>
		/// A cancelled dialog returns false without touching the grid. Unlike the method above, the
		/// chosen file goes to Jet unchanged with HDR=YES, so Jet takes the first row as column
		/// names and rows are filtered by content instead of by position.
		/// </summary>
		private bool getFromSuHyup()
		{
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}

			string		lstr_filename	= openFileDialog1.FileName;
			string		lstr_sql = "";
			string		lstr_tablename = "";
			string		ls_filename2 = "";
			string		lstr_abc = "";

			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""+lstr_filename
				+"\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

			try{
				oleDbConnection2.Open();
			}
			catch(Exception e)
			{
				e.ToString();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}					

			DataTable dt = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[]{null,null,null,"TABLE"});

			lstr_tablename	= dt.Rows[0]["Table_Name"].ToString();
			lstr_sql	= " select * from [" + lstr_tablename + "] ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(lstr_sql, oleDbConnection2);

			DataSet ds = new System.Data.DataSet();		   
			OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(lstr_sql, oleDbConnection2);
			
			try
			{
				da.Fill(ds);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
				return false;
			}
			finally
			{
				if (da != null)
				{
					da.Dispose();
				}

			}

			DataTable table = ds.Tables[0]; 

			dw_list.Reset();

			int i = 0;

			int	currentYear		= System.DateTime.Now.Year;
			string tmpString	= "";

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			dw_list.SetRedrawOff();

			try
			{
				
				// Three kinds of row are skipped: rows with an empty first cell, rows whose first
				// cell contains "일", and rows whose trimmed second cell is neither "출금" nor "입금".
				foreach(DataRow dr in table.Rows)
				{
					if(dr[0].ToString().Trim() == "") continue;
					if (dr[0].ToString().Trim().IndexOf("일") > -1) continue;
					if(dr[1].ToString().Trim() != "출금" && dr[1].ToString().Trim() != "입금") continue;

					i = dw_list.InsertRow(1);

					// The date comes from column 0 and follows the same rule as above: dashes,
					// slashes and dots are removed and the first 8 characters are kept.
					tmpString = dr[0].ToString().Trim();
					tmpString = tmpString.Replace("-", "").Trim();
					tmpString = tmpString.Replace("/", "").Trim();
					tmpString = tmpString.Replace(".", "").Trim();

					tmpString.IndexOf(" ");

					string ls_buffer123123 = tmpString.Substring(0, 8);

					dw_list.SetItemString(i, "noteDate", ls_buffer123123);
					dw_list.SetItemString(i, "o_bankdate", ls_buffer123123);

					// The column layout here is 0 for the date, 1 for the kind, 2 for the memo, 3
					// for the single amount and 4 for the balance.
					lstr_abc = dr[2].ToString(); //적요

					// "출금" rows get notetype "2" and "입금" rows get notetype "1", the same codes
					// the other import uses for its two amount columns.
					if(dr[1].ToString() == "출금")
					{
						try
						{
							tmpString = dr[3].ToString().Replace(",", "");	//금액
							tmpString = tmpString.Replace(" ", "");
							tmpString = tmpString.Replace("원", "");
						}
						catch(Exception e)
						{
							e.Message.ToString();
							tmpString = "0";
						}

						// The value is not replaced by "0" on failure here. A non-numeric amount
						// makes the Convert on the next line throw, and the outer handler deletes
						// the row and ends the import.
						try
						{
							Convert.ToInt32(tmpString);
						}
						catch(Exception e)
						{
							e.Message.ToString();
						}

						dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(tmpString));
						dw_list.SetItemString(i, "notetype", "2");
						dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(tmpString));
					}

					if(dr[1].ToString() == "입금")
					{
						try
						{
							tmpString = dr[3].ToString().Replace(",", "");	//금액
							tmpString = tmpString.Replace(" ", "");
							tmpString = tmpString.Replace("원", "");
						}
						catch(Exception e)
						{
							e.Message.ToString();
							tmpString = "0";
						}

						try
						{
							Convert.ToInt32(tmpString);
						}
						catch(Exception e)
						{
							e.Message.ToString();
						}

						dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(tmpString));
						dw_list.SetItemString(i, "notetype", "1");
						dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(tmpString));
					}

					tmpString = dr[4].ToString().Replace(",", "");	//잔액
					tmpString = tmpString.Replace(" ", "");
					tmpString = tmpString.Replace("원", "");

					if (tmpString.Trim() == "") tmpString = "0";
					dw_list.SetItemDouble(i, "bankremain", Convert.ToInt32(tmpString));

					dw_list.SetItemString(i, "bankmemo", lstr_abc); //적요
					dw_list.SetItemString(i, "o_bankmemo", lstr_abc); //적요
				}
			}
			catch(Exception e)
			{
				e.ToString();
				dw_list.DeleteRow(i);
				dw_list.SetRedrawOn();

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate(false);

			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			return true;
		}
		
		/// <summary>
		/// Walks grid rows 1 through RowCount. With radioButtonMoney1 checked, a_money is the whole
		/// amount and a_tax stays 0, because li_tax only changes in the other branch. Otherwise the
		/// amount is split so that a_tax is floor(amount / 11) and a_money is the rest. For
		/// example, 110000 gives a_tax 10000 and a_money 100000, and 1000 gives a_tax 90 and
		/// a_money 910; the two always add back to the amount.
		/// </summary>
		private void calculBankToNoteMoney()
		{
			double ld_notemoney = 0;
			int li_tax = 0;
			int li_realmoney = 0;

			if (dw_list.RowCount == 0) return;

			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				if(radioButtonMoney1.Checked)
				{
					dw_list.SetItemDouble(i, "a_money", dw_list.GetItemDouble(i, "notemoney"));
					dw_list.SetItemDouble(i, "a_tax"  , li_tax);
				}
				else
				{
					string ls_notemoney = "";

					try
					{

						ls_notemoney = dw_list.GetItemDouble(i, "notemoney") + "_" + i;

						ld_notemoney = dw_list.GetItemDouble(i, "notemoney");
					}
					catch(Exception e)
					{
						ld_notemoney = 0;
					}


					li_tax			= Convert.ToInt32(Math.Floor(ld_notemoney / 11));
					li_realmoney	= Convert.ToInt32(ld_notemoney) - li_tax;
					
					dw_list.SetItemDouble(i, "a_tax"  , li_tax);
					dw_list.SetItemDouble(i, "a_money", li_realmoney);
				}
			}
		}
		/// <summary>
		/// Works in two passes. The first checks every checked row and returns at the first bad
		/// one, before anything is written. The second inserts the rows. ib_save, set at the end,
		/// blocks a second save of the same loaded rows.
		/// </summary>
		private void labelSave_Click_1(object sender, System.EventArgs e)
		{
			if (ib_save)
			{
				MessageBox.Show("현재 불러온 거래 내역들은 이미 저장했습니다.\r\n\r\n거래 내역을 새로 불러오십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string	ls_key1		= "";

			int		li_rowcount	= 0;

			string	lstr_sql	= "";

			dw_list.AcceptText();

			// The connection is opened only when closed, and each validation failure below closes
			// it before returning.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Rows whose savechk is "N" are skipped in both passes, and li_rowcount counts the
				// rest.
				if(dw_list.GetItemString(i, "savechk") == "N") continue;

				li_rowcount = li_rowcount + 1;

				if(dw_list.IsItemNull(i, "notedate"))
				{
					MessageBox.Show("일자 입력이 되지않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				// The date is trimmed, cut to 8 characters and written back into the grid, so the
				// insert stores the cut value. For example, "20210305 1422" becomes "20210305".
				ls_key1 = dw_list.GetItemString(i, "notedate").Trim();

				if (ls_key1.Length > 8)
				{
					ls_key1 = ls_key1.Substring(0, 8);
				}

				dw_list.SetItemString(i, "notedate", ls_key1);

				if(ls_key1.Length != 8)
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				// Because the value was trimmed, a space can only be inside it, which is why
				// testing for a position above 0 is enough.
				if(ls_key1.ToString().IndexOf(" ") > 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				// Month is characters 4-5 of yyyymmdd and day is characters 6-7. Non-digits there
				// are refused first, and these checks allow a month or day of 00.
				int li_datePart;
				if (!int.TryParse(ls_key1.Substring(4, 2), out li_datePart) || !int.TryParse(ls_key1.Substring(6, 2), out li_datePart))
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				// int.TryParse accepts a sign, so these range checks still matter. For example,
				// "2021-105" passes TryParse with "-1" as its month and is refused here.
				if (Convert.ToInt32(ls_key1.ToString().Substring(4, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				if (Convert.ToInt32(ls_key1.ToString().Substring(4, 2)) > 12)
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				if (Convert.ToInt32(ls_key1.ToString().Substring(6, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				if (Convert.ToInt32(ls_key1.ToString().Substring(6, 2)) > 31)
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}


				// The account must be set and must match at least one codeManager row. A failed
				// query shows its error, leaves ls_key1 empty, and is then treated as a wrong
				// account.
				if(dw_list.IsItemNull(i, "codeid"))
				{
					MessageBox.Show("계정이 선택되지않은 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				lstr_sql =	  " select ";
				lstr_sql +=	  "		count(*) ";
				lstr_sql +=	  " from ";
				lstr_sql +=	  "		codeManager ";
				lstr_sql +=	  " where ";
				lstr_sql +=	  "		codeid = @codeid";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(lstr_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));

				try
				{
					ls_key1 = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception ex)
				{
					ex.Message.ToString();
					MessageBox.Show(ex.Message);
					ls_key1 = "";
				}

				oleDbCommand1.Dispose();

				if(ls_key1.Trim() == "" || ls_key1.Trim() == "0")
				{
					MessageBox.Show("계정이 올바르지않게 선택된 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				// noteRecipt must be from 0 through 5 inclusive.
				if(dw_list.GetItemDouble(i, "noteRecipt") < 0 || dw_list.GetItemDouble(i, "noteRecipt") > 5)
				{
					MessageBox.Show("비고가 올바르게 선택되지않은 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}
			}

			// When no row is checked, the method returns before any insert.
			if(li_rowcount == 0)
			{
				MessageBox.Show("저장할 내용이 없습니다.\r\n\r\n엑셀 파일을 불러오신 후 저장할 자료들을 [등록] 란을 체크후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			double ld_money;
			string lstr_type;

			// ld_money supplies 0 for every amount column that does not match the row's account
			// type.
			ld_money = 0;

			// Each row is inserted by its own command with no transaction, so an exception part
			// way keeps the rows already written.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				if(dw_list.GetItemString(i, "savechk") == "N") continue;

				lstr_sql =	  " select ";
				lstr_sql +=	  "		codeType ";
				lstr_sql +=	  " from ";
				lstr_sql +=	  "		codeManager ";
				lstr_sql +=	  "	where ";
				lstr_sql +=	  "		codeid = @codeid";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(lstr_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
				// The row's codeid was confirmed to exist in the first pass, so this read finds a
				// codeType.
				lstr_type = oleDbCommand1.ExecuteScalar().ToString();
				oleDbCommand1.Dispose();

				// OleDbCommand binds text parameters by position, not by name, so the Add calls
				// below must keep the order of this column list.
				lstr_sql =	  " insert into noteData ";
				lstr_sql +=	  "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, a_cashNoteMoney, b_cashNoteMoney, c_money, c_tax, noterecipt, notememo, p_no) ";
				lstr_sql +=	  "	values ";
				lstr_sql +=	  "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @a_cashNoteMoney, @b_cashNoteMoney, @c_money, @c_tax, @noterecipt, @notememo, @p_no) ";

				oleDbCommand1	= new System.Data.OleDb.OleDbCommand(lstr_sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "notedate"));
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));

				// A blank text field is stored as one space, and text longer than 50 characters is
				// cut to its first 50. The same rule is used for notedetail and notememo.
				if (dw_list.GetItemString(i, "notecompany").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@notecompany", " ");
				}
				else
				{
					if (dw_list.GetItemString(i, "notecompany").Length > 50)
					{
						oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "notecompany").Substring(0, 50));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "notecompany"));
					}
				}

				if (dw_list.GetItemString(i, "notedetail").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@notedetail", " ");
				}
				else
				{
					if (dw_list.GetItemString(i, "notedetail").Length > 50)
					{
						oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "notedetail").Substring(0, 50));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "notedetail"));
					}
				}

				// codeType routes the row's money. Type "1" fills the a columns plus
				// a_cashNoteMoney as money plus tax, "2" does the same for the b columns, and "3"
				// fills c_money and c_tax only. For example, type "2" with a_money 100000 and
				// a_tax 10000 stores b_money 100000, b_tax 10000 and b_cashNoteMoney 110000, with
				// every a and c column 0.
				if(lstr_type == "1")
				{
					oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "a_money"));
					oleDbCommand1.Parameters.Add("@a_tax", dw_list.GetItemDouble(i, "a_tax"));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_money", ld_money);
					oleDbCommand1.Parameters.Add("@a_tax", ld_money);
				}	

				if(lstr_type == "2")
				{
					oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "a_money"));
					oleDbCommand1.Parameters.Add("@b_tax", dw_list.GetItemDouble(i, "a_tax"));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@b_money", ld_money);
					oleDbCommand1.Parameters.Add("@b_tax", ld_money);
				}

				if(lstr_type == "1")
				{
					oleDbCommand1.Parameters.Add("@a_cashNoteMoney", dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax"));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_cashNoteMoney", ld_money);
				}

				if(lstr_type == "2")
				{
					oleDbCommand1.Parameters.Add("@b_cashNoteMoney", dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax"));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@b_cashNoteMoney", ld_money);
				}

				if(lstr_type == "3")
				{
					oleDbCommand1.Parameters.Add("@c_money", dw_list.GetItemDouble(i, "a_money"));
					oleDbCommand1.Parameters.Add("@c_tax", dw_list.GetItemDouble(i, "a_tax"));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@c_money", ld_money);
					oleDbCommand1.Parameters.Add("@c_tax", ld_money);
				}

				oleDbCommand1.Parameters.Add("@noterecipt", dw_list.GetItemDouble(i, "noterecipt"));

				if (dw_list.GetItemString(i, "notememo").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@notememo", " ");
				}
				else
				{
					if (dw_list.GetItemString(i, "notememo").Length > 50)
					{
						oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(i, "notememo").Substring(0, 50));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(i, "notememo"));
					}
				}

				oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));

				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				// A company name with no exact match in clientTable is added there. The lookup and
				// the insert use the full name, not the 50-character cut stored in noteData.
				if (dw_list.GetItemString(i, "notecompany").Trim() != "")
				{
					lstr_sql =	  " select ";
					lstr_sql +=	  "		count(*) ";
					lstr_sql +=	  " from ";
					lstr_sql +=	  "		clientTable ";
					lstr_sql +=	  "	where ";
					lstr_sql +=	  "		clientName = @clientName";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(lstr_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
					ls_key1 = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();

					if(ls_key1.Trim() == "" || ls_key1.Trim() == "0")
					{
						lstr_sql =	  " insert into clientTable ";
						lstr_sql +=	  "		(clientName) ";
						lstr_sql +=	  "	values ";
						lstr_sql +=	  "		(@clientName) ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(lstr_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}
			}


			// The parent form must be a millionaireMain; otherwise the cast throws after the rows
			// are already saved.
			oleDbConnection1.Close();


			ib_save = true;
			dw_list.Reset();

			((millionaireMain)this.ParentForm).readCashManagerAgain();

			MessageBox.Show("저장하였습니다.\r\n\r\n[간편 장부] 또는 [통장 관리] 에서 확인하실 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// CheckedChanged is raised both when this button gains its check and when it loses it, so
		/// either change recalculates every row.
		/// </summary>
		private void radioButtonMoney1_CheckedChanged(object sender, System.EventArgs e)
		{
			calculBankToNoteMoney();
		}

		private void radioButtonMoney2_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The client and note-detail lists are reloaded only when the grid has rows, while the
		/// code, receipt and project lists are reloaded on every activation. dw_code_mini stays
		/// visible only while rows exist and the current column is codeid.
		/// </summary>
		private void FormGetBankByExcel_Activated(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount > 0)
			{
				this.loadClientList();
				this.loadNoteDetailList();
			}

			this.loadCodeList();
			this.loadReciptList();
			this.loadProjectList();

			dw_list.AcceptText();

			if(dw_list.RowCount > 0)
			{
				if (dw_list.GetColumnName() != "codeid")
				{
					dw_code_mini.Visible = false;
				}
			}
			else
			{
				dw_code_mini.Visible = false;
			}

		}

		/// <summary>
		/// Clicking the grid hides the calendar and all three popup grids.
		/// </summary>
		private void dw_list_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
		}
	}
}
