/*
 * Loads exported statement files into the dw_list DataWindow, with one loader for each file
 * layout. The entry points getFromBC, getFromLotte and getFromKB show openFileDialog1. They either
 * scan the raw text or re-save the file, then hand off to a loader that makes the content readable
 * by the Jet OLE DB provider: HTML is filtered and re-encoded to UTF-16, quoted text is rebuilt as
 * an HTML table, and workbooks are re-saved through Excel or opened as they are. Each loader
 * reuses the form's oleDbConnection2 and oleDbCommand1 and reads the first table the provider
 * lists. It closes the connection, then clears dw_list and fills notedate, paymonthtext,
 * notecompany, bankmemo and notemoney for each data row. On failure a warning box is shown and
 * false is returned. On success the loader deletes the temporary files it created and calls
 * checkCardMemo.
 */
using System;
using System.Windows.Forms;
using Sybase.DataWindow;



namespace millionaireMain
{
    public partial class FormCardToNote : Form
    {
        #region Boyau
        /// <summary>
        /// Copies the HTML table from as_file into a UTF-16 .htm file, reads that file back through
        /// Jet's HTML import, and fills dw_list from its rows. It returns false after a warning if
        /// the copy, the open, the table lookup, the fill or any row conversion fails. It returns
        /// true after the temporary file is deleted and checkCardMemo has run.
        /// </summary>
        private bool getFromBC_Pay(string as_file)
        {
            string file = as_file;
            string strSQL = "";
            string template = "";
            string tablename = "";
            // The temporary file sits next to the source with an .htm extension, and every square
            // bracket in the whole path becomes a doubled parenthesis. For example,
            // C:\a\card[1].xls becomes C:\a\card((1)).htm.
            string tmpFile = System.IO.Path.ChangeExtension(file, "htm").Replace("[", "((").Replace("]", "))");

            bool bTable = false;

            try
            {
                // The source is read in the system default code page and written back as UTF-16
                // (Encoding.Unicode), so the HTML import sees the re-encoded text rather than the
                // original bytes.
                System.IO.FileStream infile = new System.IO.FileStream(file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.FileStream outfile = new System.IO.FileStream(tmpFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                System.IO.StreamReader readfile = new System.IO.StreamReader(infile, System.Text.Encoding.Default);
                System.IO.StreamWriter writefile = new System.IO.StreamWriter(outfile, System.Text.Encoding.Unicode);

                readfile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                writefile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while (readfile.Peek() > -1)
                {
                    template = readfile.ReadLine();
                    // Header cells are turned into ordinary cells, so header and data rows have
                    // the same shape. The replacement is plain text and applies to any "TH" on the
                    // line, including the closing tags.
                    template = template.Replace("TH", "TD");

                    template = template.Replace("class=ac", "");
                    template = template.Replace("class=ar", "");
                    template = template.Replace("class=tbl", "");
                    template = template.Replace("<TBODY>", "");
                    template = template.Replace("<BR>", "");
                    template = template.Replace("</TBODY>", "");
                    template = template.Replace("<!--// 2007-08-06 수정 -->", "");
                    template = template.Replace("</BODY>", "");
                    template = template.Replace("</HTML>", "");
                    template = template.Replace("class=\"st ac\"", "");
                    // Removing the class attributes above leaves tags such as "<TD class=ac>" as
                    // "<TD >", and this step collapses them to "<TD>".
                    template = template.Replace(" >", ">");


                    // Lines starting with <COL are never written. Nothing is written until the
                    // first line that contains "<TABLE", and from then on every non-blank line is
                    // copied, so anything before the table (head, scripts, titles) is dropped.
                    if (!template.StartsWith("<COL"))
                    {
                        if (template.IndexOf("<TABLE") > -1)
                        {
                            bTable = true;
                        }

                        if (bTable)
                        {
                            if (template.Trim() != "")
                            {
                                writefile.WriteLine(template);
                            }
                        }
                        // The test is case-sensitive, so only a lowercase "</table>" ends the
                        // copy. If no such line appears, copying goes on to the end of the file.
                        if (template.IndexOf("</table>") > -1)
                        {
                            break;
                        }
                    }

                }

                readfile.Close();
                writefile.Close();


                infile.Close();
                outfile.Close();
            }
            catch (Exception)
            {
                // Any exception while opening, reading or writing the two files lands here. The
                // streams are not closed on this path, and the method reports failure without
                // touching dw_list.
                MessageBox.Show("해당 엑셀 파일이 열려있습니다." + "\r\n\r\n" +
                    "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.",
                    "알림",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            // HDR=YES makes the first table row the column names, so it never reaches the row
            // loop. IMEX=1 asks the provider to read mixed-type columns as text.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            // The restriction array keeps only schema entries whose type is "TABLE". The first
            // entry returned supplies the table name used in the select. An empty list means the
            // HTML held no table Jet could parse.
            System.Data.DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            if (dt.Rows.Count == 0)
            {
                oleDbConnection2.Close();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            tablename = dt.Rows[0]["Table_Name"].ToString();

            // The table name is wrapped in brackets because HTML-import table names can contain
            // spaces or other characters not allowed in a plain identifier.
            strSQL = " select * from [" + tablename + "] ";
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(strSQL, oleDbConnection2);
            System.Data.DataSet dtset = new System.Data.DataSet();

            using (System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(strSQL, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(dtset);
                }
                catch (Exception)
                {
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                    "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                    "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                    "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                    "알림",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    oleDbConnection2.Close();
                    return false;
                }
            }

            System.Data.DataTable dt1 = dtset.Tables[0];
            // dw_list is cleared only after the data has been loaded into dtset, so a failure in
            // any earlier step leaves the previous list on screen unchanged.
            dw_list.Reset();
            int rowno = 0;
            int padYear = DateTime.Now.Year;
            double dMoney = 0;
            strSQL = "";
            oleDbCommand1.Dispose();
            // The rows are already held in dtset, so the connection can be closed before the loop.
            // The next import reassigns the shared connection string.
            oleDbConnection2.Close();
            template = "";

            string szID = "";
            int idx = 0;
            // Repainting is suspended while rows are inserted. Every path out of the loop, success
            // or failure, turns it back on.
            dw_list.SetRedrawOff();
            try
            {
                foreach (System.Data.DataRow dtRow in dt1.Rows)
                {
                    // In a DataWindow, InsertRow(0) appends after the last row, so dw_list keeps
                    // the order of the file.
                    rowno = dw_list.InsertRow(0);

                    szID = dtRow[0].ToString();

                    // The first column is reduced to digits and other characters by stripping
                    // spaces, '-', '/' and '.'. The position of the character 오 then decides
                    // whether the year has four digits or two.
                    strSQL = dtRow[0].ToString().Trim().Replace(" ", "");

                    strSQL = strSQL.Replace("-", "").Trim();
                    strSQL = strSQL.Replace("/", "").Trim();
                    strSQL = strSQL.Replace(".", "").Trim();

                    idx = strSQL.IndexOf("오");

                    // Example: "2023-05-17 오후 3:10" becomes "20230517오후3:10". The character is
                    // found at index 8, so "20230517" is kept. "23/05/17 오후" becomes "230517오후"
                    // with the character at index 6, so "20" plus "230517" gives "20230517". When
                    // the character is absent, IndexOf returns -1 and the six-digit branch is
                    // taken.
                    if (idx > 7)
                    {
                        strSQL = strSQL.Substring(0, 8);
                    }
                    else
                    {
                        // A value shorter than six characters makes Substring throw, which ends
                        // the whole import through the catch below.
                        strSQL = "20" + strSQL.Substring(0, 6);
                    }

                    dw_list.SetItemString(rowno, "notedate", strSQL);
                    dw_list.SetItemString(rowno, "paymonthtext", dtRow[6].ToString().Trim());
                    dw_list.SetItemString(rowno, "notecompany", dtRow[4].ToString().Trim());
                    dw_list.SetItemString(rowno, "bankmemo", dtRow[4].ToString().Trim());

                    // Column 7 holds the amount, and commas, the 원 sign and backslashes are
                    // removed before conversion. When column 6 is blank, the full amount is stored
                    // as is.
                    if (dtRow[6].ToString().Trim() == "")
                    {
                        dMoney = Convert.ToDouble(dtRow[7].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                    }
                    else
                    {
                       // When column 6 has a value, it is read as a whole number and the amount is
                       // divided by it. For example, "120,000" with 3 stores 40000. A non-numeric
                       // value in column 6 throws and goes to the catch.
                       int ipmon = Convert.ToInt32(dtRow[6]);
                       dMoney = Convert.ToDouble(dtRow[7].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", "")) / ipmon;
                    }

                    szID = szID + "_" + dMoney.ToString();

                    dw_list.SetItemDouble(rowno, "notemoney", dMoney);
     
                }
            }
            catch (Exception)
            {
                // Only the row inserted for the failing record is removed. Rows already filled
                // stay in dw_list, and the temporary .htm file is not deleted on this path.
                dw_list.DeleteRow(rowno);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);

            // The temporary file is removed only after a complete load. File.Delete does not throw
            // if the file is already gone.
            System.IO.File.Delete(tmpFile);
            checkCardMemo();
            return true;

        }


        /// <summary>
        /// Asks for a file, reads it through once as text, and then passes it to getFromBC_Pay. It
        /// returns false only when the dialog is cancelled or the file cannot be read.
        /// </summary>
        private bool getFromBC()
        {

            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string file = openFileDialog1.FileName;


            string template = "";

            try
            {
                System.IO.FileStream infile = new System.IO.FileStream(file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.StreamReader readfile = new System.IO.StreamReader(infile, System.Text.Encoding.Default);

                readfile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                while (readfile.Peek() > -1)
                {
                    template = readfile.ReadLine();

                    // The scan stops at the first line holding this header text. Found or not, the
                    // outcome does not change what happens next, so this pass only stops the
                    // import when the file cannot be opened or read.
                    if (template.IndexOf("청구금액</TH>") > -1)
                    {
                        break;
                    }
                }

                readfile.Close();

                infile.Close();
            }
            catch (Exception)
            {

                MessageBox.Show("해당 엑셀 파일이 열려있습니다." + "\r\n\r\n" +
                    "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.",
                    "알림",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }


            // The result of getFromBC_Pay is not passed on. Once the scan succeeds this method
            // returns true, even when the loader reported a failure.
            getFromBC_Pay(file);
            
            return true;

        }

        /// <summary>
        /// Re-saves the chosen workbook through Excel as "&lt;name&gt;_t" and reads the first sheet
        /// of that copy with Jet. It skips the first two rows and fills dw_list. The copy is
        /// deleted on both the success path and the failure paths that follow the open.
        /// </summary>
        private bool getFromLotte()
        {

            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string file = openFileDialog1.FileName;
            string strSQL = "";
            string template = "";
            string tablename = "";
            // No file is written under this name in the method. It is only deleted at the end
            // along with the "_t" copy.
            string tmpFile = System.IO.Path.ChangeExtension(file, "htm");
            int rowCnt = 0;

            // SaveAsNewFile writes the copy next to the original. From here on, file names the
            // copy, so the connection and all later deletions act on it and not on the user's
            // file.
            SaveAsNewFile(file);
            file = file + "_t";

            // HDR=NO keeps every sheet row as data, including any title and header rows, which is
            // why the loop below counts and skips rows.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                System.IO.File.Delete(file);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            System.Data.DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            tablename = dt.Rows[0]["Table_Name"].ToString();

            strSQL = " select * from [" + tablename + "] ";
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(strSQL, oleDbConnection2);
            System.Data.DataSet dtset = new System.Data.DataSet();

            using (System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(strSQL, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(dtset);
                }
                catch (Exception)
                {
                    System.IO.File.Delete(file);
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                    "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                    "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                    "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                    "알림",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    oleDbConnection2.Close();
                    return false;
                }
            }

            System.Data.DataTable dt1 = dtset.Tables[0];
            dw_list.Reset();
            int rowno = 0;

            int padYear = DateTime.Now.Year;
            double dMoney = 0;
            strSQL = "";
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();
            rowCnt = 0;

            string szID = "";

            dw_list.SetRedrawOff();
            try
            {
               
                foreach (System.Data.DataRow dtRow in dt1.Rows)
                {
                    rowCnt++;

                    // rowCnt starts at 1 for the first sheet row. With HDR=NO, the data therefore
                    // starts at the third sheet row.
                    if (rowCnt >= 3)
                    {
                        rowno = dw_list.InsertRow(0);

                        strSQL = dtRow[0].ToString().Trim().Replace(" ", "");

                        strSQL = strSQL.Replace("-", "").Trim();
                        strSQL = strSQL.Replace(".", "").Trim();
                        strSQL = strSQL.Replace("/", "").Trim();

                        szID = ("20" + strSQL + "_" +  dtRow[6].ToString());

                        int idx = strSQL.IndexOf("오");

                        // Unlike getFromBC_Pay, the first eight characters are always taken, so
                        // the date must carry a four-digit year. Shorter values throw and end the
                        // import through the catch.
                        strSQL = strSQL.Substring(0, 8);


                        dw_list.SetItemString(rowno, "notedate", strSQL);
                        // This layout takes paymonthtext from column 4, the merchant text from
                        // column 2 and the amount from column 3.
                        dw_list.SetItemString(rowno, "paymonthtext", dtRow[4].ToString().Trim());
                        dw_list.SetItemString(rowno, "notecompany", dtRow[2].ToString().Trim());
                        dw_list.SetItemString(rowno, "bankmemo", dtRow[2].ToString().Trim());

                        dMoney = Convert.ToDouble(dtRow[3].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                        szID = szID + "_" + dMoney.ToString();

                        dw_list.SetItemDouble(rowno, "notemoney", dMoney);
                    }
                }
            }
            catch (Exception)
            {
                // The "_t" copy is removed before the warning so that a failed row does not leave
                // it behind. Rows already filled stay in dw_list.
                System.IO.File.Delete(file);
                dw_list.DeleteRow(rowno);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

           
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);

            System.IO.File.Delete(file);
            System.IO.File.Delete(tmpFile);
            checkCardMemo();
            return true;

        }

        /// <summary>
        /// Opens ExcelFile in a new Excel instance and saves it as "&lt;ExcelFile&gt;_t", using
        /// SaveAs defaults for everything except the access mode. It then quits Excel. The method
        /// returns true whenever it completes, and any interop exception passes through to the
        /// caller.
        /// </summary>
        public static bool SaveAsNewFile(string ExcelFile)
        {
            Microsoft.Office.Interop.Excel.Application excelApplication = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook workbook = excelApplication.Workbooks.Open(ExcelFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // With alerts off, SaveAs overwrites an existing "_t" file without prompting. The flag
            // is set after Open, so it does not cover prompts raised while the workbook is
            // opening.
            excelApplication.DisplayAlerts = false;
            // The suffix is added after the full name including its extension. For example,
            // "stmt.xls" becomes "stmt.xls_t", and getFromLotte builds the same name.
            string str = String.Format(@"{0}_t", ExcelFile);
            workbook.SaveAs(str, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // Close is asked to save changes, but the workbook now refers to the "_t" copy, so any
            // further save goes there and not to the original.
            workbook.Close(true, null, null);
            excelApplication.Quit();
            // Both COM references are released and a collection is forced so the Excel process can
            // exit after Quit. Objects that are not COM objects (no Excel installed) have nothing to release.
            if (System.Runtime.InteropServices.Marshal.IsComObject(workbook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
            if (System.Runtime.InteropServices.Marshal.IsComObject(excelApplication)) System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApplication);
            workbook = null;
            excelApplication = null;
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Asks for a file and scans its text for a marker. It then sends the file to the
        /// company-card loader if the marker is found, or to the workbook loader if not. It returns
        /// false only when the dialog is cancelled or the scan cannot read the file.
        /// </summary>
        private bool getFromKB()
        {

            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string file = openFileDialog1.FileName;

            string template = "";
            bool bCompanyCard = false;

            try
            {
                System.IO.FileStream infile = new System.IO.FileStream(file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.StreamReader readfile = new System.IO.StreamReader(infile, System.Text.Encoding.Default);

                readfile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                while (readfile.Peek() > -1)
                {
                    template = readfile.ReadLine();

                    // The first line containing this marker decides the path. Files without it,
                    // including files whose bytes never decode to it, go to getFromKB_Pay.
                    if (template.IndexOf("봉사료") > -1)
                    {
                        bCompanyCard = true;
                        break;
                    }
                }

                readfile.Close();

                infile.Close();
            }
            catch (Exception)
            {

                MessageBox.Show("해당 엑셀 파일이 열려있습니다." + "\r\n\r\n" +
                    "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.",
                    "알림",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            // The loader's own true or false is discarded. Once the scan succeeds this method
            // returns true.
            if (!bCompanyCard)
            {
                getFromKB_Pay(file);
            }
            else
            {
                getFromKB_CompanyPay(file);
            }

            return true;

        }

        /// <summary>
        /// Treats the file as quoted, comma-separated text. It re-encodes the text to UTF-16 in a
        /// .htm2 file, rebuilds that as a one-table HTML page in a .htm file, reads the page with
        /// Jet's HTML import and fills dw_list. Both generated files are deleted only on success.
        /// </summary>
        private bool getFromKB_CompanyPay(string as_file)
        {
            string file = as_file;
            string strSQL = "";
            string template = "";
            string tablename = "";
            // tmpFile holds a UTF-16 copy of the CSV, and chgFile holds the HTML table built from
            // it. Both sit next to the source, named by changing its extension.
            string tmpFile = System.IO.Path.ChangeExtension(file, "htm2");
            string chgFile = System.IO.Path.ChangeExtension(file, "htm");

           
            try
            {

                // The first pass copies the source line by line into tmpFile without changing
                // anything except the encoding. The original is read in the default code page and
                // the copy is written in UTF-16 with its byte-order mark.
                System.IO.FileStream infile = new System.IO.FileStream(file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.FileStream outfile = new System.IO.FileStream(tmpFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.FileStream outfile1 = new System.IO.FileStream(chgFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                System.IO.StreamReader readfile = new System.IO.StreamReader(infile, System.Text.Encoding.Default);
                System.IO.StreamWriter writefile = new System.IO.StreamWriter(outfile, System.Text.Encoding.Unicode);
                System.IO.StreamWriter writefile1 = new System.IO.StreamWriter(outfile1, System.Text.Encoding.Unicode);


                readfile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                writefile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                writefile1.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while (readfile.Peek() > -1)
                {
                    template = readfile.ReadLine();
                    writefile.WriteLine(template);
                }

                readfile.Close();
                writefile.Close();

                infile.Close();
                outfile.Close();

                // Although Encoding.Default is passed, this StreamReader constructor detects
                // byte-order marks, so the mark written above makes it read tmpFile back as
                // UTF-16.
                System.IO.FileStream infilea = new System.IO.FileStream(tmpFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.StreamReader readfilea = new System.IO.StreamReader(infilea, System.Text.Encoding.Default);

                readfilea.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                // Each source line becomes one <tr>. A quote followed by a comma closes a cell and
                // every remaining quote opens one, so a comma inside a quoted value such as
                // "10,000" stays in the cell. Example: "a","b","10,000" becomes
                // <tr><td>a</td><td>b</td><td>10,000<td></tr>. The order of the three Replace
                // calls matters, because the closing forms must be consumed before bare quotes are
                // turned into <td>.
                writefile1.WriteLine("<table>");
                while (readfilea.Peek() > -1)
                {
                    template = readfilea.ReadLine();
                    template = template.Replace("\"\\n", "</td>");
                    template = template.Replace("\",", "</td>");
                    template = template.Replace("\"", "<td>");
                    writefile1.WriteLine("<tr>" + template + "</tr>");
                }
                writefile1.WriteLine("</table>");

                readfilea.Close();
                writefile1.Close();


                infilea.Close();
                outfile1.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("해당 엑셀 파일이 열려있습니다2." + "\r\n\r\n" +
                    "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.",
                    "알림",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            // HDR=YES makes the first text line the column names, so the loop below sees only the
            // lines after it.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + chgFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                // The messages in this method and in getFromKB_Pay end in different digits (2 to
                // 5) at different steps, so the failing step can be told from the dialog text.
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            System.Data.DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            if (dt.Rows.Count == 0)
            {
                oleDbConnection2.Close();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            tablename = dt.Rows[0]["Table_Name"].ToString();

            strSQL = " select * from [" + tablename + "] ";
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(strSQL, oleDbConnection2);
            System.Data.DataSet dtset = new System.Data.DataSet();

            using (System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(strSQL, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(dtset);
                }
                catch (Exception)
                {
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다4.\r\n\r\n" +
                                    "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                    "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                    "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                    "알림",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    oleDbConnection2.Close();
                    return false;
                }
            }

            System.Data.DataTable dt1 = dtset.Tables[0];
            // As in the other loaders, the list is cleared only after the data has been read, and
            // rows are appended with InsertRow(0).
            dw_list.Reset();
            int rowno = 0;

            int padYear = DateTime.Now.Year;
            double dMoney = 0;
            strSQL = "";
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();
          
            string szID = "";

            dw_list.SetRedrawOff();
            try
            {
                foreach (System.Data.DataRow dtRow in dt1.Rows)
                {
                    rowno = dw_list.InsertRow(0);

                    // This layout keys on column 2 for the date, column 3 for paymonthtext, column
                    // 11 for the merchant text and column 8 for the amount.
                    szID = dtRow[2].ToString();

                    strSQL = dtRow[2].ToString().Trim().Replace(" ", "");

                    strSQL = strSQL.Replace("-", "").Trim();
                    strSQL = strSQL.Replace("/", "").Trim();
                    strSQL = strSQL.Replace(".", "").Trim();

                    // Separators are stripped but the value is not cut to eight characters, so any
                    // time part left in the cell reaches notedate as it is.
                    dw_list.SetItemString(rowno, "notedate", strSQL);
                    dw_list.SetItemString(rowno, "paymonthtext", dtRow[3].ToString().Trim());
                    dw_list.SetItemString(rowno, "notecompany", dtRow[11].ToString().Trim());
                    dw_list.SetItemString(rowno, "bankmemo", dtRow[11].ToString().Trim());

                    dMoney = Convert.ToDouble(dtRow[8].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                    szID = szID + "_" + dMoney.ToString();

                    dw_list.SetItemDouble(rowno, "notemoney", dMoney);
                }
            }
            catch (Exception E)
            {
                // The raw exception message is shown before the general warning. Then only the
                // failing row is removed, and both generated files stay on disk.
                MessageBox.Show(E.Message);
                dw_list.DeleteRow(rowno);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다5.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);

            // Both generated files are deleted only on this path.
            System.IO.File.Delete(chgFile);
            System.IO.File.Delete(tmpFile);
            checkCardMemo();
            return true;

        }

        /// <summary>
        /// Opens as_file directly as an Excel 8.0 workbook and reads its first sheet. It skips the
        /// leading rows and fills dw_list with each new row placed at the top. No temporary file is
        /// created here.
        /// </summary>
        private bool getFromKB_Pay(string as_file)
        {
            string file = as_file;
            string strSQL = "";
            string template = "";
            string tablename = "";
            
            string tmpFile = System.IO.Path.ChangeExtension(file, "htm2");
            string chgFile = System.IO.Path.ChangeExtension(file, "htm");
            int rowCnt = 0;              

            // No IMEX=1 is given, unlike the other loaders, so columns are not forced to text.
            // HDR=YES consumes the first sheet row as column names.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + file + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            System.Data.DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            tablename = dt.Rows[0]["Table_Name"].ToString();

            strSQL = " select * from [" + tablename + "] ";
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(strSQL, oleDbConnection2);
            System.Data.DataSet dtset = new System.Data.DataSet();

            using (System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(strSQL, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(dtset);
                }
                catch (Exception)
                {
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다4.\r\n\r\n" +
                                    "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                    "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                    "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                    "알림",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    oleDbConnection2.Close();
                    return false;
                }
            }

            System.Data.DataTable dt1 = dtset.Tables[0];
            dw_list.Reset();
            int rowno = 0;

           

            int padYear = DateTime.Now.Year;
            double dMoney = 0;
            strSQL = "";
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();
            rowCnt = 0;
            string szID = "";

            dw_list.SetRedrawOff();
            try
            {
                foreach (System.Data.DataRow dtRow in dt1.Rows)
                {
                    rowCnt++;

                    // The header row has already been consumed, so dataset row 7 is sheet row 8,
                    // and the six rows before it are skipped.
                    if (rowCnt >= 7)
                    {
                        // InsertRow(1) inserts before the current first row. Each record therefore
                        // lands at the top, and dw_list ends up in the reverse of the sheet order.
                        rowno = dw_list.InsertRow(1);

                        szID = dtRow[0].ToString();

                        strSQL = dtRow[0].ToString().Trim().Replace(" ", "");

                        strSQL = strSQL.Replace("-", "").Trim();
                        strSQL = strSQL.Replace("/", "").Trim();
                        strSQL = strSQL.Replace(".", "").Trim();

                        // The date needs at least eight characters after stripping. A shorter
                        // value throws and ends the import through the catch.
                        strSQL = strSQL.Substring(0, 8);
                        dw_list.SetItemString(rowno, "notedate", strSQL);
                        dw_list.SetItemString(rowno, "paymonthtext", dtRow[6].ToString().Trim());
                        dw_list.SetItemString(rowno, "notecompany", dtRow[3].ToString().Trim());
                        dw_list.SetItemString(rowno, "bankmemo", dtRow[3].ToString().Trim());

                        // This layout takes the amount from column 4, after the same comma, 원 and
                        // backslash removal as the other loaders.
                        dMoney = Convert.ToDouble(dtRow[4].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                        szID = szID + "_" + dMoney.ToString();

                        dw_list.SetItemDouble(rowno, "notemoney", dMoney);
                    }
                }
            }
            catch (Exception E)
            {
                // This catch does not call DeleteRow, so the row being filled when the exception
                // occurred stays in dw_list together with the rows before it.
                MessageBox.Show(E.Message);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다5.\r\n\r\n" +
                                "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.",
                                "알림",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);
                     
            // There are no temporary files to remove here, so success goes straight to
            // checkCardMemo.
            checkCardMemo();
            return true;

        }


        #endregion


    }
}
