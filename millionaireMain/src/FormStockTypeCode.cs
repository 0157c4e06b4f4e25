using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Sybase.DataWindow;


namespace millionaireMain
{
	public class FormStockTypeCode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		/// <summary>
		/// Visible grid; its hidden o_st_code column keeps each row's code as last stored, so
		/// updates and deletes can find the database row after the user retypes st_code.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;

		/// <summary>
		/// Created in the constructor and never added to Controls, so both stay off-screen and
		/// serve only as export and print layouts.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;

		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		
		/// <summary>
		/// While true, dw_list_ItemChanged and dw_list_RowFocusChanging return at once, so inserts
		/// made by code are not marked as edits or re-highlighted.
		/// </summary>
		private bool ib_retrieve;

		/// <summary>
		/// Last known pointer position; dw_list_MouseMove compares against it so that only a real
		/// move triggers its keystroke.
		/// </summary>
		private Point ip_nowMousePosition = Control.MousePosition;

		/// <summary>
		/// Sort column and direction ("a" or "d") that sortList joins into a SetSort expression;
		/// they persist across reloads.
		/// </summary>
		private string is_sort = "st_code";
		private string is_sortType = "a";
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.ComponentModel.IContainer components;

		public FormStockTypeCode()
		{
			InitializeComponent();

			string app = Application.StartupPath;

			// When is_dbFolder holds the "기본 폴더" value, the database file is looked up beside the
			// executable; otherwise the configured folder is used.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + app + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			// Replaces the designer's absolute library path with one relative to the startup
			// folder, so the DataWindow objects load wherever the program is installed.
			this.dw_list.LibraryList = app + "\\millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_stock_type_code";

			this.dw_excel = new DataWindowControl();
			this.dw_excel.LibraryList = app + "\\millionaire.pbl";
			this.dw_excel.DataWindowObject = "dw_stock_type_code_excel";

			this.dw_print = new DataWindowControl();
			this.dw_print.LibraryList = app + "\\millionaire.pbl";
			this.dw_print.DataWindowObject = "dw_stock_type_code_print";

			this.dw_list.SetRedrawOn();
			this.dw_excel.SetRedrawOn();
			this.dw_print.SetRedrawOn();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null))
				components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: a toolbar of clickable labels docked at the top, with dw_list filling
		/// the rest. It also wires the click, grid, Load and Activated handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockTypeCode));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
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
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelDelete);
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
			this.labelPrint.Location = new System.Drawing.Point(347, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 138;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(270, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 137;
			this.labelExcel.Text = "엑셀저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(606, 8);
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
			this.labelAdd.Location = new System.Drawing.Point(452, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "품목 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(529, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_stock_type_code";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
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
			this.saveFileDialog1.FileName = "유리트간편 장부_품목관리";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormStockTypeCode
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormStockTypeCode";
			this.ShowInTaskbar = false;
			this.Text = "재고 분류 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormStockTypeCode_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}


	private void FormCodeManager_Load(object sender, System.EventArgs e)
	{
		this.loadData();
	}

		/// <summary>
		/// Rebuilds the grid from the database. It reads the visible codes, appends one row per
		/// record, and then applies the user's current sort, which overrides the query's order by
		/// st_code.
		/// </summary>
		private void loadData()
	{
		string ls_sql = "";

		int ll_row = 0;

		ls_sql =  " select ";
		ls_sql += "		st_code, st_codeName, st_codeMemo ";
		ls_sql += "	from " ;
		ls_sql += "		stockTypeCodeTable " ;
		ls_sql += " where ";
		ls_sql += "		st_visible = 'Y' ";
		ls_sql += "	order by st_code asc " ;

		// The connection is opened on demand here and closed again below, which matches the
		// open/close pattern every other handler follows.
		if(this.oleDbConnection1.State == ConnectionState.Closed)
		{
			this.oleDbConnection1.Open();
		}

		this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);

		this.dw_list.SetRedrawOff();
		try
		{
			System.Data.OleDb.OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();

			// Set before Reset and InsertRow, so the grid events raised while filling do not mark
			// rows as U or move the highlight.
			ib_retrieve = true;
			this.dw_list.Reset();
			while(reader.Read())
			{
				ll_row = this.dw_list.InsertRow(0);

				this.dw_list.SetItemString(ll_row,"st_code",reader.GetString(0));
				this.dw_list.SetItemString(ll_row,"st_codeName",reader.GetString(1));
				this.dw_list.SetItemString(ll_row,"st_codeMemo",reader.GetString(2));

				// Seeds the original-code column, which becomes the WHERE key for later update and
				// delete statements.
				this.dw_list.SetItemString(ll_row,"o_st_code",reader.GetString(0));
			}

			reader.Close();
		}
		catch(System.Exception e)
		{
			// If a read fails, for example GetString hitting a null column, only the message is
			// shown; rows appended before the failure stay in the grid.
			System.Windows.Forms.MessageBox.Show(e.Message);
		}	

		this.oleDbCommand1.Dispose();
		this.oleDbConnection1.Close();

		this.sortList();

		ib_retrieve = false;
		this.dw_list.SetRedrawOn();
		this.dw_list.Invalidate(false);
		this.dw_list.Refresh();

		// Re-highlights the focused row, because the sort and redraw do not keep the selection on
		// their own.
		if(this.dw_list.CurrentRow > 0)
		{
			this.dw_list.SelectRow(this.dw_list.CurrentRow,true);
		}
	}

		/// <summary>
		/// Appends a blank row flagged I, then focuses, highlights and scrolls to it. The flag
		/// suppresses the focus-change handler so the highlight is set only here.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			int ll_row;

			ib_retrieve = true;

			if(this.dw_list.CurrentRow > 0)
			{
				this.dw_list.SelectRow(this.dw_list.CurrentRow,false);
			}

			ll_row = this.dw_list.InsertRow(0);

			this.dw_list.SetItemString(ll_row,"row_status","I");

			this.dw_list.SetRow(ll_row);
			this.dw_list.SelectRow(ll_row,true);
			this.dw_list.ScrollToRow(ll_row);

			ib_retrieve = false;
		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			// Commits any in-progress cell edit so that the row's values are read current.
			this.dw_list.AcceptText();

			string ls_sql = "";

			if(this.dw_list.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show("삭제할 자료가 없습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			else if(this.dw_list.CurrentRow < 0)
			{
				System.Windows.Forms.MessageBox.Show("삭제할 자료를 우선 선택해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			else if(System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?","obsatec 간편 장부",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}
			else
			{
				// row_status가 I 인 경우 바로 삭제
				if(this.dw_list.GetItemString(this.dw_list.CurrentRow,"row_status") == "I")
				{
					this.dw_list.DeleteRow(this.dw_list.CurrentRow);

					if(this.dw_list.CurrentRow > 0)
					{
						this.dw_list.SelectRow(this.dw_list.CurrentRow,true);
					}
				}
				else
				{
					if(this.oleDbConnection1.State == ConnectionState.Closed)
					{
						this.oleDbConnection1.Open();
					}
					
					ls_sql =  " select ";
					ls_sql += "		count(*) ";
					ls_sql += "	from " ;
					ls_sql += "		stockRegisterTable " ;
					ls_sql += " where ";
					ls_sql += "		st_code = @o_st_code";

					// Reference count as text; a failed query leaves "0", so the code then
					// proceeds as if nothing refers to it.
					string saying = "0";

					this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);
					this.oleDbCommand1.Parameters.Add("@o_st_code",this.dw_list.GetItemString(this.dw_list.CurrentRow,"o_st_code").ToString());

					try
					{
						saying = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
					}
					catch(System.Exception)
					{
						saying = "0";
					}		

					this.oleDbCommand1.Dispose();

					// A count such as "3" means stockRegisterTable rows use this code, and the
					// user must agree to move them before deleting.
					if(saying != "0" && saying != "")
					{
						if(System.Windows.Forms.MessageBox.Show("해당 품목으로 등록된 재고들은 [삭제품목] 으로 설정됩니다.\r\n\r\n등록된 재고들의 품목을 [삭제품목] 으로 설정하고 삭제를 진행하시겠습니까 ?","obsatec 간편 장부",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation) == DialogResult.Yes)
						{
							// Both stockRegisterTable and stockInTable are repointed to the
							// literal '[삭제품목]' code, so no stock row keeps the code that is about
							// to disappear.
							ls_sql =  " update ";
							ls_sql += "		stockRegisterTable ";
							ls_sql += "	set ";
							ls_sql += "		st_code = '[삭제품목]'";
							ls_sql += "	where " ;
							ls_sql += "		st_code = @o_st_code";

							this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);		
							this.oleDbCommand1.Parameters.Add("@o_st_code",this.dw_list.GetItemString(this.dw_list.CurrentRow,"o_st_code").ToString());
							this.oleDbCommand1.ExecuteNonQuery();
							this.oleDbCommand1.Dispose();

							ls_sql =  " update ";
							ls_sql += "		stockInTable ";
							ls_sql += "	set ";
							ls_sql += "		st_code = '[삭제품목]'";
							ls_sql += "	where " ;
							ls_sql += "		st_code = @o_st_code";

							this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);		
							this.oleDbCommand1.Parameters.Add("@o_st_code",this.dw_list.GetItemString(this.dw_list.CurrentRow,"o_st_code").ToString());
							this.oleDbCommand1.ExecuteNonQuery();
							this.oleDbCommand1.Dispose();
						}
						else
						{
							// Declining abandons the delete; the connection is closed here because
							// this path returns before the shared Close below.
							System.Windows.Forms.MessageBox.Show("선택하신 품목을 삭제하지 않습니다.\r\n\r\n해당 품목으로 설정된 재고와 입고 내역을 확인 후 품목을 삭제해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							oleDbConnection1.Close();
							return;
						}
					}

					ls_sql =  " delete " ;
					ls_sql += "		from stockTypeCodeTable " ;
					ls_sql += " where ";
					ls_sql += "		st_code = @o_st_code";

					this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);		
					this.oleDbCommand1.Parameters.Add("@o_st_code",this.dw_list.GetItemString(this.dw_list.CurrentRow,"o_st_code").ToString());
					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();

					this.oleDbConnection1.Close();

					// The grid row is dropped only after the database delete has run, so an
					// exception in the SQL leaves the row visible.
					this.dw_list.DeleteRow(this.dw_list.CurrentRow);

					if(this.dw_list.CurrentRow > 0)
					{
						this.dw_list.SelectRow(this.dw_list.CurrentRow,true);
					}
				}
			}
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{

			int i = 0;

			this.dw_list.AcceptText();

			string ls_sql = "",ls_empty = "";

			// DB 연결
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			// Rows are 1-based in the DataWindow, hence the loop runs from 1 through RowCount.
			for(i=1;i<this.dw_list.RowCount+1;i++)
			{
				// Any status other than N counts as a pending change; ls_empty records that at
				// least one exists.
				if( this.dw_list.GetItemString(i,"row_status") != "N")
				{
					ls_empty = "Y";
				}

				// Rows with a null or whitespace-only code or name block the whole save, including
				// rows that are not pending.
				if(this.dw_list.IsItemNull(i,"st_code") == true)
				{
					this.oleDbConnection1.Close();
					System.Windows.Forms.MessageBox.Show("품목코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				else
				{
					if(this.dw_list.GetItemString(i,"st_code").ToString().Trim() == "" )
					{
						this.oleDbConnection1.Close();
						System.Windows.Forms.MessageBox.Show("품목코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						return;
					}
				}
				
				if(this.dw_list.IsItemNull(i,"st_codename") == true || this.dw_list.GetItemString(i,"st_codename").ToString().Trim() == "" )
				{
					this.oleDbConnection1.Close();
					System.Windows.Forms.MessageBox.Show("품목명을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
			}

			if(ls_empty != "Y")
			{
				this.oleDbConnection1.Close();
				System.Windows.Forms.MessageBox.Show("저장할 내용이 없습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			for(i=1;i<this.dw_list.RowCount+1;i++)
			{
				if(this.dw_list.GetItemString(i,"row_status") != "N")
				{
					if(this.dw_list.GetItemString(i,"row_status") == "I")
					{
						// insert
						ls_sql =  " insert into stockTypeCodeTable ";
						ls_sql += "		(st_code, st_codeName, st_codeMemo) ";
						ls_sql += "	values ";
						ls_sql += "		(@st_code, @st_codeName, @st_codeMemo) ";

						this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);


						this.oleDbCommand1.Parameters.Add("@st_code",this.dw_list.GetItemString(i,"st_code"));
						this.oleDbCommand1.Parameters.Add("@st_codeName",this.dw_list.GetItemString(i,"st_codeName"));

						// A null or blank memo is stored as a single space rather than null or
						// empty.
						if(this.dw_list.IsItemNull(i,"st_codeMemo") == true || this.dw_list.GetItemString(i,"st_codeMemo").Trim() == "")
						{
							this.oleDbCommand1.Parameters.Add("@st_codeMemo"," ");
						}
						else
						{
							this.oleDbCommand1.Parameters.Add("@st_codeMemo",this.dw_list.GetItemString(i,"st_codeMemo"));
						}

						this.oleDbCommand1.ExecuteNonQuery();
						this.oleDbCommand1.Dispose();
						this.dw_list.SetItemString(i,"row_status","N");
						// After the insert, the new code becomes the row's original code, so a
						// later edit updates this record.
						this.dw_list.SetItemString(i,"o_st_code",this.dw_list.GetItemString(i,"st_code"));
					}
					else
					{
						// update
						try
						{
							ls_sql =  " update ";
							ls_sql += "		stockTypeCodeTable ";
							ls_sql += "	set ";
							ls_sql += "		st_code = @st_code, ";
							ls_sql += "		st_codeName = @st_codeName, ";
							ls_sql += "		st_codeMemo = @st_codeMemo ";
							ls_sql += "	where ";
							ls_sql += "		st_code = @o_st_code ";

							this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);

							this.oleDbCommand1.Parameters.Add("@st_code",this.dw_list.GetItemString(i,"st_code"));
							this.oleDbCommand1.Parameters.Add("@st_codeName",this.dw_list.GetItemString(i,"st_codeName"));

							if(this.dw_list.GetItemString(i,"st_codeMemo").Trim() == "")
							{
								this.oleDbCommand1.Parameters.Add("@st_codeMemo"," ");
							}
							else
							{
								this.oleDbCommand1.Parameters.Add("@st_codeMemo",this.dw_list.GetItemString(i,"st_codeMemo"));
							}

							// The WHERE clause uses the original code, so a renamed code
							// (o_st_code "A1", st_code "A2") updates the record stored as A1.
							this.oleDbCommand1.Parameters.Add("@o_st_code",this.dw_list.GetItemString(i,"o_st_code"));

							this.oleDbCommand1.ExecuteNonQuery();
							this.oleDbCommand1.Dispose();

							// 기존 자료(stockRegisterTable, stockInTable) 수정 - 기준은 품목코드 
							if(this.dw_list.GetItemString(i,"st_code") != this.dw_list.GetItemString(i,"o_st_code"))
							{
								// A renamed code is carried into stockRegisterTable and
								// stockInTable, so existing stock rows follow the new code.
								ls_sql =  " update ";
								ls_sql += "		stockRegisterTable ";
								ls_sql += "	set ";
								ls_sql += "		st_code = @st_code";
								ls_sql += "	where " ;
								ls_sql += "		st_code = @o_st_code";

								this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);
								this.oleDbCommand1.Parameters.Add("@st_code",this.dw_list.GetItemString(i,"st_code"));
								this.oleDbCommand1.Parameters.Add("@o_st_code",this.dw_list.GetItemString(i,"o_st_code").ToString());

								this.oleDbCommand1.ExecuteNonQuery();
								this.oleDbCommand1.Dispose();

								ls_sql =  " update ";
								ls_sql += "		stockInTable ";
								ls_sql += "	set ";
								ls_sql += "		st_code = @st_code";
								ls_sql += "	where " ;
								ls_sql += "		st_code = @o_st_code";

								this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection1);
								this.oleDbCommand1.Parameters.Add("@st_code",this.dw_list.GetItemString(i,"st_code"));
								this.oleDbCommand1.Parameters.Add("@o_st_code",this.dw_list.GetItemString(i,"o_st_code").ToString());

								this.oleDbCommand1.ExecuteNonQuery();
								this.oleDbCommand1.Dispose();
							}
							this.dw_list.SetItemString(i,"row_status","N");
							this.dw_list.SetItemString(i,"o_st_code",this.dw_list.GetItemString(i,"st_code"));
						}
						catch(System.Exception ex)
						{
							System.Windows.Forms.MessageBox.Show(ex.Message);
							this.oleDbConnection1.Close();
							return;
						}
					}				
				}
			}

			this.oleDbConnection1.Close();

			// Reloading rebuilds the grid from the database and reapplies the sort.
			this.loadData();

			System.Windows.Forms.MessageBox.Show("저장하였습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return;
			}

			if(this.dw_list.GetItemString(e.RowNumber,"row_status") == "N")
			{
				this.dw_list.SetItemString(e.RowNumber,"row_status","U");
			}
		}

		/// <summary>
		/// Moves the highlight from the old row to the new one. The old row number is range-checked
		/// because it may point past the last row, for example after a delete.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_retrieve == true)
			{
				return;
			}

			if(this.dw_list.RowCount > 0)
			{
				//이전 row에 대한 highlight 제거
				if(e.CurrentRowNumber > 0 && e.CurrentRowNumber < this.dw_list.RowCount+1)
				{
					this.dw_list.SelectRow(e.CurrentRowNumber, false);
				}
			}

			//새로운 row에 대한 highlight
			if(e.NewRowNumber > 0)
			{
				this.dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			this.loadData();
		}

		/// <summary>
		/// Exports the grid to an Excel file through dw_excel. This is refused while any row is
		/// unsaved, so the file matches the database.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string pathName = "";

			int v_cnt = 0;

			for(int i = 1;i<this.dw_list.RowCount+1;i++)
			{
				if(this.dw_list.GetItemString(i,"row_status") != "N")
				{
					v_cnt += 1;
				}
			}

			if(v_cnt > 0)
			{
				MessageBox.Show("저장을 우선 해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			if(this.saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			pathName = this.saveFileDialog1.FileName;

			this.dw_excel.Reset();

			// Copies row i to row i, so dw_excel mirrors dw_list in its current sorted order.
			for(int i=1;i<this.dw_list.RowCount+1;i++)
			{
					this.dw_excel.InsertRow(i);
					this.dw_excel.SetItemString(i,"st_code",this.dw_list.GetItemString(i,"st_code"));
					this.dw_excel.SetItemString(i,"st_codename",this.dw_list.GetItemString(i,"st_codename"));
					this.dw_excel.SetItemString(i,"st_codememo",this.dw_list.GetItemString(i,"st_codememo"));
			}

			// The header row is inserted at position 1 after the data, which pushes every data row
			// down by one.
			this.dw_excel.InsertRow(1);
			this.dw_excel.SetItemString(1,"st_code","품목코드");
			this.dw_excel.SetItemString(1,"st_codename","품목명");
			this.dw_excel.SetItemString(1,"st_codememo","메모");

			try
			{
				this.dw_excel.SaveAs(pathName, FileSaveAsType.Excel, false, FileSaveAsEncoding.Utf16LE);
			}
			catch(System.Exception)
			{
				// Every SaveAs failure is reported as the target file being open elsewhere.
				System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Prints dw_list's rows through the print layout. ShareData makes dw_print show the same
		/// rows and order without copying them.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			this.dw_list.ShareData(this.dw_print);

			// Scales the layout from 678 to 640 units: 640 / 678 × 100 ≈ 94.4, which
			// Convert.ToInt32 rounds to a zoom of 94.
			double w = 640, v = 678, z = 100;
			double print_zoom = w / v * z;


			this.dw_print.Modify("datawindow.zoom = '" + System.Convert.ToInt32(print_zoom).ToString() + "'");

			// The print date is built as year 년 month 월 day 일 without zero padding, so 5 March
			// gives "3 월 5 일".
			string ls_date = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";

			this.dw_print.Modify("t_date.text = '출력일 : " + ls_date + "'");

			this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			try
			{
				this.dw_print.PrintDialog(true);
			}
			catch(System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Double-clicking a header text object whose name ends in _tt1 or _tt2 sorts by that
		/// column. The direction flips on each click, even when switching columns: clicking
		/// st_code_tt1 with "a" set gives SetSort("st_code d").
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string name = this.dw_list.ObjectUnderMouse.Gob.Name;

			if (name.EndsWith("_tt1") || name.EndsWith("_tt2"))
			{
				if (is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}
				is_sort = name.Replace("_tt1","").Replace("_tt2","");
				this.sortList();
			}
		}

		/// <summary>
		/// An empty grid is left unsorted; the chosen column and direction still apply on the next
		/// load.
		/// </summary>
		private void sortList()
		{
			if(this.dw_list.RowCount > 0)
			{
				this.dw_list.SetSort(is_sort + " " + is_sortType);
				this.dw_list.Sort();
			}
		}

		/// <summary>
		/// Keyboard shortcuts for the toolbar: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves, F7
		/// exports and F8 prints. Null event arguments are passed because those handlers never read
		/// them.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert && e.Control == true)
			{
				this.labelAdd_Click(sender,null);
			}
			else if(e.KeyCode == Keys.Delete && e.Control == true)
			{
				this.labelDelete_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F2)
			{
				this.labelSave_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				this.labelExcel_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				this.labelPrint_Click(sender,null);
			}
		}

		/// <summary>
		/// Puts keyboard focus in the grid each time the form is activated, so the shortcuts work
		/// at once.
		/// </summary>
		private void FormStockTypeCode_Activated(object sender, System.EventArgs e)
		{
			this.dw_list.Focus();
		}

		/// <summary>
		/// Records the press position only when the global ib_checkDwByMouse option is on, the same
		/// condition MouseMove checks.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse == false)
			{
				return;
			}

			ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// With the option on, every pointer move to a new position sends an F9 keystroke to the
		/// active window; repeated events at the same spot send nothing.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse == false)
			{
				return;
			}

			if(ip_nowMousePosition != e.Location)
			{
				ip_nowMousePosition = e.Location;
				System.Windows.Forms.SendKeys.Send("{F9}");
			}
		}


	}
}
