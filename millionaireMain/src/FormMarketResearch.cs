/*
 * Runs a screen for market research reports stored in a marketResearch table. The top grid lists
 * reports filtered by a chosen field and a status, and the editor below holds one full report.
 * Load calls readData, which fills the list, sorts it and selects the first row; readDetail then
 * loads the full record for that row. Moving the list focus reloads the editor, and the current
 * list row's mid is also the key for update and delete. Each database operation opens
 * oleDbConnection1 if needed and closes it afterwards, and the ib_retrieve flag stops detail loads
 * while the list is being rebuilt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	public class FormMarketResearch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Top grid showing one summary row per report; its current row identifies which record the
		/// editor, update and delete act on.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Off-screen print layout; it is created in code, never added to Controls, and shares
		/// dw_list's rows when printing.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		/// <summary>
		/// Off-screen Excel layout; it is created in code and filled with row copies plus a header
		/// row before SaveAs.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		/// <summary>
		/// Connection used for every read and write on this screen; each operation opens it if
		/// closed and closes it at the end.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for every query, so any state left on it from an earlier call
		/// is discarded.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// True while readData rebuilds the list; row focus handlers and readDetail return early so
		/// partial rows don't trigger detail loads.
		/// </summary>
		private bool ib_retrieve;
		/// <summary>
		/// Checked only by dw_detail_RowFocusChanging.
		/// </summary>
		private bool ib_detailRetrieve;
		/// <summary>
		/// Editor holding a single report at row 1; its row_status column tells save whether to
		/// insert, update or do nothing.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_detail;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelPrintDetail;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Status of the report in the editor; its SelectedIndex is stored directly as workstatus,
		/// 0 to 5.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxDetailType;
		/// <summary>
		/// Chooses which column the search text is matched against; the index selects the branch in
		/// readData.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxSearch;
		/// <summary>
		/// List status filter; index 0 means no filter and index k filters on workstatus k-1.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxStatus;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Configured with a connection string in the constructor but not opened by the methods
		/// shown here.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set around combo initialization in Load; the date picker handlers return while it is
		/// true.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Column name used by sortList, changed by double-clicking a list header; it starts as the
		/// date column.
		/// </summary>
		private string is_sort = "mdate";
		/// <summary>
		/// Sort direction passed to the DataWindow, "a" ascending or "d" descending; with the
		/// defaults the list shows the newest mdate first.
		/// </summary>
		private string is_sortType = "d";
		/// <summary>
		/// Last mouse position seen over the editor, used to ignore MouseMove events that report no
		/// movement.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition ;

		/// <summary>
		/// Builds the controls, then points both connections and all four DataWindows at files in
		/// either the startup folder or a configured folder.
		/// </summary>
		public FormMarketResearch()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Startup folder of the executable; the DataWindow library is always loaded from here,
			// whatever database folder is set.
			String ls_curdir = System.Windows.Forms.Application.StartupPath;

			// The configured folder is compared against the default-folder label; a match means
			// the database files are beside the executable.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				this.oleDbConnection1.ConnectionString =
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+ ls_curdir + "\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				this.oleDbConnection1.ConnectionString =
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+ millionaireMain.is_dbFolder + "\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			// Same folder choice for the second database file.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				this.oleDbConnection2.ConnectionString =
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+ ls_curdir + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				this.oleDbConnection2.ConnectionString =
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+ millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			// Runtime LibraryList replaces the path set in InitializeComponent, so the library
			// must sit next to the executable.
			this.dw_list.LibraryList = ls_curdir + "\\Millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_market_research_list";

			this.dw_detail.LibraryList = ls_curdir + "\\Millionaire.pbl";
			this.dw_detail.DataWindowObject = "dw_market_research";

			// The export and print controls are created here rather than in InitializeComponent,
			// so they have no position on the form.
			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.dw_excel.LibraryList = ls_curdir + "\\Millionaire.pbl";
			this.dw_excel.DataWindowObject = "dw_market_research_list_excel";

			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_print.LibraryList = ls_curdir + "\\Millionaire.pbl";
			this.dw_print.DataWindowObject = "dw_market_research_list_print";

			// Redraw is turned on for all four controls; readData and readDetail later turn it off
			// during bulk loads and back on afterwards.
			this.dw_list.SetRedrawOn();
			this.dw_detail.SetRedrawOn();
			this.dw_print.SetRedrawOn();
			this.dw_excel.SetRedrawOn();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null)
				{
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMarketResearch));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelSearch = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.comboBoxSearch = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.comboBoxStatus = new System.Windows.Forms.ComboBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.comboBoxDetailType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelPrintDetail = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_market_research_list";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(966, 153);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			// 
			// dw_detail
			// 
			this.dw_detail.DataWindowObject = "dw_market_research";
			this.dw_detail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail.Icon")));
			this.dw_detail.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail.Location = new System.Drawing.Point(0, 0);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_detail.Size = new System.Drawing.Size(966, 441);
			this.dw_detail.TabIndex = 28;
			this.dw_detail.Text = "dataWindowControl1";
			this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
			this.dw_detail.DoubleClick += new System.EventHandler(this.dw_detail_DoubleClick);
			this.dw_detail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
			this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			this.dw_detail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseMove);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelSearch);
			this.panel2.Controls.Add(this.textBoxSearch);
			this.panel2.Controls.Add(this.comboBoxSearch);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.comboBoxStatus);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(966, 36);
			this.panel2.TabIndex = 134;
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(381, 8);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(76, 20);
			this.labelSearch.TabIndex = 141;
			this.labelSearch.Text = "검 색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(238, 8);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(137, 21);
			this.textBoxSearch.TabIndex = 140;
			this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] {
																 "제품명",
																 "판매가격",
																 "평균공급가",
																 "공급업체",
																 "공급업체전화",
																 "비고"});
			this.comboBoxSearch.Location = new System.Drawing.Point(11, 8);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(120, 20);
			this.comboBoxSearch.TabIndex = 137;
			this.comboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.comboBoxDate_SelectedIndexChanged);
			this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(639, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 136;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(561, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(868, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "새로 작성";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatus.Items.AddRange(new object[] {
																"모든 보고서",
																"작성중",
																"작성완료",
																"검토중",
																"검토완료",
																"판매중",
																"판매보류"});
			this.comboBoxStatus.Location = new System.Drawing.Point(132, 8);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new System.Drawing.Size(105, 20);
			this.comboBoxStatus.TabIndex = 139;
			this.comboBoxStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxWorkType_SelectedIndexChanged);
			this.comboBoxStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(880, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(800, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(966, 153);
			this.panel1.TabIndex = 135;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Controls.Add(this.comboBoxDetailType);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.labelPrintDetail);
			this.panel3.Controls.Add(this.labelSave);
			this.panel3.Controls.Add(this.labelDelete);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 189);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(966, 36);
			this.panel3.TabIndex = 136;
			// 
			// comboBoxDetailType
			// 
			this.comboBoxDetailType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDetailType.Items.AddRange(new object[] {
																	"작성중",
																	"작성완료",
																	"검토중",
																	"검토완료",
																	"판매중",
																	"판매보류"});
			this.comboBoxDetailType.Location = new System.Drawing.Point(208, 8);
			this.comboBoxDetailType.Name = "comboBoxDetailType";
			this.comboBoxDetailType.Size = new System.Drawing.Size(104, 20);
			this.comboBoxDetailType.TabIndex = 141;
			this.comboBoxDetailType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDetailType_SelectedIndexChanged);
			this.comboBoxDetailType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 23);
			this.label1.TabIndex = 137;
			this.label1.Text = "선택된 시장 조사 보고서 현재 상태";
			// 
			// labelPrintDetail
			// 
			this.labelPrintDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrintDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelPrintDetail.Image")));
			this.labelPrintDetail.Location = new System.Drawing.Point(639, 8);
			this.labelPrintDetail.Name = "labelPrintDetail";
			this.labelPrintDetail.Size = new System.Drawing.Size(76, 20);
			this.labelPrintDetail.TabIndex = 136;
			this.labelPrintDetail.Text = "프 린 트";
			this.labelPrintDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrintDetail.Click += new System.EventHandler(this.labelPrintDetail_Click);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.dw_detail);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 225);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(966, 441);
			this.panel4.TabIndex = 137;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_시장조사";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormMarketResearch
			// 
			this.ClientSize = new System.Drawing.Size(966, 666);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMarketResearch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "시장 조사";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormMarketResearch_Activated);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears the editor and inserts a blank row marked "I" so the next save runs an INSERT
		/// instead of an UPDATE.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Built as an eight-digit yyyyMMdd string; for example month 3 and day 7 give the
			// suffix "0307" after the four-digit year.
			String ls_mdate = "";

			ls_mdate = System.DateTime.Now.Year.ToString();
			// Months below 10 get a leading zero so the string always has eight digits and sorts
			// correctly as text.
			if(System.DateTime.Now.Month < 10)
			{
				ls_mdate = ls_mdate + "0" + System.DateTime.Now.Month.ToString();
			}
			else
			{
				ls_mdate = ls_mdate + System.DateTime.Now.Month.ToString();
			}
			if(System.DateTime.Now.Day < 10)
			{
				ls_mdate = ls_mdate + "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_mdate = ls_mdate + System.DateTime.Now.Day.ToString();
			}

			// Reset discards whatever report was in the editor without saving it.
			this.dw_detail.Reset();
			this.dw_detail.InsertRow(1);
			// The new report starts at status index 1 in the editor status list; this is set
			// before row_status so the SelectedIndexChanged handler sees the new row.
			this.comboBoxDetailType.SelectedIndex = 1;
			// "I" marks the row as not yet in the table; buttonSave_Click and buttonDelete_Click
			// both branch on this value.
			this.dw_detail.SetItemString(1, "row_status", "I");
			this.dw_detail.SetItemString(1, "mdate", ls_mdate);


			MessageBox.Show("화면상의 시장 조사 보고서에 내용을 입력후 [저장] 버튼을 클릭하시면 시장 조사 보고서가 새로 등록됩니다.",
				"obsatec 간편장부",
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Deletes either the unsaved new report in the editor or the stored record for the current
		/// list row, after a Yes/No confirmation.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			String ls_sql = "";

			// An empty editor means nothing is loaded, so nothing is deleted.
			if(this.dw_detail.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			if(System.Windows.Forms.MessageBox.Show(
				"정말로 삭제하시겠습니까 ?",
				"obsatec 간편장부",
				System.Windows.Forms.MessageBoxButtons.YesNo,
				System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
			{
				return;
			}


			// A row marked "I" exists only in the editor, so it is dropped locally and the list's
			// current record is shown again.
			if(this.dw_detail.GetItemString(1, "row_status") == "I")
			{
				this.dw_detail.DeleteRow(1);

				// Re-selects and reloads the current list row only if it falls inside 1..RowCount;
				// with an empty list the editor stays blank.
				if(this.dw_list.CurrentRow > 0 && this.dw_list.CurrentRow < this.dw_list.RowCount + 1)
				{
					this.dw_list.SetRow(this.dw_list.CurrentRow);
					this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
					this.readDetail();
				}
				MessageBox.Show("작성중인 시장 조사 보고서를 삭제하였습니다.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			// A State of 0 is ConnectionState.Closed.
			if(this.oleDbConnection1.State == 0)
			{
				this.oleDbConnection1.Open();
			}

			ls_sql = " delete ";
			ls_sql = ls_sql + "		from marketResearch ";
			ls_sql = ls_sql + " where ";
			// The key comes from the list's current row, not from the editor; the number is
			// written directly into the SQL text.
			ls_sql = ls_sql + 
				"		mid = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "mid").ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			this.oleDbCommand1.ExecuteNonQuery();

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			// After the delete, the editor is cleared and the list reloaded, which selects and
			// loads the first remaining row.
			this.dw_detail.Reset();
			this.readData();

			MessageBox.Show("선택된 시장 조사 보고서를 삭제하였습니다.",
				"obsatec 간편장부",
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Writes the editor row back to marketResearch: an INSERT for rows marked "I", otherwise
		/// an UPDATE keyed on the current list row's mid.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			String ls_sql = "";

			// AcceptText moves any value still being typed in the edit box into the row, so the
			// checks and parameters below see it.
			this.dw_detail.AcceptText();

			if(this.dw_detail.RowCount == 0)
			{
				MessageBox.Show("작성된 시장 조사 보고서가 없습니다.\r\n\r\n[새로 작성] 버튼을 클릭하여 시장 조사 보고서를 작성해주십시오.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			
			// "N" means no edit has been recorded; dw_detail_ItemChanged and
			// comboBoxDetailType_SelectedIndexChanged change it to "U".
			if(this.dw_detail.GetItemString(1, "row_status") == "N")
			{
				MessageBox.Show("시장 조사 보고서에 정정된 내용이 없습니다.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			// Product name is the only required field; a name of spaces only counts as empty.
			if(this.dw_detail.GetItemString(1, "mname").Trim() == "")
			{
				MessageBox.Show("제품명은 꼭 입력해야합니다.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			
			// Apostrophes are stripped from the search box text, which is what readData reads when
			// the list reloads after saving.
			this.textBoxSearch.Text = this.textBoxSearch.Text.Replace("'", "");

			if(this.oleDbConnection1.State == 0)
			{
				this.oleDbConnection1.Open();
			}

			if(this.dw_detail.GetItemString(1, "row_status") == "I")
			{
				// OLE DB binds parameters by position, not by name, so the Parameters.Add calls
				// below must follow the same order as this column list.
				ls_sql = " insert into marketResearch ";
				ls_sql = ls_sql + "		(mresearchHow, mdate, mrate, mname, mmoney, mresearcher, mw, ms,mmemo, mtarget, msize, mmonthoutput, mcompany, mtel,mfax, mo, mt,mvalue, mimage,workstatus) ";
				ls_sql = ls_sql + "	values ";
				ls_sql = ls_sql + "		(@mresearchHow, @mdate, @mrate, @mname, @mmoney, @mresearcher, @mw, @ms,@mmemo, @mtarget, @msize, @mmonthoutput, @mcompany, @mtel,@mfax, @mo, @mt,@mvalue, @mimage,@workstatus) ";


				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

				// Each empty or blank text field is stored as one space instead of its original
				// text; other values are stored unchanged.
				if(this.dw_detail.GetItemString(1, "mresearchHow").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mresearchHow", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mresearchHow", this.dw_detail.GetItemString(1, "mresearchHow"));
				}

				if(this.dw_detail.GetItemString(1, "mdate").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mdate", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mdate", this.dw_detail.GetItemString(1, "mdate"));
				}

				// Numeric columns are read with GetItemDouble and bound as doubles without any
				// blank check.
				this.oleDbCommand1.Parameters.Add("@mrate", this.dw_detail.GetItemDouble(1, "mrate"));

				if(this.dw_detail.GetItemString(1, "mname").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mname", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mname", this.dw_detail.GetItemString(1, "mname"));
				}

				if(this.dw_detail.GetItemString(1, "mmoney").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mmoney", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mmoney", this.dw_detail.GetItemString(1, "mmoney"));
				}
				
				if(this.dw_detail.GetItemString(1, "mresearcher").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mresearcher", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mresearcher", this.dw_detail.GetItemString(1, "mresearcher"));
				}

				if(this.dw_detail.GetItemString(1, "mw").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mw", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mw", this.dw_detail.GetItemString(1, "mw"));
				}

				if(this.dw_detail.GetItemString(1, "ms").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@ms", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@ms", this.dw_detail.GetItemString(1, "ms"));
				}

				if(this.dw_detail.GetItemString(1, "mmemo").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mmemo", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mmemo", this.dw_detail.GetItemString(1, "mmemo"));
				}

				if(this.dw_detail.GetItemString(1, "mtarget").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mtarget", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mtarget", this.dw_detail.GetItemString(1, "mtarget"));
				}

				if(this.dw_detail.GetItemString(1, "msize").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@msize", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@msize", this.dw_detail.GetItemString(1, "msize"));
				}

				this.oleDbCommand1.Parameters.Add("@mmonthoutput", this.dw_detail.GetItemDouble(1, "mmonthoutput"));

				if(this.dw_detail.GetItemString(1, "mcompany").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mcompany", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mcompany", this.dw_detail.GetItemString(1, "mcompany"));
				}

				if(this.dw_detail.GetItemString(1, "mtel").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mtel", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mtel", this.dw_detail.GetItemString(1, "mtel"));
				}

				if(this.dw_detail.GetItemString(1, "mfax").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mfax", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mfax", this.dw_detail.GetItemString(1, "mfax"));
				}

				if(this.dw_detail.GetItemString(1, "mo").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mo", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mo", this.dw_detail.GetItemString(1, "mo"));
				}

				if(this.dw_detail.GetItemString(1, "mt").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mt", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mt", this.dw_detail.GetItemString(1, "mt"));
				}

				this.oleDbCommand1.Parameters.Add("@mvalue", this.dw_detail.GetItemDouble(1, "mvalue"));

				if(this.dw_detail.GetItemString(1, "mimage").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mimage", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mimage", this.dw_detail.GetItemString(1, "mimage"));
				}
				
				// The status is stored as the editor combo's index as text, for example "2" for
				// the third entry.
				this.oleDbCommand1.Parameters.Add("@workstatus", this.comboBoxDetailType.SelectedIndex.ToString());
				
				// On failure the message is shown and the connection is closed so the next
				// operation starts with a closed connection.
				try
				{
					this.oleDbCommand1.ExecuteNonQuery();
				}
				catch(Exception err)
				{
					String ls_txt = err.Message;
					System.Windows.Forms.MessageBox.Show(ls_txt);
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();
					return;
				}

				this.oleDbCommand1.Dispose();

			}
			else
			{
				// The update sets every column, whether or not it was edited, and identifies the
				// record by the list's current row.
				ls_sql = " update ";
				ls_sql = ls_sql + "		marketResearch ";
				ls_sql = ls_sql + "	set ";
				ls_sql = ls_sql + "		mresearchHow = @mresearchHow, ";
				ls_sql = ls_sql + "		mdate = @mdate, ";
				ls_sql = ls_sql + "		mrate = @mrate, ";
				ls_sql = ls_sql + "		mname = @mname, ";
				ls_sql = ls_sql + "		mmoney = @mmoney, ";
				ls_sql = ls_sql + "		mresearcher = @mresearcher, ";
				ls_sql = ls_sql + "		mw = @mw, ";
				ls_sql = ls_sql + "		ms = @ms, ";
				ls_sql = ls_sql + "		mmemo = @mmemo, ";
				ls_sql = ls_sql + "		mtarget = @mtarget, ";
				ls_sql = ls_sql + "		msize = @msize, ";
				ls_sql = ls_sql + "		mmonthoutput = @mmonthoutput, ";
				ls_sql = ls_sql + "		mcompany = @mcompany, ";
				ls_sql = ls_sql + "		mtel = @mtel, ";
				ls_sql = ls_sql + "		mfax = @mfax, ";
				ls_sql = ls_sql + "		mo = @mo, ";
				ls_sql = ls_sql + "		mt = @mt, ";
				ls_sql = ls_sql + "		mvalue = @mvalue, ";
				ls_sql = ls_sql + "		mimage = @mimage, ";
				ls_sql = ls_sql + "		workstatus = @workstatus ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		mid = @mid ";

				// Parameters are again positional, so @mid must be added last to match the WHERE
				// clause at the end of the text.
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

				if(this.dw_detail.GetItemString(1, "mresearchHow").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mresearchHow", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mresearchHow", this.dw_detail.GetItemString(1, "mresearchHow"));
				}

				if(this.dw_detail.GetItemString(1, "mdate").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mdate", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mdate", this.dw_detail.GetItemString(1, "mdate"));
				}

				this.oleDbCommand1.Parameters.Add("@mrate", this.dw_detail.GetItemDouble(1, "mrate"));

				if(this.dw_detail.GetItemString(1, "mname").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mname", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mname", this.dw_detail.GetItemString(1, "mname"));
				}

				if(this.dw_detail.GetItemString(1, "mmoney").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mmoney", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mmoney", this.dw_detail.GetItemString(1, "mmoney"));
				}
				
				if(this.dw_detail.GetItemString(1, "mresearcher").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mresearcher", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mresearcher", this.dw_detail.GetItemString(1, "mresearcher"));
				}

				if(this.dw_detail.GetItemString(1, "mw").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mw", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mw", this.dw_detail.GetItemString(1, "mw"));
				}

				if(this.dw_detail.GetItemString(1, "ms").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@ms", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@ms", this.dw_detail.GetItemString(1, "ms"));
				}

				if(this.dw_detail.GetItemString(1, "mmemo").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mmemo", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mmemo", this.dw_detail.GetItemString(1, "mmemo"));
				}

				if(this.dw_detail.GetItemString(1, "mtarget").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mtarget", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mtarget", this.dw_detail.GetItemString(1, "mtarget"));
				}

				if(this.dw_detail.GetItemString(1, "msize").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@msize", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@msize", this.dw_detail.GetItemString(1, "msize"));
				}

				this.oleDbCommand1.Parameters.Add("@mmonthoutput", this.dw_detail.GetItemDouble(1, "mmonthoutput"));

				if(this.dw_detail.GetItemString(1, "mcompany").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mcompany", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mcompany", this.dw_detail.GetItemString(1, "mcompany"));
				}

				if(this.dw_detail.GetItemString(1, "mtel").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mtel", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mtel", this.dw_detail.GetItemString(1, "mtel"));
				}

				if(this.dw_detail.GetItemString(1, "mfax").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mfax", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mfax", this.dw_detail.GetItemString(1, "mfax"));
				}

				if(this.dw_detail.GetItemString(1, "mo").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mo", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mo", this.dw_detail.GetItemString(1, "mo"));
				}

				if(this.dw_detail.GetItemString(1, "mt").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mt", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mt", this.dw_detail.GetItemString(1, "mt"));
				}

				this.oleDbCommand1.Parameters.Add("@mvalue", this.dw_detail.GetItemDouble(1, "mvalue"));

				if(this.dw_detail.GetItemString(1, "mimage").Trim() == "")
				{
					this.oleDbCommand1.Parameters.Add("@mimage", " ");
				}
				else
				{
					this.oleDbCommand1.Parameters.Add("@mimage", this.dw_detail.GetItemString(1, "mimage"));
				}
				
				this.oleDbCommand1.Parameters.Add("@workstatus", this.comboBoxDetailType.SelectedIndex.ToString());
				
				// The key comes from dw_list's current row; if the list focus moved to another
				// report after editing began, that record is the one overwritten.
				this.oleDbCommand1.Parameters.Add("@mid", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "mid"));

				try
				{
					this.oleDbCommand1.ExecuteNonQuery();
				}
				catch(Exception err)
				{
					String ls_txt = err.Message;
					System.Windows.Forms.MessageBox.Show(ls_txt);
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();
					return;
				}

				this.oleDbCommand1.Dispose();

			}

			// The connection is closed here only on success; both failure paths close it
			// themselves before returning.
			this.oleDbConnection1.Close();

			MessageBox.Show("저장하였습니다.",
				"obsatec 간편장부",
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Warning);

			// Reloading the list drops the editor's row_status state and reloads the first row
			// after sorting.
			this.readData();
		}

		/// <summary>
		/// Rebuilds the list from marketResearch using the search field, search text and status
		/// filter, sorts it, then selects row 1 and loads its detail.
		/// </summary>
		private void readData()
		{
			String ls_sql = "";
			int ll_row;
			Object lo_search = null;
			double ld_search;

			// Set before the reset so focus events fired by Reset and InsertRow don't call
			// readDetail against partial data.
			this.ib_retrieve = true;

			// Redraw stays off until all rows are inserted and sorted, avoiding a repaint per row.
			this.dw_list.SetRedrawOff();
			this.dw_list.Reset();

			if(this.oleDbConnection1.State == 0)
			{
				this.oleDbConnection1.Open();
			}
			
			this.textBoxSearch.Text = this.textBoxSearch.Text.Replace("'", "");

			// Numeric text is bound as a double for the equality searches, for example "15000"
			// becomes 15000.0; other text stays a string.
			if(double.TryParse(this.textBoxSearch.Text, out ld_search))
			{
				lo_search = ld_search;
			}
			else
			{
				lo_search = this.textBoxSearch.Text;
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		mid, mdate, mname, mmoney, mcompany, mtel,mvalue, workstatus, mmemo";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		marketResearch ";
			ls_sql = ls_sql + " where ";
			if(comboBoxSearch.SelectedIndex == 0)
			{
				ls_sql = ls_sql + "		mname like @search";
				// A wildcard is added on both sides, so "abc" matches values containing "abc",
				// such as "xabc" or "abcx". An empty search box becomes "%%", which matches every
				// row.
				lo_search = "%" + this.textBoxSearch.Text + "%";
			}
			else if(comboBoxSearch.SelectedIndex == 1)
			{
				// Price search is an exact match; with a numeric entry the parameter is a double.
				ls_sql = ls_sql + "		mmoney = @search";
			}
			else if(comboBoxSearch.SelectedIndex == 2)
			{
				ls_sql = ls_sql + "		mvalue = @search";
			}
			else if(comboBoxSearch.SelectedIndex == 3)
			{
				// Supplier, phone and memo searches wrap the text in wildcards the same way as the
				// product name search.
				ls_sql = ls_sql + "		mcompany like @search";
				lo_search = "%" + this.textBoxSearch.Text + "%";
			}
			else if(comboBoxSearch.SelectedIndex == 4)
			{
				ls_sql = ls_sql + "		mtel like @search";
				lo_search = "%" + this.textBoxSearch.Text + "%";
			}
			else if(comboBoxSearch.SelectedIndex == 5)
			{
				ls_sql = ls_sql + "		mmemo like @search";
				lo_search = "%" + this.textBoxSearch.Text + "%";
			}
			else
			{
				lo_search = null;
			}

			// Filter index k maps to workstatus k-1; for example index 3 gives "workstatus = 2",
			// the same value the editor combo stores at index 2.
			if(this.comboBoxStatus.SelectedIndex != 0)
			{
				ls_sql = ls_sql + "		and workstatus = " + (this.comboBoxStatus.SelectedIndex - 1).ToString();
			}

			// The SQL order is later replaced by sortList, which sorts by is_sort and is_sortType.
			ls_sql = ls_sql + " order by mdate asc, mname asc ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			// Only a non-null search value is bound; the LIKE and equality branches all use a
			// single @search placeholder.
			if(lo_search != null)
			{
				this.oleDbCommand1.Parameters.Add("@search", lo_search);
			}

			try
			{
				OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();
				
				while(dr.Read())
				{
					// InsertRow(0) appends after the last row, so rows keep the reader's order
					// until sortList runs.
					ll_row = this.dw_list.InsertRow(0);

					// Ordinals follow the SELECT list; the numeric columns are read as 32-bit
					// integers and stored as doubles.
					this.dw_list.SetItemDouble(ll_row, "mid", dr.GetInt32(0));
					this.dw_list.SetItemString(ll_row, "mdate", dr.GetString(1));
					this.dw_list.SetItemString(ll_row, "mname", dr.GetString(2));
					this.dw_list.SetItemDouble(ll_row, "mmoney", dr.GetInt32(3));
					this.dw_list.SetItemString(ll_row, "mcompany", dr.GetString(4));
					this.dw_list.SetItemString(ll_row, "mtel", dr.GetString(5));
					this.dw_list.SetItemDouble(ll_row, "mvalue", dr.GetInt32(6));
					this.dw_list.SetItemDouble(ll_row, "workstatus", dr.GetInt32(7));
					this.dw_list.SetItemString(ll_row, "mmemo", dr.GetString(8));
					// Each inserted row is left unhighlighted; only the row chosen after loading
					// is highlighted.
					this.dw_list.SelectRow(ll_row, false);
				}

				dr.Close();
			}
			catch(Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message);
			}
			
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			// Sorting runs while ib_retrieve is still true so that focus changes caused by the
			// sort don't load details.
			this.sortList();

			// Cleared before selecting row 1 so readDetail, which checks this flag, actually runs.
			this.ib_retrieve = false;
			
			if(this.dw_list.RowCount > 0)
			{
				// The old current row's highlight is removed before focus moves to row 1, keeping
				// exactly one row highlighted.
				this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
				this.dw_list.SetRow(1);
				this.dw_list.SelectRow(1, true);
				this.readDetail();
			}
			
			this.dw_list.SetRedrawOn();
			this.dw_list.Invalidate(false);
			this.dw_list.Refresh();
		}

		/// <summary>
		/// Loads the full record for the list's current row into the editor, replacing its
		/// contents; it does nothing while the list is being rebuilt.
		/// </summary>
		private void readDetail()
		{
			if(this.ib_retrieve)
			{
				return;
			}

			int ll_row;
			String ls_sql = "";

			this.dw_detail.SetRedrawOff();
			this.dw_detail.Reset();

			if(this.oleDbConnection1.State == 0)
			{
				this.oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		mresearchHow, mdate, mrate, mname, mmoney, mresearcher, mw, ms,mmemo, mtarget, msize, mmonthoutput, mcompany, mtel,mfax, mo, mt,mvalue, mimage,workstatus";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		marketResearch ";
			ls_sql = ls_sql + " where ";
			// The record is chosen by the current list row's mid, written directly into the SQL
			// text as a number.
			ls_sql = ls_sql + 
				"		mid = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "mid").ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			try
			{
				OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();
				
				while(dr.Read())
				{
					// One editor row is appended per matching record; the save and delete logic
					// only reads row 1.
					ll_row = this.dw_detail.InsertRow(0);

					this.dw_detail.SetItemString(ll_row, "mresearchHow", dr.GetString(0));
					this.dw_detail.SetItemString(ll_row, "mdate", dr.GetString(1));
					this.dw_detail.SetItemDouble(ll_row, "mrate", dr.GetInt32(2));
					this.dw_detail.SetItemString(ll_row, "mname", dr.GetString(3));
					this.dw_detail.SetItemDouble(ll_row, "mmoney", dr.GetInt32(4));
					this.dw_detail.SetItemString(ll_row, "mresearcher", dr.GetString(5));
					this.dw_detail.SetItemString(ll_row, "mw", dr.GetString(6));
					this.dw_detail.SetItemString(ll_row, "ms", dr.GetString(7));
					this.dw_detail.SetItemString(ll_row, "mmemo", dr.GetString(8));
					this.dw_detail.SetItemString(ll_row, "mtarget", dr.GetString(9));
					this.dw_detail.SetItemString(ll_row, "msize", dr.GetString(10));
					this.dw_detail.SetItemDouble(ll_row, "mmonthoutput", dr.GetInt32(11));
					this.dw_detail.SetItemString(ll_row, "mcompany", dr.GetString(12));
					this.dw_detail.SetItemString(ll_row, "mtel", dr.GetString(13));
					this.dw_detail.SetItemString(ll_row, "mfax", dr.GetString(14));
					this.dw_detail.SetItemString(ll_row, "mo", dr.GetString(15));
					this.dw_detail.SetItemString(ll_row, "mt", dr.GetString(16));
					this.dw_detail.SetItemDouble(ll_row, "mvalue", dr.GetInt32(17));
					this.dw_detail.SetItemString(ll_row, "mimage", dr.GetString(18));
					// The stored workstatus becomes the combo index directly; because the row
					// already exists, the combo's change handler runs against it when the index
					// differs.
					this.comboBoxDetailType.SelectedIndex = dr.GetInt32(19);

				}
				
				dr.Close();
			}
			catch(Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message);
			}
			
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

			this.dw_detail.SetRedrawOn();
			this.dw_detail.Invalidate(false);
			this.dw_detail.Refresh();

		}

		/// <summary>
		/// Moves the highlight from the old row to the new one; the row range checks skip rows that
		/// no longer exist.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(this.ib_retrieve)
			{
				return;
			}

			// CurrentRowNumber is checked against 1..RowCount because the old row can be out of
			// range after a reset or delete.
			if(e.CurrentRowNumber < this.dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && this.dw_list.RowCount > 0)
			{
				this.dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if(e.NewRowNumber > 0 && this.dw_list.RowCount > 0)
			{
				this.dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		/// <summary>
		/// Each focus change outside a rebuild reloads the editor, dropping unsaved edits without
		/// asking.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if(this.ib_retrieve == false)
			{
				this.readDetail();
			}
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{

		}

		/// <summary>
		/// Returns early while ib_detailRetrieve is set and does nothing otherwise.
		/// </summary>
		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(this.ib_detailRetrieve)
			{
				return;
			}
		}

		/// <summary>
		/// Sets the search field to the first entry and the status filter to the first entry (all
		/// statuses), then loads the list.
		/// </summary>
		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			// ib_load is raised only while the combo indexes are set, so handlers that check it
			// don't reload the list before readData runs.
			this.ib_load = true;
			this.comboBoxSearch.SelectedIndex = 0;
			this.comboBoxStatus.SelectedIndex = 0;
			this.ib_load = false;
			this.readData();
		}

		private void buttonDetailSave_Click(object sender, System.EventArgs e)
		{
		
		}
		
		/// <summary>
		/// Switches the editor into print preview mode through a DataWindow Modify expression.
		/// </summary>
		private void labelExcelDetail_Click(object sender, System.EventArgs e)
		{
			this.dw_detail.Modify("datawindow.print.preview = 'yes'");
		}

		/// <summary>
		/// Exports the list to an Excel file: data rows are copied in list order, statuses become
		/// labels, and a header row is added on top.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			String ls_filename = "";

			// Cancelling the file dialog ends the export with no file written.
			if(this.saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			ls_filename = this.saveFileDialog1.FileName;

			this.dw_excel.Reset();

			// Rows are copied in the list's current sorted order; DataWindow rows are 1-based,
			// hence i+1.
			for(int i = 0; i < (this.dw_list.RowCount); i++)
			{
				this.dw_excel.InsertRow(i+1);

				this.dw_excel.SetItemString(i+1, "mdate", this.dw_list.GetItemString(i+1, "mdate"));
				this.dw_excel.SetItemString(i+1, "mname", this.dw_list.GetItemString(i+1, "mname"));
				this.dw_excel.SetItemString(i+1, "mmoney", this.dw_list.GetItemString(i+1, "mmoney"));
				this.dw_excel.SetItemString(i+1, "mvalue", this.dw_list.GetItemString(i+1, "mvalue"));
				this.dw_excel.SetItemString(i+1, "mtel", this.dw_list.GetItemString(i+1, "mtel"));
				this.dw_excel.SetItemString(i+1, "mmemo", this.dw_list.GetItemString(i+1, "mmemo"));
				// workstatus values 0 to 5 become the same labels as the editor combo; any other
				// value leaves the cell empty.
				if(this.dw_list.GetItemDouble(i+1, "workstatus") == 0)
				{
					this.dw_excel.SetItemString(i+1, "workstatus", "작성중");
				}
				else if(this.dw_list.GetItemDouble(i+1, "workstatus") == 1)
				{
					this.dw_excel.SetItemString(i+1, "workstatus", "작성완료");
				}
				else if(this.dw_list.GetItemDouble(i+1, "workstatus") == 2)
				{
					this.dw_excel.SetItemString(i+1, "workstatus", "검토중");
				}
				else if(this.dw_list.GetItemDouble(i+1, "workstatus") == 3)
				{
					this.dw_excel.SetItemString(i+1, "workstatus", "검토완료");
				}
				else if(this.dw_list.GetItemDouble(i+1, "workstatus") == 4)
				{
					this.dw_excel.SetItemString(i+1, "workstatus", "판매중");
				}
				else if(this.dw_list.GetItemDouble(i+1, "workstatus") == 5)
				{
					this.dw_excel.SetItemString(i+1, "workstatus", "판매보류");
				}
				this.dw_excel.SetItemString(i+1, "mcompany", this.dw_list.GetItemString(i+1, "mcompany"));
			}

			// The header row is inserted at position 1 after the data, pushing every data row down
			// by one.
			this.dw_excel.InsertRow(1);
			this.dw_excel.SetItemString(1, "mdate", "조사일자");
			this.dw_excel.SetItemString(1, "mname", "제품명");
			this.dw_excel.SetItemString(1, "mmoney", "판매가격");
			this.dw_excel.SetItemString(1, "mvalue", "평균공급가");
			this.dw_excel.SetItemString(1, "mtel", "공급업체 전화");
			this.dw_excel.SetItemString(1, "mmemo", "비고");
			this.dw_excel.SetItemString(1, "workstatus", "현재상태");
			this.dw_excel.SetItemString(1, "mcompany", "공급업체");


			try
			{
				this.dw_excel.SaveAs(ls_filename, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.UTF16LE);
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Prints the editor's report through the print dialog; AcceptText first commits any value
		/// still being typed.
		/// </summary>
		private void labelPrintDetail_Click(object sender, System.EventArgs e)
		{
			this.dw_detail.AcceptText();

			try
			{
				this.dw_detail.PrintDialog();
			}
			catch(Exception err)
			{
				String ls_txt = err.Message;

				System.Windows.Forms.MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Prints the list through the print layout, which shares the list's rows instead of
		/// copying them.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			String ls_date;

			this.dw_list.ShareData(this.dw_print);

			double ld_dwwidth = 640;
			double ld_pwidth = 877;
			double ld_pchange = 100;
			// The zoom scales the 640-unit layout to the 877-unit page: 640 / 877 * 100 is about
			// 72.98, rounded to 73.
			double ld_zoom = ld_dwwidth / ld_pwidth * ld_pchange;

			this.dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(ld_zoom) + "'");

			// The printed date uses unpadded month and day, unlike the eight-digit mdate format.
			ls_date = System.DateTime.Now.Year.ToString() + " 년 " +
				System.DateTime.Now.Month.ToString() + " 월 " +
				System.DateTime.Now.Day.ToString() + " 일";
			this.dw_print.Modify("t_date.text = '출력일 : " + ls_date + "'");
			// The header text comes from millionaireMain.is_name and is written into the Modify
			// expression inside single quotes.
			this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			try
			{
				this.dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.",
					"obsatec 간편장부",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Reloads the list on a date picker change, except while Load is initializing.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load)
			{
				return;
			}
			
			this.readData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load)
			{
				return;
			}
			
			this.readData();
		}

		private void comboBoxWorkType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void comboBoxDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Any cell edit marks an unchanged loaded row "U" so save runs the UPDATE; rows marked "I"
		/// keep their insert state.
		/// </summary>
		private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(this.dw_detail.GetItemString(1, "row_status") == "N")
			{
				this.dw_detail.SetItemString(1, "row_status", "U");
			}
		}

		/// <summary>
		/// A status change alone counts as an edit, so a report can be saved after changing only
		/// its status.
		/// </summary>
		private void comboBoxDetailType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.dw_detail.RowCount > 0)
			{
				if(this.dw_detail.GetItemString(1, "row_status") == "N")
				{
					this.dw_detail.SetItemString(1, "row_status", "U");
				}
			}
		}

		/// <summary>
		/// The search button and Enter in the search box both reload the list with the current
		/// filters.
		/// </summary>
		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			this.readData();	
		}

		/// <summary>
		/// Double-clicking a header object whose name ends in "_tt1" or "_tt2" sorts by the column
		/// named by the rest of that name.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			String ls_colname = this.dw_list.ObjectUnderMouse.Gob.Name;
					
			if (ls_colname.EndsWith("_tt1") || ls_colname.EndsWith("_tt2"))
			{
				// The direction flips on every header double-click, even when switching to a
				// different column.
				if(this.is_sortType == "d")
				{
					this.is_sortType = "a";
				}
				else
				{
					this.is_sortType = "d";
				}
				// For example "mname_tt1" becomes "mname", so the list sorts by product name.
				this.is_sort = ls_colname.Replace("_tt1", "").Replace("_tt2", "");
				
				this.sortList();
			}
		}

		private void dw_detail_DoubleClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Applies the stored sort column and direction, for example "mdate d"; an empty list is
		/// skipped.
		/// </summary>
		private void sortList()
		{
			if(this.dw_list.RowCount > 0)
			{
				this.dw_list.SetSort(this.is_sort + " " + this.is_sortType);
				this.dw_list.Sort();
			}
		}

		/// <summary>
		/// Shared shortcut handler for the list, editor and combos: Ctrl+Insert adds, Ctrl+Delete
		/// deletes, F2 saves, F7 exports and F8 prints the editor.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Insert && e.Control)
			{
				// Handlers are called directly with null event args; none of them read their
				// arguments.
				this.buttonAdd_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.Delete && e.Control)
			{
				this.buttonDelete_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				this.buttonSave_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.F7)
			{
				this.labelExcel_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.F8)
			{
				this.labelPrintDetail_Click(sender, null);
				return;
			}
		}

		/// <summary>
		/// Focus goes to the list whenever the form is activated, so its keyboard shortcuts work
		/// right away.
		/// </summary>
		private void FormMarketResearch_Activated(object sender, System.EventArgs e)
		{
			this.dw_list.Focus();
		}

		/// <summary>
		/// Same shortcuts as the shared handler, plus Enter to run the search.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Insert && e.Control)
			{
				this.buttonAdd_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.Delete && e.Control)
			{
				this.buttonDelete_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				this.buttonSave_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.F7)
			{
				this.labelExcel_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.F8)
			{
				this.labelPrintDetail_Click(sender, null);
				return;
			}

			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				this.labelSearch_Click(sender, e);
			}
		}

		private void textBoxSearch_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Records where the mouse went down in the editor, only when
		/// millionaireMain.ib_checkDwByMouse is enabled.
		/// </summary>
		private void dw_detail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse == false)
			{
				return;
			}
			
			this.ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// When the global mouse check is on, each real movement over the editor sends an F9
		/// keystroke to the focused control.
		/// </summary>
		private void dw_detail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse == false)
			{
				return;
			}
			
			// Repeated MouseMove events at the same position are ignored so F9 is sent only on
			// actual movement.
			if(this.ip_nowMousePosition == e.Location )
			{
				return;
			}

			this.ip_nowMousePosition = e.Location;

			System.Windows.Forms.SendKeys.Send("{F9}");		
		}

	}
}
