/*
 * Scrapes bank transactions from three different online-banking sites into dw_list by driving the
 * hosted axWebBrowser1 through the Htmlhandle helpers. Each Gather method follows the same path:
 * navigate, wait for a named page, fill the account inputs, pick a date range from ndat, submit,
 * find a result table, and copy each row's date, amount, type, balance and memo into a new dw_list
 * row. Progress goes to listBoxStatus. ib_ieLoaded is set at entry, ib_retrieve is true only while
 * rows are being copied, and every return path clears ib_retrieve and sets ib_ready. Each method
 * returns -1 when an early page does not load, -2 when the query result does not load, 0 for no
 * data, and otherwise the count of rows added.
 */
using System;
using System.Windows.Forms;
using System.Data;


using Sybase.DataWindow;
using lanrerelAutoNote;


using Excel = Microsoft.Office.Interop.Excel;





namespace millionaireMain
{
	public partial class FormBankRefresh : System.Windows.Forms.Form
	{
		/// <summary>
		/// Needs strreg, strbankno and strpwd; ninq is not read. Returns -1 if the first page or
		/// the form page misses the 3000 limit of WaitTillLoaded. Returns -2 if the result misses
		/// the 10000 limit after the inquiry click, and 0 when no table or a no-data row is found.
		/// Otherwise it returns the number of rows added to dw_list.
		/// </summary>
		public int GatherJB(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			ib_ieLoaded = true;
			
			object   url          = (object)null;
			object   Flags        = (object)null;
			object   TargetFrameName = (object)null;
			object   PostData     = (object)null;
			object   Headers      = (object)null;

			// Every ref argument is null, so the navigation carries no flags, target frame or post
			// data.
			this.axWebBrowser1.Navigate("https://ibs.jbbank.co.kr/action.jsp?appid=QK490110Q_P",ref url, ref Flags, ref TargetFrameName, ref PostData);
			bool b=false;
			// The form reached by the click below is also waited for under the action.jsp name,
			// because both pages come from that address.
			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document ,null, "action.jsp", 3000);
			
			// A timeout here returns before dw_list is touched, so nothing is added.
			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;
				return -1;
			}
						
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			mshtml.IHTMLDocument2 htmlDoc;
			mshtml.HTMLImgClass ele2;
			htmlDoc =(mshtml.IHTMLDocument2)axWebBrowser1.Document;
				
