/*
 * A borderless, always-on-top form that shows the visible rows of the projectManager table in a
 * DataWindow and lets the user add, edit, hide and save them. loadData reads the table into
 * dw_list through an OleDbDataReader and then sorts it. Each row's edit state is kept in its
 * "row_status" column: ItemChanged turns "N" into "U", labelAdd marks new rows "I", and labelSave
 * writes every row that is not "N" as an insert or an update. Deleting a stored row only hides it
 * in the table. The connection is opened at the start of each operation and closed when it ends,
 * and checkSaved reports whether any write happened.
 */
using System;
using System.Drawing;
using Sybase.DataWindow;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Data.SqlClient;

namespace millionaireMain
{
	public class FormQuickProjectManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set while code fills or inserts rows itself, so that ItemChanged and RowFocusChanging
		/// return at once instead of marking rows or moving the highlight.
		/// </summary>
		private bool ib_retrieve;
		/// <summary>
		/// Becomes true after a stored row is hidden or a save completes, and is never reset;
		/// checkSaved returns it.
		/// </summary>
		private bool ib_saved = false;
		/// <summary>
		/// Cursor offset inside the pressed control, taken on mouse down and used by the drag in
		/// FormQuickProjectManager_MouseMove.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelClose;
		/// <summary>
		/// sortList joins this column with the direction in is_sortType, giving for example "p_name
		/// a, codeid a".
		/// </summary>
		private string is_sort = "p_name";
		private string is_sortType = "a";
		/// <summary>
		/// Last cursor location seen over dw_list, so dw_list_MouseMove can ignore events where the
		/// cursor has not moved.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
		private System.ComponentModel.Container components = null;

		public FormQuickProjectManager()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			string	ls_path;
			ls_path = Application.StartupPath;

