/*
 * Shows a one-year monthly purchase-budget grid with one row per codeManager entry of codeType '2'
 * and twelve month columns filled from budgetManager. loadData keeps each stored amount twice, in
 * monthN and o_monthN, so labelSave_Click can compare the two copies and choose between an insert
 * (o_month is null) and an update (the values differ). Printing and Excel export copy the grid
 * into two DataWindow controls built in the constructor. Three flags gate the work: ib_load
 * silences the year combo while the constructor runs, ib_retrieve stops sortList during a load,
 * and ib_edited stops Activated from reloading over unsaved edits.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// FormBudgetOutput에 대한 요약 설명입니다.
	/// </summary>
	public class FormBudgetOutput : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// True only while loadData fills dw_list; sortList returns at once while it is set.
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// Set only around the constructor's SelectedIndex assignment, so that assignment does not
		/// trigger loadData.
		/// </summary>
		private bool ib_load = false;
		/// <summary>
		/// Set by cell edits and by reset, and cleared by loadData; while it is true,
		/// FormBudgetOutput_Activated skips its reload.
		/// </summary>
		private bool ib_edited = false;
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// dw_print and dw_excel are created in the constructor and never added to a panel; they
		/// serve only as sources for printing and saving.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelReset;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.CheckBox checkBoxAllApply;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Sort column and direction ("a" or "d") used by sortList; a header double-click changes
		/// both.
		/// </summary>
		private string is_sort = "codename";
		private string is_sortType = "a";

		/// <summary>
		/// Last pointer position seen by the dw_list mouse handlers, so F9 is sent only when the
		/// pointer has really moved.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;

		/// <summary>
		/// 폼의 생성자입니다.
		/// </summary>
		public FormBudgetOutput()
		{
			//
			// 디자이너 필수부품입니다.
			//
			InitializeComponent();

			string path = System.Windows.Forms.Application.StartupPath;

			// When the folder setting is "기본 폴더", the database file is read from the startup
			// folder; otherwise it is read from the configured folder.
			if(millionaireMain.is_dbFolder=="기본 폴더")
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + path +"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";																
			}
			else
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder +  "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
			}

			// Replaces the designer's absolute library path, so all three DataWindows load their
			// objects from the startup folder.
			this.dw_list.LibraryList = path + "\\millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_budget_manager";
					
			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.dw_excel.LibraryList = path + "\\millionaire.pbl";
			this.dw_excel.DataWindowObject = "dw_budget_manager_excel";

			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_print.LibraryList = path + "\\millionaire.pbl";
			this.dw_print.DataWindowObject = "dw_budget_manager_print";

			this.dw_list.SetRedrawOn();
			this.dw_print.SetRedrawOn();
			this.dw_excel.SetRedrawOn();

			// Clears the six designer items, so only the year entries remain.
			this.comboBoxYear.Items.Clear();

			// Adds 96 entries for 2005 through 2100; index i stands for year 2005 + i, and
			// loadData and labelSave_Click convert back the same way.
			for(int i=2005; i<2101; i++)
			{
				this.comboBoxYear.Items.Add(i.ToString() + " 년");
			}

			this.ib_load = true;
			// In 2024, for example, this selects index 19. ib_load keeps this from loading, so the
			// first load comes from Activated. A current year outside 2005–2100 would be an
			// out-of-range index.
			this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
			this.ib_load = false;
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBudgetOutput));
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxAllApply = new System.Windows.Forms.CheckBox();
			this.labelExcel = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelReset = new System.Windows.Forms.Label();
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
			this.panel2.Controls.Add(this.checkBoxAllApply);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelReset);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// checkBoxAllApply
			// 
			this.checkBoxAllApply.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAllApply.ForeColor = System.Drawing.Color.Black;
			this.checkBoxAllApply.Location = new System.Drawing.Point(100, 6);
			this.checkBoxAllApply.Name = "checkBoxAllApply";
			this.checkBoxAllApply.Size = new System.Drawing.Size(184, 24);
			this.checkBoxAllApply.TabIndex = 140;
			this.checkBoxAllApply.Text = "예산 입력시 전체 월에 적용";
			this.checkBoxAllApply.UseVisualStyleBackColor = false;
			this.checkBoxAllApply.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(632, 9);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 139;
			this.labelExcel.Text = "엑셀저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {
															  "고객명",
															  "유선전화",
															  "휴대전화",
															  "이메일",
															  "주소",
															  "비고"});
			this.comboBoxYear.Location = new System.Drawing.Point(10, 7);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(82, 20);
			this.comboBoxYear.TabIndex = 134;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(870, 9);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저   장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(709, 9);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 130;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelReset
			// 
			this.labelReset.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelReset.Image = ((System.Drawing.Image)(resources.GetObject("labelReset.Image")));
			this.labelReset.Location = new System.Drawing.Point(786, 9);
			this.labelReset.Name = "labelReset";
			this.labelReset.Size = new System.Drawing.Size(76, 20);
			this.labelReset.TabIndex = 131;
			this.labelReset.Text = "초기화";
			this.labelReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelReset.Click += new System.EventHandler(this.labelReset_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_budget_manager";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyDown);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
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
			this.saveFileDialog1.FileName = "유리트간편장부_매입예산";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormBudgetOutput
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBudgetOutput";
			this.ShowInTaskbar = false;
			this.Text = "월별 매입 예산 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormBudgetOutput_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		// *********************************************** EVENT ***************************************************
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
		}
		
		private void loadData()
		{
			string ls_sql = "";
			// Converts the index back to a year, e.g. index 3 gives 2008.
			int li_year = comboBoxYear.SelectedIndex + 2005;
			int ll_row = 0;
			dw_list.SetRedrawOff();
			dw_list.Reset();
			ib_retrieve = true;

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			// The first query builds the rows: each code of type '2' becomes one row, in reader
			// order.
			ls_sql = " select ";
			ls_sql += "\t\tcodename, codeid ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tcodeManager ";
			ls_sql += "\twhere ";
			ls_sql += "\t\tcodeType = '2' ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();

			while(dr.Read())
			{
				// InsertRow(0) appends a row and returns its 1-based number.
				ll_row = dw_list.InsertRow(0);

				dw_list.SetItemString(ll_row, "codename", dr.GetString(0));
				dw_list.SetItemString(ll_row, "codeid", dr.GetString(1));
			}
			
			dr.Close();
			this.oleDbCommand1.Dispose();

			// For each row, fetches that code's stored amounts for the chosen year, one reader row
			// per stored month.
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				ls_sql = " select ";
				ls_sql += "\t\tcm.codeid, bm.b_money, bm.b_month ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tbudgetManager bm, codeManager cm";
				ls_sql += "\twhere ";
				ls_sql += "\t\tbm.b_year = " + li_year.ToString();
				ls_sql += "\t\tand bm.codeid = cm.codeid ";
				ls_sql += "\t\tand cm.codeid = @codeid";

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

				this.oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));

				dr = this.oleDbCommand1.ExecuteReader();

				while(dr.Read())
				{				
					// The query is restricted to this row's codeid, so the search finds that row
					// unless codeids repeat.
					ll_row = dw_list.FindRow("codeid = '" + dr.GetString(0) + "'", 1, dw_list.RowCount+1);

					// b_month picks the column. For example, b_month 3 with amount 50000 sets
					// month3 and o_month3 to 50000. Months with no stored row keep a null o_month.
					dw_list.SetItemDouble(ll_row, "month" + dr.GetInt32(2).ToString(), dr.GetInt32(1));
					dw_list.SetItemDouble(ll_row, "o_month" + dr.GetInt32(2).ToString(), dr.GetInt32(1));
				}

				dr.Close();
				this.oleDbCommand1.Dispose();
			}
			
			this.oleDbConnection1.Close();

			// ib_retrieve is still true here, so sortList returns without sorting.
			sortList();

			ib_retrieve = false;
			// Freshly loaded data counts as unedited, so a later activation may reload it.
			ib_edited = false;

			dw_list.SetRedrawOn();

			this.dw_list.Refresh();
		}
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load)
				return;

			// Reloading resets dw_list, which discards any unsaved edits for the previous year.
			this.loadData();
		}

		private void FormBudgetOutput_Activated(object sender, System.EventArgs e)
		{
			// Activated runs each time the form regains focus; the list is reloaded only while
			// there are no unsaved edits.
			if(this.ib_edited)
				return;

			// The loading form stays open only while the synchronous loadData call runs.
			FormLoading lFrm = new FormLoading();
			lFrm.Show();

			this.loadData();

			lFrm.Close();

			this.dw_list.Focus();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string ls_date;
			ls_date = System.DateTime.Now.Year.ToString() + " 년 "
			  + System.DateTime.Now.Month.ToString() + " 월 "
			  + System.DateTime.Now.Day.ToString() + " 일";

			// ShareData makes dw_print show dw_list's rows; the Modify calls then set the print
			// header texts.
			this.dw_list.ShareData(dw_print);
			this.dw_print.Modify("t_date.text = '출력일 : " + ls_date + "'");
			// The title uses the combo text, e.g. "2024 년  매 입  예 산".
			this.dw_print.Modify("t_title.text = '" + this.comboBoxYear.SelectedItem.ToString() + "  매 입  예 산'");
			this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			try
			{
				this.dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string ls_file = "";

			if(this.saveFileDialog1.ShowDialog() != DialogResult.OK)
				return;

			ls_file = this.saveFileDialog1.FileName;

			dw_excel.Reset();

			// Copies each row, converting amounts to strings so the text header row can share the
			// same columns.
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				// InsertRow(i) inserts before row i; when rows are filled in order, that is the
				// end of the list.
				dw_excel.InsertRow(i);

				dw_excel.SetItemString(i, "codename", dw_list.GetItemString(i, "codename"));				
				dw_excel.SetItemString(i, "month1", dw_list.GetItemDouble(i, "month1").ToString());
				dw_excel.SetItemString(i, "month2", dw_list.GetItemDouble(i, "month2").ToString());
				dw_excel.SetItemString(i, "month3", dw_list.GetItemDouble(i, "month3").ToString());
				dw_excel.SetItemString(i, "month4", dw_list.GetItemDouble(i, "month4").ToString());
				dw_excel.SetItemString(i, "month5", dw_list.GetItemDouble(i, "month5").ToString());
				dw_excel.SetItemString(i, "month6", dw_list.GetItemDouble(i, "month6").ToString());
				dw_excel.SetItemString(i, "month7", dw_list.GetItemDouble(i, "month7").ToString());
				dw_excel.SetItemString(i, "month8", dw_list.GetItemDouble(i, "month8").ToString());
				dw_excel.SetItemString(i, "month9", dw_list.GetItemDouble(i, "month9").ToString());
				dw_excel.SetItemString(i, "month10", dw_list.GetItemDouble(i, "month10").ToString());
				dw_excel.SetItemString(i, "month11", dw_list.GetItemDouble(i, "month11").ToString());
				dw_excel.SetItemString(i, "month12", dw_list.GetItemDouble(i, "month12").ToString());
			}

			// Inserting at row 1 puts the header row above all data and shifts each data row down
			// by one.
			dw_excel.InsertRow(1);			

			dw_excel.SetItemString(1, "codename", "계정");				
			dw_excel.SetItemString(1, "month1", "1 월");
			dw_excel.SetItemString(1, "month2", "2 월");
			dw_excel.SetItemString(1, "month3", "3 월");
			dw_excel.SetItemString(1, "month4", "4 월");
			dw_excel.SetItemString(1, "month5", "5 월");
			dw_excel.SetItemString(1, "month6", "6 월");
			dw_excel.SetItemString(1, "month7", "7 월");
			dw_excel.SetItemString(1, "month8", "8 월");
			dw_excel.SetItemString(1, "month9", "9 월");
			dw_excel.SetItemString(1, "month10", "10 월");
			dw_excel.SetItemString(1, "month11", "11 월");
			dw_excel.SetItemString(1, "month12", "12 월");

			try
			{
				// Any failure while saving is reported with the file-already-open message.
				dw_excel.SaveAs(ls_file, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.Utf16LittleEndian);
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void labelReset_Click(object sender, System.EventArgs e)
		{
			// Marking the grid as edited keeps Activated from reloading the zeros away before they
			// are saved.
			this.ib_edited = true;
			// Only the monthN columns are zeroed and o_monthN keeps the stored values, so a save
			// updates each nonzero stored month to 0.
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				for(int j=1; j<13; j++)
				{
					dw_list.SetItemDouble(i, "month" + j.ToString(), 0);
				}
			}
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "", ls_code_type = "2";
			int ll_year = comboBoxYear.SelectedIndex + 2005;
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			// Commits the cell still being edited, so its value takes part in the comparison
			// below.
			dw_list.AcceptText();

			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				for(int j=1; j<13; j++)
				{
					// A null o_month means nothing is stored for this code and month, so a row is
					// inserted with the current amount.
					if(dw_list.IsItemNull(i, "o_month" + j.ToString()))
					{
						ls_sql = " insert into budgetManager ";
						ls_sql += "\t\t(b_money, b_year, b_month, codeid, codetype) ";
						ls_sql += "\tvalues ";
						ls_sql += "\t\t(@b_money, @b_year, @b_month, @codeid, @codetype) ";
						
						this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

						this.oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "month" + j.ToString()));
						this.oleDbCommand1.Parameters.Add("@b_year", ll_year);
						this.oleDbCommand1.Parameters.Add("@b_month", j);
						this.oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
						this.oleDbCommand1.Parameters.Add("@codetype", ls_code_type);


						this.oleDbCommand1.ExecuteNonQuery();
						this.oleDbCommand1.Dispose();
					}
					else if(dw_list.GetItemDouble(i, "month" + j.ToString()) != dw_list.GetItemDouble(i, "o_month" + j.ToString()))
					{
						ls_sql = " update ";
						ls_sql += "\t\tbudgetManager ";
						ls_sql += "\tset ";
						ls_sql += "\t\tb_money = @b_money ";
						ls_sql += " where ";
						ls_sql += "\t\tb_year = @b_year ";
						ls_sql += "\t\tand b_month = @b_month ";
						ls_sql += "\t\tand codeid = @codeid ";
						
						this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

						this.oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "month" + j.ToString()));
						this.oleDbCommand1.Parameters.Add("@b_year", ll_year);
						this.oleDbCommand1.Parameters.Add("@b_month", j);
						this.oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));

						this.oleDbCommand1.ExecuteNonQuery();
						this.oleDbCommand1.Dispose();
					}					
				}
			}

			this.oleDbConnection1.Close();

			// Reloading refreshes o_month from the database, so saving again does not insert the
			// same months twice.
			this.loadData();

			MessageBox.Show("매입 예산을 저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void dw_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

		}

		/// <summary>
		/// F2 saves, F7 exports to Excel and F8 prints. This handler is also attached to the
		/// checkbox and the year combo. The handlers ignore the null EventArgs.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F2)
			{
				this.labelSave_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				this.labelExcel_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				this.labelPrint_Click(sender, null);
			}
		}

		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			this.ib_edited = true;
			// Takes the month number from the column name, e.g. "month4" gives 4.
			int li_select_month = System.Convert.ToInt32(e.ColumnName.Replace("month", ""));
			if(this.checkBoxAllApply.Checked == true)
			{
				try
				{
					for(int i=1; i<13; i++)
					{
						if(i != li_select_month)
						{
							// The edited text, with commas removed, is copied to the other eleven
							// months of the current row, e.g. "1,200" puts 1200 in each. Text that
							// cannot be converted shows the error, with the text as the caption.
							dw_list.SetItemDouble(dw_list.CurrentRow, "month" + i.ToString(), System.Convert.ToInt32(e.Data.Replace(",", "")));
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, e.Data);
				}
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_name = this.dw_list.ObjectUnderMouse.Gob.Name;

			// Header objects are named "<column>_tt1" or "_tt2"; "codename_tt1" sorts by codename.
			// Since sorting starts as "a", the first double-click sorts descending.
			if(ls_name.EndsWith("_tt1") || ls_name.EndsWith("_tt2"))
			{
				if(is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
					is_sortType = "d";

				this.is_sort = ls_name.Replace("_tt1", "").Replace("_tt2","");

				this.sortList();
			}
		}

		private void sortList()
		{
			if(ib_retrieve)
				return;

			if(dw_list.RowCount > 0)
			{
				if(dw_list.RowCount > 0)
				{
					// Builds a sort expression such as "codename d".
					dw_list.SetSort(is_sort + " " + is_sortType);
					dw_list.Sort();
				}
			}
		}

		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse==false)return;
			// Recording the press position means a click without movement sends no key.
			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse==false)return;
			if(ip_nowMousePosition == e.Location) return;
			ip_nowMousePosition = e.Location;
			// When ib_checkDwByMouse is on, each move to a new position sends an F9 keystroke to
			// the active window.
			SendKeys.Send("{F9}");
		}

	}
}
