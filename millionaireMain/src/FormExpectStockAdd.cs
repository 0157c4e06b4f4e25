/*
 * Lists every visible stock item, or only the one picked in the combo box, with the date it is
 * expected to need restocking, and exports or prints that list. Each time the window is activated,
 * loadStock refills the combo box and loadData rebuilds dw_list. For each item, loadData reads the
 * latest stock-in date and up to ten newest stock-out rows, derives a daily average outflow and
 * the days until stock falls to the safe amount, then sorts. ib_load stops combo box changes made
 * by code from re-running loadData. dw_print shares dw_list's rows, and dw_excel receives a text
 * copy with a heading row.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using Sybase.DataWindow;

	/// <summary>
	/// Summary description for FormExpectStockAdd.
	/// </summary>
	public class FormExpectStockAdd : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ComboBox comboBoxStockName;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int ii_radio = 1;		// 그룹 박스 라디오 버튼 선택 상태값을 구별

		/// <summary>
		/// While true, comboBoxSort_SelectedIndexChanged returns at once, so setting the combo box
		/// from code does not trigger a reload.
		/// </summary>
		private bool ib_load = true;	// 초기화동안 데이터를 검색하지 않기 위한 변수

		/// <summary>
		/// Column that dw_list is sorted on; double-clicking a header replaces it with that
		/// header's name minus its _tt1 or _tt2 suffix.
		/// </summary>
		private String is_sort = "st_remained_day";		// 소트 대상 컬럼명
		/// <summary>
		/// Either "a" or "d", appended after the column name in the sort string; each header
		/// double-click flips it.
		/// </summary>
		private String is_sortType = "a";		// 소트 방법(Ascending / Descending)

		public FormExpectStockAdd()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The database path follows the shared folder setting as in FormBackUpConfirm, while
			// the DataWindow library millionaire.pbl is always taken from the startup folder.
			String ls_progPath;
			ls_progPath = Application.StartupPath;
			int li_rat = 3;

            //=====================================================================================
            // 20151027 DB폴더 위치 변경 시 파일을 가져오도록 수정
            //=====================================================================================
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_progPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

			dw_list.LibraryList = ls_progPath +"\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_expect_stock_add";

			// dw_print and dw_excel are created here and are not added to the form's controls;
			// they only hold rows for printing and export.
			dw_print = new DataWindowControl();
			dw_print.LibraryList = ls_progPath +"\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_expect_stock_add_print";

			dw_excel = new DataWindowControl();
			dw_excel.LibraryList = ls_progPath +"\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_expect_stock_add_excel";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

			ib_load = true;

			ib_load = false;

			ii_radio = li_rat;

		}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormExpectStockAdd));
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.comboBoxStockName = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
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
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.comboBoxStockName);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(169, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(396, 17);
			this.label1.TabIndex = 143;
			this.label1.Text = "출고 기록이 2 개 이상인 재고만 예상 일자가 계산됩니다.";
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(609, 9);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 142;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// comboBoxStockName
			// 
			this.comboBoxStockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStockName.Items.AddRange(new object[] {
																   "거래처별 정렬",
																   "매출별 정렬",
																   "매입별 정렬"});
			this.comboBoxStockName.Location = new System.Drawing.Point(10, 9);
			this.comboBoxStockName.Name = "comboBoxStockName";
			this.comboBoxStockName.Size = new System.Drawing.Size(156, 20);
			this.comboBoxStockName.TabIndex = 141;
			this.comboBoxStockName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxStockName.SelectedIndexChanged += new System.EventHandler(this.comboBoxSort_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(687, 9);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_expect_stock_add";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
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
			this.saveFileDialog1.FileName = "유리트간편 장부_재고추가입고예상일";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormExpectStockAdd
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormExpectStockAdd";
			this.ShowInTaskbar = false;
			this.Text = "재고 추가 입고 예상일";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormExpectStockAdd_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
		
		}
/// <summary>
/// Rebuilds dw_list from scratch with redraw off. It runs one stock-in query and one stock-out
/// query per row over a single connection that is closed at the end.
/// </summary>
private void loadData() {
	String ls_sql = "";

	String ld_last = "";			// 최근 입고 일자
	String ld_from = "";			// 기준 기간 출고 기록에서 제일 늦은 일자
	String ld_to = "";				// 기준 기간 출고 기록에서 제일 빠른 일자

	int li_cnt = 0;				// 일반 변수 카운트 용
	long ll_days = 0;			// 기준 기간 해당 출고 일자 간격(일)
	int li_cnt2 = 0;
	long ll_cnt = 0;				// 해당 품목 총 출고 수량

	double ld_avg = 0;				// 일 평균 출고 수량
	double ld_avg2 = 0;

	if(oleDbConnection1.State == ConnectionState.Closed)		// 데이터 베이스 연결 닫혀 있으면 열어준다.
	{
		oleDbConnection1.Open();
	}

	dw_list.SetRedrawOff();						// DataWindow 다시 그리기 Off	

	// dw_list 에 모든 재고 편입

	dw_list.Reset();

	ls_sql = " select ";
	ls_sql += "		st_name,"+
		"st_now_amount, "+
		"st_safe_amount ";
	ls_sql +="	from ";
	ls_sql +="		stockRegisterTable ";
	ls_sql +="	where ";
	ls_sql +="		st_visible = 'Y' ";

	// Index 0 is the all-stock entry added by loadStock, so only a real stock name narrows the
	// query.
	if (comboBoxStockName.SelectedIndex > 0)
	{
		ls_sql +="		and st_name = @st_name";
	}

	oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

	oleDbCommand1.Parameters.Add("@st_name" , comboBoxStockName.SelectedItem.ToString());

	OleDbDataReader oleDbReader = oleDbCommand1.ExecuteReader();
	while(oleDbReader.Read())
	{
		// InsertRow(0) appends at the end and returns the new row number, which the SetItem calls
		// below use.
		li_cnt = dw_list.InsertRow(0);

		dw_list.SetItemString(li_cnt, "st_name", oleDbReader.GetString(0));
		dw_list.SetItemDouble(li_cnt, "st_now_amount", oleDbReader.GetInt32(1));
		dw_list.SetItemDouble(li_cnt, "st_safe_amount", oleDbReader.GetInt32(2));
	}

	oleDbReader.Close();	

	oleDbCommand1.Dispose();

	// DataWindow rows are numbered from 1, so the loop runs from 1 through RowCount.
	for(int i=1; i<dw_list.RowCount+1; i++)
	{

		ls_sql = " select ";
		ls_sql += "		max (st_input_date) ";
		ls_sql +=" from ";
		ls_sql +="		stockInTable ";
		ls_sql +="	where ";
		ls_sql +="		st_name = @st_name ";

		oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

		oleDbCommand1.Parameters.Add("@st_name" , dw_list.GetItemString(i, "st_name"));

		// An item with no stock-in rows yields DBNull, whose ToString is empty; the catch also
		// turns any failure into an empty date.
		try
		{
			ld_last = oleDbCommand1.ExecuteScalar().ToString();
		}
		catch (Exception e)
		{
			ld_last = "";
		}

		oleDbCommand1.Dispose();

		dw_list.SetItemString(i, "st_buy_last", ld_last);

		// 출고 기록

		ls_sql = " select ";
	// Only the ten newest stock-out rows count, so the average reflects recent sales.
	ls_sql += "		top 10 st_output_date, st_sell_amount";
	ls_sql +=" from ";
	ls_sql +="		stockOutTable ";
	ls_sql +="	where ";
	ls_sql +="		st_name = @st_name ";
	ls_sql +="	order by ";
	ls_sql +="		st_output_date desc ";

	oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

	oleDbCommand1.Parameters.Add("@st_name" , dw_list.GetItemString(i, "st_name"));

	oleDbReader = oleDbCommand1.ExecuteReader();

	ll_cnt = 0;

	ld_from = "";
	ld_to = "";

	li_cnt2 = 0;

	// Quantities are summed over the fetched rows. Because rows come newest first, ld_from ends as
	// the newest date and ld_to as the oldest.
	while(oleDbReader.Read())
	{
		ll_cnt += oleDbReader.GetInt32(1);

		if(li_cnt2 == 0)
		{
			ld_from = oleDbReader.GetString(0);
		}
		ld_to = oleDbReader.GetString(0);

		li_cnt2++;
	}

	oleDbReader.Close();

	oleDbCommand1.Dispose();

	// With fewer than two stock-out rows there is no interval, so the row is only flagged st_chk =
	// N and its derived columns are left unset.
	if(li_cnt2 > 1) {
		

		// Dates are parsed as yyyyMMdd text, cut at offsets 0, 4 and 6 for year, month and day.
		System.DateTime from = new System.DateTime(System.Convert.ToInt32(ld_from.Substring(0, 4)),System.Convert.ToInt32(ld_from.Substring(4, 2)),System.Convert.ToInt32(ld_from.Substring(6, 2)) );
		System.DateTime to = new System.DateTime(System.Convert.ToInt32(ld_to.Substring(0, 4)),System.Convert.ToInt32(ld_to.Substring(4, 2)),System.Convert.ToInt32(ld_to.Substring(6, 2)) );
		System.TimeSpan diff = from.Subtract(to);

		// 해당 출고 기록의 첫 기록과 마지막 기록 사이의 일 수 차 계산
		ll_days = diff.Days;
		// 일 수가 0(같은 날)인 경우
		if(ll_days == 0)
		{
			// Counting same-day records as one day keeps the division below from dividing by zero.
			ll_days = 1;
		}

		//  하루 평균 출고 가능 수량 -> ll_count / ll_days
		ld_avg = System.Convert.ToDouble(ll_cnt) / System.Convert.ToDouble(ll_days);
		
		// Example: 50 units over a 20-day span gives 2.5; Convert.ToInt32 rounds half to even, so
		// the stored daily average is 2.
		li_cnt = System.Convert.ToInt32(ld_avg);
		dw_list.SetItemDouble(i, "st_day_sell_average", li_cnt);

		// 재고 수량 [ 현재 수량 - 안전 재고 ] /  일평균 출고 수량
		if( li_cnt <= 0 || dw_list.GetItemDouble(i, "st_now_amount") - dw_list.GetItemDouble(i, "st_safe_amount") <= 0)
		{
			ld_avg = 0;
		}
		else
		{
			// Example: now 30, safe 10 and a daily average of 2 give 10 days. The divisor is the
			// rounded average, so an average of 0.5 or less becomes 0 and takes the zero branch.
			ld_avg = (dw_list.GetItemDouble(i, "st_now_amount") - dw_list.GetItemDouble(i, "st_safe_amount")) / li_cnt;
		}

		li_cnt = System.Convert.ToInt32(ld_avg);

		if(li_cnt > 0)
		{
			dw_list.SetItemDouble(i, "st_remained_day", li_cnt);
		}
		else
		{
			// ld_avg2 is never changed from 0, so items at or below the safe amount show 0
			// remaining days.
			dw_list.SetItemDouble(i, "st_remained_day", ld_avg2);
		}

		// The expected date is today plus the remaining days, so an item with 0 days gets today's
		// date.
		System.DateTime dt = System.DateTime.Now.AddDays(System.Convert.ToInt32(li_cnt));

		ls_sql = "";

		// ls_sql is reused to build the date as yyyyMMdd, zero-padding month and day so that month
		// 3 becomes 03.
		ls_sql = dt.Year.ToString();
		if(dt.Month < 10)
		{
			ls_sql = ls_sql + "0" + dt.Month.ToString();
		}
		else
		{
			ls_sql = ls_sql + dt.Month.ToString();
		}
		if(dt.Day < 10)
		{
			ls_sql = ls_sql + "0" + dt.Day.ToString();
		}
		else
		{
			ls_sql = ls_sql + dt.Day.ToString();
		}

		dw_list.SetItemString(i, "st_expect_day", ls_sql);
		
	
	}
	else
	{
		dw_list.SetItemString(i, "st_chk", "N");
	}

		}

	oleDbConnection1.Close();						// 데이터 베이스 연결 해제

	// Sorting waits until every derived column is filled, since the default key st_remained_day is
	// computed in the loop.
	sortList();

	dw_list.SetRedrawOn();						// DataWindow 다시 그리기 On
	dw_list.Invalidate(false);					// Paint 이벤틀 발생시켜 화면을 새로 그리게 한다.
	dw_list.Refresh();
}

/// <summary>
/// Fills the combo box with every registered stock name, including names loadData skips because
/// their st_visible is not 'Y'.
/// </summary>
private void loadStock() {
	String ls_sql = "";
	
	if(oleDbConnection1.State == ConnectionState.Closed)		// 데이터 베이스 연결 닫혀 있으면 열어준다.
	{
		oleDbConnection1.Open();
	}

	ls_sql = " select ";
	ls_sql +="		st_name ";
	ls_sql +=" from ";
	ls_sql +="		stockRegisterTable ";
	oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

	OleDbDataReader oleDbReader = oleDbCommand1.ExecuteReader();

	// The stock picked before is picked again below. Refilling the list must not reload the data.
	String ls_selected = comboBoxStockName.SelectedIndex > 0 ? comboBoxStockName.SelectedItem.ToString() : "";
	ib_load = true;

	comboBoxStockName.Items.Clear();
	comboBoxStockName.Items.Add("[모든 재고 출력]");

	while(oleDbReader.Read())
	{
		comboBoxStockName.Items.Add(oleDbReader.GetString(0).ToString());
	}

	oleDbCommand1.Dispose();

	oleDbReader.Close();

	oleDbConnection1.Close();

	// Suppresses the reload while the combo box is reset to "all stock", or to the stock picked
	// before while it is still listed.
	comboBoxStockName.SelectedIndex = 0;
	// IndexOf gives -1 when the name is gone and 0 for the all-stock entry, so only a real match
	// restores the earlier pick.
	if(ls_selected != "" && comboBoxStockName.Items.IndexOf(ls_selected) > 0)
	{
		comboBoxStockName.SelectedIndex = comboBoxStockName.Items.IndexOf(ls_selected);
	}

	// Cleared only once the selection is final, so the caller's loadData runs once rather than on
	// each change.
	ib_load = false;
	
}
/////////////////////////////////////
// 인쇄 버튼
/////////////////////////////////////
private void labelPrint_Click(object sender, System.EventArgs e) {
	
	// ShareData makes dw_print show dw_list's current rows without copying them.
	dw_list.ShareData(dw_print);

	double ld_dw_width = 650;
	double ld_dw_height = 730;
	double ld_dw_rat = 100;

	// Zoom is 650 / 730 × 100 ≈ 89.04, which Convert.ToInt32 rounds to 89 percent.
	double ld_size = ld_dw_width / ld_dw_height * ld_dw_rat;
	dw_print.Modify("datawindow.zoom = '" + System.Convert.ToInt32(ld_size) + "'");

	String ls_date;

	ls_date = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";

	dw_print.Modify("t_date.text = '출력일 : " + ls_date + "'");
	// The header shows the print date and the company name held in millionaireMain.is_name.
	dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

	try
	{
		// Any exception from printing gets the same generic warning.
		dw_print.PrintDialog(true);
		
	}
	catch(Exception e1)
	{
		MessageBox.Show ("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

}

/// <summary>
/// Skipped on an empty list. The sort string is the column name followed by the direction, as in
/// "st_remained_day a".
/// </summary>
private void sortList() {

	if(dw_list.RowCount > 0)
	{
		dw_list.SetSort(is_sort + " " + is_sortType);
		dw_list.Sort();
	}

}

private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e) {
	if(ib_load)
	{
		return;
	}

	loadData();
}
private void FormExpectStockAdd_Activated(object sender, System.EventArgs e) {
	// Runs every time the window becomes active, keeping the stock picked in the combo box.
	// loadStock must come before loadData, because loadData reads the combo box selection that
	// loadStock sets.
	FormLoading formLoad = new FormLoading();
	// A loading window stays up while both queries run and closes once they finish.
	formLoad.Show();

	loadStock();
	loadData();

	formLoad.Close();

	dw_list.Focus();
}
/// <summary>
/// Copies every dw_list row into dw_excel as text, in the order shown, then adds a heading row on
/// top and saves the sheet as Excel with UTF-8.
/// </summary>
private void labelExcel_Click(object sender, System.EventArgs e) {
	
	String ls_fileName = "";

	if(saveFileDialog1.ShowDialog() != DialogResult.OK)
	{
		return;
	}

	ls_fileName = saveFileDialog1.FileName;

	// Clearing first keeps repeated exports from stacking rows.
	dw_excel.Reset();

	if(oleDbConnection1.State == ConnectionState.Closed)		// 데이터 베이스 연결 닫혀 있으면 열어준다.
	{
		oleDbConnection1.Open();
	}
	
	for(int i=1; i<dw_list.RowCount+1; i++)
	{
		// Inserting at position i, with rows 1 to i-1 already present, appends each row in order.
		dw_excel.InsertRow(i);
		dw_excel.SetItemString(i, "st_name", dw_list.GetItemString(i, "st_name"));
		dw_excel.SetItemString(i, "st_now_amount", dw_list.GetItemDouble(i, "st_now_amount").ToString());
		dw_excel.SetItemString(i, "st_safe_amount", dw_list.GetItemDouble(i, "st_safe_amount").ToString());
		dw_excel.SetItemString(i, "st_buy_last", dw_list.GetItemString(i, "st_buy_last"));
		dw_excel.SetItemString(i, "st_day_sell_average", dw_list.GetItemDouble(i, "st_day_sell_average").ToString());
		dw_excel.SetItemString(i, "st_remained_day", dw_list.GetItemDouble(i, "st_remained_day").ToString());
		dw_excel.SetItemString(i, "st_expect_day", dw_list.GetItemString(i, "st_expect_day"));
	}

	oleDbConnection1.Close();

	// 타이틀 줄 삽입
	dw_excel.InsertRow(1);
	// The heading is inserted as row 1 after the data, which pushes every data row down by one.
	dw_excel.SetItemString(1, "st_name", "재고");
	dw_excel.SetItemString(1, "st_now_amount", "현재 수량");
	dw_excel.SetItemString(1, "st_safe_amount", "적정 수량");
	dw_excel.SetItemString(1, "st_buy_last", "최근 입고일");
	dw_excel.SetItemString(1, "st_day_sell_average", "일 평균 출고 수량");
	dw_excel.SetItemString(1, "st_remained_day", "적정 수량까지 남은 일자");
	dw_excel.SetItemString(1, "st_expect_day", "추가 입고 예상 일자");

	try{
		
		// The catch assumes a failed save means the target file is open elsewhere and tells the
		// user so.
		dw_excel.SaveAs(ls_fileName,FileSaveAsType.Excel,false,FileSaveAsEncoding.UTF8);

	}
	catch(Exception e1)
	{
		MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

}
/// <summary>
/// Only header objects whose names end in _tt1 or _tt2 sort the list, by the column named by the
/// rest; for example st_now_amount_tt1 sorts on st_now_amount. The direction flips on every
/// double-click, whichever column is clicked.
/// </summary>
private void dw_list_DoubleClick(object sender, System.EventArgs e) {
	String ls_column = dw_list.ObjectUnderMouse.Gob.Name;

	if(ls_column.EndsWith("_tt1") || ls_column.EndsWith("_tt2"))
	{
		if(is_sortType == "d")
		{
			is_sortType = "a";
		}
		else
		{
			is_sortType = "d";
		}
		is_sort = ls_column.Replace("_tt1", "").Replace("_tt2", "");

		sortList();
	}
}
/// <summary>
/// F7 exports and F8 prints; the combo box uses this handler too. Neither target handler reads its
/// event arguments, so passing null works.
/// </summary>
private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
	if(e.KeyCode == Keys.F7)
	{
		labelExcel_Click(sender, null);
		return;
	}
	if(e.KeyCode == Keys.F8)
	{
		labelPrint_Click(sender, null);
		return;
	}

}
}}