			// The form opens by clicking the image whose source matches quick02.gif. If GetImg
			// returns null, click throws and nothing in this method catches it.
			ele2=this.Htmlhandle.GetImg(htmlDoc ,"quick02.gif");
			ele2.click();
			
			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document ,null, "action.jsp", 3000);
			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
				return -1;
			}
			
			// These inputs belong to htmlDoc as fetched after the click.
			htmlDoc =(mshtml.IHTMLDocument2)axWebBrowser1.Document;
			this.Htmlhandle.SetInputbox(htmlDoc , "rsdtno" ,strreg);
			this.Htmlhandle.SetInputbox(htmlDoc , "acctno" ,strbankno);
			this.Htmlhandle.SetInputbox(htmlDoc , "pswd" , strpwd);
			
			// ndat picks the period passed to the page's top.setRange: 0 gives "-0d", 1 gives
			// "-1w", and 2 and 3 both give "-1m". Any other value runs no script, and the form
			// keeps its own range.
			if (  ndat == 0 )  
			{
				htmlDoc.parentWindow.execScript("javascript:top.setRange(\"hf\",\"ht\",\"-0d\");", "javascript");
			}
			else  if (  ndat == 1 )  
			{
				htmlDoc.parentWindow.execScript("javascript:top.setRange(\"hf\",\"ht\",\"-1w\");", "javascript");
			}
			else if ( ndat == 2 )  
			{
				htmlDoc.parentWindow.execScript("javascript:top.setRange(\"hf\",\"ht\",\"-1m\");", "javascript");
			}
			else if ( ndat == 3 )  
			{
				htmlDoc.parentWindow.execScript("javascript:top.setRange(\"hf\",\"ht\",\"-1m\");", "javascript");
			}
			
	   		
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			// The click comes after the inputs and the range are set, so the submitted form
			// carries them.
			ele2=this.Htmlhandle.GetImg(htmlDoc ,"btn3p_inquiry.gif");
			ele2.click();
			
			// No page name is given, and the limit is 10000. A timeout returns -2, which keeps a
			// failed inquiry apart from the -1 connection failures.
			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document , null, null, 10000);
			
			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;
				return -2;
			}
			
		
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 가져오는 중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
	        this.Htmlhandle.WaitFor(300);
			// The table is located by the markup of its date header cell; 200 is passed through to
			// GetTable.
			mshtml.IHTMLTable tbl=this.Htmlhandle.GetTable(">거래일자</td>",200, (mshtml.IHTMLDocument2)axWebBrowser1.Document);
			
			
			// A missing table and an empty table are not errors: both end as 0 with the
			// no-new-data status.
			if (tbl==null || tbl.rows.length < 1) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
				return 0;
			}
			
			string sbankmemo;
			string scomma;
			int inoteMoney;
			int nTotrecord;	
			int nCount;	
			
			sbankmemo = "";
			scomma = "";
			inoteMoney =0;
			nTotrecord =0;
			nCount =0;

			listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 분석중");	
			
			ib_retrieve =true;
			// Indices 3 through length-1 are read, so lower indices and the final index are never
			// read. With 10 rows, i runs 3 to 9, which is seven passes.
			for (int i = 3; i <= tbl.rows.length - 1; i++) 
			{
				// InsertRow(1) puts each new row first, so dw_list ends up in the reverse of the
				// table's order. nTotrecord is counted before it is known whether the row holds
				// data.
				nCount = dw_list.InsertRow(1);
				dw_list.SetItemDouble(nCount, "bankID", this.ii_bankID);
				dw_list.SetItemString(nCount, "bankName",  this.is_bankName);
				nTotrecord++;
								
				mshtml.HTMLTableCellClass Cyu;
				Cyu = this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 1);
				// A first cell that begins with 조회 is treated as the page's no-result row. The row
				// just inserted is deleted and 0 is returned, but rows added on earlier passes
				// stay in dw_list.
				if(Cyu.innerText.StartsWith("조회"))
				{
					dw_list.DeleteRow(nCount);
					
					this.ib_retrieve = false;
					this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
					listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
					this.ib_ready = true;	
					return 0;
				}
				
				// Keeps the first ten characters and strips '.', '/' and '-', so a ten-character
				// date with two separators becomes eight digits. Text shorter than ten characters
				// makes Substring throw, uncaught. noteDate and o_bankdate get the same value.
				dw_list.SetItemString(nCount, "noteDate",  Cyu.innerText.ToString().Substring(0,10).Replace(".","").Replace("/","").Replace("-",""));
				dw_list.SetItemString(nCount, "o_bankdate",  Cyu.innerText.ToString().Substring(0,10).Replace(".","").Replace("/","").Replace("-",""));

				Cyu = this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 3);

				try
				{
					// Commas become spaces, then spaces and the 원 suffix are removed: "1,234 원"
					// becomes "1 234 원", then "1234원", then "1234". Text that still fails ToInt32,
					// or exceeds the Int32 range, counts as 0.
					scomma =Cyu.innerText.Replace(","  ," ");
					scomma =scomma.Replace(" ","");
					scomma =scomma.Replace("원","");
					inoteMoney =System.Convert.ToInt32(scomma);
				}
				catch(Exception e)
				{
					string t=e.Message;
					inoteMoney =0;
				}
				// Column 3 marks notetype "2" for any nonzero amount; scomma is parsed again for
				// the stored values.
				if(inoteMoney != 0)
				{
					dw_list.SetItemDouble(nCount, "noteMoney", System.Convert.ToInt32(scomma));
					dw_list.SetItemString(nCount, "notetype",  "2");
					dw_list.SetItemDouble(nCount, "o_bankmoney", System.Convert.ToInt32(scomma));
				}
	
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 5);
	
				try
				{
					scomma =Cyu.innerText.Replace(","  ," ");
					scomma =scomma.Replace(" ","");
					scomma =scomma.Replace("원","");
					inoteMoney =System.Convert.ToInt32(scomma);
				}
				catch(Exception e)
				{
					string t=e.Message;
					inoteMoney =0;
				}
				// Column 5 needs a positive amount for notetype "1". It runs after column 3, so a
				// row with both amounts ends as type "1" with the column 5 amount. A row with
				// neither gets no noteMoney or notetype.
				if(inoteMoney >0)
				{
					dw_list.SetItemDouble(nCount, "noteMoney", System.Convert.ToInt32(scomma));
					dw_list.SetItemString(nCount, "notetype" , "1");
					dw_list.SetItemDouble(nCount, "o_bankmoney", System.Convert.ToInt32(scomma));
				}
			
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 7);
	
				try
				{
					scomma =Cyu.innerText.Replace(","  ," ");
					scomma =scomma.Replace(" ","");
					scomma =scomma.Replace("원","");
					// The parse result is discarded; the call only decides whether scomma keeps
					// its text or the catch replaces it with "0".
					System.Convert.ToInt64(scomma);
				}
				catch(Exception e)
				{
					string t=e.Message;
					scomma ="0";
				}
		
				// A blank balance, or text that is not a number, is stored as 0. The balance is
				// read as Int64, so balances beyond the Int32 range fit.
				if(scomma.Trim() =="") scomma="0";
				dw_list.SetItemDouble(nCount, "bankremain", System.Convert.ToInt64(scomma));
			
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 9);
			
				try
				{
					// A trailing space is added to the memo. If reading the cell throws, the
					// current row is deleted and 0 is returned, while earlier rows remain in
					// dw_list.
					sbankmemo = Cyu.innerText + " ";
				}
				catch(Exception e)
				{
					string t=e.Message;
					this.ib_retrieve = false;
					this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
					listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
					this.ib_ready = true;	
					dw_list.DeleteRow(nCount);
					return 0;
				}
				
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 11);
	
				dw_list.SetItemString(nCount, "bankmemo", sbankmemo);
				dw_list.SetItemString(nCount, "o_bankmemo", sbankmemo);
			}
			// Reached only after every row was read; the completion status is logged before the
			// zero check below.
			ib_retrieve = false;
			
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			this.ib_ready = true;	
			
			// nTotrecord is zero only when the loop made no pass, which happens with one to three
			// rows. That case logs both the completion line and the no-new-data line, then returns
			// 0.
			if ( nTotrecord == 0 )
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
			}
			return nTotrecord;
		}
		
		/// <summary>
		/// Logs in with strwebid and strwebpwd, then queries strbankno with strpwd; strreg and ninq
		/// are not read. Every page lives in the frame named contentframe, so each wait and each
		/// document lookup goes through it. Returns -1 if the login page or the page after
		/// login_check misses the 2000 limit, and -2 if the result page misses the 10000 limit.
		/// </summary>
		public int GatherDGB(string strbankno, string strpwd, string strreg, string strwebid, string strwebpwd, int ninq,  int ndat)
		{
			ib_ieLoaded = true;
			
			object    Flags          = (object)null;
			object   TargetFrameName = (object)null;
			object    PostData          = (object)null;
			object    Headers          = (object)null;
			
			// Here the four ref arguments fill the Flags, TargetFrameName, PostData and Headers
			// slots, all null.
			axWebBrowser1.Navigate("https://banking.dgb.co.kr/common/control/inGate.jsp?returnUrl=/100/quickLogin.jsp",
			 	ref Flags, ref TargetFrameName, ref PostData, ref Headers);
						
			bool b=false;
			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document ,  "contentframe", "quickLogin.jsp", 2000);

			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
				return -1;
			}
			
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			mshtml.IHTMLDocument2 htmlDoc;
			
			// The login inputs are in contentframe, so that frame's document is fetched before
			// SetInputbox runs.
			htmlDoc =this.Htmlhandle.GetFrame("contentframe" ,(mshtml.IHTMLDocument2)axWebBrowser1.Document);

			this.Htmlhandle.SetInputbox(htmlDoc , "INONAB" ,strwebid);
			this.Htmlhandle.SetInputbox(htmlDoc , "INOPWDIC" , strwebpwd);
			
			
			
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			// The page's own login_check script submits the login. The next wait is for the
			// account form page that follows it.
			htmlDoc.parentWindow.execScript("javascript:login_check();", "javascript");
			
			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document, "contentframe", "bn1020_i01_600.jsp", 2000);
				
			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
				return -1;
			}
			
			// Fetched again after the login load, so the account inputs are set on the newly
			// loaded page.
			htmlDoc =this.Htmlhandle.GetFrame("contentframe" ,(mshtml.IHTMLDocument2)axWebBrowser1.Document);
			this.Htmlhandle.SetInputbox(htmlDoc , "INOGYEJI" , strbankno);
			this.Htmlhandle.SetInputbox(htmlDoc , "INOPWDGY" , strpwd);
			mshtml.HTMLImgClass ele2;
			


			// ndat picks the argument for dateSetting: 0, 1, 2 and 3 pass 1, 3, 4 and 4. Other
			// values call nothing, so the form's default range is submitted.
			if ( ndat == 0 )  
			{
				htmlDoc.parentWindow.execScript("javascript:dateSetting(1);", "javascript");
			}
			else  if (  ndat == 1 )  
			{
				htmlDoc.parentWindow.execScript("javascript:dateSetting(3);", "javascript");
			}
			else if ( ndat == 2 )  
			{
				htmlDoc.parentWindow.execScript("javascript:dateSetting(4);", "javascript");
			}
			else if ( ndat == 3 )  
			{
				htmlDoc.parentWindow.execScript("javascript:dateSetting(4);", "javascript");
			}
			// uf_gosubmit runs after the date script, so the chosen range is part of the submitted
			// form.
			htmlDoc.parentWindow.execScript("javascript:uf_gosubmit();", "javascript");
			
	   		
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 가져오는 중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document ,
					"contentframe", "bn1020_r01_600.jsp", 10000);
			
			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;
				return -2;
			}
			
			this.Htmlhandle.WaitFor(100);
			
	
		
			// The frame is looked up once more, so that paging and the table writing below work on
			// the result page.
			htmlDoc =this.Htmlhandle.GetFrame("contentframe" , (mshtml.IHTMLDocument2)axWebBrowser1.Document);
			
			try
			{
				// Clicks btn_tb_next01.gif up to 48 times (mmm runs 2 to 49), pausing 200 after
				// each click and skipping passes where the image is absent. An exception from any
				// pass ends the loop silently, and scraping goes on with whatever is loaded.
				for (int mmm = 2;  mmm < 50; mmm++)
				{
					ele2=this.Htmlhandle.GetImg(htmlDoc , "btn_tb_next01.gif");
	
					if(ele2 != null)
					{
						ele2.click();
						this.Htmlhandle.WaitFor(200);
					
					}
				}
			}
			catch
			{
				
			}

			// The script walks XGridObj's RecordCount rows and ItemCount columns, builds a plain
			// HTML table of the values, and writes it into the frame with document.write, so the
			// grid data can be read as an ordinary table.
			string t ="{var str='<table>';  for(nr=0;nr<XGridObj.RecordCount;nr++){ str+='<tr>'; for(nc=0;nc<XGridObj.ItemCount;nc++){str+='<td>';str += XGridObj.GetValue(nr,nc); str+='</td>';} str+='</tr>';} str+='</table>'; document.write(str);  }";
	
			htmlDoc.parentWindow.execScript(t, "javascript");

			
			this.Htmlhandle.WaitFor(100);
			
			// Searched with the fragment "t" and 100 in the frame document that was just written.
			mshtml.IHTMLTable tbl=this.Htmlhandle.GetTable( "t" ,  100, htmlDoc);

	
			if (tbl == null ||  tbl.rows.length < 1) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;		
				return 0;
			}
			
			string sbankmemo;
			string scomma;
			int inoteMoney;
		
			sbankmemo = "";
			scomma = "";
			inoteMoney =0;
			int nTotrecord;
			int nCount;
			nCount =0;
			nTotrecord =0;
			
			listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 분석중");
	
			ib_retrieve =true;

			// Runs from 1 to length inclusive, so 5 rows give passes for indices 1 through 5.
			for (int i = 1; i <= tbl.rows.length; i++) 
			{
				nCount = dw_list.InsertRow(1);
				dw_list.SetItemDouble(nCount, "bankID", this.ii_bankID);
				dw_list.SetItemString(nCount, "bankName",  this.is_bankName);
				nTotrecord++;
				
				mshtml.HTMLTableCellClass Cyu;

				Cyu = this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 2);
				Cyu = this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 3);
	
				// The date in column 3 loses only its '-' characters and is not cut to a fixed
				// length.
				dw_list.SetItemString(nCount, "noteDate", Cyu.innerText.ToString().Replace("-",""));
				dw_list.SetItemString(nCount, "o_bankdate", Cyu.innerText.ToString().Replace("-",""));

				Cyu = this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 4);
				Cyu = this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 5);
	
				// The same cleanup applies as in the other methods, but here it runs outside the
				// try, so only the parse is guarded.
				scomma =Cyu.innerText.Replace(","  ," ");
				scomma =scomma.Replace(" ","");
				scomma =scomma.Replace("원","");

				try
				{
					inoteMoney =System.Convert.ToInt32(scomma);
				}
				catch(Exception e)
				{
					string tt=e.Message;
					inoteMoney =0;
				}
				
				// Column 5 nonzero sets type "2". Column 6 positive then sets type "1" and
				// overwrites the amount.
				if(inoteMoney != 0)
				{
					dw_list.SetItemDouble(nCount, "noteMoney", System.Convert.ToInt32(scomma));
					dw_list.SetItemString(nCount, "notetype", "2");
					dw_list.SetItemDouble(nCount, "o_bankmoney", System.Convert.ToInt32(scomma));
				}

				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 6);
	
				scomma =Cyu.innerText.Replace(","  ," ");
				scomma =scomma.Replace(" ","");
				scomma =scomma.Replace("원","");
				
				try
				{
					inoteMoney =System.Convert.ToInt32(scomma);
				}
				catch(Exception e)
				{
					string tt=e.Message;
					inoteMoney =0;
				}
				
				if(inoteMoney >0)
				{
					dw_list.SetItemDouble(nCount, "noteMoney", System.Convert.ToInt32(scomma));
					dw_list.SetItemString(nCount, "notetype" , "1");
					dw_list.SetItemDouble(nCount, "o_bankmoney", System.Convert.ToInt32(scomma));
				}
			
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 7);
	
				scomma =Cyu.innerText.Replace(","  ," ");
				scomma =scomma.Replace(" ","");
				scomma =scomma.Replace("원","");
				
				// A blank balance becomes 0. Other non-numeric text throws, because there is no
				// catch. The balance is read as Int64, so balances beyond the Int32 range fit.
				if(scomma.Trim() =="") scomma="0";
				dw_list.SetItemDouble(nCount, "bankremain", System.Convert.ToInt64(scomma));
			
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 8);
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, i, 9);
				try
				{
					// If reading innerText throws, the memo is a single space. Otherwise the text
					// is stored without the trailing space used in the first method.
					sbankmemo=Cyu.innerText;
				}
				catch
				{
					sbankmemo=" ";
				}
				
				dw_list.SetItemString(nCount, "bankmemo", sbankmemo);
				dw_list.SetItemString(nCount, "o_bankmemo", sbankmemo);
			}
			ib_retrieve = false;
			
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			this.ib_ready = true;	
			
			if ( nTotrecord == 0 )
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
			}
			
			return nTotrecord;
		}

		/// <summary>
		/// Writes strbankno and strpwd into ACCT_NO and ACCT_PSWD in contentframe; strreg and ninq
		/// are not read. Returns -1 if P_DPDA0020U.jsp misses the 2000 limit and -2 if
		/// BasicActionEntry.jsp misses the 10000 limit. Returns 0 when the table is missing or has
		/// fewer than two rows, otherwise the number of rows added.
		/// </summary>
		public int GatherKN(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			ib_ieLoaded = true;
			
			object   url          = (object)null;
			object   Flags        = (object)null;
			object   TargetFrameName = (object)null;
			object   PostData     = (object)null;
			object   Headers      = (object)null;

			this.axWebBrowser1.Navigate("https://kibs.knbank.co.kr/ibs/index.jsp?ibs_link=/ibs/private/deposit/P_DPDA0020U.jsp&USER_GBN=/ibs",ref url, ref Flags, ref TargetFrameName, ref PostData);
			bool b=false;
			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document ,  "contentframe", "P_DPDA0020U.jsp", 2000);
			
			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
				return -1;
			}
			
			mshtml.IHTMLDocument2 htmlDoc;
			
			htmlDoc =this.Htmlhandle.GetFrame("contentframe" ,(mshtml.IHTMLDocument2)axWebBrowser1.Document);
			
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			this.Htmlhandle.SetInputbox(htmlDoc , "ACCT_NO" ,strbankno);
			this.Htmlhandle.SetInputbox(htmlDoc , "ACCT_PSWD" , strpwd);
			mshtml.HTMLImgClass ele2;
			


			// pe_in1month_btn.gif is the default, so an ndat outside 0 to 3 still clicks a range
			// image. Values 0 to 3 select the 3day, 1week, 1month and 3month images.
			ele2=this.Htmlhandle.GetImg(htmlDoc , "pe_in1month_btn.gif");

			if ( ndat == 0 )  
			{
				ele2=this.Htmlhandle.GetImg(htmlDoc , "pe_in3day_btn.gif");
			}
			else  if (  ndat == 1 )  
			{
				ele2=this.Htmlhandle.GetImg(htmlDoc , "pe_in1week_btn.gif");
			}
			else if ( ndat == 2 )  
			{
				ele2=this.Htmlhandle.GetImg(htmlDoc , "pe_in1month_btn.gif");
			}
			else if ( ndat == 3 )  
			{
				ele2=this.Htmlhandle.GetImg(htmlDoc , "pe_in3month_btn.gif");
			}
			

			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			// The range image is clicked before fnSubmit runs. A missing image leaves ele2 null,
			// and click then throws, uncaught.
			ele2.click();
			
			htmlDoc.parentWindow.execScript("javascript:fnSubmit();", "javascript");
			
			b=this.Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document ,  "contentframe", "BasicActionEntry.jsp", 10000);
			
			if(b==false) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
				return -2;
			}
			
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 가져오는 중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			
			htmlDoc =this.Htmlhandle.GetFrame("contentframe" , (mshtml.IHTMLDocument2)axWebBrowser1.Document);
			
			// The result table is found by its 거래일시 header markup.
			mshtml.IHTMLTable tbl=this.Htmlhandle.GetTable( "<th>거래일시</th>" ,  100, htmlDoc);

			// At least two rows are required because the loop below starts at index 2.
			if (tbl == null || tbl.rows.length < 2) 
			{
				this.ib_retrieve = false;
				this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
				return 0;
			}
			
			string sbankmemo=null;
			string scomma;
			int inoteMoney;
			int nTotrecord;
			int nCount;
		
			sbankmemo = "";
			scomma = "";
			inoteMoney =0;
			
			nTotrecord =0;
			nCount =0;
			
			listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 거래내역 분석중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			ib_retrieve =true;

			// Indices 2 through length inclusive are read; with 4 rows that is three passes.
			for (int j = 2; j <= tbl.rows.length; j++) 
			{
				nCount = dw_list.InsertRow(1);
				dw_list.SetItemDouble(nCount, "bankID", this.ii_bankID);
				dw_list.SetItemString(nCount, "bankName",  this.is_bankName);
				nTotrecord++;

				sbankmemo = null;
				mshtml.HTMLTableCellClass Cyu;
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 1);
			
				dw_list.SetItemString(nCount, "noteDate", Cyu.innerText.ToString().Replace(".","").Replace("-",""));
				dw_list.SetItemString(nCount, "o_bankdate", Cyu.innerText.ToString().Replace(".","").Replace("-",""));

				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 2);
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 3);

				// The site gives one amount column, so column 3 decides the type. Text exactly 입금
				// stores a positive amount as type "1". Any other text stores a nonzero amount as
				// type "2", so "1,000" becomes 1000 with type "2".
				if (Cyu.innerText == "입금")
				{
					Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 4);
					sbankmemo = sbankmemo + " 거래금액 : " + Cyu.innerText;
					try
					{
						scomma =Cyu.innerText.Replace(","  ," ");
						scomma =scomma.Replace(" ","");
						scomma =scomma.Replace("원","");
						inoteMoney =System.Convert.ToInt32(scomma);
					}
					catch(Exception e)
					{
						string tt=e.Message;
						inoteMoney =0;
					}
					
					if(inoteMoney >0)
					{
						dw_list.SetItemDouble(nCount, "noteMoney", System.Convert.ToInt32(scomma));
						dw_list.SetItemString(nCount, "notetype" , "1");
						dw_list.SetItemDouble(nCount, "o_bankmoney", System.Convert.ToInt32(scomma));
					}
				}
				else
				{
					Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 4);
					sbankmemo = sbankmemo + " 거래금액 : " + Cyu.innerText;
					try
					{
						scomma =Cyu.innerText.Replace(","  ," ");
						scomma =scomma.Replace(" ","");
						scomma =scomma.Replace("원","");
						inoteMoney =System.Convert.ToInt32(scomma);
					}
					catch(Exception e)
					{
						string tt=e.Message;
						inoteMoney =0;
					}
					
					if(inoteMoney != 0)
					{
						dw_list.SetItemDouble(nCount, "noteMoney", System.Convert.ToInt32(scomma));
						dw_list.SetItemString(nCount, "notetype", "2");
						dw_list.SetItemDouble(nCount, "o_bankmoney", System.Convert.ToInt32(scomma));
					}
				}
				
				
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 5);

				try
				{
					scomma =Cyu.innerText.Replace(","  ," ");
					scomma =scomma.Replace(" ","");
					scomma =scomma.Replace("원","");
					System.Convert.ToInt64(scomma);
				}
				catch(Exception e)
				{
					string tt=e.Message;
					scomma ="0";
				}
				
				// A blank balance, or text that is not a number, becomes 0. The balance is read
				// as Int64, so balances beyond the Int32 range fit.
				if(scomma.Trim() =="") scomma="0";
				// The balance comes from column 5.
				dw_list.SetItemDouble(nCount, "bankremain", System.Convert.ToInt64(scomma));
			
				// The memo comes from column 6 and replaces the text built from the amount above.
				// If reading the cell throws, the memo is a single space.
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 6);
				try
				{
					sbankmemo = Cyu.innerText;
				}
				catch
				{
					sbankmemo = " ";
				}
			
				Cyu =this.Htmlhandle.GetTableCellElement((mshtml.HTMLTableClass)tbl, j, 7);
	
				dw_list.SetItemString(nCount, "bankmemo", sbankmemo);
				dw_list.SetItemString(nCount, "o_bankmemo", sbankmemo);
			}

			ib_retrieve = false;
			
			this.listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			this.ib_ready = true;	
			
			if ( nTotrecord == 0 )
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				this.ib_ready = true;	
			}
			
			return nTotrecord;
		}
		
	}
}
