/*
 * Keeps a list of records from the prManager table of a Jet database in a maximized window where
 * they can be searched, edited, exported and printed. loadData builds a filtered query from the
 * search box and two combo boxes and fills dw_list with the results. The user edits rows in place,
 * and labelSave_Click writes inserts and updates back, tracked through the hidden row_status
 * column, and then reloads. Deletions go to the database at once. The ib_retrieve flag is shared
 * between code that changes rows and the ItemChanged and RowFocusChanging handlers, so loads and
 * inserts are not taken for user edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;

using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// Each database operation opens oleDbConnection1 when it is closed and closes it again before
	/// returning, so no connection stays open between user actions.
	/// </summary>
	public class FormPRManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set while code fills or inserts rows, so dw_list_ItemChanged and
		/// dw_list_RowFocusChanging ignore the events those changes raise.
		/// </summary>
		private bool ib_retrieve = false; 

		/// <summary>
		/// Column used by sortList; a header double-click replaces it with the clicked column's
		/// name.
		/// </summary>
		private string is_sort = "prtype";
		/// <summary>
		/// Sort direction passed to the DataWindow sort string, "a" for ascending or "d" for
		/// descending.
		/// </summary>
		private string is_sortType = "a";
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private System.Windows.Forms.ComboBox comboBoxStatus;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.ComponentModel.Container components = null;

		public FormPRManager(){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The .pbl library is always read from the startup folder, while the database file's
			// folder depends on the configured setting.
			string ls_path = Application.StartupPath;
			// When the configured folder equals the default-folder marker text, the database file
			// is looked for next to the executable; otherwise it is looked for in the configured
			// folder.
			if (millionaireMain.is_dbFolder == "기본 폴더") {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Resets the library path at run time, replacing the fixed path set in
			// InitializeComponent, so the form works from wherever it is installed.
			this.dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_pr_manager";
			// 목록의 양식 (millionaire.pbl 의 dw_pr_manager) : 새 행의 초기값 (진행예정), 숨김 컬럼, 제목
			this.dw_list.Modify("prtype.initial='' prname.initial='' prproduction.initial='' prdatetype.initial='' prfrom.initial='' prto.initial='' prmoney.initial='0' prmemo.initial='' preval.initial='' prstatus.initial='-' row_status.visible=0 prid.visible=0 "
				+ "prtype_tt1.text='유형' prname_tt1.text='명칭' prproduction_tt1.text='진행기관' prdatetype_tt1.text='진행유형' prfrom_tt1.text='시작일자' prto_tt1.text='완료일자' prmoney_tt1.text='비용' prmemo_tt1.text='비고' preval_tt1.text='평가' prstatus_tt1.text='상태(-/Y/N)'");

			// dw_excel and dw_print are created here rather than in InitializeComponent and are
			// never added to Controls; they serve only as off-screen buffers for export and
			// printing.
			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.dw_excel.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_excel.DataWindowObject = "dw_pr_manager_excel";

			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_print.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_print.DataWindowObject = "dw_pr_manager_print";

			// Redraw is turned on for all three controls here; loadData turns it off on dw_list
			// during a fill and back on afterwards.
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPRManager));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.comboBoxStatus = new System.Windows.Forms.ComboBox();
			this.comboBoxSearch = new System.Windows.Forms.ComboBox();
			this.labelSearch = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.comboBoxStatus);
			this.panel2.Controls.Add(this.comboBoxSearch);
			this.panel2.Controls.Add(this.labelSearch);
			this.panel2.Controls.Add(this.textBoxSearch);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(564, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 138;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(486, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 137;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatus.Items.AddRange(new object[] {
																"모든 자료",
																"진행예정",
																"진행중",
																"완료"});
			this.comboBoxStatus.Location = new System.Drawing.Point(12, 7);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new System.Drawing.Size(107, 20);
			this.comboBoxStatus.TabIndex = 135;
			this.comboBoxStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] {
																"유형",
																"명칭",
																"진행기관",
																"진행유형",
																"시작일자",
																"완료일자",
																"비용",
																"비고",
																"평가"});
			this.comboBoxSearch.Location = new System.Drawing.Point(121, 7);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(121, 20);
			this.comboBoxSearch.TabIndex = 136;
			this.comboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearch_SelectedIndexChanged);
			this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(387, 8);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(76, 20);
			this.labelSearch.TabIndex = 133;
			this.labelSearch.Text = "검 색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(243, 6);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(140, 21);
			this.textBoxSearch.TabIndex = 137;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(887, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(733, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "새로 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(810, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_pr_manager";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_광고관리";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormPRManager
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPRManager";
			this.ShowInTaskbar = false;
			this.Text = "광고/홍보/판촉/이벤트 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormPRManager_Activated);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Selecting index 0 in both combo boxes before the first load means the first search goes
		/// against the first listed column and the status filter starts at all rows.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e) {
			comboBoxSearch.SelectedIndex = 0;
			comboBoxStatus.SelectedIndex = 0;
			this.loadData();
		}

		private void loadData() {
			string ls_sql = "";
			int ll_row = 0;
			object lo_search = null;

			// Single quotes are stripped from the box itself, so the user sees the cleaned text
			// after searching.
			this.textBoxSearch.Text = this.textBoxSearch.Text.Replace("'", "");

			ls_sql = " select ";
			ls_sql += "		prid, prtype, prname, prproduction, prdatetype, prfrom, prto, preval, prmoney, prmemo, prstatus ";
			ls_sql += "	from ";
			ls_sql += "		prManager ";
			// With no search text the query has no WHERE yet, so the status filters further down
			// open one with "where"; with search text they are appended with "and".
			if (this.textBoxSearch.Text.Trim() != "") {
				ls_sql += " where ";
				if (this.comboBoxSearch.SelectedIndex == 0) {
					ls_sql +=  "		prtype like @search";
					// Text columns use a contains match; for example, typing abc with index 1
					// selected gives "prname like @search" bound to "%abc%".
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}
				else if (this.comboBoxSearch.SelectedIndex == 1) {
					ls_sql +=  "		prname like @search";
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}
				else if (this.comboBoxSearch.SelectedIndex == 2) {
					ls_sql +=  "		prproduction like @search";
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}
				else if (this.comboBoxSearch.SelectedIndex == 3) {
					ls_sql +=  "		prdatetype like @search";
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}
				else if (this.comboBoxSearch.SelectedIndex == 4) {
					ls_sql +=  "		prfrom like @search";
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}
				else if (this.comboBoxSearch.SelectedIndex == 5) {
					ls_sql +=  "		prto like @search";
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}
				else if (this.comboBoxSearch.SelectedIndex == 6) {
					// The cost column is matched for equality, not with LIKE. Text such as "1500"
					// is bound as the number 1500.0, and text that does not parse is bound as the
					// raw string.
					ls_sql +=  "		prmoney = @search";
					double ld_money;
					if (double.TryParse(this.textBoxSearch.Text.Trim(), out ld_money)) {
						lo_search = ld_money;
					}
					else {
						lo_search = this.textBoxSearch.Text;
					}
				}
				else if (this.comboBoxSearch.SelectedIndex == 7) {
					ls_sql +=  "		prmemo like @search";
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}
				else if (this.comboBoxSearch.SelectedIndex == 8) {
					ls_sql +=  "		preval like @search";
					lo_search = "%" + this.textBoxSearch.Text + "%";
				}

				if (this.comboBoxStatus.SelectedIndex == 1) {
					ls_sql += "		and prstatus = '-' ";
				}
				else if (this.comboBoxStatus.SelectedIndex == 2) {
					ls_sql += "		and prstatus = 'Y' ";
				}
				else if (this.comboBoxStatus.SelectedIndex == 3) {
					ls_sql += "		and prstatus = 'N' ";
				}
			}
			else if (this.comboBoxStatus.SelectedIndex == 1) {
				ls_sql += "		where prstatus = '-' ";
			}
			else if (this.comboBoxStatus.SelectedIndex == 2) {
				ls_sql += "		where prstatus = 'Y' ";
			}
			else if (this.comboBoxStatus.SelectedIndex == 3) {
				ls_sql += "		where prstatus = 'N' ";
			}
			// This ORDER BY only decides the order the rows arrive in; sortList re-sorts dw_list
			// by is_sort afterwards.
			ls_sql += "	order by prtype asc, prname asc ";

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			// A new command is created for each call; the search parameter is added only when a
			// search clause was written, because the SQL has no placeholder otherwise.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			if (lo_search != null) {
				this.oleDbCommand1.Parameters.Add("@search", lo_search);
			}
			// Redraw is suspended so the control does not repaint after each InsertRow while many
			// rows are appended.
			dw_list.SetRedrawOff();
			try
			{
				OleDbDataReader rd = this.oleDbCommand1.ExecuteReader();
				// Set before Reset and the inserts so the row-focus and item-change handlers
				// ignore the events raised while the list is rebuilt; it is cleared only after
				// sorting and redraw.
				this.ib_retrieve = true;
				dw_list.Reset();

				while (rd.Read()) {
					// InsertRow(0) appends at the end, so rows keep the reader's order until
					// sortList runs. row_status is not set here, so loaded rows keep that column's
					// initial value from the DataWindow object.
					ll_row = dw_list.InsertRow(0);
					dw_list.SetItemDouble(ll_row, "prid", rd.GetInt32(0));
					dw_list.SetItemString(ll_row, "prtype", rd.GetString(1));
					dw_list.SetItemString(ll_row, "prname", rd.GetString(2));
					dw_list.SetItemString(ll_row, "prproduction", rd.GetString(3));
					dw_list.SetItemString(ll_row, "prdatetype", rd.GetString(4));
					dw_list.SetItemString(ll_row, "prfrom", rd.GetString(5));
					dw_list.SetItemString(ll_row, "prto", rd.GetString(6));
					dw_list.SetItemString(ll_row, "preval", rd.GetString(7));
					dw_list.SetItemDouble(ll_row, "prmoney", rd.GetInt32(8));
					dw_list.SetItemString(ll_row, "prmemo", rd.GetString(9));
					dw_list.SetItemString(ll_row, "prstatus", rd.GetString(10));
				}
				rd.Close();
			}
			catch(Exception ex)
			{
				// A failed query or read is only reported; the code below still closes the
				// connection and sorts whatever rows were loaded.
				MessageBox.Show(ex.Message);
			}
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			this.sortList();

			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();
			this.ib_retrieve = false;
			// CurrentRow is 0 when the list is empty, so the highlight is applied only when there
			// is a row.
			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
		}

		/// <summary>
		/// Puts a blank row at the top marked "I" so labelSave_Click inserts it rather than
		/// updating it. ib_retrieve is raised so the programmatic SetRow does not run the focus
		/// handler's highlighting, which is done here by hand instead.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e) {
			this.ib_retrieve = true;
			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow, false);
			}
			dw_list.InsertRow(1);
			dw_list.SetItemString(1, "row_status", "I");
			dw_list.SetRow(1);
			dw_list.SelectRow(1, true);
			this.ib_retrieve = false;
		}

		/// <summary>
		/// Deletes the current row. A row still marked "I" has never been saved, so it is only
		/// removed from the list. Any other row is deleted from prManager by its prid first and
		/// then removed from the list. AcceptText first commits any pending edit in the control.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e) {
			dw_list.AcceptText();;
			string ls_sql = "";

			if (dw_list.RowCount == 0) {
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (dw_list.CurrentRow < 0) {
				MessageBox.Show("삭제할 자료를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
				return;
			}

			// Unsaved rows return early, before the connection is opened, so nothing touches the
			// database for them.
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I") {
				dw_list.DeleteRow(dw_list.CurrentRow);
				if (dw_list.CurrentRow > 0) {
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
				return;
			}

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			ls_sql = " delete ";
			ls_sql += "		from prManager ";
			ls_sql += "	where ";
			// The key comes from the hidden prid column, read as a double and turned back into
			// text for the WHERE clause.
			ls_sql +=  "		prid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "prid").ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			// After DeleteRow the DataWindow moves the current row to a neighbour, which is
			// highlighted again if one exists.
			dw_list.DeleteRow(dw_list.CurrentRow);
			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
		}

		/// <summary>
		/// Saves changed rows in two passes. The first pass counts rows whose row_status is not "N"
		/// and stops the whole save if any row, changed or not, has a blank type or name. The
		/// second pass runs an INSERT for rows marked "I" and an UPDATE by prid for every other
		/// non-"N" row. The list is then reloaded, which resets row_status.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e) {
			int ll_tempCurrent = 0;
			dw_list.AcceptText();;
			string ls_sql = "";

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
			for (int index = 1; index < dw_list.RowCount + 1; index++) {
				if (dw_list.GetItemString(index, "row_status") != "N") {
					ll_tempCurrent += 1;
				}

				if (dw_list.GetItemString(index, "prtype").ToString().Trim() == "") {
					// The connection is closed before each early return, because it was opened
					// above the loop.
					oleDbConnection1.Close();
					MessageBox.Show("유형을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (dw_list.GetItemString(index, "prname").ToString().Trim() == "") {
					oleDbConnection1.Close();
					MessageBox.Show("명칭을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// CHECK FOR UPDATE
			if (ll_tempCurrent == 0) {
				oleDbConnection1.Close();
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			for (int index = 1; index < dw_list.RowCount + 1; index++) {
				if (dw_list.GetItemString(index, "row_status") == "N") {
					continue;
				}

				if (dw_list.GetItemString(index, "row_status") == "I") {
					ls_sql = " insert into prmanager ";
					ls_sql += "		(prtype, prname, prproduction, prdatetype, prfrom, prto, preval, prmoney, prmemo, prstatus) ";
					ls_sql += "	values ";
					ls_sql += "		(@prtype, @prname, @prproduction, @prdatetype, @prfrom, @prto, @preval, @prmoney, @prmemo, @prstatus) ";

					// Parameters are added in the same order as the placeholders in the SQL,
					// because OLE DB binds them by position rather than by name; reordering either
					// side would put values in the wrong columns.
					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					// Blank text fields are stored as a single space instead of an empty string.
					if (dw_list.GetItemString(index, "prtype").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prtype", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prtype", dw_list.GetItemString(index, "prtype"));
					}
					if (dw_list.GetItemString(index, "prname").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prname", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prname", dw_list.GetItemString(index, "prname"));
					}
					if (dw_list.GetItemString(index, "prproduction").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prproduction", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prproduction", dw_list.GetItemString(index, "prproduction"));
					}
					if (dw_list.GetItemString(index, "prdatetype").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prdatetype", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prdatetype", dw_list.GetItemString(index, "prdatetype"));
					}
					if (dw_list.GetItemString(index, "prfrom").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prfrom", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prfrom", dw_list.GetItemString(index, "prfrom"));
					}
					if (dw_list.GetItemString(index, "prto").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prto", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prto", dw_list.GetItemString(index, "prto"));
					}
					if (dw_list.GetItemString(index, "preval").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@preval", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@preval", dw_list.GetItemString(index, "preval"));
					}
					this.oleDbCommand1.Parameters.Add("@prmoney", dw_list.GetItemDouble(index, "prmoney"));
					
					if (dw_list.GetItemString(index, "prmemo").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prmemo", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prmemo", dw_list.GetItemString(index, "prmemo"));
					}
					// prstatus is passed as is, with no blank check; a new row gets "-" from the
					// column's initial value set in the constructor.
					this.oleDbCommand1.Parameters.Add("@prstatus", dw_list.GetItemString(index, "prstatus"));

					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}
				else if (dw_list.GetItemString(index, "row_status") != "N") {
					ls_sql = " update ";
					ls_sql += "		prmanager ";
					ls_sql += "	set ";
					ls_sql += "		prtype = @prtype, ";
					ls_sql += "		prname = @prname, ";
					ls_sql += "		prproduction = @prproduction, ";
					ls_sql += "		prdatetype = @prdatetype, ";
					ls_sql += "		prfrom = @prfrom, ";
					ls_sql += "		prto = @prto, ";
					ls_sql += "		preval = @preval, ";
					ls_sql += "		prmoney = @prmoney, ";
					ls_sql += "		prmemo = @prmemo,";
					ls_sql += "		prstatus = @prstatus";
					ls_sql += "	where ";
					ls_sql += "		prid = @prid ";

					// In the UPDATE, @prid comes last in both the SQL and the parameter list,
					// keeping the positional binding aligned.
					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					if (dw_list.GetItemString(index, "prtype").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prtype", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prtype", dw_list.GetItemString(index, "prtype"));
					}
					if (dw_list.GetItemString(index, "prname").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prname", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prname", dw_list.GetItemString(index, "prname"));
					}
					if (dw_list.GetItemString(index, "prproduction").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prproduction", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prproduction", dw_list.GetItemString(index, "prproduction"));
					}
					if (dw_list.GetItemString(index, "prdatetype").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prdatetype", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prdatetype", dw_list.GetItemString(index, "prdatetype"));
					}
					if (dw_list.GetItemString(index, "prfrom").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prfrom", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prfrom", dw_list.GetItemString(index, "prfrom"));
					}
					if (dw_list.GetItemString(index, "prto").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prto", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prto", dw_list.GetItemString(index, "prto"));
					}
					if (dw_list.GetItemString(index, "preval").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@preval", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@preval", dw_list.GetItemString(index, "preval"));
					}
					this.oleDbCommand1.Parameters.Add("@prmoney", dw_list.GetItemDouble(index, "prmoney"));
					
					if (dw_list.GetItemString(index, "prmemo").Trim() == "") {
						this.oleDbCommand1.Parameters.Add("@prmemo", " ");
					}
					else {
						this.oleDbCommand1.Parameters.Add("@prmemo", dw_list.GetItemString(index, "prmemo"));
					}
					this.oleDbCommand1.Parameters.Add("@prstatus", dw_list.GetItemString(index, "prstatus"));
					this.oleDbCommand1.Parameters.Add("@prid", dw_list.GetItemDouble(index, "prid"));

					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}
			}

			oleDbConnection1.Close();
			// Reloading replaces every row, so inserted rows pick up their database prid and all
			// rows lose their "I" or "U" marks.
			this.loadData();
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// The first user edit of a row marked "N" marks it "U" so the save includes it. Rows
		/// already "I" or "U" keep their mark, and edits made while ib_retrieve is set are ignored.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
			if (ib_retrieve) {
				return;
			}
			if (dw_list.GetItemString(e.RowNumber, "row_status") == "N") {
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
			if (ib_retrieve) {
				return;
			}

			// The bounds check keeps SelectRow off row numbers that no longer exist, for example
			// after the old current row was deleted.
			if (dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1) {
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}

			if (e.NewRowNumber > 0) {
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void labelSearch_Click(object sender, System.EventArgs e) {
			this.loadData();
		}

		private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e) {
			
		}

		/// <summary>
		/// Copies every row of dw_list into dw_excel, turns the status codes '-', 'Y' and 'N' into
		/// their text labels, puts a heading row above the data and saves the result as an Excel 8
		/// file at the path chosen in the dialog.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e) {
			string currentPath = "";

			if (saveFileDialog1.ShowDialog() != DialogResult.OK) {
				return;
			}

			currentPath = saveFileDialog1.FileName;

			dw_excel.Reset();
			for (int index = 1; index < dw_list.RowCount + 1; index++) {
				// Rows are inserted at their own index while dw_excel grows by one each pass, so
				// source row n lands at row n.
				dw_excel.InsertRow(index);

				dw_excel.SetItemString(index, "prtype", dw_list.GetItemString(index, "prtype"));
				dw_excel.SetItemString(index, "prname", dw_list.GetItemString(index, "prname"));
				dw_excel.SetItemString(index, "prproduction", dw_list.GetItemString(index, "prproduction"));
				dw_excel.SetItemString(index, "prdatetype", dw_list.GetItemString(index, "prdatetype"));
				dw_excel.SetItemString(index, "prfrom", dw_list.GetItemString(index, "prfrom"));
				dw_excel.SetItemString(index, "prto", dw_list.GetItemString(index, "prto"));
				// The cost is written as text, which suggests the export layout defines the column
				// as a string.
				dw_excel.SetItemString(index, "prmoney", dw_list.GetItemDouble(index, "prmoney").ToString());
				dw_excel.SetItemString(index, "preval", dw_list.GetItemString(index, "preval"));
				dw_excel.SetItemString(index, "prmemo", dw_list.GetItemString(index, "prmemo"));
				if (dw_list.GetItemString(index, "prstatus") == "-") {
					dw_excel.SetItemString(index, "prstatus", "진행예정");
				}
				else if (dw_list.GetItemString(index, "prstatus") == "Y") {
					dw_excel.SetItemString(index, "prstatus", "진행중");
				}
				else if (dw_list.GetItemString(index, "prstatus") == "N") {
					dw_excel.SetItemString(index, "prstatus", "완료");
				}
			}

			// HEADING
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "prtype", "유형");
			dw_excel.SetItemString(1, "prname", "명칭");
			dw_excel.SetItemString(1, "prproduction", "진행기관");
			dw_excel.SetItemString(1, "prdatetype", "진행유형");
			dw_excel.SetItemString(1, "prfrom", "시작일자");
			dw_excel.SetItemString(1, "prto", "완료일자");
			dw_excel.SetItemString(1, "prmoney", "비용");
			dw_excel.SetItemString(1, "prmemo", "비고");
			dw_excel.SetItemString(1, "preval", "평가");
			dw_excel.SetItemString(1, "prstatus", "현재상태");

			try {
				dw_excel.SaveAs(currentPath, Sybase.DataWindow.FileSaveAsType.Excel8, false, FileSaveAsEncoding.Utf16);
			}
			catch(Exception ex) {
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Prints the rows exactly as shown in dw_list. ShareData lets dw_print display the list's
		/// rows, in their current sort, without copying them. The print date and company name text
		/// objects are then filled in before the print dialog opens.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e) {
			dw_list.ShareData(dw_print as IDataWindowBase);
			string currentPath;

			dw_print.Modify("datawindow.zoom = '95'");

			// For example, the 5th of March 2024 gives "2024 년 3 월 5 일".
			currentPath = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";

			dw_print.Modify("t_date.text = '출력일 : " + currentPath + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			try {
				dw_print.PrintDialog(true);
			}
			catch(Exception ex) {
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Builds a sort string such as "prtype a" from the two sort fields and applies it only
		/// when the list has rows.
		/// </summary>
		private void sortList() {
			if (dw_list.RowCount > 0) {
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Double-clicking a header text object named after a column with a "_tt1" or "_tt2" suffix
		/// sorts the list by that column. The direction flips on every header double-click, even
		/// when the column changes. For example, double-clicking prname_tt1 while is_sortType is
		/// "a" sorts by "prname d".
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e) {
			string stripe = dw_list.ObjectUnderMouse.Gob.Name;

			if (stripe.EndsWith("_tt1") || stripe.EndsWith("_tt2")) {
				if (is_sortType == "d") {
					is_sortType = "a";
				}
				else {
					is_sortType = "d";
				}
				is_sort = stripe.Replace("_tt1", "").Replace("_tt2", "");

				sortList();
			}
		}

		/// <summary>
		/// Keyboard shortcuts for the list and both combo boxes: Ctrl+Insert adds, Ctrl+Delete
		/// deletes, F2 saves, F7 exports and F8 prints. The handlers are called with null event
		/// arguments, which they do not read.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Insert) {
				if (e.Control == true) {
					labelAdd_Click(sender, null);
				}
			}
			else if (e.KeyCode == Keys.Delete) {
				if (e.Control == true) {
					labelDelete_Click(sender, null);
				}
			}
			else if (e.KeyCode == Keys.F2) {
				labelSave_Click(sender, null);
			}
			else if (e.KeyCode == Keys.F7) {
				labelExcel_Click(sender, null);
			}
			else if (e.KeyCode == Keys.F8) {
				labelPrint_Click(sender, null);
			}
		}

		/// <summary>
		/// Focus is moved to the list whenever the form becomes active, so its key shortcuts work
		/// without clicking it first.
		/// </summary>
		private void FormPRManager_Activated(object sender, System.EventArgs e) {
			dw_list.Focus();
		}

		/// <summary>
		/// Same shortcuts as the list, plus Enter, which runs the search.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Insert) {
				if (e.Control == true) {
					labelAdd_Click(sender, null);
				}
			}
			else if (e.KeyCode == Keys.Delete) {
				if (e.Control == true) {
					labelDelete_Click(sender, null);
				}
			}
			else if (e.KeyCode == Keys.F2) {
				labelSave_Click(sender, null);
			}
			else if (e.KeyCode == Keys.F7) {
				labelExcel_Click(sender, null);
			}
			else if (e.KeyCode == Keys.F8) {
				labelPrint_Click(sender, null);
			}
			else if (e.KeyCode == Keys.Return) {
				labelSearch_Click(sender, e);
			}
		}

		/// <summary>
		/// Last mouse position seen over dw_list; mouse moves that report the same position are
		/// skipped.
		/// </summary>
		private Point ip_nowMousePosition = Control.MousePosition;
		/// <summary>
		/// Records the click position only when the global ib_checkDwByMouse setting is on;
		/// otherwise mouse tracking is off.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (millionaireMain.ib_checkDwByMouse == false) {
				return;
			}

			ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// When ib_checkDwByMouse is on, each mouse move to a new position sends an F9 keystroke to
		/// the focused control. Repeated events at the same spot send nothing.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (millionaireMain.ib_checkDwByMouse == false) {
				return;
			}

			if (ip_nowMousePosition == e.Location) {
				return;
			}

			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}
	}
}
