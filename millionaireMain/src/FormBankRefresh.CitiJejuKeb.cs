/*
 * Imports account transactions from three bank web sites into the dw_list grid, and handles the
 * grid's lookup lists and its batch-apply controls. Each Gather method drives a browser through
 * the bank's pages, waiting for each page under a time limit. It then finds the transaction table
 * by the text of a header cell and turns every row after the first into a new dw_list row. The
 * methods share form state: ib_retrieve is true only while rows are being filled, ib_ready is set
 * when a run ends, and listBoxStatus gets a line for each step. A negative return means the run
 * stopped at a step, 0 means no rows were found, and a positive value is the number of rows added.
 */
using System;
using System.Windows.Forms;

using Sybase.DataWindow;
using mshtml;

namespace millionaireMain	
{
	public partial class FormBankRefresh : System.Windows.Forms.Form
	{







		//bank members


		public int GatherCity(string strbankno, string strpwd, string strreg, string strwebid, string strwebpwd, int ninq, int ndat)
		{




			// GatherCity logs in through Htmlhandle's own browser window, opens the inquiry page,
			// picks a period from ndat and copies the result table into dw_list. It returns -4,
			// -6, -1 or -7 for the step that stopped it, 0 when there is no table or no data row,
			// and otherwise the number of rows added. ib_ieLoaded is set before any browser work,
			// so it stays true on every early return.
			this.ib_ieLoaded = true;
	
			// Closes any browser window left from an earlier run under this method's key before
			// CreateIE opens the login page in a new one.
			Htmlhandle.CloseBrowser(  "citibank" );
			string url = "http://www.citibank.co.kr/kor/etc/member/login/keml_index01.jsp" ;
			Htmlhandle.CreateIE(  url );

			IHTMLDocument2 doc ;
			bool bRtn = false ;
			// This wait result is replaced by the image check that follows, so on its own it does
			// not decide anything.
			bRtn = Htmlhandle.WaitTillLoaded( Htmlhandle.IEDoc, "keml_index01.jsp",  1000 );
			doc = Htmlhandle.IEDoc;
				
			
			// The page counts as ready when login_logout.gif is on it. Only when the image is
			// missing does a second wait of the same length decide, and a second failure ends the
			// run with -4.
			mshtml.HTMLImgClass img = Htmlhandle.GetImg(  doc, "login_logout.gif"  );
			if ( img != null )
			{
				bRtn = true ;
			}
			else
			{
				bRtn = false ;
			}

			if (bRtn == false )
			{
				bRtn = Htmlhandle.WaitTillLoaded( Htmlhandle.IEDoc, "keml_index01.jsp",  1000 );
				if (bRtn == false )
				{
					this.ib_retrieve = false ;
					this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
					// Adding a line and then selecting the last index scrolls listBoxStatus to the
					// newest message; every status update in these methods follows this pattern.
					this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
					this.ib_ready = true;
					Htmlhandle.CloseBrowser(  "citibank" );
					return -4 ;
				}

				doc = Htmlhandle.IEDoc;
			}
						
			// From here on, the same browser window moves from page to page. Each wait checks for
			// the address fragment of the page expected next, and doc is read again after each
			// wait because the new page replaces the old document.
			Htmlhandle.Navigate(   "http://www.citibank.co.kr/kor/ib/al/kibal003_0.jsp" );
			Htmlhandle.WaitFor(   300 );
			bRtn = Htmlhandle.WaitTillLoaded( Htmlhandle.IEDoc, "kibal003_0.jsp",  2000 );
			if (bRtn == false )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;				
				Htmlhandle.Navigate(   "http://www.citibank.co.kr/kor/etc/member/login/keml_index01.jsp" );
				Htmlhandle.WaitTillLoaded( Htmlhandle.IEDoc, "kibal003_0.jsp",  3000 );

			}
			doc = Htmlhandle.IEDoc;

			// Any exception while finding or clicking ti_inquiry01.gif, such as a null image,
			// closes the browser and ends the run with -6.
			try
			{
				img = Htmlhandle.GetImg(   doc, "ti_inquiry01.gif" ) ;	
				img.click();
			}
			catch (Exception )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 설정 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				Htmlhandle.CloseBrowser(   "citibank" );

				return -6;
			}


