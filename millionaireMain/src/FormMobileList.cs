/*
 * A borderless dialog that lists names and phone numbers from two Jet database tables in a
 * DataWindow, lets the user tick rows and hands the ticked numbers back to the caller. Load opens
 * the connection, copies customerTable rows and then clientTable rows into the grid, closes the
 * connection and sorts the rows by name. The OK label collects the ticked numbers, strips their
 * spaces and sets the apply flag. After the form closes, the caller reads checkApply and
 * getNumbers. Dragging the background moves the window, using the grab point saved on mouse down.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;


namespace millionaireMain
{
	public class FormMobileList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelClose;
		/// <summary>
		/// Client offset of the cursor at mouse down. MouseMove subtracts it from the screen
		/// position so the grabbed point stays under the cursor. For example, a press at (30,10)
		/// with the cursor later at (500,300) puts the form at (470,290).
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// Set to true only by the OK label. The close, cancel and label3 clicks leave it false.
		/// </summary>
		private bool ib_apply = false;
		
		/// <summary>
		/// Stays null until OK is pressed, so getNumbers returns null after a cancel.
		/// </summary>
		private System.Collections.ArrayList ial_list;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Column and direction used by sortList. Because the direction starts at "d", the first
		/// header double-click flips it and sorts ascending.
		/// </summary>
		private string	is_sort = "mdate";
		private string	is_sortType = "d";
		private string	is_register = "";

		public FormMobileList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string	ls_path = System.Windows.Forms.Application.StartupPath;

			// When the folder setting equals the fixed marker string, the database file is taken
			// from the startup folder. Otherwise it is taken from the configured folder.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
				"Data Source=\"" + ls_path +
				"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
				"Data Source=\"" + millionaireMain.is_dbFolder +
				"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Set after InitializeComponent, so this runtime path replaces the library path the
			// designer assigned.
			this.dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_mobile_list";
			dw_list.SetRedrawOn();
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMobileList));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.labelOK = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.labelCancel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(50, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "휴대 전화 목록";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label2.Location = new System.Drawing.Point(9, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(177, 15);
			this.label2.TabIndex = 1;
			this.label2.Text = "선택란을 클릭해주십시오";
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(212, 15);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(20, 13);
			this.labelClose.TabIndex = 11;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// labelOK
			// 
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Image = ((System.Drawing.Image)(resources.GetObject("labelOK.Image")));
			this.labelOK.Location = new System.Drawing.Point(136, 470);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(76, 20);
			this.labelOK.TabIndex = 136;
			this.labelOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOK.Text = "확  인";
			this.labelOK.Click += new System.EventHandler(this.labelSendSms_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_mobile_list";
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\Example 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(2, 60);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(296, 402);
			this.dw_list.TabIndex = 1;
			this.dw_list.Text = "dataWindowControl2";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			// 
			// labelCancel
			// 
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
			this.labelCancel.Location = new System.Drawing.Point(216, 470);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(76, 20);
			this.labelCancel.TabIndex = 137;
			this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCancel.Text = "취  소";
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Location = new System.Drawing.Point(272, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(20, 13);
			this.label3.TabIndex = 138;
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// FormMobileList
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(300, 500);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormMobileList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAboutProject";
			this.Load += new System.EventHandler(this.FormMobileList_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMobileList_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMobileList_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FormMobileList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormMobileList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left) {
				int xp, yp;

				Point pt = Control.MousePosition;
				xp = pt.X - ipt_mousePoint.X;
				yp = Control.MousePosition.Y - ipt_mousePoint.Y;

				this.SetDesktopLocation(xp, yp);
			} 
		}

		private void FormMobileList_Load(object sender, System.EventArgs e)
		{
			string	ls_sql		= "";
			int		ll_Row		= 0;
			// Clears any existing rows so a repeated load does not duplicate entries.
			dw_list.Reset();

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			ls_sql  = " select ";
			ls_sql += "		customername, ctel2 ";
			ls_sql += "	from ";
			ls_sql += "		customerTable ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader odrReader = this.oleDbCommand1.ExecuteReader();

			while(odrReader.Read()) {
				// InsertRow(0) appends a row and returns its number. Both columns must hold
				// non-null text, because GetString throws on a database NULL.
				ll_Row = dw_list.InsertRow(0);
				dw_list.SetItemString(ll_Row, "m_name", odrReader.GetString(0));
				dw_list.SetItemString(ll_Row, "m_number", odrReader.GetString(1));
			}

			odrReader.Close();
			oleDbCommand1.Dispose();

			ls_sql  = " select ";
			ls_sql += "		clientName, tel2 ";
			ls_sql += "	from ";
			ls_sql += "		clientTable ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			odrReader = this.oleDbCommand1.ExecuteReader();

			while(odrReader.Read()) {
				ll_Row = dw_list.InsertRow(0);
				dw_list.SetItemString(ll_Row, "m_name", odrReader.GetString(0));
				dw_list.SetItemString(ll_Row, "m_number", odrReader.GetString(1));
			}

			odrReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Sorting is skipped for an empty grid, the same guard sortList uses.
			if(dw_list.RowCount > 0) {
				dw_list.SetSort("m_name a");
				dw_list.Sort();
			}
		}

		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void labelSendSms_Click(object sender, System.EventArgs e)
		{
			ib_apply		= true;
			// Commits a value still being edited, so a tick made just before clicking OK is
			// counted.
			dw_list.AcceptText();

			string	ls_toNumber = "";

			ial_list = new ArrayList();

			// DataWindow rows are numbered from 1, so the loop runs from 1 through RowCount.
			for(int ll_idx=1; ll_idx<(dw_list.RowCount+1); ll_idx++) {
				if(dw_list.GetItemString(ll_idx, "m_check") == "Y") {
					ls_toNumber = dw_list.GetItemString(ll_idx, "m_number").Trim();
					// Removes inner spaces as well, for example " 12 34 56 " becomes "123456".
					ls_toNumber = ls_toNumber.Replace(" ", "");
					ial_list.Add(ls_toNumber);
				}
			}

			this.Close();
		}

		/// <summary>
		/// Meant to be read after the form has closed, to tell OK apart from the other ways of
		/// closing.
		/// </summary>
		public bool checkApply()
		{
			return ib_apply;
		}

		public System.Collections.ArrayList getNumbers()
		{
			return ial_list;
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Mirrors the check box into the row highlight, so ticked rows appear selected.
			if(e.ColumnName == "m_check") {
				if(e.Data == "Y")
					dw_list.SelectRow(e.RowNumber, true);
				else
					dw_list.SelectRow(e.RowNumber, false);
			} 
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header objects are named after their column plus "_tt1" or "_tt2". Stripping the
			// suffix turns "m_name_tt1" into the sort column "m_name". The direction is shared by
			// all columns and flips on every header double-click.
			string	ls_ColumnName = dw_list.ObjectUnderMouse.Gob.Name;

			if(ls_ColumnName.EndsWith("_tt1") || ls_ColumnName.EndsWith("_tt2")) {
				if(is_sortType == "d")
					is_sortType = "a";
				else
					is_sortType = "d";

				is_sort = ls_ColumnName.Replace("_tt1", "").Replace("_tt2", "");

				sortList();
			}
		}

		private void sortList()
		{
			if(this.dw_list.RowCount > 0) {
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		private void label3_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
