/*
 * Runs the tray-resident main window of a sticky-note program. It reads every note row from a Jet
 * database through OLE DB, lists each note's id, skinType flag and one-line text in a DataWindow
 * list, and opens a FormPostIt window for notes whose skinType is "1". Open note windows are owned
 * by this form and also kept in ia_list: OwnedForms drives showing and top-most handling, while
 * ia_list drives applying postItSetup display options and saving on exit. Each database method
 * opens the shared connection, replaces the shared command and closes both when done, while
 * ib_retrieve mutes list-edit handling as rows are filled. Closing only hides the form unless
 * ib_closeChk has been set by the tray Close item, closePostIt or a session-end message.
 */
using System;
using System.IO;

using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

namespace PostIt
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form {
		 
		/// <summary>
		/// When true, Form1_Closing lets the close go through; otherwise a close only hides the
		/// form. Set in WndProc on session end, in menuClose_Click and in closePostIt.
		/// </summary>
		private bool ib_closeChk = false;
		/// <summary>
		/// True while the load methods fill dw_list, so dw_list_ItemChanged does not write rows
		/// that code is inserting back to the database.
		/// </summary>
		private bool ib_retrieve = false;
		private string is_nowDir = "";
		
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuHomepage;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuMain;
		private System.Windows.Forms.MenuItem menuClose;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		
		/// <summary>
		/// Shared by every query method; each one opens it and closes it before returning, so these
		/// methods must not overlap.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command in each query method and disposed at the end of that method.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MenuItem menuScreen;
		private Sybase.DataWindow.DataWindowControl dw_list;
		
		/// <summary>
		/// Note windows opened by this form. It is created in loadPostIt(), and loadPostIt(int),
		/// newPostIt and labelNew_Click add to it, so they depend on Form1_Load having run
		/// loadPostIt() first.
		/// </summary>
		private System.Collections.ArrayList ia_list;
		/// <summary>
		/// Form position and cursor position captured on mouse down; Form1_MouseMove moves the form
		/// by the cursor's travel since that point.
		/// </summary>
		private System.Drawing.Point ipt_formLocation;
		private System.Drawing.Point ipt_mousePoint;
		
		public Form1()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
			is_nowDir = System.Windows.Forms.Application.StartupPath;
			
			//현지 드라이브를 탐색해서 현재 프로그램이 실행중인 
			//드라이브를 연다
			System.String ls_drive = "";
			// The startup path serves as the folder for both the database file and the DataWindow
			// library.
			System.String ls_buffer = System.Windows.Forms.Application.StartupPath;
 			String[] drives = Directory.GetLogicalDrives();
			
			ls_drive = "C";
			
			if( ls_drive == "C" )
			{
				ls_drive = ls_buffer;
			}
				
			// Set after InitializeComponent, so it replaces the connection string assigned there
			// with one whose Data Source is built from ls_drive, which is the startup path.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_drive + "\\\\lanrerelPostIt.dll\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
		
			// Likewise replaces the library path assigned in InitializeComponent with one under
			// the startup folder, before the list object is named.
			dw_list.LibraryList   = ls_buffer + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_postit_main";
			
		}
		
        
		// 사용중인 모든 리소스를 정리합니다.
		protected override void Dispose( bool disposing )
		{
			// Managed parts are released only on explicit disposal; the tray icon is disposed
			// along with the container.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}  
	
				if (notifyIcon1 != null) 
				{
					notifyIcon1.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.menuMain = new System.Windows.Forms.MenuItem();
			this.menuScreen = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHomepage = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.labelClose = new System.Windows.Forms.Label();
			this.labelAllPostIt = new System.Windows.Forms.Label();
			this.labelNew = new System.Windows.Forms.Label();
			this.labelHomepage = new System.Windows.Forms.Label();
			this.labelSaveSetup = new System.Windows.Forms.Label();
			this.labelHideSetup = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "메모랩 - 포스트잇";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuNew,
																						 this.menuMain,
																						 this.menuScreen,
																						 this.menuItem2,
																						 this.menuHelp,
																						 this.menuHomepage,
																						 this.menuItem3,
																						 this.menuClose});
			// 
			// menuNew
			// 
			this.menuNew.Index = 0;
			this.menuNew.Text = "새 포스트잇 작성";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// menuMain
			// 
			this.menuMain.Index = 1;
			this.menuMain.Text = "포스트잇 환경설정";
			this.menuMain.Click += new System.EventHandler(this.menuMain_Click);
			// 
			// menuScreen
			// 
			this.menuScreen.Index = 2;
			this.menuScreen.Text = "모든 실행 포스트잇 화면 위로";
			this.menuScreen.Click += new System.EventHandler(this.menuScreen_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 4;
			this.menuHelp.Text = "도움말";
			this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
			// 
			// menuHomepage
			// 
			this.menuHomepage.Index = 5;
			this.menuHomepage.Text = "메모랩 홈페이지";
			this.menuHomepage.Click += new System.EventHandler(this.menuHomepage_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 6;
			this.menuItem3.Text = "-";
			// 
			// menuClose
			// 
			this.menuClose.Index = 7;
			this.menuClose.Text = "종료";
			this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database L" +
				"ocking Mode=1;Data Source=\"lanrerelPostIt.dll\";Mode=Share Deny None;Jet OLEDB:Engin" +
				"e Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB" +
				":SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact W" +
				"ithout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Sy" +
				"stem Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;J" +
				"et OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=" +
				"1";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 50;
			this.toolTip1.ReshowDelay = 100;
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(216, 16);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(13, 13);
			this.labelClose.TabIndex = 16;
			this.toolTip1.SetToolTip(this.labelClose, "포스트잇을 종료합니다");
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// labelAllPostIt
			// 
			this.labelAllPostIt.BackColor = System.Drawing.Color.Transparent;
			this.labelAllPostIt.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAllPostIt.Image = ((System.Drawing.Image)(resources.GetObject("labelAllPostIt.Image")));
			this.labelAllPostIt.Location = new System.Drawing.Point(47, 280);
			this.labelAllPostIt.Name = "labelAllPostIt";
			this.labelAllPostIt.Size = new System.Drawing.Size(19, 21);
			this.labelAllPostIt.TabIndex = 17;
			this.toolTip1.SetToolTip(this.labelAllPostIt, "모든 실행중인 포스트잇을 화면위로 띄웁니다");
			this.labelAllPostIt.Click += new System.EventHandler(this.labelAllPostIt_Click);
			// 
			// labelNew
			// 
			this.labelNew.BackColor = System.Drawing.Color.Transparent;
			this.labelNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelNew.Image = ((System.Drawing.Image)(resources.GetObject("labelNew.Image")));
			this.labelNew.Location = new System.Drawing.Point(22, 280);
			this.labelNew.Name = "labelNew";
			this.labelNew.Size = new System.Drawing.Size(17, 21);
			this.labelNew.TabIndex = 18;
			this.toolTip1.SetToolTip(this.labelNew, "새 포스트잇을 작성합니다");
			this.labelNew.Click += new System.EventHandler(this.labelNew_Click);
			// 
			// labelHomepage
			// 
			this.labelHomepage.BackColor = System.Drawing.Color.Transparent;
			this.labelHomepage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelHomepage.Image = ((System.Drawing.Image)(resources.GetObject("labelHomepage.Image")));
			this.labelHomepage.Location = new System.Drawing.Point(99, 280);
			this.labelHomepage.Name = "labelHomepage";
			this.labelHomepage.Size = new System.Drawing.Size(18, 20);
			this.labelHomepage.TabIndex = 19;
			this.toolTip1.SetToolTip(this.labelHomepage, "메모랩 홈페이지로 접속합니다");
			this.labelHomepage.Click += new System.EventHandler(this.labelHomepage_Click);
			// 
			// labelSaveSetup
			// 
			this.labelSaveSetup.BackColor = System.Drawing.Color.Transparent;
			this.labelSaveSetup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSaveSetup.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveSetup.Image")));
			this.labelSaveSetup.Location = new System.Drawing.Point(73, 280);
			this.labelSaveSetup.Name = "labelSaveSetup";
			this.labelSaveSetup.Size = new System.Drawing.Size(21, 23);
			this.labelSaveSetup.TabIndex = 20;
			this.toolTip1.SetToolTip(this.labelSaveSetup, "포스트잇 환경을 설정합니다");
			this.labelSaveSetup.Click += new System.EventHandler(this.labelSaveSetup_Click);
			// 
			// labelHideSetup
			// 
			this.labelHideSetup.BackColor = System.Drawing.Color.Transparent;
			this.labelHideSetup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelHideSetup.Image = ((System.Drawing.Image)(resources.GetObject("labelHideSetup.Image")));
			this.labelHideSetup.Location = new System.Drawing.Point(200, 17);
			this.labelHideSetup.Name = "labelHideSetup";
			this.labelHideSetup.Size = new System.Drawing.Size(13, 13);
			this.labelHideSetup.TabIndex = 21;
			this.toolTip1.SetToolTip(this.labelHideSetup, "포스트잇 메인 화면을 최소화합니다");
			this.labelHideSetup.Click += new System.EventHandler(this.labelHideSetup_Click);
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_postit_main";
			this.dw_list.LibraryList = "E:\\Project\\메모랩 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(23, 37);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(206, 231);
			this.dw_list.TabIndex = 23;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label1.ForeColor = System.Drawing.Color.Gray;
			this.label1.Location = new System.Drawing.Point(144, 287);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 19);
			this.label1.TabIndex = 24;
			this.label1.Text = "www.memolab.example";
			this.toolTip1.SetToolTip(this.label1, "메모랩 홈페이지로 이동합니다");
			this.label1.Click += new System.EventHandler(this.labelHomepage_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.Location = new System.Drawing.Point(15, 9);
			this.label2.Name = "label2";
			this.label2.TabIndex = 25;
			this.toolTip1.SetToolTip(this.label2, "메모랩 홈페이지로 이동합니다");
			this.label2.Click += new System.EventHandler(this.labelHomepage_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(252, 321);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelAllPostIt);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.labelHideSetup);
			this.Controls.Add(this.labelSaveSetup);
			this.Controls.Add(this.labelHomepage);
			this.Controls.Add(this.labelNew);
			this.Controls.Add(this.labelClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "메모랩 포스트잇";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(253)), ((System.Byte)(230)));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Set in WndProc when the system asks whether the session may end.
		/// </summary>
		public static bool bEndSession = false;
		
		/// <summary>
		/// 해당 응용 프로그램의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this form, and closing it ends the program; this is why
			// Form1_Closing turns ordinary closes into a hide.
			Application.Run(new Form1());
		}
		
		protected override void WndProc(ref Message m)
		{
		// Listen for operating system messages

			switch(m.Msg)
			{
			// Setting ib_closeChk here lets a close that arrives during the session end pass
			// Form1_Closing instead of being cancelled.
			case unchecked((int)0x11):
				// The WM_QUERYENDSESSION message is sent when the user request that the system be shut down.
				bEndSession = true;
		
				ib_closeChk = true;
			break;
			
			// These cases do nothing; every message, including these, still reaches base.WndProc
			// below.
			case 0x10:
			break;
		   
			case 0x0016:
			break; 
		   
			case 0x0112:
			break;
			}
		   
			base.WndProc(ref m); // Pass message to default handler.
		}
		
		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		
	
		
		/// <summary>
		/// Display options that loadSetUp reads from the first five columns of postItSetup;
		/// applySetup passes the first four to every note.
		/// </summary>
		private string is_titleChk;
		private string is_resizeChk;
		private string is_wordwrapChk;
		private string is_scrollChk;
		private string is_startType;

		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}
		
		public String getNowDir(){
			return is_nowDir;
		}
		
		//포스트잇 목록 가져오기
		public void loadPostItList(){
			// Refills only the list. The query is the same as in loadPostIt(), but most columns
			// are read and discarded, and no note window is opened or changed.
			string	ls_sql;
			string	ls_postDate, ls_chk;
			string	ls_postMemoText;
			int	ll_id, ll_row;
			// Raised before rows are inserted, so the item changes these inserts cause are not
			// written back.
			ib_retrieve = true;
			
			//열기
			oleDbConnection1.Open();
			
			//sql
			ls_sql   = "select ";
			// The column order here fixes the ordinals read below: 0 is the id, 2 postDate, 3
			// skinType, 7 postMemoText, 10 topMost.
			ls_sql  += "\t\tpostItID, postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost ";
			ls_sql  += "from postIt ";
			
			//on ocmmand
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
			System.Data.OleDb.OleDbDataReader myDataReader	= oleDbCommand1.ExecuteReader();
			
			//datawindow
			dw_list.Reset();		
			
			while(myDataReader.Read()){
				ll_id = myDataReader.GetInt32( 0 );
				myDataReader.GetString( 1 );
				ls_postDate	= myDataReader.GetString( 2 );
				// IndexOf > 0 replaces the value with "-128" only when a ':' appears after the
				// first character; with no colon, or a colon only at position 0, the value is
				// kept.
				if( ls_postDate.IndexOf(":") > 0 ) {
					ls_postDate = "-128";
				}
				ls_chk 	 	= myDataReader.GetString( 3 );
				myDataReader.GetString( 4 );
				myDataReader.GetInt32( 5 );
				myDataReader.GetInt32( 6 );
				ls_postMemoText 	= myDataReader.GetString( 7 );
				myDataReader.GetInt32( 8 );
				myDataReader.GetInt32( 9 );
				myDataReader.GetString( 10 );
				
				// InsertRow returns the number of the new row, and the next three calls fill that
				// row.
				ll_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble(	ll_row, "postitid", 	Convert.ToDouble(ll_id)  );
				dw_list.SetItemString(	ll_row, "chk", ls_chk );
				// Line breaks become spaces so each memo fits on one list line; "a\nb" is shown as
				// "a b".
				dw_list.SetItemString(	ll_row, "postmemo", 	ls_postMemoText.Replace("\n"," ") );
			}
			
			myDataReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			ib_retrieve = false;
			
		}
		
		
		//포스트잇 가져오기
		//메인
		public void loadPostIt(){
			// Full load: rebuilds ia_list and the list from every row, opens a window for each row
			// whose skinType is "1", then applies the setup and shows all owned notes.
			string	ls_sql;
			string	 ls_postMemo = "";
			string	ls_postDate, ls_chk, ls_postState;
			string	ls_postMemoText;
			string	ls_topMost;
			int		li_locationX;
			int 	li_locationY;
			int		li_sizeX;
			int		li_sizeY;
			int		ll_row;
			long 	ll_id = 0;
			int		li_cnt = 0 ;
			
			ib_retrieve = true;
	
			//열기
			oleDbConnection1.Open();
			
			//sql
			ls_sql   = "select ";
			ls_sql  += "\t\tpostItID, postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost ";
			ls_sql  += "from postIt ";
			
			//on ocmmand
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
			System.Data.OleDb.OleDbDataReader myDataReader	= oleDbCommand1.ExecuteReader();
			
			//array초기화
			ia_list	 = new ArrayList();
			
			//datawindow
			dw_list.Reset();		
			
			while(myDataReader.Read()){
				ll_id 			= myDataReader.GetInt32( 0 )	;
				ls_postMemo		 	= myDataReader.GetString( 1 );
				ls_postDate	= myDataReader.GetString( 2 );
				if( ls_postDate.IndexOf(":") > 0 ) {
					ls_postDate = "-128";
				}
				ls_chk		 	= myDataReader.GetString( 3 );
				ls_postState 	= myDataReader.GetString( 4 );
				li_locationX 	= myDataReader.GetInt32( 5 );
				li_locationY 	= myDataReader.GetInt32( 6 );
				ls_postMemoText 	= myDataReader.GetString( 7 );
				li_sizeX 			= myDataReader.GetInt32( 8 );
				li_sizeY 			= myDataReader.GetInt32( 9 );
				ls_topMost	 	= myDataReader.GetString( 10 );
				
				ll_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble(	ll_row, "postitid", 	Convert.ToDouble(ll_id)  );
				dw_list.SetItemString(	ll_row, "chk", ls_chk );
				dw_list.SetItemString(	ll_row, "postmemo", 	ls_postMemoText.Replace("\n"," "));
				
				// Only rows whose skinType column is "1" get a window; a row holding "0" appears
				// only in the list. The window is not shown here. Setting Owner puts it in
				// OwnedForms, where postItScreen below shows it.
				if(myDataReader.GetString(3) == "1"){
					FormPostIt ff = new FormPostIt( ll_id, ls_postMemo, ls_chk,	li_locationX, li_locationY, li_sizeX, li_sizeY, ls_topMost, ls_postDate, ls_postState);
					ff.Owner = this;
			
					ia_list.Add(ff);
					
					li_cnt ++;
				}
			}
			
			myDataReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			// Order matters: applySetup needs ia_list filled, and postItScreen shows the windows
			// just created.
			applySetup();
			postItScreen();
			
			ib_retrieve = false;
			
		}

		private void dw_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// AcceptText commits any pending edit first, so the column and row read below are
			// current.
			dw_list.AcceptText();
			
			//필드명
			if(dw_list.GetColumnName() == "postmemo")
			{
				int 	li_row;
				int 	ll_id;
				int 	li_id;
				bool	lb_chk = false;
				
				li_row = dw_list.CurrentRow;
				
				// A CurrentRow below 1 means no row is selected, so there is nothing to open.
				if(li_row < 1) {  return;}
				
				ll_id = Convert.ToInt32(dw_list.GetItemDouble( li_row, "postitid"));
				
				//이미 실행중인지 체크
				li_id = 0;
				
				// Only FormPostIt windows are taken: under Mono a message box stays among the
				// owned forms of the window that was active when it was shown.
				foreach (Form f in this.OwnedForms) {
					if( !(f is FormPostIt) ) { continue; }
					
					li_id = Convert.ToInt32(((FormPostIt)f).getID());
					// A match means the note is already open. It is restored and raised, and the
					// method returns without reading the database.
					if(li_id == ll_id){
						f.Show();
						f.Focus();
						f.Visible = true;
						f.BringToFront();
						lb_chk = true;			
						return;
					}
				}
				
				//실행되지 않았다면...
				if(!lb_chk){
					// Reached only when no owned note has this id, so the note is read from the
					// database and opened.
					loadPostIt( ll_id );
				}
				
			}
		}
		
		/// <summary>
		/// Opens one note by id whatever its skinType and adds it to ia_list but not to the list
		/// rows. It then reapplies the setup to every note and reshows all owned notes.
		/// </summary>
		public void loadPostIt(int ai_id){
			string	ls_sql;
			string	 ls_postMemo = "";
			string	ls_postDate, ls_chk, ls_postState;
			string	ls_topMost;
			int		li_locationX;
			int 	li_locationY;
			int		li_sizeX;
			int		li_sizeY;
			long 	ll_id_db = 0;
			int		li_cnt = 0 ;
			
			ib_retrieve = true;
	
			//열기
			oleDbConnection1.Open();
			
			//sql
			ls_sql   = " select ";
			ls_sql  += "\t\tpostItID, postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost ";
			ls_sql  += " from postIt ";
			ls_sql  += "\twhere ";
			// The id is an int, so its text forms a plain numeric filter: ai_id 7 gives "postItID
			// = 7". An id with no row opens nothing, but applySetup and postItScreen still run.
			ls_sql  += "\t\tpostItID = " + ai_id.ToString();
			
			//on ocmmand
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
			System.Data.OleDb.OleDbDataReader myDataReader	= oleDbCommand1.ExecuteReader();
			
			while(myDataReader.Read()){
				ll_id_db 			= myDataReader.GetInt32( 0 )	;
				ls_postMemo		 	= myDataReader.GetString( 1 );
				ls_postDate	= myDataReader.GetString( 2 );
				if( ls_postDate.IndexOf(":") > 0 ) {
					ls_postDate = "-128";
				}
				ls_chk		 		= myDataReader.GetString( 3 );
				ls_postState 	= myDataReader.GetString( 4 );
				li_locationX 	= myDataReader.GetInt32( 5 );
				li_locationY 	= myDataReader.GetInt32( 6 );
				myDataReader.GetString( 7 );
				li_sizeX 			= myDataReader.GetInt32( 8 );
				li_sizeY 			= myDataReader.GetInt32( 9 );
				ls_topMost	 	= myDataReader.GetString( 10 );
				
				// This window is owned and added to ia_list. postItScreen and
				// checkPostItTopMost reach it through OwnedForms, and applySetup and
				// closePostIt through ia_list.
				FormPostIt ff = new FormPostIt( ll_id_db, ls_postMemo, ls_chk,	li_locationX, li_locationY, li_sizeX, li_sizeY, ls_topMost, ls_postDate, ls_postState);
				ff.Owner = this;
				ia_list.Add(ff);
				
				li_cnt ++;
			}
			
			myDataReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			applySetup();
			postItScreen();
			
			ib_retrieve = false;
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			loadPostIt();
			// Places the form at the top right of the primary working area; a working width of
			// 1280 and a form width of 252 give x 1028, y 0.
			this.DesktopLocation = new System.Drawing.Point( System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Size.Width, 0);
		}

		private void menuNew_Click(object sender, System.EventArgs e)
		{
			newPostIt();
		}
		
		/// <summary>
		/// The new empty note is shown at once and tracked in ia_list, so setup and exit saving
		/// reach it.
		/// </summary>
		public void newPostIt(){
			FormPostIt ff = new FormPostIt();
			ff.Owner = this;
			ff.Show();
			ia_list.Add(ff);
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// 강제 중지 명령일 경우 끝낸다
			if(ib_closeChk){
				e.Cancel = false;
				return;
			}
		
			// An ordinary close becomes minimize-and-hide with the close cancelled, so the program
			// keeps running in the tray.
			WindowState = FormWindowState.Minimized;
			Hide();
			
			e.Cancel = true;
		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
		}

		private void menuClose_Click(object sender, System.EventArgs e){
			ib_closeChk = true;
			closePostIt();
		}
		
		//포스트잇 종료하기
		public void closePostIt(){
			
			// Only notes whose getPostState() is "1" and whose getSaveChk() is true are saved.
			for(int i=0; i<ia_list.Count; i++){
				
				//특정 포스트잇만 캡쳐한다
				if( ((FormPostIt)ia_list[i]).getPostState() == "1" ){
				
					if( ((FormPostIt)ia_list[i]).getSaveChk()){
						//사이즈를 정할때 입력이 제대로 되지 않는 오류 있음
						//포스트잇 보여지기 / 숨기기
						((FormPostIt)ia_list[i]).Show();
						// The show, hide, show sequence with two 200 ms sleeps runs on the UI
						// thread before savePostItByMain. That is about 400 ms per saved note, so
						// three such notes delay exit by about 1.2 s.
						Thread.Sleep(200);		
					
						((FormPostIt)ia_list[i]).Hide();
						Thread.Sleep(200);		
						
						((FormPostIt)ia_list[i]).Show();
						((FormPostIt)ia_list[i]).Focus();
			
						((FormPostIt)ia_list[i]).savePostItByMain();
					}
				}
			}
			
			// With the flag set, Form1_Closing lets this Close through, which ends
			// Application.Run.
			ib_closeChk = true;
			Close();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
		}

		private void menuMain_Click(object sender, System.EventArgs e)
		{
			// Brings back the form after Form1_Closing or labelHideSetup_Click has hidden it.
			Show();
			Focus();
			WindowState = FormWindowState.Normal;
		}

		private void menuScreen_Click(object sender, System.EventArgs e){
			postItScreen();
		}
		
		//모든 포스트잇을 화면 위로 올림
		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			// Turning TopMost on and then off raises the main form above other windows without
			// leaving it pinned there.
			TopMost = true;
			Show();
			Focus();
			BringToFront();
			TopMost = false;
			WindowState = FormWindowState.Normal;
			
			// After that, each owned note is shown, and those marked "Y" are pinned on top.
			checkPostItTopMost();
		}
		
		private void postItScreen(){
			// Notes are reached through OwnedForms, so only windows whose Owner is this form are
			// shown.
			foreach (Form f in this.OwnedForms) {
				if( !(f is FormPostIt) ) { continue; }
				((FormPostIt)f).Visible = true;
				((FormPostIt)f).Show();
				((FormPostIt)f).BringToFront();
           	}
			
			checkPostItTopMost();
		}
		
		/// <summary>
		/// Clears TopMost on every owned note; checkPostItTopMostSub and checkPostItTopMost set it
		/// again only for notes marked "Y".
		/// </summary>
		public void uncheckPostItTopMost(){
			foreach (Form f in this.OwnedForms) {
				if( !(f is FormPostIt) ) { continue; }
				((FormPostIt)f).TopMost = false;
           	}
		}
		
		//모든 포스트잇.. 체크하기
		//이 명령어 사용시 다른 포스트잇 움직임이 부자연스럽다
		public void checkPostItTopMostSub(){
			// Same as checkPostItTopMost but without Show and Focus.
			foreach (Form f in this.OwnedForms) {
				if( !(f is FormPostIt) ) { continue; }
			    
			    if( ((FormPostIt)f).getTopMost()=="Y" ){
					((FormPostIt)f).TopMost = true;
				}
           	}
		}
		
		public void checkPostItTopMost(){
			// Each note is shown and focused in turn, so the last owned note ends up with focus.
			// Notes not marked "Y" keep their current TopMost.
			foreach (Form f in this.OwnedForms) {
				if( !(f is FormPostIt) ) { continue; }
			       f.Show();
			     
			    if( ((FormPostIt)f).getTopMost()=="Y" ){
					((FormPostIt)f).TopMost = true;
				}
				f.Focus();
           	}
		}

		private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ipt_formLocation = this.DesktopLocation;
			this.ipt_mousePoint = System.Windows.Forms.Control.MousePosition;
		}

		private void Form1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				// The new position is the start position plus the cursor's travel: a form at
				// (100,50), pressed at (300,60), with the cursor now at (310,75), moves to
				// (110,65).
				int screenoffsetx = this.ipt_formLocation.X + System.Windows.Forms.Control.MousePosition.X - this.ipt_mousePoint.X;
				int screenoffsety = this.ipt_formLocation.Y + System.Windows.Forms.Control.MousePosition.Y - this.ipt_mousePoint.Y;
				
				this.DesktopLocation = new System.Drawing.Point( screenoffsetx, screenoffsety );
			}
		}
		
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label labelAllPostIt;
		private System.Windows.Forms.Label labelNew;
		private System.Windows.Forms.Label labelHomepage;
		private System.Windows.Forms.Label labelSaveSetup;
		private System.Windows.Forms.Label labelHideSetup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
		}
		
	
		private void applySetup()
		{
			// loadSetUp must run first so the option fields hold the values just read.
			loadSetUp();	// 데이터베이스에서 초기 설정값을 읽어온다
			
			for(int i=0;i<ia_list.Count; i++)
			{
				((FormPostIt)ia_list[i]).setDisplay( is_titleChk, is_resizeChk, is_wordwrapChk, is_scrollChk);
			}
		}
		
		//포스트잇 기본환경세팅
		private void loadSetUp(){
			
			//SQL 
			string ls_sql;   
			
			// If postItSetup has several rows, the last row read wins. With no rows, the fields
			// keep their earlier values, which are null before the first read.
			oleDbConnection1.Open();
			
			ls_sql = "select * from postItSetup";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
			System.Data.OleDb.OleDbDataReader myDataReader	= oleDbCommand1.ExecuteReader();
			
			while(myDataReader.Read()){
				is_titleChk 	 = myDataReader.GetString( 0 );	// 기본 제목 
				is_resizeChk 	 = myDataReader.GetString( 1 );	// 자동 크기 조절
				is_wordwrapChk 	 = myDataReader.GetString( 2 );	// 자동 단어 넘김
				is_scrollChk 	 = myDataReader.GetString( 3 );	// 자동 스크롤
				is_startType 	 = myDataReader.GetString( 4 );	// 시작시 크기
			}
			
			myDataReader.Close();
		
			oleDbCommand1.Dispose();
			
			oleDbConnection1.Close();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonHomepage_Click(object sender, System.EventArgs e)
		{
		}

		private void menuHomepage_Click(object sender, System.EventArgs e)
		{
			// Starts the browser executable by name with the site address as its argument;
			// labelHomepage_Click and menuHelp_Click do the same.
			System.Diagnostics.Process  process;

			process = new System.Diagnostics.Process();

			//실행 파일 이름을 지정합니다.
			process.StartInfo.FileName = "iexplore";
			process.StartInfo.Arguments = "http://www.memolab.example";
			process.StartInfo.CreateNoWindow = true;

			//실행합니다. 
			process.Start();
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			// Saves the marked notes and exits, as the tray Close item does.
			closePostIt();
		}

		private void labelAllPostIt_Click(object sender, System.EventArgs e)
		{
			postItScreen();
		}

		private void labelHomepage_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process  process;

			process = new System.Diagnostics.Process();

			//실행 파일 이름을 지정합니다.
			process.StartInfo.FileName = "iexplore";
			process.StartInfo.Arguments = "http://www.memolab.example";
			process.StartInfo.CreateNoWindow = true;

			//실행합니다. 
			process.Start();
		}

		private void labelNew_Click(object sender, System.EventArgs e)
		{
			// Same as newPostIt, except the note is added to ia_list before it is shown.
			FormPostIt ff = new FormPostIt();
			ff.Owner = this;
			ia_list.Add(ff);
			
			ff.Show();
		}

		private void labelHideSetup_Click(object sender, System.EventArgs e)
		{
			// Hides without minimizing; menuMain_Click or notifyIcon1_DoubleClick brings the form
			// back.
			Hide();
		}

		private void labelSaveSetup_Click(object sender, System.EventArgs e)
		{
			FormSetUp ff = new FormSetUp();
			// Modal, so this form waits until the setup dialog closes.
			ff.ShowDialog();
			
		}

		private void menuHelp_Click(object sender, System.EventArgs e)
		 {
			System.Diagnostics.Process  process;

			process = new System.Diagnostics.Process();

			//실행 파일 이름을 지정합니다.
			process.StartInfo.FileName = "iexplore";
			process.StartInfo.Arguments = "http://memolab.example/help/help12.htm";
			process.StartInfo.CreateNoWindow = true;

			//실행합니다. 
			process.Start();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
			
			//SQL 
			String ls_sql = "";
			
			// Changes made by code during the loads are ignored, so only user edits are written.
			if(ib_retrieve){ return; }
			
			//필드명
			if(e.ColumnName == "chk")
			{
				//열기
				if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
					// Opened only when closed, because calling Open on an open OleDbConnection
					// throws.
					oleDbConnection1.Open();
				}
				
				ls_sql = " update ";
				ls_sql += "\t\tpostit ";
				ls_sql += "	set ";
				ls_sql += "\t\tskinType = ?" ;
				ls_sql += "	where ";
				ls_sql += "\t\tpostItID = " 		+ dw_list.GetItemDouble(e.RowNumber, "postitid");
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
				// skinType is passed as a parameter, and a null value is stored as "". The id
				// comes from the list's double, so 7.0 is appended as "7".
				oleDbCommand1.Parameters.AddWithValue( "@skinType", e.Data == null ? "" : e.Data );
				oleDbCommand1.ExecuteNonQuery();
				
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				
			}
		}

		private void dw_list_Click(object sender, System.EventArgs e)
		{
		}
		
		public void deleteRow(int ai_id){
			// Searches rows 1 through RowCount+1 for the note's id and deletes the matching list
			// row; the database is not changed here.
			int ll_find = dw_list.FindRow( "postitid = " + ai_id.ToString(), 1, dw_list.RowCount+1 );
			
			dw_list.DeleteRow( ll_find );
		}

	}
}
