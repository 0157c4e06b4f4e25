/*
 * Builds a yearly chart of sales totals, one series per open market. The series names are the
 * distinct memo values in the note data. The constructor points the Jet connection and the
 * DataWindow at the data files, then fills the year list. loadData runs on form load, each time
 * the form is activated, on year changes and on the checkbox event. It reads the memo names,
 * queries a monthly sum for each name and month into the DataWindow's single row, and scales the
 * axis labels to the largest sum. The print handler briefly adds a company name and title for the
 * printout.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;

namespace millionaireMain
{
	/// <summary>
	/// 오픈마켓별 매출 통계 폼입니다.
	/// </summary>
	public class FormOpenMarketStastics : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int ii_radio = 1;
		private bool ib_load = true;

		public FormOpenMarketStastics()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// The database file lives in the startup folder unless the shared is_dbFolder setting
			// names another folder.
			string ls_apppath = Application.StartupPath;
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + ls_apppath + @"\Millionaire.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + millionaireMain.is_dbFolder + @"\Millionaire.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}


			dw_list.LibraryList = ls_apppath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_open_market_stastics";
			dw_list.SetRedrawOn();

			ib_load = true;
			// Adds 96 entries, "2005 년" through "2100 년", so the index for year Y is Y - 2005
			// (2024 gives 19).
			for(int li_i = 2005; li_i < 2101; li_i++)
			{
				comboBoxYear.Items.Add(li_i.ToString() + " 년");
			}
			// ib_load is true here so SelectedIndexChanged skips loadData; the Load event does the
			// first fill instead.
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
			ib_load = false;
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOpenMarketStastics));
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(84, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(633, 16);
			this.label1.TabIndex = 145;
			this.label1.Text = "간편장부의 상태를 기준으로 오픈마켓을 구분하여 통계냅니다";
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(70, 20);
			this.comboBoxYear.TabIndex = 136;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(910, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(790, 3);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 144;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.Visible = false;
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_year_stastics";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 오픈마켓 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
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
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// FormOpenMarketStastics
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormOpenMarketStastics";
			this.ShowInTaskbar = false;
			this.Text = "오픈마켓별 매출 통계 그래프";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormOpenMarketStastics_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// 로딩창 생성
			FormLoading lform = new FormLoading();
			// The loading window is shown and closed around a synchronous loadData call.
			lform.Show();
			//====================================

			this.loadData();

			// 로딩창 닫기
			lform.Close();
			//============================
		}

		private void loadData()
		{
			string ls_sql = "";
			int li_i = 0;

			// Takes the four digits of an entry such as "2024 년" to get "2024".
			string ls_year = comboBoxYear.SelectedItem.ToString().Substring(0, 4);
			int li_year = Convert.ToInt32(ls_year);

			double ld_max = 1;

			// nowMonth tells the DataWindow how many months to draw: the current month for this
			// year, or 13 for any earlier year.
			int li_month = DateTime.Now.Month;
			if(li_year < DateTime.Now.Year)
			{
				li_month = 13;
			}

			// The connection is opened only when closed, and loadData closes it again on both of
			// its exit paths.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			//gubun list 가져오기
			ls_sql  = " select ";
			ls_sql += "		distinct noteMemo ";
			ls_sql += " from ";
			ls_sql += "		noteData ";
			ls_sql += "	where ";
			// Excludes the two listed memo values and a single-space memo; rows with cashNoteOnly
			// = 'Y' are left out here and in the monthly sums.
			ls_sql += "		noteMemo <> '미결' and noteMemo <> '미수' and noteMemo <> ' ' ";
			ls_sql += "		and cashNoteOnly = 'N' ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			ArrayList ar = new ArrayList();
			while (reader.Read())
			{
				ar.Add(reader.GetString(0));
			}
			reader.Close();
			oleDbCommand1.Dispose();	

			//gubun list 개수 가져오기
			int li_gubun = ar.Count;
			// Only the first ten memo names are charted.
			if(li_gubun > 10)
			{
				li_gubun = 10;
			}

			dw_list.SetRedrawOff();
			dw_list.Reset();

			// All values go into this one row, in columns named data{series}_{month}.
			dw_list.InsertRow(1);

			//높이 정해주기
			int li_height = (li_gubun + 1) * 24 + 1;
			dw_list.Modify("DataWindow.Detail.Height='" + li_height.ToString() + "'");

			//구분이 없으면 이만 빠져나간다
			if(li_gubun == 0)
			{
				dw_list.SetRedrawOn();
				dw_list.Refresh();
				oleDbConnection1.Close();
				return;
			}

			string ls_s_date = "";
			string ls_e_date = "";

			//날자랑 판매금액
			for(li_i = 1; li_i < li_gubun + 1; li_i++)
			{
				dw_list.Modify("t_name" + li_i.ToString() + ".text = '" + ar[li_i - 1].ToString() + "'");
			
				for(int li_j = 1; li_j < 13; li_j++)
				{
					// For year 2024 and month 3 the bounds are "20240300" and "20240399", which
					// bracket every two-digit day of that month.
					if(li_j < 10)
					{
						ls_s_date = ls_year + "0" + li_j.ToString() + "00";
					}
					else
					{
						ls_s_date = ls_year + li_j.ToString() + "00";
					}

					if(li_j < 10)
					{
						ls_e_date = ls_year + "0" + li_j.ToString() + "99";
					}
					else
					{
						ls_e_date = ls_year + li_j.ToString() + "99";
					}


					ls_sql  = " select ";
					ls_sql += "		sum (a_money + a_tax) ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		notedate between ? and ?";
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteMemo = ? ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@s_date", ls_s_date);
					oleDbCommand1.Parameters.AddWithValue("@e_date", ls_e_date);
					oleDbCommand1.Parameters.AddWithValue("@noteMemo", ar[li_i - 1].ToString());
					reader = oleDbCommand1.ExecuteReader();
					reader.Read();

					// A month with no matching rows sums to NULL and is stored as 0.
					if(reader.IsDBNull(0))
					{
						dw_list.SetItemDouble(1, "data" + li_i.ToString() + "_" + li_j.ToString(), 0);
					}
					else
					{
						dw_list.SetItemDouble(1, "data" + li_i.ToString() + "_" + li_j.ToString(), reader.GetDouble(0));
						
						// ld_max starts at 1, so it tracks the largest monthly sum across all
						// series, with a floor of 1.
						if(ld_max < reader.GetDouble(0))
						{
							ld_max = reader.GetDouble(0);
						}
					}

					reader.Close();
					oleDbCommand1.Dispose();
				}

				dw_list.SetItemDouble(1, "nowMonth", li_month);
			}

			if(ld_max == 0)
			{
				ld_max = 1;
			}

			dw_list.SetItemDouble(1, "maxtotal", ld_max);

			//기준 정해주기
			double ld_step = 0;
			string ls_step = "";
			// Writes six axis labels falling from the maximum to one sixth of it. For a maximum of
			// 600000, step1 is 600,000 and step6 is 100,000.
			for(li_i = 1; li_i < 7; li_i++)
			{
				ld_step = ld_max * (7 - li_i) / 6;
				ls_step = ld_step.ToString("n");
				// Cuts the last three characters of the "n" format, which are the decimal point
				// and two decimals when the culture uses two decimal digits.
				ls_step = ls_step.Substring(0, ls_step.Length - 3);

				// The label text goes straight into the Modify string, so it must not contain a
				// quote.
				dw_list.Modify("step" + li_i.ToString() + ".text = '" + ls_step + "'");
			}

			oleDbConnection1.Close();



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
			// Skips the reload during constructor setup, before the form has loaded.
			if(ib_load)
			{
				return;
			}

			this.loadData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string ls_year = comboBoxYear.SelectedItem.ToString().Substring(0, 4);

			// The company name and title are set only for printing.
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			dw_list.Modify("t_title.visible = '1'");
			dw_list.Modify("t_title.text = '" + ls_year + " 년 통계'");

			try
			{
				dw_list.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 오픈마켓 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			// Hides the title again after printing, whether or not the print succeeded.
			dw_list.Modify("t_title.visible = '0'");
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F8 prints from both the year combo box and the DataWindow, because both key events
			// use this handler.
			if(e.KeyCode == Keys.F8) 
			{
				labelPrint_Click(sender, null);
			}
		}

		private void FormOpenMarketStastics_Activated(object sender, System.EventArgs e)
		{
			dw_list.Focus();
			// Reloads every time the form is activated, so the chart reflects notes changed in
			// other windows.
			this.loadData();
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			this.loadData();
		}
	}
}
