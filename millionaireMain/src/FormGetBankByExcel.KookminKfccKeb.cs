/*
 * Imports bank transaction exports into the form's dw_list, one method per export layout, with
 * each method returning true after a success message and false after a warning. The two KB methods
 * take a file path and preprocess it first: they copy the file to tmpFile.htm with a line break
 * after every tag end, then copy the second table with the given markup into tmpFile2.htm and read
 * that through Jet's HTML Import. getFromKFCC and getFromKEB ask for a file through
 * openFileDialog1 and read the first sheet of the workbook directly through Jet's Excel 8.0
 * reader. All four share the oleDbConnection2 and oleDbCommand1 fields and overwrite the
 * connection string on each call. Every method reads the whole sheet into a DataSet and closes the
 * connection before dw_list is reset. It then fills one list row per source row with a date, an
 * amount and its type code, a balance and a memo, each taken from a fixed column position.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions; //정규표현식

namespace millionaireMain
{
    public partial class FormGetBankByExcel : Form
    {
        //국민은행 '기업' 엑셀 파일 읽기
        private bool getFromKB_Company(string as_file)
        {
            string filename = as_file;
            string sql = "";
            string sheets = "";
            string tmpangel = "";
            bool startflag = false;
            // Both temp names are relative paths, so the files are created in the process's
            // current directory, and getFromKB_Person uses the same two names.
            string tmpfile = "tmpFile.htm";

            string tmpfile2 = "tmpFile2.htm";
            string linetext = "";


            FileStream fs, fs2;
            StreamReader sr;
            StreamWriter sw;

            FileStream fs12, fs22;
            StreamReader sr2;
            StreamWriter sw2;

            int allcnt;

            DataTable tbl;
            string refer = "";
            long tmpIntMoney = 0;


            DataSet ds;


            try
            {
                // FileMode.OpenOrCreate below does not truncate an existing file, so without these
                // deletes a shorter new copy would leave the tail of an older one behind;
                // File.Delete does not throw when the file is absent, so no existence check is
                // needed.
                File.Delete(tmpfile);
                File.Delete(tmpfile2);

                fs = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read);
                fs2 = new FileStream(tmpfile, FileMode.OpenOrCreate, FileAccess.Write);

                // The source is decoded with Encoding.Default, and the copy is written as UTF-16
                // so the second pass always reads one encoding.
                sr = new StreamReader(fs, System.Text.Encoding.Default);
                sw = new StreamWriter(fs2, System.Text.Encoding.Unicode);

                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    linetext = sr.ReadLine();

                    // A break after every '>' puts each tag end on its own line, so the second
                    // pass can find the table opening and the "</table" close by line. For
                    // example, "<tr><td>1</td>" is written as the lines "<tr>", "<td>" and
                    // "1</td>".
                    linetext = linetext.Replace(">", ">" + Environment.NewLine);

                    sw.WriteLine(linetext);
                }
                // The writer must be closed before tmpFile.htm is reopened for reading, or the
                // buffered text would not yet be on disk.
                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();

                fs12 = new FileStream(tmpfile, FileMode.OpenOrCreate, FileAccess.Read);
                fs22 = new FileStream(tmpfile2, FileMode.OpenOrCreate, FileAccess.Write);


                // Encoding.Default is passed here, but this StreamReader constructor still detects
                // byte order marks, so the UTF-16 mark written by the first pass selects Unicode
                // decoding.
                sr2 = new StreamReader(fs12, System.Text.Encoding.Default);
                sw2 = new StreamWriter(fs22, System.Text.Encoding.Unicode);

                sr2.BaseStream.Seek(0, SeekOrigin.Begin);
                sw2.BaseStream.Seek(0, SeekOrigin.Begin);

                allcnt = 0;
                while (sr2.Peek() > -1)
                {
                    linetext = sr2.ReadLine();

                    // The match is literal, so a different width, quote style or attribute order
                    // in the export means the table is not counted.
                    if (linetext.IndexOf("<table width='605' border='1' cellspacing='1' cellpadding='4'>") > -1)
                    {
                        allcnt++;
                    }

                    // startflag is never cleared in this loop, so once the second matching table
                    // opens, the copy continues even if allcnt goes past 2.
                    if (allcnt == 2)
                    {
                        startflag = true;
                    }

                    if (startflag == true)
                    {
                        sw2.WriteLine(linetext);
                    }

                    // The end test comes after the write, so the "</table" line is copied too and
                    // the extracted file holds one closed table. With fewer than two matching
                    // tables, no table lines reach tmpFile2.htm.
                    if (startflag == true && linetext.IndexOf("</table") > -1)
                    {
                        break;
                    }

                }

                sr2.Close();
                sw2.Close();
                fs12.Close();
                fs22.Close();

            }
            catch (Exception e)
            {
                // Any exception from either pass lands here, and the message names an open source
                // file as the cause whatever the exception was.
                File.Delete(tmpfile);
                File.Delete(tmpfile2);

                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }


            // HTML Import lets Jet treat the extracted table as a table. HDR=YES takes its first
            // row as column names, and IMEX=1 returns columns of mixed types as text.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpfile2 +
                "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";


            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception e)
            {
                File.Delete(tmpfile);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // The schema query lists objects of type TABLE, and only the first entry's name is
            // used below.
            tbl = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // An empty list means Jet found no table in tmpFile2.htm, as when the second matching
            // table was never found.
            if (tbl.Rows.Count == 0)
            {
                oleDbConnection2.Close();
                File.Delete(tmpfile);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            sheets = tbl.Rows[0]["Table_Name"].ToString();

            // Brackets around the name keep the query valid when the table name holds spaces or
            // symbols.
            sql = " select * from [" + sheets + "] ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);

            ds = new DataSet();

            OleDbDataAdapter DataAdapter12 = new OleDbDataAdapter(sql, oleDbConnection2);



            //데이타 어댑터를 Fill 시키면 Table과 column 이름을 가져옴
            try
            {
                // A Fill error is shown in a message box, and the method then closes the
                // connection and returns false.
                DataAdapter12.Fill(ds);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

                oleDbConnection2.Close();
                File.Delete(tmpfile);

                return false;
            }
            finally
            {
                // The finally block disposes the adapter on both paths, including before the
                // return in the catch block.
                DataAdapter12.Dispose();
            }


            tbl = ds.Tables[0];

            // dw_list is reset only after the data is read, so a failure in any earlier step
            // returns before the list is touched.
            dw_list.Reset();


            int newrow = 0;


            oleDbCommand1.Dispose();
            // The rows now live in the in-memory DataSet, so the loop below does not need the
            // connection.
            oleDbConnection2.Close();


            startflag = false;
            int totalcnt = 0;
            string noUse = "";

            //엑셀에서 읽어서 데이터 윈도우에 붙이기 처리

            dw_list.SetRedrawOff();

            try
            {
                // Each row's fields come from fixed column positions: 0 is the date, 4 and 3 the
                // memo, 5 and 6 the amounts and 7 the balance. The export's column order must
                // match these indexes.
                foreach (DataRow row in tbl.Rows)
                {
                    totalcnt++;

                    if (totalcnt < 1) { continue; }
                    
                    if (row[0].ToString().Trim() == "") continue;
                    
                    // newrow is the index InsertRow returns, and every write in this iteration
                    // targets it.
                    newrow = dw_list.InsertRow(1);

                    // Spaces, dashes, slashes and dots are removed and the first eight characters
                    // are kept, so "yyyy.MM.dd hh:mm" becomes "yyyyMMddhh:mm" and then "yyyyMMdd".
                    // Fewer than eight characters left makes Substring throw, which ends the
                    // import through the outer catch.
                    tmpangel = row[0].ToString().Trim().Replace(" ", "");
                    tmpangel = tmpangel.Replace("-", "").Trim();
                    tmpangel = tmpangel.Replace("/", "").Trim();
                    tmpangel = tmpangel.Replace(".", "").Trim();

                    tmpangel.IndexOf("오");

                    noUse = tmpangel.Substring(0, 8);

                    dw_list.SetItemString(newrow, "noteDate", noUse);
                    dw_list.SetItemString(newrow, "o_bankdate", noUse);

                    // Column 3 is used as the memo only when column 4 is empty or holds nothing
                    // but spaces.
                    refer = row[4].ToString();
                    if (refer.Replace(" ", "") == "")
                    {
                        refer = row[3].ToString();
                    }

                    //입금
                    try
                    {
                        // An index past the last column throws IndexOutOfRangeException at row[5],
                        // and this catch turns it into "0", so the row gets no amount from this
                        // column.
                        tmpangel = row[5].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        // A blank cell, text, a decimal such as "1500.5", or a value beyond the
                        // Int64 range throws here and counts as 0, so no amount is written for
                        // that column.
                        tmpIntMoney = Convert.ToInt64(tmpangel);

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpIntMoney = 0;
                    }

                    // For example, "1,500원" is stripped to "1500" and converts to 1500, which is
                    // above zero, so both amount columns get 1500 and notetype gets "2". Zero,
                    // negative or unconvertible values write nothing here.
                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "2");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }


                    //출금
                    try
                    {
                        tmpangel = row[6].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        tmpIntMoney = Convert.ToInt64(tmpangel);
                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpIntMoney = 0;
                    }


                    // This block runs after the column 5 block, so when both columns are positive,
                    // the column 6 amount and notetype "1" overwrite the earlier values.
                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "1");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }
                    

                    //잔액
                    tmpangel = row[7].ToString().Replace(",", "");
                    tmpangel = tmpangel.Replace(" ", "");
                    tmpangel = tmpangel.Replace("원", "");

                    // The balance has no local catch, so a value that does not convert, or a
                    // missing column 7, ends the import through the outer catch. A blank cell
                    // becomes "0" first and is stored as 0.
                    if (tmpangel.Trim() == "") tmpangel = "0";

                    dw_list.SetItemDouble(newrow, "bankremain", Convert.ToInt64(tmpangel));



                    // The memo goes into both bankmemo and o_bankmemo, in the same way the date
                    // and amount are each written to a plain column and an o_ column.
                    dw_list.SetItemString(newrow, "bankmemo", refer);
                    dw_list.SetItemString(newrow, "o_bankmemo", refer);
                }

            }
            catch (Exception e)
            {
                //파일은 열려있지만 엑셀포멧이 맞지않을때 빈 줄은 지워줌
                dw_list.DeleteRow(newrow);

                // Only the row at newrow is deleted; rows added in earlier iterations stay in the
                // list.
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Redraw is switched back on before returning, or the list would stay frozen after
                // a failed import.
                dw_list.SetRedrawOn();
                File.Delete(tmpfile);

                return false;
            }


            // Redraw is turned back on here as well as in the error path above.
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();

            // Only tmpFile.htm is removed here; tmpFile2.htm stays until the next KB import
            // deletes both files at its start.
            File.Delete(tmpfile);


            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);


            return true;


        }


        //국민은행 '개인' 엑셀 파일 읽기
        private bool getFromKB_Person(string as_file)
        {
            string filename = as_file;
            string sql = "";
            string sheets = "";
            string tmpangel = "";
            bool startflag = false;
            string tmpfile = "tmpFile.htm";

            string tmpfile2 = "tmpFile2.htm";
            string linetext = "";


            FileStream fs, fs2;
            StreamReader sr;
            StreamWriter sw;

            FileStream fs12, fs22;
            StreamReader sr2;
            StreamWriter sw2;

            int allcnt;

            DataTable tbl;
            string refer = "";
            long tmpIntMoney = 0;


            DataSet ds;


            try
            {
                File.Delete(tmpfile);
                File.Delete(tmpfile2);

                fs = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read);
                fs2 = new FileStream(tmpfile, FileMode.OpenOrCreate, FileAccess.Write);

                // Unlike the company import, the source here is decoded as UTF-8, and the copy is
                // still written as UTF-16.
                sr = new StreamReader(fs, System.Text.Encoding.UTF8);
                sw = new StreamWriter(fs2, System.Text.Encoding.Unicode);

                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);


                while (sr.Peek() > -1)
                {
                    linetext = sr.ReadLine();

                    linetext = linetext.Replace(">", ">" + Environment.NewLine);
                    
                    sw.WriteLine(linetext);
                }

                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();

                // tmpFile2.htm was already deleted at the top; deleting it again right before it
                // is reopened keeps the write starting from an empty file.
                File.Delete(tmpfile2);

                fs12 = new FileStream(tmpfile, FileMode.OpenOrCreate, FileAccess.Read);
                fs22 = new FileStream(tmpfile2, FileMode.OpenOrCreate, FileAccess.Write);

                sr2 = new StreamReader(fs12, System.Text.Encoding.Default);
                sw2 = new StreamWriter(fs22, System.Text.Encoding.Unicode);

                sr2.BaseStream.Seek(0, SeekOrigin.Begin);
                sw2.BaseStream.Seek(0, SeekOrigin.Begin);

                allcnt = 0;
                while (sr2.Peek() > -1)
                {
                    linetext = sr2.ReadLine();

                    if (linetext.IndexOf("<table width='605' border='1' cellspacing='1' cellpadding='4'>") > -1)
                    {
                        allcnt++;
                    }

                    if (allcnt == 2)
                    {
                        startflag = true;
                    }

                    if (startflag == true)
                    {
                        sw2.WriteLine(linetext);
                    }

                    if (startflag == true && linetext.IndexOf("</table") > -1)
                    {
                        break;
                    }

                }

                sr2.Close();
                sw2.Close();
                fs12.Close();
                fs22.Close();

            }
            catch (Exception e)
            {
                // This catch deletes tmpFile.htm only, and the message again names an open file as
                // the cause whatever the exception was.
                File.Delete(tmpfile);

                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }


            // These are the same HTML Import settings as in the company import, applied to the
            // extracted table.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpfile2 +
                "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";


            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception e)
            {
                // No temp file is deleted on this path, and the next KB import removes both at its
                // start.
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            tbl = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            if (tbl.Rows.Count == 0)
            {
                oleDbConnection2.Close();
                File.Delete(tmpfile);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            sheets = tbl.Rows[0]["Table_Name"].ToString();

            sql = " select * from [" + sheets + "] ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);

            ds = new DataSet();

            OleDbDataAdapter DataAdapter12 = new OleDbDataAdapter(sql, oleDbConnection2);



            //데이타 어댑터를 Fill 시키면 Table과 column 이름을 가져옴
            try
            {
                DataAdapter12.Fill(ds);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

                oleDbConnection2.Close();
                File.Delete(tmpfile);

                return false;
            }
            finally
            {
                DataAdapter12.Dispose();
            }


            tbl = ds.Tables[0];

            dw_list.Reset();


            int newrow = 0;


            oleDbCommand1.Dispose();
            oleDbConnection2.Close();


            startflag = false;
            string noUse = "";

            //엑셀에서 읽어서 데이터 윈도우에 붙이기 처리


            dw_list.SetRedrawOff();

            try
            {
                // The column positions sit one to the left of the company layout: 0 is the date, 3
                // and 2 the memo, 4 and 5 the amounts and 6 the balance. Unlike the company loop,
                // no row counter is kept here.
                foreach (DataRow row in tbl.Rows)
                {
                    if (row[0].ToString().Trim() == "") continue;

                    // Rows are inserted with InsertRow(0), where the company import passes 1, and
                    // newrow holds the returned index for this iteration's writes.
                    newrow = dw_list.InsertRow(0);

                    tmpangel = row[0].ToString().Trim().Replace(" ", "");
                    tmpangel = tmpangel.Replace("-", "").Trim();
                    tmpangel = tmpangel.Replace("/", "").Trim();
                    tmpangel = tmpangel.Replace(".", "").Trim();

                    tmpangel.IndexOf("오");

                    noUse = tmpangel.Substring(0, 8);

                    dw_list.SetItemString(newrow, "noteDate", noUse);
                    dw_list.SetItemString(newrow, "o_bankdate", noUse);

                    // The memo is trimmed, and column 2 is used only when column 3 is empty after
                    // trimming.
                    refer = row[3].ToString().Trim();
                    if (refer.Trim() == "")
                    {
                        refer = row[2].ToString().Trim();
                    }

                    //입금
                    try
                    {
                        tmpangel = row[4].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        tmpIntMoney = Convert.ToInt64(tmpangel);

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpIntMoney = 0;
                    }

                    // For example, "12,000 원" becomes "12000", which is positive, so it is written
                    // with notetype "2". A blank or non-numeric cell fails to convert and writes
                    // nothing.
                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "2");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }


                    //출금
                    try
                    {
                        tmpangel = row[5].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");
                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        tmpIntMoney = Convert.ToInt64(tmpangel);
                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpIntMoney = 0;
                    }

                    // Column 5 is handled after column 4, so when both are positive its amount and
                    // notetype "1" replace the earlier ones.
                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "1");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }

                    //잔액
                    tmpangel = row[6].ToString().Replace(",", "");
                    tmpangel = tmpangel.Replace(" ", "");
                    tmpangel = tmpangel.Replace("원", "");

                    // A blank balance becomes "0" before conversion, so it is stored as 0 rather
                    // than throwing.
                    if (tmpangel.Trim() == "") tmpangel = "0";

                    // Unlike the company import, a balance that does not convert is stored as 0
                    // here, so a bad balance cell does not stop the import.
                    try
                    {
                        dw_list.SetItemDouble(newrow, "bankremain", Convert.ToInt64(tmpangel));
                    }
                    catch (Exception ex)
                    {
                        dw_list.SetItemDouble(newrow, "bankremain", 0);

                    }

                    dw_list.SetItemString(newrow, "bankmemo", refer);
                    dw_list.SetItemString(newrow, "o_bankmemo", refer);


                }

            }
            catch (Exception e)
            {
                //파일은 열려있지만 엑셀포멧이 맞지않을때 빈 줄은 지워줌
                dw_list.DeleteRow(newrow);
                // tmpFile.htm is not deleted on this path or on success below; the next KB import
                // clears it at its start.
                dw_list.SetRedrawOn();

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }


            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();


            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);


            return true;
        }


        private bool getFromKFCC()
        {
            // This method picks its own file through openFileDialog1 and reads the workbook
            // directly, with no temporary HTML copy.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string filename = openFileDialog1.FileName;
            string sql = "";
            string sheets = "";
            string tmpangel = "";
            DataTable tbl;
            string refer = "";
            long tmpIntMoney = 0;
            string noUse = "";


            DataSet ds;

            // Excel 8.0 selects Jet's .xls reader. HDR=YES takes the sheet's first row as column
            // names, and IMEX=1 returns mixed-type columns as text.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + filename +
                "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";


            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            tbl = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            sheets = tbl.Rows[0]["Table_Name"].ToString();

            sql = " select * from [" + sheets + "] ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);

            ds = new DataSet();

            OleDbDataAdapter DataAdapter12 = new OleDbDataAdapter(sql, oleDbConnection2);



            //데이타 어댑터를 Fill 시키면 Table과 column 이름을 가져옴
            try
            {
                DataAdapter12.Fill(ds);

            }
            catch (Exception ex)
            {
                // A Fill failure only shows the message, and the method goes on and relies on the
                // Tables.Count check below to stop.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                DataAdapter12.Dispose();
            }


            // No table in the DataSet means nothing was read, so the command and connection are
            // released and false is returned with no further message.
            if (ds.Tables.Count == 0)
            {
                oleDbCommand1.Dispose();
                oleDbConnection2.Close();

                return false;
            }

            tbl = ds.Tables[0];

            dw_list.Reset();


            int newrow = 0;


            oleDbCommand1.Dispose();
            oleDbConnection2.Close();


            int totalcnt = 0;

            //엑셀에서 읽어서 데이터 윈도우에 붙이기 처리


            dw_list.SetRedrawOff();

            try
            {
                foreach (DataRow row in tbl.Rows)
                {
                    totalcnt++;
                    
                    // The first 16 DataRows are skipped, so the 17th row after the header row is
                    // the first one examined.
                    if (totalcnt < 17) { continue; }

                    if (row[0].ToString().Trim() == "")
                    {
                        continue;
                    }

                    // Rows whose first cell contains 합계 are skipped, so a totals line is not
                    // imported as a transaction.
                    if (row[0].ToString().IndexOf("합계") > -1)
                    {
                        continue;
                    }

                    newrow = dw_list.InsertRow(1);

                    // Only dots are removed before eight characters are taken, so "yyyy.MM.dd"
                    // gives "yyyyMMdd". A first cell shorter than eight characters after that
                    // throws to the outer catch.
                    dw_list.SetItemString(newrow, "noteDate", row[0].ToString().Replace(".", "").Substring(0, 8));
                    dw_list.SetItemString(newrow, "o_bankdate", row[0].ToString().Replace(".", "").Substring(0, 8));

                    //대표 적요
                    refer = row[3].ToString();


                    try
                    {
                        // Here column 6 is read first and writes notetype "1". Column 5 follows
                        // with notetype "2", so column 5 wins when both are positive. The memo is
                        // column 3, with no fallback column.
                        tmpangel = row[6].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        tmpIntMoney = Convert.ToInt64(tmpangel);

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        //입금 항목에 문자열이 포함된 경우 0으로 입력됨
                        tmpIntMoney = 0;
                    }

                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "1");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }
                    


                    try
                    {
                        tmpangel = row[5].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");

                        // Mapping a blank cell to "0" gives the same result as a failed
                        // conversion: a value of 0, which writes nothing.
                        if (tmpangel.Trim() == "")
                        {
                            tmpangel = "0";
                        }
                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        tmpIntMoney = Convert.ToInt64(tmpangel);

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        //출금 항목에 문자열이 포함된 경우 0으로 입력됨
                        tmpIntMoney = 0;
                    }

                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "2");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }
                    

                    //잔액
                    tmpangel = row[7].ToString().Replace(",", "");
                    tmpangel = tmpangel.Replace(" ", "");
                    tmpangel = tmpangel.Replace("원", "");

                    // The balance comes from column 7. As in the company import, it has no local
                    // catch, so a value that does not convert ends the import.
                    if (tmpangel.Trim() == "") tmpangel = "0";

                    dw_list.SetItemDouble(newrow, "bankremain", Convert.ToInt64(tmpangel));



                    dw_list.SetItemString(newrow, "bankmemo", refer);
                    dw_list.SetItemString(newrow, "o_bankmemo", refer);
                }

            }
            catch (Exception e)
            {
                //파일은 열려있지만 엑셀포멧이 맞지않을때 빈 줄은 지워줌
                dw_list.DeleteRow(newrow);
                dw_list.SetRedrawOn();

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();


            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }


        private bool getFromKEB()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string filename = openFileDialog1.FileName;
            string sql = "";
            string sheets = "";
            string tmpangel = "";
            DataTable tbl;
            string refer = "";
            long tmpIntMoney = 0;
            string noUse = "";


            DataSet ds;

            // The flow matches getFromKFCC, but IMEX is not set here, so column types follow Jet's
            // own detection instead of mixed columns being forced to text.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + filename +
                "\";Extended Properties=\"Excel 8.0;HDR=YES\"";


            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            tbl = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            sheets = tbl.Rows[0]["Table_Name"].ToString();

            sql = " select * from [" + sheets + "] ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);

            ds = new DataSet();

            OleDbDataAdapter DataAdapter12 = new OleDbDataAdapter(sql, oleDbConnection2);



            //데이타 어댑터를 Fill 시키면 Table과 column 이름을 가져옴
            try
            {
                DataAdapter12.Fill(ds);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                DataAdapter12.Dispose();
            }


            if (ds.Tables.Count == 0)
            {
                oleDbCommand1.Dispose();
                oleDbConnection2.Close();

                return false;
            }

            tbl = ds.Tables[0];

            dw_list.Reset();


            int newrow = 0;


            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            string tmpsdate = "";
            int allcnt = 0;

            //엑셀에서 읽어서 데이터 윈도우에 붙이기 처리


            dw_list.SetRedrawOff();

            try
            {
                // Every row is imported except one whose first cell is blank, as in the other
                // imports. A row whose first cell has fewer than 6 characters after cleanup throws
                // in Substring and ends the import.
                foreach (DataRow row in tbl.Rows)
                {

                    allcnt++;

                    if (row[0].ToString().Trim() == "") continue;

                    newrow = dw_list.InsertRow(1);


                    // Dashes, slashes and dots are stripped, but spaces are kept so the first
                    // space can mark where the date part ends.
                    tmpsdate = row[0].ToString().Trim();
                    tmpsdate = tmpsdate.Replace("-", "").Trim();
                    tmpsdate = tmpsdate.Replace("/", "").Trim();
                    tmpsdate = tmpsdate.Replace(".", "").Trim();

                    int tmpIndex = tmpsdate.IndexOf(" ");

                    // If the first space is at index 8 or later, the first eight characters are
                    // taken: "yyyy-MM-dd hh:mm" becomes "yyyyMMdd hh:mm", with the space at 8,
                    // giving "yyyyMMdd". Otherwise "20" is prefixed to the first six: "yy-MM-dd
                    // hh:mm" becomes "yyMMdd hh:mm", with the space at 6, giving "20yyMMdd". A
                    // cell with no space returns -1 and also takes the "20" branch.
                    if (tmpIndex > 7)
                    {
                        noUse = tmpsdate.Substring(0, 8);
                    }
                    else
                    {
                        noUse = "20" + tmpsdate.Substring(0, 6);
                    }

                    dw_list.SetItemString(newrow, "noteDate", noUse);
                    dw_list.SetItemString(newrow, "o_bankdate", noUse);

                    //대표 적요
                    refer = row[2].ToString();


                    //입금
                    try
                    {
                        // The memo is column 2. A positive column 3 writes notetype "2" and a
                        // positive column 4 writes "1"; column 4 is handled second, so it
                        // overwrites when both are positive.
                        tmpangel = row[3].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        tmpIntMoney = Convert.ToInt64(tmpangel);

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        //입금 항목에 문자열이 포함된 경우 0으로 입력됨
                        tmpIntMoney = 0;
                    }

                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "2");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }

                    //출금
                    try
                    {
                        tmpangel = row[4].ToString().Replace(",", "");
                        tmpangel = tmpangel.Replace(" ", "");
                        tmpangel = tmpangel.Replace("원", "");

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        tmpangel = "0";
                    }

                    try
                    {
                        tmpIntMoney = Convert.ToInt64(tmpangel);

                    }
                    catch (Exception ex)
                    {
                        noUse = ex.Message;
                        //출금 항목에 문자열이 포함된 경우 0으로 입력됨
                        tmpIntMoney = 0;
                    }

                    if (tmpIntMoney > 0)
                    {
                        dw_list.SetItemDouble(newrow, "noteMoney", Convert.ToInt64(tmpangel));
                        dw_list.SetItemString(newrow, "notetype", "1");
                        dw_list.SetItemDouble(newrow, "o_bankmoney", Convert.ToInt64(tmpangel));
                    }


                    //잔액
                    tmpangel = row[5].ToString().Replace(",", "");
                    tmpangel = tmpangel.Replace(" ", "");
                    tmpangel = tmpangel.Replace("원", "");

                    // The balance is column 5, and with no local catch, a value that does not
                    // convert ends the import through the outer catch.
                    if (tmpangel.Trim() == "") tmpangel = "0";

                    dw_list.SetItemDouble(newrow, "bankremain", Convert.ToInt64(tmpangel));



                    dw_list.SetItemString(newrow, "bankmemo", refer);
                    dw_list.SetItemString(newrow, "o_bankmemo", refer);

                }

            }
            catch (Exception e)
            {
                //파일은 열려있지만 엑셀포멧이 맞지않을때 빈 줄은 지워줌
                dw_list.DeleteRow(newrow);
                // Redraw is turned back on before the warning, and only the row being filled is
                // removed; earlier rows stay.
                dw_list.SetRedrawOn();

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // The list is redrawn and repainted before the success message, so the imported rows
            // are already shown when it appears.
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();


            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }
    }
}
