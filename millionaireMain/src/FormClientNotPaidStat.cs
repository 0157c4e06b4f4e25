/*
 * Lists notes from the noteData table in dw_list whose notememo matches the kind picked by the
 * radio buttons, filtered by an inclusive date range and an optional partner, and prints that
 * list. Each activation of the form, each date or radio change, and each partner change made by
 * the user runs loadData. loadData builds the query, fills dw_list row by row from an OleDb
 * reader, and then calls sortList, which sorts by the shared is_sort and is_sortType fields and
 * refills the per-row counts through countData. Double-clicking a column header changes those sort
 * fields. The print label or F8 shares the rows with the hidden dw_print and prints them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
	public class FormClientNotPaidStat : System.Windows.Forms.Form
	{
		#region 컨트롤 변수 선언
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;		
		/// <summary>
		/// Shared by loadData and loadClient. Each opens it only when it is closed and closes it
		/// after reading, so it is closed between queries.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Every query replaces this with a new command instead of reusing it.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ComboBox comboBoxClient;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		#endregion
		int ii_radio = 1;		
		/// <summary>
		/// While true, comboBoxClient_SelectedIndexChanged returns at once, so code sets it around
		/// selection changes it makes itself to keep them from reloading.
		/// </summary>
		bool ib_load = true;
		/// <summary>
		/// Default sort is by partner name. is_sortType holds "a" or "d" for ascending or
		/// descending.
		/// </summary>
		string is_sort = "notecompany";
		string is_sortType = "a";
		System.ComponentModel.Container components = null;

		public FormClientNotPaidStat()
		{
			InitializeComponent();
			string dir = System.Windows.Forms.Application.StartupPath;
			int kk = 3;
			// The database file is opened from the startup folder when is_dbFolder holds the
			// default-folder text, and from is_dbFolder otherwise.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + dir + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}      
			// This runs after InitializeComponent, so the startup-folder library replaces the one
			// assigned in the designer code.
			dw_list.LibraryList = dir + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_client_not_paid_stat";
			// dw_print is never added to Controls. It is used only for printing.
			dw_print = new DataWindowControl();
			dw_print.LibraryList = dir + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_client_not_paid_stat_print";
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			ib_load = true;
			ib_load = false;
			ii_radio = kk;
		}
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
		/// <summary>
		/// panel2 is docked at the top and holds the date, partner and kind filters and the print
		/// label. panel1 fills the rest with dw_list. The radio buttons and the partner combo share
		/// dw_list's key handler, so F8 prints from them too.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormClientNotPaidStat));
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.comboBoxClient = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.radioButton2);
			this.panel2.Controls.Add(this.radioButton1);
			this.panel2.Controls.Add(this.comboBoxClient);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1008, 36);
			this.panel2.TabIndex = 135;
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.Location = new System.Drawing.Point(725, 9);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(63, 19);
			this.radioButton2.TabIndex = 143;
			this.radioButton2.Text = "미결";
			this.radioButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(669, 10);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(63, 19);
			this.radioButton1.TabIndex = 142;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "미수";
			this.radioButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// comboBoxClient
			// 
			this.comboBoxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClient.Items.AddRange(new object[] {
																"거래처별 정렬",
																"매출별 정렬",
																"매입별 정렬"});
			this.comboBoxClient.Location = new System.Drawing.Point(455, 9);
			this.comboBoxClient.MaxDropDownItems = 15;
			this.comboBoxClient.Name = "comboBoxClient";
			this.comboBoxClient.Size = new System.Drawing.Size(146, 20);
			this.comboBoxClient.TabIndex = 141;
			this.comboBoxClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(826, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_client_not_paid_stat";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(1008, 482);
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
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편 장부_매입매출통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(10, 12);
			this.label1.Name = "label1";
			this.label1.TabIndex = 144;
			this.label1.Text = "일자 :";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(51, 9);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(157, 21);
			this.dateTimePickerFrom.TabIndex = 145;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(213, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 23);
			this.label2.TabIndex = 146;
			this.label2.Text = "~";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(228, 9);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(157, 21);
			this.dateTimePickerTo.TabIndex = 147;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(403, 13);
			this.label3.Name = "label3";
			this.label3.TabIndex = 148;
			this.label3.Text = "거래처 :";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(623, 13);
			this.label4.Name = "label4";
			this.label4.TabIndex = 149;
			this.label4.Text = "구분 :";
			// 
			// FormClientNotPaidStat
			// 
			this.ClientSize = new System.Drawing.Size(1008, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormClientNotPaidStat";
			this.ShowInTaskbar = false;
			this.Text = "거래처별 미수/미결금 통계";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormClientNotPaidStat_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region 기타 이벤트 처리

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			
		}
		private void loadData()
		{
			string is_sql = "";
			int nRow = 0;
			string ls_from = string.Format("{0:yyyyMMdd}", dateTimePickerFrom.Value);
			string ls_to = string.Format("{0:yyyyMMdd}", dateTimePickerTo.Value);
			// Redraw stays off from the reset until after sorting and counting, so the list
			// repaints once.
			dw_list.SetRedrawOff();
			dw_list.Reset();
			is_sql = " select ";
			is_sql += "		notedate, notecompany, notedetail, ";
			// The radio choice selects which money and tax pair is read. Either pair arrives at
			// reader positions 3 and 4.
			if(radioButton1.Checked)
			{
				is_sql += "		a_money, a_tax, ";
			}
			else
			{
				is_sql += "		b_money, b_tax, ";
			}
			is_sql += "		noterecipt, paidMoney ";
			is_sql += " from ";
			is_sql += "		noteData ";
			is_sql += " where ";
			// The same radio choice sets the notememo filter, so switching kinds changes both the
			// rows and the amounts.
			if(radioButton1.Checked)
			{
				is_sql += "		notememo = '미수' ";
			}
			else
			{
				is_sql += "		notememo = '미결' ";
			}
			is_sql += "		and cashNoteOnly = 'N' ";
			// Index 0 is the "[모든 거래 업체]" entry from loadClient, so it applies no partner filter.
			if(comboBoxClient.SelectedIndex > 0)
			{
				// OleDb matches "?" by position and ignores the parameter name. The parameter is
				// added only under the same SelectedIndex test further down, so both tests must
				// change together.
				is_sql = is_sql + "		and notecompany = ?";
			}
			// Both bounds are inclusive. They compare as yyyyMMdd text, and eight-digit text of
			// that form sorts in calendar order.
			is_sql = is_sql + "		and notedate between '" + ls_from + "' and '" + ls_to + "'";
			is_sql += "	order by ";
			is_sql += "		noteCompany asc, notedate asc ";
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(is_sql, oleDbConnection1);
			if(comboBoxClient.SelectedIndex > 0)
			{
				oleDbCommand1.Parameters.AddWithValue("@notecompany", comboBoxClient.SelectedItem.ToString());
			}
			System.Data.OleDb.OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			while(myReader.Read())
			{
				// In a DataWindow, InsertRow(0) appends after the last row.
				nRow = dw_list.InsertRow(0);
				dw_list.SetItemString(nRow, "notedate", myReader.GetString(0));
				dw_list.SetItemString(nRow, "notecompany", myReader.GetString(1));
				dw_list.SetItemString(nRow, "notedetail", myReader.GetString(2));
				// Columns are read by position: 3 and 4 are the money and tax pair chosen above, 5
				// is noterecipt, 6 is paidMoney. Money plus tax gives the total, e.g. 10000 + 1000
				// = 11000. Both branches fill the a_ columns.
				dw_list.SetItemDouble(nRow, "a_money" , Convert.ToDouble(myReader.GetInt32(3) + myReader.GetInt32(4)));
				// a_tax therefore holds paidMoney, not tax, and radioButton1_CheckedChanged
				// relabels its header a_tax_tt1 to match.
				dw_list.SetItemDouble(nRow, "a_tax" , Convert.ToDouble(myReader.GetInt32(6)));
				dw_list.SetItemDouble(nRow, "noterecipt" , Convert.ToDouble(myReader.GetInt32(5)));
			}
			myReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			// sortList also refills the per-row counts, so it must run after all rows are
			// inserted.
			sortList();
			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();
		}

		/// <summary>
		/// Fills notpaidcount for every row by evaluating the compute_count expression at that row.
		/// The expression text is read from compute_count and wrapped, so for row 3 with text expr
		/// it becomes Evaluate('expr',3), which Describe then evaluates.
		/// </summary>
		private void countData()
		{
			// Commits any pending edit before values are read.
			dw_list.AcceptText();
			int ii_count = 0;
			string ls_expression = "";
			// DataWindow rows are 1-based, so i runs from 1 to RowCount.
			for(int i = 1 ; i < dw_list.RowCount + 1; i++)
			{
				ls_expression = dw_list.Describe("compute_count.expression");
				ls_expression = "Evaluate('" + ls_expression + "'," + i + ")";
				// An empty evaluation result is written as 0 건.
				if(dw_list.Describe(ls_expression).ToString().Trim() == "")
				{
					ii_count = 0;
				}
				else
				{
					// A non-empty result must parse as an integer, or Convert.ToInt32 throws.
					ii_count = Convert.ToInt32(dw_list.Describe(ls_expression).ToString());  
				}
				
				dw_list.SetItemString(i, "notpaidcount", ii_count.ToString()+ " 건");
			}
		}		      

		#endregion
		#region dataWindowControl1 이벤트 처리
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			
		}
		#endregion
		#region 콤보박스 콘트롤 이벤트 처리
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load)
				return;
			
			loadData();
		}
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load)
				return;
			
			loadData();
		}
		#endregion
		/// <summary>
		/// Refills the partner combo from clientTable in name order, puts the all-partners entry at
		/// index 0 and leaves index 0 selected. Any earlier selection is lost, so
		/// FormClientNotPaidStat_Activated saves and restores it.
		/// </summary>
		private void loadClient()
		{
			#region 거래처 즐겨찾기 불러오기
			//거래처 콤보데이터 로드
			string is_sql = "";
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();
			is_sql = " select ";
			is_sql += "		clientName ";
			is_sql += " from ";
			is_sql += "		clientTable ";
			is_sql += "	order by ";
			is_sql += "		clientName asc ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(is_sql, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			comboBoxClient.Items.Clear();
			comboBoxClient.Items.Add("[모든 거래 업체]");
			while(myReader.Read())
			{
				comboBoxClient.Items.Add(myReader.GetString(0).ToString());
			}
			oleDbCommand1.Dispose();
			myReader.Close();
			oleDbConnection1.Close();
			// Guards comboBoxClient_SelectedIndexChanged so resetting to index 0 does not reload.
			// The caller loads the data itself.
			ib_load = true;
			comboBoxClient.SelectedIndex = 0;
			ib_load = false;
			#endregion
		}
		#region 버튼 콘트롤 이벤트 처리

		/// <summary>
		/// Prints the current list through dw_print. It sets the zoom, the period text from both
		/// pickers and the company name from is_name. A failure in the print dialog is shown as a
		/// warning instead of propagating.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string ls_date_from, ls_date_to;
			// Year, month and day are written as plain numbers without zero padding, each followed
			// by its unit word.
			ls_date_from = dateTimePickerFrom.Value.Year.ToString() + " 년 " + dateTimePickerFrom.Value.Month.ToString() + " 월 " + dateTimePickerFrom.Value.Day.ToString() + " 일";
			ls_date_to = dateTimePickerTo.Value.Year.ToString() + " 년 " + dateTimePickerTo.Value.Month.ToString() + " 월 " + dateTimePickerTo.Value.Day.ToString() + " 일";
			// The print DataWindow shows the same rows, in their current order, as the list.
			dw_list.ShareData(dw_print);
			double a4width = 640;
			double regularTd = 640;
			double originZoom = 100;
			double newZoom = 0;
			// 640 / 640 * 100 = 100, so the print zoom stays at 100%.
			newZoom = a4width / regularTd * originZoom;
			dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(newZoom).ToString() + "'");
			dw_print.Modify("t_date.text = '통계기준 : " + ls_date_from + " ~ " + ls_date_to + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			try
			{
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부",
				System.Windows.Forms.MessageBoxButtons.OK, 
				System.Windows.Forms.MessageBoxIcon.Warning);
			}

		}
		#endregion
		
		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load)
				return;
			
			sortList();
		}

		/// <summary>
		/// Runs each time the form is activated. It rebuilds the partner list, keeps the
		/// selected partner when it is still listed, and then reloads.
		/// </summary>
		private void FormClientNotPaidStat_Activated(object sender, System.EventArgs e)
		{
			// The selection must be read before loadClient clears the items. Index 0, the
			// all-partners entry, is stored as null.
			string ls_client = comboBoxClient.SelectedIndex > 0 ? comboBoxClient.SelectedItem.ToString() : null;
			loadClient();
			// IndexOf gives -1 for a partner that is no longer listed and 0 for the all entry, so
			// only a real partner that is still listed is restored. Otherwise index 0 from
			// loadClient stays.
			if(ls_client != null && comboBoxClient.Items.IndexOf(ls_client) > 0)
			{
				ib_load = true;
				comboBoxClient.SelectedItem = ls_client;
				ib_load = false;
			}
			// The single reload for activation, since the selection changes above run under
			// ib_load and do not reload.
			loadData();
			dw_list.Focus();
		}

		private void comboBoxClient_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load)
				return;
			
			loadData();
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Only header objects, whose names end in _tt1 or _tt2, re-sort. Double-clicks
			// elsewhere do nothing.
			string ls_objectname = dw_list.ObjectUnderMouse.Gob.Name;
			if(ls_objectname.EndsWith("_tt1") || ls_objectname.EndsWith("_tt2"))
			{
				// With the default "a", the first header double-click sorts descending.
				if(is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}
				// Strips the header suffix to get the column to sort on, e.g. "a_tax_tt1" gives
				// "a_tax". The direction flips on every header double-click, even when the column
				// changes.
				is_sort = ls_objectname.Replace("_tt1","").Replace("_tt2","");
				sortList();
			}
		}

		/// <summary>
		/// Builds a DataWindow sort string from is_sort and is_sortType, e.g. the defaults give
		/// "notecompany a". Because loadData calls this after each load, the chosen order survives
		/// reloads.
		/// </summary>
		private void sortList()
		{
			// An empty list skips both sorting and counting.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
				countData();
			}
		}
		#region f8 = 출력
		/// <summary>
		/// F8 calls the print handler with null event args, which that handler never reads.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender,null);
			}
		}
		#endregion

		/// <summary>
		/// Only radioButton1 has a handler. Switching to either button fires this once, because
		/// radioButton1 changes state both ways.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reloads first, then sets the matching header texts in both dw_list and dw_print.
			// radioButton1.Checked already holds the new state here.
			loadData();
			if(radioButton1.Checked)
			{
				dw_list.Modify("a_tax_tt1.text = '수   납   금'");
				dw_print.Modify("t_17.text = '수  납  금'");
				dw_list.Modify("t_2.text = '미 수 납 금'");
				dw_print.Modify("t_12.text = '미 수 납 금'");
			}
			else
			{
				dw_list.Modify("a_tax_tt1.text = '결   제   금'");
				dw_print.Modify("t_17.text = '결  제  금'");
				dw_list.Modify("t_2.text = '미 결 제 금'");
				dw_print.Modify("t_12.text = '미 결 제 금'");
			}			
			

		}

		/// <summary>
		/// Reloads on every date change, with no ib_load guard.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}
	}
}