			// The database file is Millionaire.dtz, opened through Jet 4.0. It is taken from the
			// application folder when is_dbFolder holds the default-folder marker, and from the
			// configured folder otherwise.
			if(millionaireMain.is_dbFolder=="기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + ls_path + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Replaces the library path set in InitializeComponent with the millionaire.pbl next
			// to the executable.
			dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_project_manager_mini";	
			dw_list.SetRedrawOn();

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuickProjectManager));
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label1 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(321, 38);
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
			this.labelAdd.Location = new System.Drawing.Point(162, 38);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "추 가";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(241, 38);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_project_manager_mini";
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(2, 65);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_list.Size = new System.Drawing.Size(417, 354);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(50, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(180, 15);
			this.label1.TabIndex = 132;
			this.label1.Text = "프로젝트를 관리합니다.";
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormQuickProjectManager_MouseMove);
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormQuickProjectManager_MouseDown);
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(392, 7);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(23, 18);
			this.labelClose.TabIndex = 133;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// FormQuickProjectManager
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(420, 420);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.labelDelete);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelAdd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormQuickProjectManager";
			this.ShowInTaskbar = false;
			this.Text = "계정 관리";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormQuickProjectManager_Load);
			this.Activated += new System.EventHandler(this.FormQuickProjectManager_Activated);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormQuickProjectManager_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormQuickProjectManager_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormQuickProjectManager_Load(object sender, System.EventArgs e)
		{
			loadData();
		}
		/// <summary>
		/// Clears dw_list and refills it with the rows whose p_visible is 'Y'. GetInt32 and
		/// GetString throw on any other type, so p_no must hold integers and the four text columns
		/// must not be null. InsertRow(0) appends each row at the end, and sortList then sets the
		/// final order.
		/// </summary>
		private void loadData()
		{
			string		ls_sql = "";
			int		i;
			
			
			ls_sql="";
			ls_sql+=" select ";
			ls_sql+="		p_no, p_person, p_memo, p_status, p_name ";
			ls_sql+="	from ";
			ls_sql+="		projectManager ";
			ls_sql+=" where ";
			ls_sql+="		p_visible = 'Y'";
			ls_sql+="	order by p_name asc ";

			if(oleDbConnection1.State==System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader	dr = oleDbCommand1.ExecuteReader();
			// Raised before Reset and the SetItem calls so that the filled rows are not marked "U"
			// by ItemChanged.
			ib_retrieve = true;

			dw_list.SetRedrawOff();
			dw_list.Reset();

			while(dr.Read())
			{
				i = dw_list.InsertRow(0);

				dw_list.SetItemDouble(i, "p_no", Convert.ToDouble(dr.GetInt32(0)));
				dw_list.SetItemString(i, "p_person", dr.GetString(1));
				dw_list.SetItemString(i, "p_memo", dr.GetString(2));
				dw_list.SetItemString(i, "p_status", dr.GetString(3));
				dw_list.SetItemString(i, "p_name", dr.GetString(4));
			}				
			dr.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			sortList();

			ib_retrieve = false;
			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();

			// Highlights the current row again after the redraw, if there is one, so that the
			// selection matches the focus.
			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}

		}

		/// <summary>
		/// Appends an empty row marked "I", so labelSave inserts it rather than updating it. The
		/// flag stays raised while SetRow moves the focus, which keeps RowFocusChanging from
		/// changing the highlight that is set here.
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
			// Commits any pending edit, so that the name read further down is the value the user
			// typed.
			dw_list.AcceptText();
			string ls_sql = "";

			if(dw_list.RowCount==0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(dw_list.CurrentRow<0)
			{
				MessageBox.Show("삭제할 프로젝트를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)==DialogResult.No)
			{
				return;
			}
			// A row that was never saved is only removed from the list; no SQL runs and ib_saved
			// is left unchanged.
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status")=="I")
			{
				dw_list.DeleteRow(dw_list.CurrentRow);
				if(dw_list.CurrentRow>0)
				{
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
				return;
			}
			
			if(oleDbConnection1.State==System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// A stored row is hidden rather than removed: p_visible 'N' keeps loadData from
			// reading it, and the name is wrapped in brackets. For example, "Alpha" becomes
			// "[Alpha]", so the hidden row's name no longer equals the original.
			ls_sql = " update ";
			ls_sql+="		projectManager ";
			ls_sql+="	set ";
			ls_sql+="		p_name = @p_name, ";
			ls_sql+="		p_visible = 'N' ";
			ls_sql+="	where ";
			ls_sql+="		p_no = @p_no";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// OleDbCommand binds parameters by position for text commands, so they must be added
			// in the order of their placeholders: @p_name, then @p_no.
			oleDbCommand1.Parameters.Add("@p_name", "[" + dw_list.GetItemString(dw_list.CurrentRow, "p_name") + "]");
			oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(dw_list.CurrentRow, "p_no"));
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			dw_list.DeleteRow(dw_list.CurrentRow);
			if(dw_list.CurrentRow>0)
			{
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
			ib_saved = true;
		}

		/// <summary>
		/// Works in two passes. The validation pass counts the rows that are not "N" and stops
		/// before any write if two names match, or if a name is null or blank. For example, names
		/// "A", "B", "A" fail when row 1 is compared with row 3. The write pass then inserts the
		/// "I" rows and updates every other row that is not "N".
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{


			int ll_cnt = 0;
			dw_list.AcceptText();
			string ls_sql = "";

			if(oleDbConnection1.State==System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}


			// The inner loop compares each row with every other row, so this pass costs RowCount
			// squared comparisons.
			for(int i = 1; i<dw_list.RowCount+1;i ++)
			{
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
					ll_cnt ++;
				}
				for(int j= 1; j<dw_list.RowCount+1;j ++)
				{
					if(dw_list.GetItemString(i, "p_name")==dw_list.GetItemString(j, "p_name")&& i!=j)
					{
						oleDbConnection1.Close();
						MessageBox.Show("프로젝트명이 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				if(dw_list.IsItemNull(i, "p_name"))
				{
					MessageBox.Show("프로젝트명을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if(dw_list.GetItemString(i, "p_name").ToString().Trim()=="")
				{
					MessageBox.Show("프로젝트명을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}





			
			// If every row is still "N", nothing is written.
			if(ll_cnt==0)
			{
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}



			for(int ll_pos=1;ll_pos < dw_list.RowCount +1; ll_pos++)
			{
				if(dw_list.GetItemString(ll_pos, "row_status") == "N")
				{
					continue;
				}
				// Inserts send no p_no. The reload at the end reads each row's p_no back from the
				// table.
				if(dw_list.GetItemString(ll_pos, "row_status") == "I")
				{
					ls_sql=" insert into projectManager ";
					ls_sql+="		(p_person, p_memo, p_status, p_name) ";
					ls_sql+="	values ";
					ls_sql+="		(@p_person, @p_memo, @p_status, @p_name) ";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					// A blank or whitespace-only person or memo is stored as a single space. For
					// example, "  " is saved as " ".
					if(dw_list.GetItemString(ll_pos, "p_person").Trim()=="")
					{
						oleDbCommand1.Parameters.Add("@p_person", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@p_person", dw_list.GetItemString(ll_pos, "p_person"));
					}

					if(dw_list.GetItemString(ll_pos, "p_memo").Trim()=="")
					{
						oleDbCommand1.Parameters.Add("@p_memo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@p_memo", dw_list.GetItemString(ll_pos, "p_memo"));
					}
					oleDbCommand1.Parameters.Add("@p_status", dw_list.GetItemString(ll_pos, "p_status"));
					oleDbCommand1.Parameters.Add("@p_name", dw_list.GetItemString(ll_pos, "p_name"));
					

					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					continue;
				}
				ls_sql=" update ";
				ls_sql+="		projectManager ";
				ls_sql+=" set ";
				ls_sql+="		p_person = @p_person, ";
				ls_sql+="		p_memo = @p_memo, ";
				ls_sql+="		p_status = @p_status, ";
				ls_sql+="		p_name = @p_name ";
				ls_sql+="	where ";
				ls_sql+="		p_no = @p_no ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				if(dw_list.GetItemString(ll_pos, "p_person").Trim()=="")
				{
					oleDbCommand1.Parameters.Add("@p_person", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@p_person", dw_list.GetItemString(ll_pos, "p_person"));
				}

				if(dw_list.GetItemString(ll_pos, "p_memo").Trim()=="")
				{
					oleDbCommand1.Parameters.Add("@p_memo", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@p_memo", dw_list.GetItemString(ll_pos, "p_memo"));
				}
				oleDbCommand1.Parameters.Add("@p_status", dw_list.GetItemString(ll_pos, "p_status"));
				oleDbCommand1.Parameters.Add("@p_name", dw_list.GetItemString(ll_pos, "p_name"));
				oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(ll_pos, "p_no"));

				// Only the update is wrapped here: a failing update shows its message and the loop
				// goes on to the next row.
				try 
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (Exception error)
				{
					MessageBox.Show(error.Message);
				}
				
				oleDbCommand1.Dispose();

			}
			oleDbConnection1.Close();
			// The reload replaces every row, which clears the "I" and "U" marks and brings in the
			// table's values.
			loadData();

			ib_saved = true;
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public bool checkSaved()
		{
			return ib_saved;
		}

		/// <summary>
		/// Only "N" rows become "U". "I" rows keep their mark so that labelSave still inserts them.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve==true)
			{
				return;
			}

			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		/// <summary>
		/// Moves the highlight from the old row to the new one. The old row number is checked
		/// against RowCount so that SelectRow is never given a row outside the list.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return;
			}
			if(dw_list.RowCount>0)
			{
				if(e.CurrentRowNumber>0 && e.CurrentRowNumber < dw_list.RowCount+1)
				{
					dw_list.SelectRow(e.CurrentRowNumber, false);
				}
			}
			if(e.NewRowNumber>0)
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Sorts by the chosen column and direction, then by codeid ascending. An empty list is
		/// left as it is.
		/// </summary>
		private void sortList()
		{
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType + ", codeid a");
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Ctrl+Insert adds a row, Ctrl+Delete deletes one and F2 saves. The handlers receive null
		/// event args, which none of them reads.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control)
				{
					this.labelAdd_Click(sender, null);
					return;
				}
			}

			if(e.KeyCode == Keys.Delete)
			{
				if(e.Control)
				{
					this.labelDelete_Click(sender, null);
					return;
				}
			}
			
			if(e.KeyCode == Keys.F2)
			{
				this.labelSave_Click(sender, null);
				return;
			}
		}

		/// <summary>
		/// Each activation gives focus to the grid, so the keyboard shortcuts reach
		/// DataWindowKeyDown.
		/// </summary>
		private void FormQuickProjectManager_Activated(object sender, System.EventArgs e)
		{
			dw_list.Focus();
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}



		/// <summary>
		/// Shared by the form and label1; the offset is taken relative to whichever of the two
		/// received the press.
		/// </summary>
		private void FormQuickProjectManager_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint.X = e.X;
			ipt_mousePoint.Y = e.Y;
		}

		/// <summary>
		/// While the left button is held, the form is placed so the grab offset stays under the
		/// cursor. A cursor at (500,300) with an offset of (40,10) puts the form at (460,290).
		/// </summary>
		private void FormQuickProjectManager_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int		li_x;
			int		li_y;

			if(e.Button == MouseButtons.Left)
			{
				Point pt = Control.MousePosition;
				li_x = pt.X - ipt_mousePoint.X;       
				li_y = Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(li_x, li_y);
			}	
		}

		/// <summary>
		/// Only records the position when millionaireMain.ib_checkDwByMouse is set.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}
		
			ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// When ib_checkDwByMouse is set, every real change of cursor position over dw_list sends
		/// an F9 keystroke to the active window. Repeated events at the same location are ignored.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse)
			{
				return;
			}

			if(ip_nowMousePosition == e.Location)
			{
				return;
			} 
			ip_nowMousePosition = e.Location;

			SendKeys.Send("{F9}");
		}	

	}
}
