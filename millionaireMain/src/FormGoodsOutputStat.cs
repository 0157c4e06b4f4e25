/*
 * Shows a chart of monthly totals for one year, with up to four ledger detail types plotted side
 * by side in one DataWindow row. The constructor points the database connection and DataWindow
 * library at the right folders, then fills the year list while ib_load holds back reloads. On
 * first activation, loadClient fills the four detail-type combo boxes from the database, and
 * loadData then runs the per-month sums. After that, any change of year, detail type or the
 * paid-amount checkbox reruns loadData, which opens the shared connection, rebuilds the single row
 * and closes the connection again.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;
#endregion

namespace millionaireMain {
	/// <summary>
	/// Chart screen for monthly totals of up to four ledger detail types in one year. Each combo
	/// box feeds one series of the single DataWindow row.
	/// </summary>
	public class FormGoodsOutputStat : Form {
		private Panel panel2;
		private DataWindowControl dw_list;
		private Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Label labelPrint;
		private ComboBox comboBoxYear;
		private SaveFileDialog saveFileDialog1;
		private Label label1;
		private ComboBox comboBoxTitle1;
		private ComboBox comboBoxTitle2;
		private ComboBox comboBoxTitle3;
		private System.ComponentModel.Container components = null;
		private ComboBox comboBoxTitle4;
		private CheckBox checkBoxIncludePaid;
		/// <summary>
		/// While true, selection changes made by code do not trigger a reload. Set around the year
		/// fill and the combo resets in loadClient.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Becomes true on the first Activated event, so the combo lists are filled and the chart
		/// is loaded only once, not on every later activation.
		/// </summary>
		private bool ib_activated = false;

		/// <summary>
		/// InitializeComponent must run first, because the connection string and the DataWindow
		/// settings below overwrite what the designer assigned.
		/// </summary>
		public FormGoodsOutputStat() {
			InitializeComponent();

			// When is_dbFolder holds the default-folder marker, the database file is read from the
			// startup folder; otherwise from the configured folder.
			string ls_path = Application.StartupPath;
			if( millionaireMain.is_dbFolder == "기본 폴더" )
				oleDbConnection1.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			else
			oleDbConnection1.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			
			// Replaces the designer's library path so the .pbl is found next to the executable.
			this.dw_list.LibraryList = ls_path + "\\millionaire.pbl";

			// The DataWindow object is assigned again after LibraryList changes, so it is looked
			// up in the library next to the executable.
			this.dw_list.DataWindowObject = "dw_goods_output_stat";
			this.dw_list.SetRedrawOn();

			this.ib_load = true;
			// Adds 96 entries, one for each year from 2005 to 2100, labelled with the year
			// followed by the Korean year suffix.
			for (int i=2005; i<2101; i++) {
				this.comboBoxYear.Items.Add( i.ToString() + " 년" );
			}
			// The list starts at 2005, so index = year - 2005. This holds only for years 2005 to
			// 2100.
			this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
			// The first chart load waits for the Activated handler, because the detail-type combos
			// are still empty at this point.
			this.ib_load = false;
		}

		/// <summary>
		/// Disposes the designer container only during an explicit dispose, then lets the base Form
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer layout code. Every combo box's KeyDown is wired to the DataWindow key handler
		/// so F8 prints from any of them, and the checkbox starts checked, so the paid-amount
		/// adjustment applies by default.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGoodsOutputStat));
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.comboBoxTitle4 = new System.Windows.Forms.ComboBox();
			this.comboBoxTitle3 = new System.Windows.Forms.ComboBox();
			this.comboBoxTitle2 = new System.Windows.Forms.ComboBox();
			this.comboBoxTitle1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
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
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.comboBoxTitle4);
			this.panel2.Controls.Add(this.comboBoxTitle3);
			this.panel2.Controls.Add(this.comboBoxTitle2);
			this.panel2.Controls.Add(this.comboBoxTitle1);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1024, 36);
			this.panel2.TabIndex = 135;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(611, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 144;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// comboBoxTitle4
			// 
			this.comboBoxTitle4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTitle4.Location = new System.Drawing.Point(478, 8);
			this.comboBoxTitle4.Name = "comboBoxTitle4";
			this.comboBoxTitle4.Size = new System.Drawing.Size(126, 20);
			this.comboBoxTitle4.TabIndex = 141;
			this.comboBoxTitle4.KeyDown += new System.Windows.Forms.KeyEventHandler(dw_list_DataWindowKeyDown);
			this.comboBoxTitle4.SelectedIndexChanged += new System.EventHandler(this.comboBoxTItle4_SelectedIndexChanged);
			// 
			// comboBoxTitle3
			// 
			this.comboBoxTitle3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTitle3.Location = new System.Drawing.Point(352, 8);
			this.comboBoxTitle3.Name = "comboBoxTitle3";
			this.comboBoxTitle3.Size = new System.Drawing.Size(126, 20);
			this.comboBoxTitle3.TabIndex = 140;
			this.comboBoxTitle3.KeyDown += new System.Windows.Forms.KeyEventHandler(dw_list_DataWindowKeyDown);
			this.comboBoxTitle3.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle3_SelectedIndexChanged);
			// 
			// comboBoxTitle2
			// 
			this.comboBoxTitle2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTitle2.Location = new System.Drawing.Point(226, 8);
			this.comboBoxTitle2.Name = "comboBoxTitle2";
			this.comboBoxTitle2.Size = new System.Drawing.Size(126, 20);
			this.comboBoxTitle2.TabIndex = 139;
			this.comboBoxTitle2.KeyDown += new System.Windows.Forms.KeyEventHandler(dw_list_DataWindowKeyDown);
			this.comboBoxTitle2.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle2_SelectedIndexChanged);
			// 
			// comboBoxTitle1
			// 
			this.comboBoxTitle1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTitle1.Location = new System.Drawing.Point(100, 8);
			this.comboBoxTitle1.Name = "comboBoxTitle1";
			this.comboBoxTitle1.Size = new System.Drawing.Size(126, 20);
			this.comboBoxTitle1.TabIndex = 138;
			this.comboBoxTitle1.KeyDown += new System.Windows.Forms.KeyEventHandler(dw_list_DataWindowKeyDown);
			this.comboBoxTitle1.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(610, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(293, 12);
			this.label1.TabIndex = 137;
			this.label1.Text = "간편 장부의 [거래내용] 별로 통계됩니다";
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(86, 20);
			this.comboBoxYear.TabIndex = 136;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(935, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_goods_output_stat";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.Size = new System.Drawing.Size(1024, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1024, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_주요거래별매출통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormGoodsOutputStat
			// 
			this.ClientSize = new System.Drawing.Size(1024, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormGoodsOutputStat";
			this.ShowInTaskbar = false;
			this.Text = "주요 거래별 매출 통계 그래프";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormGoodsOutputStat_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}	
		/// <summary>
		/// Empty Load handler; all loading happens in the constructor and the first Activated
		/// event.
		/// </summary>
		private void FormCodeManager_Load(object sender, EventArgs e) {
		}

		/// <summary>
		/// Rebuilds the chart row for the selected year. For each chosen series and month it sums
		/// a_money + a_tax of non-cash-only entries.
		/// </summary>
		private void loadData() {

			// A loading window stays open while the queries run and is closed once the row is
			// filled.
			FormLoading lf = new FormLoading();
			lf.Show();

			string ls_sql = "";
			// Reverses the constructor's mapping, e.g. index 3 gives 2008.
			int ll_nowYear = comboBoxYear.SelectedIndex + 2005;

			double ldb_max = 1;

			double ldb_data = 0;

			// Sent to the DataWindow as nowMonth. For example, viewing 2008 during 2010 sends 13,
			// while viewing the current year in March sends 3.
			int li_nMonth = DateTime.Now.Month;

			// Past years pass 13 as nowMonth; the current or a later year passes the current
			// month.
			if( ll_nowYear < System.DateTime.Now.Year )
				li_nMonth = 13;

			// The connection is opened here and closed near the end, so each reload opens it
			// afresh even after loadClient has closed it.
			if( oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			// Redraw stays off during the many SetItem calls and is turned back on at the end.
			this.dw_list.SetRedrawOff();
			// Clearing earlier rows keeps exactly one row, so every SetItemDouble below can target
			// row 1.
			this.dw_list.Reset();
			// All twelve months of all four series live in this one row.
			this.dw_list.InsertRow(1);

			string ls_yearMonth = "";

			ls_sql = " select ";
			ls_sql += "		codeid ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += "	where ";
			ls_sql += "		codename = '광고비' ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);

			try {
				oleDbCommand1.ExecuteScalar().ToString();
			}
			catch( Exception ) {
			}

			oleDbCommand1.Dispose();


			// Months run from 1 to 12. Each month sends up to two queries per selected series,
			// which is at most 96 queries for four series.
			for( int i=1; i<13; i++ ) {
				// Resetting to 0 means an unselected series writes 0 for every month instead of
				// carrying over the previous series' value.
				ldb_data = 0;
				// Index 0 is the "please choose" entry added in loadClient, so only a real
				// selection is queried. Otherwise the series stays 0 with a blank title.
				if( comboBoxTitle1.SelectedIndex > 0 ) {
					// Builds a zero-padded yyyyMM prefix for the LIKE match, e.g. 2008 and month 3
					// give "200803".
					if( i < 10 )
						ls_yearMonth = ll_nowYear.ToString() + "0" + i.ToString();
					else
						ls_yearMonth = ll_nowYear.ToString() + i.ToString();
				

					ls_sql = " select ";
					ls_sql += "		sum (a_money + a_tax) ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					// Only entries whose notedate text begins with the yyyyMM prefix are summed,
					// so every day of that month matches.
					ls_sql += "		notedate like '" + ls_yearMonth + "%'";
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteDetail = ? ";
		
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					// OleDb binds ? placeholders by position, so this one value fills the single
					// noteDetail placeholder whatever name it is given.
					oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle1.SelectedItem.ToString());

					try {
						ldb_data = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch( Exception ) {
						ldb_data = 0;
					}

					oleDbCommand1.Dispose();

					// The axis maximum is taken from the gross total, before the received-amount
					// adjustment below.
					if( ldb_max < ldb_data )
						ldb_max = ldb_data; 

					// The title label is set again each month with the same text, so it ends up
					// showing the chosen detail type.
					this.dw_list.Modify("title1.text = '" + comboBoxTitle1.SelectedItem.ToString() + "'");

					// Entries marked 미수 are swapped from their full amount to what was actually
					// paid. E.g. month total 1,000,000 with a 300,000 미수 entry of which 100,000 is
					// paid gives 800,000.
					if( this.checkBoxIncludePaid.Checked ) {
						ls_sql = " select ";
						ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		notedate like '" + ls_yearMonth + "%'";
						ls_sql += "		and cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미수' ";
						ls_sql += "		and noteDetail = ? ";
		
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle1.SelectedItem.ToString());

						// The aggregate query returns a single row, so the loop body runs at most
						// once.
						OleDbDataReader ods_tmp = oleDbCommand1.ExecuteReader();
						while(ods_tmp.Read() ) {
							// Column 0 is null when the month has no 미수 entries, and the total is
							// then left unchanged.
							if( !ods_tmp.IsDBNull(0) ) {
								ldb_data = ldb_data - ods_tmp.GetDouble(0) + ods_tmp.GetDouble(1);
							}
						}
						ods_tmp.Close();

						oleDbCommand1.Dispose();
					}
				}
				else {
					// A single space blanks the label for a series that is not chosen.
					this.dw_list.Modify("title1.text = ' '");
				}
				// Series 1 to 4 are written to the sale_goal, month_sale, month_output and
				// prev_sale columns, suffixed with the month number.
				dw_list.SetItemDouble( 1, "sale_goal" + i.ToString(), ldb_data );


				ldb_data = 0;
				// Series 2 repeats the series 1 steps: monthly sum, axis maximum, title, optional
				// paid-amount adjustment. It uses comboBoxTitle2 and writes to month_sale.
				if( comboBoxTitle2.SelectedIndex > 0 ) {
					if( i < 10 ) 
						ls_yearMonth = ll_nowYear.ToString() + "0" + i.ToString();
					else
						ls_yearMonth = ll_nowYear.ToString() + i.ToString();

					ls_sql = " select ";
					ls_sql += "		sum (a_money + a_tax) ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		notedate like '" + ls_yearMonth + "%'";
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteDetail = ? ";
		
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle2.SelectedItem.ToString());

					try {
						ldb_data = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch( Exception ) {
						ldb_data = 0;
					}

					oleDbCommand1.Dispose();

					if( ldb_max < ldb_data )
						ldb_max = ldb_data; 

					this.dw_list.Modify("title2.text = '" + comboBoxTitle2.SelectedItem.ToString() + "'");
	
					if( this.checkBoxIncludePaid.Checked ) {
						ls_sql = " select ";
						ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		notedate like '" + ls_yearMonth + "%'";
						ls_sql += "		and cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미수' ";
						ls_sql += "		and noteDetail = ? ";
		
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle2.SelectedItem.ToString());

						OleDbDataReader ods_tmp = oleDbCommand1.ExecuteReader();
						while(ods_tmp.Read() ) {
							if( !ods_tmp.IsDBNull(0) ) {
								ldb_data = ldb_data - ods_tmp.GetDouble(0) + ods_tmp.GetDouble(1);
							}
						}
						ods_tmp.Close();

						oleDbCommand1.Dispose();
					}
				}
				else {
					this.dw_list.Modify("title2.text = ' '");
				}
				dw_list.SetItemDouble( 1, "month_sale" + i.ToString(), ldb_data );

				ldb_data = 0;
				// Series 3 repeats the same steps with comboBoxTitle3 and writes to the
				// month_output columns.
				if( comboBoxTitle3.SelectedIndex > 0 ) {
					if( i < 10 ) 
						ls_yearMonth = ll_nowYear.ToString() + "0" + i.ToString();
					else
						ls_yearMonth = ll_nowYear.ToString() + i.ToString();

					ls_sql = " select ";
					ls_sql += "		sum (a_money + a_tax) ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		notedate like '" + ls_yearMonth + "%'";
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteDetail = ? ";
		
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle3.SelectedItem.ToString());

					try {
						ldb_data = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch( Exception ) {
						ldb_data = 0;
					}

					oleDbCommand1.Dispose();

					if( ldb_max < ldb_data )
						ldb_max = ldb_data; 

					this.dw_list.Modify("title3.text = '" + comboBoxTitle3.SelectedItem.ToString() + "'");

					if( this.checkBoxIncludePaid.Checked ) {
						ls_sql = " select ";
						ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		notedate like '" + ls_yearMonth + "%'";
						ls_sql += "		and cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미수' ";
						ls_sql += "		and noteDetail = ? ";
		
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle3.SelectedItem.ToString());

						OleDbDataReader ods_tmp = oleDbCommand1.ExecuteReader();
						while(ods_tmp.Read() ) {
							if( !ods_tmp.IsDBNull(0) ) {
								ldb_data = ldb_data - ods_tmp.GetDouble(0) + ods_tmp.GetDouble(1);
							}
						}
						ods_tmp.Close();

						oleDbCommand1.Dispose();
					}
				}
				else {
					this.dw_list.Modify("title3.text = ' '");
				}
				dw_list.SetItemDouble( 1, "month_output" + i.ToString(), ldb_data );

				ldb_data = 0;
				// Series 4 repeats the same steps with comboBoxTitle4 and writes to the prev_sale
				// columns.
				if( comboBoxTitle4.SelectedIndex > 0 ) {
					if( i < 10 ) 
						ls_yearMonth = ll_nowYear.ToString() + "0" + i.ToString();
					else
						ls_yearMonth = ll_nowYear.ToString() + i.ToString();

					ls_sql = " select ";
					ls_sql += "		sum (a_money + a_tax) ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		notedate like '" + ls_yearMonth + "%'";
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteDetail = ? ";
		
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle4.SelectedItem.ToString());

					try {
						ldb_data = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch( Exception ) {
						ldb_data = 0;
					}

					oleDbCommand1.Dispose();

					if( ldb_max < ldb_data )
						ldb_max = ldb_data; 

					this.dw_list.Modify("title4.text = '" + comboBoxTitle4.SelectedItem.ToString() + "'");

					if( this.checkBoxIncludePaid.Checked ) {
						ls_sql = " select ";
						ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		notedate like '" + ls_yearMonth + "%'";
						ls_sql += "		and cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미수' ";
						ls_sql += "		and noteDetail = ? ";
		
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("@noteDetail", comboBoxTitle4.SelectedItem.ToString());

						OleDbDataReader ods_tmp = oleDbCommand1.ExecuteReader();
						while(ods_tmp.Read() ) {
							if( !ods_tmp.IsDBNull(0) ) {
								ldb_data = ldb_data - ods_tmp.GetDouble(0) + ods_tmp.GetDouble(1);
							}
						}
						ods_tmp.Close();

						oleDbCommand1.Dispose();
					}
				}
				else {
					this.dw_list.Modify("title4.text = ' '");
				}
				dw_list.SetItemDouble( 1, "prev_sale" + i.ToString(), ldb_data );


				// The same value is written on every pass through the loop, so only the final
				// write matters.
				dw_list.SetItemDouble( 1, "nowMonth", li_nMonth );
			}

			// Adds 10% headroom above the largest value, e.g. 2,000,000 becomes 2,200,000. ldb_max
			// starts at 1, so an empty year still gets a nonzero scale of 1.1.
			dw_list.SetItemDouble( 1, "ldb_max", ldb_max * 1.1 );


			// Closes the connection opened above; every later query opens it again.
			oleDbConnection1.Close();

			lf.Close();

			// Redraw comes back on only after every cell and title is set, and the invalidate and
			// refresh then repaint the chart once with the new values.
			this.dw_list.SetRedrawOn();
			this.dw_list.Invalidate(false);
			this.dw_list.Refresh();
		}

		/// <summary>
		/// Empty handler; the row is filled only by code, and edits are not processed.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
		}

		/// <summary>
		/// Empty handler; with a single row there is no focus change to react to.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
		}

		/// <summary>
		/// Changing the year reloads the chart unless the change came from the constructor's
		/// initial selection.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e) {
			if( this.ib_load )
				return;

			this.loadData();
		}

		/// <summary>
		/// Sets the company name, then opens the print dialog; any exception from printing becomes
		/// a warning message box.
		/// </summary>
		private void labelPrint_Click(object sender, EventArgs e) {
			// The company name is set on the layout before each print, so it reflects the current
			// is_name.
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");			
			try {
				dw_list.PrintDialog( true );
			}
			catch( Exception ) {
				MessageBox.Show( "프린트에 문제가 있습니다.", "obsatec 간편 장부" , MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// Runs only on the first activation. loadClient fills the lists and sets all four choices to
		/// "please choose", and the chart is then loaded.
		/// </summary>
		private void FormGoodsOutputStat_Activated(object sender, EventArgs e) {
			if( this.ib_activated )
				return;
			this.ib_activated = true;

			// loadClient must come first, because loadData reads the four combo selections that it
			// sets.
			this.loadClient();

			this.loadData();
			this.dw_list.Focus();
		}

		/// <summary>
		/// A change to series 1 reloads the chart unless loadClient is resetting the selection.
		/// </summary>
		private void comboBoxTitle1_SelectedIndexChanged(object sender, EventArgs e) {
			if( this.ib_load )
				return;

			this.loadData();
		}

		/// <summary>
		/// Series 2 follows the same guarded reload.
		/// </summary>
		private void comboBoxTitle2_SelectedIndexChanged(object sender, EventArgs e) {
			if( this.ib_load )
				return;

			this.loadData();
		}

		/// <summary>
		/// Series 3 follows the same guarded reload.
		/// </summary>
		private void comboBoxTitle3_SelectedIndexChanged(object sender, EventArgs e) {
			if( this.ib_load )
				return;

			this.loadData();
		}

		/// <summary>
		/// Empty paint handler; the panel draws only its background image.
		/// </summary>
		private void panel2_Paint(object sender, PaintEventArgs e) {
		}

		/// <summary>
		/// Series 4 follows the same guarded reload.
		/// </summary>
		private void comboBoxTItle4_SelectedIndexChanged(object sender, EventArgs e) {
			if( this.ib_load )
				return;

			this.loadData();
		}
		/// <summary>
		/// Fills all four combo boxes with the distinct detail types that have a nonzero amount and
		/// are not cash-only. The placeholder comes first at index 0.
		/// </summary>
		private void loadClient() {

			// Called once from the first activation; the lists are not refreshed later while the
			// form stays open.
			string ls_sql = "";

			// 연결되지 않았다면 연결
			if( oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql += "		DISTINCT  noteDetail ";
			ls_sql += " from ";
			ls_sql += "		noteData ";
			ls_sql += "	where ";
			// The filter tests only a_money, so a detail type whose entries have a zero a_money
			// does not appear, even if it has tax.
			ls_sql += "		a_money <> 0 ";
			ls_sql += "		and cashNoteOnly = 'N' ";
			ls_sql += "	order by ";
			ls_sql += "		noteDetail asc ";


			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			// The reader is opened before the lists are cleared. The rows arrive in ascending
			// noteDetail order, so every list is sorted after the placeholder.
			OleDbDataReader	ods_tmp = oleDbCommand1.ExecuteReader();

			this.comboBoxTitle1.Items.Clear();
			this.comboBoxTitle2.Items.Clear();
			this.comboBoxTitle3.Items.Clear();
			this.comboBoxTitle4.Items.Clear();

			this.comboBoxTitle1.Items.Add("선택해주십시오");
			this.comboBoxTitle2.Items.Add("선택해주십시오");
			this.comboBoxTitle3.Items.Add("선택해주십시오");
			this.comboBoxTitle4.Items.Add("선택해주십시오");


			while(ods_tmp.Read() ) {
				// The same value goes into all four lists, so each index names the same detail
				// type in every combo box.
				this.comboBoxTitle1.Items.Add( ods_tmp.GetString(0).ToString() );
				this.comboBoxTitle2.Items.Add( ods_tmp.GetString(0).ToString() );
				this.comboBoxTitle3.Items.Add( ods_tmp.GetString(0).ToString() );
				this.comboBoxTitle4.Items.Add( ods_tmp.GetString(0).ToString() );
			}

			// The command is disposed before the reader is closed, and the connection is closed
			// after both.
			oleDbCommand1.Dispose();
			ods_tmp.Close();


			// 연결을 끊음
			oleDbConnection1.Close();

			// Suppresses the four SelectedIndexChanged reloads; the caller loads once afterwards.
			this.ib_load = true;

			// Index 0 is the placeholder, so each series starts unselected and loadData blanks its
			// title and writes zeros.
			this.comboBoxTitle1.SelectedIndex = 0;
			this.comboBoxTitle2.SelectedIndex = 0;
			this.comboBoxTitle3.SelectedIndex = 0;
			this.comboBoxTitle4.SelectedIndex = 0;

			this.ib_load = false;

		}

		/// <summary>
		/// F8 prints from the DataWindow or any combo box. The null EventArgs is not read by
		/// labelPrint_Click.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Only F8 is handled; every other key is ignored.
			if( e.KeyCode == Keys.F8 ) {
				this.labelPrint_Click(sender, null);
			}

		}

		/// <summary>
		/// This handler has no ib_load guard, so toggling reloads immediately.
		/// </summary>
		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e) {
			// The checkbox is not set by code after InitializeComponent, so every change comes
			// from the user and reloads straight away with the adjustment turned on or off.
			this.loadData();
		}

	}
}
