/*
 * Fills the ledger form's drop-down lists and floating pick lists. Receipt kinds come from fixed
 * arrays; accounts, statuses, projects, clients and past transaction details come from the
 * database. Each database loader opens the shared oleDbConnection1 only when it is closed, clears
 * its targets, copies reader rows in, shows any exception in a message box and closes the
 * connection, so the loaders can run in any order. Several lists begin with a blank row so that an
 * empty value can be picked. The mini lists dw_code_mini, dw_client_mini and dw_notememo_mini are
 * placed beside their grid column, and miniTop chooses a spot below or above the current row.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
	public partial class FormMainNote : System.Windows.Forms.Form
	{
		#region 목록 읽기 (비고, 계정, 프로젝트, 거래처, 거래내용, 상태)
		/// <summary>
		/// 비고 DDDW : 코드 0 ~ 5 (dw_list, dw_print). comboBoxReceipt 는 디자이너가 같은 순서로 채운다.
		/// </summary>
		private void loadReciptList()
		{
			// Index i becomes the stored noterecipt code, so 0 is 영 (영수증) and 5 is 기타. The save
			// code accepts only 0 to 5 and branches on 0, 2, 3 and 4, so reordering these arrays
			// changes what stored codes mean.
			string[] ls_name = {"영", "현영", "계", "세계", "카드", "기타"};
			string[] ls_full = {"영수증", "현금영수증", "계산서", "세금계산서", "신용카드", "기타"};
			// The same six rows go into the entry grid and the print grid, so both show the same
			// label for a given code.
			DataWindowChild[] ldwc_list = {dw_list.GetChild("noteRecipt"), dw_print.GetChild("noteRecipt")};
			int li_row;

			foreach(DataWindowChild ldwc_child in ldwc_list) {
				ldwc_child.Reset();
				for(int i = 0; i < ls_name.Length; i++) {
					// InsertRow(0) appends at the end of a DataWindow, so the rows keep the array
					// order.
					li_row = ldwc_child.InsertRow(0);
					ldwc_child.SetItemDouble(li_row, "noterecipt", i);
					ldwc_child.SetItemString(li_row, "reciptname", ls_name[i]);
					ldwc_child.SetItemString(li_row, "reciptfull", ls_full[i]);
				}
			}
			// AcceptText commits any cell still being edited before Refresh redraws the grid
			// against the rebuilt list.
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// 계정 : dw_list 의 codeid DDDW, dw_code_mini, 검색 조건의 comboBoxCode (ial_code 에 같은 순서의 codeid)
		/// </summary>
		private void loadCodeList()
		{
			string ls_sql = "";
			int li_row = 0;
			// The search account is remembered by position so it can be selected again after the
			// combo box is refilled.
			int li_index = comboBoxCode.SelectedIndex;
			DataWindowChild ldwc_code = dw_list.GetChild("codeid");

			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();

			dw_code_mini.Reset();
			ldwc_code.Reset();
			comboBoxCode.Items.Clear();
			// ial_code is cleared together with comboBoxCode because the two stay index-aligned:
			// combo item k always matches codeid k in ial_code.
			ial_code.Clear();
			try {
				ls_sql = " select ";
				ls_sql += "		codeno, codeid, codename, ioChk, codeType ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				// Only visible accounts are offered here, for entry and for searching;
				// loadCodeListForPrint reads every account without this filter.
				ls_sql += "		codeVisible = 'Y'";
				ls_sql += "	order by codeid asc ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				while (oleDBDataReader1.Read()) {
					// Each account row feeds two places. It goes into the codeid drop-down of
					// dw_list and into the floating dw_code_mini list, which also stores a second
					// copy of codeid in o_codeid.
					li_row = ldwc_code.InsertRow(0);
					ldwc_code.SetItemString(li_row, "codeID", oleDBDataReader1.GetString(1));
					ldwc_code.SetItemString(li_row, "codeName", oleDBDataReader1.GetString(2));
					li_row = dw_code_mini.InsertRow(0);
					dw_code_mini.SetItemDouble(li_row, "codeno", (double) oleDBDataReader1.GetInt32(0));
					dw_code_mini.SetItemString(li_row, "codeid", oleDBDataReader1.GetString(1));
					dw_code_mini.SetItemString(li_row, "o_codeid", oleDBDataReader1.GetString(1));
					dw_code_mini.SetItemString(li_row, "codename", oleDBDataReader1.GetString(2));
					dw_code_mini.SetItemString(li_row, "ioChk", oleDBDataReader1.GetString(3));
					dw_code_mini.SetItemString(li_row, "codeType", oleDBDataReader1.GetString(4));
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();

				// 검색 조건 : 매출/매입/매매 별, 이름 순
				ls_sql = " select ";
				ls_sql += "		codeid, codename, codeType ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				ls_sql += "		codeVisible = 'Y'";
				// The second query sorts by codeType and then name, unlike the first, which sorts
				// by codeid. For that reason ial_code is filled from this reader, so that its
				// order follows the combo box.
				ls_sql += "	order by codeType asc, codename asc ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				while (oleDBDataReader1.Read()) {
					// codeType "1" gets the 매출 prefix, "2" gets 매입, and any other value gets 매매.
					// For example, a type "2" account named X appears as 매입:X.
					if (oleDBDataReader1.GetString(2) == "1") {
						comboBoxCode.Items.Add("매출:" + oleDBDataReader1.GetString(1));
					} else if (oleDBDataReader1.GetString(2) == "2") {
						comboBoxCode.Items.Add("매입:" + oleDBDataReader1.GetString(1));
					} else {
						comboBoxCode.Items.Add("매매:" + oleDBDataReader1.GetString(1));
					}
					ial_code.Add(oleDBDataReader1.GetString(0));
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "체크");
			}
			oleDbConnection1.Close();
			// The old index is restored only if the refilled list is long enough. An index of -1,
			// meaning nothing was selected, also passes and keeps the selection empty.
			if (li_index < comboBoxCode.Items.Count) comboBoxCode.SelectedIndex = li_index;

			// The mini list is lined up with the codeid column using the x position the grid
			// reports for that column, and miniTop sets its height beside the current row.
			dw_code_mini.Location = new Point(Convert.ToInt32(dw_list.Describe("codeid.x")), miniTop(dw_code_mini));
			dw_code_mini.BringToFront();
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// 인쇄용 계정 DDDW : 모든 계정 (숨긴 계정의 자료도 계정명으로 인쇄)
		/// </summary>
		private void loadCodeListForPrint()
		{
			string ls_sql = "";
			int li_row = 0;
			DataWindowChild ldwc_code = dw_print.GetChild("codeid");

			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();

			ldwc_code.Reset();
			try {
				ls_sql = " select ";
				ls_sql += "		codeid, codename ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += "	order by codeid asc ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				while (oleDBDataReader1.Read()) {
					li_row = ldwc_code.InsertRow(0);
					ldwc_code.SetItemString(li_row, "codeID", oleDBDataReader1.GetString(0));
					ldwc_code.SetItemString(li_row, "codeName", oleDBDataReader1.GetString(1));
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "체크");
			}
			oleDbConnection1.Close();
		}

		/// <summary>
		/// 상태 (notememo) DDDW : 첫 줄은 빈 상태
		/// </summary>
		private void loadNoteMemo()
		{
			string ls_sql = "";
			int li_row = 0;
			DataWindowChild ldwc_memo = dw_list.GetChild("notememo");

			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
			try {
				ls_sql = " select ";
				ls_sql += "		s_name, s_memo ";
				ls_sql += "	from ";
				ls_sql += "		statusTable ";
				ls_sql += "	order by s_name asc ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				// Reset happens after ExecuteReader succeeds, so a failing query leaves the
				// previous status list in place.
				ldwc_memo.Reset();
				// The blank first row holds a single space rather than an empty string, the same
				// space-for-blank rule the save code uses for text columns.
				li_row = ldwc_memo.InsertRow(0);
				ldwc_memo.SetItemString(li_row, "s_name", " ");
				ldwc_memo.SetItemString(li_row, "s_memo", " ");
				while (oleDBDataReader1.Read()) {
					li_row = ldwc_memo.InsertRow(0);
					ldwc_memo.SetItemString(li_row, "s_name", oleDBDataReader1.GetString(0));
					ldwc_memo.SetItemString(li_row, "s_memo", oleDBDataReader1.GetString(1));
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "체크2");
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// 프로젝트 DDDW (dw_list, dw_notememo_mini) 와 ial_pNo / ial_pName : 진행중인 프로젝트, 첫 줄은 프로젝트 없음
		/// </summary>
		private void loadProjectList()
		{
			DataWindowChild ldwc_project = dw_list.GetChild("p_no");
			DataWindowChild ldwc_project2 = dw_notememo_mini.GetChild("p_no");

			// Both lists are emptied here and refilled by fillProject with ab_pList true, so
			// afterwards they hold only visible, active projects in name order.
			ial_pNo.Clear();
			ial_pName.Clear();
			fillProject(new DataWindowChild[] {ldwc_project, ldwc_project2}, "체크3", true);
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// 인쇄용 프로젝트 DDDW
		/// </summary>
		private void loadProjectPrintList()
		{
			// Passing false leaves ial_pNo and ial_pName untouched when only the print list is
			// rebuilt.
			fillProject(new DataWindowChild[] {dw_print.GetChild("p_no")}, "체크4", false);
		}

		/// <summary>
		/// Runs one query for visible, active projects and writes every row into each given child
		/// list, after giving each list a p_no 0 row with a blank name. as_caption titles the error
		/// box so the caller can be told apart. For example, projects A and B give each list three
		/// rows (0/blank, A, B), while ial_pNo receives only the numbers of A and B when ab_pList
		/// is true.
		/// </summary>
		private void fillProject(DataWindowChild[] adwc_list, string as_caption, bool ab_pList)
		{
			string ls_sql = "";
			int li_row = 0;

			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();
			try {
				ls_sql = " select ";
				ls_sql += "		p_no, p_name ";
				ls_sql += "	from ";
				ls_sql += "		projectManager ";
				ls_sql += " where ";
				ls_sql += "		p_visible = 'Y' ";
				ls_sql += "		and p_status = 'Y' ";
				ls_sql += " order by ";
				ls_sql += "		p_name asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				foreach (DataWindowChild ldwc_child in adwc_list) {
					// The lists are reset only after the reader has opened, so a query error
					// leaves them as they were.
					ldwc_child.Reset();
					li_row = ldwc_child.InsertRow(0);
					ldwc_child.SetItemDouble(li_row, "p_no", 0.0);
					ldwc_child.SetItemString(li_row, "p_name", " ");
				}
				while (oleDBDataReader1.Read()) {
					foreach (DataWindowChild ldwc_child in adwc_list) {
						li_row = ldwc_child.InsertRow(0);
						ldwc_child.SetItemDouble(li_row, "p_no", (double) oleDBDataReader1.GetInt32(0));
						ldwc_child.SetItemString(li_row, "p_name", oleDBDataReader1.GetString(1));
					}
					// ial_pNo / ial_pName : 같은 순서의 프로젝트 번호와 이름 (빈 프로젝트 없음)
					if (ab_pList) {
						ial_pNo.Add(oleDBDataReader1.GetInt32(0));
						ial_pName.Add(oleDBDataReader1.GetString(1));
					}
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, as_caption);
			}
			oleDbConnection1.Close();
		}

		/// <summary>
		/// 거래처 (dw_client_mini) : 첫 줄은 빈 거래처, notecompany 열 옆에 놓는다.
		/// </summary>
		private void loadClientList()
		{
			string ls_sql = "";
			int li_row = 0;

			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();

			// The blank client row with number 0 is added before the query, so it is present even
			// when the query fails.
			dw_client_mini.Reset();
			li_row = dw_client_mini.InsertRow(0);
			dw_client_mini.SetItemDouble(li_row, "clientNo", 0.0);
			dw_client_mini.SetItemString(li_row, "clientName", " ");
			try {
				ls_sql = " select ";
				ls_sql += "		clientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
				ls_sql += "	from ";
				ls_sql += "		clientTable ";
				ls_sql += "	order by clientName asc ";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				// ls_column[i] is read from reader column i + 1, because column 0, clientNo, is
				// written separately as a number. For example, i = 0 reads column 1 into
				// clientName.
				string[] ls_column = {"clientName", "clientSn", "type1", "type2", "cRepresent", "cCare", "tel1", "tel2", "fax", "address", "clientmemo"};
				while (oleDBDataReader1.Read()) {
					li_row = dw_client_mini.InsertRow(0);
					dw_client_mini.SetItemDouble(li_row, "clientNo", (double) oleDBDataReader1.GetInt32(0));
					for (int i = 0; i < ls_column.Length; i++) {
						dw_client_mini.SetItemString(li_row, ls_column[i], oleDBDataReader1.GetString(i + 1));
					}
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "체크5");
			}
			oleDbConnection1.Close();

			// The client list sits beside the notecompany column, at the height miniTop computes
			// for the current row.
			dw_client_mini.Location = new Point(Convert.ToInt32(dw_list.Describe("notecompany.x")), miniTop(dw_client_mini));
		}

		/// <summary>
		/// 거래내용 (dw_notememo_mini) : 장부에 쓴 거래내용, 프로젝트별로 한번씩
		/// </summary>
		private void loadNoteDetailList()
		{
			string ls_sql = "";
			int li_row = 0;

			if (oleDbConnection1.State == ConnectionState.Closed) oleDbConnection1.Open();

			dw_notememo_mini.Reset();
			try {
				ls_sql = " select ";
				// distinct covers both columns, so the same detail text used under two projects
				// appears twice, once per project.
				ls_sql += "		distinct noteDetail, p_no ";
				ls_sql += "	from ";
				ls_sql += "		noteData ";
				ls_sql += "	where ";
				// Only rows with cashNoteOnly 'N' are read, the same filter the save code uses
				// when it looks up the newest noteNo.
				ls_sql += "		cashNoteOnly = 'N' ";
				ls_sql += " order by ";
				ls_sql += "		noteDetail asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDBDataReader1 = oleDbCommand1.ExecuteReader();
				while (oleDBDataReader1.Read()) {
					li_row = dw_notememo_mini.InsertRow(0);
					dw_notememo_mini.SetItemString(li_row, "notememo", oleDBDataReader1.GetString(0));
					dw_notememo_mini.SetItemDouble(li_row, "p_no", (double) oleDBDataReader1.GetInt32(1));
				}
				oleDBDataReader1.Close();
				oleDbCommand1.Dispose();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "체크6");
			}
			oleDbConnection1.Close();
			// The list is sorted by detail. A blank row is put in front with InsertRow(1) only
			// when the first row is not already blank, for instance when no stored single-space
			// detail sorted to the top.
			if (dw_notememo_mini.RowCount > 0 && dw_notememo_mini.GetItemString(1, "notememo").Trim() != "") {
				li_row = dw_notememo_mini.InsertRow(1);
				dw_notememo_mini.SetItemString(li_row, "notememo", " ");
				dw_notememo_mini.SetItemDouble(li_row, "p_no", 0.0);
			}

			dw_notememo_mini.Location = new Point(Convert.ToInt32(dw_list.Describe("notedetail.x")), miniTop(dw_notememo_mini));
		}

		/// <summary>
		/// 목록 창의 위치 : 현재 줄 아래 (머리 25, 줄마다 24), 메인 화면 아래로 넘치면 현재 줄 위
		/// </summary>
		private int miniTop(Control ac_mini)
		{
			// FirstRowOnPage is the first row drawn in the grid, so CurrentRow minus it plus one
			// is the current row's position on screen.
			int li_firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			// With a 25-pixel header and 24 pixels per row, the list starts just under the current
			// row. For example, current row 12 with first row 10 gives 25 + 3 * 24 = 97.
			int li_top = 25 + (dw_list.CurrentRow - li_firstRow + 1) * 24;

			// If the list's bottom plus a 136-pixel allowance (36 + 60 + 40) would pass the parent
			// form's height, the list is moved above the row. For example, top 409 with a
			// 200-pixel list becomes 409 - 24 - 200 + 2 = 187. The cast needs ParentForm to be a
			// millionaireMain.
			if (li_top + ac_mini.Height + 36 + 60 + 40 > ((millionaireMain) this.ParentForm).Height) {
				li_top = li_top - 24 - ac_mini.Height + 2;
			}
			return li_top;
		}
		#endregion
	}
}
