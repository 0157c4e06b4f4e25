/*
 * Shows per-client sales and purchase totals for one year, quarter or month in a DataWindow grid,
 * with sorting by double-clicked header, printing, and an option to count unpaid entries only by
 * the amount already paid. Each time the window is activated, loadClient refills the client filter
 * and then loadData rebuilds the grid. The combo handlers reload only when ib_load is false, which
 * the constructor and loadClient use to mute their own selection changes. loadData opens the
 * shared connection and runs two grouped queries, one for the a_ side into amoney/acount and one
 * for the b_ side into bmoney/bcount, merging them by client name. It then optionally adjusts the
 * rows, stamps a common max value, closes the connection and applies the current sort.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using Sybase.DataWindow;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;

namespace millionaireMain
{
	public class FormClientStat : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// The visible grid; its rows are rebuilt from scratch by every loadData call.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Off-screen print copy, created in the constructor and never added to the form;
		/// labelPrint_Click fills it by sharing dw_list's data.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// One connection shared by loadData and loadClient; each opens it only if closed and
		/// closes it before returning.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ComboBox comboBoxClient;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;

		private int ii_radio = 1;
		/// <summary>
		/// While true, the year, month and client handlers return at once, so programmatic
		/// SelectedIndex changes do not run loadData.
		/// </summary>
		private bool ib_load = true;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Column name passed to SetSort; dw_list_DoubleClick replaces it with the name of the
		/// clicked header's column.
		/// </summary>
		private string is_sort = "iodate";
		/// <summary>
		/// Sort direction for SetSort, "a" or "d"; each header double-click flips it.
		/// </summary>
		private string is_sortType = "a";
		public FormClientStat()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// The startup folder always holds the .pbl library, and it also holds the database
			// file when the configured folder is the default marker.
			string ls_folder = System.Windows.Forms.Application.StartupPath; // dw파일이 있는 폴더
			int li_radio = 3;
			
			// When the shared setting equals the literal default-folder text, Millionaire.dtz is
			// opened from the startup folder; otherwise it is opened from the folder the setting
			// names.
			if ( millionaireMain.is_dbFolder == "기본 폴더" ) {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_folder+"\\Millionaire.dtz\";User ID=Admin;"			+ "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			} else {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";User ID=Admin;"			+ "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";

			}
			dw_list.LibraryList = ls_folder + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_client_stat";
			
			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = ls_folder + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_client_stat_print";
			
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			// Keeps the combo seeding below from triggering loadData before the form is shown; the
			// Activated handler does the first load.
			ib_load = true;

			// Adds 96 items for 2005 through 2100, so an item's index equals its year minus 2005.
			for ( int ii = 2005; ii < 2101; ii++ ) {
				comboBoxYear.Items.Add( ii.ToString() + " 년" );
			}
			// For 2024 this selects index 19; it relies on the clock year falling within
			// 2005–2100.
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
			// The month list has the whole year at index 0, quarters at 1–4 and months at 5–16, so
			// month m sits at index m+4; March selects 7.
			comboBoxMonth.SelectedIndex = DateTime.Now.Month + 4;
			ib_load = false;
			
			ii_radio = li_radio;
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormClientStat));
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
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
            this.panel2.Controls.Add(this.comboBoxClient);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxMonth);
            this.panel2.Controls.Add(this.comboBoxYear);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point( 0, 0 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 1024, 36 );
            this.panel2.TabIndex = 135;
            // 
            // checkBoxIncludePaid
            // 
            this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncludePaid.Checked = true;
            this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludePaid.Location = new System.Drawing.Point( 311, 6 );
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size( 303, 24 );
            this.checkBoxIncludePaid.TabIndex = 142;
            this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
            this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClient.Items.AddRange(new object[] {
            "거래처별 정렬",
            "매출별 정렬",
            "매입별 정렬"});
            this.comboBoxClient.Location = new System.Drawing.Point( 151, 8 );
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size( 156, 20 );
            this.comboBoxClient.TabIndex = 141;
            this.comboBoxClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(37)))), ((int)(((byte)(58)))), ((int)(((byte)(250)))) );
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point( 829, 8 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 81, 20 );
            this.label2.TabIndex = 139;
            this.label2.Text = "매   입";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Red;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point( 744, 8 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 81, 20 );
            this.label1.TabIndex = 138;
            this.label1.Text = "매   출";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Items.AddRange(new object[] {
            "전체월",
            "1 분기",
            "2 분기",
            "3 분기",
            "4 분기",
            "1 월",
            "2 월",
            "3 월",
            "4 월",
            "5 월",
            "6 월",
            "7 월",
            "8 월",
            "9 월",
            "10 월",
            "11 월",
            "12 월"});
            this.comboBoxMonth.Location = new System.Drawing.Point( 80, 8 );
            this.comboBoxMonth.MaxDropDownItems = 12;
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size( 70, 20 );
            this.comboBoxMonth.TabIndex = 137;
            this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Location = new System.Drawing.Point( 9, 8 );
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size( 70, 20 );
            this.comboBoxYear.TabIndex = 136;
            this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point( 916, 8 );
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size( 76, 20 );
            this.labelPrint.TabIndex = 129;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_inout_statics";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point( 0, 0 );
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = ((Sybase.DataWindow.DataWindowScrollBars)(((Sybase.DataWindow.DataWindowScrollBars.Horizontal | Sybase.DataWindow.DataWindowScrollBars.Vertical)
            | Sybase.DataWindow.DataWindowScrollBars.LiveScroll)));
            this.dw_list.Size = new System.Drawing.Size( 1024, 482 );
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point( 0, 36 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 1024, 482 );
            this.panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편 장부_매입매출통계";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormClientStat
            // 
            this.ClientSize = new System.Drawing.Size( 1024, 518 );
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormClientStat";
            this.ShowInTaskbar = false;
            this.Text = "거래처별 매입/매출 통계";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormClientStat_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// Rebuilds the grid for the selected period and client filter. Each branch runs an a-side
		/// query that inserts one row per client, then a b-side query that fills the matching row
		/// or appends a new one. ls_from and ls_to are set in every branch and are reused by the
		/// unpaid adjustment further down.
		/// </summary>
		private void loadData ()
		{

			string ls_sql = "";
			int   ll_row = 0;
			// Takes the first four characters of an item such as "2024 년", giving "2024".
			string ls_year   = comboBoxYear.SelectedItem.ToString().Substring(0,4);
			int   idx_month  = comboBoxMonth.SelectedIndex + 1;
			// Starts at 1 and grows to the largest single a- or b-side total, so the max column is
			// at least 1.1 even when no rows are found.
			double amount_max = 1;
			string ls_from, ls_to;
			

			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
				oleDbConnection1.Open();
			dw_list.SetRedrawOff();
			// Clears all existing rows so that only the current query results remain.
			dw_list.Reset ();


			// For the whole year the bounds are yyyy0000 and yyyy9999, compared as strings, so
			// 2024 covers every notedate from '20240000' to '20249999'.
			if ( comboBoxMonth.SelectedIndex == 0 ) {
				ls_from = ls_year + "0000";
				ls_to = ls_year + "9999";
				ls_sql = " select ";
				ls_sql += "		noteCompany, sum (a_money + a_tax), count (*)  ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				// Index 0 is the all-clients entry, so the client condition and its parameter are
				// added only for a real client.
				if ( comboBoxClient.SelectedIndex > 0 ) 
					ls_sql += "		noteCompany = @noteCompany and ";
				ls_sql += "		cashNoteOnly = 'N' ";
				// Skips entries with no a-side amount so that a client with only b-side entries
				// does not get an a-side row here.
				ls_sql += "		and a_money + a_tax <> 0 ";
				ls_sql += "		and notedate between '" + ls_from + "' and '" + ls_to +"'";
				ls_sql += "	group by ";
				ls_sql += "		noteCompany ";

				oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
				if ( comboBoxClient.SelectedIndex > 0 ) 
					oleDbCommand1.Parameters.Add("@noteCompany", comboBoxClient.SelectedItem.ToString() );
				System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader ();
				while (reader.Read() ){
					// InsertRow(0) appends after the last row and returns the new row number.
					ll_row = dw_list.InsertRow (0);
					dw_list.SetItemDouble ( ll_row, "amoney", reader.GetDouble ( 1 ) );
					if ( amount_max < reader.GetDouble( 1 ) ) amount_max = reader.GetDouble ( 1 );
					dw_list.SetItemDouble ( ll_row, "acount", reader.GetInt32 ( 2 ));
					dw_list.SetItemString ( ll_row, "client",reader.GetString ( 0 ) );
				}

				reader.Close();
				oleDbCommand1.Dispose();

				ls_sql = " select ";
				ls_sql += "		noteCompany, sum (b_money + b_tax), count (*)  ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				if ( comboBoxClient.SelectedIndex > 0 ) 
					ls_sql += "		noteCompany = @noteCompany and ";
				ls_sql += "		cashNoteOnly = 'N' ";
				ls_sql += "		and b_money + b_tax <> 0 ";
				ls_sql += "		and notedate between '" + ls_from + "' and '" + ls_to +"'";
				ls_sql += "	group by ";
				ls_sql += "		noteCompany ";

				oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
				if ( comboBoxClient.SelectedIndex > 0 ) 
					oleDbCommand1.Parameters.Add("@noteCompany", comboBoxClient.SelectedItem.ToString() );
				reader = oleDbCommand1.ExecuteReader ();
				while (reader.Read() ){
					// Looks up the row the a-side pass created for this client, doubling quotes
					// with the DataWindow tilde escape; when none is found, a new row is appended
					// and its a-side columns stay unset.
					ll_row = dw_list.FindRow("client = '" + reader.GetString(0).Replace("'", "~'") +"'", 1, dw_list.RowCount+1);
					if ( ll_row < 1 )
						ll_row = dw_list.InsertRow (0);
					dw_list.SetItemDouble ( ll_row, "bmoney", reader.GetDouble ( 1 ) );
					if ( amount_max < reader.GetDouble( 1 ) ) amount_max = reader.GetDouble ( 1 );
					dw_list.SetItemDouble ( ll_row, "bcount", reader.GetInt32 ( 2 ));
					dw_list.SetItemString ( ll_row, "client",reader.GetString ( 0 ) );
				}

				reader.Close();
				oleDbCommand1.Dispose();
			}
			else if ( comboBoxMonth.SelectedIndex < 5 ) {
				int ii_start, ii_end;
				ii_start = (comboBoxMonth.SelectedIndex-1) * 3 + 1;
				ii_end = ( comboBoxMonth.SelectedIndex ) * 3;
				// Pads the month numbers to two digits so the string bounds line up with
				// eight-character dates.
				if ( ii_start < 10 ) 
					ls_from = ls_year + "0" + ii_start.ToString() + "00";
				else 
					ls_from = ls_year + ii_start.ToString() + "00";
				if ( ii_end < 10 ) 
					ls_to = ls_year + "0" + ii_end.ToString() + "99";
				else 
					ls_to = ls_year + ii_end.ToString() + "99";
				ls_sql = " select ";
				ls_sql += "		noteCompany, sum (a_money + a_tax), count(*)  ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				if ( comboBoxClient.SelectedIndex > 0 ) 
					ls_sql += "		noteCompany = @noteCompany and ";
				ls_sql += "		cashNoteOnly = 'N' ";
				ls_sql += "		and a_money + a_tax <> 0 ";
				ls_sql += "		and notedate between '" + ls_from + "' and '" + ls_to +"'";
				ls_sql += "	group by ";
				ls_sql += "		noteCompany ";

				oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
				if ( comboBoxClient.SelectedIndex > 0 ) 
					oleDbCommand1.Parameters.Add("@noteCompany", comboBoxClient.SelectedItem.ToString() );
				System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader ();
				while (reader.Read() ){
					ll_row = dw_list.InsertRow (0);
					dw_list.SetItemDouble ( ll_row, "amoney", reader.GetDouble ( 1 ) );
					if ( amount_max < reader.GetDouble( 1 ) ) amount_max = reader.GetDouble ( 1 );
					dw_list.SetItemDouble ( ll_row, "acount", reader.GetInt32 ( 2 ));
					dw_list.SetItemString ( ll_row, "client",reader.GetString ( 0 ) );
				}

				reader.Close();
				oleDbCommand1.Dispose();

				ls_sql = " select ";
				ls_sql += "		noteCompany, sum (b_money + b_tax), count(*)  ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				if ( comboBoxClient.SelectedIndex > 0 ) 
					ls_sql += "		noteCompany = @noteCompany and ";
				ls_sql += "		cashNoteOnly = 'N' ";
				ls_sql += "		and b_money + b_tax <> 0 ";
				ls_sql += "		and notedate between '" + ls_from + "' and '" + ls_to +"'";
				ls_sql += "	group by ";
				ls_sql += "		noteCompany ";
				oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
				if ( comboBoxClient.SelectedIndex > 0 ) 
					oleDbCommand1.Parameters.Add("@noteCompany", comboBoxClient.SelectedItem.ToString() );
				reader = oleDbCommand1.ExecuteReader ();
				while (reader.Read() ){
					ll_row = dw_list.FindRow("client = '" + reader.GetString(0).Replace("'", "~'") +"'", 1, dw_list.RowCount+1);
					if ( ll_row < 1 )
						ll_row = dw_list.InsertRow (0);
					dw_list.SetItemDouble ( ll_row, "bmoney", reader.GetDouble ( 1 ) );
					if ( amount_max < reader.GetDouble( 1 ) ) amount_max = reader.GetDouble ( 1 );
					dw_list.SetItemDouble ( ll_row, "bcount", reader.GetInt32 ( 2 ));
					dw_list.SetItemString ( ll_row, "client",reader.GetString ( 0 ) );
				}

				reader.Close();
				oleDbCommand1.Dispose();
			} else {
				string s;
				int ii;
				// Converts the list index to a month number and zero-pads it: index 7 gives "03",
				// and index 14 gives "10".
				ii = comboBoxMonth.SelectedIndex - 4;
				s = ii.ToString();
				if ( s.Length == 1 ) s = "0" + ii.ToString();

				ls_from = ls_year + s + "00";
				ls_to = ls_year + s + "99";
				ls_sql = " select ";
				ls_sql += "		noteCompany, sum (a_money + a_tax), count(*)  ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				if ( comboBoxClient.SelectedIndex > 0 ) 
					ls_sql += "		noteCompany = @noteCompany and ";
				ls_sql += "		cashNoteOnly = 'N' and ";
				ls_sql += "		a_money + a_tax <> 0 and ";
				ls_sql += "		notedate between '" + ls_from + "' and '" + ls_to +"'";
				ls_sql += "	group by ";
				ls_sql += "		noteCompany ";

				oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
				if ( comboBoxClient.SelectedIndex > 0 ) 
					oleDbCommand1.Parameters.Add("@noteCompany", comboBoxClient.SelectedItem.ToString() );
				System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader ();
				while (reader.Read() ){
					ll_row = dw_list.InsertRow (0);
					dw_list.SetItemDouble ( ll_row, "amoney", reader.GetDouble ( 1 ) );
					if ( amount_max < reader.GetDouble( 1 ) ) amount_max = reader.GetDouble ( 1 );
					dw_list.SetItemDouble ( ll_row, "acount", reader.GetInt32 ( 2 ));
					dw_list.SetItemString ( ll_row, "client",reader.GetString ( 0 ) );
				}
				reader.Close();
				oleDbCommand1.Dispose();

				ls_sql = " select ";
				ls_sql += "		noteCompany, sum (b_money + b_tax), count(*)  ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				if ( comboBoxClient.SelectedIndex > 0 ) 
					ls_sql += "		noteCompany = @noteCompany and ";
				ls_sql += "		cashNoteOnly = 'N' and ";
				ls_sql += "		b_money + b_tax <> 0 and ";
				ls_sql += "		notedate between '" + ls_from + "' and '" + ls_to +"'";
				ls_sql += "	group by ";
				ls_sql += "		noteCompany ";
				oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
				if ( comboBoxClient.SelectedIndex > 0 ) 
					oleDbCommand1.Parameters.Add("@noteCompany", comboBoxClient.SelectedItem.ToString() );
				reader = oleDbCommand1.ExecuteReader ();
				while (reader.Read() ){
					ll_row = dw_list.FindRow("client = '" + reader.GetString(0).Replace("'", "~'") +"'", 1, dw_list.RowCount+1);
					if ( ll_row < 1 )
						ll_row = dw_list.InsertRow (0);
					dw_list.SetItemDouble ( ll_row, "bmoney", reader.GetDouble ( 1 ) );
					if ( amount_max < reader.GetDouble( 1 ) ) amount_max = reader.GetDouble ( 1 );
					dw_list.SetItemDouble ( ll_row, "bcount", reader.GetInt32 ( 2 ));
					dw_list.SetItemString ( ll_row, "client",reader.GetString ( 0 ) );
				}
				reader.Close();
				oleDbCommand1.Dispose();
			}
			// For each client row, the full totals of '미수' (a side) and '미결' (b side) entries in
			// the period are replaced by their paidMoney sums. For example, an amoney of 1000 that
			// includes 300 unpaid, of which 100 is paid, becomes 1000 - 300 + 100 = 800.
			if ( checkBoxIncludePaid.Checked ) {
				// This relies on row numbers: it must run before sortList reorders the rows.
				for ( int ii = 1; ii < dw_list.RowCount+1; ii++ ) {
					ls_sql = " select ";
					ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		noteCompany = @noteCompany ";
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteMemo = '미수' ";
					ls_sql += "		and notedate between '" + ls_from + "' and '" + ls_to +"'";

					oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
					oleDbCommand1.Parameters.Add("@noteCompany", dw_list.GetItemString(ii, "client") );
					System.Data.OleDb.OleDbDataReader reader01 = oleDbCommand1.ExecuteReader ();
					while (reader01.Read() ){
						// The sums come back null when the client has no matching entries; in that
						// case the value is left unchanged.
						if ( !reader01.IsDBNull ( 0 ) )
							dw_list.SetItemDouble ( ii, "amoney", 
								dw_list.GetItemDouble(ii, "amoney") - 
								reader01.GetDouble(0) + 
								reader01.GetDouble(1) );
					}

					reader01.Close();
					oleDbCommand1.Dispose();

					
					ls_sql = " select ";
					ls_sql += "		sum (b_money + b_tax), sum (paidMoney)  ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		noteCompany = @noteCompany ";
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteMemo = '미결' ";
					ls_sql += "		and notedate between '" + ls_from + "' and '" + ls_to +"'";

					oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
					oleDbCommand1.Parameters.Add("@noteCompany", dw_list.GetItemString(ii, "client") );
					reader01 = oleDbCommand1.ExecuteReader ();
					while (reader01.Read() ){
						if ( !reader01.IsDBNull ( 0 ) )
							dw_list.SetItemDouble ( ii, "bmoney", 
								dw_list.GetItemDouble(ii, "bmoney") - 
								reader01.GetDouble(0) + 
								reader01.GetDouble(1) );
					}

					reader01.Close();
					oleDbCommand1.Dispose();
				}

				
			}

			// Stores the same value on every row, 1.1 times the largest total; with a largest
			// total of 50000 it stores 55000.
			for ( int ii = 1; ii < dw_list.RowCount + 1; ii++ ) {
				dw_list.SetItemDouble (ii, "max", amount_max * 1.1  );
			}

			oleDbConnection1.Close();

			// Sorts only after all row-number-based updates are finished, then turns redraw back
			// on to show the result.
			sortList();
			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{

		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{

		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( ib_load ) return;
			loadData();
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( ib_load ) return;
			loadData();
		}

		private void loadClient ()
		{
			string ls_sql = "";
			// Saves the selected client by name before Items.Clear discards the selection; the
			// all-clients entry is saved as null.
			string ls_prevClient = comboBoxClient.SelectedIndex > 0 ? comboBoxClient.SelectedItem.ToString() : null;
			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
				oleDbConnection1.Open();
			ls_sql = " select ";
			ls_sql += "		clientName ";
			ls_sql += " from ";
			ls_sql += "		clientTable ";
			ls_sql += "	order by ";
			ls_sql += "		clientName asc ";
			oleDbCommand1 = new OleDbCommand ( ls_sql, oleDbConnection1 );
			System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader ();
			
			// Index 0 is always the all-clients entry, which matches the SelectedIndex > 0 tests
			// in loadData.
			comboBoxClient.Items.Clear();
			comboBoxClient.Items.Add("[모든 거래 업체]");
			while (reader.Read() ){
				comboBoxClient.Items.Add(reader.GetString(0).ToString());
			}
			oleDbCommand1.Dispose();
			reader.Close();
			oleDbConnection1.Close();
			// Restoring the previous partner (or "all partners") must not trigger its own load. The Activated
			// handler loads right after.
			ib_load = true;
			comboBoxClient.SelectedIndex = 0;
			// A client that no longer appears in clientTable leaves the selection on the
			// all-clients entry.
			if ( ls_prevClient != null && comboBoxClient.Items.IndexOf(ls_prevClient) > 0 )
				comboBoxClient.SelectedIndex = comboBoxClient.Items.IndexOf(ls_prevClient);
			ib_load = false;
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{

			string year = comboBoxYear.SelectedItem.ToString().Substring(0,4);
			int month = comboBoxMonth.SelectedIndex + 1;
			string ls_month = month.ToString();
			
			// dw_print shows the same rows in their current order without querying the database
			// again.
			this.dw_list.ShareData( this.dw_print );

			double dws_width = 640;
			double dwc_width = 720;
			// 100 × 640 / 720 = 88.9, which Convert.ToInt32 rounds to a zoom of 89.
			double dws_ratio =  100 * dws_width / dwc_width;
			dw_print.Modify("datawindow.zoom = '"+Convert.ToInt32(dws_ratio).ToString()+"'");
			
			dw_print.Modify("t_date.text = '통계기준 : " + comboBoxYear.SelectedItem.ToString() + " 년 " + comboBoxMonth.SelectedItem.ToString()+"'");
			// A null company name prints as empty, and quotes are escaped with a tilde so the
			// Modify expression stays intact.
			dw_print.Modify("t_company.text = '"+ (millionaireMain.is_name ?? "").Replace("'", "~'") +"'");
			// Any exception from the print dialog is reported in a message box instead of
			// propagating.
			try {
				dw_print.PrintDialog(true);
			} catch (Exception) {
				MessageBox.Show( "프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
		}

		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( ib_load ) return;
			sortList ();
		}

		/// <summary>
		/// This runs every time the window is activated. It rebuilds the partner list, which keeps
		/// the selected partner when it still exists, and then reloads the data.
		/// </summary>
		private void FormClientStat_Activated(object sender, System.EventArgs e)
		{
			loadClient();
			loadData();
			// Puts focus on the grid so its key handler can pick up F8.
			this.dw_list.Focus();
		}

		private void comboBoxClient_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( ib_load ) return;
			loadData();
		}

		/// <summary>
		/// Header text objects are named after their column with a _tt1 or _tt2 suffix; stripping
		/// the suffix gives the sort column, so "amoney_tt1" sorts by "amoney". Double-clicks on
		/// anything else do nothing.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_column;
			ls_column = dw_list.ObjectUnderMouse.Gob.Name;

			// The direction flips on every header double-click, including when the click moves to
			// a different column.
			if ( ls_column.EndsWith("_tt1") || ls_column.EndsWith ( "_tt2" ) ){
				if ( is_sortType == "d") {
					is_sortType = "a";
				} else {
					is_sortType = "d";
				}
				is_sort = ls_column.Replace("_tt1","").Replace("_tt2","");
				sortList ();
				return;
			}
		}

		private void sortList ()
		{
			// Returns without setting a sort when there are no rows.
			if ( dw_list.RowCount <= 0 ) return;
			dw_list.SetSort ( is_sort + " " + is_sortType );
			dw_list.Sort();
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F8 prints from the grid or any of the three combos that share this handler; the null
			// EventArgs is never read by labelPrint_Click.
			switch ( e.KeyCode ){
				case Keys.F8 :	labelPrint_Click( sender, null);
					break;
			}
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reloads with no ib_load check; the handler is attached only after the box's initial
			// Checked state is set, so only user clicks reach it.
			loadData ();
		}
	}
}
