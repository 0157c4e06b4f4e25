/*
 * Loads lookup data from an OleDb database into the list grid's dropdown children, its floating
 * mini lists and its combo boxes, and checks, saves and hides account codes. Every database method
 * shares the form's oleDbConnection1 and oleDbCommand1 fields. Each opens the connection only when
 * it is closed and closes it when done, so no caller has to supply an open connection. The
 * row_status column drives saving: 'N' rows are skipped, 'I' rows are inserted and other rows are
 * updated, and dw_list_ItemChanged turns 'N' into 'U' on edits. The search methods pick a
 * mini-list row by prefix match on the current cell, and the load methods place each mini list
 * just below, or above, the current grid row.
 */
namespace millionaireMain
{
  using System;
  using System.Data;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;
  using Sybase.DataWindow;
  using System.Data.SqlClient;
  using System.Data.OleDb;
	
  public partial class FormCardToNote : Form
	{
		/// <summary>
		/// Soft-deletes the current account by setting codeVisible to 'N' in codeManager.
		/// loadCodeList reads only 'Y' codes, so the account leaves every list while noteData rows
		/// keep their codeno. Rows still marked 'I' exist only in the grid, so they are removed
		/// there and the list is reloaded without touching the database.
		/// </summary>
		void labelDelete_Click(object sender, EventArgs e)
		{
			// AcceptText commits a pending cell edit, so the GetItem calls below read what was
			// typed.
			dw_list.AcceptText();
			
			string ls_sql = "";
			
			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부",
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			if(dw_list.CurrentRow < 0)
			{
				MessageBox.Show("삭제할 계정을 우선 선택해주십시오.", "obsatec 간편장부",
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부",
										MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}
			
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
			{
				dw_list.DeleteRow(dw_list.CurrentRow);
				loadData();
				return;
			}	
			
			// Only the database path opens the connection; the earlier returns leave it as it was.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}	
			
			// Counts ledger rows with cashNoteOnly 'N' that use this codeno; a nonzero count adds
			// a second confirmation but never blocks the delete.
			ls_sql = " select ";
	  	ls_sql = ls_sql + "\t\tcount(*) ";
	  	ls_sql = ls_sql + "\tfrom ";													
	  	ls_sql = ls_sql + "\t\tnoteData ";	
	  	ls_sql = ls_sql + "\twhere ";													
	  	ls_sql = ls_sql + "\t\tcodeno = @codeno ";	
	  	ls_sql = ls_sql + "\t\tand cashNoteOnly = 'N' ";														
	  		  	
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@codeno", dw_list.GetItemDouble(dw_list.CurrentRow, "codeno"));
	  	
	  	string ls_cnt = oleDbCommand1.ExecuteScalar().ToString();
	  	oleDbCommand1.Dispose();	
	  	
	  	// If the count cannot be converted, the exception is caught and the extra question is
	  	// skipped, so the update below still runs.
	  	try
	  	{
		  	if(Convert.ToInt32(ls_cnt) > 0)
		  	{
					if(MessageBox.Show("삭제하시려는 계정으로 등록된 자료가 간편 장부에 있습니다.\r\n\r\n"+
															"계정을 삭제하시더라도 간편 장부의 자료는 유지됩니다.\r\n\r\n"+
															"계정을 정말 삭제하시겠습니까 ?", "obsatec 간편장부",
											MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}
				} 	  		
			}
			catch (Exception e2)
			{
			  string s2 = e2.Message;
			}

			ls_sql = " update ";
	  	ls_sql = ls_sql + "\t\tcodeManager ";	
	  	ls_sql = ls_sql + "\tset ";													
	  	ls_sql = ls_sql + "\t\tcodeVisible = 'N' ";	
	  	ls_sql = ls_sql + "\twhere ";													
	  	ls_sql = ls_sql + "\t\tcodeno = @codeno ";	
	  		  	
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@codeno", dw_list.GetItemDouble(dw_list.CurrentRow, "codeno"));
	  	oleDbCommand1.ExecuteNonQuery();	
	  	
	  	oleDbCommand1.Dispose();	
	  	oleDbConnection1.Close();
	  	
	  	loadData();
		}
		
		
		/// <summary>
		/// Fills the p_no dropdowns of dw_list and dw_notememo_mini with the same rows: a blank
		/// entry with p_no 0 first, then every project with p_visible and p_status 'Y', sorted by
		/// name.
		/// </summary>
		void loadProjectList()
		{
			DataWindowChild dwc1 = dw_list.GetChild("p_no");
			DataWindowChild dwc2 = dw_notememo_mini.GetChild("p_no");
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}	
			
			try
			{
				string ls_sql = " select ";
		  	ls_sql = ls_sql + "\t\tp_no, p_name ";
		  	ls_sql = ls_sql + "\tfrom ";													
		  	ls_sql = ls_sql + "\t\tprojectManager ";
		  	ls_sql = ls_sql + " where ";
	  		ls_sql = ls_sql + "\t\tp_visible = 'Y' ";
	  		ls_sql = ls_sql + "\t\tand p_status = 'Y' ";
		  	ls_sql = ls_sql + " order by ";
		  	ls_sql = ls_sql + "\t\tp_name asc";
		  		  	
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				
				int newRow;
				
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
				
				// Both children are reset only after ExecuteReader succeeds, so a failing query
				// leaves their previous entries in place.
				dwc1.Reset();
				dwc2.Reset();
				
				// InsertRow(0) appends at the end, so the p_no 0 row with a blank name stays
				// first, ahead of the projects.
				newRow = dwc1.InsertRow(0);
				dwc1.SetItemDouble(newRow, "p_no", 0);
				dwc1.SetItemString(newRow, "p_name", " ");
				
				newRow = dwc2.InsertRow(0);
				dwc2.SetItemDouble(newRow, "p_no", 0);
				dwc2.SetItemString(newRow, "p_name", " ");
				
				while(myReader.Read())
				{
					newRow = dwc1.InsertRow(0);
					dwc1.SetItemDouble(newRow, "p_no", myReader.GetInt32(0));
					dwc1.SetItemString(newRow, "p_name", myReader.GetString(1));
					
					newRow = dwc2.InsertRow(0);
					dwc2.SetItemDouble(newRow, "p_no", myReader.GetInt32(0));
					dwc2.SetItemString(newRow, "p_name", myReader.GetString(1));
				}
				
				myReader.Close();			
				oleDbCommand1.Dispose();
		    
			}
			catch (Exception e2)
			{
			  string s2 = e2.Message;
			  MessageBox.Show(e2.Message);
			}
			
			// The catch does not rethrow, so the connection is closed after both the success path
			// and the error path.
			oleDbConnection1.Close();
			
			dw_list.AcceptText();
			dw_list.Refresh();
		}
		
		/// <summary>
		/// Selects the first client in dw_client_mini whose trimmed name starts with the trimmed
		/// notecompany text of the current row, after clearing every selection. With no match, row
		/// 1 is chosen. A null cell leaves the keyword as a single space, which a trimmed name
		/// never starts with, so it also falls back to row 1. Example: keyword 'ab' over names
		/// 'xa', 'abc', 'abd' picks row 2.
		/// </summary>
		void searchCompany()
		{
			dw_list.AcceptText();
			
			string ls_keyword = " ";
			
			if(!dw_list.IsItemNull(dw_list.CurrentRow, "notecompany"))
			{
				ls_keyword = dw_list.GetItemString(dw_list.CurrentRow, "notecompany").Trim();
			}
			
			int ll_idx = 1;
			
			// DataWindow rows are 1-based, so the loops run from 1 to RowCount.
			for(int i = 1; i <= dw_client_mini.RowCount; i++)
			{
				dw_client_mini.SelectRow(i, false);
			}
				
			for(int i = 1; i <= dw_client_mini.RowCount; i++)
			{
				if(dw_client_mini.GetItemString(i, "clientname").Trim().StartsWith(ls_keyword))
				{
					ll_idx = i;
					break;
				}	
			}
					
			if(ll_idx > dw_client_mini.RowCount)
			{
				ll_idx = 1;
			}
			
			// The RowCount check keeps SetRow away from an empty list, where the fallback index 1
			// has no row.
			if(dw_client_mini.RowCount > 0)
			{
				dw_client_mini.SetRow(ll_idx);
				dw_client_mini.SelectRow(ll_idx, true);
				dw_client_mini.ScrollToRow(ll_idx);
			}
		}
		
		/// <summary>
		/// Same prefix search as searchCompany, matching the current notedetail text against the
		/// notememo column. An empty but non-null cell trims to '', which every memo starts with,
		/// so row 1 is picked.
		/// </summary>
		void searchNotememo()
		{
			dw_list.AcceptText();
			
			string ls_keyword = " ";
			
			if(!dw_list.IsItemNull(dw_list.CurrentRow, "notedetail"))
			{
				ls_keyword = dw_list.GetItemString(dw_list.CurrentRow, "notedetail").Trim();
			}
			
			int ll_idx = 1;
			
			for(int i = 1; i <= dw_notememo_mini.RowCount; i++)
			{
				dw_notememo_mini.SelectRow(i, false);
			}
				
			for(int i = 1; i <= dw_notememo_mini.RowCount; i++)
			{
				if(dw_notememo_mini.GetItemString(i, "notememo").Trim().StartsWith(ls_keyword))
				{
					ll_idx = i;
					break;
				}	
			}
					
			if(ll_idx > dw_notememo_mini.RowCount)
			{
				ll_idx = 1;
			}
			
			if(dw_notememo_mini.RowCount > 0)
			{
				dw_notememo_mini.SetRow(ll_idx);
				dw_notememo_mini.SelectRow(ll_idx, true);
				dw_notememo_mini.ScrollToRow(ll_idx);
			}
		}
		
		/// <summary>
		/// Prefix search over dw_code_mini that looks in codeid when the keyword is all digits and
		/// in codename otherwise. Example: '101' matches a codeid such as '1010', while '10a', or
		/// the single-space keyword left by a null cell, searches codename. An empty keyword has no
		/// characters to test, so codeid is searched and row 1 matches.
		/// </summary>
		void searchCode()
		{
			dw_list.AcceptText();
			
			string ls_keyword = " ";
			
			if(!dw_list.IsItemNull(dw_list.CurrentRow, "codeid"))
			{
				ls_keyword = dw_list.GetItemString(dw_list.CurrentRow, "codeid").Trim();
			}
			
			int ll_idx = 1;
			
			for(int i = 1; i <= dw_code_mini.RowCount; i++)
			{
				dw_code_mini.SelectRow(i, false);
			}
			
			string ls_chk = "";
			
			string ls_col = "codeid";
			
			// One non-digit anywhere switches the column; the loop runs to the end, but later
			// characters cannot switch it back.
			for(int i = 0; i < ls_keyword.Length; i++)
			{
				ls_chk = ls_keyword[i].ToString();
				
				if(ls_chk != "0" && ls_chk != "1" && ls_chk != "2" && ls_chk != "3" && 
					 ls_chk != "4" && ls_chk != "5" && ls_chk != "6" && ls_chk != "7" && 
					 ls_chk != "8" && ls_chk != "9")
				{
					ls_col = "codename";
				}
			}
			
			for(int i = 1; i <= dw_code_mini.RowCount; i++)
			{
				if(dw_code_mini.GetItemString(i, ls_col).Trim().StartsWith(ls_keyword))
				{
					ll_idx = i;
					break;
				}	
			}
					
			if(ll_idx > dw_code_mini.RowCount)
			{
				ll_idx = 1;
			}
			
			if(dw_code_mini.RowCount > 0)
			{
				dw_code_mini.SetRow(ll_idx);
				dw_code_mini.SelectRow(ll_idx, true);
				dw_code_mini.ScrollToRow(ll_idx);
			}
		}
		
		
		
		/// <summary>
		/// Checks every grid row before any write, then inserts or updates the changed rows in
		/// codeManager and reloads. A duplicate name or code, or a missing or blank code or name,
		/// shows a warning and returns before the database is written.
		/// </summary>
		void labelSave_Click(object sender, EventArgs e)
		{
			int li_cnt = 0;
			
			dw_list.AcceptText();
			
			string ls_sql = "";
			
			if(oleDbConnection1.State == ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}
			
			// Validation covers every row, including unchanged 'N' rows, so one bad stored row
			// blocks any save; li_cnt counts only rows whose status is not 'N'.
			for(int i = 1; i <= dw_list.RowCount; i++)
			{
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
					li_cnt++;
				}
				
				// Each row is compared with every other row, so n rows take n×n comparisons, and
				// the first pair found stops the save. Example: rows 2 and 5 with the same name
				// are reported while i is 2.
				for(int j = 1; j <= dw_list.RowCount; j++)
				{
					if(dw_list.GetItemString(i, "codename") == dw_list.GetItemString(j, "codename") && i != j)
					{
						MessageBox.Show("계정 이름이 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부",
														MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				
				for(int j = 1; j <= dw_list.RowCount; j++)
				{
					if(dw_list.GetItemString(i, "codeid") == dw_list.GetItemString(j, "codeid") && i != j)
					{
						MessageBox.Show("계정 코드가 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부",
														MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				
				// The null check comes first so that the Trim check below only sees a stored
				// value.
				if(dw_list.IsItemNull(i, "codeid"))
				{
					MessageBox.Show("계정코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if(dw_list.GetItemString(i, "codeid").ToString().Trim() == "")
				{
					MessageBox.Show("계정코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if(dw_list.IsItemNull(i, "codename"))
				{
					MessageBox.Show("계정이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if(dw_list.GetItemString(i, "codename").ToString().Trim() == "")
				{
					MessageBox.Show("계정이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			
			if(li_cnt == 0)
			{
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부",
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			// Rows with status "I" are inserted and every other changed row is updated by codeno.
			// codeno is read as a number here, as in the delete path.
			for(int i = 1; i <= dw_list.RowCount; i++)
			{
				if(dw_list.GetItemString(i, "row_status") == "N")
				{
					continue;
				}
				
				if(dw_list.GetItemString(i, "row_status") == "I")
				{
		  		ls_sql = " insert into codeManager ";
				  ls_sql = ls_sql + "\t\t(codeid, codename) ";
				  ls_sql = ls_sql + "\tvalues ";													
				  ls_sql = ls_sql + "\t\t(@codeid, @codename) ";	
				  		  	
					// OleDbCommand binds parameters by position, not by name, so the Add calls
					// must stay in the order the placeholders appear in the SQL.
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
					oleDbCommand1.Parameters.Add("@codename", dw_list.GetItemString(i, "codename"));
				  
			  	oleDbCommand1.ExecuteNonQuery();	
			  	oleDbCommand1.Dispose();	
			  	
					continue;
				}
				
				ls_sql = " update ";
				ls_sql = ls_sql + "\t\tcodeManager ";	
			  	ls_sql = ls_sql + " set ";
			  ls_sql = ls_sql + "\t\tcodeid = @codeid, ";
			  ls_sql = ls_sql + "\t\tcodename = @codename ";
			  ls_sql = ls_sql + "\twhere ";													
			  ls_sql = ls_sql + "\t\tcodeno = @codeno ";	
			  		  	
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
				oleDbCommand1.Parameters.Add("@codename", dw_list.GetItemString(i, "codename"));
				// codeno is added last because its placeholder is the last one, in the where
				// clause.
				oleDbCommand1.Parameters.Add("@codeno", dw_list.GetItemDouble(i, "codeno"));
			  	
				oleDbCommand1.ExecuteNonQuery();	
			  oleDbCommand1.Dispose();		
			}
			
			oleDbConnection1.Close();
			
			loadData();
			
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부",
											MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
	  /// <summary>
	  /// Handles a cell edit in dw_list. It checks notedate text, looks up an all-digit codeid in
	  /// codeManager, mirrors savechk into row selection, and marks an 'N' row as 'U' so
	  /// labelSave_Click updates it. Nothing runs while ib_retrieve is set.
	  /// </summary>
	  void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
    {
    		if(ib_retrieve)
    		  return;
    		
    		if(e.ColumnName == "notedate")
			{
				// A date must be exactly eight characters, with no space after the first
				// character. Characters 4–7 must be digits, the month from 4–5 may be at most 12
				// and the day from 6–7 at most 31. Example: '20200520' gives month 05 and day 20
				// and passes; '20201320' fails on month 13.
				if(e.Data.Length != 8)
				{
					// Each failed date check warns and returns, so the row_status step at the end
					// of the method is skipped for that edit.
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n"+
													"입력예) 2020/05/20", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if(e.Data.ToString().IndexOf(" ") > 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n"+
													"공백을 제거해주십시오.\r\n\r\n"+
													"입력예) 2020/05/20", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				for(int i = 4; i < 8; i++)
				{
					if(e.Data[i] < '0' || e.Data[i] > '9')
					{
						MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n"+
														"입력예) 2020/05/20", "obsatec 간편장부",
														MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				
				if(Convert.ToInt32(e.Data.ToString().Substring(4, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n"+
													"월이 0 보다 작을 수 없습니다.\r\n\r\n"+
													"입력예) 2020/05/20", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if(Convert.ToInt32(e.Data.ToString().Substring(4, 2)) > 12)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n"+
													"월이 12 보다 클 수 없습니다.\r\n\r\n"+
													"입력예) 2020/05/20", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if(Convert.ToInt32(e.Data.ToString().Substring(6, 2)) < 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n"+
													"일이 0 보다 작을 수 없습니다.\r\n\r\n"+
													"입력예) 2020/05/20", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				if(Convert.ToInt32(e.Data.ToString().Substring(6, 2)) > 31)
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n"+
													"일이 31 보다 클 수 없습니다.\r\n\r\n"+
													"입력예) 2020/05/20", "obsatec 간편장부",
													MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			
			// A code that contains any non-digit skips the database lookup entirely, and this method
			// returns early, so the row is marked "U" for that edit first.
			if(e.ColumnName == "codeid")
			{
				if(dw_list.GetItemString(e.RowNumber, "row_status") == "N") dw_list.SetItemString(e.RowNumber, "row_status", "U");
				string ls_chk = "";
			
				for(int i = 0; i < e.Data.Length; i++)
				{
					ls_chk = e.Data[i].ToString();
					
					if(ls_chk != "0" && ls_chk != "1" && ls_chk != "2" && ls_chk != "3" && 
						 ls_chk != "4" && ls_chk != "5" && ls_chk != "6" && ls_chk != "7" && 
						 ls_chk != "8" && ls_chk != "9")
					{
						return;
					}
				}
    		
	  		if(oleDbConnection1.State == ConnectionState.Closed) 
				{
					oleDbConnection1.Open();
				}
	  		
		  	string ls_sql = ""; 
		  	ls_sql = " select ";
		  	ls_sql = ls_sql + "\t\tcount(*) ";
		  	ls_sql = ls_sql + "\tfrom ";													
		  	ls_sql = ls_sql + "\t\tcodeManager ";
		  	ls_sql = ls_sql + " where ";
		  	ls_sql = ls_sql + "\t\tcodeid = @codeid ";	
		  		  	
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@codeid", e.Data.ToString());
		  	
		  	// count(*) yields a single value; a blank result is treated as 0 before conversion.
		  	ls_chk = oleDbCommand1.ExecuteScalar().ToString();
		  	
		  	if(ls_chk.Trim() == "")
		  	{
		  		ls_chk = "0";
		  	}
		  	
		  	double ld_cnt = Convert.ToDouble(ls_chk);
		  	oleDbConnection1.Close();
		  	
		  	// A code not yet in codeManager returns here. A code that already exists sets savechk
		  	// to 'Y' on the current row and selects the edited row.
		  	if(ld_cnt == 0)
		  	{
		  		return;
		  	}
		  	
				dw_list.SetItemString(dw_list.CurrentRow, "savechk", "Y");
		  	
				dw_list.SelectRow(e.RowNumber, true);
			}
			
			// Selection follows savechk: 'Y' selects the row and any other value clears it.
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
			
			// Reached by every edit that passes its checks; only 'N' becomes 'U', so an 'I' row
			// stays an insert.
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}
		
	
		void dw_list_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
    {
    
    }
	
		/// <summary>
		/// Appends six fixed receipt types with noterecipt values 0 to 5, each with a short and a
		/// full label, to the noteRecipt dropdown. The child is not reset first, so each call adds
		/// six more rows.
		/// </summary>
		void loadReciptList()
		{
			DataWindowChild dwc = dw_list.GetChild("noteRecipt");
			
			int newRow = dwc.InsertRow(0);
				  
			dwc.SetItemDouble(newRow, "noterecipt", 0);
			dwc.SetItemString(newRow, "reciptname", "영");
			dwc.SetItemString(newRow, "reciptfull", "영수증");
			
			newRow = dwc.InsertRow(0);
				  
			dwc.SetItemDouble(newRow, "noterecipt", 1);
			dwc.SetItemString(newRow, "reciptname", "현영");
			dwc.SetItemString(newRow, "reciptfull", "현금영수증");
			
			newRow = dwc.InsertRow(0);
				  
			dwc.SetItemDouble(newRow, "noterecipt", 2);
			dwc.SetItemString(newRow, "reciptname", "계");
			dwc.SetItemString(newRow, "reciptfull", "계산서");
			
			newRow = dwc.InsertRow(0);
				  
			dwc.SetItemDouble(newRow, "noterecipt", 3);
			dwc.SetItemString(newRow, "reciptname", "세계");
			dwc.SetItemString(newRow, "reciptfull", "세금계산서");
			
			newRow = dwc.InsertRow(0);
				  
			dwc.SetItemDouble(newRow, "noterecipt", 4);
			dwc.SetItemString(newRow, "reciptname", "카드");
			dwc.SetItemString(newRow, "reciptfull", "신용카드");
			
			newRow = dwc.InsertRow(0);
				  
			dwc.SetItemDouble(newRow, "noterecipt", 5);
			dwc.SetItemString(newRow, "reciptname", "기타");
			dwc.SetItemString(newRow, "reciptfull", "기타");
			
			dw_list.AcceptText();
			dw_list.Refresh();
		}		
		
		/// <summary>
		/// Loads every codeManager row with codeVisible 'Y', ordered by codeid, into the codeid
		/// dropdown, dw_code_mini and both combo boxes, then positions dw_code_mini through
		/// placeCodeList. The rows arrive in one order, so index k in comboBoxCode and in
		/// comboBoxCodeID refers to the same account.
		/// </summary>
		void loadCodeList()
		{
			DataWindowChild dwc = dw_list.GetChild("codeid");
						
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}
			
			dw_code_mini.Reset();
			
			comboBoxCode.Items.Clear();
			comboBoxCodeID.Items.Clear();
			
			try
			{
				string ls_sql = " select ";
			  ls_sql = ls_sql + "\t\tcodeno, codeid, codename, ioChk,codeType ";
			  ls_sql = ls_sql + "\tfrom ";													
			  ls_sql = ls_sql + "\t\tcodeManager ";
			  		  	
			  ls_sql = ls_sql + " where ";
						ls_sql = ls_sql + "\t\tcodeVisible = 'Y'";
			  ls_sql = ls_sql + "\torder by codeid asc ";
			  
			  oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			  
			  OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			  
			  	dw_code_mini.Reset();
			    // The dropdown is reset only once the reader is open, so a failing query leaves
			    // its old entries.
			    dwc.Reset();
			  while(myReader.Read())
			  {
			  	comboBoxCode.Items.Add(myReader.GetString(2));
			  	comboBoxCodeID.Items.Add(myReader.GetString(1));
			  		  	
			  	int newRow = dwc.InsertRow(0);
			  		  	
			  	dwc.SetItemString(newRow, "codeID", myReader.GetString(1));
			  	dwc.SetItemString(newRow, "codeName", myReader.GetString(2));
			  	
			  	newRow = dw_code_mini.InsertRow(0);
			  	
			  	dw_code_mini.SetItemDouble(newRow, "codeno", myReader.GetInt32(0));
			  	dw_code_mini.SetItemString(newRow, "codeid", myReader.GetString(1));
			  	dw_code_mini.SetItemString(newRow, "o_codeid", myReader.GetString(1));
			  	dw_code_mini.SetItemString(newRow, "codename", myReader.GetString(2));
			  	dw_code_mini.SetItemString(newRow, "ioChk", myReader.GetString(3));
			  	dw_code_mini.SetItemString(newRow, "codeType", myReader.GetString(4));
			  }
			  
			  myReader.Close();
		    
		     oleDbCommand1.Dispose();
			}
			catch (Exception e2)
			{
			  // A null column makes GetString throw; the catch shows the message, and the lists
			  // keep the rows read before it.
			  string s2 = e2.Message;
			  MessageBox.Show(e2.Message);
			}
			
			oleDbConnection1.Close();
			
			placeCodeList();
		}
		
		// 계정 목록을 현재 줄 한칸 아래에 놓는다 (목록을 여는 dw_list_DoubleClick 도 부른다)
		void placeCodeList()
		{
			// li_y lies one row step below the current row, counted from the first visible row.
			// Example: CurrentRow 7 and FirstRowOnPage 3 give 25 + (7 − 3 + 1) × 24 = 145.
			int li_x = Convert.ToInt32(dw_list.Describe("codeid.x"));
			
			int li_fr = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			
			
			int li_y = (25) + ((dw_list.CurrentRow - li_fr + 1) * 24);
			
			int li_h = li_y + dw_code_mini.Height;
			
			// ParentForm must be a millionaireMain or the cast throws. If the list plus the fixed
			// margins would pass the form's height, it moves above the row: with the same rows, 25
			// + 4 × 24 + 10 − Height − 2 = 129 − Height.
			if(li_h + 122 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
			{
				li_y = (25) + ((dw_list.CurrentRow - li_fr) * 24) + 10 - dw_code_mini.Height - 2;
			}
			
			dw_code_mini.Location = new Point(li_x, li_y);
			
			dw_list.AcceptText();
			dw_list.Refresh();
		}		
		
		/// <summary>
		/// Reloads dw_client_mini with every clientTable row sorted by clientName. It then places
		/// the list 400 units left of the notecompany column, by the same below-or-above rule as
		/// placeCodeList.
		/// </summary>
		void loadClientList()
		{
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}
			
			dw_client_mini.Reset();
			
			try
			{
				string ls_sql = " select ";
			  ls_sql = ls_sql + "\t\tclientNo, clientName, clientSn, type1, type2, cRepresent, cCare,"; 
			  ls_sql = ls_sql + " tel1, tel2, fax, address, clientmemo ";
			  ls_sql = ls_sql + "\tfrom ";													
			  ls_sql = ls_sql + "\t\tclientTable ";
			  
			  ls_sql = ls_sql + "\torder by clientName asc ";
			  
			  oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			  
			  OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			  
			  while(myReader.Read())
			  {
			  	int newRow = dw_client_mini.InsertRow(0);
			  		  	
			  	dw_client_mini.SetItemDouble(newRow, "clientNo", myReader.GetInt32(0));
			  	
			  	dw_client_mini.SetItemString(newRow, "clientName", myReader.GetString(1));
			  	dw_client_mini.SetItemString(newRow, "clientSn", myReader.GetString(2));
			  	dw_client_mini.SetItemString(newRow, "type1", myReader.GetString(3));
			  	dw_client_mini.SetItemString(newRow, "type2", myReader.GetString(4));
			  	dw_client_mini.SetItemString(newRow, "cRepresent", myReader.GetString(5));
			  	dw_client_mini.SetItemString(newRow, "cCare", myReader.GetString(6));
			  	dw_client_mini.SetItemString(newRow, "tel1", myReader.GetString(7));
			  	dw_client_mini.SetItemString(newRow, "tel2", myReader.GetString(8));
			  	dw_client_mini.SetItemString(newRow, "fax", myReader.GetString(9));
			  	dw_client_mini.SetItemString(newRow, "address", myReader.GetString(10));
			  	dw_client_mini.SetItemString(newRow, "clientmemo", myReader.GetString(11));
			  }
			  
			  myReader.Close();
		    
		    oleDbCommand1.Dispose();
			}
			catch (Exception e2)
			{
			  string s2 = e2.Message;
			  MessageBox.Show(e2.Message);
			}
			
			oleDbConnection1.Close();
			
			int li_x = Convert.ToInt32(dw_list.Describe("notecompany.x")) - 400;
			
			int li_fr = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			
			int li_y = (25) + ((dw_list.CurrentRow - li_fr + 1) * 24);
			
			int li_h = li_y + dw_client_mini.Height;
			
			if(li_h + 122 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
			{
				li_y = (25) + ((dw_list.CurrentRow - li_fr) * 24) + 10 - dw_client_mini.Height - 2;
			}
			
			dw_client_mini.Location = new Point(li_x, li_y);
		}
		
		/// <summary>
		/// Fills dw_notememo_mini with each distinct noteDetail and p_no pair from rows with
		/// cashNoteOnly 'N', sorted by detail. It places the list 100 units left of the notedetail
		/// column by the placeCodeList rule. Because pairs are distinct, a memo appears once per
		/// project it is used with.
		/// </summary>
		void loadNoteDetailList()
		{
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}
			
			dw_notememo_mini.Reset();
			
			try
			{
				string ls_sql = " select ";
			  ls_sql = ls_sql + "\t\tdistinct noteDetail, p_no ";
			  ls_sql = ls_sql + "\tfrom ";													
			  ls_sql = ls_sql + "\t\tnoteData ";
			  ls_sql = ls_sql + " where ";
			  ls_sql = ls_sql + "\t\tcashNoteOnly = 'N' ";
			  ls_sql = ls_sql + " order by ";
			  ls_sql = ls_sql + "\t\tnoteDetail asc";
			  
			  oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			  
			  OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			  while(myReader.Read())
			  {
			  	int newRow = dw_notememo_mini.InsertRow(0);
			  		  	
			  	dw_notememo_mini.SetItemString(newRow, "notememo", myReader.GetString(0));
			  	
			  	dw_notememo_mini.SetItemDouble(newRow, "p_no", myReader.GetInt32(1));
			  }
			  
			  myReader.Close();
		    
		     oleDbCommand1.Dispose();
			}
			catch (Exception e2)
			{
			  string s2 = e2.Message;
			  MessageBox.Show(e2.Message);
			}
			
			oleDbConnection1.Close();
			
			int li_x = Convert.ToInt32(dw_list.Describe("notedetail.x")) - 100;
			
			int li_fr = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			
			int li_y = (25) + ((dw_list.CurrentRow - li_fr + 1) * 24);
			
			int li_h = li_y + dw_notememo_mini.Height;
			
			if(li_h + 122 + 60 + 40 > ((millionaireMain)this.ParentForm).Height)
			{
				li_y = (25) + ((dw_list.CurrentRow - li_fr) * 24) + 10 - dw_notememo_mini.Height - 2;
			}
			
			dw_notememo_mini.Location = new Point(li_x, li_y);
		}
		
		
		/// <summary>
		/// Rebuilds ial_bankList, which holds bank ids as strings, and ial_bankNameList in step, so
		/// one index names one bank. The rows come from banks with bankVisible and bankAuto 'Y',
		/// sorted by name. Errors are caught without a message, leaving the rows added before the
		/// failure.
		/// </summary>
		void loadBankList()
		{
			ial_bankList.Clear();
			ial_bankNameList.Clear();
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) 
			{
				oleDbConnection1.Open();
			}	
			
			try
			{
				string ls_sql = " select ";
		  	ls_sql = ls_sql + "\t\tbankID, bankName ";
		  	ls_sql = ls_sql + "\tfrom ";													
		  	ls_sql = ls_sql + "\t\tbankTable ";
		  	ls_sql = ls_sql + " where ";
	  		ls_sql = ls_sql + "\t\tbankVisible = 'Y' ";
	  		ls_sql = ls_sql + "\t\tand bankAuto = 'Y' ";
		  	ls_sql = ls_sql + " order by ";
		  	ls_sql = ls_sql + "\t\tbankName asc";
		  		  	
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
				while(myReader.Read())
				{	
					ial_bankList.Add(myReader.GetInt32(0).ToString());
					ial_bankNameList.Add(myReader.GetString(1));  
				}
				
				myReader.Close();			
				oleDbCommand1.Dispose();
		    
			}
			catch (Exception e2)
			{
			  string s2 = e2.Message;
			}
			
			oleDbConnection1.Close();
		}
		
		/// <summary>
		/// Clears dw_list, stores the selected card name in is_card and hands the import to the
		/// getFrom method of the first matching name prefix. A name matching no prefix leaves the
		/// grid empty. An item must be selected in comboBoxCard, since SelectedItem is converted
		/// with ToString.
		/// </summary>
		void startAutoCard()
		{
			dw_list.Reset();
			
			is_card = comboBoxCard.SelectedItem.ToString();
			
			if(is_card.StartsWith("농협"))
			{
				getFromNH();
				return;
			}
			
			if(is_card.StartsWith("광주"))
			{
				getFromKJ();
				return;
			}
			
			if(is_card.StartsWith("국민"))
			{
				getFromKB();
				return;
			}
			
			if(is_card.StartsWith("롯데"))
			{
				getFromLotte();
				return;
			}
			
			if(is_card.StartsWith("비씨"))
			{
				getFromBC();
				return;
			}
			
			if(is_card.StartsWith("삼성"))
			{
				getFromSamsung();
				return;
			}
			
			if(is_card.StartsWith("신한"))
			{
				getFromShinhan();
				return;
			}
			
			if(is_card.StartsWith("씨티"))
			{
				getFromCiti();
				return;
			}
			
			if(is_card.StartsWith("엘지"))
			{
				getFromShinhan();
				return;
			}
			
			if(is_card.StartsWith("외환"))
			{
				getFromKEB();
				return;
			}
			
			if(is_card.StartsWith("우리"))
			{
				getFromWoori();
				return;
			}
			
			if(is_card.StartsWith("하나"))
			{
				getFromHana();
				return;
			}
			
			if(is_card.StartsWith("현대"))
			{
				getFromHyundai();
				return;
			}
		}
	}
}
