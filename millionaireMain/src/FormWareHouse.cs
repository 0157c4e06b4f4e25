/*
 * Shows and edits a list of warehouses from the wareHouseTable of a Jet database, using a
 * DataWindow as the grid. loadData fills the grid, and the click and key handlers add rows, hide
 * rows, save edits or print. A row_status column on each grid row tracks its state: "I" for rows
 * added here and "U" for edited rows. Rows whose status is not "N" are written back on save, and
 * the grid is then reloaded. The ib_retrieve flag stops the ItemChanged and RowFocusChanging
 * handlers from reacting while code changes the grid itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormWareHouse.
	/// </summary>
	public class FormWareHouse : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		/// <summary>
		/// Grid the user edits; its rows are the only working copy of the warehouse list until
		/// labelSave_Click writes them back.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Print layout created in code rather than placed on the form; it gets its rows from
		/// dw_list through ShareData when printing.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// True while code inserts or fills rows, so the item-changed and row-focus handlers return
		/// early and do not mark rows or move the selection highlight.
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// Column name and direction ("a" or "d") that sortList joins into the sort spec, such as
		/// "wh_name a"; dw_list_DoubleClick changes them.
		/// </summary>
		private string is_sort = "wh_name";
		private string is_sortType = "a";
		private System.Windows.Forms.Label labelPrint;
		private System.ComponentModel.Container components = null;

		#region 따라지
		/// <summary>
		/// Last mouse position seen over the grid; dw_list_MouseMove sends a key only when the
		/// position differs from this one.
		/// </summary>
		private Point ip_nowMousePosition = Cursor.Position;
		#endregion

		public FormWareHouse()
		{
			InitializeComponent();

			string ls_file = Application.StartupPath ;

			// A database folder equal to this marker value means the database file sits in the
			// application's startup folder; any other value is used as the folder path.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" +  ls_file + @"\Millionaire.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" +  millionaireMain.is_dbFolder + @"\Millionaire.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// Points both DataWindows at the library in the startup folder, replacing the
			// design-time path set in InitializeComponent.
			dw_list.LibraryList = ls_file + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_warehouse";

			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = ls_file + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_warehouse_print";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWareHouse));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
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
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.labelPrint,
																				 this.labelSave,
																				 this.labelAdd,
																				 this.labelDelete});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(524, 7);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 132;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(775, 7);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(621, 7);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "창고 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(698, 7);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_warehouse";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.dw_list});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// FormWareHouse
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panel2});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormWareHouse";
			this.ShowInTaskbar = false;
			this.Text = "창고/위치 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormWareHouse_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{		
			loadData();
		}
			
		/// <summary>
		/// Reads the visible warehouses into dw_list, replacing all current rows, then applies the
		/// current sort and highlights the current row.
		/// </summary>
		private void loadData()
		{
			string ls_sql = "";
			int li_row = 0;

			ls_sql =    " select ";
			ls_sql = ls_sql + "		wh_no, wh_name, wh_location, wh_memo ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		wareHouseTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		wh_visible = 'Y' ";
			ls_sql = ls_sql + "	order by wh_name asc ";

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
							
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			// Redraw stays off while rows are added one by one, and is turned back on after
			// sorting, so the grid repaints once.
			dw_list.SetRedrawOff();

			try
			{

				OleDbDataReader OleDbDataReader2;
				OleDbDataReader2 = oleDbCommand1.ExecuteReader();
			
				// Set before Reset and the inserts so the change handlers ignore the rows being
				// loaded.
				ib_retrieve = true;
				dw_list.Reset();
				while(OleDbDataReader2.Read())
				{
					// InsertRow(0) appends a new row at the end and returns its row number, which
					// the SetItem calls then fill.
					li_row = dw_list.InsertRow(0);

					dw_list.SetItemDouble(li_row, "wh_no", Convert.ToDouble(OleDbDataReader2.GetInt32(0)));
					dw_list.SetItemString(li_row, "wh_name", OleDbDataReader2.GetString(1));
					dw_list.SetItemString(li_row, "wh_location", OleDbDataReader2.GetString(2));
					dw_list.SetItemString(li_row, "wh_memo", OleDbDataReader2.GetString(3));
				}
				OleDbDataReader2.Close();
				
			}
			catch (Exception oleDBException)
			{
				MessageBox.Show(oleDBException.Message);
			}			

			oleDbCommand1.Dispose(); 
			oleDbConnection1.Close();	
			
			// Re-sorts by the column the user last chose, so that order replaces the SQL order by
			// wh_name.
			this.sortList();
		
			ib_retrieve = false;

			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();

			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}			
		}

		/// <summary>
		/// Appends a blank row marked "I", moves the highlight from the old current row to it and
		/// scrolls it into view; nothing reaches the database until save.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			ib_retrieve = true;
			
			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow, false);
			}

			int ll_row = dw_list.InsertRow(0);
			
			dw_list.SetItemString(ll_row, "row_status", "I");

			dw_list.SetRow(ll_row);
			dw_list.SelectRow(ll_row, true);
			dw_list.ScrollToRow(ll_row);

			ib_retrieve = false;
			
		}


		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			// Commits any edit still in progress in the grid so the values read below are current.
			dw_list.AcceptText();

			string ls_sql = ""; 

			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 창고가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
				return;
			}
			if(dw_list.CurrentRow < 0)
			{
				MessageBox.Show("삭제할 창고를 우선 선택해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
				return;
			}

			if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}

			// A row added here has no database record yet, so it is only removed from the grid.
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
			{
				dw_list.DeleteRow(dw_list.CurrentRow);
				if(dw_list.CurrentRow > 0)
				{
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
				return;
			}

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql =    " select ";
			ls_sql = ls_sql + "		count(*) ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		stockRegisterTable ";
			ls_sql = ls_sql + " where ";
			// Counts visible stock records that point at this warehouse number; any count other
			// than "0" blocks the delete.
			ls_sql = ls_sql + "		wh_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "wh_no").ToString();
			ls_sql = ls_sql + "		and st_visible = 'Y' ";

			string ls_temp = "0";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			try
			{
				// A failing query leaves the count at "0", so the delete then goes ahead.
				ls_temp = oleDbCommand1.ExecuteScalar().ToString().Trim();
			}
			catch{ ls_temp = "0";}

			oleDbCommand1.Dispose();
			
			
			if(ls_temp != "0" && ls_temp != "" )
			{
				MessageBox.Show("선택하신 창고로 등록된 재고가 있습니다.\r\n\r\n[재고관리 -> 재고등록] 에서 등록된 창고를 우선 변경해주십시오.", 
					"매출매니져", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		

				oleDbConnection1.Close();
				return;
			}

					
			// Hides the record instead of removing it: wh_visible becomes 'N', and the name gets a
			// prefix so the hidden record keeps a different name from the visible ones.
			ls_sql = " update ";
			ls_sql = ls_sql + "		wareHouseTable ";
			ls_sql = ls_sql + "	set ";
			ls_sql = ls_sql + "		wh_visible = 'N', ";
			ls_sql = ls_sql + "		wh_name = @wh_name";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		wh_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "wh_no").ToString();
	
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@wh_name", "[삭제]" + dw_list.GetItemString(dw_list.CurrentRow, "wh_name"));
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();		
			oleDbConnection1.Close();

			dw_list.DeleteRow(dw_list.CurrentRow);
			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
	
		}

		/// <summary>
		/// Checks every row first, then writes each changed row, then reloads the grid; a failed
		/// check closes the connection and stops before any write.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			int i;
			int li_save = 0;
			
			dw_list.AcceptText();

			string ls_sql = "";


			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
		
			
			// Checks every grid row, unchanged ones too: no empty or blank name and no two equal
			// names after trimming; for example, "A " and "A" count as duplicates.
			for(i=1;i<dw_list.RowCount+1;i++)
			{
				// Counts rows that need writing; if none are found, the user is told there is
				// nothing to save.
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
					li_save++;
				}

				if(dw_list.IsItemNull(i, "wh_name") )
				{
					oleDbConnection1.Close();
					MessageBox.Show("창고 이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
					return;
				}

				if(dw_list.GetItemString(i, "wh_name").ToString().Trim() == "" )
				{
					oleDbConnection1.Close();
					MessageBox.Show("창고 이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
					return;
				}
			

				int j;

				// Compares row i with every later row j, so each pair of rows is compared once.
				for(j=i+1;j<dw_list.RowCount+1;j++)
				{
					if(dw_list.IsItemNull(j, "wh_name"))
					{
						oleDbConnection1.Close();
						MessageBox.Show("창고 이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
						return;
					}

					if(dw_list.GetItemString(j, "wh_name").ToString().Trim() == "" )
					{
						oleDbConnection1.Close();
						MessageBox.Show("창고 이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
						return;
					}

					if(dw_list.GetItemString(i, "wh_name").Trim() == dw_list.GetItemString(j, "wh_name").Trim())
					{
						oleDbConnection1.Close();
						MessageBox.Show("창고 이름이 중복되는 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
						return;
					}
			
				}
	
			}

			if(li_save == 0) 
			{
				oleDbConnection1.Close();
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
				return;
			}
	

			for(i=1;i<dw_list.RowCount+1;i++)
			{
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
			
					if(dw_list.GetItemString(i, "row_status") == "I")
					{
						
						// wh_no is left out of the insert; only name, location and memo are
						// supplied.
						ls_sql =    " insert into wareHouseTable ";
						ls_sql = ls_sql + "		(wh_name, wh_location, wh_memo) ";
						ls_sql = ls_sql + "	values ";
						ls_sql = ls_sql + "		(@wh_name, @wh_location, @wh_memo) ";

		
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						
						// OleDb matches parameters by position, not by name, so they must be added
						// in the same order as the placeholders in the SQL text.
						oleDbCommand1.Parameters.Add("@wh_name", dw_list.GetItemString(i, "wh_name"));

						// An empty or blank location or memo is stored as a single space.
						if(dw_list.IsItemNull(i, "wh_location") || dw_list.GetItemString(i, "wh_location").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@wh_location", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@wh_location", dw_list.GetItemString(i, "wh_location"));
						}

						if(dw_list.IsItemNull(i, "wh_memo") || dw_list.GetItemString(i, "wh_memo").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@wh_memo", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@wh_memo", dw_list.GetItemString(i, "wh_memo"));
						}

						

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
					
						ls_sql =    " update ";
						ls_sql = ls_sql + "		wareHouseTable ";
						ls_sql = ls_sql + "	set ";
						ls_sql = ls_sql + "		wh_name = @wh_name, ";
						ls_sql = ls_sql + "		wh_location = @wh_location, ";
						ls_sql = ls_sql + "		wh_memo = @wh_memo ";
						ls_sql = ls_sql + "	where ";
						ls_sql = ls_sql + "		wh_no = @wh_no ";

		
						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						
						oleDbCommand1.Parameters.Add("@wh_name", dw_list.GetItemString(i, "wh_name"));

						// Unlike the insert branch, this one does not check for null before
						// calling Trim.
						if(dw_list.GetItemString(i, "wh_location").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@wh_location", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@wh_location", dw_list.GetItemString(i, "wh_location"));
						}

						if(dw_list.GetItemString(i, "wh_memo").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@wh_memo", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@wh_memo", dw_list.GetItemString(i, "wh_memo"));
						}

						// Added last because @wh_no is the last placeholder in the update
						// statement.
						oleDbCommand1.Parameters.Add("@wh_no", dw_list.GetItemDouble(i, "wh_no"));
						


						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}
			}
	
			oleDbConnection1.Close();

			// Reloading replaces every grid row with fresh database rows, which also refreshes the
			// status column.
			this.loadData();
	
			MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		

		}

		/// <summary>
		/// Marks a loaded row "U" the first time the user changes one of its values; rows already
		/// marked "I" or "U" keep their status.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve) return;

			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}


		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{

			if(ib_retrieve) return;

			if(dw_list.RowCount > 0)
			{
				// Removes the highlight from the row being left only when that row number is
				// inside 1..RowCount.
				if(e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount+1)
				{
					dw_list.SelectRow(e.CurrentRowNumber, false);
				}
			}

        	if(e.NewRowNumber > 0 )
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Prints the same rows that dw_list shows, unsaved edits included, because ShareData makes
		/// dw_print use dw_list's data.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.ShareData(dw_print);

			int li_x = Convert.ToInt32(dw_print.Describe("wh_memo.x"));
			int li_width = Convert.ToInt32(dw_print.Describe("wh_memo.width"));


			double ld_orgwidth = 640;
			double ld_newwidth = 877;

			double ld_result = 100;

			// Scales the print: 640 / 877 × 100 ≈ 72.98, which Convert.ToInt32 rounds to a zoom of
			// 73.
			double ld_zoom = ld_orgwidth/ld_newwidth * ld_result;			
	
			dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(ld_zoom).ToString() + "'");

			// Builds today's year, month and day into the date text of the printout.
			string ls_temp = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";
	
			dw_print.Modify("t_date.text = '출력일 : " + ls_temp + "'" );
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'" );

			
			try
			{
				// Any error thrown by the print dialog is replaced by a general printing message.
				dw_print.PrintDialog(true);
			}
			catch( Exception ex)
			{
				string temp = ex.Message;
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);		
			}
		}

		/// <summary>
		/// Double-clicking a header object named "&lt;column&gt;_tt1" or "&lt;column&gt;_tt2" sorts
		/// by that column; for example, "wh_location_tt1" gives the sort spec "wh_location d" or
		/// "wh_location a".
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{

			string ls_colname = dw_list.ObjectUnderMouse.Gob.Name;

			if ( ls_colname.EndsWith("_tt1") || ls_colname.EndsWith("_tt2") )
			{

				// A single direction flag is shared by all columns, so the direction flips even
				// when a different column is clicked.
				if(is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}

				is_sort = ls_colname.Replace("_tt1", "").Replace("_tt2","");
			
				this.sortList();
			}
		}

		private void sortList()
		{
			// Sorting is skipped when the grid has no rows.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Keyboard shortcuts: Ctrl+Insert adds a row, Ctrl+Delete deletes, F2 saves and F8 prints;
		/// other keys are left alone.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Insert)
			{
				if(e.Control == true)
				{
					this.labelAdd_Click(sender, null);
					return;
				}
			}			
			else if (e.KeyCode == Keys.Delete)
			{
				if(e.Control == true)
				{
					this.labelDelete_Click(sender, null);
					return;
				}
			}			
			else if(e.KeyCode == Keys.F2)
			{
				this.labelSave_Click(sender, null);
				return;
			}
			else if(e.KeyCode == Keys.F8)
			{
				this.labelPrint_Click(sender, null);
				return;
			}			
		}

		private void FormWareHouse_Activated(object sender, System.EventArgs e)
		{
			// Commits any edit still in progress when the form becomes active again.
			dw_list.AcceptText();
		}

		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Runs only when the program-wide mouse option is on.
			if(!millionaireMain.ib_checkDwByMouse) return;
			
			
			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;
			
			
		
			// Only a real change in position goes on; a move event at the same spot sends nothing.
			if(ip_nowMousePosition == e.Location) return;
			else ip_nowMousePosition = e.Location;
			


			// Sends an F9 keystroke for each new mouse position over the grid.
			SendKeys.Send("{F9}");
		}
	}
}
