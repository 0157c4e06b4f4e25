/*
 * Three bank-specific fetchers fill the shared dw_list DataWindow with transaction rows and report
 * progress in listBoxStatus; GatherPS only sets ib_ready and returns -1. GatherWR and GatherNH
 * request the statement page through an HTTPCApp client for a window that ends today. They write
 * the page to a file under the startup path and read it back as a table with the Jet OLE DB HTML
 * import provider, using the shared oleDbConnection2 and oleDbCommand1. GatherKJ instead drives
 * the embedded axWebBrowser1 through Htmlhandle helpers and reads the result table cell by cell.
 * Each returns the number of rows it inserted, 0 when nothing was found, or a negative value on
 * failure.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using mshtml;
using AxSHDocVw;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	public partial class FormBankRefresh: System.Windows.Forms.Form
	{
		/// <summary>
		/// Fetches the account history as HTML and copies one of its tables into dw_list; ninq and
		/// ndat are not read. Returns the inserted row count, or -1 when the file cannot be opened,
		/// holds too few tables, or cannot be filled. Each of those paths deletes data.htm and
		/// shows a warning first.
		/// </summary>
		public int GatherWR(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			ib_ieLoaded = true;

			// The capitalised sYear/sMonth/sDay hold today as the end of the range; the lower-case
			// syear/smonth/sday hold the start date computed below.
			string sYear, sMonth, sDay;
			int nYear, nMonth, nDay;			
			string syear, smonth, sday;
			HTTPCApp.HTTPCAppClass httpClient;

			nYear = DateTime.Now.Year;			
			sYear = nYear.ToString();			
			nMonth = DateTime.Now.Month;			
			sMonth = nMonth.ToString();

			nDay = DateTime.Now.Day;			
			sDay = nDay.ToString();

			// Day adjust
			if (sDay.Length == 1)
			{
				sDay = "0" + sDay;
			}
			if (sMonth.Length == 1)
			{
				sMonth = "0" + sMonth;
			}

			// Set date today
			nYear = DateTime.Now.Year;
			nMonth = DateTime.Now.Month;	
			nDay = DateTime.Now.Day;
			// Start of the range: on the last day of a month it is the 1st of the current month;
			// otherwise it is the same day one month earlier, clamped to that month's length.
			// Examples: 31 March gives 1 March, 30 March 2024 gives 29 February 2024, and 15
			// January 2024 gives 15 December 2023.
			if (nDay == System.DateTime.DaysInMonth(nYear,nMonth))
			{
				nDay = 1;
			}
			else
			{
				nMonth = nMonth -1;
				if (nMonth == 0) 
				{
					nMonth = 12;
					nYear = nYear - 1;
				}
				if (nDay > System.DateTime.DaysInMonth(nYear,nMonth))
					nDay = System.DateTime.DaysInMonth(nYear,nMonth);
			}
			syear = nYear.ToString();
			smonth = nMonth.ToString();
			sday = nDay.ToString();

			// Day adjust
			if (smonth.Length == 1)
			{
				smonth = "0" + smonth;
			}
			if (sday.Length == 1)
			{
				sday = "0" + sday;
			}

			// Every status line is followed by selecting the last item, so the list keeps the
			// newest message in view.
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			string strdir = System.Windows.Forms.Application.StartupPath;
			httpClient = new HTTPCApp.HTTPCAppClass();
			httpClient.SetTitle("유리트");
			httpClient.SetMsg("우리은행 조회중...");
			string strInformation;

			// The first argument selects the bank format, and the start date is passed before
			// today's date. The returned string is the raw page that the rest of the method
			// parses.
			strInformation = httpClient.GetTradeList("WRF", strbankno, strpwd, strreg, syear, smonth, sday, sYear, sMonth, sDay, "", "");

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			string strFile = strdir + "\\data.htm";
			// The response is saved as UTF-16 to data.htm because the Jet provider below reads
			// from a file, not from a string. FileMode.Create replaces any earlier copy.
			System.IO.FileStream _FileStream= new System.IO.FileStream(strdir + "\\data.htm",System.IO.FileMode.Create,System.IO.FileAccess.Write);
			System.IO.StreamWriter _StreamWriter=new System.IO.StreamWriter(_FileStream,System.Text.Encoding.Unicode);
			//Write a line of text        
			_StreamWriter.Write(strInformation);				
			//Close the file
			_StreamWriter.Close();
			_FileStream.Close();

			bool b_retirement;
			// Set when the page contains the loan-maturity-date header cell. The transactions are
			// then taken from schema row 2 instead of 1, and at least three tables are required
			// instead of two.
			b_retirement= false;
			
			//대출금 부분 채크 하기
			if(strInformation.IndexOf(">대출만기일</td>")>-1)
				b_retirement = true;
			//Datasource
			oleDbConnection2.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" + strdir + "\\data.htm" + @""";Extended Properties=""HTML Import;HDR=YES;IMEX=1""";
			// HTML Import exposes each HTML table in the file as a table. HDR=YES takes the first
			// row as column names, and IMEX=1 reads mixed columns as text. A failed open removes
			// the file and returns -1 before any row is touched.
			try	
			{
				oleDbConnection2.Open();			
			}
			catch (Exception)
			{				
				File.Delete(strFile);
				MessageBox.Show("우리은행 거래 내역을 가져오는데 원활하지 않습니다.\r\n\r\n해당 계좌가 우리 은행의 인터넷 뱅킹에 가입되어 있고, 우리 은행 홈페이지에서 빠른 조회 서비스가 등록되어 있는지 확인해주십시오.\r\n\r\n이렇게 확인하셔도 문제가 있다면 고객센터로 문의주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return -1;
			}
			
			// Select data table
			DataTable dataTable = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new Object[] { null, null, null, "TABLE" });			
			
			// Schema rows list every HTML table in the file. Index 1 assumes at least two tables
			// exist; a shorter list is turned away here before any row is read.
			if (dataTable.Rows.Count < (b_retirement ? 3 : 2))
			{
				oleDbConnection2.Close();
				File.Delete(strFile);
				MessageBox.Show("우리은행 거래 내역을 가져오는데 원활하지 않습니다.\r\n\r\n고객센터로 문의주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return -1;
			}
			string tableName = dataTable.Rows[1]["Table_Name"].ToString();

			// 171221 대출 부분 변경
			if(b_retirement)
				tableName = dataTable.Rows[2]["Table_Name"].ToString();

			//OleDbCommand
			string sql = @" select * from [" + tableName + "] ";
			// oleDbCommand1 is only built here and disposed later; the adapter below runs the same
			// query text on the open connection.
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
			
			//DataAdapter
			DataSet dataSet = new DataSet();
			// The adapter uses the already open oleDbConnection2. On a failed fill, the file is
			// deleted and the connection closed before -1 is returned.
			using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(sql, oleDbConnection2))
			{
				try	
				{
					//Fill Datatable
					dataAdapter.Fill(dataSet);
				}
				catch (Exception)
				{
					File.Delete(strFile);
					MessageBox.Show("우리은행 거래 내역을 가져오는데 원활하지 않습니다.\r\n\r\n고객센터로 문의주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					oleDbConnection2.Close();
					return -1;
				}
				
			}
			// Fill places the query result in Tables[0]; the loop below reads columns by position,
			// not by name.
			DataTable workingTable = dataSet.Tables[0];
			
			//For DW
			int n, nCount;
			n = 0;
			nYear = DateTime.Now.Year;

			//Close ADO
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
			// Redraw of dw_list is switched off for the inserts; this method does not switch it
			// back on.
			dw_list.SetRedrawOff();
			string strDate;
			string strMoney;
			int nMoney;
			string strMemo;
			// ib_retrieve stays true while rows are inserted and is cleared after the loop.
			ib_retrieve = true;
			nCount = 0;
			try
			{
				foreach (DataRow row in workingTable.Rows)
				{
					// InsertRow(1) places each new row before the current first row, so rows end
					// up in reverse of file order. n holds the new row number, which the catch
					// block uses.
					n = dw_list.InsertRow(1);
					dw_list.SetItemDouble(n, "bankID", ii_bankID);
					dw_list.SetItemString(n, "bankName", is_bankName);
					nCount = nCount + 1;
					// Column 0 is the date. A fixed script fragment is stripped if present, then
					// the dots are removed, so "2024.03.05" becomes "20240305".
					strDate =  row[0].ToString().Trim().Replace("#javascript:dt(document.frm.setVal0.value);#","");
					strDate = strDate.Replace(".","");
					dw_list.SetItemString(n, "noteDate", strDate); 
					dw_list.SetItemString(n, "o_bankdate", strDate); 
					// Amounts lose commas, spaces and the won unit before parsing, so "1,250,000원"
					// becomes 1250000. Empty or non-numeric text, or a value beyond Int32, falls
					// into the catch and counts as 0.
					strMoney = row[3].ToString().Trim().Replace(",","");
					strMoney = strMoney.Replace(" ","");
					strMoney = strMoney.Replace("원","");									
					try
					{
						nMoney = Convert.ToInt32(strMoney);
					}
					catch(System.Exception)
					{
						nMoney = 0;
					}
					// Column 3 is written as notetype 2 when it is non-zero.
					if (nMoney != 0)
					{
						dw_list.SetItemDouble(n, "noteMoney", Convert.ToInt32(strMoney));
						dw_list.SetItemDouble(n, "o_bankmoney", Convert.ToInt32(strMoney));
						dw_list.SetItemString(n, "notetype", "2");
					}
					strMoney = row[4].ToString().Trim().Replace(",","");
					strMoney = strMoney.Replace(" ","");
					strMoney = strMoney.Replace("원","");									
					try
					{
						nMoney = Convert.ToInt32(strMoney);
					}
					catch(System.Exception)
					{
						nMoney = 0;
					}
					// Column 4 is written as notetype 1 only when it is positive. If both columns
					// hold amounts, this one overwrites the values set just above.
					if (nMoney > 0)
					{
						dw_list.SetItemDouble(n, "noteMoney", Convert.ToInt32(strMoney));
						dw_list.SetItemDouble(n, "o_bankmoney", Convert.ToInt32(strMoney));
						dw_list.SetItemString(n, "notetype", "1");
					}
					// Remain
					strMoney = row[5].ToString().Trim().Replace(",","");
					strMoney = strMoney.Replace(" ","");
					strMoney = strMoney.Replace("원","");									
					try
					{
						nMoney = Convert.ToInt32(strMoney);
					}
					catch(System.Exception)
					{
						nMoney = 0;
					}

					// The balance from column 5 is always written, as 0 when it cannot be parsed.
					dw_list.SetItemDouble(n, "bankremain", nMoney);
					strMemo = row[2].ToString().Trim();

					// A blank memo is stored as a single space, so the memo fields never hold an
					// empty string.
					if (strMemo.Trim() == "") 
						strMemo = " ";
					dw_list.SetItemString(n, "bankmemo", strMemo);
					dw_list.SetItemString(n, "o_bankmemo", strMemo);

				}
			}
			catch(System.Exception)
			{
				// Any failure while filling a row deletes that half-filled row and ends the loop;
				// rows inserted before it stay in dw_list.
				dw_list.DeleteRow(n);
			}

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;


			ib_retrieve = false;

			ib_ready = true;

			// When nothing was inserted, an extra status line says so, and 0 is returned.
			if(nCount ==0)
			{   
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
			}
			return nCount;
		}

		/// <summary>
		/// Marks the form ready and returns -1 at once; no request is made and dw_list is left as
		/// it is.
		/// </summary>
		public int GatherPS(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			ib_ready = true;
			return -1;
		}

		/// <summary>
		/// Uses the same date range and request flow as GatherWR, with the "NH_NEW" format. The
		/// response is cut down to the transaction block and rewritten as a bare table in data.xls,
		/// which is imported without headers. Returns the inserted row count, or -1 when the file
		/// cannot be opened or filled.
		/// </summary>
		public int GatherNH(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			//데이타 가져오기 시작.
			string dir = Application.StartupPath;

			ib_ieLoaded = true;						
			

			string sYear, sMonth, sDay;
			int nYear, nMonth, nDay;			
			string syear, smonth, sday;
			HTTPCApp.HTTPCAppClass httpClient;

			nYear = DateTime.Now.Year;			
			sYear = nYear.ToString();			
			nMonth = DateTime.Now.Month;			
			sMonth = nMonth.ToString();

			nDay = DateTime.Now.Day;			
			sDay = nDay.ToString();

			// Day adjust
			if (sDay.Length == 1)
			{
				sDay = "0" + sDay;
			}
			if (sMonth.Length == 1)
			{
				sMonth = "0" + sMonth;
			}

			// Set date today
			nYear = DateTime.Now.Year;
			nMonth = DateTime.Now.Month;	
			nDay = DateTime.Now.Day;
			// Same start-date rule as GatherWR: the 1st of this month on a month's last day,
			// otherwise one month back, clamped to that month's length.
			if (nDay == System.DateTime.DaysInMonth(nYear,nMonth))
			{
				nDay = 1;				
			}
			else
			{
				nMonth = nMonth -1;
				if (nMonth == 0) 
				{
					nMonth = 12;
					nYear = nYear - 1;
				}
				if (nDay > System.DateTime.DaysInMonth(nYear,nMonth))
					nDay = System.DateTime.DaysInMonth(nYear,nMonth);
			}
			syear = nYear.ToString();
			smonth = nMonth.ToString();
			sday = nDay.ToString();

			// Day adjust
			if (smonth.Length == 1)
			{
				smonth = "0" + smonth;
			}
			if (sday.Length == 1)
			{
				sday = "0" + sday;
			}

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			httpClient = new HTTPCApp.HTTPCAppClass();
			string strInformation;
			strInformation = httpClient.GetTradeList("NH_NEW", strbankno, strpwd, strreg, syear, smonth, sday, sYear, sMonth, sDay, "", ""); 
						
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			// The client is closed right after the call; only the returned text is used from here
			// on.
			httpClient.Close();
			System.Text.StringBuilder sb = new StringBuilder();
			sb.Append(strInformation);
			
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			// The raw response goes to dataTmp.xls first, and the filtered copy is written to
			// data.xls below. Despite the .xls names, both files hold UTF-16 HTML text.
			System.IO.FileStream _FileStream_Tmp= new System.IO.FileStream(dir + "\\dataTmp.xls",System.IO.FileMode.Create,System.IO.FileAccess.Write);
			System.IO.StreamWriter _StreamWrite_Tmp=new System.IO.StreamWriter(_FileStream_Tmp,System.Text.Encoding.Unicode);
			//Write a line of text        
			string strStringTmp = sb.ToString();
			_StreamWrite_Tmp.Write(strStringTmp);				
			//Close the file
			_StreamWrite_Tmp.Close ();
			_FileStream_Tmp.Close ();

			string strPath = dir + "\\dataTmp.xls";			//Temporary file
			string strPathTo = dir + "\\data.xls";			//Target file

			System.IO.FileStream fs=new System.IO.FileStream(strPath,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Read);
			System.IO.FileStream fsTo=new System.IO.FileStream(strPathTo,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Write);
			System.IO.StreamReader sr=new System.IO.StreamReader(fs,System.Text.Encoding.Unicode);
			System.IO.StreamWriter sw=new System.IO.StreamWriter(fsTo,System.Text.Encoding.Unicode);
			
			sr.BaseStream.Seek(0,System.IO.SeekOrigin.Begin);
			sw.BaseStream.Seek(0,System.IO.SeekOrigin.Begin);

			string strText = "";
			string strText2 = "";
			// bFlag turns on at the line holding the divTrList opening tag. Copying stops at the
			// first later line containing "</div>", so only that block reaches data.xls.
			bool bFlag = false;
			int intIndex = 0;

			while(sr.Peek() > -1)
			{
				strText = sr.ReadLine();
				//초기
				if(strText.IndexOf("<div id=\"divTrList\">")>-1)
				{
					// The div's opening line is replaced by "<table>", so the extracted block
					// becomes a standalone table for the import.
					strText = "<table>";
					bFlag = true;
				}
												
				if(bFlag == true)
				{
					// Script delimiters and the two marker comments are dropped. Because of the
					// continue, these lines also skip the "</div>" check below.
					if (strText.StartsWith("<script language=") || strText.StartsWith("</script>") || strText.StartsWith("<!--추가-->") || strText.StartsWith("<!--추가끝-->"))
					{
						continue;
					}						
					
					//문서가 출력됨
					if(strText.StartsWith("document.write("))
					{
						// A line starting with document.write carries its cell text inline: the 10
						// characters after ");'>" become one <td>. The +4 skips the four
						// characters of that marker.
						intIndex = strText.IndexOf(");'>");
						strText2 = strText.Substring(intIndex+4, 10);
						sw.WriteLine("<td>" + strText2 + "</td>" ); 
					}
					else
					{
						// Other lines lose the money-cell class prefix and the numbered column
						// comments, leaving plain <td> cells.
						strText = strText.Replace("<td class=\"money\">&nbsp;","<td>");
						strText = strText.Replace("<!--1.구분-->","");
						strText = strText.Replace("<!--2.거래일자-->","");
						strText = strText.Replace("<!--3.출금금액-->","");
						strText = strText.Replace("<!--4.입금금액-->","");
						strText = strText.Replace("<!--5.거래후잔액-->","");
						strText = strText.Replace("<!--6.거래내용-->","");
						strText = strText.Replace("<!--7.거래기록사항-->","");
						strText = strText.Replace("<!--8.거래점-->","");
						sw.WriteLine(strText);
					}
				}
				// The first "</div>" line after the block starts has already been written above. A
				// closing "</table>" is then added and the read ends.
				if(strText.IndexOf("</div>")>-1)
				{
					if(bFlag == true)
					{
						strText = "</table>";
						sw.WriteLine(strText);
						if(bFlag == true)
							break;
					}
				}

			}

			sr.Close();
			sw.Close();
			fs.Close();
			fsTo.Close ();

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오는 중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			// HDR=NO returns header rows as data; the loop filters them out. Failure to open
			// deletes both files and returns -1.
			oleDbConnection2.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" + strPathTo + @""";Extended Properties=""HTML Import;HDR=NO;IMEX=1""";
			//Datasource
			try	
			{
				oleDbConnection2.Open();			
			}
			catch (Exception)
			{
				System.IO.File.Delete(strPath);
				System.IO.File.Delete(strPathTo);
				MessageBox.Show("농협 거래 내역을 가져오는데 원활하지 않습니다.\r\n\r\n고객센터로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return -1;
			}
						
			// Select data table
			DataTable dataTable = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new Object[] { null, null, null, "TABLE" });			
			
			// Schema row 0 is read with no table-count check; the rewritten file holds the single
			// table built above.
			string tableName = dataTable.Rows[0]["Table_Name"].ToString();

			//OleDbCommand
			string sql = @" select * from [" + tableName + "] ";
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
			
			//DataAdapter
			DataSet dataSet = new DataSet();
			using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(sql, oleDbConnection2))
			{
				try
				{
					//Fill Datatable
					dataAdapter.Fill(dataSet);
				}
				catch (Exception)
				{
					System.IO.File.Delete(strPath);
					System.IO.File.Delete(strPathTo);
					MessageBox.Show("농협 거래 내역을 가져오는데 원활하지 않습니다.\r\n\r\n고객센터로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					oleDbConnection2.Close();
					return -1;
				}
				
			}
		
			DataTable workingTable = dataSet.Tables[0];
			
			//DataWindow Update
			//For DW
			int n, nCount;
			n = 0;
			nYear = DateTime.Now.Year;


			//Close ADO
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			bFlag = false;
			strText = "";

			dw_list.SetRedrawOff();
			string strDate;
			string strMoney;
			int nMoney;
			string strMemo;
			ib_retrieve = true;
			nCount = 0;
			try
			{
				foreach (DataRow row in workingTable.Rows)
				{
					// Rows with a blank date column, or with the date header label in it, are
					// neither inserted nor counted.
					if(row[1].ToString().Trim() == "")
						continue;
					if(row[1].ToString().Trim() == "거래일자")
						continue;
					// InsertRow(0) appends, so these rows keep file order, unlike in GatherWR and
					// GatherKJ.
					n = dw_list.InsertRow(0);
					dw_list.SetItemDouble(n, "bankID", ii_bankID);
					dw_list.SetItemString(n, "bankName", is_bankName);
					nCount = nCount + 1;
					// Column 1 is the date with dots removed. Columns 2, 3 and 4 are withdrawal,
					// deposit and balance, and column 6 is the memo, stored as read even when
					// blank.
					strDate =  row[1].ToString().Trim().Replace(".","");
					dw_list.SetItemString(n, "noteDate", strDate); 
					dw_list.SetItemString(n, "o_bankdate", strDate); 
					
					strMoney = row[2].ToString().Trim().Replace(",","");
					strMoney = strMoney.Replace(" ","");
					strMoney = strMoney.Replace("원","");									
					try
					{
						nMoney = Convert.ToInt32(strMoney);
					}
					catch(System.Exception)
					{
						nMoney = 0;
					}
					// Same amount rule as GatherWR: a non-zero column 2 sets notetype 2, and a
					// positive column 3 then overrides it with notetype 1.
					if (nMoney != 0)
					{
						dw_list.SetItemDouble(n, "noteMoney", Convert.ToInt32(strMoney));
						dw_list.SetItemDouble(n, "o_bankmoney", Convert.ToInt32(strMoney));
						dw_list.SetItemString(n, "notetype", "2");
					}

					strMoney = row[3].ToString().Trim().Replace(",","");
					strMoney = strMoney.Replace(" ","");
					strMoney = strMoney.Replace("원","");									
					try
					{
						nMoney = Convert.ToInt32(strMoney);
					}
					catch(System.Exception)
					{
						nMoney = 0;
					}
					if (nMoney > 0)
					{
						dw_list.SetItemDouble(n, "noteMoney", Convert.ToInt32(strMoney));
						dw_list.SetItemDouble(n, "o_bankmoney", Convert.ToInt32(strMoney));
						dw_list.SetItemString(n, "notetype", "1");
					}

					// Remain
					strMoney = row[4].ToString().Trim().Replace(",","");
					strMoney = strMoney.Replace(" ","");
					strMoney = strMoney.Replace("원","");									
					try
					{
						nMoney = Convert.ToInt32(strMoney);
					}
					catch(System.Exception)
					{
						nMoney = 0;
					}

					dw_list.SetItemDouble(n, "bankremain", nMoney);
					strMemo = row[6].ToString().Trim();
					dw_list.SetItemString(n, "bankmemo", strMemo);
					dw_list.SetItemString(n, "o_bankmemo", strMemo);
				}
			}
			catch(System.Exception Ex)
			{
				// The error text is shown, then the half-filled row is removed; the loop does not
				// resume.
				MessageBox.Show( Ex.Message);
				dw_list.DeleteRow(n);
			}

			ib_retrieve = false;

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			ib_ready = true;

			if(nCount ==0)
			{   
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
			}
			return nCount;
		}

		/// <summary>
		/// Fills the bank's inquiry form inside the embedded browser and reads the result table
		/// cell by cell; ninq is not read. Returns -1 on a page-load failure or short input, -2
		/// when the result page does not arrive, 0 when no table or rows are found, and otherwise
		/// the number of rows inserted.
		/// </summary>
		public int GatherKJ(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			//ndat:0 오늘, 1: 일주일, 2: 이개월 이내, 3: 삼개월 이내,
			ib_ieLoaded = true;
			object o = null;
			// The browser is sent to a blank page and waited on (limit 300) before the form page
			// is requested.
			axWebBrowser1.Navigate("about:blank", ref o, ref o,ref o,ref o);
			Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2) axWebBrowser1.Document, 300);

			axWebBrowser1.Navigate("https://www.kjbank.com/banking/quick_start.jsp?next_open_page=qck2_110_01", ref o, ref o,ref o,ref o);
			bool b;
			// Waits for contentframe to show the form page. False ends the method with -1 and a
			// connection-problem status.
			b = Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2) axWebBrowser1.Document, "contentframe", "qck2_110_01.jsp", 1000);
			
			if(b==false)
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
				return -1;
			}

			// Navigate and match input attributes : name (geja, pw_tong, jumin), nvalues (value)
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			IHTMLDocument2 iFrame = Htmlhandle.GetFrame("contentframe", (mshtml.IHTMLDocument2) axWebBrowser1.Document);

			string strReg1 = null;
			string strReg2 = null;
			try
			{
				// The 13-character number is split 6 + 7 for the two inputs. A null or shorter
				// strreg throws, and -1 is returned after a message; characters past the 13th are
				// ignored.
				strReg1 = strreg.Substring(0,6);
				strReg2 = strreg.Substring(6,7);
			}
			catch(System.Exception exreg)
			{
				string msg = exreg.Message;
				MessageBox.Show("주민번호 13자리를 제대로 입력하세요.");
				return -1;
			}


			
			//Reg Number
			Htmlhandle.SetInputbox(iFrame, "jumin1", strReg1);		
			Htmlhandle.SetInputbox(iFrame, "jumin2", strReg2);

			string strbank1 = null;
			string strbank2 = null;
			string strbank3 = null;
			try
			{
				// The account number is split 3 + 3 + 6, so "123456789012" gives "123", "456" and
				// "789012". A null or shorter value returns -1 after a message.
				strbank1 = strbankno.Substring(0,3);
				strbank2 = strbankno.Substring(3,3);
				strbank3 = strbankno.Substring(6,6);
			}
			catch(System.Exception exbank)
			{
				string msg = exbank.Message;
				MessageBox.Show("계좌번호 12자리를 정확히 입력하세요.");
				return -1;
			}

			//Bank number
			HTMLInputElement _HTMLInputElement = (HTMLInputElement) Htmlhandle.GetInputByid(iFrame, "geja1");
			_HTMLInputElement.value = strbank1;
			_HTMLInputElement = (HTMLInputElement) Htmlhandle.GetInputByid(iFrame, "geja2");
			_HTMLInputElement.value = strbank2;
			_HTMLInputElement = (HTMLInputElement) Htmlhandle.GetInputByid(iFrame, "geja3");
			_HTMLInputElement.value = strbank3;

			//Bank Pwd
			_HTMLInputElement = (HTMLInputElement) Htmlhandle.GetInputByid(iFrame, "pw_tong");
			_HTMLInputElement.value = strpwd;

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			// ndat selects the range script: 0, 7, 31 or 91 days back. Any other value runs no
			// script and leaves the form's range as loaded.
			if(ndat == 0)
				iFrame.parentWindow.execScript("javascript:before_day(0);", "javascript");		//오늘
			else if(ndat == 1)
				iFrame.parentWindow.execScript("javascript:before_day(7);", "javascript");		//1주일
			else if(ndat == 2)
				iFrame.parentWindow.execScript("javascript:before_day(31);", "javascript");		//1개월
			else if(ndat == 3)
				iFrame.parentWindow.execScript("javascript:before_day(91);", "javascript");		//3개월

			//Request quarry
			Htmlhandle.ClickButton(iFrame, "rtn_btn");


			// After rtn_btn is clicked, the frame must reach BusinessReply.do within a limit of
			// 10000; otherwise -2 reports an account-information problem.
			b = Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2) axWebBrowser1.Document, "contentframe", "BusinessReply.do", 10000);
			if(b==false)
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
				return -2;
			}
		
			//Make Datatable
			IHTMLTable iHTMLTable;
			// The result table is located by its header cell text inside contentframe. A null or
			// empty table returns 0 without touching dw_list.
			iHTMLTable = Htmlhandle.GetTable(">거래일시</td>", 100, Htmlhandle.GetFrame ("contentframe", (mshtml.IHTMLDocument2)axWebBrowser1.Document));
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오는 중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			if((object)iHTMLTable == null || iHTMLTable.rows.length <1)
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
				return 0;
			}
			
			//For DW
			int n, nCount;

			string strMoney = "";
			int nMoney;
			string strMemo;
			nCount = 0;
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			ib_retrieve = true;
			// The loop starts at 2 and includes rows.length, passing the indices as-is to
			// GetTableCellElement; a one-row table inserts nothing. As in GatherWR, each new row
			// goes before row 1.
			for(int i=2; i<=iHTMLTable.rows.length; i++)
			{
				n = dw_list.InsertRow(1);
				dw_list.SetItemDouble(n, "bankID", ii_bankID);
				dw_list.SetItemString(n, "bankName", is_bankName);
				nCount = nCount + 1;
				HTMLTableCell _HTMLTableCell = (HTMLTableCell)Htmlhandle.GetTableCellElement((HTMLTableClass)iHTMLTable, i, 1);
				// Column 1 is the date with dots and dashes removed, so "2024-03-05" becomes
				// "20240305".
				dw_list.SetItemString(n, "noteDate", _HTMLTableCell.innerText.ToString().Replace(".","").Replace("-","")); 
				dw_list.SetItemString(n, "o_bankdate", _HTMLTableCell.innerText.ToString().Replace(".","").Replace("-","")); 
				// Memos
				_HTMLTableCell = (HTMLTableCell)Htmlhandle.GetTableCellElement((HTMLTableClass)iHTMLTable, i, 3);
				try
				{
					// The memo joins column 3 and trimmed column 4 with a space. A failed read of
					// column 3 leaves only a space in front.
					strMemo = _HTMLTableCell.innerText;
				}
				catch (Exception)
				{
					strMemo = " ";
				}
				_HTMLTableCell = (HTMLTableCell) Htmlhandle.GetTableCellElement((HTMLTableClass)iHTMLTable, i, 4);
				strMemo = strMemo + " " + _HTMLTableCell.innerText.Trim();
				// Types of notes
				_HTMLTableCell = (HTMLTableCell) Htmlhandle.GetTableCellElement((HTMLTableClass)iHTMLTable, i, 5);
				// Column 5 holds the kind. The deposit label makes column 6 notetype 1 when
				// positive; any other text makes it notetype 2 when non-zero. Unparsable amounts
				// count as 0 and leave the row without an amount.
				if (_HTMLTableCell.innerText =="입금")
				{
					_HTMLTableCell = (HTMLTableCell) Htmlhandle.GetTableCellElement((HTMLTableClass)iHTMLTable, i, 6);

					try	
					{
						strMoney = _HTMLTableCell.innerText.Replace(",","");
						strMoney = strMoney.Replace(" ","");
						strMoney = strMoney.Replace("원","");
						nMoney = Convert.ToInt32(strMoney);
					}
					catch (Exception exCasting)
					{
						string msg = exCasting.Message;
						nMoney = 0;
					}

					if (nMoney > 0)
					{
						dw_list.SetItemDouble(n, "noteMoney", Convert.ToInt32(strMoney));
						dw_list.SetItemString(n, "notetype", "1");
						dw_list.SetItemDouble(n, "o_bankmoney", Convert.ToInt32(strMoney));
					}
				}
				else
				{
					_HTMLTableCell = (HTMLTableCell) Htmlhandle.GetTableCellElement((HTMLTableClass)iHTMLTable, i, 6);
					try
					{
						strMoney = _HTMLTableCell.innerText.Replace(",","");
						strMoney = strMoney.Replace(" ","");
						strMoney = strMoney.Replace("원","");
						nMoney = Convert.ToInt32(strMoney);
					}
					catch (Exception exCasting)
					{
						string msg = exCasting.Message;
						nMoney = 0;
					}

					if (nMoney!=0)
					{
						dw_list.SetItemDouble(n, "noteMoney", Convert.ToInt32(strMoney));
						dw_list.SetItemString(n, "notetype", "2");
						dw_list.SetItemDouble(n, "o_bankmoney", Convert.ToInt32(strMoney));
					}
				}
				// Remain
				_HTMLTableCell = (HTMLTableCell) Htmlhandle.GetTableCellElement((HTMLTableClass)iHTMLTable, i, 7);
				try	
				{
					strMoney = _HTMLTableCell.innerText.Replace(",","");
					strMoney = strMoney.Replace(" ","");
					strMoney = strMoney.Replace("원","");
				}
				catch (Exception exCasting)
				{
					string msg = exCasting.Message;
					strMoney = "0";
				}
				// Column 7 is the balance; blank text becomes "0" before conversion.
				if(strMoney.Trim() == "")
					strMoney = "0";

				dw_list.SetItemDouble(n, "bankremain", Convert.ToInt32(strMoney));

				dw_list.SetItemString(n, "bankmemo", strMemo);
				dw_list.SetItemString(n, "o_bankmemo", strMemo);

			}
			
			// Flags are reset as in the other fetchers. A zero count adds a "no new data" status
			// line before the count is returned.
			ib_retrieve = false;

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			ib_ready = true;

			if(nCount ==0)
			{   
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
			}
						
			return nCount;

	
		}

	}
}
