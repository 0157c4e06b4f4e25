/*
 * Imports statement files into the dw_list DataWindow, one list row per record carrying notedate,
 * paymonthtext, notecompany, bankmemo and notemoney, and then calls checkCardMemo. getFromKEB_HTML
 * takes its path as an argument, while the other three ask for it through openFileDialog1. Three
 * importers first write a temporary .htm beside the source (filtered, reformatted or re-encoded)
 * and read it with the Jet OLE DB HTML Import driver; getFromShinhan reads the chosen workbook
 * directly with the Excel 8.0 driver. All four reuse the form's oleDbConnection2, replacing its
 * ConnectionString on each call, and close it once a DataSet is filled, so row conversion works on
 * in-memory data. Guarded steps that fail show a message box naming is_card and return false.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
    public partial class FormCardToNote : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies the source's lines, from the second line containing "&lt;table cellpadding="
        /// through the next line containing "&lt;/table&gt;", into the temporary .htm file. It then
        /// reads that single table through Jet and appends one dw_list row per data row. For
        /// example, with two such tables the first table's lines are all skipped, and the copy
        /// holds the second table's opening line through its closing line. It returns true after
        /// deleting the temporary file and calling checkCardMemo.
        /// </summary>
        private bool getFromKEB_HTML(string as_file)
        {	
	        string			ls_file, ls_sql, str, str2, tablename;
	        bool			lb_datastart;
	        string 			ls_tmp;
            int p = 0;

            ls_file = as_file;
            ls_sql = "";
	        str = "";
	        str2 = "";
	        tablename = "";
	        lb_datastart = false;
	
	        // The temporary HTML path is the source path with only its extension changed to "htm".
	        // A source that already has the "htm" extension yields the source path itself.
	        ls_tmp = System.IO.Path.ChangeExtension(ls_file, "htm");


            // 출력 엑셀파일 HTML로 읽기
            int li_cnt = 0;

            try
            {
                System.IO.FileStream objFile = new System.IO.FileStream(ls_file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.FileStream objFile2 = new System.IO.FileStream(ls_tmp, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                // Reader and writer both use Encoding.Default, so each copied line is written back
                // in the same encoding it was decoded with.
                System.IO.StreamReader objStreamReader = new System.IO.StreamReader(objFile, System.Text.Encoding.Default);
                System.IO.StreamWriter objStreamWriter = new System.IO.StreamWriter(objFile2, System.Text.Encoding.Default);

                objStreamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                objStreamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                // li_cnt counts the opening lines seen so far, and the flag is raised when the
                // second one arrives (li_cnt is still 1 then). The flag is set before the write
                // test, so that opening line is itself copied. The closing test runs after the
                // write, so the "</table>" line is copied too. A "</table>" met before the flag is
                // raised, such as the first table's, does not stop the loop. With fewer than two
                // opening lines, no line is written.
                while (objStreamReader.Peek() > -1)
                {
                    str = objStreamReader.ReadLine(); 
                    if (str.IndexOf("<table cellpadding=") > -1 )
                    {
                        if (li_cnt == 1)
                        {
                            lb_datastart = true;
                        }
                        li_cnt = li_cnt + 1;
                    }

                    if (lb_datastart) objStreamWriter.WriteLine(str);

                    if (str.IndexOf("</table>") > -1 )
                    {
                        if (lb_datastart) break;

                    }
                }
                objStreamReader.Close();
                objStreamWriter.Close();
                objFile.Close();
                objFile2.Close();
            }
            catch (Exception ex)
            {
                // Any exception while opening, reading or writing either file lands here and is
                // reported with the same message. False is returned before Jet is touched.
                System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
	
            //엑셀 파일 HTML로 읽기	
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_tmp + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                // HDR=YES makes Jet take the first table row as column names, so that row never
                // appears in dt. IMEX=1 asks Jet to read mixed-type columns as text, which suits
                // the ToString-based parsing below.
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" 
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

	
	        DataTable dtExcelSchema;
	        // The restriction array filters on TABLE_TYPE "TABLE". When the file yields at least
	        // one table, the first one listed is the one queried.
	        dtExcelSchema = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
	
	        // A file that exposes no table is reported and the import stops.
	        if (dtExcelSchema == null || dtExcelSchema.Rows.Count == 0)
	        {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                oleDbConnection2.Close();
                return false;
	        }
	        tablename = dtExcelSchema.Rows[0]["Table_Name"].ToString();
	        // The table name is wrapped in brackets so that a name containing spaces or symbols
	        // still forms a valid Jet SELECT.
	        ls_sql = " select * from [" + tablename + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(ds);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    oleDbConnection2.Close();

                    return false;
                }
            }

	        // Fill puts the query result into a new table at index 0 of the freshly created
	        // DataSet.
	        DataTable dt = ds.Tables[0];
	
	        // Reset removes every existing row, so each import replaces the list instead of adding
	        // to it.
	        dw_list.Reset();
	
	        int rowIndex = 0;
            int li_year = System.DateTime.Now.Year;
	        double	ld_amt = 0;
	        str = "";

            // The data now lives in dt, so the connection is closed before the DataWindow is
            // filled, which leaves oleDbConnection2 free for the next import.
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();
	
	        lb_datastart = false;
	        li_cnt = 0;
	        str2 = "";
            p = 0;
            int chkDate = 0;

            // Repainting is suspended during the bulk insert; both the success path and the catch
            // below turn it back on.
            dw_list.SetRedrawOff();

            try
            {

                foreach (var t in dt.Rows)
                {
                    DataRow				dr = (DataRow)t;

                    // InsertRow(0) appends after the last row and returns the new row number, so
                    // dw_list keeps the file's row order.
                    rowIndex = dw_list.InsertRow(0);

                    // Column 1 holds the date text. Spaces, '-' and '/' are removed before the
                    // date is cut.
                    str = dr[1].ToString().Trim().Replace(" ","");
                    str = str.Replace("-", "").Trim();    
                    str = str.Replace("/", "").Trim();
                    str = str.Trim().Replace(" ", "");

                        // The position of '오' in the stripped text decides which date form is
                        // used. For example, "2019-06-26 오후 2:30" becomes "20190626오후2:30"; '오'
                        // sits at index 8, so the first 8 characters "20190626" are kept.
                        // "19/06/26 오전 9:00" becomes "190626오전9:00"; '오' is at index 6, so "20" +
                        // "190626" gives "20190626". When '오' is absent, IndexOf returns -1 and
                        // the "20" branch is taken. Text shorter than the cut throws and ends in
                        // the catch below.
                        chkDate = str.IndexOf("오");

                        if (chkDate > 7)
                        {
                            //2019.06.26 메모방식 변경으로 인한 코드변경
                            //xml에서 파일을 HTML로 읽어오다 보니 월, 일, 시, 분, 초가 생략된 코드 발견
                            //ex) 19/06
                            str = str.Substring(0, 8);
                        }
                        else
                        {
                            str = "20" + str.Substring(0, 6);
                        }

                    dw_list.SetItemString(rowIndex, "notedate", str);


                    str2 = dr[1].ToString();
                    
                    // Cells are read by position: column 1 is the date, 2 the company and memo, 3
                    // the amount, and 5 the text. A file whose columns move shifts these fields.
                    dw_list.SetItemString(rowIndex, "paymonthtext", dr[5].ToString().Trim()); /* 입금/출금내역 */

                    dw_list.SetItemString(rowIndex, "notecompany", dr[2].ToString().Trim());
                    // The same cell fills both notecompany and bankmemo.
                    dw_list.SetItemString(rowIndex, "bankmemo", dr[2].ToString().Trim());

                    //입출금액 모두 입금처리
                    ld_amt = Convert.ToDouble(dr[3].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                    str2 = str2 + "_" + ld_amt.ToString();

                    dw_list.SetItemDouble(rowIndex, "notemoney", ld_amt);

                }

            }
            catch (Exception ex)
            {
                // DeleteRow drops the row inserted for the record that failed, while rows
                // converted before it stay in dw_list. The exception text is shown before the
                // general message.
                dw_list.DeleteRow(rowIndex);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show(ex.Message);
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            dw_list.SetRedrawOn();

            dw_list.Refresh();
            dw_list.Invalidate();

            // The temporary copy is removed on this success path.
            System.IO.File.Delete(ls_tmp);

            // checkCardMemo runs once dw_list holds every imported row.
            checkCardMemo();

            return true;
        }
        /// <summary>
        /// Asks for a file and returns false on Cancel. The file then goes through two text passes:
        /// pass one breaks every line after each '&gt;' into ls_tmp, and pass two copies the first
        /// table's non-blank lines, with some tags and class attributes removed, into ls_tmp1. Jet
        /// reads that table, and each row becomes a dw_list row, using column 1 as the date, 3 as
        /// company and memo, 4 as the amount, and 6 as the text. Both temporary files are deleted
        /// on success before checkCardMemo runs.
        /// </summary>
        private bool getFromCiti()
        {
	        string			ls_file, str, str2, tablename, ls_sql, ls_tmp, ls_tmp1;
	        bool			lb_datastart;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }
	
	        ls_file = openFileDialog1.FileName;

            ls_sql = "";
            str = "";
            str2 = "";
            tablename = "";

            // Two temporary files are derived from the source path: a ".tmp" file with a line
            // break after every tag, and a ".htm" file holding just the table for Jet. Both only
            // change the extension.
            ls_tmp = System.IO.Path.ChangeExtension(ls_file, "tmp");
            ls_tmp1 = System.IO.Path.ChangeExtension(ls_file, "htm");

            lb_datastart = false;


            // 출력단~~ 데이터 파일 양식이 HTML로 변경되었음
            // 1차로 데이터 출력물을 읽어서 엑셀에서 만들어진 뒤 HTML코드 영역의 데이터만 추출하여
            // 다른 파일에 저장하고 OLEDB로 읽음.

            // 출력 엑셀파일 HTML로 읽기
            try
            {
                System.IO.FileStream objFile = new System.IO.FileStream(ls_file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.FileStream objFile2 = new System.IO.FileStream(ls_tmp, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                System.IO.FileStream objFile3 = new System.IO.FileStream(ls_tmp1, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                System.IO.StreamReader objStreamReader = new System.IO.StreamReader(objFile, System.Text.Encoding.Default);
                System.IO.StreamWriter objStreamWriter = new System.IO.StreamWriter(objFile2, System.Text.Encoding.Default);
                System.IO.StreamWriter objStreamWriter2 = new System.IO.StreamWriter(objFile3, System.Text.Encoding.Default);

                objStreamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                objStreamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                objStreamWriter2.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                
                // 줄바꿈문자를 만들기 위하여 전체 출력 파일을 서식하여서 1단계 파일에 저장
                while (objStreamReader.Peek() > -1)
                {
                    str = objStreamReader.ReadLine(); 
                    // Putting a break after every '>' lets pass two test tags line by line. For
                    // example, "<tr><td>5</td>" is written as "<tr>\n<td>\n5</td>\n" plus
                    // WriteLine's own newline, so reading it back yields "<tr>", "", "<td>", "",
                    // "5</td>", "".
                    str = str.Replace(">",">\n");

                    objStreamWriter.WriteLine(str);

                }
                objStreamReader.Close();
                // The first writer is closed here, flushing its buffer, before ls_tmp is reopened
                // for reading below.
                objStreamWriter.Close();
                objFile.Close();
                objFile2.Close();

                // 줄바꿈문자가 생성된 파일을 읽어서 2단계 파일에 저장
                // 3단계에서 OLEDB로 읽을 수 있는 파일양식으로 만듬.
                // HTML파일의 BODY와 HTML 태그는 유지될 필요가 없으므로 쳐냄.
                System.IO.FileStream objFile4 = new System.IO.FileStream(ls_tmp, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                // Pass two reads back the reformatted ls_tmp and writes into ls_tmp1 with its own
                // writer.
                System.IO.StreamReader objStreamReader3 = new System.IO.StreamReader(objFile4, System.Text.Encoding.Default);

                objStreamReader3.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while (objStreamReader3.Peek() > -1)
                {
                    str = objStreamReader3.ReadLine(); 
                    // Only the named text is removed, and the tag around an attribute stays; for
                    // example, "<td class='num'>" becomes "<td >".
                    str = str.Replace("</BODY>", "");
                    str = str.Replace("</HTML>", "");
                    str = str.Replace("class='header'", "");
                    str = str.Replace("class='text'", "");
                    str = str.Replace("class='num'", "");

                    // Copying starts at the first line containing "<table", so that line is
                    // included.
                    if (str.IndexOf("<table") > -1 )
                    {
                        lb_datastart = true;
                    }

                    // The blank lines that pass one produced after every tag are dropped here, as
                    // are other whitespace-only lines.
                    if (lb_datastart && str.Trim() != "") objStreamWriter2.WriteLine(str);

                    // The loop stops at the first line containing "</table>", after that line has
                    // been copied. A "</table>" met before any "<table>" also stops it, with
                    // nothing written.
                    if (str.IndexOf("</table>") > -1 )
                    {
                        break;
                    }
                }
                objStreamReader3.Close();
                objStreamWriter2.Close();
                objFile4.Close();
                objFile3.Close();
            }
            catch (Exception ex)
            {
                // Any exception in either pass is reported as the file being open, and the method
                // returns false.
                System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
	
            //엑셀 파일 HTML로 읽기	
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_tmp1 + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                // The connection opens ls_tmp1, the filtered table, with the same HDR=YES and
                // IMEX=1 settings as the other HTML imports.
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" 
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

	
	        DataTable dtExcelSchema;
	        dtExcelSchema = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
	
            if (dtExcelSchema == null || dtExcelSchema.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                oleDbConnection2.Close();
                return false;
            }
            // When the schema lists at least one table, the first one is queried.
            tablename = dtExcelSchema.Rows[0]["Table_Name"].ToString();
	        ls_sql = " select * from [" + tablename + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(ds);

                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    oleDbConnection2.Close();
                    return false;
                }
            }

	        DataTable dt = ds.Tables[0];
	
	        dw_list.Reset();
	
	        int rowIndex = 0;
            int li_year = System.DateTime.Now.Year;
	        double	ld_amt = 0;
	        str = "";

            oleDbCommand1.Dispose();
            oleDbConnection2.Close();
	
	        lb_datastart = false;
	        str2 = "";
            
            dw_list.SetRedrawOff();

            try
            {

                foreach (var t in dt.Rows)
                {
                    DataRow				dr = (DataRow)t;

                    // Rows are appended, so dw_list keeps the file's row order.
                    rowIndex = dw_list.InsertRow(0);

                    str2 = dr[1].ToString().Trim();

                    
                    // Spaces, '-', '/' and '.' are removed and the first 8 characters are kept.
                    // For example, "2019.06.26 10:15" becomes "2019062610:15", and then
                    // "20190626". Shorter text throws and ends in the catch.
                    str = dr[1].ToString().Trim().Replace(" ","");
                    str = str.Replace("-", "").Trim();    
                    str = str.Replace("/", "").Trim();
                    str = str.Replace(".", "").Trim();

                    str = str.Substring(0, 8);
                    dw_list.SetItemString(rowIndex, "notedate", str);

                    // Column 6 fills paymonthtext, and column 3 fills both notecompany and
                    // bankmemo.
                    dw_list.SetItemString(rowIndex, "paymonthtext", dr[6].ToString().Trim()); /* 입금/출금내역 */
                    dw_list.SetItemString(rowIndex, "notecompany", dr[3].ToString().Trim());
                    dw_list.SetItemString(rowIndex, "bankmemo", dr[3].ToString().Trim());

                    // Besides separators, '원' and backslashes, spaces and '￦' are also stripped;
                    // for example, "￦ 12,500" gives 12500. A cell that is still non-numeric throws
                    // into the catch.
                    ld_amt = Convert.ToDouble(dr[4].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", "").Replace(" ", "").Replace("￦",""));

                    str2 = str2 + "_" + ld_amt.ToString();

                    dw_list.SetItemDouble(rowIndex, "notemoney", ld_amt);

                }

            }
            catch (Exception ex)
            {
                // The failing record's row is removed, and rows converted before it stay in the
                // list.
                dw_list.DeleteRow(rowIndex);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            dw_list.SetRedrawOn();

            dw_list.Refresh();
            dw_list.Invalidate();
            // Both temporary files are deleted only after the rows are in dw_list.
            System.IO.File.Delete(ls_tmp);
            System.IO.File.Delete(ls_tmp1);

            checkCardMemo();

            return true;
        }
        /// <summary>
        /// Asks for a workbook and returns false on Cancel, then reads its first table through the
        /// Excel 8.0 driver, with no temporary file. Column 0 becomes the date, 5 the company and
        /// memo, 6 the amount, and 7 the text. Rows are inserted before row 1 instead of appended,
        /// and checkCardMemo runs on success.
        /// </summary>
        private bool getFromShinhan()
        {
	        string			ls_file, str, str2, tablename, ls_sql;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }
	
	        ls_file = openFileDialog1.FileName;

            ls_sql = "";
            str = "";
	        tablename = "";

	
	        //엑셀 파일 읽기	
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file +
                                                "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

            try
            {
                // The chosen file itself is opened. HDR=YES takes the first sheet row as column
                // names. IMEX is not set here, so cells keep the types Jet infers for each column,
                // and ToString below turns them into text.
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" 
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

	
	        DataTable dtExcelSchema;
	        dtExcelSchema = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
	
	        // With the Excel 8.0 driver, worksheets and named ranges are listed as tables, and the
	        // first row of the schema result is the one queried.
	        tablename = dtExcelSchema.Rows[0]["Table_Name"].ToString();
	        ls_sql = " select * from [" + tablename + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2)) 
            {
                try
                {
                    adapter.Fill(ds);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" 
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    oleDbConnection2.Close();
                    return false;
                }
            }

	        DataTable dt = ds.Tables[0];
	
	        dw_list.Reset();
	
	        int rowIndex = 0;
            int li_year = System.DateTime.Now.Year;
	        double	ld_amt = 0;
	        str = "";


            oleDbCommand1.Dispose();
            // The connection is closed before conversion, because dt already holds the rows.
            oleDbConnection2.Close();

	        str2 = "";

            dw_list.SetRedrawOff();

            try
            {

                foreach (var t in dt.Rows)
                {
                    DataRow				dr = (DataRow)t;


                    // Inserting before row 1, rather than appending with 0 as the other importers
                    // do, puts each later record above the rows already added. dw_list therefore
                    // ends up in reverse file order.
                    rowIndex = dw_list.InsertRow(1);
                    str2 = dr[0].ToString().Trim();

                    
                    // Column 0 holds the date here. Spaces, '-', '/' and '.' are removed and the
                    // first 8 characters are kept, so "2019/06/26" gives "20190626".
                    str = dr[0].ToString().Trim().Replace(" ","");
                    str = str.Replace("-", "").Trim();    
                    str = str.Replace("/", "").Trim();
                    str = str.Replace(".", "").Trim();

                    str = str.Substring(0, 8);
                    dw_list.SetItemString(rowIndex, "notedate", str);

                    // Column 7 fills paymonthtext, and column 5 fills both notecompany and
                    // bankmemo.
                    dw_list.SetItemString(rowIndex, "paymonthtext", dr[7].ToString().Trim()); /* 입금/출금내역 */
                    dw_list.SetItemString(rowIndex, "notecompany", dr[5].ToString().Trim());
                    dw_list.SetItemString(rowIndex, "bankmemo", dr[5].ToString().Trim());

                        // Separators, '원' and backslashes are stripped before conversion, so
                        // "3,000원" gives 3000. A non-numeric or empty cell throws into the catch.
                        ld_amt = Convert.ToDouble(dr[6].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                    

                    str2 = str2 + "_" + ld_amt.ToString();

                    dw_list.SetItemDouble(rowIndex, "notemoney", ld_amt);

                }

            }
            catch (Exception ex)
            {
                // The failing record's row is removed, and earlier rows stay in dw_list.
                dw_list.DeleteRow(rowIndex);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            dw_list.SetRedrawOn();

            dw_list.Refresh();
            dw_list.Invalidate();

            // No temporary file was written, so checkCardMemo follows the redraw directly.
            checkCardMemo();

            return true;
        }
        /// <summary>
        /// Asks for a file and returns false on Cancel. It copies the file line by line into a
        /// temporary .htm, changing only the encoding and line endings, then reads the second table
        /// that Jet lists. Column 2 becomes the date, 4 the company and memo, 5 the amount, and 6
        /// the text. Records whose date text contains '일' are skipped.
        /// </summary>
        private bool getFromSamsung()
        {
	        string			ls_file, str, str2, tablename, ls_sql, ls_tmp;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }
	
	        ls_file = openFileDialog1.FileName;

            ls_sql = "";
            str = "";
            str2 = "";
            tablename = "";

            ls_tmp = ls_file;
            ls_tmp = System.IO.Path.ChangeExtension(ls_tmp, "htm");


            // 출력 엑셀파일 HTML로 읽기
            try
            {
                System.IO.FileStream objFile = new System.IO.FileStream(ls_file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.FileStream objFile2 = new System.IO.FileStream(ls_tmp, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                // The source is decoded as UTF-8 and the copy is written as UTF-16 through
                // Encoding.Unicode. ReadLine drops each line terminator, and WriteLine adds the
                // writer's newline.
                System.IO.StreamReader objStreamReader = new System.IO.StreamReader(objFile, System.Text.Encoding.UTF8);
                System.IO.StreamWriter objStreamWriter = new System.IO.StreamWriter(objFile2, System.Text.Encoding.Unicode);

                objStreamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                objStreamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                // Every line is copied with no filtering, so Jet sees every table in the file.
                while (objStreamReader.Peek() > -1)
                {
                    str = objStreamReader.ReadLine();
                    objStreamWriter.WriteLine(str);
                }
                objStreamReader.Close();
                objStreamWriter.Close();
                objFile.Close();
                objFile2.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
	
            //엑셀 파일 HTML로 읽기	
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_tmp + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                // The connection opens the re-encoded copy with HDR=YES and IMEX=1.
                oleDbConnection2.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" 
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

	
	        DataTable dtExcelSchema;
	        dtExcelSchema = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
	
            // Unlike the other importers this takes the second table the schema query reports, so
            // a file exposing fewer than two tables is reported and the import stops.
            if (dtExcelSchema == null || dtExcelSchema.Rows.Count < 2)
            {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                oleDbConnection2.Close();
                return false;
            }
            tablename = dtExcelSchema.Rows[1]["Table_Name"].ToString();
	        ls_sql = " select * from [" + tablename + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2))
            {
                try
                {
                    // Only the table picked from the second schema row is loaded into the DataSet.
                    adapter.Fill(ds);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    oleDbConnection2.Close();
                    return false;
                }
            }

	        DataTable dt = ds.Tables[0];
	
	        dw_list.Reset();
	
	        int rowIndex = 0;
            int li_year = System.DateTime.Now.Year;
	        double	ld_amt = 0;
	        str = "";

            oleDbCommand1.Dispose();
            oleDbConnection2.Close();
	
	        str2 = "";

            dw_list.SetRedrawOff();

            try
            {

                foreach (var t in dt.Rows)
                {
                    DataRow				dr = (DataRow)t;

                    // Column 2 holds the date. Spaces, '-' and '.' are removed, but '/' is not;
                    // for example, "2019.06.26 10:15" gives "2019062610:15".
                    str = dr[2].ToString().Trim().Replace(" ","");
                    str = str.Replace("-", "").Replace(".", "").Trim();

                    //2019.06.26 파일읽기 양식 변경으로 인한 코드 변경
                    if (str.IndexOf("일") > -1)
                    {
                        // A record whose date text contains '일' is skipped before any row is
                        // inserted, so it adds nothing to dw_list and rowIndex keeps the last
                        // inserted row.
                        continue;
                    }

                    // Rows are appended, so the kept records stay in file order. The 8-character
                    // cut below runs after the insert, so a short date leaves a row for the catch
                    // to delete.
                    rowIndex = dw_list.InsertRow(0);
                    str = str.Substring(0, 8);
                    str2 = str + dr[3].ToString();


                    dw_list.SetItemString(rowIndex, "notedate", str);
                    // Column 6 fills paymonthtext, and column 4 fills both notecompany and
                    // bankmemo.
                    dw_list.SetItemString(rowIndex, "paymonthtext", dr[6].ToString().Trim());
                    dw_list.SetItemString(rowIndex, "notecompany", dr[4].ToString().Trim());
                    dw_list.SetItemString(rowIndex, "bankmemo", dr[4].ToString().Trim());

                    //입출금액 모두 입금처리
                    ld_amt = Convert.ToDouble(dr[5].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                    str2 = str2 + "_" + ld_amt.ToString();

                    // ld_amt comes from column 5 with separators, '원' and backslashes removed; for
                    // example, "45,900원" gives 45900. An unconvertible cell throws into the catch.
                    dw_list.SetItemDouble(rowIndex, "notemoney", ld_amt);

                }

            }
            catch (Exception ex)
            {
                // The exception text is shown first, then the row inserted for the failing record
                // is removed and redraw is restored.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                dw_list.DeleteRow(rowIndex);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n"
                    + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            dw_list.SetRedrawOn();

            dw_list.Refresh();
            dw_list.Invalidate();
            // The temporary copy is removed on success, before checkCardMemo runs.
            System.IO.File.Delete(ls_tmp);


            checkCardMemo();

            return true;
        }
    }
}
