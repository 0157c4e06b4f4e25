/*
 * Reads bank transaction statements exported as Excel sheets or HTML through the Jet OLE DB
 * provider and rebuilds the form's dw_list grid from them, one grid row per transaction. Each
 * reader points oleDbConnection2 at the file, reads the first table the provider lists into a
 * DataSet, and closes the connection. It then clears dw_list and inserts the rows with redraw
 * switched off. Each row gets a date, an amount with a type flag "1" or "2" chosen by which amount
 * column holds a value, a balance and a memo; date, amount and memo are also copied into matching
 * "o_" columns. A failure inside the row loop removes the row being filled and returns false with
 * a warning. getFromKB chooses among three KB readers from the file's charset declaration, and
 * getFromIBK first trims the export into a temporary HTML copy.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;
using System.IO;

namespace millionaireMain
{
    public partial class FormGetBankByExcel : Form
    {
        /// <summary>
        /// Loads the file at as_file without asking the user for one. It returns false if the
        /// connection, the fill or any row fails, and true after the grid is filled. Sheet columns
        /// used: 0 date, 1 memo, 3 and 4 the two amount columns, 5 balance.
        /// </summary>
        private bool getFromHana_Pesron(string as_file)
        {

            string lsFile = as_file;
            string sLocationDate = "";

            string sql_query = "";
            DataTable myTable;
            string tableName = "";
            int ll_row = 0;

            string d_memo = "";

            // HDR=YES turns the first sheet row into column names, so DataRow 0 is the second
            // sheet row. IMEX=1 makes the provider return mixed-type columns as text, so every
            // cell is read below through ToString.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""
                    + lsFile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                String number = ex.Message;
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Only the first table the provider lists is read, whatever its name; any other sheets
            // in the workbook are ignored.
            myTable = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            tableName = myTable.Rows[0]["Table_Name"].ToString();

            // The name is bracketed because Excel sheet names come back with a trailing "$" and
            // may hold spaces.
            sql_query = " select * from [" + tableName + "] ";
            oleDbCommand1 = new OleDbCommand(sql_query, oleDbConnection2);

            DataSet custDataSet = new DataSet();
            using (OleDbDataAdapter custDataAdapter = new OleDbDataAdapter(sql_query, oleDbConnection2))
            {
                try
                {
                    // A Fill failure shows its message, closes the connection and ends the
                    // import.
                    custDataAdapter.Fill(custDataSet);
                }
                catch (Exception i1)
                {
                    MessageBox.Show(i1.Message);
                    oleDbCommand1.Dispose();
                    oleDbConnection2.Close();
                    return false;
                }
            }

            DataTable dtb;
            dtb = custDataSet.Tables[0];

            // The grid is cleared only after the fill has succeeded, so an open or fill failure
            // leaves the rows already shown untouched.
            dw_list.Reset();

            ll_row = 0;

            int curYear = DateTime.Now.Year;

            // All data is already held in dtb, so the connection is closed before the rows are
            // walked.
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            int ll_row1 = 0;
           
            // Repainting is suspended while many rows are inserted. It is switched back on after
            // the loop, whether the import succeeds or fails.
            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow myRow in dtb.Rows)
                {
                    ll_row1++;

                    // ll_row1 counts every DataRow, including skipped ones, so data rows 1 to 6
                    // are always skipped. After that, rows with a blank first cell are skipped, as
                    // is the totals row whose first cell is "합계".
                    if ((ll_row1 < 7) || myRow[0].ToString().Trim() == "" || myRow[0].ToString().Trim() == "합계")
                        continue ;

                    // InsertRow(1) places each new row before the current first row, so the grid
                    // lists transactions in reverse of their order in the sheet.
                    ll_row = dw_list.InsertRow(1);
                    // Removing "/" and "-" before taking eight characters turns a "yyyy/MM/dd
                    // HH:mm" cell into "yyyyMMdd HH:mm" and keeps "yyyyMMdd". A cell shorter than
                    // eight characters after the removal makes Substring throw, which ends the
                    // whole import through the outer catch.
                    dw_list.SetItemString(ll_row, "noteDate", ( myRow[0].ToString() ).Replace("/","").Replace("-","" ).Substring(0,8));
                    dw_list.SetItemString(ll_row, "o_bankdate", (myRow[0].ToString()).Replace("/", "").Replace("-", "").Substring(0, 8));

                    d_memo = myRow[1].ToString();
 
                    int recMoney = 0;
                    // The catch fires only if the row has fewer than four columns; the amount then
                    // falls back to "0".
                    try
                    {
                        sLocationDate = myRow[3].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    // A blank cell becomes "" and Convert.ToInt32 throws on it, as it does on
                    // decimals or values beyond Int32 range. Each of those cases gives 0, which
                    // sends the row to column 4. For example, "1,500원" becomes "1500" and parses
                    // to 1500.
                    try
                    {
                        recMoney = Convert.ToInt32(sLocationDate);
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        recMoney = 0;
                    }

                    // A nonzero column 3 makes the row type "1". Otherwise column 4 is used and
                    // the row is type "2" even when that column is also blank, so such a row keeps
                    // an amount of 0.
                    if (recMoney != 0)
                    {
                        dw_list.SetItemDouble(ll_row, "noteMoney", recMoney);
                        dw_list.SetItemString(ll_row, "notetype", "1");
                        dw_list.SetItemDouble(ll_row, "o_bankmoney", recMoney);

                    }
                    else
                    {
                        // recMoney is still 0 on entering this branch, so a column 4 that fails to
                        // parse leaves the row at 0 rather than aborting.
                        try
                        {
                            sLocationDate = myRow[4].ToString().Replace(",", "");
                            sLocationDate = sLocationDate.Replace(" ", "");
                            sLocationDate = sLocationDate.Replace("원", "");

                            recMoney = Convert.ToInt32(sLocationDate);
                        }
                        catch (Exception ex)
                        {
                            String number = ex.Message;
                            sLocationDate = "0";
                        }

                        dw_list.SetItemDouble(ll_row, "noteMoney", recMoney);
                        dw_list.SetItemString(ll_row, "notetype", "2");
                        dw_list.SetItemDouble(ll_row, "o_bankmoney", recMoney);
                    }

                    // The balance parse has no catch of its own. A non-numeric balance, or one
                    // beyond Int32 range, throws into the outer catch and ends the import; only a
                    // blank cell is turned into 0.
                    sLocationDate = myRow[5].ToString().Replace(",", "");
                    sLocationDate = sLocationDate.Replace(" ", "");
                    sLocationDate = sLocationDate.Replace("원", "");
                    if (sLocationDate.Trim() == "" )
                        sLocationDate = "0";

                    dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(sLocationDate));
                    dw_list.SetItemString(ll_row, "bankmemo", d_memo);
                    dw_list.SetItemString(ll_row, "o_bankmemo", d_memo);
                }
            }
            catch (Exception ex)
            {
                // Only the row being filled when the exception hit is removed; rows completed
                // before it stay in the grid even though the method returns false.
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            dw_list.SetRedrawOn();

            // Refresh and Invalidate repaint the grid once now that redraw is back on.
            dw_list.Refresh();
            dw_list.Invalidate(false);
            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

        /// <summary>
        /// Lets the user pick an IBK export through openFileDialog1 and returns false on cancel.
        /// The file is read as text, not through the Excel driver: lines from the header row onward
        /// are copied to tmpFile.htm in the working directory, and that copy is read with Jet's
        /// HTML Import. Columns used: 1 date, 2 and 3 the two amounts, 4 balance, 5 memo.
        /// </summary>
        private bool getFromIBK()
        {

            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;

            string lsFile = openFileDialog1.FileName;
            string sLocationDate = "";

            string sql_query = "";
            DataTable myTable;
            string tableName = "";
            int ll_row = 0;

            string d_memo = "";

            // This relative path resolves against the process's current directory, so the copy
            // lands wherever the application is running from.
            string sFile = "tmpFile.htm";
            string strLine = "";

            int tt = 0;

            bool isGood = false;

            try
            {
                // A leftover copy is removed first because the writer opens with OpenOrCreate,
                // which does not truncate; without the delete, a longer older copy would leave
                // stale lines after the new ones. File.Delete does not throw when the file is
                // absent.
                File.Delete(sFile);
                FileStream MyFileStream =
                new FileStream(lsFile, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream NwFileStream =
                new FileStream(sFile, FileMode.OpenOrCreate, FileAccess.Write);
                // The export is decoded with the system's default ANSI code page and rewritten as
                // UTF-16, so the Korean header text survives into the copy the HTML import reads.
                StreamReader customReader =
                new StreamReader(MyFileStream, Encoding.Default);
                StreamWriter custWriter =
                new StreamWriter(NwFileStream, Encoding.Unicode);

                customReader.BaseStream.Seek(0, SeekOrigin.Begin);
                custWriter.BaseStream.Seek(0, SeekOrigin.Begin);

                // Peek returns -1 only at end of stream, so every line is visited once.
                while (customReader.Peek() > -1)
                {
                    tt = 0;
                    strLine = customReader.ReadLine();

                    // The first line holding the "거래일시" header cell switches copying on, and
                    // isGood is never reset. That line and every line after it are written, while
                    // everything above the header is dropped.
                    tt = strLine.IndexOf("거래일시</");
                    if (tt > -1)
                    {
                        // Only the header line gets this prefix: an opening table and row tag plus
                        // one empty bordered cell, so the copy begins with a table the HTML import
                        // can find.
                        strLine = "<table><TR><TD style='border-top:none'></TD>" + strLine;
                        isGood = true;
                    }
                    if (isGood)
                        custWriter.WriteLine(strLine);
                }

                // The writer is closed before the connection opens the copy, so all buffered lines
                // are on disk when Jet reads it.
                customReader.Close();
                custWriter.Close();
                MyFileStream.Close();
                NwFileStream.Close();
            
            }
            catch (Exception ex)
            {
                // Any read or write failure, such as the export being locked by Excel, ends up
                // here; the partial copy is deleted before returning false.
                File.Delete(sFile);
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The connection now points at the temporary copy, not at the file the user chose.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""
                + sFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                File.Delete(sFile);
                return false;
            }

            myTable = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            // A file without the header caption leaves the copy without a table, and the import
            // stops with a message.
            if (myTable.Rows.Count == 0)
            {
                oleDbConnection2.Close();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                File.Delete(sFile);
                return false;
            }
            tableName = myTable.Rows[0]["Table_Name"].ToString();

            sql_query = " select * from [" + tableName + "] ";
            oleDbCommand1 = new OleDbCommand(sql_query, oleDbConnection2);

            DataSet custDataSet = new DataSet();
            using (OleDbDataAdapter custDataAdapter = new OleDbDataAdapter(sql_query, oleDbConnection2))
            {
                try
                {
                    custDataAdapter.Fill(custDataSet);
                }
                catch (Exception i1)
                {
                    MessageBox.Show(i1.Message);
                    oleDbCommand1.Dispose();
                    oleDbConnection2.Close();
                    File.Delete(sFile);
                    return false;
                }
            }

            DataTable dtb;
            dtb = custDataSet.Tables[0];

            // No fixed number of leading rows is skipped, because the copy already starts at the
            // header and HDR=YES turns that header into column names.
            dw_list.Reset();

            tt = 0;
            strLine = "";

            ll_row = 0;

            int curYear = DateTime.Now.Year;

            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            int ll_row1 = 0;
            string sContent = "";
            string intCurTime = "";
            int ii = 0;


            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow myRow in dtb.Rows)
                {
                    ll_row1++;

                    // Rows with a blank first cell are skipped, but ll_row1 still counts them.
                    if (myRow[0].ToString().Trim() == "")
                        continue;

                    ll_row = dw_list.InsertRow(1);
                    // Date separators "-", "/" and "." are removed before the shape checks below,
                    // while spaces and ":" in a time part are kept.
                    sContent = myRow[1].ToString().Trim();
                    sContent = sContent.Replace("-", "").Trim();
                    sContent = sContent.Replace("/", "").Trim();
                    sContent = sContent.Replace(".", "").Trim();

                    intCurTime = sContent;
                    ii = sContent.IndexOf(" ");
                    // The date can have three shapes. If a space comes after position 7, a full
                    // eight-digit date comes before it. If the text has no space, is at least eight
                    // characters long and starts with "2", it is taken as a four-digit year.
                    // Otherwise it is read as "yyMMdd" and prefixed to
                    // "20yyMMdd". Fewer than six characters makes Substring throw, which aborts
                    // the import.
                    if (ii > 7)
                    {
                        intCurTime = sContent.Substring(0,8);
                    }
                    else if (ii < 0 && sContent.Length >= 8 && sContent.StartsWith("2"))
                    {
                        intCurTime = sContent.Substring(0, 8);
                    }
                    else
                    {
                        // For example, "yy-MM-dd" becomes "yyMMdd", which has no space and only
                        // six characters, so it ends up here as "20yyMMdd". A "yyyy.MM.dd HH:mm"
                        // cell becomes "yyyyMMdd HH:mm" with its space at index 8 and takes the
                        // first branch.
                        intCurTime = "20" + sContent.Substring(0, 6);
                    }

                    dw_list.SetItemString(ll_row, "noteDate", intCurTime);
                    dw_list.SetItemString(ll_row, "o_bankdate", intCurTime);

                    // A blank memo is stored as a single space rather than an empty string.
                    d_memo = myRow[5].ToString().Trim();
                    if (d_memo == "") d_memo = " ";

                    int recMoney = 0;
                    try
                    {
                        // The catch here only fires if the row has fewer than three columns.
                        sLocationDate = myRow[2].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    try
                    {
                        // Blank, decimal or out-of-range text throws and is turned into 0, so such
                        // a cell contributes no amount.
                        recMoney = Convert.ToInt32(sLocationDate);
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        recMoney = 0;
                    }

                    // A nonzero column 2 marks the row type "2". The value is parsed again from
                    // the same text, which already parsed successfully above.
                    if (recMoney != 0)
                    {
                        dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(sLocationDate));
                        dw_list.SetItemString(ll_row, "notetype", "2");
                        dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(sLocationDate));
                    }

                    try
                    {
                        sLocationDate = myRow[3].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    try
                    {
                        recMoney = Convert.ToInt32(sLocationDate);
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        recMoney = 0;
                    }

                    // Column 3 is checked second, so when both amount columns are nonzero the row
                    // ends up type "1" with the column 3 amount. For example, column 2 "5,000"
                    // with column 3 blank leaves type "2" and 5000.
                    if (recMoney != 0)
                    {
                        dw_list.SetItemDouble(ll_row, "noteMoney", Convert.ToInt32(sLocationDate));
                        dw_list.SetItemString(ll_row, "notetype", "1");
                        dw_list.SetItemDouble(ll_row, "o_bankmoney", Convert.ToInt32(sLocationDate));
                    }

                    // Neither amount branch wrote notetype when both columns parsed to 0. A row
                    // whose notetype is still null is deleted again, so zero-amount lines never
                    // reach the grid.
                    if (dw_list.IsItemNull(ll_row, "notetype"))
                    {
                         dw_list.DeleteRow(ll_row);
                         continue;
                    }

                    try
                    {
                        sLocationDate = myRow[4].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    if (sLocationDate.Trim() == "")
                        sLocationDate = "0";

                    // As in the other readers, a non-numeric or out-of-range balance throws into
                    // the outer catch and ends the import.
                    dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(sLocationDate));
                    dw_list.SetItemString(ll_row, "bankmemo", d_memo);
                    dw_list.SetItemString(ll_row, "o_bankmemo", d_memo);

                }
            }
            catch (Exception ex)
            {
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                // The temporary copy is removed on a row failure.
                File.Delete(sFile);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);
            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }


        /// <summary>
        /// Lets the user pick a Jeonbuk export through openFileDialog1 and returns false on cancel.
        /// Columns used: 1 date, 4 and 5 the two amounts, 7 balance, 8 memo.
        /// </summary>
        private bool getFromJB()
        {

            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;

            string lsFile = openFileDialog1.FileName;
            string sLocationDate = "";

            string sql_query = "";
            DataTable myTable;
            string tableName = "";
            int ll_row = 0;

            string sContent = "";

            // Unlike the other readers, IMEX=1 is not set, so the provider types each column from
            // a sample of its rows instead of forcing text.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""
                    + lsFile + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            myTable = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            tableName = myTable.Rows[0]["Table_Name"].ToString();

            sql_query = " select * from [" + tableName + "] ";
            oleDbCommand1 = new OleDbCommand(sql_query, oleDbConnection2);

            DataSet custDataSet = new DataSet();
            using (OleDbDataAdapter custDataAdapter = new OleDbDataAdapter(sql_query, oleDbConnection2))
            {
                try
                {
                    custDataAdapter.Fill(custDataSet);
                }
                catch (Exception i1)
                {
                    MessageBox.Show(i1.Message);
                    oleDbCommand1.Dispose();
                    oleDbConnection2.Close();
                    return false;
                }
            }

            DataTable dtb;
            dtb = custDataSet.Tables[0];

            dw_list.Reset();

            ll_row = 0;

            int curYear = DateTime.Now.Year;
            string intCurTime = "";

            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            int ll_row1 = 0;
            string d_remark = "";

            dw_list.SetRedrawOff();
            try
            {

                foreach (DataRow myRow in dtb.Rows)
                {
                    ll_row1++;

                    // Data rows 1 to 4 are always skipped. There is no blank-row check after that,
                    // so each later row is inserted and parsed.
                    if (ll_row1 < 5 )
                        continue;

                    ll_row = dw_list.InsertRow(1);
                    // The date is cut from the first eight characters left after "-", "/" and "."
                    // are removed; a blank or short cell makes Substring throw and ends the import
                    // through the outer catch.
                    sContent = myRow[1].ToString().Trim();
                    sContent = sContent.Replace("-", "").Trim();
                    sContent = sContent.Replace("/", "").Trim();
                    sContent = sContent.Replace(".", "").Trim();

                    int ii = sContent.IndexOf(" ");
                    intCurTime = sContent.Substring(0, 8);

                    dw_list.SetItemString(ll_row, "noteDate", intCurTime);
                    dw_list.SetItemString(ll_row, "o_bankdate", intCurTime);

                    // The memo comes from column 8 exactly as read, with no trimming.
                    d_remark = myRow[8].ToString();

                    int recMoney = 0;
                    try
                    {
                        sLocationDate = myRow[4].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    try
                    {
                        // The catch leaves recMoney at its initial 0, so an unparsable column 4
                        // counts as no amount.
                        recMoney = Convert.ToInt32(sLocationDate);
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                    }

                    // The parsed amount is used, so a blank withdrawal cell counts as 0. Column 5
                    // overwrites these fields only when it holds an amount or this one is zero.
                    int outMoney = recMoney;
                    dw_list.SetItemDouble(ll_row, "noteMoney", outMoney);
                    dw_list.SetItemString(ll_row, "notetype", "2");
                    dw_list.SetItemDouble(ll_row, "o_bankmoney", outMoney);

                    try
                    {
                        sLocationDate = myRow[5].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    try
                    {
                        recMoney = Convert.ToInt32(sLocationDate);
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        recMoney = 0;
                    }

                    // For example, column 4 "3,000" with column 5 blank keeps type "2" and 3000.
                    // Both columns blank gives type "1" with 0, and both nonzero gives type "1"
                    // with the column 5 amount.
                    if (recMoney != 0 || outMoney == 0)
                    {
                        dw_list.SetItemDouble(ll_row, "noteMoney", recMoney);
                        dw_list.SetItemString(ll_row, "notetype", "1");
                        dw_list.SetItemDouble(ll_row, "o_bankmoney", recMoney);
                    }

                    // The balance is read from column 7; a blank cell becomes 0, while non-numeric
                    // text throws and ends the import.
                    sLocationDate = myRow[7].ToString().Replace(",", "");
                    sLocationDate = sLocationDate.Replace(" ", "");
                    sLocationDate = sLocationDate.Replace("원", "");
                    if (sLocationDate.Trim() == "")
                        sLocationDate = "0";

                    dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt32(sLocationDate));
                    dw_list.SetItemString(ll_row, "bankmemo", d_remark);
                    dw_list.SetItemString(ll_row, "o_bankmemo", d_remark);


                }
            }
            catch (Exception ex)
            {
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);
            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

       

        /// <summary>
        /// Lets the user pick a KB export through openFileDialog1 and returns false on cancel or
        /// when reading fails. Otherwise it returns true whatever the chosen reader returns, so a
        /// failed KB import still reports true to the caller.
        /// </summary>
        private bool getFromKB()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;

            string lsFile = openFileDialog1.FileName;

            string strLine = "";
            bool isPerson = false;
            bool isCompany = false;
            int tt = 0;

            try
            {
                // The file is only scanned as text here; the chosen reader reopens it by path
                // afterwards.
                FileStream MyFileStream =
                new FileStream(lsFile, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader customReader =
                new StreamReader(MyFileStream, Encoding.UTF8);

                customReader.BaseStream.Seek(0, SeekOrigin.Begin);

                while (customReader.Peek() > -1)
                {
                    strLine = customReader.ReadLine();

                    // Each line is tested for the UTF-8 declaration before the euc-kr one, and the
                    // first line holding either decides the reader.
                    tt = strLine.IndexOf("charset=UTF-8");
                    if (tt > -1)
                    {
                        isPerson = true;
                        customReader.Close();
                        MyFileStream.Close();
                        break;
                    }

                    // An "euc-kr" declaration selects the company reader.
                    tt = strLine.IndexOf("charset=euc-kr");
                    if (tt > -1)
                    {
                        isCompany = true;
                        customReader.Close();
                        MyFileStream.Close();
                        break;
                    }
                }

                // After a break, the reader and stream are already closed and are closed a second
                // time here; closing an already closed StreamReader or FileStream does nothing.
                customReader.Close();
                MyFileStream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A file with neither declaration, including a binary workbook that holds neither
            // string, goes to getFromKB_Company2.
            if (isPerson)
            {
                getFromKB_Person(lsFile);
                return true;
            }
            else if (isCompany)
            {
                getFromKB_Company(lsFile);
                return true;
            }
            else
            {
                getFromKB_Company2(lsFile);
                return true;
                
            }
        }

        /// <summary>
        /// Reads a KB workbook through the Excel driver and returns false on an open, fill or row
        /// failure, and true after the grid is filled. Columns used: 1 date, 3 and 7 memo, 4 and 5
        /// the two amounts, 6 balance.
        /// </summary>
        private bool getFromKB_Company2(string as_file)
        {
            string lsFile = as_file ;
            string sLocationDate = "";

            string sql_query = "";
            DataTable myTable;
            string tableName = "";
            int ll_row = 0;

            string sFile = "tmpFile.htm";

            // HDR=NO makes the very first sheet row DataRow 0, so the six skipped rows below are
            // counted from the top of the sheet.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""
                  + lsFile + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";


            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                File.Delete(sFile);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            myTable = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            tableName = myTable.Rows[0]["Table_Name"].ToString();

            sql_query = " select * from [" + tableName + "] ";
            oleDbCommand1 = new OleDbCommand(sql_query, oleDbConnection2);

            DataSet custDataSet = new DataSet();
            using (OleDbDataAdapter custDataAdapter = new OleDbDataAdapter(sql_query, oleDbConnection2))
            {
                try
                {
                    custDataAdapter.Fill(custDataSet);
                }
                catch (Exception i1)
                {
                    MessageBox.Show(i1.Message);
                    oleDbCommand1.Dispose();
                    oleDbConnection2.Close();
                    return false;
                }
            }

            DataTable dtb;
            dtb = custDataSet.Tables[0];

            dw_list.Reset();
            string intCurTime = "";

            ll_row = 0;

            int curYear = DateTime.Now.Year;

            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            int ll_row1 = 0;
            string d_memo = "";

            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow myRow in dtb.Rows)
                {
                    ll_row1++;

                    // Sheet rows 1 to 6 and any row with a blank first cell are skipped.
                    if ( ll_row1 < 7 || myRow[0].ToString().Trim() == "" )
                        continue ;

                    ll_row = dw_list.InsertRow(1);
                    // Spaces are removed here as well as separators, so a "yyyy.MM.dd HH:mm" cell
                    // becomes "yyyyMMddHH:mm" and the first eight characters are still the date.
                    intCurTime = myRow[1].ToString().Trim().Replace(" ","").Replace("-","").Replace(".","");
                    intCurTime = intCurTime.Replace("-", "").Trim();
                    intCurTime = intCurTime.Replace("/", "").Trim();
                    intCurTime = intCurTime.Replace(".", "").Trim();


                    int ii = intCurTime.IndexOf("오");
                    // A date under eight characters after the removal makes Substring throw, which
                    // ends the import through the outer catch.
                    intCurTime = intCurTime.Substring(0, 8);

                    dw_list.SetItemString(ll_row, "noteDate", intCurTime);
                    dw_list.SetItemString(ll_row, "o_bankdate", intCurTime);

                    // Column 7 is the memo; when it is blank or only spaces, the text of column 3
                    // is used instead.
                    d_memo = myRow[7].ToString();
                    if (d_memo.Replace(" ", "") == "")
                        d_memo = myRow[3].ToString();

                    int recMoney = 0;
                    try
                    {
                        sLocationDate = myRow[4].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    try
                    {
                        recMoney = Convert.ToInt32(sLocationDate);
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                    }

                    // The parsed amount is used, so a blank or non-numeric cell counts as 0.
                    // Column 5 is written over these same fields just below only when it holds an
                    // amount or this one is zero.
                    int outMoney = recMoney;
                    dw_list.SetItemDouble(ll_row, "noteMoney", outMoney);
                    dw_list.SetItemString(ll_row, "notetype", "2");
                    dw_list.SetItemDouble(ll_row, "o_bankmoney", outMoney);

                    try
                    {
                        sLocationDate = myRow[5].ToString().Replace(",", "");
                        sLocationDate = sLocationDate.Replace(" ", "");
                        sLocationDate = sLocationDate.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        sLocationDate = "0";
                    }

                    try
                    {
                        recMoney = Convert.ToInt32(sLocationDate);
                    }
                    catch (Exception ex)
                    {
                        String number = ex.Message;
                        recMoney = 0;
                    }

                    // For example, column 4 "12,000" with column 5 blank keeps type "2" and 12000,
                    // while both blank gives type "1" with 0.
                    if (recMoney != 0 || outMoney == 0)
                    {
                        dw_list.SetItemDouble(ll_row, "noteMoney", recMoney);
                        dw_list.SetItemString(ll_row, "notetype", "1");
                        dw_list.SetItemDouble(ll_row, "o_bankmoney", recMoney);
                    }

                    // The balance comes from column 6; a blank cell becomes 0.
                    sLocationDate = myRow[6].ToString().Replace(",", "");
                    sLocationDate = sLocationDate.Replace(" ", "");
                    sLocationDate = sLocationDate.Replace("원", "");
                    if (sLocationDate.Trim() == "")
                        sLocationDate = "0";

                    // This reader parses the balance with Convert.ToInt64, so balances beyond
                    // Int32 range are accepted here, while the other readers would throw on them.
                    dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(sLocationDate));
                    dw_list.SetItemString(ll_row, "bankmemo", d_memo);
                    dw_list.SetItemString(ll_row, "o_bankmemo", d_memo);

                }
            }
            catch (Exception ex)
            {
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오."
                    + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                File.Delete(sFile);
                return false;
            }


            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);
            File.Delete(sFile);
            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

    }
}
