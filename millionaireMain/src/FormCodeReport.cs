/*
 * A Windows Forms report that totals the a, b and c money and tax columns of noteData per visible
 * codeManager code for a chosen date range, and shows them in a DataWindow list. loadData is the
 * single refresh path: the date pickers, the checkbox, form activation and the search dialog all
 * call it, and it rebuilds the list from a Jet database. The list can be re-sorted by
 * double-clicking header objects, copied with a total row into a hidden DataWindow and saved as
 * Excel, or shared with a hidden print DataWindow that is zoomed and printed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormCodeReport.
	/// </summary>
	public class FormCodeReport : Form
	{
		/// <summary>
		/// Captured once when the form is created, and used as the base for both the database file
		/// and the DataWindow library.
		/// </summary>
		readonly System.String applicationPath = Application.StartupPath;

		private Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// Current sort column and direction ("a" or "d"), which sortList combines into a
		/// DataWindow sort string; the default is ascending codeid.
		/// </summary>
		string is_sort = "codeid";
		string is_sortType = "a";
		/// <summary>
		/// Set to true while loadData fills the list so that the ItemChanged and RowFocusChanging
		/// handlers return at once instead of reacting to each inserted row.
		/// </summary>
		bool ib_retrieve = false;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label labelSearchSort;
		
		ArrayList ial_pNo = new ArrayList();
		ArrayList ial_pName = new ArrayList();
		
		/// <summary>
		/// Search filter from the search dialog: -1 means no filter, and 0 to 3 select which
		/// noteData column loadData filters on using is_searchData.
		/// </summary>
		private Int32 ii_searchType = -1;
		private String is_searchData = "";

		private System.ComponentModel.Container components = null;

		public FormCodeReport()
		{
			InitializeComponent();

			// When the configured folder equals the fixed label, the database is read from the
			// startup folder; otherwise it is read from the configured folder.
			if ( millionaireMain.is_dbFolder == "기본 폴더" )
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
					+ "Data Source=\"" + applicationPath + "\\Millionaire.dtz\";"
					+ "User ID=Admin;"
					+ "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";	
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
					+ "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";"
					+ "User ID=Admin;"
					+ "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";	
			}
				
			// Set again here so that the library is loaded from the startup folder at run time
			// instead of the path stored by the designer.
			dw_list.LibraryList = applicationPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_code_report";

			// The Excel and print DataWindows are created in code but never added to the form, so
			// they stay hidden and act only as export targets.
			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = applicationPath + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_code_report_excel";

			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = applicationPath + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_code_report_print";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCodeReport));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelSearchSort = new System.Windows.Forms.Label();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.labelExcel = new System.Windows.Forms.Label();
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
			this.panel2.Controls.Add(this.labelSearchSort);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1007, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelSearchSort
			// 
			this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
			this.labelSearchSort.Location = new System.Drawing.Point(750, 8);
			this.labelSearchSort.Name = "labelSearchSort";
			this.labelSearchSort.Size = new System.Drawing.Size(76, 20);
			this.labelSearchSort.TabIndex = 149;
			this.labelSearchSort.Text = "검 색";
			this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(353, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 143;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(189, 7);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerTo.TabIndex = 137;
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(172, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 13);
			this.label1.TabIndex = 136;
			this.label1.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(10, 7);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerFrom.TabIndex = 135;
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(828, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 130;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(906, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 131;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_code_report";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = ((Sybase.DataWindow.DataWindowScrollBars)(Sybase.DataWindow.DataWindowScrollBars.Both));
			this.dw_list.Size = new System.Drawing.Size(1007, 484);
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
			this.panel1.Size = new System.Drawing.Size(1007, 484);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_계정별주요매입매출통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormCodeReport
			// 
			this.ClientSize = new System.Drawing.Size(1007, 520);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormCodeReport";
			this.ShowInTaskbar = false;
			this.Text = "계정별 주요 매입/매출 통계";
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormCodeReport_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			DateTime dt = DateTime.Now;
			// Builds the first day of the current month, so the default range runs from that day
			// up to dateTimePickerTo's value.
			DateTime dtSearch = new System.DateTime(dt.Year, System.DateTime.Now.Month, 1);

			// If this changes the value, ValueChanged also calls loadData, so the list may be
			// loaded twice on open.
			dateTimePickerFrom.Value = dtSearch;

			loadData();
		}

		private void loadData()
		{
			String ls_dateBegin, ls_dateEnd, ls_data;
			String ls_param = null;
			int li_mnoCount;
			OleDbDataReader dr;
			OleDbDataReader dr1;

			// Builds yyyyMMdd strings by zero-padding the month and day, so month 3 and day 12
			// give "03" and "12". The BETWEEN filter compares them as text, so both ends must have
			// the same eight-digit width.
			ls_dateBegin = Convert.ToString(dateTimePickerFrom.Value.Year);
			ls_dateEnd = Convert.ToString(dateTimePickerTo.Value.Year);
			
			if ( dateTimePickerFrom.Value.Month < 10 )
				ls_dateBegin = ls_dateBegin + "0" + Convert.ToString(dateTimePickerFrom.Value.Month); 
			else
				ls_dateBegin = ls_dateBegin + Convert.ToString(dateTimePickerFrom.Value.Month);

			if ( dateTimePickerFrom.Value.Day < 10 )
				ls_dateBegin = ls_dateBegin + "0" + Convert.ToString(dateTimePickerFrom.Value.Day); 
			else
				ls_dateBegin = ls_dateBegin + Convert.ToString(dateTimePickerFrom.Value.Day);

			if ( dateTimePickerTo.Value.Month < 10 )
				ls_dateEnd = ls_dateEnd + "0" + Convert.ToString(dateTimePickerTo.Value.Month); 
			else
				ls_dateEnd = ls_dateEnd + Convert.ToString(dateTimePickerTo.Value.Month);

			if ( dateTimePickerTo.Value.Day < 10 )
				ls_dateEnd = ls_dateEnd + "0" + Convert.ToString(dateTimePickerTo.Value.Day); 
			else
				ls_dateEnd = ls_dateEnd + Convert.ToString(dateTimePickerTo.Value.Day);

			ls_data = "";
			li_mnoCount = 0;
			// 데이터 읽기
			ls_data = " select ";
			// Sums the money and tax columns per code, joined to codeManager, for visible codes
			// only and excluding rows flagged cashNoteOnly.
			ls_data = ls_data + "		cdata.codeid, cdata.codename, sum(nData.a_money), sum(nData.a_tax), sum(nData.b_money), sum(nData.b_tax), sum(nData.c_money), sum(nData.c_tax) ";
			ls_data = ls_data + "	from ";
			ls_data = ls_data + "		codeManager cData, noteData nData ";
			ls_data = ls_data + " where ";
			ls_data = ls_data + "		cData.codeid = nData.codeid ";
			ls_data = ls_data + "		and CData.codeVisible = 'Y'";
			ls_data = ls_data + "		and nData.cashNoteOnly = 'N' ";

			if (ii_searchType > -1)
			{
				// Types 0 to 2 add a filter with one positional "?" parameter. Types 1 and 2 wrap
				// the text in "%" for a contains match, and type 0 matches the code exactly, with
				// an empty string when no code was given.
				if (ii_searchType == 0)
				{
					ls_data = ls_data + "		and nData.codeid = ? ";
					ls_param = is_searchData ?? "";
				}
				else if (ii_searchType == 1)
				{
					ls_data = ls_data + "		and nData.notecompany like ? ";
					ls_param = "%" + is_searchData + "%";
				}
				else if (ii_searchType == 2)
				{
					ls_data = ls_data + "		and nData.notedetail like ? ";
					ls_param = "%" + is_searchData + "%";
				}
				else if (ii_searchType == 3)
				{
					ls_data = ls_data + "		and nData.noterecipt = " + is_searchData + " ";
				}
			}

			// The date range and grouping are appended after any search filter, so the single
			// parameter stays the only "?" in the statement.
			ls_data = ls_data + "		and nData.notedate between '" + ls_dateBegin + "' and '" + ls_dateEnd + "'";
			ls_data = ls_data + "	group by cData.codeid, cData.codename ";
			ls_data = ls_data + "	order by cData.codeid asc ";

			// 닫힌 상태라면 연다.
			if(oleDbConnection1.State == ConnectionState.Closed)
			{			
				oleDbConnection1.Open();
			}
			oleDbCommand1 = new OleDbCommand(ls_data, oleDbConnection1);
			if(ls_param != null)
			{
				oleDbCommand1.Parameters.AddWithValue("@search", ls_param);
			}
			dr = oleDbCommand1.ExecuteReader();

			dw_list.SetRedrawOff();

			ib_retrieve = true;

			// Clears the previous result before refilling. Redraw is switched off above so that
			// the row-by-row inserts are not painted.
			dw_list.Reset();

			while(dr.Read())
			{
				// InsertRow(0) appends after the last row and returns the new row number, which
				// the following setters use.
				li_mnoCount = dw_list.InsertRow(0);
				dw_list.SetItemString(li_mnoCount,"codeid", dr.GetString(0));
				dw_list.SetItemString(li_mnoCount, "codename", dr.GetString(1));
				dw_list.SetItemDouble(li_mnoCount, "a_money", dr.GetDouble(2));
				dw_list.SetItemDouble(li_mnoCount, "a_tax", dr.GetDouble(3));
				dw_list.SetItemDouble(li_mnoCount, "b_money", dr.GetDouble(4));
				dw_list.SetItemDouble(li_mnoCount, "b_tax", dr.GetDouble(5));
				dw_list.SetItemDouble(li_mnoCount, "c_money", dr.GetDouble(6));
				dw_list.SetItemDouble(li_mnoCount, "c_tax", dr.GetDouble(7));

			}

			dr.Close();
			oleDbCommand1.Dispose();

			// When checked, each code's a_money and b_money are adjusted so that only the paid
			// part of '미수' and '미결' notes counts. For example, with a_money 1000, those notes
			// totalling 300 + 30 tax and paid 100, the result is 1000 - 330 + 100 = 770. The tax
			// columns are left unchanged.
			if(checkBoxIncludePaid.Checked == true)
			{
				for(int i = 1; i < dw_list.RowCount+1; i++)
				{
					// 미수금
					ls_data = " select ";
					ls_data = ls_data + "		sum (a_money + a_tax), sum (paidMoney)  ";
					ls_data = ls_data + "	from ";
					ls_data = ls_data + "		noteData nData ";
					ls_data = ls_data + " where ";
					ls_data = ls_data + "		codeid = ? ";
					ls_data = ls_data + "		and cashNoteOnly = 'N' ";
					ls_data = ls_data + "		and noteMemo = '미수' ";
					ls_data = ls_data + "		and notedate between '" + ls_dateBegin + "' and '" + ls_dateEnd + "'";

					oleDbCommand1 = new OleDbCommand(ls_data, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(i, "codeid") ?? "");
					dr1 = oleDbCommand1.ExecuteReader();
					while(dr1.Read())
					{
						// SUM returns NULL when no matching notes exist, and in that case the row
						// keeps its value.
						if(dr1.IsDBNull(0) == false)
						{
						dw_list.SetItemDouble(i, "a_money",
							dw_list.GetItemDouble(i, "a_money") - dr1.GetDouble(0) + dr1.GetDouble(1));
						}
					}
					dr1.Close();
					oleDbCommand1.Dispose();

					// 미결금
					ls_data = " select ";
					ls_data = ls_data + "		sum (b_money + b_tax), sum (paidMoney)  ";
					ls_data = ls_data + "	from ";
					ls_data = ls_data + "		noteData nData ";
					ls_data = ls_data + " where ";
					ls_data = ls_data + "		codeid = ? ";
					ls_data = ls_data + "		and cashNoteOnly = 'N' ";
					ls_data = ls_data + "		and noteMemo = '미결' ";
					ls_data = ls_data + "		and notedate between '" + ls_dateBegin + "' and '" + ls_dateEnd + "'";

					oleDbCommand1 = new OleDbCommand(ls_data, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(i, "codeid") ?? "");
					dr1 = oleDbCommand1.ExecuteReader();
					while(dr1.Read())
					{
						if(dr1.IsDBNull(0) == false)
						{
							dw_list.SetItemDouble(i, "b_money",
								dw_list.GetItemDouble(i, "b_money") - dr1.GetDouble(0) + dr1.GetDouble(1));
						}
					}
					dr1.Close();
					oleDbCommand1.Dispose();
				}
			}

			oleDbConnection1.Close();		// DB 닫기

			// Cleared before sorting and redraw so that later user edits and focus moves are
			// handled again.
			ib_retrieve = false;
			
			// Reapplies the last chosen sort, because the rows above were inserted in codeid
			// order.
			sortList();
			
			dw_list.SetRedrawOn();
			
			dw_list.Invalidate(false);
			dw_list.Refresh();
		}
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return;
			}
			
			// Marks a row "N" as updated ("U") on its first edit; any other status is left
			// unchanged.
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}

		
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return;
			}
			// Clears the highlight on the row losing focus, but only if that row number is within
			// the list, then highlights the new row, so at most one row stays selected.
			if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if(e.NewRowNumber > 0)
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}

		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e) {
			loadData();
		}

		/// <summary>
		/// Reloads on every activation, so returning to this form shows data changed elsewhere.
		/// </summary>
		private void FormCodeReport_Activated(object sender, System.EventArgs e)
		{
			loadData();
			dw_list.Focus();
		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			String ls_data = "";
			Int64 i, li_row;
			double ld_a_money = 0.0, ld_a_tax = 0.0, ld_b_money = 0.0, ld_b_tax = 0.0 , ld_c_money = 0.0, ld_c_tax = 0.0;

			if(saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			ls_data = saveFileDialog1.FileName;
			
			dw_excel.Reset();

			// Copies each list row into the same position in the Excel DataWindow, renaming the
			// columns, and adds each value into the running totals.
			for( i = 1; i < dw_list.RowCount+1; ++i)
			{
				dw_excel.InsertRow(Convert.ToInt32(i));
				dw_excel.SetItemString(Convert.ToInt32(i), "계정코드", dw_list.GetItemString(Convert.ToInt32(i), "codeid"));
				dw_excel.SetItemString(Convert.ToInt32(i), "계정이름", dw_list.GetItemString(Convert.ToInt32(i), "codename"));
				dw_excel.SetItemDouble(Convert.ToInt32(i), "매출", dw_list.GetItemDouble(Convert.ToInt32(i), "a_money"));
				dw_excel.SetItemDouble(Convert.ToInt32(i), "매출부가세", dw_list.GetItemDouble(Convert.ToInt32(i), "a_tax"));
				dw_excel.SetItemDouble(Convert.ToInt32(i), "매입", dw_list.GetItemDouble(Convert.ToInt32(i), "b_money"));
				dw_excel.SetItemDouble(Convert.ToInt32(i), "매입부가세", dw_list.GetItemDouble(Convert.ToInt32(i), "b_tax"));
				dw_excel.SetItemDouble(Convert.ToInt32(i), "매매", dw_list.GetItemDouble(Convert.ToInt32(i), "c_money"));
				dw_excel.SetItemDouble(Convert.ToInt32(i), "매매부가세", dw_list.GetItemDouble(Convert.ToInt32(i), "c_tax"));
			
				ld_a_money += dw_list.GetItemDouble(Convert.ToInt32(i), "a_money");
				ld_b_money += dw_list.GetItemDouble(Convert.ToInt32(i), "b_money");
				ld_c_money += dw_list.GetItemDouble(Convert.ToInt32(i), "c_money");
				ld_a_tax += dw_list.GetItemDouble(Convert.ToInt32(i), "a_tax");
				ld_b_tax += dw_list.GetItemDouble(Convert.ToInt32(i), "b_tax");
				ld_c_tax += dw_list.GetItemDouble(Convert.ToInt32(i), "c_tax");
			}

			// Appends the total row after the data rows, with a label in the code column and a
			// blank name.
			li_row = dw_excel.InsertRow(0);
			
			dw_excel.SetItemString(Convert.ToInt32(li_row), "계정코드", "합계");
			dw_excel.SetItemString(Convert.ToInt32(li_row), "계정이름", " ");
			dw_excel.SetItemDouble(Convert.ToInt32(li_row), "매출", ld_a_money);
			dw_excel.SetItemDouble(Convert.ToInt32(li_row), "매출부가세", ld_a_tax);
			dw_excel.SetItemDouble(Convert.ToInt32(li_row), "매입", ld_b_money);
			dw_excel.SetItemDouble(Convert.ToInt32(li_row), "매입부가세", ld_b_tax);
			dw_excel.SetItemDouble(Convert.ToInt32(li_row), "매매", ld_c_money);
			dw_excel.SetItemDouble(Convert.ToInt32(li_row), "매매부가세", ld_c_tax);


			try
			{
				// Any failure while saving is reported as the file already being open, and the
				// method then returns without retrying.
				dw_excel.SaveAs(ls_data, Sybase.DataWindow.FileSaveAsType.Excel, true, Sybase.DataWindow.FileSaveAsEncoding.UTF8);
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			double ld_a4X = 640;
			double ld_zoom = 0;

			double ld_widthX = 0;
			double ld_orgX = 697;
			
			// Scales the report's width of 697 to 640 for A4. 640 / 697 * 100 is about 91.8, which
			// Convert.ToInt32 rounds to a zoom of 92.
			ld_widthX = ld_a4X / ld_orgX;			// 697은 원본 width 넓이, a4용지는 처음에 scale 100 면 자동으로 포트 줄이려함

			ld_zoom = (ld_widthX * 100);

			// ShareData makes the print DataWindow show the list's current rows, including the
			// paid adjustment and the sort, without a second query.
			dw_list.ShareData(dw_print);
			dw_print.Modify("datawindow.zoom = '"+Convert.ToInt32(ld_zoom)+"'");
			// Keeps the first 13 characters of each long date string for the header, and also sets
			// the company name from the main form.
			dw_print.Modify("t_date.text = '일 자 : " + dateTimePickerFrom.Value.ToLongDateString().Substring(0, 13) + " ~ " + dateTimePickerTo.Value.ToLongDateString().Substring(0,13) + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			// General Print Configure
			try
			{
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

		}

		private void dw_list_DoubleClick(object sender, EventArgs e)
		{
			// Only header objects whose names end in "_tt1" or "_tt2" trigger sorting. Stripping
			// the suffix gives the column name, so "a_money_tt1" sorts by a_money.
			String objName = dw_list.ObjectUnderMouse.Gob.Name;
			if(objName.EndsWith("_tt1") == true || objName.EndsWith("_tt2") == true )
			{
				// The direction flips on every header double-click, even when the column changes,
				// so a new column can start descending.
				if(is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}
				is_sort = objName.Replace("_tt1", "").Replace("_tt2", "");
				
				sortList();
			}
		}

		private void sortList()
		{
			// Sorting is skipped when there are no rows.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			// F7 and F8 are shortcuts for Excel export and printing. The same handler is also
			// attached to both date pickers. The handlers ignore their event arguments, so passing
			// null is accepted.
			if(e.KeyCode == Keys.F7)
			{
				this.labelExcel_Click(sender, null);
				return;
			}
			else if (e.KeyCode == Keys.F8)
			{
				this.labelPrint_Click(sender, null);
				return;
			}
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void labelSearchSort_Click(object sender, EventArgs e)
		{
			FormSearchSort fss = new FormSearchSort();
			fss.ShowDialog();
			
			// The filter changes only when the dialog reports that it was applied. A type outside
			// 0 to 3 keeps the previous filter but still reloads.
			if(fss.checkApply())
			{
				if(fss.getType() == 0)
				{
					ii_searchType = 0;
					is_searchData = fss.getCode();
				}
				else if (fss.getType() == 1)
				{
					ii_searchType = 1;
					is_searchData = fss.getData();
				}
				else if (fss.getType() == 2)
				{
					ii_searchType = 2;
					is_searchData = fss.getData();
				}
				else if (fss.getType() == 3)
				{
					ii_searchType = 3;
					// A receipt value is stored as text and is later inserted into the query as it
					// stands, with no quotes and no parameter.
					is_searchData = fss.getReceipt().ToString();
				}
				loadData();
			}
		}

	}
}
