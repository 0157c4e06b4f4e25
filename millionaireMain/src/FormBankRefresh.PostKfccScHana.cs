/*
 * Pulls recent transactions for one account from a bank's online service and adds each one as a
 * new row at the top of dw_list, stamped with ii_bankID and is_bankName. GatherEPost drives the
 * embedded axWebBrowser1 control through a login page and reads the result table from its DOM.
 * GatherSM, GatherFirst and GatherHana instead ask an HTTPCApp.HTTPCAppClass object for the trade
 * list over a range from about one month back to today, save the reply to a file under the startup
 * folder, and read it as HTML or XML. Progress lines go to listBoxStatus, with the selection moved
 * to the last item so the newest line stays in view. ib_retrieve is true only while rows are being
 * added, and every Gather method sets ib_ready on each of its return paths; GatherFirstNext sets
 * neither flag.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using Sybase.DataWindow;
using mshtml;

namespace millionaireMain
{
	public partial class FormBankRefresh : System.Windows.Forms.Form
	{
        /// <summary>
        /// Logs into the bank page in axWebBrowser1 with the account number, password and strreg,
        /// then scrapes the transaction table. Returns -1 if the login page does not load, -2 if
        /// the result page does not load after the form is submitted, and 0 if the result table is
        /// missing or has fewer than 2 rows. Otherwise it returns the count of inserted rows. ndat
        /// picks the period script.
        /// </summary>
        public int GatherEPost(string strbankno, string strpwd, string strreg, int ninq, int ndat)
        {
            ib_ieLoaded = true;

            // Navigate takes its optional COM arguments by reference, so one null object is passed
            // for the flags, target frame, post data and headers.
            System.Object oEmpty = null;
            this.axWebBrowser1.Navigate("https://epostbank.co.kr/ib/ss/ibss0110oj.jsp", ref oEmpty, ref oEmpty, ref oEmpty, ref oEmpty);

            bool b;
            // WaitTillLoaded is given the page name and 1000. A false result means the login page
            // did not come up, and the method returns -1 before it fills any field.
            b = Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document, null, "ibss0110oj.jsp", 1000);
            if (!b)
            {
                ib_retrieve = false;

                listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 중단 (은행 접속 문제)");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                // ib_ready is raised on this return and on every later return path of the method.
                this.ib_ready = true;
                return -1;
            }

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // The document is fetched again after the wait, so the fields are filled on the page
            // that finished loading.
            mshtml.IHTMLDocument2 doc = (mshtml.IHTMLDocument2)this.axWebBrowser1.Document;
            // Fills the three login inputs by element name. Nothing is sent until the image button
            // is clicked below.
            Htmlhandle.SetInputbox(doc, "sAcctNo", strbankno);
            Htmlhandle.SetInputbox(doc, "sPswd", strpwd);
            Htmlhandle.SetInputbox(doc, "sJuminNo2", strreg);

            // ndat chooses the period by running the page's own jsSetDate script: 0 and 1 pass the
            // same digit, 2 passes '3' and 3 passes '4'. Any other ndat runs no script, and the
            // page keeps its default period.
            if (ndat == 0)
            {
                doc.parentWindow.execScript("javascript:jsSetDate('0')", "javascript");
            }
            else if (ndat == 1)
            {
                doc.parentWindow.execScript("javascript:jsSetDate('1')", "javascript");
            }
            else if (ndat == 2)
            {
                doc.parentWindow.execScript("javascript:jsSetDate('3')", "javascript");
            }
            else if (ndat == 3)
            {
                doc.parentWindow.execScript("javascript:jsSetDate('4')", "javascript");
            }

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            HTMLImgClass image;
            // The form is submitted by clicking the image found by its file name. If GetImg
            // returns null, click() throws.
            image = Htmlhandle.GetImg(doc, "btn_gs_ty305.gif");
            image.click();

            // The second wait looks for a different marker in the loaded document. Failing it
            // returns -2.
            b = Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)axWebBrowser1.Document, null, "IGateWeb", 1000);
            if (!b)
            {
                ib_retrieve = false;
                listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 중단 (계좌 정보 문제)");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
                this.ib_ready = true;
                return -2;
            }

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오는 중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            IHTMLTable table = null;
            // Finds the result table by a text fragment of its header cell. With fewer than 2 rows
            // there are no data rows, and the method returns 0 without touching dw_list.
            table = Htmlhandle.GetTable("거래일자</", 200, (mshtml.IHTMLDocument2)this.axWebBrowser1.Document);
            if (table == null || table.rows.length < 2)
            {
                this.ib_retrieve = false;

                listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                this.ib_ready = true;
                return 0;
            }

            string ls_temp = "";
            string ls_data = "";
            int ll_count = 0;
            int ll_row = 0;
            int ll_new = 0;

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // ib_retrieve stays true while rows are being inserted and is cleared right after the
            // loop.
            ib_retrieve = true;
            // Reads rows 2 through rows.length as GetTableCellElement numbers them, skipping the
            // header row. Each pass inserts exactly one dw_list row before any cell is read.
            for (int i = 2; i <= table.rows.length; i++)
            {
                // InsertRow(1) places the new row before the current first row. After the loop,
                // the last table row read sits at the top of dw_list.
                ll_row = dw_list.InsertRow(1);
                dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                dw_list.SetItemString(ll_row, "bankName", is_bankName);
                ll_new++;

                HTMLTableCellClass cell;
                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 1);
                // Keeps the first 10 characters of the date cell and removes dots, slashes and
                // dashes, so a cell starting with YYYY.MM.DD becomes YYYYMMDD. The same value goes
                // to noteDate and o_bankdate. A cell shorter than 10 characters throws here,
                // outside any try.
                dw_list.SetItemString(ll_row, "noteDate", cell.innerText.ToString().Substring(0, 10).Replace(".","").Replace("/","").Replace("-",""));
                dw_list.SetItemString(ll_row, "o_bankdate", cell.innerText.ToString().Substring(0, 10).Replace(".", "").Replace("/", "").Replace("-", ""));

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 2);
                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 3);
                // For the column 3 amount, commas, spaces and the literal 원 are stripped before
                // parsing, so "1,500원" becomes "1500" and then 1500. A blank or non-numeric cell
                // throws inside the try and counts as 0.
                try
                {
                    ls_data = cell.innerText.Replace(",", "");
                    ls_data = ls_data.Replace(" ", "");
                    ls_data = ls_data.Replace("원", "");
                    ll_count = Convert.ToInt32(ls_data);
                }
                catch (Exception e0)
                {
                    e0.ToString();
                    ll_count = 0;
                }
                // Only a positive column 3 amount fills noteMoney and o_bankmoney with notetype
                // "1". A zero or negative amount leaves them unset.
                if (ll_count > 0)
                {
                    // The conversion runs again on the same cleaned text that already parsed in
                    // the try, so it gives the same number.
                    dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(ls_data));
                    dw_list.SetItemString(ll_row, "notetype", "1");
                    dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(ls_data));
                }

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 4);
                try
                {
                    ls_data = cell.innerText.Replace(",", "");
                    ls_data = ls_data.Replace(" ", "");
                    ls_data = ls_data.Replace("원", "");
                    ll_count = Convert.ToInt32(ls_data);
                }
                catch (Exception e1)
                {
                    e1.ToString();
                    ll_count = 0;
                }
                // Column 4 is checked after column 3 and uses != 0. When both cells hold amounts,
                // column 4's value and notetype "2" overwrite the column 3 values.
                if (ll_count != 0)
                {
                    dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(ls_data));
                    dw_list.SetItemString(ll_row, "notetype", "2");
                    dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(ls_data));
                }

                // The column 5 balance is cleaned the same way but parsed only after the try, so
                // the catch covers only a failure to read the cell's text. A blank result becomes
                // "0".
                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 5);
                try
                {
                    ls_data = cell.innerText.Replace(",", "");
                    ls_data = ls_data.Replace(" ", "");
                    ls_data = ls_data.Replace("원", "");
                }
                catch (Exception e3)
                {
                    e3.ToString();
                    ls_data = "0";
                }
                if (ls_data.Trim() == "")
                {
                    ls_data = "0";
                }

                // A balance that is not integer text throws here, outside any try, and the
                // exception leaves the method.
                dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(ls_data));

                // Column 6 text becomes both bankmemo and o_bankmemo. If reading it throws, a
                // single space is stored instead.
                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 6);
                try
                {
                    ls_temp = cell.innerText;
                }
                catch (Exception e4)
                {
                    e4.ToString();
                    ls_temp = " ";
                }

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 7);
                dw_list.SetItemString(ll_row, "bankmemo", ls_temp);
                dw_list.SetItemString(ll_row, "o_bankmemo", ls_temp);
            }

            this.ib_retrieve = false;

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            this.ib_ready = true;
            if (ll_new == 0)
            {
                this.ib_retrieve = false;

                listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                this.ib_ready = true;
            }

            // The count includes rows whose amount cells were blank, because each row is inserted
            // before its cells are read.
            return ll_new;
        }


        /// <summary>
        /// Fetches the trade list as markup through wp103, writes it to data.htm under the startup
        /// folder, opens that file in a hidden browser through Htmlhandle and scrapes its table
        /// into dw_list. Returns 0 when no table is found and otherwise the count of inserted rows.
        /// The browser and wp103 are closed on both return paths.
        /// </summary>
        public int GatherSM(string strbankno, string strpwd, string strreg, int ninq, int ndat)
        {
            // Application.StartupPath is the folder of the running executable, and data.htm is
            // created there.
            string ls_filePath = System.Windows.Forms.Application.StartupPath;

            ib_ieLoaded = true;

            string ls_year2;
            string ls_month2;
            string ls_day2;
            ls_year2 = System.DateTime.Now.Year.ToString();
            ls_month2 = System.DateTime.Now.Month.ToString();
            ls_day2 = System.DateTime.Now.Day.ToString();

            // Month and day are zero-padded to two digits, so month 7 becomes "07". The year is
            // used as is.
            if (ls_day2.Length == 1)
            {
                ls_day2 = "0" + ls_day2;
            }

            if (ls_month2.Length == 1)
            {
                ls_month2 = "0" + ls_month2;
            }

            int inyear = System.DateTime.Now.Year;
            int inmonth = System.DateTime.Now.Month;
            int inday = System.DateTime.Now.Day;

            // Start of the query range. On the last day of a month, the range starts on day 1 of
            // the same month. On any other day it starts on the same day one month back, wrapping
            // to month 12 of the previous year in January, or on that month's last day when it is
            // shorter. For example, the 15th of month 3 starts at the 15th of month 2.
            if (System.DateTime.Now.Day == System.DateTime.DaysInMonth(inyear, inmonth))
            {
                inday = 1;
            }
            else
            {
                inmonth--;
                if (inmonth == 0)
                {
                    inmonth = 12;
                    inyear--;
                }
                if (inday > System.DateTime.DaysInMonth(inyear, inmonth))
                    inday = System.DateTime.DaysInMonth(inyear, inmonth);
            }

            // The range start is padded the same way, so day 1 becomes "01".
            string ls_year1, ls_month1, ls_day1;
            ls_year1 = inyear.ToString();
            ls_month1 = inmonth.ToString();
            ls_day1 = inday.ToString();
            if (ls_month1.Length == 1)
            {
                ls_month1 = "0" + ls_month1;
            }
            if (ls_day1.Length == 1)
            {
                ls_day1 = "0" + ls_day1;
            }

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // wp103 is created for this call only and is closed before each return after the table
            // lookup. SetTitle and SetMsg pass it fixed strings before the request.
            HTTPCApp.HTTPCAppClass wp103 = new HTTPCApp.HTTPCAppClass();
            wp103.SetTitle("샘플가계부");
            wp103.SetMsg("새마을금고 거래 내역을 가져오는 중입니다");

            string ls_data2;

            // The leading code is followed by the account number, password and strreg, then the
            // start year, month and day, then the end year, month and day, and two empty strings.
            // The reply is the full markup as one string.
            ls_data2 = wp103.GetTradeList("KFCC", strbankno, strpwd, strreg, ls_year1, ls_month1, ls_day1, ls_year2, ls_month2, ls_day2, "", "");

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            StringBuilder sbHTML = new StringBuilder();
            sbHTML.Append(ls_data2);

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // FileMode.Create replaces any earlier data.htm. Encoding.Unicode writes UTF-16 with a
            // byte-order mark, from which the file's encoding can be detected when it is opened.
            FileStream FileStream = new FileStream(ls_filePath + "\\data.htm", System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter StreamWriter = new StreamWriter(FileStream, Encoding.Unicode);
            string temp = sbHTML.ToString();
            StreamWriter.Write(temp);
            StreamWriter.Close();
            FileStream.Close();

            // CreateIE opens the saved file, and its document is read through Htmlhandle.IEDoc
            // below. Before that comes a fixed WaitFor(1000), not a load check.
            Htmlhandle.CreateIE(ls_filePath + "\\data.htm");
            Htmlhandle.IE.Visible = false;
            Htmlhandle.WaitFor(1000);

            IHTMLTable table = null;
            // This table is found by a header fragment that includes the closing td tag, with 500
            // passed where GatherEPost passes 200.
            table = Htmlhandle.GetTable(">거래일자</td>", 500, Htmlhandle.IEDoc);

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오는 중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // A one-row table passes this check, unlike in GatherEPost. The loop then starts at
            // row 3, so a table with 1 or 2 rows inserts nothing and the method returns 0 through
            // ll_new.
            if (table == null || table.rows.length < 1)
            {
                this.ib_retrieve = false;

                listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료 (새로 생성된 자료 없음)");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                this.ib_ready = true;

                Htmlhandle.CloseBrowser("data.htm");
                wp103.Close();

                return 0;
            }

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            string ls_temp = "";
            string ls_data = "";
            int ll_count = 0;
            int ll_row = 0;
            int ll_new = 0;
            // ib_retrieve is raised only after the empty-table check, so the early return leaves
            // it false.
            ib_retrieve = true;
            // Reads from row 3, so the first two rows count as header. Column 3 is the memo,
            // column 4 feeds notetype "2" and column 5 feeds notetype "1", the reverse of
            // GatherEPost's columns.
            for (int i = 3; i <= table.rows.length; i++)
            {
                ll_row = dw_list.InsertRow(1);
                dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                dw_list.SetItemString(ll_row, "bankName", is_bankName);
                ll_new++;

                HTMLTableCellClass cell;
                cell = null;
                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 1);
                // Same date cleanup as GatherEPost: the first 10 characters with separators
                // removed.
                dw_list.SetItemString(ll_row, "noteDate", cell.innerText.ToString().Substring(0, 10).Replace(".", "").Replace("/", "").Replace("-", ""));
                dw_list.SetItemString(ll_row, "o_bankdate", cell.innerText.ToString().Substring(0, 10).Replace(".", "").Replace("/", "").Replace("-", ""));

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 2);
                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 3);
                // The memo is read before the amounts and written after them. A failed read stores
                // a single space.
                try
                {
                    ls_temp = cell.innerText;
                }
                catch (Exception e2)
                {
                    e2.ToString();
                    ls_temp = " ";
                }

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 4);
                try
                {
                    // Cleaning and parsing match GatherEPost. A failed parse counts as 0, and that
                    // column is skipped.
                    ls_data = cell.innerText.Replace(",", "");
                    ls_data = ls_data.Replace(" ", "");
                    ls_data = ls_data.Replace("원", "");
                    ll_count = Convert.ToInt32(ls_data);
                }
                catch (Exception e0)
                {
                    e0.ToString();
                    ll_count = 0;
                }
                // A nonzero column 4 amount sets notetype "2". A positive column 5 amount, checked
                // next, overwrites it with notetype "1", so column 5 wins when both are set.
                if (ll_count != 0)
                {
                    dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(ls_data));
                    dw_list.SetItemString(ll_row, "notetype", "2");
                    dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(ls_data));
                }

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 5);
                try
                {
                    ls_data = cell.innerText.Replace(",", "");
                    ls_data = ls_data.Replace(" ", "");
                    ls_data = ls_data.Replace("원", "");
                    ll_count = Convert.ToInt32(ls_data);
                }
                catch (Exception e1)
                {
                    e1.ToString();
                    ll_count = 0;
                }
                if (ll_count > 0)
                {
                    dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(ls_data));
                    dw_list.SetItemString(ll_row, "notetype", "1");
                    dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(ls_data));
                }

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 6);
                // Here the blank check is inside the try, so a cell that reads as blank and a cell
                // that throws both yield "0". The conversion after the try is not guarded.
                try
                {
                    ls_data = cell.innerText.Replace(",", "");
                    ls_data = ls_data.Replace(" ", "");
                    ls_data = ls_data.Replace("원", "");
                    if (ls_data.Trim() == "")
                    {
                        ls_data = "0";
                    }
                }
                catch (Exception e3)
                {
                    e3.ToString();
                    ls_data = "0";
                }

                dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(ls_data));

                cell = Htmlhandle.GetTableCellElement((HTMLTableClass)table, i, 7);
                dw_list.SetItemString(ll_row, "bankmemo", ls_temp);
                dw_list.SetItemString(ll_row, "o_bankmemo", ls_temp);
            }

            ib_retrieve = false;

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            this.ib_ready = true;

            // The hidden browser and wp103 are closed before the count is returned.
            Htmlhandle.CloseBrowser("data.htm");
            wp103.Close();

            if (ll_new == 0)
            {
                this.ib_retrieve = false;

                listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                this.ib_ready = true;
            }
            return ll_new;
        }

        /// <summary>
        /// Sets ib_ready and returns -1 without contacting anything or touching dw_list.
        /// </summary>
        public int GatherIBK(string strbankno, string strpwd, string strreg, int ninq, int ndat)
        {
            ib_ready = true;
            return -1;
        }

        /// <summary>
        /// Fetches the trade list as XML through wp103, saves it as data.xml under the startup
        /// folder, and reads one record element per transaction into dw_list. Every record sets
        /// noteMoney, notetype and bankremain, and the direction comes from a code, not from which
        /// column holds the amount. data.xml is deleted just before the inserted count is returned.
        /// </summary>
        public int GatherFirst(string strbankno, string strpwd, string strreg, int ninq, int ndat)
        {
            ib_ieLoaded = true;
            string ls_filePath = System.Windows.Forms.Application.StartupPath;

            string ls_year2;
            string ls_month2;
            string ls_day2;

            ls_year2 = System.DateTime.Now.Year.ToString();
            ls_month2 = System.DateTime.Now.Month.ToString();
            ls_day2 = System.DateTime.Now.Day.ToString();

            if (ls_day2.Length == 1)
            {
                ls_day2 = "0" + ls_day2;
            }

            if (ls_month2.Length == 1)
            {
                ls_month2 = "0" + ls_month2;
            }

            int inyear = System.DateTime.Now.Year;
            int inmonth = System.DateTime.Now.Month;
            int inday = System.DateTime.Now.Day;

            // Same range start as GatherSM. Day 31 of month 1 is the last day, so the range starts
            // on day 1 of month 1. Day 30 of month 3 moves to month 2, where DaysInMonth caps it
            // at 28 or 29.
            if (System.DateTime.Now.Day == System.DateTime.DaysInMonth(inyear, inmonth))
            {
                inday = 1;
            }
            else
            {
                inmonth--;
                if (inmonth == 0)
                {
                    inmonth = 12;
                    inyear--;
                }
                if (inday > System.DateTime.DaysInMonth(inyear, inmonth))
                    inday = System.DateTime.DaysInMonth(inyear, inmonth);
            }

            string ls_year1, ls_month1, ls_day1;
            ls_year1 = inyear.ToString();
            ls_month1 = inmonth.ToString();
            ls_day1 = inday.ToString();
            if (ls_month1.Length == 1)
            {
                ls_month1 = "0" + ls_month1;
            }
            if (ls_day1.Length == 1)
            {
                ls_day1 = "0" + ls_day1;
            }

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            HTTPCApp.HTTPCAppClass wp103 = new HTTPCApp.HTTPCAppClass();
            string ls_data2;

            // Same date arguments as GatherSM with a different leading code. No title or message
            // is set on wp103 here.
            ls_data2 = wp103.GetTradeList("FST_NEW", strbankno, strpwd, strreg, ls_year1, ls_month1, ls_day1, ls_year2, ls_month2, ls_day2, "", "");

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            StringBuilder sbHTML = new StringBuilder();
            sbHTML.Append(ls_data2);

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // The file is written with StreamWriter's default UTF-8 encoding, and FileMode.Create
            // replaces any earlier data.xml.
            FileStream FileStream = new FileStream(ls_filePath + "\\data.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter StreamWriter = new StreamWriter(FileStream);
            string temp = sbHTML.ToString();
            // Removing the encoding="EUC-KR" declaration makes XmlDocument read the file as UTF-8,
            // matching how it was written, instead of decoding the bytes with the declared
            // encoding. Doubled newlines are removed and single ones become CRLF, so "a\n\n\nb"
            // becomes "a\nb" and then "a\r\nb".
            temp = temp.Replace("encoding=\"EUC-KR\"", "").Replace("\n\n", "");
            temp = temp.Replace("\n", "\r\n");
            StreamWriter.Write(temp);
            StreamWriter.Close();
            FileStream.Close();
            
            // Create xml document
            XmlDocument xmldocStateV4 = new XmlDocument();
            // A null XmlResolver keeps the parser from fetching external DTDs or entities that the
            // file refers to.
            xmldocStateV4.XmlResolver = null;

            // Load xml
            xmldocStateV4.Load(ls_filePath + "\\data.xml");
            
            // Takes the root's child at index 24 and parses its inner markup as a separate
            // document. That markup must have a single vector root for the XPath below to match. A
            // root with fewer than 25 children gives a null node here, and reading InnerXml then
            // throws.
            XmlNodeList xmlNodestemResults = xmldocStateV4.DocumentElement.ChildNodes;
            string xmlStr = xmlNodestemResults[24].InnerXml;
            
            XmlDocument xmldocStateV5 = new XmlDocument();
            xmldocStateV5.XmlResolver = null;
            xmldocStateV5.LoadXml(xmlStr);
            // Each matching element is one transaction. An empty result leaves ll_new at 0.
            XmlNodeList xmlNodestemResults2 = xmldocStateV5.SelectNodes("/vector/data/TI1IBK01_H11101_OUT_REC_01");
            
            int ll_row = 0;
            int ll_new = 0;

            ib_retrieve = true;

            string ls_txday = "";
            string ls_money = "";
            string ls_memo = "";
            string ls_remain = "";
            string ls_gubun = "";
            string ls_nextDate = "";

            foreach (XmlNode node1 in xmlNodestemResults2)
            {
                ll_row = dw_list.InsertRow(1);
                dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                dw_list.SetItemString(ll_row, "bankName", is_bankName);
                ll_new++;

                // Each value is the first attribute of the named child element. A missing child
                // makes SelectSingleNode return null, and this line throws.
                ls_txday = node1.SelectSingleNode("TrxDate").Attributes[0].Value;
                ls_money = node1.SelectSingleNode("TrxAmt").Attributes[0].Value;
                ls_memo = node1.SelectSingleNode("Summary2").Attributes[0].Value;
                ls_remain = node1.SelectSingleNode("TrxAfterBalance ").Attributes[0].Value;
                ls_gubun = node1.SelectSingleNode("DepPayPart").Attributes[0].Value;

                dw_list.SetItemString(ll_row, "noteDate", ls_txday);
                dw_list.SetItemString(ll_row, "o_bankdate", ls_txday);
                // Amount and balance must be plain integer text in Int32 range. Otherwise
                // Convert.ToInt32 throws, and the method stops before data.xml is deleted.
                dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(ls_money));
                dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(ls_money));

                // DepPayPart "1" maps to notetype "1". Any other value, including an empty one,
                // maps to "2".
                if (ls_gubun == "1")
                {
                    dw_list.SetItemString(ll_row, "notetype", "1");

                }                
                else
                {
                    dw_list.SetItemString(ll_row, "notetype", "2");
                }

                dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(ls_remain));

                dw_list.SetItemString(ll_row, "bankmemo", ls_memo);
                dw_list.SetItemString(ll_row, "o_bankmemo", ls_memo);

                // After the loop this holds the TrxDate of the last record in document order, or
                // stays empty when there were none.
                ls_nextDate = ls_txday;

            }

            wp103.Close();
            // Called after wp103 is closed, with the last record's date. GatherFirstNext returns
            // -1 and does no other work.
            GatherFirstNext(strbankno, strpwd, strreg, ninq, ndat, ls_nextDate);

            // ib_retrieve is cleared only after GatherFirstNext returns.
            ib_retrieve = false;


            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            this.ib_ready = true;
       
            if (ll_new == 0)
            {
                this.ib_retrieve = false;

                listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                this.ib_ready = true;
            }

            // data.xml is removed only on this normal path.
            System.IO.File.Delete(ls_filePath + "\\data.xml");

            return ll_new;
        }

        /// <summary>
        /// Returns -1 and does nothing else. Unlike the Gather methods, it does not set ib_ready.
        /// </summary>
        public int GatherFirstNext(string strbankno, string strpwd, string strreg, int ninq, int ndat, string as_nextDate)
        {
            return -1;
        }

        /// <summary>
        /// Fetches the trade list through wp103, converts it to XML with wp103.ConvertToXML, and
        /// reads each child of the root after the first as one transaction, picking fields by child
        /// position. Trailing characters are trimmed from the amount and balance text before
        /// parsing. data.xml is written, loaded and deleted within the call, and the inserted count
        /// is returned.
        /// </summary>
        public int GatherHana(string strbankno, string strpwd, string strreg, int ninq, int ndat)
        {
            ib_ieLoaded = true;
            ib_ieLoaded = true;

            string ls_year2;
            string ls_month2;
            string ls_day2;

            ls_year2 = System.DateTime.Now.Year.ToString();
            ls_month2 = System.DateTime.Now.Month.ToString();
            ls_day2 = System.DateTime.Now.Day.ToString();

            if (ls_day2.Length == 1)
            {
                ls_day2 = "0" + ls_day2;
            }

            if (ls_month2.Length == 1)
            {
                ls_month2 = "0" + ls_month2;
            }

            int inyear = System.DateTime.Now.Year;
            int inmonth = System.DateTime.Now.Month;
            int inday = System.DateTime.Now.Day;

            if (System.DateTime.Now.Day == System.DateTime.DaysInMonth(inyear, inmonth))
            {
                inday = 1;
            }
            else
            {
                inmonth--;
                if (inmonth == 0)
                {
                    inmonth = 12;
                    inyear--;
                }
                if (inday > System.DateTime.DaysInMonth(inyear, inmonth))
                    inday = System.DateTime.DaysInMonth(inyear, inmonth);
            }

            string ls_year1, ls_month1, ls_day1;
            ls_year1 = inyear.ToString();
            ls_month1 = inmonth.ToString();
            ls_day1 = inday.ToString();
            if (ls_month1.Length == 1)
            {
                ls_month1 = "0" + ls_month1;
            }
            if (ls_day1.Length == 1)
            {
                ls_day1 = "0" + ls_day1;
            }

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            string ls_filePath = System.Windows.Forms.Application.StartupPath;

            HTTPCApp.HTTPCAppClass wp103 = new HTTPCApp.HTTPCAppClass();
            string ls_data2;
            ls_data2 = wp103.GetTradeList("HANAF", strbankno, strpwd, strreg, ls_year1, ls_month1, ls_day1, ls_year2, ls_month2, ls_day2, "", "");
            // The raw reply is also written to the console output.
            Console.WriteLine(ls_data2);

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            StringBuilder sbHTML = new StringBuilder();
            sbHTML.Append(ls_data2);
            ls_data2 = sbHTML.ToString();
            
            // ConvertToXML gets the same leading code as GetTradeList, together with the raw
            // reply.
            string targetXML = wp103.ConvertToXML("HANAF",ls_data2);

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // Written with StreamWriter's default UTF-8 encoding and read back by
            // XmlDocument.Load. FileMode.Create replaces any earlier data.xml.
            FileStream FileStream = new FileStream(ls_filePath + "\\data.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter StreamWriter = new StreamWriter(FileStream);
            StreamWriter.Write(targetXML);
            StreamWriter.Close();
            FileStream.Close();

            // Create xml document
            XmlDocument xmldocStateV4 = new XmlDocument();
            xmldocStateV4.XmlResolver = null;

            // Load xml
            xmldocStateV4.Load(ls_filePath + "\\data.xml");

            XmlNode stemResults = xmldocStateV4.DocumentElement;
            XmlNode resultNode = null;

            int ll_row = 0;
            int ll_new = 0;

            ib_retrieve = true;

            string AS_단락코드 = "";
            string AS_거래금액 = "";
            string AS_적요코드 = "";
            string AS_거래잔액 = "";
            string ls_gubun = "";
            
            // Child 0 of the root is skipped, and every later child becomes one dw_list row.
            // Fields are read by position in the record: child 14 fills noteDate, 13 the amount, 9
            // the memo, 12 the balance and 16 the direction text.
            for (int i = 0; i < stemResults.ChildNodes.Count; i++)
            {
                if (i != 0)
                {
                    ll_row = dw_list.InsertRow(1);
                    dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                    dw_list.SetItemString(ll_row, "bankName", is_bankName);
                    ll_new++;

                    AS_단락코드 = stemResults.ChildNodes[i].ChildNodes[14].InnerText;
                    resultNode = stemResults.ChildNodes[i].ChildNodes[13];
                    AS_거래금액 = resultNode.InnerText;
                    resultNode = stemResults.ChildNodes[i].ChildNodes[9];
                    AS_적요코드 = resultNode.InnerText;
                    resultNode = stemResults.ChildNodes[i].ChildNodes[12];
                    AS_거래잔액 = resultNode.InnerText;
                    resultNode = stemResults.ChildNodes[i].ChildNodes[16];
                    ls_gubun = resultNode.InnerText;

                    // The last character of the amount and balance text is always dropped first.
                    // An empty string throws here.
                    AS_거래금액 = AS_거래금액.Substring(0,AS_거래금액.Length - 1);
                    AS_거래잔액 = AS_거래잔액.Substring(0, AS_거래잔액.Length - 1);

                    // If an E is left at the end, it is removed too, and a 7-character result not
                    // ending in 0 gets a 0 appended. For example, "1234567EX" becomes "1234567E",
                    // then "1234567", then "12345670", while "12345EX" ends as "12345".
                    if (AS_거래금액.EndsWith("E"))
                    {
                        AS_거래금액 = AS_거래금액.Substring(0, AS_거래금액.Length - 1);
                        if (!AS_거래금액.EndsWith("0") && AS_거래금액.Length == 7)
                        {
                            AS_거래금액 = AS_거래금액 + "0";
                        }
                    }

                    // The balance gets the same treatment as the amount.
                    if (AS_거래잔액.EndsWith("E"))
                    {
                        AS_거래잔액 = AS_거래잔액.Substring(0, AS_거래잔액.Length - 1);
                        if (!AS_거래잔액.EndsWith("0") && AS_거래잔액.Length == 7)
                        {
                            AS_거래잔액 = AS_거래잔액 + "0";
                        }
                    }

                    dw_list.SetItemString(ll_row, "noteDate", AS_단락코드);
                    dw_list.SetItemString(ll_row, "o_bankdate", AS_단락코드);
                    // If the amount does not parse, its text is shown in a message box and
                    // noteMoney is left unset. The text is then treated as 0 for the conversion
                    // below.
                    try
                    {
                        dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(AS_거래금액));
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(AS_거래금액);
                        AS_거래금액 = "0";
                    }

                    // Rows whose direction text equals the literal 입금 get notetype "1". All
                    // others, including empty text, get "2".
                    if (ls_gubun == "입금")
                    {
                        dw_list.SetItemString(ll_row, "notetype", "1");
                    }
                    else
                    {
                        dw_list.SetItemString(ll_row, "notetype", "2");
                    }

                    // Uses the value left after the catch above, so an amount that failed to parse
                    // is stored here as 0.
                    dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(AS_거래금액));

                    // A second trailing E can still be present, for example when the text ended in
                    // EE before the dropped character. It is removed here, and a balance that is
                    // just E becomes "0".
                    if (AS_거래잔액.EndsWith("E"))
                    {
                        if (AS_거래잔액.Length > 1)
                        {
                            AS_거래잔액 = AS_거래잔액.Substring(0, AS_거래잔액.Length - 1);
                        }
                        else
                        {
                            AS_거래잔액 = "0"; 
                        }
                    }

                    // This conversion has no try, so a balance that is not integer text throws out
                    // of the method. That skips the file delete and the closing of wp103.
                    dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(AS_거래잔액));

                    dw_list.SetItemString(ll_row, "bankmemo", AS_적요코드);
                    dw_list.SetItemString(ll_row, "o_bankmemo", AS_적요코드);
                }
            }
            // data.xml is deleted before wp103 is closed and before the final status lines are
            // written.
            System.IO.File.Delete(ls_filePath + "\\data.xml");

            ib_retrieve = false;
            wp103.Close();
            
            ib_retrieve = false;

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            this.ib_ready = true;

            if (ll_new == 0)
            {
                this.ib_retrieve = false;

                listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                this.ib_ready = true;
            }
            // ll_new equals the root's child count minus one, or 0 when the root has no children.
            return ll_new;

        }
	}
}
