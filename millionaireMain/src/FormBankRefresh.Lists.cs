/*
 * Maintains the account list in the dw_list DataWindow and fills the pop-up lists and drop-downs
 * used while editing it, reading and writing an OLE DB database through the shared
 * oleDbConnection1 and the oleDbCommand1 field. Each grid row carries a row_status: "I" for a row
 * added in the grid, "N" for an unchanged row and "U" once an edit has been made. Edits move "N"
 * to "U", Save inserts "I" rows and updates every other non-"N" row, and Delete either drops an
 * "I" row from the grid or hides a stored account by setting codeVisible to 'N'. The loaders fill
 * the code, client and note-memo pop-ups and place each one below or above the current row, and
 * the search methods select the first pop-up row that starts with the current cell's text. Each
 * database method opens the connection if it is closed and closes it at the end of its normal
 * path.
 */
using System;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormBankRefresh.
	/// </summary>
	public partial class FormBankRefresh : System.Windows.Forms.Form
	{
		#region FormCodeManager_Load
		/// <summary>
		/// Load handler: selects the second type entry, shows a loading form while the embedded
		/// browser is pointed at about:blank, then closes the loading form and commits any pending
		/// grid edit.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
            // Index 1 is the second item, so comboBoxType must hold at least two entries or the
            // assignment throws.
            comboBoxType.SelectedIndex = 1;

            FormLoading f = new FormLoading();
            f.Show();

            object o = null;
            // The ActiveX Navigate call takes its optional arguments by reference, so one null
            // object is passed for all four.
            axWebBrowser1.Navigate("about:blank", ref o, ref o, ref o, ref o);

            string s = System.Windows.Forms.Application.StartupPath + "\\";

            f.Close();

            // AcceptText moves text still in the DataWindow's edit control into its row buffer so
            // later reads see it.
            dw_list.AcceptText();
		}
		#endregion

		#region loadData
		private void loadData()
		{
		}
		#endregion

		#region labelAdd_Click
		/// <summary>
		/// Adds a row at the top whose codeid is one more than the largest codeid in the grid. For
		/// codeids 101, 205 and 150 the new row gets 206, and in an empty grid it gets 1. Every
		/// codeid must parse as an integer or Convert.ToInt32 throws.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			int ll_rows;
			int i;
			int max;

			max = 0;

			// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
			for (i = 1; i < dw_list.RowCount + 1; i++)
			{
				if (Convert.ToInt32(dw_list.GetItemString(i, "codeid")) > max)
				{
					max = Convert.ToInt32(dw_list.GetItemString(i, "codeid"));
				}
			}

			max++;

			// While ib_retrieve is set, dw_list_ItemChanged returns at once, so the values set
			// below are not treated as user edits.
			ib_retrieve = true;
			// Clears the highlight on the row that was current, because the inserted row takes
			// over position 1 and becomes the selected one.
			dw_list.SelectRow(dw_list.CurrentRow, false);

			// InsertRow(1) inserts before the first row, so existing rows shift down by one and
			// the new row is row 1.
			dw_list.InsertRow(1);
            // "I" marks the row as not yet in the database; Save inserts it and Delete removes it
            // only from the grid.
            dw_list.SetItemString(1, "row_status", "I");
			dw_list.SetItemString(1, "codeid", max.ToString());
			dw_list.SetRow(1);
			dw_list.SelectRow(1, true);
			
			ib_retrieve = false;
		}
		#endregion

        #region labelDelete_Click
        /// <summary>
        /// Deletes the current account after two guards and a confirmation. A row still marked "I"
        /// is just removed from the grid. A stored row is checked against noteData, which can add a
        /// second confirmation, and is then hidden by setting codeVisible to 'N' rather than
        /// removed from codeManager.
        /// </summary>
        private void labelDelete_Click(object sender, System.EventArgs e)
		{
			int ll_rows;
			int li_Reuslt = 0;
			int i, idx;
			string ls_codeid = "";
			string ls_sql;
			string ls_Msg;
			string ls_codeno;

			// Commits pending edits so row_status and codeno are read from the buffer and not from
			// a half-typed cell.
			dw_list.AcceptText();

            ls_Msg = "";

            #region 자료가 없으면
            if (dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}
			#endregion

			#region 선택된 행이 없으면
			if (dw_list.CurrentRow < 0)
			{
				MessageBox.Show("삭제할 계정을 우선 선택해주십시오.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}
			#endregion

			#region 정말로 선택 행을 삭제하시겠습니까 ?
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?","obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}
			#endregion

            // An "I" row has no record in codeManager yet, so it is dropped from the buffer and no
            // connection is opened.
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
            {
                dw_list.DeleteRow(dw_list.CurrentRow);
                loadData();
                return;
            }

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();

            // Counts noteData rows that use this account's codeno and have cashNoteOnly 'N'.
            ls_sql = " select ";
            ls_sql = ls_sql + "		count(*) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		noteData ";
            ls_sql = ls_sql + "	where ";
            // codeno is read as a double and written into the SQL text; for codeno 12 the clause
            // becomes "codeno = 12".
            ls_sql = ls_sql + "		codeno = " + dw_list.GetItemDouble(dw_list.CurrentRow, "codeno").ToString();
            ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            // ExecuteScalar returns the single count value, which is turned into text such as "3".
            ls_Msg = oleDbCommand1.ExecuteScalar().ToString();
            oleDbCommand1.Dispose();

            try
            {
                // When the count is above zero the user is asked again, and the second prompt says
                // the noteData entries stay in place after the account is removed.
                if (Convert.ToInt32(ls_Msg) > 0)
                {
                    if (MessageBox.Show("삭제하시려는 계정으로 등록된 자료가 간편 장부에 있습니다.\r\n\r\n계정을 삭제하시더라도 간편 장부의 자료는 유지됩니다.\r\n\r\n계정을 정말 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }


			#region 선택된 계정 삭제
			// Hides the account instead of deleting it; loadCodeList reads only codeVisible = 'Y'
			// rows, so the account leaves the code pop-up while noteData rows keep their codeno.
			ls_sql = " update ";
			ls_sql = ls_sql + "		codeManager ";
			ls_sql = ls_sql + "	set ";
			ls_sql = ls_sql + "		codeVisible = 'N' ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		codeno = " + dw_list.GetItemDouble(dw_list.CurrentRow, "codeno").ToString();
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
			#endregion

			oleDbConnection1.Close();

			loadData();
		}
		#endregion
        
        #region loadProjectList
        /// <summary>
        /// Fills the p_no drop-down children of dw_list and dw_notememo_mini with projects that are
        /// both visible and active (p_visible and p_status 'Y'), sorted by name. Each list starts
        /// with a blank entry whose p_no is 0.
        /// </summary>
        private void loadProjectList()
        {
            Sybase.DataWindow.DataWindowChild dwcChild;
            Sybase.DataWindow.DataWindowChild dwcChild2;
            int row;

            dwcChild = dw_list.GetChild("p_no");
            dwcChild2 = dw_notememo_mini.GetChild("p_no");

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();

            try
            {
                string sqlStatement = " select ";
                sqlStatement += "		p_no, p_name ";
                sqlStatement += "	from ";
                sqlStatement += "		projectManager ";
                sqlStatement += " where ";
                sqlStatement += "		p_visible = 'Y' ";
                sqlStatement += "		and p_status = 'Y' ";
                sqlStatement += " order by ";
                sqlStatement += "		p_name asc";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlStatement, oleDbConnection1);
                System.Data.OleDb.OleDbDataReader dr;

                dr = oleDbCommand1.ExecuteReader();
                // Both children are reset before filling so repeated calls do not stack up
                // entries.
                dwcChild.Reset();
                dwcChild2.Reset();

                // InsertRow(0) appends at the end, so the blank entry comes first and the projects
                // follow in name order.
                row = dwcChild.InsertRow(0);
                dwcChild.SetItemDouble(row, "p_no", 0);
                dwcChild.SetItemString(row, "p_name", " ");

                row = dwcChild2.InsertRow(0);
                dwcChild2.SetItemDouble(row, "p_no", 0);
                dwcChild2.SetItemString(row, "p_name", " ");

                while (dr.Read())
                {
                    row = dwcChild.InsertRow(0);
                    // GetInt32 and GetString expect an integer p_no and a non-null p_name; a null
                    // name throws, and the catch below shows the message.
                    dwcChild.SetItemDouble(row, "p_no", dr.GetInt32(0));
                    dwcChild.SetItemString(row, "p_name", dr.GetString(1));

                    row = dwcChild2.InsertRow(0);
                    dwcChild2.SetItemDouble(row, "p_no", dr.GetInt32(0));
                    dwcChild2.SetItemString(row, "p_name", dr.GetString(1));
                }

                dr.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                string err = ex.Message;

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // Runs after the try/catch, so the connection is closed whether or not the read
            // succeeded.
            oleDbConnection1.Close();
            dw_list.AcceptText();
            dw_list.Refresh();
        }
        #endregion

        #region searchCompany
        /// <summary>
        /// Selects the first client in dw_client_mini whose trimmed clientname starts with the
        /// current row's trimmed notecompany. All other rows are deselected first, and row 1 is
        /// used when nothing matches. A cell holding "Han" selects the first "Han..." client. A
        /// null cell leaves s1 as a single space, which no trimmed name starts with, so row 1 is
        /// picked.
        /// </summary>
        private void searchCompany()
        {
            dw_list.AcceptText();

            string s1;
            int li_length;
            int i;
            int rows = -1;

            s1 = " ";

            if (!dw_list.IsItemNull(dw_list.CurrentRow, "notecompany"))
            {
                s1 = dw_list.GetItemString(dw_list.CurrentRow, "notecompany").Trim();
            }

            li_length = s1.Length;
            rows = 1;

            // Clears every highlight so that only the match stays selected.
            for (i = 1; i < dw_client_mini.RowCount + 1; i++)
            {
                dw_client_mini.SelectRow(i, false);
            }

            for (i = 1; i < dw_client_mini.RowCount + 1; i++)
            {
                // StartsWith is case-sensitive, and an empty search text matches the first row.
                if (dw_client_mini.GetItemString(i, "clientname").Trim().StartsWith(s1))
                {
                    rows = i;

                    break;
                }
            }

            if (rows > dw_client_mini.RowCount)
            {
                rows = 1;
            }

            // With an empty pop-up there is no row to select or scroll to.
            if (dw_client_mini.RowCount > 0)
            {
                dw_client_mini.SetRow(rows);
                dw_client_mini.SelectRow(rows, true);
                dw_client_mini.ScrollToRow(rows);
            }
        }
        #endregion

        #region searchNotememo
        /// <summary>
        /// Same search as searchCompany, but it matches the current row's notedetail against the
        /// notememo column of dw_notememo_mini and falls back to row 1.
        /// </summary>
        private void searchNotememo()
        {
            dw_list.AcceptText();

            string s1;
            int li_length;
            int i;
            int rows;

            s1 = " ";

            if (!dw_list.IsItemNull(dw_list.CurrentRow, "notedetail"))
            {
                s1 = dw_list.GetItemString(dw_list.CurrentRow, "notedetail").Trim();
            }

            li_length = s1.Length;
            rows = 1;

            for (i = 1; i < dw_notememo_mini.RowCount + 1; i++)
            {
                dw_notememo_mini.SelectRow(i, false);
            }

            for (i = 1; i < dw_notememo_mini.RowCount + 1; i++)
            {
                if (dw_notememo_mini.GetItemString(i, "notememo").Trim().StartsWith(s1))
                {
                    rows = i;

                    break;
                }
            }

            if (rows > dw_notememo_mini.RowCount)
            {
                rows = 1;
            }

            if (dw_notememo_mini.RowCount > 0)
            {
                dw_notememo_mini.SetRow(rows);
                dw_notememo_mini.SelectRow(rows, true);
                dw_notememo_mini.ScrollToRow(rows);
            }
        }
        #endregion
        
        #region searchCode
        /// <summary>
        /// Searches dw_code_mini by code or by name, depending on the current row's codeid text. If
        /// every character is a digit 0 to 9, it matches the codeid column, so "10" finds the first
        /// code starting with 10. If any other character appears, such as in "Rent", it matches
        /// codename. A null cell leaves s1 as a single space, which is not a digit, so it searches
        /// names and falls back to row 1.
        /// </summary>
        private void searchCode()
        {
            dw_list.AcceptText();

            string s1 = " ";
            int li_length;
            int i;
            int lRow = -1;
            string s2;
            string s3 = "";
            string s4 = "codeid";
            int j;

            if (!dw_list.IsItemNull(dw_list.CurrentRow, "codeid"))
            {
                s1 = dw_list.GetItemString(dw_list.CurrentRow, "codeid").Trim();
            }

            li_length = s1.Length;
            lRow = 1;

            
            // One non-digit character anywhere switches s4 to codename; the loop does not stop
            // early, but the result is the same.
            for (j = 0; j < s1.Length; j++)
            {
                s3 = s1[j].ToString();

                if (s3 != "0" && s3 != "1" && s3 != "2" && s3 != "3" && s3 != "4" && s3 != "5" && s3 != "6" && s3 != "7" && s3 != "8" && s3 != "9")
                {
                    s4 = "codename";
                }
            }

            for (i = 1; i < dw_code_mini.RowCount + 1; i++)
            {
                dw_code_mini.SelectRow(i, false);
            }

            for (i = 1; i < dw_code_mini.RowCount + 1; i++)
            {
                // Matching uses the column chosen above with a case-sensitive StartsWith, and the
                // first match wins.
                if (dw_code_mini.GetItemString(i, s4).Trim().StartsWith(s1))
                {
                    lRow = i;

                    break;
                }
            }

            if (lRow > dw_code_mini.RowCount)
            {
                lRow = 1;
            }

            if (dw_code_mini.RowCount > 0)
            {
                dw_code_mini.SetRow(lRow);
                dw_code_mini.SelectRow(lRow, true);
                dw_code_mini.ScrollToRow(lRow);
            }
        }
        #endregion
        
        #region labelSave_Click
        /// <summary>
        /// Saves the grid in two passes. The first pass checks every row and returns with a warning
        /// on the first problem, before anything is written. The second pass writes only the rows
        /// whose status is not "N".
        /// </summary>
        private void labelSave_Click(object sender, System.EventArgs e)
		{
			int i;
			int li_checkData = 0;
			string ls_sql;
			int j;

			#region 변경사항 확인
			dw_list.AcceptText();
			#endregion

			#region 중복자료 체크, 필수항목 체크

            string li_codeno;

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();

            for (i = 1; i < dw_list.RowCount + 1; i++)
            {
                // Counts rows with a status other than "N" ("I" or "U"); if none are found there
                // is nothing to save.
                if (dw_list.GetItemString(i, "row_status") != "N")
                {
                    li_checkData = li_checkData + 1;
                }

                for (j = 1; j < dw_list.RowCount + 1; j++)
                {
                    // Every pair of rows is compared, unchanged ones included, so a new row named
                    // like a stored row also blocks the save. If rows 2 and 5 are both "Rent", the
                    // check stops at i = 2, j = 5.
                    if (dw_list.GetItemString(i, "codename") == dw_list.GetItemString(j, "codename") && i != j)
                    {
                        MessageBox.Show("계정 이름이 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }
                }

                for (j = 1; j < dw_list.RowCount + 1; j++)
                {
                    if (dw_list.GetItemString(i, "codeid") == dw_list.GetItemString(j, "codeid") && i != j)
                    {
                        MessageBox.Show("계정 코드가 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }
                }

                // The null check comes before the Trim check below, so
                // GetItemString(...).ToString() is never called on a null value.
                if (dw_list.IsItemNull(i, "codeid"))
                {
                    MessageBox.Show("계정코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // A codeid of only spaces trims to "" and is refused like a null one.
                if (dw_list.GetItemString(i, "codeid").ToString().Trim() == "")
                {
                    MessageBox.Show("계정코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                if (dw_list.IsItemNull(i, "codename"))
                {
                    MessageBox.Show("계정이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                if (dw_list.GetItemString(i, "codename").ToString().Trim() == "")
                {
                    MessageBox.Show("계정이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
            }

            if (li_checkData == 0)
            {
                MessageBox.Show("저장할 내용이 없습니다.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            #endregion


			#region 계정 저장
			for (i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Unchanged rows are not written at all.
				if(dw_list.GetItemString(i, "row_status") == "N") continue;


                if (dw_list.GetItemString(i, "row_status") == "I")
                {
                    // OleDbCommand binds parameters by position, so the Add calls must follow the
                    // order in which the placeholders appear in the SQL text.
                    ls_sql = " insert into codeManager ";
                    ls_sql = ls_sql + "		(codeid, codename) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@codeid, @codename) ";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
                    oleDbCommand1.Parameters.Add("@codename", dw_list.GetItemString(i, "codename"));
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                }
                else
                {
                    // Rows that are not "I" are updated by their codeno, so codeid and codename
                    // can both change while the row keeps its identity.
                    ls_sql = " update ";
                    ls_sql = ls_sql + "		codeManager ";
                    ls_sql = ls_sql + " set ";
                    ls_sql = ls_sql + "		codeid = @codeid, ";
                    ls_sql = ls_sql + "		codename = @codename ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		codeno = @codeno ";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
                    oleDbCommand1.Parameters.Add("@codename", dw_list.GetItemString(i, "codename"));
                    oleDbCommand1.Parameters.Add("@codeno", dw_list.GetItemDouble(i, "codeno"));
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                }
            }
			#endregion
			
			oleDbConnection1.Close();

			this.loadData();


			MessageBox.Show("저장하였습니다.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		#endregion

		#region dw_list_ItemChanged
		/// <summary>
		/// Runs for each user edit in dw_list. e.Data holds the new text, which is not yet in the
		/// buffer. It checks notedate input, looks up a typed codeid, mirrors savechk into row
		/// selection, and finally marks an unchanged row as "U". A return from an earlier section
		/// skips that last step.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			int li_Result;
			int i, j;
			string s;
			string ls_sql;
			double li_count;
			
			if (ib_retrieve) return;	//// Retrieve 하는 중이면 나간다.

			#region 일자 체크
			if (e.ColumnName == "notedate")
			{
				// The date is expected as 8 digits, yyyymmdd. For "20200520", Substring(4, 2)
				// gives month 05 and Substring(6, 2) gives day 20. Input whose month or day cannot
				// be read as a number is rejected before those checks.
				if(e.Data.Length != 8)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}
				
				// Warns when a space appears after the first character; for example, "2020 520"
				// has length 8 but is warned about here.
				if(e.Data.ToString().IndexOf(" ") > 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				int li_datePart;
				// Both two-character parts must parse as integers before the range checks use
				// Convert.ToInt32; li_datePart is only the out target.
				if(!int.TryParse(e.Data.ToString().Substring(4, 2), out li_datePart) || !int.TryParse(e.Data.ToString().Substring(6, 2), out li_datePart))
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				// A signed part can still parse. "2020-105" gives month "-1" and is caught here,
				// and month "13" is caught by the next check.
				if(Convert.ToInt32(e.Data.ToString().Substring(4, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				if(Convert.ToInt32(e.Data.ToString().Substring(4, 2)) > 12)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				// In the same way, "202005-3" gives day -3, and a day of 32 or more is caught by
				// the next check.
				if(Convert.ToInt32(e.Data.ToString().Substring(6, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				if(Convert.ToInt32(e.Data.ToString().Substring(6, 2)) > 31)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}
			}
			#endregion

			#region 계정정보
			// A codeid containing any non-digit character, such as "10A", leaves the handler at
			// once. A digit-only codeid is counted in codeManager, visible or hidden. If it
			// already exists, savechk is set to "Y" and the row is highlighted; if not, the
			// handler returns.
			if(e.ColumnName == "codeid")
			{
                string s1 = "";

                for (i = 0; i < e.Data.Length; i++)
                {
                    s1 = e.Data[i].ToString();

                    if (s1 != "0" && s1 != "1" && s1 != "2" && s1 != "3" && s1 != "4" && s1 != "5" && s1 != "6" && s1 != "7" && s1 != "8" && s1 != "9")
                    {
                        return;
                    }
                }

                if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                    oleDbConnection1.Open();

                ls_sql = "";
                ls_sql = " select ";
                ls_sql = ls_sql + "		count(*) ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		codeManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		codeid = @codeid";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.Add("@codeid", e.Data.ToString());
                s1 = oleDbCommand1.ExecuteScalar().ToString();

                // An empty result from the count is read as zero before conversion.
                if (s1.Trim() == "") s1 = "0";

                li_count = Convert.ToDouble(s1);
                oleDbConnection1.Close();

                if (li_count == 0)
                {
                    return;
                }
                else
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "savechk", "Y");

                    dw_list.SelectRow(e.RowNumber, true);
                }
            }
            #endregion
            
            #region savechk
            // savechk "Y" highlights the edited row, and any other value removes the highlight.
            if(e.ColumnName == "savechk")
			{
				if(e.Data == "Y")
				{
					dw_list.SelectRow(e.RowNumber, true);
				}
				else
				{
					dw_list.SelectRow(e.RowNumber, false);
				}
			}
			#endregion

			#region savechk
			if(e.ColumnName == "savechk")
			{
				if(e.Data == "Y")
				{
					dw_list.SelectRow(e.RowNumber, true);
				}
				else
				{
					dw_list.SelectRow(e.RowNumber, false);
				}
			}
			#endregion

			#region 로우 상태 체크
			// Only "N" becomes "U"; an "I" row keeps its status so that Save still inserts it.
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
			#endregion
		}
		#endregion

		#region dw_list_RowFocusChanging
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
		}
		#endregion

        #region loadReciptList
        /// <summary>
        /// Appends six fixed receipt types, numbered 0 to 5, to the noteRecipt drop-down child.
        /// Each entry has a short name and a full name, in the order they are added.
        /// </summary>
        private void loadReciptList()
        {
            Sybase.DataWindow.DataWindowChild dwcChild;
            Sybase.DataWindow.DataWindowChild dwcChild2;
            int row;

            dwcChild = dw_list.GetChild("noteRecipt");

            row = dwcChild.InsertRow(0);
            dwcChild.SetItemDouble(row, "noterecipt", 0);
            dwcChild.SetItemString(row, "reciptname", "영");
            dwcChild.SetItemString(row, "reciptfull", "영수증");

            row = dwcChild.InsertRow(0);
            dwcChild.SetItemDouble(row, "noterecipt", 1);
            dwcChild.SetItemString(row, "reciptname", "현영");
            dwcChild.SetItemString(row, "reciptfull", "현금영수증");

            row = dwcChild.InsertRow(0);
            dwcChild.SetItemDouble(row, "noterecipt", 2);
            dwcChild.SetItemString(row, "reciptname", "계");
            dwcChild.SetItemString(row, "reciptfull", "계산서");

            row = dwcChild.InsertRow(0);
            dwcChild.SetItemDouble(row, "noterecipt", 3);
            dwcChild.SetItemString(row, "reciptname", "세계");
            dwcChild.SetItemString(row, "reciptfull", "세금계산서");

            row = dwcChild.InsertRow(0);
            dwcChild.SetItemDouble(row, "noterecipt", 4);
            dwcChild.SetItemString(row, "reciptname", "카드");
            dwcChild.SetItemString(row, "reciptfull", "신용카드");

            row = dwcChild.InsertRow(0);
            dwcChild.SetItemDouble(row, "noterecipt", 5);
            dwcChild.SetItemString(row, "reciptname", "기타");
            dwcChild.SetItemString(row, "reciptfull", "기타");

            dw_list.AcceptText();
            dw_list.Refresh();
        }
        #endregion

        #region loadCodeList
        /// <summary>
        /// Reads visible accounts ordered by codeid and fills four targets from the same reader
        /// row: comboBoxCode gets names, comboBoxCodeID gets ids, the codeid drop-down child gets
        /// both, and dw_code_mini gets full rows. The two combo boxes are filled in step, so index
        /// i refers to the same account in each. The list is then positioned with placeCodeList.
        /// </summary>
        private void loadCodeList()
        {
            Sybase.DataWindow.DataWindowChild dwcChild;

            string li_codeno;
            int row;

            dwcChild = dw_list.GetChild("codeid");

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();

            // The pop-up and combo boxes are cleared before the query, so they stay empty if the
            // query fails.
            dw_code_mini.Reset();
            comboBoxCode.Items.Clear();
            comboBoxCodeID.Items.Clear();

            try
            {
                string sqlStatement = " select ";
                sqlStatement = sqlStatement + "		codeno, codeid, codename, ioChk,codeType ";
                sqlStatement = sqlStatement + "	from ";
                sqlStatement = sqlStatement + "		codeManager ";
                sqlStatement = sqlStatement + " where ";
                sqlStatement = sqlStatement + "		codeVisible = 'Y'";
                sqlStatement = sqlStatement + "	order by codeid asc ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlStatement, oleDbConnection1);
                System.Data.OleDb.OleDbDataReader dr;

                dr = oleDbCommand1.ExecuteReader();
                dw_code_mini.Reset();
                dwcChild.Reset();

                while (dr.Read())
                {
                    comboBoxCode.Items.Add(dr.GetString(2));
                    comboBoxCodeID.Items.Add(dr.GetString(1));

                    row = dwcChild.InsertRow(0);
                    dwcChild.SetItemString(row, "codeID", dr.GetString(1));
                    dwcChild.SetItemString(row, "codeName", dr.GetString(2));

                    row = dw_code_mini.InsertRow(0);
                    dw_code_mini.SetItemDouble(row, "codeno", dr.GetInt32(0));
                    dw_code_mini.SetItemString(row, "codeid", dr.GetString(1));
                    // o_codeid keeps a second copy of the id next to codeid in each pop-up row.
                    dw_code_mini.SetItemString(row, "o_codeid", dr.GetString(1));
                    dw_code_mini.SetItemString(row, "codename", dr.GetString(2));
                    dw_code_mini.SetItemString(row, "ioChk", dr.GetString(3));
                    dw_code_mini.SetItemString(row, "codeType", dr.GetString(4));
                }

                dr.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                string err = ex.Message;

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            oleDbConnection1.Close();

            placeCodeList();
        }

        // 계정 목록을 현재 줄 한칸 아래에 놓는다 (목록을 여는 dw_list_DoubleClick 도 부른다)
        private void placeCodeList()
        {
            int li_cd_x;
            int li_fp;
            int li_ix;
            int li_ih;

            // Puts the pop-up one 24-pixel row below the current row's visible slot, counted from
            // FirstRowOnPage. With CurrentRow 7 and FirstRowOnPage 5, li_ix = 25 + 3 * 24 = 97.
            li_cd_x = Convert.ToInt32(dw_list.Describe("codeid.x"));
            li_fp = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            li_ix = 25 + (dw_list.CurrentRow - li_fp + 1) * 24;
            li_ih = li_ix + dw_code_mini.Height;

            // The form must be hosted in a millionaireMain, or the cast and Height read fail. If
            // the pop-up bottom plus 222 pixels passes the parent's height, it is moved above the
            // row instead. With the same rows and Height 60, that gives 25 + 48 + 10 - 60 - 2 =
            // 21.
            if (li_ih + 122 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
            {
                li_ix = 25 + (dw_list.CurrentRow - li_fp) * 24 + 10 - dw_code_mini.Height - 2;
            }

            dw_code_mini.Location = new System.Drawing.Point(li_cd_x, li_ix);

            dw_list.AcceptText();
            dw_list.Refresh();
        }
        #endregion

        #region loadClientList
        /// <summary>
        /// Loads every clientTable row, ordered by name, into dw_client_mini. It then places the
        /// pop-up 400 pixels left of the notecompany column, using the same below-or-above rule as
        /// placeCodeList.
        /// </summary>
        private void loadClientList()
        {

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();

            dw_client_mini.Reset();

            try
            {
                string sqlStatement = " select ";
                sqlStatement = sqlStatement + "		clientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
                sqlStatement = sqlStatement + "	from ";
                sqlStatement = sqlStatement + "		clientTable ";
                sqlStatement = sqlStatement + "	order by clientName asc ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlStatement, oleDbConnection1);
                System.Data.OleDb.OleDbDataReader dr;

                dr = oleDbCommand1.ExecuteReader();

                while (dr.Read())
                {
                    int row = dw_client_mini.InsertRow(0);
                    // Columns are read by position, so the SELECT list order must match these
                    // indexes 0 to 11.
                    dw_client_mini.SetItemDouble(row, "clientNo", dr.GetInt32(0));
                    dw_client_mini.SetItemString(row, "clientName", dr.GetString(1));
                    dw_client_mini.SetItemString(row, "clientSn", dr.GetString(2));
                    dw_client_mini.SetItemString(row, "type1", dr.GetString(3));
                    dw_client_mini.SetItemString(row, "type2", dr.GetString(4));
                    dw_client_mini.SetItemString(row, "cRepresent", dr.GetString(5));
                    dw_client_mini.SetItemString(row, "cCare", dr.GetString(6));
                    dw_client_mini.SetItemString(row, "tel1", dr.GetString(7));
                    dw_client_mini.SetItemString(row, "tel2", dr.GetString(8));
                    dw_client_mini.SetItemString(row, "fax", dr.GetString(9));
                    dw_client_mini.SetItemString(row, "address", dr.GetString(10));
                    dw_client_mini.SetItemString(row, "clientmemo", dr.GetString(11));
                }

                dr.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                string err = ex.Message;

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();

            int li_no_x;
            int li_fp;
            int li_ix;
            int li_ih;

            li_no_x = Convert.ToInt32(dw_list.Describe("notecompany.x")) - 400;
            li_fp = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            li_ix = 25 + (dw_list.CurrentRow - li_fp + 1) * 24;
            li_ih = li_ix + dw_client_mini.Height;

            if (li_ih + 122 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
            {
                li_ix = 25 + (dw_list.CurrentRow - li_fp) * 24 + 10 - dw_client_mini.Height - 2;
            }

            dw_client_mini.Location = new System.Drawing.Point(li_no_x, li_ix);
        }
        #endregion

        #region loadNoteDetailList
        /// <summary>
        /// Loads distinct noteDetail and p_no pairs from noteData rows with cashNoteOnly 'N' into
        /// dw_notememo_mini, then places the pop-up 100 pixels left of the notedetail column using
        /// the below-or-above rule.
        /// </summary>
        private void loadNoteDetailList()
        {
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();

            dw_notememo_mini.Reset();

            try
            {
                string sqlStatement = " select ";
                // DISTINCT applies to the pair, so one detail text used with two projects appears
                // twice.
                sqlStatement = sqlStatement + "		distinct noteDetail, p_no ";
                sqlStatement = sqlStatement + "	from ";
                sqlStatement = sqlStatement + "		noteData ";
                sqlStatement = sqlStatement + " where ";
                sqlStatement = sqlStatement + "		cashNoteOnly = 'N' ";
                sqlStatement = sqlStatement + " order by ";
                sqlStatement = sqlStatement + "		noteDetail asc";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlStatement, oleDbConnection1);
                System.Data.OleDb.OleDbDataReader dr;

                dr = oleDbCommand1.ExecuteReader();

                while (dr.Read())
                {
                    int row = dw_notememo_mini.InsertRow(0);
                    dw_notememo_mini.SetItemString(row, "notememo", dr.GetString(0));
                    dw_notememo_mini.SetItemDouble(row, "p_no", dr.GetInt32(1));
                }

                dr.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                string err = ex.Message;

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();

            int li_no_x;
            int li_fp;
            int li_ix;
            int li_ih;

            li_no_x = Convert.ToInt32(dw_list.Describe("notedetail.x")) - 100;
            li_fp = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            li_ix = 25 + (dw_list.CurrentRow - li_fp + 1) * 24;
            li_ih = li_ix + dw_notememo_mini.Height;

            if (li_ih + 122 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
            {
                li_ix = 25 + (dw_list.CurrentRow - li_fp) * 24 + 10 - dw_notememo_mini.Height - 2;
            }

            dw_notememo_mini.Location = new System.Drawing.Point(li_no_x, li_ix);
        }
        #endregion
	}
}
