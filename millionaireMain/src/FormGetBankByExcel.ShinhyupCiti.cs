/*
 * Loads bank statements saved as HTML-style spreadsheet files into the dw_list DataWindow grid,
 * with one reader per statement layout. getFromCU and getFromCiti_Company first rewrite the chosen
 * file into UTF-16 temporary copies in the current directory, removing some attributes and
 * unwanted lines; getFromCiti_Person reads the chosen file as it is, and getFromCiti only picks
 * between the two Citi readers by scanning the file for the text 예금주. Each reader then points the
 * shared oleDbConnection2 at its source through the Jet HTML Import provider. It fills a DataSet
 * from the first table reported, closes the connection, and maps fixed column positions to grid
 * fields: a date, a deposit with notetype "2", a withdrawal with notetype "1", a balance and a
 * memo. The grid is reset first and redraw is switched off while rows are added, then switched
 * back on. A failure that ends an import shows a message and returns false; cancelling the dialog
 * or picking a ".csv" name returns false with no message.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Data;
using Sybase.DataWindow;


namespace millionaireMain
{
    public partial class FormGetBankByExcel : System.Windows.Forms.Form
    {
        // 해외우리
        private bool getFromCU()
        {
            // Cancelling the dialog ends the import before any temporary file or grid row is
            // touched.
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;
            
            String fname = this.openFileDialog1.FileName;
            String sqlstr = "";
            String tablename = "", memo = "";
            int Amt = 0;
            String buf = "";


            // Both temporary copies use relative names, so they are created in the process's
            // current directory; getFromCiti_Company also writes to tmpFile.htm.
            String as_src1 = "tmpFile.htm";
            String as_des1 = "";
            int li_chk1 = 0;
            int li_cnt = 0;

            String as_src2 = "tmpFile2.htm";

            try
            {
                // 다른 프로세스에 의해 사용되고 있다는 에러가 날 수 있으니 먼저 삭제하고 연다.
                System.IO.File.Delete(as_src1);

                // First pass: the chosen file is read as UTF-8 and written out in the system
                // default code page. File.Delete does not throw when the file is absent, but a
                // locked file throws into the catch below.
                FileStream fs = new FileStream(fname, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                FileStream fs2 = new FileStream(as_src1, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
           
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8);
                StreamWriter sw = new StreamWriter(fs2, System.Text.Encoding.Default);
                sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                sw.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    as_des1 = sr.ReadLine();
                    as_des1 = as_des1.Replace("\r", "\r\n");		
                                                
                    Console.WriteLine(as_des1);
                    sw.WriteLine(as_des1);
                }

                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();

                // 다른 프로세스에 의해 사용되고 있다는 에러가 날 수 있으니 먼저 삭제하고 연다.
                System.IO.File.Delete(as_src2);

                // Second pass: the default-code-page copy is read back and written as UTF-16
                // (Encoding.Unicode) to tmpFile2.htm, which is the file the provider opens later.
                fs = new FileStream(as_src1, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                fs2 = new FileStream(as_src2, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

                sr = new StreamReader(fs, System.Text.Encoding.Default);
                sw = new StreamWriter(fs2, System.Text.Encoding.Unicode);

                sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                sw.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                li_cnt = 0;

                while (sr.Peek() > -1)
                {
                    li_chk1 = 0;
                    as_des1 = sr.ReadLine();
                                  
                    // li_cnt counts lines that contain "<table", not tags, so two tags on one line
                    // count once. A line is copied only while li_cnt is above 1, so output starts
                    // at the second such line. Example: an outer "<table" line gives 1 and is
                    // skipped; an inner "<table" line gives 2, and copying runs from it up to and
                    // including the next line holding "</table>".
                    li_chk1 = as_des1.IndexOf("<table");

                    if (li_chk1 > -1)
                    {
                        li_cnt++;
                    }

                    // The attribute strings are removed only as exact text, so the same attribute
                    // with other spacing or quotes stays in the copy.
                    as_des1 = as_des1.Replace("rowspan=\"2\"", "");
                    as_des1 = as_des1.Replace("class=\"td_M3\"", "");
                    as_des1 = as_des1.Replace("class=\"td_M11\"", "");
                    as_des1 = as_des1.Replace("style=\"mso-number-format:\\@\"", "");
                    as_des1 = as_des1.Replace("class=\"td_M2\"", "");

                    if (li_cnt > 1)
                    {
                        sw.WriteLine(as_des1);
                    }

                    if (as_des1.IndexOf("</table>") > -1)
                    {
                        // After the reset to -1, three more lines with "<table" must pass before
                        // li_cnt is above 1 again and copying resumes.
                        li_cnt = -1;
                    }
                }

                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();

            }
            catch (Exception err) 
            {
                // An error in either pass lands here and is reported as the spreadsheet still
                // being open, whatever the actual cause.
                System.IO.File.Delete(as_src1);

                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림",
                       System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // Jet 4.0 OLE DB is a 32-bit provider, so this connection can only open in a 32-bit
            // process. The data source path is wrapped in double quotes inside the connection
            // string.
            this.oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + as_src2 + "\";"
                + "Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
            
            try {
                this.oleDbConnection2.Open();
            }catch (Exception err) {
                System.IO.File.Delete(as_src1);
                System.IO.File.Delete(as_src2);

                // The "1" in this message marks a failure before any row is read; the handler
                // around the row loop uses "2" instead.
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "1" + ".\r\n\r\n" +"[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }


            DataTable dt = this.oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            // Only the first table the provider reports is read; with HDR=YES its first row
            // becomes column names. IMEX=1 makes mixed columns come back as text. A copy without
            // that table has no tables, and the import stops with a message.
            if (dt.Rows.Count == 0)
            {
                this.oleDbConnection2.Close();
                System.IO.File.Delete(as_src1);
                System.IO.File.Delete(as_src2);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "1" + ".\r\n\r\n" + "[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            tablename = dt.Rows[0]["Table_Name"].ToString();
            // The table name comes from the provider and is put in brackets, so a name that
            // contains spaces still forms a valid query.
            sqlstr = " select * from [" + tablename + "] ";

            // The adapter below builds its own command from sqlstr; oleDbCommand1 is disposed on
            // both the failure path and the success path.
            this.oleDbCommand1 = new OleDbCommand(sqlstr, this.oleDbConnection2);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter mAdapter = new OleDbDataAdapter(sqlstr, this.oleDbConnection2))
            {
                try
                {
                    mAdapter.Fill(ds);
                }
                catch (Exception err)
                {
                    // A Fill failure shows the provider's own message instead of the standard
                    // text, then releases the command and the connection and deletes both copies.
                    MessageBox.Show(err.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection2.Close();
                    System.IO.File.Delete(as_src1);
                    System.IO.File.Delete(as_src2);
                    return false;
                }
            }

            // If Fill failed the error is shown and the import ends, so Tables[0] is only read
            // after a successful Fill.
            DataTable dt2 = ds.Tables[0];
            // The grid is cleared before any row is read, so after a failed import it holds only
            // the rows added before the error.
            this.dw_list.Reset();
            int ll_row = 0;
            buf = "";
            
            string year = System.DateTime.Now.Year.ToString();
            int len;
            string bankdate = "";


            // The DataSet keeps all rows in memory, so the connection can be closed before the
            // grid is filled.
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();

            int cnt = 0;

            // Redraw stays off while rows are inserted; both the success path and the row-loop
            // error handler turn it back on.
            this.dw_list.SetRedrawOff();

            try
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    cnt++;
                    // cnt >= 2 skips the first data row. With HDR=YES the row before it has
                    // already become the column names, so the first two rows of the table are not
                    // imported.
                    if (cnt >= 2)
                    {
                        // InsertRow(0) adds the row after the last one, so the grid keeps the
                        // file's row order.
                        ll_row = dw_list.InsertRow(0);

                        // Columns are read by position: 1 is the date, 2 the deposit, 3 the
                        // withdrawal, 4 the balance, and 7 the memo, with 6 used when 7 is blank.
                        buf = dr[1].ToString().Trim();

                        // 일자 처리 -, /, . 처리 
                        buf = buf.Replace("-", "").Trim();
                        buf = buf.Replace("/", "").Trim();
                        buf = buf.Replace(".", "").Trim();
                        bankdate = buf;

                        // An index above 7 means there are at least 8 characters before a space,
                        // taken as the yyyyMMdd part of a date-time; a date with no space, of at least 8
                        // characters, that begins with "2" is also taken as eight digits. Otherwise a six-digit yyMMdd is assumed
                        // and "20" prefixed, e.g. "230105" becomes "20230105". Fewer than 6 or 8
                        // characters throws, which the outer catch turns into the failure message.
                        len = buf.IndexOf(" ");

                        if (len > 7)
                        {
                            bankdate = buf.Substring(0, 8);
                        }
                        else if (buf.StartsWith("2") && len < 0 && buf.Length >= 8)
                        {
                            bankdate = buf.Substring(0, 8);
                        }
                        else
                        {
                            bankdate = "20" + buf.Substring(0, 6);
                        }

                        this.dw_list.SetItemString(ll_row, "noteDate", bankdate);
                        this.dw_list.SetItemString(ll_row, "o_bankdate", bankdate);

                        memo = dr[7].ToString();
                        if (memo.Trim() == "")
                        {
                            memo = dr[6].ToString();
                        }

                        // convert 사용
                        try
                        {
                            // Commas, spaces and the won character are stripped before parsing, so
                            // "1,250,000 원" becomes "1250000". An empty cell gives "", on which
                            // Convert.ToInt32 throws, so the amount becomes 0; a decimal value, or
                            // one beyond the int range, also becomes 0.
                            buf = dr[2].ToString().Replace(",", "");
                            buf = buf.Replace(" ", "");
                            buf = buf.Replace("원", "");
                        }
                        catch (Exception err)
                        {
                            string aa = err.Message;
                            buf = "0";
                        }
                        try
                        {
                            Amt = Convert.ToInt32(buf);
                        }
                        catch (Exception err)
                        {
                            string aa = err.Message;
                            Amt = 0;
                        }

                        // Every imported row first gets the deposit and notetype "2", even when
                        // the deposit is 0.
                        this.dw_list.SetItemDouble(ll_row, "noteMoney", Amt);
                        this.dw_list.SetItemString(ll_row, "notetype", "2");
                        this.dw_list.SetItemDouble(ll_row, "o_bankmoney", Amt);

                        // convert 사용
                        try
                        {
                            buf = dr[3].ToString().Replace(",", "");
                            buf = buf.Replace(" ", "");
                            buf = buf.Replace("원", "");
                        }
                        catch (Exception err)
                        {
                            string aa = err.Message;
                            buf = "0";
                        }
                        try
                        {
                            Amt = Convert.ToInt32(buf);
                        }
                        catch (Exception err)
                        {
                            string aa = err.Message;
                            Amt = 0;
                        }


                        // A non-zero withdrawal overwrites the same noteMoney, notetype and
                        // o_bankmoney fields just set from the deposit column, so such a row keeps
                        // the withdrawal amount and type "1"; a zero withdrawal leaves the deposit.
                        if (Amt != 0)
                        {
                            this.dw_list.SetItemDouble(ll_row, "noteMoney", Amt);
                            this.dw_list.SetItemString(ll_row, "notetype", "1");
                            this.dw_list.SetItemDouble(ll_row, "o_bankmoney", Amt);
                        }

                        // The balance has no handler of its own: an empty cell becomes 0, but any
                        // other text that does not parse throws to the outer catch and stops the
                        // import.
                        buf = dr[4].ToString().Replace(",", "");
                        buf = buf.Replace(" ", "");
                        buf = buf.Replace("원", "");

                        if (buf.Trim() == "")
                        {
                            buf = "0";
                        }

                        this.dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(buf));

                        this.dw_list.SetItemString(ll_row, "bankmemo", memo);
                        this.dw_list.SetItemString(ll_row, "o_bankmemo", memo);
                    }
                }
            }
            catch (Exception err)
            {
                System.IO.File.Delete(as_src1);
                System.IO.File.Delete(as_src2);

                // The row that failed midway is removed; rows added earlier stay in the grid, and
                // redraw is switched back on.
                this.dw_list.DeleteRow(ll_row);
                this.dw_list.SetRedrawOn();

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "2" + ".\r\n\r\n" + "[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // On success both temporary copies are removed before the grid is redrawn and
            // repainted.
            System.IO.File.Delete(as_src1);
            System.IO.File.Delete(as_src2);

            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate();

            MessageBox.Show("엑셀 파일을 불러왔습니다." + "\r\n\r\n" + "계정 등의 내용을 편집 후 저장해주십시오.", "알림",
                                   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return true;

        }

        // 씨티 은행
        private bool getFromCiti()
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;            
            
            String fname = this.openFileDialog1.FileName;
            String buf = "";
            Boolean ls_personal = false;

            // A name ending in ".csv" returns false with no message. The check is case-sensitive,
            // so a name ending in ".CSV" goes on to be read.
            if (fname.EndsWith(".csv"))
            {
                return false;
            }

            try
            {
                // The file is scanned as plain text in the default code page. The first line
                // containing 예금주 sets ls_personal and stops the scan.
                FileStream fs = new FileStream(fname, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    buf = sr.ReadLine();

                    if (buf.IndexOf("예금주") > -1)
                    {
                        ls_personal = true;
                        break;
                    }
                }


                sr.Close();
                fs.Close();
            }
            catch (Exception err)
            {
                // Any error while scanning is reported as the file being open in Excel.
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // Both readers get the same file name. Their own true or false result is not passed
            // back, so true is returned once either reader has run.
            if (ls_personal == true)
            {
                getFromCiti_Person(fname);
            }
            else
            {
                getFromCiti_Company(fname);
            }

            return true;
        }

        // 기업
        private bool getFromCiti_Company(string as_file)
        {
            String fname = as_file;
            String sqlstr = "";
            String tablename = "", memo = "";
            int Amt = 0;
            String buf = "";


            // Unlike getFromCU, this reader makes a single UTF-16 copy, written straight from text
            // read in the default code page.
            String as_src1 = "tmpFile.htm";
            String as_des1 = "";
            Boolean ls_body = false;

            try
            {
                // 다른 프로세스에 의해 사용되고 있다는 에러가 날 수 있으니 먼저 삭제하고 연다.
                System.IO.File.Delete(as_src1);

                FileStream fs = new FileStream(fname, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                FileStream fs2 = new FileStream(as_src1, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                StreamWriter sw = new StreamWriter(fs2, System.Text.Encoding.Unicode);
                sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                sw.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    as_des1 = sr.ReadLine();

                    // The longer "width= style=..." pattern is replaced before the shorter style
                    // pattern it contains, so it is removed as a whole instead of leaving "width="
                    // behind.
                    as_des1 = as_des1.Replace("style='border-top:none'", "");
                    as_des1 = as_des1.Replace("x:str", "");
                    as_des1 = as_des1.Replace("width= style='border-collapse:collapse;table-layout:fixed'", "");
                    as_des1 = as_des1.Replace("style='border-collapse:collapse;table-layout:fixed'", "");
                    as_des1 = as_des1.Replace("style='mso-height-source:userset'", "");
                    as_des1 = as_des1.Replace("style='solid black'", "");

                    // StartsWith needs "<body" at the very start of the line. Every line before
                    // it, including the head, is dropped; that line and every later line are
                    // copied. An indented body tag never turns copying on.
                    if (as_des1.StartsWith("<body"))
                    {
                        ls_body = true;
                    }

                    if (ls_body == true)
                    {
                        sw.WriteLine(as_des1);
                    }
                }

                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();
            }
            catch (Exception err)
            {
                System.IO.File.Delete(as_src1);

                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                return false;
            }

            this.oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + as_src1 + "\";"
                + "Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                this.oleDbConnection2.Open();
            }
            catch (Exception err)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "1" + ".\r\n\r\n" + "[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            DataTable dt = this.oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            // A copy without a table (no "<body" line) stops the import with a message.
            if (dt.Rows.Count == 0)
            {
                this.oleDbConnection2.Close();
                System.IO.File.Delete(as_src1);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "1" + ".\r\n\r\n" + "[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            tablename = dt.Rows[0]["Table_Name"].ToString();
            sqlstr = " select * from [" + tablename + "] ";

            this.oleDbCommand1 = new OleDbCommand(sqlstr, this.oleDbConnection2);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter mAdapter = new OleDbDataAdapter(sqlstr, this.oleDbConnection2))
            {
                try
                {
                    mAdapter.Fill(ds);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection2.Close();
                    System.IO.File.Delete(as_src1);
                    return false;
                }
            }

            DataTable dt2 = ds.Tables[0];
            this.dw_list.Reset();
            int ll_row = 0;

            string year = System.DateTime.Now.Year.ToString();
            string bankdate = "";
            buf = "";

            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();


            int cnt = 0;

            this.dw_list.SetRedrawOff();

            // 쌓인값 더할수도 있으므로 일단 쌓인값이 있는지 체크
            Boolean qq = false;



            try
            {
            foreach (DataRow dr in dt2.Rows)
            {
                cnt++;

                // Each row is inserted at position 1, the top, so the grid ends in reverse file
                // order. cnt >= 1 holds for every row, so no data row is skipped here.
                ll_row = dw_list.InsertRow(1);

                if (cnt >= 1)
                {
                       
                    buf = dr[0].ToString().Trim();

                    // 일자 처리 -, /, . 처리 
                    buf = buf.Replace("-", "").Trim();
                    buf = buf.Replace("/", "").Trim();
                    buf = buf.Replace(".", "").Trim();
                    bankdate = buf;

                    // A row with an empty date is treated as a continuation of the row read before
                    // it. The row just inserted is deleted, and ll_row = 1 then points at the
                    // earlier file row. qq makes this row's deposit be added to that row's
                    // noteMoney; for example, 5000 already stored plus a deposit of 3000 stores
                    // 8000.
                    if (bankdate.Trim() == "")
                    {
                        dw_list.DeleteRow(1);
                        ll_row = 1;
                        qq = true;
                    }

                    if (bankdate.Trim() != "")
                    {
                        this.dw_list.SetItemString(ll_row, "noteDate", bankdate);
                        this.dw_list.SetItemString(ll_row, "o_bankdate", bankdate);
                    }
                }

                // For a continuation row, the memo from column 6 replaces the earlier row's memo,
                // just as the balance from column 5 replaces its bankremain.
                memo = dr[6].ToString();

                // convert 사용
                try
                {
                    // Backslashes are stripped here as well as commas, spaces and the won
                    // character; text that still fails to parse gives 0.
                    buf = dr[3].ToString().Replace(",", "").Replace("\\","");
                    buf = buf.Replace(" ", "");
                    buf = buf.Replace("원", "");
                }
                catch (Exception err)
                {
                    string aa = err.Message;
                    buf = "0";
                }
                try
                {
                    Amt = Convert.ToInt32(buf);
                }
                catch (Exception err)
                {
                    string aa = err.Message;
                    Amt = 0;
                }

                // 그 전꺼 있으면 추가
                if (qq == true)
                {
                    // GetItemDouble returns the earlier row's current noteMoney, whether it was
                    // stored as a deposit or a withdrawal. The sum is then written with notetype
                    // "2" whenever it is not zero.
                    Amt += Convert.ToInt32(this.dw_list.GetItemDouble(ll_row, "noteMoney"));
                    qq = false;
                }

                // A zero deposit writes nothing, so a new row with neither amount has no noteMoney
                // or notetype set by this loop.
                if (Amt != 0)
                {
                    this.dw_list.SetItemDouble(ll_row, "noteMoney", Amt);
                    this.dw_list.SetItemString(ll_row, "notetype", "2");
                    this.dw_list.SetItemDouble(ll_row, "o_bankmoney", Amt);
                }

                // convert 사용
                try
                {
                    buf = dr[4].ToString().Replace(",", "").Replace("\\", "");
                    buf = buf.Replace(" ", "");
                    buf = buf.Replace("원", "");
                }
                catch (Exception err)
                {
                    string aa = err.Message;
                    buf = "0";
                }
                try
                {
                     Amt = Convert.ToInt32(buf);
                }
                catch (Exception err)
                {
                    string aa = err.Message;
                    Amt = 0;
                }

                // As in the other readers, a non-zero withdrawal replaces the deposit just stored;
                // a zero withdrawal leaves the deposit and the carried sum in place.
                if (Amt != 0)
                {
                    this.dw_list.SetItemDouble(ll_row, "noteMoney", Amt);
                    this.dw_list.SetItemString(ll_row, "notetype", "1");
                    this.dw_list.SetItemDouble(ll_row, "o_bankmoney", Amt);
                }

                // The balance is parsed as Int64 with no handler of its own; text that does not
                // parse throws to the outer catch.
                buf = dr[5].ToString().Replace(",", "");
                buf = buf.Replace(" ", "");
                buf = buf.Replace("원", "");

                if (buf.Trim() == "")
                {
                    buf = "0";
                }

                this.dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(buf));

                this.dw_list.SetItemString(ll_row, "bankmemo", memo);
                this.dw_list.SetItemString(ll_row, "o_bankmemo", memo);
            }
            }
            catch (Exception err)
            {
                // ll_row is always 1 here, so the top row is removed. When the failure happens on
                // a continuation row, that top row is the earlier file row. The temporary copy is
                // deleted after it.
                this.dw_list.DeleteRow(ll_row);
                this.dw_list.SetRedrawOn();

                System.IO.File.Delete(as_src1);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "2" + ".\r\n\r\n" + "[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            System.IO.File.Delete(as_src1);
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate();

            MessageBox.Show("엑셀 파일을 불러왔습니다." + "\r\n\r\n" + "계정 등의 내용을 편집 후 저장해주십시오.", "알림",
                                   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return true;

        }

        // 개인
        private bool getFromCiti_Person(string as_file)
        {
            String fname = as_file;
            String sqlstr = "", tablename = "";
            String buf = "", memo = "";
            int Amt = 0;

            // Unlike the other readers, the chosen file is opened by the provider directly, with
            // no temporary copy, so this reader never deletes a file.
            this.oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + fname + "\";"
                + "Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                this.oleDbConnection2.Open();
            }
            catch (Exception err)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "1" + ".\r\n\r\n" + "[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            DataTable dt = this.oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            tablename = dt.Rows[0]["Table_Name"].ToString();
            sqlstr = " select * from [" + tablename + "] ";

            this.oleDbCommand1 = new OleDbCommand(sqlstr, this.oleDbConnection2);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter mAdapter = new OleDbDataAdapter(sqlstr, this.oleDbConnection2))
            {
                try
                {
                    mAdapter.Fill(ds);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection2.Close();
                    return false;
                }
            }

            DataTable dt2 = ds.Tables[0];
            this.dw_list.Reset();
            int ll_row = 0;

            string year = System.DateTime.Now.Year.ToString();
            string bankdate = "";

            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();

            int cnt = 0;

            this.dw_list.SetRedrawOff();
				
            try {            
            foreach (DataRow dr in dt2.Rows)
            {
                cnt++;

                // cnt >= 7 skips the first six data rows after the header row. Each later row is
                // inserted at the top, so the grid shows them in reverse file order.
                if (cnt >= 7)
                {
                    ll_row = dw_list.InsertRow(1);

                    // Columns are read by position: 0 is the date, 3 the memo, 5 the deposit, 6
                    // the withdrawal and 7 the balance. Only the separators are removed from the
                    // date, with no cut to eight characters: "2023.01.05" becomes "20230105".
                    buf = dr[0].ToString().Trim();

                    // 일자 처리 -, /, . 처리 
                    buf = buf.Replace("-", "").Trim();
                    buf = buf.Replace("/", "").Trim();
                    buf = buf.Replace(".", "").Trim();
                    bankdate = buf;

                    this.dw_list.SetItemString(ll_row, "noteDate", bankdate);
                    this.dw_list.SetItemString(ll_row, "o_bankdate", bankdate);

                    memo = dr[3].ToString();

                    // convert 사용
                    try
                    {
                        buf = dr[5].ToString().Replace(",", "").Replace("\\", "");
                        buf = buf.Replace(" ", "");
                        buf = buf.Replace("원", "");
                    }
                    catch (Exception err)
                    {
                         string aa = err.Message;
                        buf = "0";
                    }
                    try
                    {
                        Amt = Convert.ToInt32(buf);
                    }
                    catch (Exception err)
                    {
                       string aa = err.Message;
                       Amt = 0;
                    }

                    // Every imported row first gets the deposit and notetype "2", even when the
                    // deposit is 0.
                    this.dw_list.SetItemDouble(ll_row, "noteMoney", Amt);
                    this.dw_list.SetItemString(ll_row, "notetype", "2");
                    this.dw_list.SetItemDouble(ll_row, "o_bankmoney", Amt);

                    // convert 사용
                    try
                    {
                        buf = dr[6].ToString().Replace(",", "").Replace("\\", "");
                        buf = buf.Replace(" ", "");
                        buf = buf.Replace("원", "");
                    }
                    catch (Exception err)
                    {
                         string aa = err.Message;
                        buf = "0";
                    }
                    try
                    {
                        Amt = Convert.ToInt32(buf);
                    }
                    catch (Exception err)
                    {
                          string aa = err.Message;
                          Amt = 0;
                    }


                    // A non-zero withdrawal overwrites the deposit written just above, so such a
                    // row ends with the withdrawal value and notetype "1".
                    if (Amt != 0)
                    {
                        this.dw_list.SetItemDouble(ll_row, "noteMoney", Amt);
                        this.dw_list.SetItemString(ll_row, "notetype", "1");
                        this.dw_list.SetItemDouble(ll_row, "o_bankmoney", Amt);
                    }

                    buf = dr[7].ToString().Replace(",", "");
                    buf = buf.Replace(" ", "");
                    buf = buf.Replace("원", "");

                    if (buf.Trim() == "")
                    {
                        buf = "0";
                    }

                    // The balance is parsed as Int32 with no handler of its own, so a value beyond
                    // the int range, or one with other text left in it, throws to the outer catch.
                    this.dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(buf));

                    this.dw_list.SetItemString(ll_row, "bankmemo", memo);
                    this.dw_list.SetItemString(ll_row, "o_bankmemo", memo);
                }
            }
            }
            catch (Exception err)
            {
                // Rows added before the failure stay, and redraw is switched back on.
                this.dw_list.DeleteRow(ll_row);
                this.dw_list.SetRedrawOn();

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다" + "2" + ".\r\n\r\n" + "[" + is_bank + "]" + " 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n" + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n" + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // Redraw is turned back on only after every row has been filled, then the grid is
            // refreshed and repainted.
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate();

			MessageBox.Show("엑셀 파일을 불러왔습니다."+"\r\n\r\n"+"계정 등의 내용을 편집 후 저장해주십시오.", "알림",
								   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);	
            return true;

        }
    }
}
