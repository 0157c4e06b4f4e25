/*
 * Imports a bank statement file into the dw_list grid, one grid row per transaction, with a date,
 * an amount, a type, a balance and a memo; the import methods here differ by file layout. Each
 * method asks for a file through openFileDialog1, reads it through Jet OLE DB into a DataSet, and
 * then copies the chosen columns into dw_list. getFromDGB and getFromEPost first copy the file's
 * text into tmpFile.htm and open that copy with the HTML Import driver. getFromDYCMA reads the
 * chosen file as an Excel 8.0 workbook, and getFromHana sends the file to getFromHana_Company or
 * getFromHana_Pesron. All of them reuse the form's oleDbConnection2 and oleDbCommand1 and set the
 * connection string again on each call, so only one import can run at a time. In every importer a
 * deposit column sets type "2", and a nonzero withdrawal then overwrites it with type "1".
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using Sybase.DataWindow;
using Microsoft.Office.Interop.Excel;
using System.Drawing.Printing;



namespace millionaireMain
{
	public partial class FormGetBankByExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns false if the user cancels or any step fails, and true after the grid is filled.
		/// Lines before the first line that holds the header marker are not copied. The marker line
		/// gets a table opening and an empty header cell in front of it, and every line after it is
		/// copied unchanged, so Jet sees a table that starts at the header.
		/// </summary>
		private bool getFromDGB()
		{
			if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}

			string openFile = this.openFileDialog1.FileName;
			string sql = "";
			string my_openFile = "";
			string tempData = "";	
			// This is a relative path, so it resolves against the process's current directory.
			// getFromEPost uses the same name, so each import overwrites the other's copy.
			string tmpFile = "tmpFile.htm";
			string readData = "";
			int tempInt = 0;
			bool isChecked = false;

			//Delete File If Exists
			try
            {

                // FileMode.OpenOrCreate does not truncate an existing file. Without this delete,
                // an older and longer tmpFile would keep its tail after the new content. Deleting
                // a file that does not exist does not throw.
                File.Delete(tmpFile);
                
                
				FileStream fileStream1 = new FileStream(openFile, FileMode.OpenOrCreate, FileAccess.Read);			
				FileStream fileStream2 = new FileStream(tmpFile, FileMode.OpenOrCreate, FileAccess.Write);

				// The source is decoded with the system's default ANSI code page and written back
				// as UTF-16, so Jet reads the copy in one fixed encoding.
				StreamReader reader = new StreamReader(fileStream1, System.Text.Encoding.Default);
				StreamWriter writer = new StreamWriter(fileStream2, System.Text.Encoding.Unicode);

				reader.BaseStream.Seek(0, SeekOrigin.Begin);
				writer.BaseStream.Seek(0, SeekOrigin.Begin);
				
				// Peek returns -1 at the end of the stream, which ends the line-by-line copy.
				while(reader.Peek()> -1)
				{
					tempInt = 0;
					readData = reader.ReadLine();
					// isChecked is never reset inside the loop. Once the marker is found, that
					// line and every later line are written.
					tempInt = readData.IndexOf("거래일시</");
					if( tempInt > -1)
					{
						readData = "<table><TR><TD style='border-top:none'></TD>" + readData;
						isChecked = true;
					}

					if (isChecked)
					{
						writer.WriteLine( readData );
					}
				}

				// Closing the writer flushes its buffer to tmpFile. That must happen before Jet
				// opens the copy.
				reader.Close();
				writer.Close();

				fileStream1.Close();
				fileStream2.Close();

			}
			catch(System.Exception e)
			{
				// Any exception during the copy leads to this message, not only a file locked by
				// another program.
				System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n" + "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}



			// HDR=YES uses the first row as column names, so the DataTable rows start after the
			// header. IMEX=1 reads columns that mix types as text.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

			try
			{
                oleDbConnection2.Open();
			}
			catch(System.Exception e)
			{
				
				// The temporary copy is removed, the driver's own error text is shown, and then
				// the general guidance message follows.
				File.Delete(tmpFile);
				System.Windows.Forms.MessageBox.Show(e.Message);
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			// The restriction array limits the schema rows to entries whose type is TABLE. With
			// HTML Import, each HTML table Jet finds is listed as one entry.
			System.Data.DataTable table = oleDbConnection2.GetOleDbSchemaTable( System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});
			// Only the first table Jet reports is read. A file without the header marker leaves
			// the copy without a table, and the import stops with a message.
			if (table.Rows.Count == 0)
			{
				oleDbConnection2.Close();
				File.Delete(tmpFile);
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			my_openFile = table.Rows[0]["Table_Name"].ToString();

			sql = " select * from [" + my_openFile + "] ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection2);


			System.Data.DataSet dataSet = new System.Data.DataSet();
		
			System.Data.OleDb.OleDbDataAdapter oleDBada = new System.Data.OleDb.OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				// Fill loads every row of the selected table into a single DataTable, which
				// becomes dataSet.Tables[0].
				oleDBada.Fill(dataSet);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
				File.Delete(tmpFile);
				return false;
			}
			finally
			{
				// The finally block disposes the adapter on both the success path and the failure
				// path. The connection stays open on success until the read is finished, a few
				// lines below.
				if (oleDBada != null)
				{
					((IDisposable)oleDBada).Dispose();
				}
			}

			System.Data.DataTable thisDataTable = dataSet.Tables[0];

			// Reset clears the rows of any earlier import before the new rows are added.
			this.dw_list.Reset();
			int rowNum = 0;
			readData="";
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			int rCnt = 0;
               string tDate = "";
               int okay = 0;
			// Repainting stays off while rows are inserted. The success path and the exception
			// path both turn it back on.
			this.dw_list.SetRedrawOff();
			try{
			foreach(System.Data.DataRow thisTable in thisDataTable.Rows)
			{
				rCnt++;
				// rCnt is incremented before this test, so it passes for every DataTable row. The
				// header row was already used for column names.
				if (rCnt >= 1)
				{
					// Passing 0 adds the row after the last one, so the grid keeps the file's
					// order. The other importers pass 1, which inserts before the first row and
					// reverses the order.
					rowNum = dw_list.InsertRow(0);
					readData = thisTable[1].ToString().Trim();	//거래일자

					readData = readData.Replace("-","").Trim();
					readData = readData.Replace("/","").Trim();
					readData = readData.Replace(".","").Trim();

					tDate = readData;
					// After the separators are stripped there are three cases. A space past
					// position 7 means a date followed by a time: "2023-01-05 10:22" becomes
					// "20230105 10:22", and the first 8 characters are kept. A value of 8 or more
					// characters without a space, starting with "2", is taken as an 8-digit
					// year-first date. Anything else is a 2-digit year:
					// "23.01.05" becomes "230105", then "20230105". A value shorter than 6 or 8
					// characters throws, and the outer catch ends the import.
					okay = readData.IndexOf(" ");
					if (okay > 7)
					{
						tDate = readData.Substring(0,8);
					} 
					else if ( okay < 0 && readData.Length >= 8 && readData.StartsWith("2") ) 
					{
						tDate = readData.Substring(0,8);
					}
                         else 
					{
                              tDate = "20" + readData.Substring(0,6);
					}
     				dw_list.SetItemString(rowNum, "noteDate", tDate);
					dw_list.SetItemString(rowNum, "o_bankdate", tDate);

					// The memo from column 6 is held here and written to bankmemo and o_bankmemo
					// after the amounts.
					tempData = thisTable[6].ToString();					//적요

					// A blank cell gives an empty string, and the conversion below turns it into
					// "0". For example, "1,500,000원" becomes "1500000" after the commas, spaces
					// and 원 are removed. A value above 2,147,483,647 fails Convert.ToInt32 and is
					// also taken as 0.
					try{readData = thisTable[3].ToString().Replace(",","");						//찾으신금액 : 입금
					readData = readData.Replace(" ","");
					readData = readData.Replace("원","");}
					catch(Exception errExp1) 
					{
						errExp1.Message.ToString();
						readData = "0";
					}
					// An amount that does not convert is taken as 0.
					try{Convert.ToInt32(readData);}
					catch(Exception errExp2) 
					{
						errExp2.Message.ToString();
						readData = "0";
					}

					dw_list.SetItemDouble(rowNum, "noteMoney", Convert.ToInt32(readData));
					// Every row starts as type "2" with the deposit amount. The withdrawal check
					// below may replace both.
					dw_list.SetItemString(rowNum, "notetype", "2");

					dw_list.SetItemDouble(rowNum, "o_bankmoney", Convert.ToInt32(readData));

					try{readData = thisTable[4].ToString().Replace(",","");						//예금주(맡기신금액) : 출금
					readData = readData.Replace(" ","");
					readData = readData.Replace("원","");}
					catch(Exception errExp1) 
					{
						errExp1.Message.ToString();
						readData = "0";
					}
					try{Convert.ToInt32(readData);}
					catch(Exception errExp2) 
					{
						errExp2.Message.ToString();
						readData = "0";
					}
					// A nonzero withdrawal replaces the deposit value and type set above.
					if (Convert.ToInt32(readData) != 0)
					{
					dw_list.SetItemDouble(rowNum, "noteMoney", Convert.ToInt32(readData));
					dw_list.SetItemString(rowNum, "notetype", "1");

					dw_list.SetItemDouble(rowNum, "o_bankmoney", Convert.ToInt32(readData));
					}

					// The balance has no fallback for non-numeric text. Such a value throws, and
					// the outer catch ends the whole import. Only an empty value becomes 0.
					readData = ((thisTable[5])).ToString().Replace(",","");					//잔액

					readData = readData.Replace(" ","");
					readData = readData.Replace("원","");
					if (readData.Trim() == "")
					{
						readData = "0";
					}

					// Convert.ToInt32 limits the balance to the int range. getFromHana_Company
					// uses Convert.ToInt64 for the same field.
					dw_list.SetItemDouble(rowNum, "bankremain", Convert.ToInt32(readData));
					dw_list.SetItemString(rowNum, "bankmemo", tempData);

					dw_list.SetItemString(rowNum, "o_bankmemo", tempData);

				}
			}
			}
			catch(System.Exception e)
			{
				// Only the row that was being filled is removed, and rows inserted before it stay
				// in the grid. For example, a failure on the third transaction leaves the first
				// two rows.
				System.IO.File.Delete(tmpFile);
				dw_list.DeleteRow(rowNum);
				this.dw_list.SetRedrawOn();
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			// After redraw is turned back on, Refresh and Invalidate repaint the grid with all the
			// inserted rows.
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Invalidate(false);



			System.Windows.Forms.MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n" + "계정 등의 내용을 편집 후 저장해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			return true;
		}


		/// <summary>
		/// Reads the chosen file directly as an Excel 8.0 workbook, with no temporary copy. It
		/// skips the first three data rows and fills only the date, the amount and the type.
		/// Returns false on cancel or failure and true after the grid is filled.
		/// </summary>
		private bool getFromDYCMA()
		{
			if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}

			string openFile = this.openFileDialog1.FileName;
			string sql = "";
			string my_openFile = "";
			string tempData = "";		

			int tempInt = 0;

			// Without IMEX, Jet guesses each column's type from its values, so a cell that does
			// not fit the guessed type can come back empty and then be read as 0 below.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + openFile + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

			try
			{
				oleDbConnection2.Open();
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			System.Data.DataTable table = oleDbConnection2.GetOleDbSchemaTable( System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});
			// Reads the first sheet or table that Jet lists in the workbook.
			my_openFile = table.Rows[0]["Table_Name"].ToString();

			sql = " select * from [" + my_openFile + "] ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection2);


			System.Data.DataSet dataSet = new System.Data.DataSet();
		
			System.Data.OleDb.OleDbDataAdapter oleDBada = new System.Data.OleDb.OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				oleDBada.Fill(dataSet);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
				return false;
			}
			finally
			{
				if (oleDBada != null)
				{
					((IDisposable)oleDBada).Dispose();
				}
			}

			System.Data.DataTable thisDataTable = dataSet.Tables[0];

			this.dw_list.Reset();
			int rowNum = 0;
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			int rCnt = 0;

			this.dw_list.SetRedrawOff();
			// ib_retrieve is set while rows are inserted and is set back to false only after the
			// loop finishes without an exception.
			this.ib_retrieve = true;
			try{
				foreach(System.Data.DataRow thisTable in thisDataTable.Rows)
				{
					rCnt++;
					// The first three rows after the header row are skipped. For example, the
					// fourth DataTable row is the first one imported.
					if (rCnt >= 4)
					{
						// Each new row goes before row 1, so the last spreadsheet row ends up at
						// the top of the grid.
						rowNum = dw_list.InsertRow(1);
						// Separators are removed but the value is not cut to a length.
						// "2023.01.05" becomes "20230105", while "2023-01-05 10:22" becomes
						// "20230105 10:22" with the time kept.
						dw_list.SetItemString(rowNum, "noteDate", thisTable[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace("-",""));
						dw_list.SetItemString(rowNum, "o_bankdate", thisTable[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace("-",""));

						tempData = thisTable[1].ToString();					//적요


						// The deposit is taken from column 4. A blank cell or a failed conversion
						// gives tempInt = 0.
						try{tempData = thisTable[4].ToString().Replace(",","");				//찾으신금액 : 입금
							tempData = tempData.Replace(" ","");
							tempData = tempData.Replace("원","");}
						catch(Exception errExp1) 
						{
							errExp1.Message.ToString();
							tempData = "0";
						}
						try{tempInt = Convert.ToInt32(tempData);}
						catch(Exception errExp2) 
						{
							errExp2.Message.ToString();
							tempInt = 0;
						}
						dw_list.SetItemDouble(rowNum, "noteMoney", tempInt);
						dw_list.SetItemString(rowNum, "notetype", "2");

						dw_list.SetItemDouble(rowNum, "o_bankmoney", tempInt);

						try{tempData = thisTable[5].ToString().Replace(",","");						//예금주(맡기신금액) : 출금
							tempData = tempData.Replace(" ","");
							tempData = tempData.Replace("원","");}
						catch(Exception errExp1) 
						{
							errExp1.Message.ToString();
							tempData = "0";
						}
						try{tempInt = Convert.ToInt32(tempData);}
						catch(Exception errExp2) 
						{
							errExp2.Message.ToString();
							tempInt = 0;
						}
						// A nonzero withdrawal replaces the deposit value and type just set for the same row.
						if (tempInt != 0)
						{
						dw_list.SetItemDouble(rowNum, "noteMoney", tempInt);
						dw_list.SetItemString(rowNum, "notetype", "1");

						dw_list.SetItemDouble(rowNum, "o_bankmoney", tempInt);
						}

					}
				}
			}
			catch(System.Exception e)
			{
				dw_list.DeleteRow(rowNum);
				this.dw_list.SetRedrawOn();
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			this.ib_retrieve = false;

			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Invalidate(false);

			System.Windows.Forms.MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n" + "계정 등의 내용을 편집 후 저장해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			return true;
		}

		/// <summary>
		/// Copies the whole file unchanged into tmpFile.htm and reads it with HTML Import. It skips
		/// the first nine data rows and any row whose two amount columns are both "0". Returns
		/// false on cancel or failure and true after the grid is filled.
		/// </summary>
		private bool getFromEPost()
		{
			if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}

			string openFile = this.openFileDialog1.FileName;
			string sql = "";
			string my_openFile = "";
			string tempData = "";	
			string tmpFile = "tmpFile.htm";
			string readData = "";
			int tempInt = 0;
			bool isChecked = false;

			// With isChecked set before the loop, every line is copied as is. This differs from
			// getFromDGB, which waits for a marker and adds a table prefix.
			isChecked = true;

			//Delete File If Exists
			try
			{

				File.Delete(tmpFile);
				
				
				FileStream fileStream1 = new FileStream(openFile, FileMode.OpenOrCreate, FileAccess.Read);			
				FileStream fileStream2 = new FileStream(tmpFile, FileMode.OpenOrCreate, FileAccess.Write);

				StreamReader reader = new StreamReader(fileStream1, System.Text.Encoding.Default);
				StreamWriter writer = new StreamWriter(fileStream2, System.Text.Encoding.Unicode);

				reader.BaseStream.Seek(0, SeekOrigin.Begin);
				writer.BaseStream.Seek(0, SeekOrigin.Begin);
				
				while(reader.Peek()> -1)
				{

					readData = reader.ReadLine();
					if (isChecked)
					{
						writer.WriteLine( readData );
					}
				}

				reader.Close();
				writer.Close();

				fileStream1.Close();
				fileStream2.Close();

			}
			catch(System.Exception e)
			{
				// Unlike getFromDGB, this path also deletes tmpFile when the copy fails.
				System.IO.File.Delete(tmpFile);
				System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n" + "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}


			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
			try
			{
				oleDbConnection2.Open();
			}
			catch(System.Exception e)
			{
				System.IO.File.Delete(tmpFile);
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			System.Data.DataTable table = oleDbConnection2.GetOleDbSchemaTable( System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});
			// Reads the first table Jet lists in the copied HTML.
			my_openFile = table.Rows[0]["Table_Name"].ToString();

			sql = " select * from [" + my_openFile + "] ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection2);


			System.Data.DataSet dataSet = new System.Data.DataSet();
		
			System.Data.OleDb.OleDbDataAdapter oleDBada = new System.Data.OleDb.OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				oleDBada.Fill(dataSet);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
				File.Delete(tmpFile);
				return false;
			}
			finally
			{
				if (oleDBada != null)
				{
					((IDisposable)oleDBada).Dispose();
				}
			}

			System.Data.DataTable thisDataTable = dataSet.Tables[0];
			
			this.dw_list.Reset();
			int rowNum = 0;
			readData="";
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			int rCnt = 0;
			string tDate = "";
			int okay = 0;
			this.dw_list.SetRedrawOff();
			try{
				foreach(System.Data.DataRow thisTable in thisDataTable.Rows)
				{
					rCnt++;
					// The first nine rows after the header row are skipped. For example, the tenth
					// DataTable row is the first one checked.
					if (rCnt >= 10)
					{
						
						// The two cells are compared as text. "0" and "0" skips the row, "0" and
						// "5,000" imports it, and two empty cells do not match "0", so that row is
						// still imported.
						if (!(thisTable[2].ToString().Trim() == "0" && thisTable[3].ToString().Trim() == "0") )
						{
							rowNum = dw_list.InsertRow(1);
							// The date comes from column 0 and follows the same three-case rule as
							// in getFromDGB, including the exception when a value is too short.
							readData = thisTable[0].ToString().Trim();	//거래일자

							readData = readData.Replace("-","").Trim();
							readData = readData.Replace("/","").Trim();
							readData = readData.Replace(".","").Trim();


							tDate = readData;
							okay = readData.IndexOf(" ");
							if (okay > 7)
							{
								tDate = readData.Substring(0,8);
							} 
							else if ( okay < 0 && readData.Length >= 8 && readData.StartsWith("2") ) 
							{
								tDate = readData.Substring(0,8);
							} 
							else 
							{
								tDate = "20" + readData.Substring(0,6);
							}
							dw_list.SetItemString(rowNum, "noteDate", tDate);
							dw_list.SetItemString(rowNum, "o_bankdate", tDate);

							// In this layout the memo is in column 5, the deposit in column 3, the
							// withdrawal in column 2 and the balance in column 4.
							tempData = thisTable[5].ToString();					//적요

							try{readData = thisTable[3].ToString().Replace(",","");						//찾으신금액 : 입금
								readData = readData.Replace(" ","");
								readData = readData.Replace("원","");}
							catch(Exception errExp1) 
							{
								errExp1.Message.ToString();
								readData = "0";
							}
							try{tempInt = Convert.ToInt32(readData);}
							catch(Exception errExp2) 
							{
								errExp2.Message.ToString();
								tempInt = 0;
							}

							dw_list.SetItemDouble(rowNum, "noteMoney", tempInt);
							dw_list.SetItemString(rowNum, "notetype", "2");

							dw_list.SetItemDouble(rowNum, "o_bankmoney", tempInt);

							try{readData = thisTable[2].ToString().Replace(",","");						//예금주(맡기신금액) : 출금
								readData = readData.Replace(" ","");
								readData = readData.Replace("원","");}
							catch(Exception errExp1) 
							{
								errExp1.Message.ToString();
								readData = "0";
							}
							try{tempInt = Convert.ToInt32(readData);}
							catch(Exception errExp2) 
							{
								errExp2.Message.ToString();
								tempInt = 0;
							}
							// A nonzero withdrawal replaces the deposit value and type set for the same row.
							if (tempInt != 0)
							{
							dw_list.SetItemDouble(rowNum, "noteMoney", tempInt);
							dw_list.SetItemString(rowNum, "notetype", "1");

							dw_list.SetItemDouble(rowNum, "o_bankmoney", tempInt);
							}

							readData = ((thisTable[4])).ToString().Replace(",","");					//잔액

							readData = readData.Replace(" ","");
							readData = readData.Replace("원","");
							if (readData.Trim() == "")
							{
								readData = "0";
							}

							// The same rule applies as in getFromDGB: a non-numeric or
							// out-of-range balance throws and ends the import in the catch below.
							dw_list.SetItemDouble(rowNum, "bankremain", Convert.ToInt32(readData));
							dw_list.SetItemString(rowNum, "bankmemo", tempData);

							dw_list.SetItemString(rowNum, "o_bankmemo", tempData);
						}
					}
				}
			}
			catch(System.Exception e)
			{
				// The catch removes tmpFile and the row being filled. Rows inserted earlier stay
				// in the grid.
				System.IO.File.Delete(tmpFile);
				dw_list.DeleteRow(rowNum);
				this.dw_list.SetRedrawOn();
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}


			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Invalidate(false);


			System.Windows.Forms.MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n" + "계정 등의 내용을 편집 후 저장해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			return true;
		}

		/// <summary>
		/// Reads the file's text to choose one of two layouts and then calls the matching importer.
		/// It returns false on cancel, on a name ending in ".csv", or when reading fails. After a
		/// layout method has run, it returns true.
		/// </summary>
		private bool getFromHana()
		{
			if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}

			string openFile = this.openFileDialog1.FileName;
			string readData = "";	
		
			bool isCompany = false;

			// String.EndsWith with one argument is case-sensitive, so a name ending in ".CSV"
			// continues past this check.
			if (openFile.EndsWith(".csv"))
			{
				return false;
			}
			
			try
			{
				FileStream fileStream1 = new FileStream(openFile, FileMode.OpenOrCreate, FileAccess.Read);			

				StreamReader reader = new StreamReader(fileStream1, System.Text.Encoding.Default);

				reader.BaseStream.Seek(0, SeekOrigin.Begin);
				
				while(reader.Peek()> -1)
				{
					readData = reader.ReadLine();
					// The scan stops at the first line that holds the marker, and the rest of the
					// file is not read.
					if (readData.IndexOf("거래특이사항") > -1)
					{
						isCompany = true;
						break;
					}
				}

				reader.Close();

				fileStream1.Close();

			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n" + "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			// When the marker is found, the file goes to getFromHana_Company; when it is not found
			// anywhere, it goes to getFromHana_Pesron.
			if (!isCompany)
			{
				getFromHana_Pesron(openFile);
			}
			else
			{
				getFromHana_Company(openFile);
			}

			return true;
		}

		/// <summary>
		/// Opens the given file directly with HTML Import and reads the second table Jet lists. It
		/// imports every row with a non-empty first column, inserting each row at the top. Returns
		/// false on failure and true after the grid is filled.
		/// </summary>
		private bool getFromHana_Company(string as_file)
		{
			string openFile = as_file;
			string sql = "";
			string my_openFile = "";
			string tempData = "";		


			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + openFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

			try
			{
                oleDbConnection2.Open();
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			System.Data.DataTable table = oleDbConnection2.GetOleDbSchemaTable( System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null,null,null,"TABLE"});
			// Index 1 is the second table, in the order Jet reports the tables.
			my_openFile = table.Rows[1]["Table_Name"].ToString();

			sql = " select * from [" + my_openFile + "] ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection2);


			System.Data.DataSet dataSet = new System.Data.DataSet();
		
			System.Data.OleDb.OleDbDataAdapter oleDBada = new System.Data.OleDb.OleDbDataAdapter(sql, oleDbConnection2);

			try
			{
				oleDBada.Fill(dataSet);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
				return false;
			}
			finally
			{
				if (oleDBada != null)
				{
					((IDisposable)oleDBada).Dispose();
				}
			}

			System.Data.DataTable thisDataTable = dataSet.Tables[0];

			this.dw_list.Reset();
			int rowNum = 0;
			string readData="";
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			int rCnt = 0;
			string tDate = "";

			this.dw_list.SetRedrawOff();
			try{
				foreach(System.Data.DataRow thisTable in thisDataTable.Rows)
				{
					rCnt++;
					// Rows with a blank first cell are skipped. rCnt is counted but plays no part
					// in this test.
					if ( !thisTable[0].ToString().Trim().Equals("") )
					{
						rowNum = dw_list.InsertRow(1);
						// Spaces are removed before the separators, so "2023-01-05 10:22" becomes
						// "202301051022" and the first 8 characters give "20230105". A value
						// shorter than 8 characters throws, and the outer catch ends the import.
						readData = thisTable[1].ToString().Trim().Replace(" ","");		//거래일자

						
						readData = readData.Replace("-","").Trim();
						readData = readData.Replace("/","").Trim();
						readData = readData.Replace(".","").Trim();

					
						tDate = readData.Substring(0,8);
						
						dw_list.SetItemString(rowNum, "noteDate", tDate);
						dw_list.SetItemString(rowNum, "o_bankdate", tDate);

						// This column's text is stored in bankmemo and o_bankmemo at the end of
						// the row.
						tempData = thisTable[2].ToString();					//출금계좌

						// In this layout the deposit is in column 5, the withdrawal in column 4
						// and the balance in column 6.
						try{readData = thisTable[5].ToString().Replace(",","");						//입금금액
							readData = readData.Replace(" ","");
							readData = readData.Replace("원","");}
						catch(Exception errExp1) 
						{
							errExp1.Message.ToString();
							readData = "0";
						}
						try{Convert.ToInt32(readData);}
						catch(Exception errExp2) 
						{
							errExp2.Message.ToString();
							readData = "0";
						}

						dw_list.SetItemDouble(rowNum, "noteMoney", Convert.ToInt32(readData));
						dw_list.SetItemString(rowNum, "notetype", "2");

						dw_list.SetItemDouble(rowNum, "o_bankmoney", Convert.ToInt32(readData));

						try{readData = thisTable[4].ToString().Replace(",","");
							readData = readData.Replace(" ","");
							readData = readData.Replace("원","");}
						catch(Exception errExp1) 
						{
							errExp1.Message.ToString();
							readData = "0";
						}
						try{Convert.ToInt32(readData);}
						catch(Exception errExp2) 
						{
							errExp2.Message.ToString();
							readData = "0";
						}

						// A nonzero value replaces the deposit value and type set from column 5 for
						// the same row.
						if (Convert.ToInt32(readData) != 0)
						{
						dw_list.SetItemDouble(rowNum, "noteMoney", Convert.ToInt32(readData));
						dw_list.SetItemString(rowNum, "notetype", "1");

						dw_list.SetItemDouble(rowNum, "o_bankmoney", Convert.ToInt32(readData));
						}

						readData = ((thisTable[6])).ToString().Replace(",","");					//잔액

						readData = readData.Replace(" ","");
						readData = readData.Replace("원","");
						if (readData.Trim() == "")
						{
							readData = "0";
						}

						// Convert.ToInt64 accepts balances above the int range. SetItemDouble then
						// stores the value as a double.
						dw_list.SetItemDouble(rowNum, "bankremain", Convert.ToInt64(readData));
						dw_list.SetItemString(rowNum, "bankmemo", tempData);

						dw_list.SetItemString(rowNum, "o_bankmemo", tempData);
					}
				}
			}
			catch(System.Exception e)
			{
				// No temporary file is used here, so cleanup removes only the row being filled and
				// restores redraw.
				dw_list.DeleteRow(rowNum);
				this.dw_list.SetRedrawOn();
				System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" + "[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Invalidate(false);



			System.Windows.Forms.MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n" + "계정 등의 내용을 편집 후 저장해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			return true;
		}
		

	}
}
