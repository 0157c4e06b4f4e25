/*
 * Shows the visible rows of departmentTable in a DataWindow grid and lets the user add,
 * soft-delete and save them against a Jet database through OLE DB. loadData fills dw_list and
 * applies the current sort. Added rows carry row_status "I", and edited rows whose status is "N"
 * become "U"; labelSave_Click validates every row and then inserts or updates each row whose
 * status is not "N". Deletion hides a department by setting d_visible to 'N', and only when no
 * employee references it. The ib_retrieve flag is shared by the handlers so that row changes made
 * by code are not treated as user edits.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// FormDepartmentManager에 대한 요약 설명입니다.
	/// </summary>
	public class FormDepartmentManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set to true while code fills or inserts rows, so that dw_list_ItemChanged does not mark
		/// those rows "U" and dw_list_RowFocusChanging does not change the selection.
		/// </summary>
		private bool ib_retrieve;

		/// <summary>
		/// Last mouse location seen over dw_list; dw_list_MouseMove compares against it so that it
		/// acts only when the pointer really moves.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
	
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Sort column name; dw_list_DoubleClick replaces it with a header object name after
		/// stripping its "_tt1" or "_tt2" suffix.
		/// </summary>
		private string is_sort = "d_code";
		/// <summary>
		/// Sort direction, "a" or "d", flipped on each header double click.
		/// </summary>
		private string is_sortType = "a";

		public FormDepartmentManager()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string calPath;
			calPath	= Application.StartupPath;

			// When the configured folder equals this literal label, the database file is looked up
			// in the application startup folder, otherwise in the configured folder.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + calPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Resolves the library from the startup path at run time, replacing the value set by
			// the designer code.
			dw_list.LibraryList = calPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_department_manager";

			dw_list.SetRedrawOn();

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

		#region Windows Form 디자이너 생성 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDepartmentManager));
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.panel2.Controls.Add(this.labelSave);
            this.panel2.Controls.Add(this.labelAdd);
            this.panel2.Controls.Add(this.labelDelete);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 36);
            this.panel2.TabIndex = 135;
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(421, 8);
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
            this.labelAdd.Location = new System.Drawing.Point(267, 8);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(76, 20);
            this.labelAdd.TabIndex = 130;
            this.labelAdd.Text = "부서 추가";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(344, 8);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 131;
            this.labelDelete.Text = "삭  제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_department_manager";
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
            // FormDepartmentManager
            // 
            this.ClientSize = new System.Drawing.Size(992, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDepartmentManager";
            this.ShowInTaskbar = false;
            this.Text = "부서 관리";
            this.Load += new System.EventHandler(this.FormDepartmentManager_Load);
            this.Activated += new System.EventHandler(this.FormDepartmentManager_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The first fetch happens on Load, after the constructor has built the connection string.
		/// </summary>
		private void FormDepartmentManager_Load(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Reloads the grid from scratch with every department whose d_visible is 'Y', then
		/// reapplies is_sort and highlights the current row.
		/// </summary>
		private void loadData()
		{
			string sqlText = "";
			int newRowNumber=0;

			sqlText = " select ";
			sqlText = sqlText + "\t\td_no, d_code, d_name, d_memo ";
			sqlText = sqlText + "\tfrom ";
			sqlText = sqlText + "\t\tdepartmentTable ";
			sqlText = sqlText + " where ";
			sqlText = sqlText + "\t\td_visible = 'Y'";
			sqlText = sqlText + "\torder by d_code asc ";

			// Each database operation opens the connection on demand and closes it again when
			// done.
			if (this.oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlText,oleDbConnection1);
			System.Data.OleDb.OleDbDataReader reader=oleDbCommand1.ExecuteReader();

			// Redraw stays off and ib_retrieve stays true during the fill, so the SetItem calls do
			// not mark rows as changed.
			dw_list.SetRedrawOff();
			ib_retrieve = true;
			
			dw_list.Reset();
			while (reader.Read())
			{
				// InsertRow(0) appends the row after the last one, so rows keep the reader's order
				// by d_code until sortList runs.
				newRowNumber = dw_list.InsertRow(0);
				// d_no is read as an integer and stored in the grid as a number; later queries
				// read it back with GetItemDouble for their @d_no parameter.
				dw_list.SetItemDouble(newRowNumber,"d_no",reader.GetInt32(0));
				dw_list.SetItemString(newRowNumber,"d_name",reader.GetString(2));
				dw_list.SetItemString(newRowNumber,"d_memo",reader.GetString(3));
				dw_list.SetItemString(newRowNumber,"d_code",reader.GetString(1));
			}
            
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			ib_retrieve = false;

			sortList();
			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();

			// Grid rows are numbered from 1, so a CurrentRow of 0 or less means there is no row to
			// highlight.
			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow,true);
			}

			
		}

		/// <summary>
		/// The new code is the largest numeric d_code in the grid plus one, for example codes 10001
		/// and 10005 give "10006"; an empty grid gives "10001". Every code must convert to Int32
		/// for the scan to succeed.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			int calRow=0;
			int newRowNumber;
			string newCode="";

			if (dw_list.RowCount == 0)
			{
				newCode = "10001";
			}

			for(int i = 1; i < dw_list.RowCount+1; i++)
			{
				if (Convert.ToInt32(dw_list.GetItemString(i,"d_code")) > calRow) {
					calRow = Convert.ToInt32(dw_list.GetItemString(i,"d_code"));
				}
			}

			// If the grid has rows but no code is above zero, newCode stays empty.
			if (calRow > 0)	{
				calRow = calRow + 1;
				newCode = calRow.ToString();
			}
			
			// Guards the insert so that setting the status and code, and moving the focus, do not
			// trigger the edit and selection handlers.
			ib_retrieve = true;

			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow,false);
			}

			newRowNumber = dw_list.InsertRow(0);
			// "I" tells labelSave_Click to insert this row; d_no is left unset until the next
			// reload.
			dw_list.SetItemString(newRowNumber,"row_status","I");
			dw_list.SetItemString(newRowNumber,"d_code",newCode);

			dw_list.SetRow(newRowNumber);
			dw_list.SelectRow(newRowNumber,true);
			ib_retrieve = false;
			
		}

		/// <summary>
		/// Accepts the pending edit, checks that a row is chosen and asks for confirmation before
		/// doing anything else.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{

			dw_list.AcceptText();
			string sqlText="";

			if (dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			if (dw_list.CurrentRow < 0)
			{
				MessageBox.Show("삭제할 부서를 우선 선택해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			if (MessageBox.Show("정말로 삭제하시겠습니까 ?","obsatec 간편장부",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation) ==  DialogResult.No) 
			{
				return;
			}

			// A row not saved yet exists only in the grid, so it is removed without any database
			// call.
			if (dw_list.GetItemString(dw_list.CurrentRow,"row_status") ==  "I")
			{
				dw_list.DeleteRow(dw_list.CurrentRow);
				if (dw_list.CurrentRow > 0) {
					dw_list.SelectRow(dw_list.CurrentRow,true);
				}
				return;
			}

			
			
			if (this.oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			//종사원에 부서 있는지
			sqlText = " select ";
			sqlText = sqlText + "\t\tcount(*) ";
			sqlText = sqlText + "\tfrom ";
			sqlText = sqlText + "\t\temployeeTable ";
			sqlText = sqlText + "\twhere ";
			sqlText = sqlText + "\t\td_no = @d_no";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlText,oleDbConnection1);
			oleDbCommand1.Parameters.Add("@d_no",dw_list.GetItemDouble(dw_list.CurrentRow,"d_no"));
			string ts_visible = "";

			try
			{
				ts_visible = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch (Exception ex)
			{
				MessageBox.Show(sqlText,ex.Message);
				// If the count query fails, the count is taken as zero and the deletion goes
				// ahead.
				ts_visible = "0";
			}
			oleDbCommand1.Dispose();

			try
			{
				if (Convert.ToInt32(ts_visible) > 0)
				{
					MessageBox.Show("삭제하시려는 부서에 등록된 종사자가 있습니다.\r\n\r\n종사자의 부서를 정정 또는 종사자를 삭제후 부서를 삭제해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Only hides the row, so references to its d_no stay valid; loadData filters hidden
			// rows out.
			sqlText = " update ";
			sqlText = sqlText + "\t\tdepartmentTable ";
			sqlText = sqlText + "\tset ";
			sqlText = sqlText + "\t\td_visible = 'N' ";
			sqlText = sqlText + "\twhere ";
			sqlText = sqlText + "\t\td_no = @d_no";


			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlText,oleDbConnection1);
			oleDbCommand1.Parameters.Add("@d_no",dw_list.GetItemDouble(dw_list.CurrentRow,"d_no"));
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// The grid row is removed only after the update has run.
			dw_list.DeleteRow(dw_list.CurrentRow);
			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow,true);
			}
			
		}

		/// <summary>
		/// Checks every row before any write, so one blank or duplicate value stops the save with
		/// nothing written. Then each row marked "I" is inserted and each other row not marked "N"
		/// is updated, and the grid is reloaded.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			int changedRowCount=0;
			dw_list.AcceptText();
			string sqlText="";

			if (this.oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			for(int i = 1; i < dw_list.RowCount+1; i++)
			{
				// Any status other than "N" counts as a pending change.
				if (dw_list.GetItemString(i,"row_status") != "N") {
					changedRowCount = changedRowCount + 1;
				}
				if (dw_list.IsItemNull(i,"d_name"))
				{
					MessageBox.Show("부서명을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				if (dw_list.GetItemString(i,"d_name").ToString().Trim() == "")
				{
					MessageBox.Show("부서명을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				if (dw_list.IsItemNull(i,"d_code"))
				{
					MessageBox.Show("부서 코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				if (dw_list.GetItemString(i,"d_code").ToString().Trim() == "")
				{
					MessageBox.Show("부서 코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}

				//자료 중 부서 코드가 동일한건
				for(int n = 1; n < dw_list.RowCount+1; n++)
				{
					if (dw_list.GetItemString(i,"d_code") ==  dw_list.GetItemString(n,"d_code") && (i != n))
					{
						oleDbConnection1.Close();
						MessageBox.Show("부서 코드가 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						return;
					}	
				}

				//자료 중 부서 이름이 동일한건
				for(int n = 1; n < dw_list.RowCount+1; n++)
				{
					if (dw_list.GetItemString(i,"d_name") ==  dw_list.GetItemString(n,"d_name") && (i != n))
					{
						oleDbConnection1.Close();
						MessageBox.Show("부서명이 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						return;
					}	
				}


			}
			// If every row still has status "N", nothing is written.
			if (changedRowCount == 0)
			{
				MessageBox.Show("저장할 내용이 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}


			for(int i = 1; i < dw_list.RowCount+1; i++)
			{
				if (dw_list.GetItemString(i,"row_status") != "N") {
					if (dw_list.GetItemString(i,"row_status") == "I")
					{
						sqlText = " insert into departmentTable ";
						sqlText = sqlText + "\t\t(d_code, d_name, d_memo) ";
						sqlText = sqlText + "\tvalues ";
						sqlText = sqlText + "\t\t(@d_code, @d_name, @d_memo) ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlText,oleDbConnection1);
						oleDbCommand1.Parameters.Add("@d_code",dw_list.GetItemString(i,"d_code"));
						oleDbCommand1.Parameters.Add("@d_name",dw_list.GetItemString(i,"d_name"));
						// A missing or blank memo is stored as a single space.
						if ((dw_list.GetItemString(i,"d_memo") ?? "").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@d_memo"," ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@d_memo",dw_list.GetItemString(i,"d_memo"));
						}

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
						sqlText = " update ";
						sqlText = sqlText + "\t\tdepartmentTable ";
						sqlText = sqlText + " set ";
						sqlText = sqlText + "\t\td_code = @d_code, ";
						sqlText = sqlText + "\t\td_name = @d_name, ";
						sqlText = sqlText + "\t\td_memo = @d_memo ";
						sqlText = sqlText + "\twhere ";
						sqlText = sqlText + "\t\td_no = @d_no ";
                        
						// OLE DB binds parameters by position, so they are added in the order they
						// appear in the SQL, with @d_no last for the where clause.
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlText,oleDbConnection1);
						oleDbCommand1.Parameters.Add("@d_code",dw_list.GetItemString(i,"d_code"));
						oleDbCommand1.Parameters.Add("@d_name",dw_list.GetItemString(i,"d_name"));
						if (dw_list.GetItemString(i,"d_memo").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@d_memo"," ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@d_memo",dw_list.GetItemString(i,"d_memo"));
						}
						oleDbCommand1.Parameters.Add("@d_no",dw_list.GetItemDouble(i,"d_no"));

						// An update failure is only reported, and the loop goes on to the next
						// rows.
						try
						{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message);
						}
						oleDbCommand1.Dispose();
					}
				}

			}
			oleDbConnection1.Close();

			// Reloading brings the grid back in line with the table, including the d_no values of
			// inserted rows, which the insert does not supply.
			loadData();

			MessageBox.Show("저장하였습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Only "N" rows become "U", so a new row keeps "I" and is still inserted, not updated.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if (!ib_retrieve)
			{
				if (dw_list.GetItemString(e.RowNumber,"row_status") == "N")
				{
					dw_list.SetItemString(e.RowNumber,"row_status","U");
				}
			}
		}

		/// <summary>
		/// Moves the highlight from the old row to the new one. The bounds check skips an old row
		/// number that no longer exists, such as one just deleted.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (!ib_retrieve)
			{
				if (dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount+1) {
					dw_list.SelectRow(e.CurrentRowNumber,false);
				}

				if (e.NewRowNumber > 0) {
					dw_list.SelectRow(e.NewRowNumber,true);
				}
			}
		}


		/// <summary>
		/// Double-clicking a header object whose name ends in "_tt1" or "_tt2" sorts by the column
		/// named by the rest of it. For example, "d_name_tt1" sorts on d_name. The direction flips
		/// on every such double click, even when the column changes.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string aa = dw_list.ObjectUnderMouse.Gob.Name;
			if (aa.EndsWith("_tt1") || aa.EndsWith("_tt2"))
			{
				if (is_sortType == "d") {
					is_sortType = "a";
				} else {
					is_sortType = "d";
				}
                
				is_sort = aa.Replace("_tt1","").Replace("_tt2","");

				sortList();
												
			}			
		}

		/// <summary>
		/// Adds codeid ascending as a second key unless codeid is already the sort column, for
		/// example "d_code a, codeid a". An empty grid is not sorted.
		/// </summary>
		private void sortList()
		{
			if (dw_list.RowCount > 0) {
				if (is_sort != "codeid") {
					dw_list.SetSort(is_sort + " " + is_sortType + ", codeid a");
				} else {
					dw_list.SetSort(is_sort + " " + is_sortType);
				}
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Ctrl+Insert adds a row and Ctrl+Delete deletes one; F2 saves whatever modifier keys are
		/// held.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Insert)
			{
				if (e.Control)
				{
					labelAdd_Click(sender,null);
				}		
			}	
			else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				if (e.Control)
				{
					labelDelete_Click(sender,null);
				}		
			}	
			else if (e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				labelSave_Click(sender,null);
			}		

		
		}

		private void FormDepartmentManager_Activated(object sender, System.EventArgs e)
		{
			dw_list.Focus();
		}

		/// <summary>
		/// Records the press location only when the global mouse check flag is on.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}

			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}
			// Skips move events whose location has not changed, so F9 is sent once per real
			// movement.
			if (ip_nowMousePosition == e.Location) 
			{
				return;
			}
			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}


	}
}
