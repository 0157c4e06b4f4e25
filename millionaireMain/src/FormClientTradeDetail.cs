/*
 * Shows one client's trades from the noteData table in a DataWindow for a chosen date range, and
 * lets the user sort, print and export them to Excel. The constructor points the OleDb connection
 * at Millionaire.dtz and binds dw_list and an off-screen dw_print to objects in millionaire.pbl.
 * On Load the receipt and project dropdown children are filled. On each Activated the client combo
 * is rebuilt, the prior client is selected again and loadData runs. loadData fills dw_list and
 * then calls sortList, which applies is_sort and is_sortType. Printing shares dw_list's rows with
 * dw_print, so both DataWindows need the same child lists, and ib_load stops combo handlers from
 * reloading while code sets their values.
 */
using Sybase.DataWindow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace millionaireMain
{
	public class FormClientTradeDetail : Form
	{
		private Panel panel2;
		private DataWindowControl dw_list;
		/// <summary>
		/// Created in the constructor and not placed on the form; it only receives rows from
		/// dw_list through ShareData when printing.
		/// </summary>
		private DataWindowControl dw_print;
		private Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Label labelPrint;
		private SaveFileDialog saveFileDialog1;
		private ComboBox comboBoxClient;
		private CheckBox checkBoxIncludePaid;
		private Label labelExcel;

		private DateTimePicker dateTimePicker1;
		private Label label2;
		private DateTimePicker dateTimePicker2;
		private System.ComponentModel.Container components = null;

		private int ii_radio = 1;
		/// <summary>
		/// Raised around code-driven value changes so handlers that check it, such as
		/// comboBoxClient_SelectedIndexChanged, return without calling loadData.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Column name that sortList puts before the direction, giving a spec such as "notedate a".
		/// </summary>
		private string is_sort = "notedate";
		/// <summary>
		/// Sort direction, either "a" or "d"; dw_list_DoubleClick flips it between the two.
		/// </summary>
		private string is_sortType = "a";


		public FormClientTradeDetail()
		{
			InitializeComponent();

			string ls_path;
			int ll_flag = 3;

			ls_path = System.Windows.Forms.Application.StartupPath;

			// A fixed folder label selects the startup folder; any other value is used as the
			// folder path for Millionaire.dtz.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";" + "User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" + "User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>;";
			}


			// These assignments replace the designer's absolute library path with millionaire.pbl
			// beside the executable. dw_list starts on the variant with balance columns, which
			// matches the checkbox being checked at startup.
			dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_client_trade2";

			dw_print = new DataWindowControl();
			dw_print.LibraryList = ls_path + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_client_trade2_print";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();

			ib_load = true;
			// dateTimePicker1_ValueChanged does not check ib_load, so this assignment still calls
			// loadData. No client is selected yet, so loadData returns at its client check.
			dateTimePicker1.Value = new DateTime(DateTime.Now.Year, 1, 1);
			ib_load = false;


			ii_radio = ll_flag;
		}
		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormClientTradeDetail));
			this.panel2 = new System.Windows.Forms.Panel();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.labelExcel = new System.Windows.Forms.Label();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.comboBoxClient = new System.Windows.Forms.ComboBox();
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
			this.panel2.Controls.Add(this.dateTimePicker2);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.dateTimePicker1);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.comboBoxClient);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1024, 36);
			this.panel2.TabIndex = 135;
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Location = new System.Drawing.Point(306, 7);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(116, 21);
			this.dateTimePicker2.TabIndex = 146;
			this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(290, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(13, 9);
			this.label2.TabIndex = 145;
			this.label2.Text = "~";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(171, 7);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(116, 21);
			this.dateTimePicker1.TabIndex = 144;
			this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(838, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 143;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(431, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 142;
			this.checkBoxIncludePaid.Text = "미수/미결금과 잔액도 출력";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// comboBoxClient
			// 
			this.comboBoxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClient.Items.AddRange(new object[] {
            "거래처별 정렬",
            "매출별 정렬",
            "매입별 정렬"});
			this.comboBoxClient.Location = new System.Drawing.Point(10, 8);
			this.comboBoxClient.MaxDropDownItems = 15;
			this.comboBoxClient.Name = "comboBoxClient";
			this.comboBoxClient.Size = new System.Drawing.Size(156, 20);
			this.comboBoxClient.TabIndex = 141;
			this.comboBoxClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(916, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_client_trade";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(1024, 482);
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
			this.panel1.Size = new System.Drawing.Size(1024, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편 장부_거래처별거래현황.xls";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormClientTradeDetail
			// 
			this.ClientSize = new System.Drawing.Size(1024, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormClientTradeDetail";
			this.ShowInTaskbar = false;
			this.Text = "거래처별 거래 현황";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormClientTradeDetail_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the receipt and project lookups before the form is first shown; the client list
		/// and the rows come from the Activated handler.
		/// </summary>
		private void FormCodeManager_Load(object sender, EventArgs e)
		{
			loadReciptList();

			loadProjectList();
		}

		/// <summary>
		/// Rebuilds dw_list with the selected client's non-cash notes dated between the two
		/// pickers. Dates become yyyyMMdd text so the between test compares strings. For example,
		/// 2024-3-5 gives "20243", which has length 5, so the month is padded to "202403", and the
		/// day gives "20240305". Months 10 to 12 give length 6 and are left as they are.
		/// </summary>
		public void loadData()
		{
			string ls_sql = "";
			long dlCount = 0;
			int currentRow;

			string ls_date1, ls_date2;

			ls_date1 = dateTimePicker1.Value.Year + "" + dateTimePicker1.Value.Month;
			if (ls_date1.Length == 5) ls_date1 = dateTimePicker1.Value.Year + "" + "0" + dateTimePicker1.Value.Month;
			if (dateTimePicker1.Value.Day < 10)
			{
				ls_date1 += "0" + dateTimePicker1.Value.Day;
			}
			else
			{
				ls_date1 += "" + dateTimePicker1.Value.Day;
			}

			ls_date2 = dateTimePicker2.Value.Year + "" + dateTimePicker2.Value.Month;
			if (ls_date2.Length == 5) ls_date2 = dateTimePicker2.Value.Year + "" + "0" + dateTimePicker2.Value.Month;
			if (dateTimePicker2.Value.Day < 10)
			{
				ls_date2 += "0" + dateTimePicker2.Value.Day;
			}
			else
			{
				ls_date2 += "" + dateTimePicker2.Value.Day;
			}


			// Index 0 is the prompt entry that loadClient adds and -1 means nothing is selected;
			// in both cases dw_list keeps its current rows.
			if (comboBoxClient.SelectedIndex <= 0) return;

			dw_list.SetRedrawOff();

			// Clears old rows first because the loop below only appends.
			dw_list.Reset();

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql += "		notedate, notedetail, a_money + a_tax, ";
			ls_sql += "		b_money + b_tax, noterecipt, notememo, p_no, paidmoney, noteAmount, noteEach  ";
			ls_sql += " from ";
			ls_sql += "		noteData";
			ls_sql += " where ";
			ls_sql += "		cashNoteOnly = 'N' ";
			// The client name is bound to the single positional ?, and OleDb binds by position, so
			// the parameter name is only a label. The date strings are written into the SQL text.
			ls_sql += "		and noteCompany = ? ";
			ls_sql += "		and notedate between '" + ls_date1 + "' and '" + ls_date2 + "'";


			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@noteCompany", comboBoxClient.SelectedItem.ToString());
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			while (oleDbDataReader1.Read())
			{
				// InsertRow(0) appends a row. Reader ordinals follow the select list: 2 and 3 are
				// money plus tax for sales and purchases, 7 is paidmoney, and 8 and 9 go to amount
				// and eachPrice.
				currentRow = dw_list.InsertRow(0);

				dw_list.SetItemString(currentRow, "notedate", oleDbDataReader1.GetString(0));
				dw_list.SetItemString(currentRow, "notedetail", oleDbDataReader1.GetString(1));
				dw_list.SetItemDouble(currentRow, "a_money", oleDbDataReader1.GetInt32(2));
				dw_list.SetItemDouble(currentRow, "b_money", oleDbDataReader1.GetInt32(3));
				dw_list.SetItemDouble(currentRow, "noterecipt", oleDbDataReader1.GetInt32(4));
				dw_list.SetItemString(currentRow, "notememo", oleDbDataReader1.GetString(5));
				dw_list.SetItemDouble(currentRow, "p_no", oleDbDataReader1.GetInt32(6));
				dw_list.SetItemDouble(currentRow, "amount", oleDbDataReader1.GetInt32(8));
				dw_list.SetItemDouble(currentRow, "eachPrice", oleDbDataReader1.GetInt32(9));

				// The a_moneyr and b_moneyr columns belong to the dw_client_trade2 layout used
				// when the box is checked. a_moneyr takes paidmoney when notememo equals the first
				// literal and the full sales total otherwise; b_moneyr does the same with the
				// second literal and the purchase total.
				if (checkBoxIncludePaid.Checked == true)
				{
					if (oleDbDataReader1.GetString(5) == "미수")
					{
						dw_list.SetItemDouble(currentRow, "a_moneyr", oleDbDataReader1.GetInt32(7));
					}
					else
					{
						dw_list.SetItemDouble(currentRow, "a_moneyr", oleDbDataReader1.GetInt32(2));
					}

					if (oleDbDataReader1.GetString(5) == "미결")
					{
						dw_list.SetItemDouble(currentRow, "b_moneyr", oleDbDataReader1.GetInt32(7));
					}
					else
					{
						dw_list.SetItemDouble(currentRow, "b_moneyr", oleDbDataReader1.GetInt32(3));
					}
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			// Sorting runs after all rows are inserted, so the column last chosen by double-click
			// still applies to the new data.
			sortList();

			dw_list.SetRedrawOff();

			oleDbConnection1.Close();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{

		}

		private void dw_list_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
		{

		}

		/// <summary>
		/// Reloads only when ib_load is not set, so value changes made by code are ignored.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ib_load == true) return;

			loadData();

		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
		{

			if (ib_load == true) return;

			loadData();
		}


		/// <summary>
		/// Refills comboBoxClient from clientTable in name order, with a prompt entry at index 0 so
		/// client names start at index 1. The connection is closed when it finishes.
		/// </summary>
		private void loadClient()
		{
			string ls_sql = "";


			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql += "		clientName ";
			ls_sql += " from ";
			ls_sql += "		clientTable ";
			ls_sql += "	order by ";
			ls_sql += "		clientName asc ";


			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			comboBoxClient.Items.Clear();
			comboBoxClient.Items.Add("업체를 선택해주세요");


			while (oleDbDataReader1.Read())
			{
				comboBoxClient.Items.Add(oleDbDataReader1.GetString(0).ToString());
			}

			oleDbCommand1.Dispose();
			oleDbDataReader1.Close();

			oleDbConnection1.Close();

			// Selecting the prompt under ib_load keeps comboBoxClient_SelectedIndexChanged from
			// calling loadData during the refill.
			ib_load = true;
			comboBoxClient.SelectedIndex = 0;
			ib_load = false;
		}

		/// <summary>
		/// Formats both dates as yyyy/MM/dd for the print header. For example, year 2024 and month
		/// 3 give "2024/3", which has length 6, so the month is padded to "2024/03". The rows are
		/// shared from dw_list, so the print needs no second query.
		/// </summary>
		private void labelPrint_Click(object sender, EventArgs e)
		{
			string ls_date1, ls_date2;

			ls_date1 = dateTimePicker1.Value.Year + "" + "/" + dateTimePicker1.Value.Month;
			if (ls_date1.Length == 6) ls_date1 = dateTimePicker1.Value.Year + "" + "/0" + dateTimePicker1.Value.Month;
			if (dateTimePicker1.Value.Day < 10)
			{
				ls_date1 += "/0" + dateTimePicker1.Value.Day;
			}
			else
			{
				ls_date1 += "/" + dateTimePicker1.Value.Day;
			}

			ls_date2 = dateTimePicker2.Value.Year + "" + "/" + dateTimePicker2.Value.Month;
			if (ls_date2.Length == 6) ls_date2 = dateTimePicker2.Value.Year + "" + "/0" + dateTimePicker2.Value.Month;
			if (dateTimePicker2.Value.Day < 10)
			{
				ls_date2 += "/0" + dateTimePicker2.Value.Day;
			}
			else
			{
				ls_date2 += "/" + dateTimePicker2.Value.Day;
			}

			dw_list.ShareData(dw_print);

			// Each layout variant gets its own print zoom: 88 with the balance columns and 86
			// without them.
			if (checkBoxIncludePaid.Checked == true)
			{
				dw_print.Modify("datawindow.zoom = '88'");
			}
			else
			{
				dw_print.Modify("datawindow.zoom = '86'");
			}

			dw_print.Modify("t_date.text = '거래기간 : " + ls_date1 + " ~ " + ls_date2 + "'");
			// The header shows the combo's current text, which is the prompt when index 0 is
			// selected.
			dw_print.Modify("t_client.text = '거래처 : " + comboBoxClient.SelectedItem.ToString() + "'");


			try
			{
				// Any exception from the print dialog or the print job is shown to the user as a
				// warning instead of being passed up.
				dw_print.PrintDialog(true);
			}
			catch (Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void comboBoxSort_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ib_load == true) return;

			sortList();
		}

		/// <summary>
		/// Each activation reloads projects, clients and rows. The chosen client name is saved
		/// first because loadClient resets the selection to the prompt.
		/// </summary>
		private void FormClientTradeDetail_Activated(object sender, EventArgs e)
		{
			string ls_sql = "";

			if (comboBoxClient.SelectedIndex > 0)
			{
				ls_sql = comboBoxClient.SelectedItem.ToString();
			}

			int index = -1;

			loadProjectList();
			loadClient();

			// A name that is no longer in the list gives -1 and the prompt stays selected, so
			// loadData leaves dw_list unchanged.
			index = comboBoxClient.Items.IndexOf(ls_sql);

			if (index > 0)
			{
				// This assignment fires comboBoxClient_SelectedIndexChanged with ib_load false, so
				// loadData runs there as well as in the explicit call below.
				comboBoxClient.SelectedIndex = index;
			}

			loadData();

			dw_list.Focus();


		}

		/// <summary>
		/// Reloads the rows for the newly chosen client unless the change came from code that set
		/// ib_load.
		/// </summary>
		private void comboBoxClient_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ib_load == true) return;

			loadData();
		}

		/// <summary>
		/// Header text objects are named after their column plus "_tt1" or "_tt2". Removing the
		/// suffix gives the sort column. For example, double-clicking "notedate_tt1" while the
		/// direction is "a" sorts notedate in "d" order. The direction is one shared flag, so it
		/// flips even when the user moves to a different column.
		/// </summary>
		private void dw_list_DoubleClick(object sender, EventArgs e)
		{
			string ls_column = dw_list.ObjectUnderMouse.Gob.Name;
			if (ls_column.EndsWith("_tt1") || ls_column.EndsWith("_tt2"))
			{
				if (is_sortType == "d")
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

		private void sortList()
		{
			// An empty list is skipped, so no sort is set until some rows exist.
			if (dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// F8 prints from either the grid or the client combo, since both KeyDown events use this
		/// handler. A null EventArgs is passed because labelPrint_Click does not read it.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

		/// <summary>
		/// Switches both DataWindows between the layouts with and without balance columns. A newly
		/// assigned object brings empty dropdown children, so both lookups are refilled before the
		/// rows are reloaded.
		/// </summary>
		private void checkBoxIncludePaid_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxIncludePaid.Checked == true)
			{
				dw_list.DataWindowObject = "dw_client_trade2";
				dw_print.DataWindowObject = "dw_client_trade2_print";
			}
			else
			{
				dw_list.DataWindowObject = "dw_client_trade";
				dw_print.DataWindowObject = "dw_client_trade_print";
			}

			loadReciptList();
			loadProjectList();


			loadData();
		}

		/// <summary>
		/// Has no ib_load check, so every picker change, including ones made by code, runs
		/// loadData.
		/// </summary>
		private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			loadData();
		}

		private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Fills the p_no dropdown children of both DataWindows with projects flagged visible and
		/// active, in name order. A blank entry with p_no 0 comes first, so rows with p_no 0 show
		/// an empty name.
		/// </summary>
		private void loadProjectList()
		{
			DataWindowChild idw_child;
			DataWindowChild idw_child1;

			idw_child = dw_list.GetChild("p_no");
			idw_child1 = dw_print.GetChild("p_no");

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			try
			{
				string ls_sql = " select ";
				ls_sql += "		p_no, p_name ";
				ls_sql += "	from ";
				ls_sql += "		projectManager ";
				ls_sql += " where ";
				ls_sql += "		p_visible = 'Y' ";
				ls_sql += "		and p_status = 'Y' ";
				ls_sql += " order by ";
				ls_sql += "		p_name asc";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
				int currentRow;
				System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				idw_child.Reset();
				idw_child1.Reset();


				currentRow = idw_child.InsertRow(0);
				idw_child.SetItemDouble(currentRow, "p_no", 0);
				idw_child.SetItemString(currentRow, "p_name", " ");

				currentRow = idw_child1.InsertRow(0);
				idw_child1.SetItemDouble(currentRow, "p_no", 0);
				idw_child1.SetItemString(currentRow, "p_name", " ");

				while (oleDbDataReader1.Read())
				{
					currentRow = idw_child.InsertRow(0);
					idw_child.SetItemDouble(currentRow, "p_no", oleDbDataReader1.GetInt32(0));
					idw_child.SetItemString(currentRow, "p_name", oleDbDataReader1.GetString(1));


					currentRow = idw_child1.InsertRow(0);
					idw_child1.SetItemDouble(currentRow, "p_no", oleDbDataReader1.GetInt32(0));
					idw_child1.SetItemString(currentRow, "p_name", oleDbDataReader1.GetString(1));
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception err_msg)
			{
				// Any query error is shown in a message box. The connection is still closed below,
				// so later loads open it again.
				string ls_erorMsg = err_msg.Message;

				MessageBox.Show(err_msg.Message, "체크3");
			}

			oleDbConnection1.Close();

			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Writes a fixed table of receipt codes 0 to 5, each with a short and a full name, into
		/// both DataWindows. The values are not read from the database. Reset runs first, so
		/// repeated calls do not add duplicate entries.
		/// </summary>
		private void loadReciptList()
		{
			DataWindowChild idw_child;
			DataWindowChild idw_child2;

			idw_child = dw_list.GetChild("noteRecipt");
			idw_child.Reset();

			int currentRow = idw_child.InsertRow(0);
			idw_child.SetItemDouble(currentRow, "noterecipt", 0d);
			idw_child.SetItemString(currentRow, "reciptname", "영");
			idw_child.SetItemString(currentRow, "reciptfull", "영수증");

			currentRow = idw_child.InsertRow(0);
			idw_child.SetItemDouble(currentRow, "noterecipt", 1d);
			idw_child.SetItemString(currentRow, "reciptname", "현영");
			idw_child.SetItemString(currentRow, "reciptfull", "현금영수증");

			currentRow = idw_child.InsertRow(0);
			idw_child.SetItemDouble(currentRow, "noterecipt", 2d);
			idw_child.SetItemString(currentRow, "reciptname", "계");
			idw_child.SetItemString(currentRow, "reciptfull", "계산서");

			currentRow = idw_child.InsertRow(0);
			idw_child.SetItemDouble(currentRow, "noterecipt", 3d);
			idw_child.SetItemString(currentRow, "reciptname", "세계");
			idw_child.SetItemString(currentRow, "reciptfull", "세금계산서");

			currentRow = idw_child.InsertRow(0);
			idw_child.SetItemDouble(currentRow, "noterecipt", 4d);
			idw_child.SetItemString(currentRow, "reciptname", "카드");
			idw_child.SetItemString(currentRow, "reciptfull", "신용카드");

			currentRow = idw_child.InsertRow(0);
			idw_child.SetItemDouble(currentRow, "noterecipt", 5d);
			idw_child.SetItemString(currentRow, "reciptname", "기타");
			idw_child.SetItemString(currentRow, "reciptfull", "기타");


			idw_child2 = dw_print.GetChild("noteRecipt");
			idw_child2.Reset();

			currentRow = idw_child2.InsertRow(0);
			idw_child2.SetItemDouble(currentRow, "noterecipt", 0d);
			idw_child2.SetItemString(currentRow, "reciptname", "영");
			idw_child2.SetItemString(currentRow, "reciptfull", "영수증");

			currentRow = idw_child2.InsertRow(0);
			idw_child2.SetItemDouble(currentRow, "noterecipt", 1d);
			idw_child2.SetItemString(currentRow, "reciptname", "현영");
			idw_child2.SetItemString(currentRow, "reciptfull", "현금영수증");

			currentRow = idw_child2.InsertRow(0);
			idw_child2.SetItemDouble(currentRow, "noterecipt", 2d);
			idw_child2.SetItemString(currentRow, "reciptname", "계");
			idw_child2.SetItemString(currentRow, "reciptfull", "계산서");

			currentRow = idw_child2.InsertRow(0);
			idw_child2.SetItemDouble(currentRow, "noterecipt", 3d);
			idw_child2.SetItemString(currentRow, "reciptname", "세계");
			idw_child2.SetItemString(currentRow, "reciptfull", "세금계산서");

			currentRow = idw_child2.InsertRow(0);
			idw_child2.SetItemDouble(currentRow, "noterecipt", 4d);
			idw_child2.SetItemString(currentRow, "reciptname", "카드");
			idw_child2.SetItemString(currentRow, "reciptfull", "신용카드");

			currentRow = idw_child2.InsertRow(0);
			idw_child2.SetItemDouble(currentRow, "noterecipt", 5d);
			idw_child2.SetItemString(currentRow, "reciptname", "기타");
			idw_child2.SetItemString(currentRow, "reciptfull", "기타");

			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Exports dw_list's current rows in Excel 8 format to the file the user picks, and does
		/// nothing if the dialog is cancelled. Any exception, for example from a file that is
		/// already open, is reported as a warning.
		/// </summary>
		private void labelExcel_Click(object sender, EventArgs e)
		{



			string NewFile = "";

			if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;

			NewFile = saveFileDialog1.FileName;


			try
			{
				dw_list.SaveAs(NewFile, Sybase.DataWindow.FileSaveAsType.Excel8, true, FileSaveAsEncoding.Utf8);
				MessageBox.Show("엑셀로 저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception)
			{
				MessageBox.Show("엑셀로 저장에 문제가 있습니다.\r\n\r\n해당 파일이 열려있는 것은 아닌지 확인해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


	}
}