			bRtn = Htmlhandle.WaitTillLoaded( Htmlhandle.IEDoc, "kibdp01001_0.jsp",  2000 );

			if (bRtn == false )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				Htmlhandle.CloseBrowser(   "citibank" );
				
				return -1;
			}

			doc = Htmlhandle.IEDoc;

			// ndat picks the page's period script: 0 runs dateChg('D0'), 1 runs 'D7', 2 runs 'M1'
			// and 3 runs 'M3'. Any other value runs no script, so the page keeps its own setting.
			if ( ndat == 0 )
				doc.parentWindow.execScript("javascript:dateChg('D0');", "javascript");
			else if ( ndat == 1 )
				doc.parentWindow.execScript("javascript:dateChg('D7');", "javascript");
			else if ( ndat == 2 )
				doc.parentWindow.execScript("javascript:dateChg('M1');", "javascript");
			else if ( ndat == 3 )
				doc.parentWindow.execScript("javascript:dateChg('M3');", "javascript");
			

			// This click has no catch, so a missing ba_inquiry03.gif throws out of GatherCity
			// instead of returning a code. The wait after it allows up to 10000, the longest in
			// this method.
			img = Htmlhandle.GetImg(  doc, "ba_inquiry03.gif"  );	
			img.click();

			bRtn = Htmlhandle.WaitTillLoaded( Htmlhandle.IEDoc, "kibdp01001_0.jsp",  10000 );

			if (bRtn == false )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				Htmlhandle.CloseBrowser(   "citibank" );
				
				return -7;
			}
			

			doc = Htmlhandle.IEDoc;

			// The table is found by its header cell text ">처리일 </td>", searched within 300. If no
			// table is found the method returns 0 with the no-data message. A table with fewer
			// than 2 rows leaves nothing for the loop, which starts at row 2, so it also returns
			// 0.
			IHTMLTable table = Htmlhandle.GetTable(   ">처리일 </td>",  300, doc );
			if ( table == null  ) 
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
				return 0;
			}
			if (table.rows.length < 2 )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				
				return 0;
			}
			
			string str1 = "";
			string str2 = "";
			int nInOut = 0 ;

			int nRow	= 0 ;
			int nGetCnt = 0 ;

			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 거래내역 분석중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			// While ib_retrieve is true, dw_list_ItemFocusChanged returns at once, so the calendar
			// and the lookup lists stay closed while rows are inserted.
			this.ib_retrieve = true;
				
			// Reads rows 2 through rows.length inclusive, so a 5-row table gives i = 2, 3, 4 and
			// 5. InsertRow(1) puts each new row on top, so the grid ends with the table's last row
			// first. nGetCnt counts a row as soon as it is inserted.
			for ( int i = 2 ; i <= table.rows.length ; ++i )
			{
				nRow = this.dw_list.InsertRow(1);
				this.dw_list.SetItemDouble( nRow, "bankID",     this.ii_bankID ) ;
				this.dw_list.SetItemString( nRow, "bankName",   this.is_bankName ) ;
				nGetCnt ++ ;
				
				mshtml.HTMLTableCellClass cell = null ;

				// Any exception in a row, including a non-numeric balance, ends the whole import
				// with 0 and the completion message. The rows inserted so far, this partly filled
				// one included, stay in dw_list.
				try
				{
					//거래일자	
					cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 1   ) ;
					// The date drops '.', '-' and '/', so "yyyy.mm.dd" becomes "yyyymmdd", the
					// same form that monthCalendar1_DateSelected writes. o_bankdate gets the same
					// value as noteDate, just as o_bankmoney and o_bankmemo mirror their columns
					// below.
					this.dw_list.SetItemString( nRow, "noteDate",  cell.innerText.ToString().Replace( ".","" ).Replace( "-", "").Replace( "/", "")   ) ;
					this.dw_list.SetItemString( nRow, "o_bankdate",  cell.innerText.ToString().Replace( ".","" ).Replace( "-", "").Replace( "/", "")   ) ;

					//적요
					cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 2   ) ;
					try
					{
						str1 = cell.innerText ;	
					}
					catch (Exception )
					{
						str1 = " " ;
					}

					//출금자
					cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 3   ) ;
					// str1 becomes column 2, a space, column 3 and a trailing space, so "A" and
					// "B" give "A B ".
					str1  = str1 + " " + cell.innerText + " " ;

					//출금액
					cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 5   ) ;
					// Amounts drop ',', spaces and '원' before Convert.ToInt32, so "1,500원" becomes
					// 1500. An empty or non-numeric cell throws during the conversion and is taken
					// as 0. A positive column 5 amount marks the row as notetype "1".
					str2 = cell.innerText.Replace(",","");
					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");			

					try
					{
						nInOut = Convert.ToInt32( str2  ) ;	
					}
					catch (Exception ee)
					{
						string strError = ee.Message;
						nInOut = 0 ;
					}
					
					if (nInOut > 0)
					{	
						this.dw_list.SetItemDouble( nRow, "noteMoney", Convert.ToInt32(str2) );
						this.dw_list.SetItemString( nRow, "notetype", "1");

						this.dw_list.SetItemDouble( nRow, "o_bankmoney", Convert.ToInt32(str2) );
					}

					//입금자
					cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 4   ) ;
					str2 = cell.innerText.Replace(",","");

					//bank account complete statement in 적요 (any desc) if txn. is 'ins', using input 입금자 from bank web
					if (nInOut > 0)
					{
						// When column 5 held a positive amount, the memo is replaced by column 4's
						// text with its commas removed. This happens before that text is parsed as
						// a number below.
						str1 = str2;
					}

					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");			

					try
					{
						nInOut = Convert.ToInt32( str2  ) ;	
					}
					catch (Exception ee)
					{
						string strError = ee.Message;
						nInOut = 0 ;
					}
					// Any nonzero column 4 amount, including a negative one, sets notetype "2" and
					// overwrites what column 5 set. For example, "1,000" in column 5 and "2,000"
					// in column 4 leave 2000 with type "2", and the memo becomes "2000".
					if (nInOut != 0 )
					{	
						this.dw_list.SetItemDouble( nRow, "noteMoney", Convert.ToInt32(str2) );
						this.dw_list.SetItemString( nRow, "notetype", "2");

						this.dw_list.SetItemDouble( nRow, "o_bankmoney", Convert.ToInt32(str2) );
					}

					//계좌잔액
					cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 6   ) ;
					str2 = cell.innerText.Replace(",","");
					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");			
					// A blank balance is stored as 0. A non-numeric one throws, and the row catch
					// then ends the import.
					if (str2.Trim() == "" )
					{
						str2 = "0" ;					
					}
					this.dw_list.SetItemDouble( nRow, "bankremain",   Convert.ToInt32(str2) );

					this.dw_list.SetItemString( nRow, "bankmemo", str1);
					this.dw_list.SetItemString( nRow, "o_bankmemo", str1);
				}
				catch (Exception )
				{
					this.ib_retrieve = false ;
					this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료 ");
					this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
					this.ib_ready = true;

					return 0;
				}

			
			} // for

			// A full run resets ib_retrieve, reports completion, sets ib_ready and returns the
			// number of rows added.
			this.ib_retrieve = false ;
					
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			this.ib_ready = true;
		
			if ( nGetCnt == 0) 
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
			}

			return nGetCnt ;
		}		
		
		private void startKDB()
		{
			// A blank status line separates this account's messages from those of the account
			// before.
			this.listBoxStatus.Items.Add( " ");
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장의 은행 페이지 접속중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;

			int nInq ;
			int nDate ;
			nInq = 0 ;
			nDate = 3 ;

			// nInq 0 and nDate 3 fill GatherKDB's ninq and ndat. Any negative result shows a
			// warning box after the status lines.
			if ( 0 > GatherKDB(this.is_bankAccount, this.is_bankPassword, this.is_sn, nInq, nDate ) )
			{
				MessageBox.Show("산업은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인",MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
			}
		}

		public int GatherKDB(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			ib_ready = true;
			return -1 ;
		}


		public int GatherJeju(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{


			// GatherJeju works in the form's embedded axWebBrowser1, not in a separate browser
			// window. The page's form sits in a frame named contentframe, so every wait and lookup
			// goes through that frame. It returns -1 when the page or the account number fails, -2
			// when the search result does not arrive, 0 when there are no data rows, and otherwise
			// the number of rows added.
			this.ib_ieLoaded 	= true;

			object oo = null ;
			// Loading about:blank and waiting 300 gives the control an empty document before the
			// bank page is requested.
			this.axWebBrowser1.Navigate( "about:blank",  ref oo, ref oo, ref oo, ref oo) ;
			this.Htmlhandle.WaitTillLoaded(   (mshtml.IHTMLDocument2) this.axWebBrowser1.Document, 300 );

			//거래내역 (스피드조회의 주소: 설정 jejuBankAddress, 없으면 은행의 주소)
			string ls_address = System.Configuration.ConfigurationManager.AppSettings["jejuBankAddress"] ?? "210.105.69.54";
			// The host comes from the jejuBankAddress app setting. When that key is absent, the
			// built-in host after ?? is used.
			this.axWebBrowser1.Navigate( "http://" + ls_address + "/speed/index.jsp?url=/speed/deposit/CJBH112Q.jsp", 
				ref oo, ref oo, ref oo, ref oo );

			bool bRtn = false ;
			this.Htmlhandle.WaitFor(   300 );
			
			// The wait passes only when contentframe holds an address that contains the host plus
			// /speed/deposit/CJBH112Q.jsp, within 2000.
			bRtn = this.Htmlhandle.WaitTillLoaded(   (mshtml.IHTMLDocument2) this.axWebBrowser1.Document, "contentframe" , ls_address + "/speed/deposit/CJBH112Q.jsp", 2000 );

			if (bRtn == false )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				return -1 ;
			}

			// doc is the frame's own document, so the input boxes and scripts below act inside
			// contentframe.
			IHTMLDocument2  doc = this.Htmlhandle.GetFrame(   "contentframe", (IHTMLDocument2) this.axWebBrowser1.Document  );


			// strreg is whatever the caller passes. startJeju passes is_sn.Substring(6, 7), the
			// seven characters starting at index 6.
			this.Htmlhandle.SetInputbox(  doc, "REGNO", strreg ) ;		//주민번호


			string s1 = null ;
			string s2 = null ;
			string s3 = null ;
			try
			{
				// The account number is split 2-2-6 across the three fields, so "1234567890" gives
				// "12", "34" and "567890". It needs at least 10 characters; shorter or null input
				// lands in the catch, which shows the message and returns -1. Characters after the
				// tenth are not sent.
				s1 = strbankno.Substring(0, 2);
				s2 = strbankno.Substring(2, 2);
				s3 = strbankno.Substring(4, 6);
			}
			catch (Exception eee)
			{
				System.Windows.Forms.MessageBox.Show("계좌번호12자리를 정확히 입력하세요.");	//계좌번호를 12자리를 입력하세요
				return -1 ;
			}

			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 계좌정보 설정");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;

			this.Htmlhandle.SetInputbox(  doc, "ACCTNO1",  s1 ); 
			this.Htmlhandle.SetInputbox(  doc, "ACCTNO2",  s2 );
			this.Htmlhandle.SetInputbox(  doc, "ACCTNO3",  s3 );
			this.Htmlhandle.SetInputbox(  doc, "ACCTPWD",  strpwd  ) ;


			// ndat 1 to 3 runs calc with that digit; 0 or any other value leaves the page's period
			// unchanged. startJeju passes 3, so calc('3') runs.
			if ( ndat != 0)
			{
				if ( ndat == 1 )
					doc.parentWindow.execScript("javascript: calc('1');", "javascript");
				else if ( ndat == 2 )
					doc.parentWindow.execScript("javascript: calc('2');", "javascript");
				else if ( ndat == 3 )
					doc.parentWindow.execScript("javascript: calc('3');", "javascript");
			}
			
			//검색
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 거래내역 가져오기 시작");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			// Submits frmTrans through the page's own check_submit function. The wait that follows
			// allows up to 10000 for contentframe to show an address containing NTACS, and a
			// timeout returns -2.
			doc.parentWindow.execScript("javascript: check_submit(document.frmTrans);", "javascript");


			bRtn = this.Htmlhandle.WaitTillLoaded(  (mshtml.IHTMLDocument2) this.axWebBrowser1.Document,  "contentframe" , "NTACS",  10000 );
			if (bRtn == false )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				
				return -2 ;
			}
			
			
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 거래내역 가져오는 중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;

			string sid = "거래일시</td>" ;
			// The frame is looked up again because the submit replaced the document held in doc.
			// The table is the one whose header cell is "거래일시</td>", searched within 100.
			IHTMLTable table = this.Htmlhandle.GetTable( sid,  100,
				this.Htmlhandle.GetFrame(   "contentframe", (IHTMLDocument2) this.axWebBrowser1.Document ) );

			if ( table == null  ) 
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
				return 0;
			}
			// Only an empty table returns here. A table with one row passes, the loop from 2 runs
			// zero times, and the nGetCnt == 0 check below adds the no-new-data line.
			if (table.rows.length < 1 )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
				return 0;
			}
			
			string str1 = "" ;
			string str2 = "" ;
			int nInOut = 0 ;

			int nRow	= 0 ;
			int nGetCnt = 0 ;

			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 거래내역 분석중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			this.ib_retrieve = true;

			// Rows 2 to rows.length are each inserted at the top of dw_list, as in GatherCity.
			// There is no per-row catch here, so a non-numeric balance in column 5 throws out of
			// GatherJeju.
			for ( int i = 2 ; i <= table.rows.length ; ++i )
			{
				nRow = this.dw_list.InsertRow(1);
				this.dw_list.SetItemDouble( nRow, "bankID",     this.ii_bankID ) ;
				this.dw_list.SetItemString( nRow, "bankName",   this.is_bankName ) ;
				nGetCnt ++ ;

				// The date drops '.', '-' and '/', the same as in GatherCity.
				mshtml.HTMLTableCellClass cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 1   ) ;
				this.dw_list.SetItemString( nRow, "noteDate",  cell.innerText.ToString().Replace( ".","" ).Replace( "-", "").Replace( "/", "")   ) ;
				this.dw_list.SetItemString( nRow, "o_bankdate",  cell.innerText.ToString().Replace( ".","" ).Replace( "-", "").Replace( "/", "")   ) ;

									
				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 2   ) ;
				try
				{
					str1 = cell.innerText ;	//거래점
				}
				catch (Exception ) 
				{
					str1 = " " ;
				}

				// Column 3 sets notetype "2" for any nonzero amount. Column 4 then sets notetype
				// "1" for a positive amount and overrides it, so "3,000" in both columns ends as
				// 3000 with type "1". An unparsable cell counts as 0.
				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 3   ) ;
				try
				{
					str2 = cell.innerText.Replace(",","");
					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");
					nInOut = Convert.ToInt32(str2);
				}
				catch (Exception )
				{
					nInOut = 0 ;
				}
				if (nInOut != 0 )
				{	
					this.dw_list.SetItemDouble( nRow, "noteMoney", Convert.ToInt32(str2) );
					this.dw_list.SetItemString( nRow, "notetype", "2");

					this.dw_list.SetItemDouble( nRow, "o_bankmoney", Convert.ToInt32(str2) );
				}

				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 4    ) ;
				try
				{
					str2 = cell.innerText.Replace(",","");
					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");
					nInOut = Convert.ToInt32(str2);
				}
				catch (Exception )
				{
					nInOut = 0 ;
				}

				if (nInOut > 0)
				{	
					this.dw_list.SetItemDouble( nRow, "noteMoney", Convert.ToInt32(str2) );
					this.dw_list.SetItemString( nRow, "notetype", "1");

					this.dw_list.SetItemDouble( nRow, "o_bankmoney", Convert.ToInt32(str2) );
				}

				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 5   ) ;
				str2 = cell.innerText.Replace(",","");
				str2 = str2.Replace(" ", "");
				str2 = str2.Replace("원", "");			
				if (str2.Trim() == "" )
				{
					str2 = "0" ;					
				}
				this.dw_list.SetItemDouble( nRow, "bankremain",  Convert.ToInt32(str2)   );

				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 6   ) ;
				this.dw_list.SetItemString( nRow, "bankmemo", str1 ) ;
				this.dw_list.SetItemString( nRow, "o_bankmemo", str1 ) ;

			} // for


			this.ib_retrieve = false ;
					
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			this.ib_ready = true;
		
			if ( nGetCnt == 0) 
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
			}

			return nGetCnt ;
		}		

		public int GatherKEB(string strbankno, string strpwd, string strwebid, string strwebpwd, string strreg, 
					int ninq, int ndat)
		{

		
			// GatherKEB logs in with the web ID and password in a new Htmlhandle browser window,
			// then checks for the account on the inquiry page before asking for its statement. Its
			// parameter order differs from GatherCity: the web ID and password come before strreg.
			// It returns -1 when the login page does not load, -2 when the account is not found on
			// the inquiry page, 0 when there are no data rows, and otherwise the number of rows
			// added.
			this.ib_ieLoaded 	= true;
			string url = "http://ebank.keb.co.kr/IBS/common/login_hp_em.jsp?"
				+ "mG=AA&mL=b2c&&returnURL=%2Fadmin%2Fcms%2Ftemp%2Fbanking%2Fm_b2c.jsp&"
				+ "isHP=null&nowSectionCode=b2c" ;
			
			Htmlhandle.CreateIE(  url ) ;
			
			object oo = null ;
			// A fixed pause of 3000 comes before the load wait of up to 10000.
			Htmlhandle.WaitFor(   3000 );
			bool bRtn = false ;
			bRtn = Htmlhandle.WaitTillLoaded(   10000 );
			if (bRtn == false )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				return -1 ;

			}
            
			mshtml.IHTMLDocument2 doc ;
			
			doc = Htmlhandle.IEDoc ;

			this.Htmlhandle.SetInputbox(  doc, "WKUSERID", strwebid ) ;	//웹ID
			this.Htmlhandle.SetInputbox(  doc, "YCONPWD", strwebpwd ) ;	//웹pwd

			mshtml.HTMLImgClass img ;
			
			// A missing login image makes the click throw out of the method. The waits after the
			// click and after the navigation are not checked, so the account check below is the
			// first test after login.
			img = this.Htmlhandle.GetImg(  doc, "btn_login_01.gif"  );	
			
			img.click();

			Htmlhandle.WaitFor(   500 );
			Htmlhandle.WaitTillLoaded(   1000 );

			//url 변경
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 계좌정보 설정");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			
			((SHDocVw.IWebBrowser2) Htmlhandle.IE).Navigate( "http://ebank.keb.co.kr/IBS/b2c/cibs/ciinquiry/ciin000r.jsp",
				ref oo, ref oo, ref oo, ref oo );


			Htmlhandle.WaitFor(   500 );
			Htmlhandle.WaitTillLoaded(   Htmlhandle.IEDoc, 1000 );

			Htmlhandle.WaitFor(   500 );
			Htmlhandle.WaitTillLoaded(   Htmlhandle.IEDoc, 1000 );
			
			doc = Htmlhandle.IEDoc ;
			// The account must appear in the page text once dashes are removed. "123-45-678" on
			// the page reads as "12345678", so strbankno must be given without dashes to match. No
			// match returns -2.
			string str = doc.body.innerText  ;
			str = str.Replace( "-", "" );
			if ( str.IndexOf( strbankno ) == -1 )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 중단 (계좌 또는 암호 문제)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
				return -2 ;
			}
			
			//retrieve statement code
			string sCode = "frm_check(9,\'" + strbankno + "\');" ;
			// Calls the page's own frm_check script with 9 and the account number in quotes.
			doc.parentWindow.execScript( sCode , "javascript" );

			Htmlhandle.WaitFor(   100 );

			Htmlhandle.WaitTillLoaded( Htmlhandle.IEDoc, 1000 );
			
			doc = Htmlhandle.IEDoc ;

			string sid = "거래일자</span></td>" ;

			IHTMLTable table = this.Htmlhandle.GetTable( sid,  500, Htmlhandle.IEDoc );
			
			// This status line is added before the checks below, so it appears even when no table
			// was found.
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 거래내역 가져오는 중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;

			if ( table == null  ) 
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
				return 0;
			}
			if (table.rows.length < 1 )
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
				return 0;
			}
			
			string str1 = "" ;
			string str2 = "" ;
			int nInOut = 0 ;

			int nRow	= 0 ;
			int nGetCnt = 0 ;

			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 거래내역 분석중");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			this.ib_retrieve = true;
			// Rows 2 to rows.length are inserted at the top of dw_list, as in the other methods.
			// Dates here drop only '.' and '-', so a '/' separator is kept.
			for ( int i = 2 ; i <= table.rows.length ; ++i )
			{
				nRow = this.dw_list.InsertRow(1);
				this.dw_list.SetItemDouble( nRow, "bankID",     this.ii_bankID ) ;
				this.dw_list.SetItemString( nRow, "bankName",   this.is_bankName ) ;
				nGetCnt ++ ;

				mshtml.HTMLTableCellClass cell ;

				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 1   ) ;
				this.dw_list.SetItemString( nRow, "noteDate",  cell.innerText.ToString().Replace( ".","" ).Replace( "-", "")    ) ;
				this.dw_list.SetItemString( nRow, "o_bankdate",  cell.innerText.ToString().Replace( ".","" ).Replace( "-", "")    ) ;

				
				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 2   ) ;
				// The memo comes from column 3. A nonzero column 4 amount sets notetype "2", and a
				// positive column 5 amount then sets "1" and overrides it.
				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 3   ) ;
				
				try
				{
					str1 = cell.innerText ;	//적요
				}
				catch (Exception )
				{
					str1 = " " ;
				}

				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 4   ) ;
				try
				{
					str2 = cell.innerText.Replace(",","");
					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");
					nInOut = Convert.ToInt32(str2);
				}
				catch (Exception )
				{
					nInOut = 0 ;
				}
				if (nInOut != 0 )
				{	
					this.dw_list.SetItemDouble( nRow, "noteMoney", Convert.ToInt32(str2) );
					this.dw_list.SetItemString( nRow, "notetype", "2");

					this.dw_list.SetItemDouble( nRow, "o_bankmoney", Convert.ToInt32(str2) );
				}

				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 5   ) ;
				try
				{
					str2 = cell.innerText.Replace(",","");
					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");
					nInOut = Convert.ToInt32(str2);
				}
				catch (Exception )
				{
					nInOut = 0 ;
				}
				if (nInOut > 0 )
				{	
					this.dw_list.SetItemDouble( nRow, "noteMoney", Convert.ToInt32(str2) );
					this.dw_list.SetItemString( nRow, "notetype", "1");

					this.dw_list.SetItemDouble( nRow, "o_bankmoney", Convert.ToInt32(str2) );
				}

				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 6   ) ;
				// The balance text is read under a catch that falls back to "0", and blank text
				// also becomes 0. The conversion itself is outside the catch, so non-numeric text
				// throws out of the method.
				try
				{
					str2 = cell.innerText.Replace(",","");
					str2 = str2.Replace(" ", "");
					str2 = str2.Replace("원", "");
				}
				catch (Exception ) 
				{
					str2 = "0" ;
				}
				if (str2.Trim() == "" )
				{
					str2 = "0" ;					
				}
				this.dw_list.SetItemDouble( nRow, "bankremain",   Convert.ToInt32(str2) );

				
				cell =  Htmlhandle.GetTableCellElement(  (mshtml.HTMLTableClass) table, i, 7   ) ;
				this.dw_list.SetItemString( nRow, "bankmemo", str1 ) ;
				this.dw_list.SetItemString( nRow, "o_bankmemo", str1 ) ;
				
							

			} // for


			this.ib_retrieve = false ;
					
			this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장 가져오기 완료");
			this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
			this.ib_ready = true;
		
			if ( nGetCnt == 0) 
			{
				this.ib_retrieve = false ;
				this.listBoxStatus.Items.Add( "[" + this.is_bankName + "] 통장에 새로 생성된 자료 없음");
				this.listBoxStatus.SelectedIndex = this.listBoxStatus.Items.Count -1;
				this.ib_ready = true;
			
			}

			return nGetCnt ;
		}		

		/// <summary>
		/// Runs on every activation, not only the first, so these five loads repeat each time the
		/// form regains focus. AcceptText then commits any edit still pending in dw_list.
		/// </summary>
		private void FormBankRefresh_Activated(object sender, System.EventArgs e)
		{
			loadClientList() ;
			loadCodeList();
			loadNoteDetailList() ;
			loadReciptList();
			loadProjectList();
			this.dw_list.AcceptText();
		}

		private void dw_list_Click(object sender, System.EventArgs e)
		{
			// Hides the calendar and the three lookup lists. The Enter and MouseUp handlers of the
			// other controls, and dw_list_ItemFocusChanged, call this to close them.
			this.monthCalendar1.Visible = false;
			this.dw_client_mini.Visible = false;
			this.dw_notememo_mini.Visible = false ;
			this.dw_code_mini.Visible = false ;
		}

		private void labelApply_Click(object sender, System.EventArgs e)
		{
			int nCount = 0 ;
			if (this.dw_list.RowCount == 0)
			{
				MessageBox.Show("일괄 지정할 자료가 없습니다."+"\r\n"+"\r\n"+"[가져오기] 를 클릭하여 은행 내역을 우선 불러와주십시오."
					, "한빛 간편장부"
					, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return ;
			}

			// AcceptText commits the edit in progress, so a [등록] box that was just ticked already
			// reads as "Y" in the loop.
			this.dw_list.AcceptText();

			// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount.
			for (int i = 1 ; i < this.dw_list.RowCount + 1 ; ++i)
			{
				if (this.dw_list.GetItemString(i,"savechk") == "Y")
				{
					nCount ++ ;
					// comboBoxType picks what is applied. Type 0 copies comboBoxCode's position
					// into comboBoxCodeID and stores that item as codeid, so the two lists must
					// hold matching entries in the same order. Types 1 and 2 store the trimmed
					// textBoxValue as notecompany or notedetail. Type 3 stores comboBoxReceipt's
					// index as the number noterecipt, for example 3 for its fourth entry.
					if (this.comboBoxType.SelectedIndex == 0)
					{
						this.comboBoxCodeID.SelectedIndex = this.comboBoxCode.SelectedIndex;
						this.dw_list.SetItemString(i,"codeid",this.comboBoxCodeID.SelectedItem.ToString()) ;
					}
					else if (this.comboBoxType.SelectedIndex == 1)
					{
						this.dw_list.SetItemString(i,"notecompany",this.textBoxValue.Text.Trim()) ;
					}
					else if (this.comboBoxType.SelectedIndex == 2)
					{
						this.dw_list.SetItemString(i,"notedetail",this.textBoxValue.Text.Trim()) ;
					}
					else if (this.comboBoxType.SelectedIndex == 3)
					{
						this.dw_list.SetItemDouble(i,"noterecipt",this.comboBoxReceipt.SelectedIndex);
					}
				}
			}
			if (nCount > 0)
			{
				MessageBox.Show(nCount.ToString() +" 개의 자료가 일괄 처리되었습니다.",
                    "한빛 간편장부"
					, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show("일괄 적용을 할 자료들의 [등록] 란을 우선 체크해주십시오.","한빛 간편장부"
					, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Shows the one input control that labelApply_Click reads for each type. Type 0 shows
			// comboBoxCode, preset to its first entry; type 3 shows comboBoxReceipt, preset to
			// index 3; any other type shows textBoxValue, cleared.
			if (this.comboBoxType.SelectedIndex == 0)
			{
				this.textBoxValue.Visible = false;
				this.comboBoxReceipt.Visible = false;
				this.textBoxValue.Text = "" ;
				this.comboBoxCode.Visible = true ;
				this.comboBoxCode.SelectedIndex = 0 ;

			}	
			else if (this.comboBoxType.SelectedIndex == 3)
			{
				this.textBoxValue.Visible = false;
				this.comboBoxCode.Visible = false;
				this.comboBoxReceipt.Visible = true;
				this.comboBoxReceipt.SelectedIndex = 3 ;
			}
			else
			{
				this.textBoxValue.Text = "" ;
				this.comboBoxReceipt.Visible = false;
				this.textBoxValue.Visible = true;
				this.comboBoxCode.Visible = false ;
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// The focused column picks the list: notecompany opens dw_client_mini, notedetail
			// opens dw_notememo_mini and codeid opens dw_code_mini, each followed by its search
			// method. For codeid, placeCodeList also runs before the list is shown. Other columns
			// do nothing. dw_list_MouseUp and dw_list_EditChanged call this method too.
			if (dw_list.GetColumnName() == "notecompany")
			{
				this.dw_client_mini.Visible = true ;
				this.searchCompany();
			}
			else if (dw_list.GetColumnName() == "notedetail")
			{
				this.dw_notememo_mini.Visible = true ;
				this.searchNotememo();
			}
			else if (dw_list.GetColumnName() == "codeid")
			{
				this.placeCodeList();
				this.dw_code_mini.Visible = true ;
				this.searchCode();
			}
		}
	}
}
