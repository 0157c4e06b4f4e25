/*
 * Shows a maintenance window for the unitTable rows (unitno, unitname) of a Jet database file in a
 * Sybase DataWindow grid, and writes grid edits back through OleDb. loadData fills the grid, sorts
 * it and highlights the current row. The add, delete and save handlers, reached by the labels or
 * by keyboard shortcuts, change rows and the table. Each row carries a row_status column: "I" for
 * rows added here, "U" set by the ItemChanged handler on "N" rows, and "N" rows skipped on save.
 * ib_retrieve is set around programmatic grid changes so the ItemChanged and RowFocusChanging
 * handlers ignore them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// FormUnitManager에 대한 요약 설명입니다.
	/// </summary>
	public class FormUnitManager : System.Windows.Forms.Form
	{
		#region Designer generated code
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		#endregion
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// True while code fills or inserts grid rows, so dw_list_ItemChanged and
		/// dw_list_RowFocusChanging return at once.
		/// </summary>
		private bool ib_retrieve;
		private bool ib_saved=false;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Last mouse position seen over the grid; dw_list_MouseMove compares against it so a move
		/// event at an unchanged point does nothing.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition=System.Windows.Forms.Control.MousePosition;
		/// <summary>
		/// Sort column and direction for sortList; with these values the sort is "unitname a,
		/// codeid a".
		/// </summary>
		private string is_sort="unitname", is_sortType="a";

		public FormUnitManager()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string  ls_projectFolder=System.Windows.Forms.Application.StartupPath;
			
			
			// When the static folder setting on millionaireMain equals this literal, the database
			// file is read from the startup folder; otherwise it is read from the folder that
			// setting names.
			if(millionaireMain.is_dbFolder=="기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_projectFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			
			
			// Replaces the library path and DataWindow object set in InitializeComponent, so the
			// grid uses millionaire.pbl next to the executable.
			dw_list.LibraryList = ls_projectFolder + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_unit_manager";						
			//데이터 윈도우 초기화
			dw_list.SetRedrawOn();

		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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
		/// 이 메서드의 내용을
		/// 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnitManager));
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
			this.panel2.Size = new System.Drawing.Size(414, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(321, 8);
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
			this.labelAdd.Location = new System.Drawing.Point(167, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "단위 추가";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(244, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_code_manager";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(414, 355);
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
			this.panel1.Size = new System.Drawing.Size(414, 355);
			this.panel1.TabIndex = 136;
			// 
			// FormUnitManager
			// 
			this.ClientSize = new System.Drawing.Size(414, 391);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormUnitManager";
			this.ShowInTaskbar = false;
			this.Text = "규격(단위) 관리";
			this.Load += new System.EventHandler(this.FormUnitManager_Load);
			this.Activated += new System.EventHandler(this.FormUnitManager_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormUnitManager_Load(object sender, System.EventArgs e)
		{
			loadData();
		}
		private void loadData() {
			string ls_sqlQuery="";
			int i;

			ls_sqlQuery=" select ";
			ls_sqlQuery=ls_sqlQuery+"		unitno, unitname ";
			ls_sqlQuery=ls_sqlQuery+"	from ";
			ls_sqlQuery=ls_sqlQuery+"		unitTable ";

			// The connection is opened only when closed and is closed again after the read, so
			// each handler opens its own.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			oleDbCommand1=new System.Data.OleDb.OleDbCommand(ls_sqlQuery,oleDbConnection1);
			System.Data.OleDb.OleDbDataReader oleDbDataReader1=oleDbCommand1.ExecuteReader();
			
			dw_list.SetRedrawOff();
			// Set before Reset and the inserts so the row-change handlers do not treat loaded rows
			// as user edits.
			ib_retrieve=true;
			dw_list.Reset();

			while (oleDbDataReader1.Read()) {					
				// InsertRow(0) appends after the last row; each reader row becomes one grid row,
				// so the displayed order comes from sortList, not the query.
				i=dw_list.InsertRow(0);				
				dw_list.SetItemDouble(i,"unitno",oleDbDataReader1.GetInt32(0));
				dw_list.SetItemString(i,"unitname",oleDbDataReader1.GetString(1));
			}
			
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			ib_retrieve=false;						
			// Sorting happens while redraw is still off, so the grid repaints once, already
			// ordered.
			sortList();
			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();

			if(dw_list.CurrentRow > 0)
				dw_list.SelectRow(dw_list.CurrentRow,true);
		}
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			// Suppresses the focus-change highlighting while the new row is added and focused, so
			// the highlight is set only once below.
			ib_retrieve=true;

			if(dw_list.CurrentRow > 0)
				dw_list.SelectRow(dw_list.CurrentRow,false);

			int li_row=dw_list.InsertRow(0);
			// Marks the row as new; labelSave_Click inserts it and labelDelete_Click removes it
			// from the grid without touching the table.
			dw_list.SetItemString(li_row,"row_status","I");						
			dw_list.SetRow(li_row);
			dw_list.SelectRow(li_row,true);
			
			ib_retrieve=false;
		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			string ls_sqlQuery="";

			if(dw_list.RowCount==0) {
				MessageBox.Show("삭제할 자료가 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			if(dw_list.CurrentRow < 0) {
				MessageBox.Show("삭제할 단위를 우선 선택해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			if(MessageBox.Show("정말로 삭제하시겠습니까 ?","obsatec 간편장부",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.No) 
				return;
			
			//현재 신규 데이터인 경우
			if(dw_list.GetItemString(dw_list.CurrentRow,"row_status") == "I") {
				dw_list.DeleteRow(dw_list.CurrentRow);

				if(dw_list.CurrentRow > 0)
					dw_list.SelectRow(dw_list.CurrentRow,true);

				return;
			}
				
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			ls_sqlQuery=" delete ";
			ls_sqlQuery=ls_sqlQuery+"		from unitTable ";
			ls_sqlQuery=ls_sqlQuery+"	where ";
			// The key comes from the grid's unitNo value, read as a double and converted to text
			// into the statement.
			ls_sqlQuery=ls_sqlQuery+"		unitNo = "+dw_list.GetItemDouble(dw_list.CurrentRow,"unitNo").ToString();

			oleDbCommand1=new System.Data.OleDb.OleDbCommand(ls_sqlQuery,oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			
			oleDbConnection1.Close();

			dw_list.DeleteRow(dw_list.CurrentRow);

			if(dw_list.CurrentRow > 0)
				dw_list.SelectRow(dw_list.CurrentRow,true);
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			int li_cnt=0;
			dw_list.AcceptText();
			string ls_sqlQuery="";

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			// First pass only validates: it counts rows whose status is not "N" and stops the save
			// at the first row with a duplicate or blank name. For example, if rows 1 and 3 both
			// hold "kg", the check stops at i=1, j=3 before anything is written.
			for(int i=1; i <= dw_list.RowCount; i++) {
				/* 같은 단위가 있는 지 체크한다. */									
				if(dw_list.GetItemString(i,"row_status") != "N") 
					li_cnt++;

				for(int j=1; j <= dw_list.RowCount; j++) {
					// Compares every row with every other row, so each duplicate pair is found
					// twice, but the first match already returns.
					if(dw_list.GetItemString(i,"unitname")==dw_list.GetItemString(j, "unitname") && i!=j) {
						oleDbConnection1.Close();
						MessageBox.Show("단위가 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
						return;					
					}
				}

				/* 단위를 입력했는지 체크한다. */
				if(dw_list.IsItemNull(i,"unitname")) {
					MessageBox.Show("단위를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
					return;
				}

				if(dw_list.GetItemString(i,"unitname").ToString().Trim()=="") {
					MessageBox.Show("단위를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
					return;
				}
			}

			

			// Nothing is written when every row still has status "N".
			if(li_cnt==0) {
				MessageBox.Show("저장할 내용이 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
				return;					
			}
						
			// Second pass writes each changed row: status "I" becomes an INSERT that leaves unitno
			// to the table, any other status that is not "N" becomes an UPDATE by unitno.
			for(int i=1; i <= dw_list.RowCount; i++) {
				//상태가 변하지 않은 data
				if(dw_list.GetItemString(i,"row_status") == "N")
					continue;

				//상태가 신규 data
				if(dw_list.GetItemString(i, "row_status") == "I") {
						ls_sqlQuery=" insert into unitTable ";
						ls_sqlQuery=ls_sqlQuery+"		(unitname) ";
						ls_sqlQuery=ls_sqlQuery+"	values ";
						ls_sqlQuery=ls_sqlQuery+"		(@unitname) ";

						oleDbCommand1=new System.Data.OleDb.OleDbCommand(ls_sqlQuery,oleDbConnection1);
						oleDbCommand1.Parameters.Add("@unitname",dw_list.GetItemString(i,"unitname"));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
				//상태가 수정된 data
				}else {
					ls_sqlQuery=" update ";
					ls_sqlQuery=ls_sqlQuery+"		unitTable ";
					ls_sqlQuery=ls_sqlQuery+" set ";
					ls_sqlQuery=ls_sqlQuery+"		unitname = @unitname ";
					ls_sqlQuery=ls_sqlQuery+"	where ";
					ls_sqlQuery=ls_sqlQuery+"		unitno = @unitno ";
					
					oleDbCommand1=new System.Data.OleDb.OleDbCommand(ls_sqlQuery,oleDbConnection1);
					oleDbCommand1.Parameters.Add("@unitname",dw_list.GetItemString(i,"unitname"));
					oleDbCommand1.Parameters.Add("@unitno",dw_list.GetItemDouble(i,"unitno"));

					// Only UPDATE errors are caught here; the message is shown and the loop goes
					// on to the next row.
					try {
						oleDbCommand1.ExecuteNonQuery();
					}catch (Exception ex) 
					{
						System.Windows.Forms.MessageBox.Show(ex.Message);
					}

					oleDbCommand1.Dispose();
				}

			}
			
			oleDbConnection1.Close();

			// Reloading rebuilds the grid from the table, so inserted rows show the unitno the
			// table gave them.
			loadData();
			MessageBox.Show("저장하였습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve)
				return;			

			// Only "N" rows change to "U"; "I" rows keep their status so they are still inserted
			// on save.
			if(dw_list.GetItemString(e.RowNumber,"row_status")=="N") {
				dw_list.SetItemString(e.RowNumber,"row_status","U");
			}		
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve)
				return;			
			if(dw_list.RowCount > 0) {			
				// The old row number is checked to lie between 1 and RowCount before its highlight
				// is cleared.
				if(e.CurrentRowNumber > 0 && e.CurrentRowNumber < (dw_list.RowCount+1))
					dw_list.SelectRow(e.CurrentRowNumber,false);

			}

			if(e.NewRowNumber > 0)
				dw_list.SelectRow(e.NewRowNumber,true);
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Sorts by is_sort and is_sortType; when is_sort is not "codeid", codeid ascending is
		/// added as a tie-breaker.
		/// </summary>
		private void sortList() {
			if(dw_list.RowCount > 0) {
				if(is_sort != "codeid") {
					dw_list.SetSort(is_sort + " " + is_sortType +", codeid a");
				}
				else {
					dw_list.SetSort(is_sort + " " + is_sortType);
				}
				
				dw_list.Sort();
			}
		}
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+Insert adds a row, Ctrl+Delete deletes the current row, and F2 saves, by
			// calling the label handlers with null event arguments.
			if(e.KeyCode == System.Windows.Forms.Keys.Insert) {
				if(e.Control)
				{
					labelAdd_Click(sender,null);
				}
			} else if(e.KeyCode ==System.Windows.Forms.Keys.Delete) {
				if(e.Control)
				{
					labelDelete_Click(sender,null);
				}
			} else if(e.KeyCode == System.Windows.Forms.Keys.F2) {				
				labelSave_Click(sender,null);
			}		
		}

		private void FormUnitManager_Activated(object sender, System.EventArgs e)
		{
			dw_list.Focus();
		}

		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse tracking runs only while the static flag on millionaireMain is set.
			if(!millionaireMain.ib_checkDwByMouse)
				return;
		
			ip_nowMousePosition=e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)
				return;

			if(ip_nowMousePosition==e.Location)
				return;

			ip_nowMousePosition=e.Location;

			// Each move to a new point over the grid sends an F9 keystroke to the active window.
			SendKeys.Send("{F9}");
		}
	}
}
