/*
 * Builds a per-item income statistic from a Jet database into a DataWindow list, with one row per
 * stock item whose st_visible flag is 'Y'. For each row it sums inbound money from stockInTable
 * and outbound sell money from stockOutTable within the date range chosen in the two pickers.
 * loadData rebuilds every row and then applies the sort picked in the combo box. It runs on every
 * form activation and on each change of either picker. Double-clicking a header text re-sorts by
 * that column, and the print label or F8 sends the same rows to a hidden print DataWindow and
 * opens the print dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Collections.Generic;
using Sybase.DataWindow;

namespace millionaireMain
{
	public class FormStockIncome : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ComboBox comboBoxStockName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Only the constructor writes this field; no shown method reads it.
		/// </summary>
		int ii_radio = 1;
		bool ib_load = true;
	    
		/// <summary>
		/// Column and direction ("a" or "d") used by sortList; double-clicking a header changes
		/// both.
		/// </summary>
		string is_sort = "stockname";
		string is_sortType = "a";

		public FormStockIncome()
		{
			InitializeComponent();
			
			string app_dir = Application.StartupPath;
			
			int radio = 3;
			
			// The database file sits in the start-up folder when the configured folder equals the
			// default marker, otherwise in the configured folder.
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+app_dir+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			} else {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			dw_list.LibraryList = app_dir + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_stock_income";
			
			// dw_print is never added to the form's controls; it only receives dw_list's rows
			// through ShareData when printing.
			dw_print = new DataWindowControl();
			dw_print.LibraryList = app_dir + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_stock_income_print";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
            
			ii_radio = radio;
			
			// Setting the index fires comboBoxClient_SelectedIndexChanged, but the list has no
			// rows yet, so sortListByComboBox does nothing here.
			comboBoxStockName.SelectedIndex = 0;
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormStockIncome));
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxStockName = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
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
			this.panel2.Controls.Add(this.comboBoxStockName);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1024, 36);
			this.panel2.TabIndex = 135;
			// 
			// comboBoxStockName
			// 
			this.comboBoxStockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStockName.Items.AddRange(new object[] {
            "재고명 정렬",
            "출고합계 정렬",
            "입고합계 정렬",
            "순이익 정렬"});
			this.comboBoxStockName.Location = new System.Drawing.Point(439, 10);
			this.comboBoxStockName.Name = "comboBoxStockName";
			this.comboBoxStockName.Size = new System.Drawing.Size(156, 20);
			this.comboBoxStockName.TabIndex = 141;
			this.comboBoxStockName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxStockName.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(368, 13);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(97, 16);
			this.label6.TabIndex = 147;
			this.label6.Text = "정렬 방식 :";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(95, 8);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(116, 21);
			this.dateTimePickerFrom.TabIndex = 144;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(12, 13);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(97, 16);
			this.label5.TabIndex = 146;
			this.label5.Text = "입출고 기간 :";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(231, 8);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(116, 21);
			this.dateTimePickerTo.TabIndex = 145;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(215, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(19, 16);
			this.label4.TabIndex = 143;
			this.label4.Text = "~";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.LimeGreen;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(826, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 20);
			this.label3.TabIndex = 142;
			this.label3.Text = "순 이 익";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(58)), ((System.Byte)(250)));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(741, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(81, 20);
			this.label2.TabIndex = 139;
			this.label2.Text = "매   입";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Red;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(656, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 20);
			this.label1.TabIndex = 138;
			this.label1.Text = "매   출";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(915, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_stock_income";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = @"E:\Project\obsatec 간편 장부\millionaireMain\bin\Debug\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Auto;
			this.dw_list.Size = new System.Drawing.Size(1024, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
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
			this.saveFileDialog1.FileName = "유리트간편장부_재고별순이익통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormStockIncome
			// 
			this.ClientSize = new System.Drawing.Size(1024, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormStockIncome";
			this.ShowInTaskbar = false;
			this.Text = "재고별 순이익 통계";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormStockIncome_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void FormCodeManager_Load(object sender, EventArgs e)
		{
			// Moves the start date to the first of the current month, which raises ValueChanged
			// and so runs loadData.
			dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
		}

		/// <summary>
		/// Clears and refills dw_list, then sorts it; the connection is opened if closed and is
		/// closed again before sorting.
		/// </summary>
		private void loadData() {

			string str = "";
			int row = 0;

			double bigNumber = 1;

			double money = 0;

			// Dates are built as yyyyMMdd text with zero padding, e.g. month 3 and day 5 give "03"
			// and "05", and are compared as text in the SQL below.
			string from_date = dateTimePickerFrom.Value.Year+"";
			if(dateTimePickerFrom.Value.Month < 10) {
				from_date += "0"+dateTimePickerFrom.Value.Month;
			} else {
				from_date += dateTimePickerFrom.Value.Month+"";
			}

			if(dateTimePickerFrom.Value.Day < 10) {
				from_date += "0"+dateTimePickerFrom.Value.Day;
			} else {
				from_date += dateTimePickerFrom.Value.Day+"";
			}

			string to_date = dateTimePickerTo.Value.Year+"";
			if(dateTimePickerTo.Value.Month < 10) {
				to_date += "0"+dateTimePickerTo.Value.Month;
			} else {
				to_date += dateTimePickerTo.Value.Month+"";
			}

			if(dateTimePickerTo.Value.Day < 10) {
				to_date += "0"+dateTimePickerTo.Value.Day;
			} else {
				to_date += dateTimePickerTo.Value.Day+"";
			}

			if(oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			// Redraw stays off until the end so the list is not repainted after each inserted or
			// updated row.
			dw_list.SetRedrawOff();
			dw_list.Reset();
			
			str  = " select ";
			str += "		st_name ";
			str += "	from ";
			str += "		stockRegisterTable ";
			str += "	where ";
			str += "		st_visible = 'Y' ";

			oleDbCommand1 = new OleDbCommand(str, oleDbConnection1);
			
			// parameter.
			oleDbCommand1.Parameters.Add("@st_name", comboBoxStockName.SelectedItem.ToString());
			
			OleDbDataReader dr = oleDbCommand1.ExecuteReader();
			
			while (dr.Read()) {
				// InsertRow(0) appends after the last row; DataWindow rows are numbered from 1, as
				// the loops below assume.
				row = dw_list.InsertRow(0);
				dw_list.SetItemString(row, "stockname", dr.GetString(0));
			}

			dr.Close();
			oleDbCommand1.Dispose();
			
			string res = "";

			// 입고내역
			for(int i=1; i<=dw_list.RowCount; i++) {
				str = " select ";
				str += "		sum (st_money) ";
				str += " from ";
				str += "		stockInTable ";
				str += "	where ";
				str += "		st_name = @st_name ";
				str += "		and st_input_date between '" + from_date + "' and '" + to_date + "'";

				oleDbCommand1 = new OleDbCommand(str, oleDbConnection1);
				
				// parameter.
				oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));
				
				res = oleDbCommand1.ExecuteScalar().ToString();
				
				// SUM over no matching rows yields a database null, whose text is empty, so it is
				// read as 0.
				if(res.Trim() == "") {
					res = "0";
				}

				money = Convert.ToDouble(res);
				oleDbCommand1.Dispose();

				dw_list.SetItemDouble(i, "bmoney", money);
				// bigNumber tracks the largest inbound or outbound sum over all rows; it starts at
				// 1, so it is never below 1.
				if(bigNumber < money) {
					bigNumber = money;
				}

				// 출고내역
				str = " select ";
				str += "		sum (st_sell_money) ";
				str += " from ";
				str += "		stockOutTable ";
				str += "	where ";
				str += "		st_name = @st_name ";
				str += "		and st_output_date between '" + from_date + "' and '" + to_date + "'";

				oleDbCommand1 = new OleDbCommand(str, oleDbConnection1);
				
				// parameter.
				oleDbCommand1.Parameters.Add("@st_name", dw_list.GetItemString(i, "stockname"));
				
				res = oleDbCommand1.ExecuteScalar().ToString();
				
				if(res.Trim() == "") {
					res = "0";
				}

				money = Convert.ToDouble(res);
				oleDbCommand1.Dispose();

				dw_list.SetItemDouble(i, "amoney", money);
				if(bigNumber < money) {
					bigNumber = money;
				}
			}

			for(int i=1; i<=dw_list.RowCount; i++) {
				// Every row gets the same max value, 10% above the largest sum; e.g. a largest sum
				// of 500 gives 550.
				dw_list.SetItemDouble(i, "max", bigNumber*1.1);
			}

			oleDbConnection1.Close();

			sortListByComboBox();

			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();

		}

		// 재고별 순이익 통계
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void dw_list_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
		{
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns without reloading while ib_load is true.
			if(ib_load) {
				return;
			}

			loadData();
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load) {
				return;
			}

			loadData();
		}

		/// <summary>
		/// Prints the current list through dw_print, with the statistic period and the company name
		/// written into the print layout.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string dateString = "";
			string dateString_to = "";

			double length = 0;
			double width = 0;
			double ratio = 0;
			double zoom = 0;


			dateString = dateTimePickerFrom.Value.Year+"/";

			if(dateTimePickerFrom.Value.Month < 10) {
                dateString += "0" + dateTimePickerFrom.Value.Month.ToString() + "/";
			} else {
				dateString += dateTimePickerFrom.Value.Month+"/";
			}

			if(dateTimePickerFrom.Value.Day < 10) {
				dateString += "0" + dateTimePickerFrom.Value.Day;
			} else {
				dateString += dateTimePickerFrom.Value.Day;
			}

			dateString_to = dateTimePickerTo.Value.Year+"/";

			if(dateTimePickerTo.Value.Month < 10) {
				dateString_to += "0" + dateTimePickerTo.Value.Month + "/";
			} else {
				dateString_to += dateTimePickerTo.Value.Month + "/";
			}

			if(dateTimePickerTo.Value.Day < 10) {
				dateString_to += "0" + dateTimePickerTo.Value.Day;
			} else {
				dateString_to += dateTimePickerTo.Value.Day;
			}

			// Commits any pending edit in dw_list before its rows are shared with dw_print.
			dw_list.AcceptText();

			dw_list.ShareData(dw_print);
			// 출력물 크기 설정
			length = 640;
			width  = 640;
			ratio  = 100;
			// 640 / 640 * 100 gives a zoom of 100.
			zoom   = length/width*ratio;
			dw_print.Modify("datawindow.zoom = '"+Convert.ToInt32(zoom) + "'");
			dw_print.Modify("t_date.text = '통계기간 : " + dateString + " ~ " + dateString_to + "'");

			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			// Any exception from the print dialog is caught and shown as a warning message instead
			// of propagating.
			try {
				dw_print.PrintDialog(true);
			} catch(Exception) {
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Maps the combo box index to a sort: item name ascending, then outbound sum, inbound sum
		/// or the computed remainder, each descending. Does nothing on an empty list.
		/// </summary>
		private void sortListByComboBox() {
			if(dw_list.RowCount > 0) {
				if(comboBoxStockName.SelectedIndex == 0) {
					dw_list.SetSort("stockName a");
				} else if(comboBoxStockName.SelectedIndex == 1) {
					dw_list.SetSort("amoney d");
				} else if(comboBoxStockName.SelectedIndex == 2) {
					dw_list.SetSort("bmoney d");
				} else if(comboBoxStockName.SelectedIndex == 3) {
					dw_list.SetSort("compute_remain d");
				}

				dw_list.Sort();
			}
		}

		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load) {
				return;
			}

			sortList();
		}

		private void FormStockIncome_Activated(object sender, System.EventArgs e)
		{
			// The loading window is shown only while loadData runs; this handler fires on every
			// activation, so returning to the form reloads all data.
			FormLoading loadForm = new FormLoading();
			loadForm.Show();
			loadData();
			loadForm.Close();
			dw_list.Focus();
		}

		private void comboBoxClient_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortListByComboBox();
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header texts are named after their column with a _tt1 or _tt2 suffix; stripping the
			// suffix leaves the sort column, e.g. "amoney_tt1" becomes "amoney".
			string ObjectName = dw_list.ObjectUnderMouse.Gob.Name;

			if(ObjectName.EndsWith("_tt1") || ObjectName.EndsWith("_tt2")) {
				// One direction flag is shared by all columns and flips on each header
				// double-click, so the first double-click sorts descending.
				if(is_sortType == "d") {
					is_sortType = "a";
				} else {
					is_sortType = "d";
				}
			    
				is_sort = ObjectName.Replace("_tt1", "").Replace("_tt2", "");
		    
				sortList();
			}
		}

		private void sortList() {
			if(dw_list.RowCount > 0) {
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Also handles KeyDown on the sort combo box, so F8 prints from either control; the event
		/// argument passed on is null.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F8) {
				labelPrint_Click(sender, null);
			}
		}

		/// <summary>
		/// Each picker change reloads the whole list, including the change made in the Load
		/// handler.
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
