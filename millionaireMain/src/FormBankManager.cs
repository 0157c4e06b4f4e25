/*
 * Manages a list of bank accounts stored in a Jet database table and shows, for the selected
 * account, its transactions within a date range, using two DataWindow grids stacked on one form.
 * On load, readData fills dw_list from bankTable, then readDetail fills dw_detail from bankHistory
 * for the current row; later row focus changes and date picker changes call readDetail again.
 * Edits are tracked in each row's row_status column ("I" for new, "U" for changed), and buttonSave
 * checks those rows before writing inserts and updates and then reloading. The flags ib_retrieve
 * and ib_detailRetrieve are raised around programmatic row changes so the focus events neither
 * reload nor reselect in the middle of a load. Printing and Excel export go through hidden
 * DataWindow controls that the constructor creates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	public class FormBankManager : System.Windows.Forms.Form
	{
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label label1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set true around programmatic changes to dw_list; while it is true, the list focus
		/// handlers and readDetail do nothing.
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// Set true while readDetail inserts rows, so dw_detail_RowFocusChanging leaves the
		/// selection highlight alone.
		/// </summary>
		private bool ib_detailRetrieve = false;
		private Sybase.DataWindow.DataWindowControl dw_detail;
		/// <summary>
		/// Column name and direction ("a" or "d") that sortList uses; header double-clicks change
		/// them.
		/// </summary>
		private string is_sort = "bankname";
		private string is_sortType = "a";
		/// <summary>
		/// The print and Excel controls are off-screen targets. The print ones share data with the
		/// visible grids, while the Excel ones receive copied rows.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_detailPrint;
		private Sybase.DataWindow.DataWindowControl dw_detailExcel;
		/// <summary>
		/// Detail sort column and direction. sortDetail also adds bno in the same direction.
		/// </summary>
		private string is_detailSort = "bankdate";
		private string is_detailSortType = "d";
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelDetailPrint;
		private System.Windows.Forms.Label labelDetailExcel;
		/// <summary>
		/// Shared by both Excel exports, with .xls as the default extension and filter.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the connection string and points each DataWindow at the library beside the
		/// executable, replacing the designer's fixed paths. InitializeComponent must run first,
		/// because it creates dw_list, dw_detail and the connection that this code configures.
		/// </summary>
		public FormBankManager()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			String s = Application.StartupPath;

			// A marker value in is_dbFolder selects the application's startup folder for the
			// database file. Any other value is used as the folder path itself.
			if( millionaireMain.is_dbFolder == "기본 폴더" )
			{
				this.oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";"
					+"Data Source=\"" 
					+ s 
					+ "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				this.oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";"
					+"Data Source=\"" 
					+ millionaireMain.is_dbFolder
					+ "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			dw_list.LibraryList = s+ "\\Millionaire.pbl";			
			dw_list.DataWindowObject = "dw_bank_manager";	

			dw_detail.LibraryList = s+ "\\Millionaire.pbl";			
			dw_detail.DataWindowObject = "dw_bank_detail";	

			// These four controls are created here and never added to the form's Controls, so they
			// stay invisible and serve only for printing and Excel export.
			dw_detailExcel = new DataWindowControl();
			dw_detailPrint = new DataWindowControl();
			dw_print = new DataWindowControl();
			dw_excel = new DataWindowControl();

			dw_detailExcel.LibraryList = s+ "\\Millionaire.pbl";	
			dw_detailExcel.DataWindowObject = "dw_bank_detail_excel";	

			dw_detailPrint.LibraryList = s+ "\\Millionaire.pbl";	
			dw_detailPrint.DataWindowObject = "dw_bank_detail_print";	

			dw_print.LibraryList = s+ "\\Millionaire.pbl";	
			dw_print.DataWindowObject = "dw_bank_manager_print";

			dw_excel.LibraryList = s+ "\\Millionaire.pbl";	
			dw_excel.DataWindowObject = "dw_bank_manager_excel";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_detail.SetRedrawOn();
			dw_detailExcel.SetRedrawOn();
			dw_detailPrint.SetRedrawOn();
			
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBankManager));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.label1 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelDetailPrint = new System.Windows.Forms.Label();
			this.labelDetailExcel = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_bank_manager";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_list.Size = new System.Drawing.Size(966, 220);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			// 
			// dw_detail
			// 
			this.dw_detail.DataWindowObject = "dw_bank_detail";
			this.dw_detail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail.LibraryList = "C:\\Project\\Millionaire\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail.Location = new System.Drawing.Point(0, 0);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_detail.Size = new System.Drawing.Size(966, 374);
			this.dw_detail.TabIndex = 28;
			this.dw_detail.Text = "dataWindowControl1";
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_detail_DataWindowKeyDown);
			this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			this.dw_detail.Click += new System.EventHandler(this.dw_detail_Click);
			this.dw_detail.DoubleClick += new System.EventHandler(this.dw_detail_DoubleClick);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(10, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(514, 16);
			this.label1.TabIndex = 29;
			this.label1.Text = "인터넷 뱅킹과 빠른 조회 서비스에 가입된 계좌의 거래 내역을 자동으로 가져올 수 있습니다";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = resources.GetObject("panel2.BackgroundImage") as System.Drawing.Image;
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(966, 36);
			this.panel2.TabIndex = 134;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = resources.GetObject("labelPrint.Image") as System.Drawing.Image;
			this.labelPrint.Location = new System.Drawing.Point(622, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 136;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = resources.GetObject("labelExcel.Image") as System.Drawing.Image;
			this.labelExcel.Location = new System.Drawing.Point(544, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = resources.GetObject("labelSave.Image") as System.Drawing.Image;
			this.labelSave.Location = new System.Drawing.Point(864, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = resources.GetObject("labelAdd.Image") as System.Drawing.Image;
			this.labelAdd.Location = new System.Drawing.Point(708, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "통장 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = resources.GetObject("labelDelete.Image") as System.Drawing.Image;
			this.labelDelete.Location = new System.Drawing.Point(786, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(966, 220);
			this.panel1.TabIndex = 135;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BackgroundImage = resources.GetObject("panel3.BackgroundImage") as System.Drawing.Image;
			this.panel3.Controls.Add(this.labelDetailPrint);
			this.panel3.Controls.Add(this.labelDetailExcel);
			this.panel3.Controls.Add(this.dateTimePickerTo);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.dateTimePickerFrom);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.label7);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 256);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(966, 36);
			this.panel3.TabIndex = 136;
			// 
			// labelDetailPrint
			// 
			this.labelDetailPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDetailPrint.Image = resources.GetObject("labelDetailPrint.Image") as System.Drawing.Image;
			this.labelDetailPrint.Location = new System.Drawing.Point(653, 8);
			this.labelDetailPrint.Name = "labelDetailPrint";
			this.labelDetailPrint.Size = new System.Drawing.Size(76, 20);
			this.labelDetailPrint.TabIndex = 136;
			this.labelDetailPrint.Text = "프 린 트";
			this.labelDetailPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDetailPrint.Click += new System.EventHandler(this.labelDetailPrint_Click);
			// 
			// labelDetailExcel
			// 
			this.labelDetailExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDetailExcel.Image = resources.GetObject("labelDetailExcel.Image") as System.Drawing.Image;
			this.labelDetailExcel.Location = new System.Drawing.Point(575, 8);
			this.labelDetailExcel.Name = "labelDetailExcel";
			this.labelDetailExcel.Size = new System.Drawing.Size(76, 20);
			this.labelDetailExcel.TabIndex = 135;
			this.labelDetailExcel.Text = "엑셀 저장";
			this.labelDetailExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDetailExcel.Click += new System.EventHandler(this.labelDetailExcel_Click);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(186, 7);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerTo.TabIndex = 134;
			this.dateTimePickerTo.Enter += new System.EventHandler(this.dateTimePickerTo_Enter);
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_detail_DataWindowKeyDown);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(168, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 13);
			this.label4.TabIndex = 133;
			this.label4.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(7, 7);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerFrom.TabIndex = 132;
			this.dateTimePickerFrom.Enter += new System.EventHandler(this.dateTimePickerFrom_Enter);
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_detail_DataWindowKeyDown);
			// 
			// label5
			// 
			this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label5.Image = resources.GetObject("label5.Image") as System.Drawing.Image;
			this.label5.Location = new System.Drawing.Point(895, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(76, 20);
			this.label5.TabIndex = 129;
			this.label5.Text = "저 장";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label5.Visible = false;
			this.label5.Click += new System.EventHandler(this.label5_Click);
			// 
			// label6
			// 
			this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label6.Image = resources.GetObject("label6.Image") as System.Drawing.Image;
			this.label6.Location = new System.Drawing.Point(739, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 20);
			this.label6.TabIndex = 130;
			this.label6.Text = "새로 작성";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label6.Visible = false;
			this.label6.Click += new System.EventHandler(this.label6_Click);
			// 
			// label7
			// 
			this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label7.Image = resources.GetObject("label7.Image") as System.Drawing.Image;
			this.label7.Location = new System.Drawing.Point(817, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(76, 20);
			this.label7.TabIndex = 131;
			this.label7.Text = "삭  제";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label7.Visible = false;
			this.label7.Click += new System.EventHandler(this.label7_Click);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.dw_detail);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 292);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(966, 374);
			this.panel4.TabIndex = 137;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_통장관리";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormBankManager
			// 
			this.ClientSize = new System.Drawing.Size(966, 666);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBankManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "통장 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormBankManager_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// ib_retrieve blocks both list focus handlers while the row is inserted and focused,
			// so no detail query runs for the new row. The detail grid is cleared by hand instead.
			this.ib_retrieve = true;
			this.dw_detail.Reset();
			this.dw_detail.Refresh();
			this.dw_list.SelectRow( this.dw_list.CurrentRow , false );

			if( dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow( dw_list.CurrentRow, false ) ;
			}	

			int wantedRow;
			// InsertRow(0) appends at the end of the list. The returned row number is used for
			// every call that follows.
			wantedRow = this.dw_list.InsertRow(0);

		
			// The "I" mark makes buttonSave insert the row, lets buttonDelete drop it without
			// touching the database, and makes readDetail skip it.
			this.dw_list.SetItemString( wantedRow, "row_status" , "I");
			this.dw_list.SetRow( wantedRow );
			this.dw_list.SelectRow( wantedRow, true ) ;
			this.dw_list.ScrollToRow( wantedRow );
			this.dw_list.SetColumn("bankname");
			this.ib_retrieve = false;
		}

		/// <summary>
		/// Deletes the current list row after two guards and a Yes/No confirmation. An unsaved row
		/// is only removed from the grid; a saved one is deleted from bankTable by bankid first.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if( dw_list.RowCount == 0 )
			{
				MessageBox.Show("삭제할 자료가 없습니다.","확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			if( dw_list.CurrentRow < 1 )
			{
				MessageBox.Show("삭제할 자료를 선택해주십시오.","확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			if( MessageBox.Show("정말로 삭제하시겠습니까 ?","확인",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No )
			{
				return;
			}

			// A row that was never saved has no database record, so it is removed only from the
			// DataWindow.
			if(dw_list.GetItemString( dw_list.CurrentRow, "row_status") == "I" )
			{
				this.ib_retrieve = true;
				dw_list.DeleteRow( dw_list.CurrentRow );
				this.ib_retrieve = false;

				// After DeleteRow the current row can point past the end, for example after
				// deleting the last of three rows. The range check avoids selecting a row that
				// does not exist.
				if( dw_list.CurrentRow > 0 && dw_list.CurrentRow < dw_list.RowCount+1)
				{
					dw_list.SetRow( dw_list.CurrentRow );
					dw_list.SelectRow( dw_list.CurrentRow, true );
				}

				this.dw_detail.Refresh();
				return;
			}


			// State 0 is ConnectionState.Closed. The connection is opened only when needed and
			// closed again right after the statement.
			if( this.oleDbConnection1.State == 0 )
			{
				this.oleDbConnection1.Open();
			}

			string s;	

			s  = " delete ";
			s +="		from bankTable ";
			s +="	where ";
			// The key is read as a double from the current row and appended as text to the WHERE
			// clause.
			s = s + "		bankid = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "bankid").ToString();

			this.oleDbCommand1 =new OleDbCommand( s , oleDbConnection1);

			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();

		
			this.oleDbConnection1.Close();

			// The grid row is removed only after the database delete has run. An exception from
			// ExecuteNonQuery leaves the row in place.
			this.ib_retrieve = true;
			dw_list.DeleteRow( dw_list.CurrentRow );
			this.ib_retrieve = false;

			if( dw_list.RowCount > 0 && dw_list.CurrentRow > 0 && dw_list.CurrentRow < dw_list.RowCount+1)
			{
				dw_list.SetRow( dw_list.CurrentRow );
				dw_list.SelectRow( dw_list.CurrentRow, true );
			}

			this.dw_detail.Refresh();
				
		}

		/// <summary>
		/// Saves in three passes. The first pass checks every "I" or "U" row and stops at the first
		/// missing value, selecting that row and placing the cursor in the column at fault. The
		/// second marks delete-buffer rows with status "D" as hidden. The third inserts or updates
		/// each changed row, where a failed statement sets saveFailed and the loop goes on, so the
		/// other rows are still written.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string s = "";
			int changedCount = 0;
			bool saveFailed = false;
			int i;

			// AcceptText moves the value still being typed in the edit control into the row, so
			// the checks below see it.
			this.dw_list.AcceptText();
						
			for( i =1 ; i < dw_list.RowCount+1 ; i++)
			{
				if( dw_list.GetItemString(i, "row_status") == "I" ||
					dw_list.GetItemString(i, "row_status") == "U" )
				{
					changedCount++;

					// Each text field is checked twice: first with IsItemNull, because Trim on a
					// null string would throw, and then as a trimmed value against the empty
					// string.
					if( dw_list.IsItemNull(i, "banktype") )
					{
						MessageBox.Show("목록에서 [은행] 을 선택하지않은 자료가 있습니다.\r\n\r\n[은행] 을 선택 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("banktype");

						return;
					}

					// For this one bank type an internet banking ID is also required. Other bank
					// types may leave it empty.
					if( dw_list.GetItemString(i, "banktype") == "국민은행" )
					{
						if( dw_list.IsItemNull(i, "bankuserid") )
						{
							MessageBox.Show("국민은행통장은 인터넷 뱅킹 ID 가 있어야합니다."
								,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.dw_list.SelectRow( dw_list.CurrentRow, false );
							this.dw_list.SelectRow( i, true );
							this.dw_list.SetRow(i);
							this.dw_list.ScrollToRow( i );
							this.dw_list.Focus();
							this.dw_list.SetColumn("bankuserid");
							return;
						}
		
						if( dw_list.GetItemString(i, "bankuserid").Trim() == "")
						{
							MessageBox.Show("국민은행통장은 인터넷 뱅킹 ID 가 있어야합니다."
								,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							this.dw_list.SelectRow( dw_list.CurrentRow, false );
							this.dw_list.SelectRow( i, true );
							this.dw_list.SetRow(i);
							this.dw_list.ScrollToRow( i );
							this.dw_list.Focus();
							this.dw_list.SetColumn("bankuserid");
							return;
						}
					}

					if( dw_list.IsItemNull(i, "bankname") )
					{
						MessageBox.Show("목록에서 [통장명] 을 입력하지않은 자료가 있습니다.\r\n\r\n[통장명] 을 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("bankname");

						return;
					}	
					
					if( dw_list.GetItemString(i, "bankname").Trim() == "")
					{
						MessageBox.Show("목록에서 [통장명] 을 입력하지않은 자료가 있습니다.\r\n\r\n[통장명] 을 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("bankname");

						return;
					}

					if( dw_list.IsItemNull(i, "bankaccount") )
					{
						MessageBox.Show("목록에서 [계좌번호] 를 입력하지않은 자료가 있습니다.\r\n\r\n[계좌번호] 를 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("bankaccount");
						
						return;
					}	
					
					if( dw_list.GetItemString(i, "bankaccount").Trim() == "")
					{
						MessageBox.Show("목록에서 [계좌번호] 를 입력하지않은 자료가 있습니다.\r\n\r\n[계좌번호] 를 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("bankaccount");

						return;
					}

					if( dw_list.IsItemNull(i, "bankaccountpass") )
					{
						MessageBox.Show("목록에서 [암호] 를 입력하지않은 자료가 있습니다.\r\n\r\n[암호] 를 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("bankaccountpass");
						
						return;
					}	
					
					if( dw_list.GetItemString(i, "bankaccountpass").Trim() == "")
					{
						MessageBox.Show("목록에서 [암호] 를 입력하지않은 자료가 있습니다.\r\n\r\n[암호] 를 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("bankaccountpass");

						return;
					}


					if( dw_list.IsItemNull(i, "banksn") )
					{
						MessageBox.Show("목록에서 [주민등록번호] 를 입력하지않은 자료가 있습니다.\r\n\r\n[주민등록번호] 를 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("banksn");

						return;
					}	
					
					if( dw_list.GetItemString(i, "banksn").Trim() == "")
					{
						MessageBox.Show("목록에서 [주민등록번호] 를 입력하지않은 자료가 있습니다.\r\n\r\n[주민등록번호] 를 입력 후 저장해주십시오."
							,"확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.dw_list.SelectRow( dw_list.CurrentRow, false );
						this.dw_list.SelectRow( i, true );
						this.dw_list.SetRow(i);
						this.dw_list.ScrollToRow( i );
						this.dw_list.Focus();
						this.dw_list.SetColumn("banksn");
						
						return;
					}					
				}
			}



			// Nothing is written unless every changed row passed the checks above.
			if( this.oleDbConnection1.State == 0 )
			{
				this.oleDbConnection1.Open();
			}
			
			// Rows removed with DeleteRow sit in the delete buffer, numbered 1 to DeletedCount.
			// Those marked "D" are hidden by setting bankVisible to 'N' rather than deleting the
			// record, and any error is ignored.
			for( i = 1 ; i < dw_list.DeletedCount+1 ; i++ )
			{
				if(dw_list.GetItemString(i, "row_status", DataBuffer.Delete, true) == "D")
				{

					s  = " update ";
					s +="		bankTable ";
					s +="	set ";
					s +="		bankVisible = 'N' ";
					s +=" where ";
					s = s + "		bankid = " + dw_list.GetItemDouble(i, "bankid",DataBuffer.Delete, true).ToString();

					this.oleDbCommand1 =new OleDbCommand( s , this.oleDbConnection1);

					try
					{
						this.oleDbCommand1.ExecuteNonQuery();
					}
					catch(Exception )
					{
					}
					this.oleDbCommand1.Dispose();					
				}
			}

			for( i = 1 ; i < dw_list.RowCount+1; i++)
			{
				// Null user ID and password become empty strings so the Trim calls below cannot
				// meet null. The other text columns were already shown to be non-null by the
				// checks for changed rows.
				if( dw_list.IsItemNull(i, "bankuserid") )
				{
					dw_list.SetItemString(i, "bankuserid", "");
				}
				if( dw_list.IsItemNull(i, "bankuserpass") )
				{
					dw_list.SetItemString(i, "bankuserpass", "");
				}

				if( dw_list.GetItemString(i, "row_status") == "I")
				{
					s  = " insert into bankTable ";
					s +="		(banktype, bankname, bankaccount, bankaccountpass, banksn, bankuserid, bankuserpass, bankAuto) ";
					s +="	values ";
					s +="		(@banktype, @bankname, @bankaccount, @bankaccountpass, @banksn, @bankuserid, @bankuserpass, @bankAuto) ";

					this.oleDbCommand1 =new OleDbCommand( s , oleDbConnection1);

					// OLE DB binds parameters by position, not by name, so the Parameters.Add
					// calls must follow the order of the placeholders in the SQL text.
					this.oleDbCommand1.Parameters.Add("@banktype", dw_list.GetItemString( i , "banktype" ) );
					this.oleDbCommand1.Parameters.Add("@bankname" , dw_list.GetItemString( i , "bankname") );
			
					// A blank value is stored as a single space rather than an empty string, so an
					// account number of "   " is written as " ". Only the insert path trims the
					// account number it stores.
					if( dw_list.GetItemString( i , "bankaccount" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankaccount" , " ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankaccount" , dw_list.GetItemString( i , "bankaccount").Trim() );
					}

					if( dw_list.GetItemString( i , "bankaccountpass" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankaccountpass" , " " );
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankaccountpass" , dw_list.GetItemString( i , "bankaccountpass" ) );
					}

					if( dw_list.GetItemString( i , "banksn" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@banksn" , " " );
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@banksn" , dw_list.GetItemString( i , "banksn" ) );
					}
							
					if( dw_list.GetItemString( i , "bankuserid" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankuserid" , " ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankuserid" , dw_list.GetItemString( i , "bankuserid" ));
					}
				
					if( dw_list.GetItemString( i , "bankuserpass" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankuserpass" , " ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankuserpass" , dw_list.GetItemString( i , "bankuserpass"));
					}


					this.oleDbCommand1.Parameters.Add("@bankAuto" , dw_list.GetItemString( i , "bankAuto"));
			
					try
					{
						this.oleDbCommand1.ExecuteNonQuery();
					}
					catch(Exception )
					{
						saveFailed = true;
					}
					this.oleDbCommand1.Dispose();	
				}
				else if( dw_list.GetItemString(i, "row_status") == "U")
				{
					s  = " update ";
					s +="		bankTable ";
					s +=" set ";
					s +="		banktype = @banktype, ";
					s +="		bankname = @bankname, ";
					s +="		bankaccount = @bankaccount, ";
					s +="		bankaccountpass = @bankaccountpass, ";
					s +="		banksn = @banksn, ";
					s +="		bankuserid = @bankuserid, ";
					s +="		bankuserpass = @bankuserpass, ";
					s +="		bankAuto = @bankAuto ";
					s +="	where ";
					s +="		bankid = @bankid ";

					this.oleDbCommand1 =new OleDbCommand( s , oleDbConnection1);

					// The same positional order applies here: the SET columns first, in SQL order.
					this.oleDbCommand1.Parameters.Add("@banktype", dw_list.GetItemString( i , "banktype" ) );
					this.oleDbCommand1.Parameters.Add("@bankname" , dw_list.GetItemString( i , "bankname") );

					if( dw_list.GetItemString( i , "bankaccount" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankaccount" , " ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankaccount" , dw_list.GetItemString( i , "bankaccount") );
					}

					if( dw_list.GetItemString( i , "bankaccountpass" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankaccountpass" , " " );
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankaccountpass" , dw_list.GetItemString( i , "bankaccountpass" ) );
					}

					if( dw_list.GetItemString( i , "banksn" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@banksn" , " " );
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@banksn" , dw_list.GetItemString( i , "banksn" ) );
					}
			
					if( dw_list.GetItemString( i , "bankuserid" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankuserid" , " ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankuserid" , dw_list.GetItemString( i , "bankuserid" ));
					}
				
					if( dw_list.GetItemString( i , "bankuserpass" ).Trim() == "" )
					{
						this.oleDbCommand1.Parameters.Add("@bankuserpass" , " ");
					}
					else
					{
						this.oleDbCommand1.Parameters.Add("@bankuserpass" , dw_list.GetItemString( i , "bankuserpass"));
					}

					this.oleDbCommand1.Parameters.Add("@bankAuto" , dw_list.GetItemString( i , "bankAuto"));

					// bankid is added last because its placeholder comes last, in the WHERE
					// clause.
					this.oleDbCommand1.Parameters.Add("@bankid" , dw_list.GetItemDouble( i , "bankid") );

					try
					{
						this.oleDbCommand1.ExecuteNonQuery();
					}
					catch(Exception )
					{
						saveFailed = true;
					}
					this.oleDbCommand1.Dispose();	
				}
			}
			
			this.oleDbConnection1.Close();

			if( saveFailed )
			{
				MessageBox.Show("저장하지 못한 자료가 있습니다.","확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show("저장하였습니다.","확인",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

			readData();


		}

		/// <summary>
		/// Reloads dw_list with every row of bankTable, then selects the first row, loads its
		/// detail and applies the user's list sort.
		/// </summary>
		private void readData()
		{
			string s = "";
			int row = 0;

			// The flag stays true while rows are inserted, so InsertRow does not trigger a detail
			// query through the focus events. Redraw is off so the grid does not repaint for each
			// row.
			this.ib_retrieve = true;
			this.dw_list.SetRedrawOff();
			this.dw_list.Reset();

			try
			{	
				if( this.oleDbConnection1.State == 0 )
				{
					this.oleDbConnection1.Open();
				}
			
				s  = " select ";
				s +="		bankid, banktype, bankname, bankaccount, bankaccountpass, banksn, bankuserid, bankuserpass, bankAuto";
				s +="	from ";
				s +="		bankTable ";
				s +="	order by ";
				s +="		bankname asc ";

				this.oleDbCommand1 =new OleDbCommand( s , oleDbConnection1);
				OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();

				while( dr.Read() )
				{
					// Each record is appended at the end, and its columns are copied one by one in
					// the SELECT's column order.
					row = dw_list.InsertRow( 0 );

					dw_list.SetItemDouble( row , "bankid" , dr.GetInt32(0) );
					dw_list.SetItemString( row , "banktype" , dr.GetString(1));
					dw_list.SetItemString( row , "bankname" , dr.GetString(2));
					dw_list.SetItemString( row , "bankaccount" , dr.GetString(3));
					dw_list.SetItemString( row , "bankaccountpass" , dr.GetString(4));
					dw_list.SetItemString( row , "banksn", dr.GetString(5));
					dw_list.SetItemString( row , "bankuserid" , dr.GetString(6));
					dw_list.SetItemString( row , "bankuserpass" , dr.GetString(7));
					dw_list.SetItemString( row , "bankAuto" , dr.GetString(8));
				}

				dr.Close();
				this.oleDbCommand1.Dispose();
			}
			catch( Exception e)
			{
				// Any failure while opening or reading is shown as a message, and the method
				// continues with whatever rows were loaded.
				MessageBox.Show( e.Message );
			}

			this.oleDbConnection1.Close();


			// The flag is cleared before readDetail is called, because readDetail returns early
			// while ib_retrieve is true.
			this.ib_retrieve = false;

			if( dw_list.RowCount > 0)
			{
				this.dw_list.SetRow(1);
				this.dw_list.SelectRow( 1 , true );
				this.readDetail();
			}
			// The list is re-sorted by the chosen column after loading, replacing the query's
			// order by bankname.
			this.sortList();


			this.dw_list.SetRedrawOn();
			this.dw_list.Invalidate(false);
			this.dw_list.Refresh();
		}

		/// <summary>
		/// Loads the bankHistory rows for the bankid in dw_list's current row whose bankDate falls
		/// between the two pickers' dates. Each amount goes into money_in or money_out, and rows
		/// linked to a note get their notememo from noteData.
		/// </summary>
		private void readDetail()
		{
			if( dw_list.RowCount == 0 )
			{
				return;
			}


			//////////////////// 상세보기

			string s = "";
			int row = 0;

			string sFrom;
			string sTo ;

			// Both dates are built as year, month and day text with the month and day padded to
			// two digits: month 3 gives "03" and day 14 gives "14". bankDate is read as a string,
			// so the padding keeps the BETWEEN comparison in calendar order.
			sFrom = dateTimePickerFrom.Value.Year.ToString();

			if( dateTimePickerFrom.Value.Month < 10)
			{
				sFrom = sFrom +"0"+dateTimePickerFrom.Value.Month.ToString();
			}
			else
			{
				sFrom = sFrom + dateTimePickerFrom.Value.Month.ToString();
			}

			if( dateTimePickerFrom.Value.Day < 10 )
			{
				sFrom = sFrom +"0"+dateTimePickerFrom.Value.Day.ToString();
			}
			else
			{
				sFrom = sFrom + dateTimePickerFrom.Value.Day.ToString();
			}

			sTo = dateTimePickerTo.Value.Year.ToString();

			if( dateTimePickerTo.Value.Month < 10)
			{
				sTo = sTo +"0"+dateTimePickerTo.Value.Month.ToString();
			}
			else
			{
				sTo = sTo + dateTimePickerTo.Value.Month.ToString();
			}

			if( dateTimePickerTo.Value.Day < 10 )
			{
				sTo = sTo +"0"+dateTimePickerTo.Value.Day.ToString();
			}
			else
			{
				sTo = sTo + dateTimePickerTo.Value.Day.ToString();
			}


			// The detail grid is cleared before the early returns below, so a list reload or a new
			// unsaved row leaves it empty.
			this.dw_detail.SetRedrawOff();
			this.dw_detail.Reset();

			if( this.ib_retrieve)
			{
				return;
			}

			// A new row has no bankid in the table yet, so no history is looked up for it.
			if( dw_list.GetItemString( this.dw_list.CurrentRow , "row_status" ) == "I" )
			{
				return;
			}

			this.ib_detailRetrieve = true;

			if( this.oleDbConnection1.State == 0 )
			{
				this.oleDbConnection1.Open();
			}

			

			s  = " select ";
			s +="		bno, bankDate, bankMemo, bankType, bankMoney, bankremain, noteNo ";
			s +="	from ";
			s +="		bankHistory ";
			s +="	where ";
			s +="		bankid = "+ this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "bankid").ToString();
			// BETWEEN includes both ends, so transactions on the start and end dates are shown.
			s +="		and bankDate between '" + sFrom + "' and '" + sTo + "'";
			s +="	order by bankDate asc, bno asc";

			this.oleDbCommand1 =new OleDbCommand( s , oleDbConnection1);
			OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();

			this.dw_detail.Reset();
			while( dr.Read() )
			{
				row = dw_detail.InsertRow( 0 );

				dw_detail.SetItemDouble( row , "bno" , dr.GetInt32(0) );
				dw_detail.SetItemString( row , "bankDate" , dr.GetString(1) );
				dw_detail.SetItemString( row , "bankmemo" , dr.GetString(2) );

				// bankType "1" marks a deposit and fills money_in. Any other value fills
				// money_out, so each row sets only one of the two.
				if( dr.GetString(3) == "1")
				{
					dw_detail.SetItemDouble( row , "money_in" , dr.GetInt32(4) );
				}
				else
				{
					dw_detail.SetItemDouble( row , "money_out" , dr.GetInt32(4) );
				}

				dw_detail.SetItemDouble( row , "money_remain" , dr.GetInt32(5) );
				dw_detail.SetItemDouble( row , "noteno" , dr.GetInt32(6) );

			}
			dr.Close();
			this.oleDbCommand1.Dispose();


			int i;
			// A further query runs for each row whose noteno is above zero, to fetch the linked
			// note text. Convert.ToString turns a missing result into an empty string.
			for( i = 1; i< dw_detail.RowCount+1 ; i++)
			{
				if( dw_detail.GetItemDouble( i , "noteno" ) > 0 )
				{
					s  = " select ";
					s +="		noteDetail ";
					s +=" from ";
					s +="		noteData ";
					s +="	where ";
					s +="		noteNo = " + dw_detail.GetItemDouble( i , "noteno").ToString();
					s +="		and cashNoteOnly = 'N' ";

					this.oleDbCommand1 =new OleDbCommand( s , oleDbConnection1);
					dw_detail.SetItemString(i, "notememo" , Convert.ToString( this.oleDbCommand1.ExecuteScalar() ) );	
					this.oleDbCommand1.Dispose();
				}
			}




			this.oleDbConnection1.Close();

			this.ib_detailRetrieve = false;

			// Sorting happens before redraw is turned back on, so the grid is painted once in its
			// final order.
			this.sortDetail();

			this.dw_detail.SetRedrawOn();
			this.dw_detail.Invalidate(false);
			this.dw_detail.Refresh();

			if( this.dw_detail.CurrentRow > 0 )
			{
				this.dw_detail.SelectRow( this.dw_detail.CurrentRow, true );
			}
		}

		/// <summary>
		/// Moves the selection highlight from the row being left to the row being entered. The
		/// checks skip row numbers outside 1 to RowCount.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if( this.ib_retrieve )
			{
				return;
			}
			
			if( e.CurrentRowNumber < dw_list.RowCount+1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow( e.CurrentRowNumber , false );
			}
			if( e.NewRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow( e.NewRowNumber, true );
			}			

		}

		/// <summary>
		/// A move to another list row by the user reloads the detail grid. Moves made by the code
		/// under ib_retrieve do not.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if( !this.ib_retrieve  )
			{			
				this.readDetail();		
			}
		}

		/// <summary>
		/// Only rows with status "N" become "U". Rows already marked "I" keep that mark, so they
		/// are still inserted rather than updated.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if( this.dw_list.GetItemString( this.dw_list.CurrentRow, "row_status") == "N" )
			{
				this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status" , "U");

			}
		}

		/// <summary>
		/// Same highlight handling as for the list, guarded by ib_detailRetrieve during detail
		/// loads.
		/// </summary>
		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if( this.ib_detailRetrieve )
			{
				return;
			}

			if( e.CurrentRowNumber < dw_detail.RowCount+1 && e.CurrentRowNumber > 0 && dw_detail.RowCount > 0)
			{
				dw_detail.SelectRow( e.CurrentRowNumber , false );
			}
			if( e.NewRowNumber > 0 && dw_detail.RowCount > 0)
			{
				dw_detail.SelectRow( e.NewRowNumber, true );
			}

		}


		

		/// <summary>
		/// Setting the start date fires dateTimePickerFrom_ValueChanged, whose readDetail call
		/// returns at once while dw_list has no rows. readData then loads the list and the detail.
		/// The end date keeps the picker's default, the current date.
		/// </summary>
		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			// 이번달 1일
			dateTimePickerFrom.Value = new DateTime( DateTime.Now.Year , DateTime.Now.Month , 1 );

			readData();
		}

		private void dw_list_Click(object sender, System.EventArgs e)
		{
			
		}

		private void buttonDetailSave_Click(object sender, System.EventArgs e)
		{
		}

		private void label7_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Exports the whole list to an Excel file the user chooses, but refuses while any new or
		/// changed row is incomplete. The checks follow buttonSave's without the bank-specific ID
		/// rule, and the message asks the user to save first.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();


			// 입력하지 않은 항목이 있는지 체크함.
			for( int i =1 ; i < dw_list.RowCount+1 ; i++)
			{
				if( dw_list.GetItemString(i, "row_status") == "I" ||
					dw_list.GetItemString(i, "row_status") == "U" )
				{
					if( dw_list.IsItemNull(i, "banktype") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;								
					}

					if( dw_list.IsItemNull(i, "bankname") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}	
					
					if( dw_list.GetItemString(i, "bankname").Trim() == "")
					{			
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;						
					}

					if( dw_list.IsItemNull(i, "bankaccount") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;					
					}	
					
					if( dw_list.GetItemString(i, "bankaccount").Trim() == "")
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}

					if( dw_list.IsItemNull(i, "bankaccountpass") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;						
					}	
					
					if( dw_list.GetItemString(i, "bankaccountpass").Trim() == "")
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}

					if( dw_list.IsItemNull(i, "banksn") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;						
					}	
					
					if( dw_list.GetItemString(i, "banksn").Trim() == "")
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;						
					}						
				}
			}

			if( saveFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			string savePath = saveFileDialog1.FileName;
			dw_excel.Reset();

			// Rows are copied field by field into dw_excel in list order. bankid and bankAuto are
			// not exported.
			for( int i = 1 ; i < dw_list.RowCount+1 ; i++)
			{
				dw_excel.InsertRow(i);
				dw_excel.SetItemString(i, "banktype" ,  dw_list.GetItemString(i, "banktype" ) );
				dw_excel.SetItemString(i, "bankname" ,   dw_list.GetItemString(i, "bankname" ) );
				dw_excel.SetItemString(i, "bankaccount" ,  dw_list.GetItemString(i, "bankaccount" )  );
				dw_excel.SetItemString(i, "bankaccountpass" ,   dw_list.GetItemString(i, "bankaccountpass" )  );
				dw_excel.SetItemString(i, "banksn" ,   dw_list.GetItemString(i, "banksn"  )  );
				dw_excel.SetItemString(i, "bankuserid" ,   dw_list.GetItemString(i, "bankuserid" ) );
				dw_excel.SetItemString(i, "bankuserpass" ,   dw_list.GetItemString(i, "bankuserpass" ) );
			}

			// The heading row is inserted at position 1 after the data, pushing the data down one
			// row so the file starts with column titles.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "banktype" , "은행" );
			dw_excel.SetItemString(1, "bankname" , "통장명" );
			dw_excel.SetItemString(1, "bankaccount" , "계좌번호" );
			dw_excel.SetItemString(1, "bankaccountpass" , "암호" );
			dw_excel.SetItemString(1, "banksn" , "주민등록번호" );
			dw_excel.SetItemString(1, "bankuserid" , "인터넷뱅킹ID" );
			dw_excel.SetItemString(1, "bankuserpass" , "인터넷뱅킹암호" );
			
			try
			{
				// Any SaveAs failure is reported as the target file being open in another program.
				dw_excel.SaveAs( savePath , FileSaveAsType.Excel , false, FileSaveAsEncoding.UTF8);
			}
			catch( Exception )
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Prints the list through dw_print after the same completeness checks as the Excel export.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();

			int i;

			// 입력하지 않은 항목이 있는지 체크함.
			for( i =1 ; i < dw_list.RowCount+1 ; i++)
			{
				if( dw_list.GetItemString(i, "row_status") == "I" ||
					dw_list.GetItemString(i, "row_status") == "U" )
				{
					if( dw_list.IsItemNull(i, "banktype") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;

					}

					if( dw_list.IsItemNull(i, "bankname") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;						
					}	
					
					if( dw_list.GetItemString(i, "bankname").Trim() == "")
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}

					if( dw_list.IsItemNull(i, "bankaccount") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
						
					}	
					
					if( dw_list.GetItemString(i, "bankaccount").Trim() == "")
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}

					if( dw_list.IsItemNull(i, "bankaccountpass") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
						
					}	
					
					if( dw_list.GetItemString(i, "bankaccountpass").Trim() == "")
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}

					if( dw_list.IsItemNull(i, "banksn") )
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}	
					
					if( dw_list.GetItemString(i, "banksn").Trim() == "")
					{
						MessageBox.Show("현재 내용을 우선 저장 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}					
				}
			}

			string sPrint;
			// The print date is built without zero padding, unlike the query dates in readDetail.
			sPrint = DateTime.Now.Year.ToString()+" 년 "+DateTime.Now.Month+" 월 "+DateTime.Now.Day.ToString()+" 일";

			// ShareData makes dw_print show dw_list's rows directly, with no copying step like the
			// one the Excel export uses.
			dw_list.ShareData( dw_print );

			// Modify sets the text of the report's t_date and t_company objects. Text inside the
			// single quotes must be escaped, which escapeModifyText does for the company name.
			dw_print.Modify("t_date.text = '출력일 : "+sPrint+"'");
			dw_print.Modify("t_company.text = '" + escapeModifyText( millionaireMain.is_name ) + "'");

			try
			{
				dw_print.PrintDialog(true);
			}
			catch( Exception )
			{
				MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Prints dw_detail's rows through dw_detailPrint, titled with the bankname of the current
		/// list row, which is the account whose history the detail grid shows.
		/// </summary>
		private void labelDetailPrint_Click(object sender, System.EventArgs e)
		{
			string sPrint;
			sPrint = DateTime.Now.Year.ToString()+" 년 "+DateTime.Now.Month+" 월 "+DateTime.Now.Day.ToString()+" 일";

			dw_detail.ShareData( dw_detailPrint );

			dw_detailPrint.Modify("t_date.text = '출력일 : "+sPrint+"'");
			dw_detailPrint.Modify("t_title.text = '["+ escapeModifyText( dw_list.GetItemString( dw_list.CurrentRow, "bankname" ) )+"] 거래현황'");
			dw_detailPrint.Modify("t_company.text = '" + escapeModifyText( millionaireMain.is_name ) + "'");

			try
			{
				dw_detailPrint.PrintDialog(true);
			}
			catch( Exception )
			{
				MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Prepares text for a single-quoted value in a DataWindow Modify string, where the tilde
		/// is the escape character. Tildes are doubled first so the tilde added before each quote
		/// is not doubled again: a'b~c becomes a~'b~~c. A null value becomes an empty string.
		/// </summary>
		private static string escapeModifyText(string value)
		{
			if( value == null )
			{
				return "";
			}

			return value.Replace("~", "~~").Replace("'", "~'");
		}

		/// <summary>
		/// Exports the detail grid the same way labelExcel_Click exports the list, but without
		/// checks before the save dialog.
		/// </summary>
		private void labelDetailExcel_Click(object sender, System.EventArgs e)
		{
			string filePath = "";

			if( saveFileDialog1.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}

			filePath = saveFileDialog1.FileName;
			dw_detailExcel.Reset();

			for( int i = 1 ; i< dw_detail.RowCount+1 ; i++)
			{
				dw_detailExcel.InsertRow(i);
				dw_detailExcel.SetItemString(i, "bankdate", dw_detail.GetItemString(i, "bankdate"));
				dw_detailExcel.SetItemString(i, "bankmemo", dw_detail.GetItemString(i, "bankmemo"));
				// Amounts are read as doubles and written as text, since the export columns are
				// filled with SetItemString: 15000 becomes "15000".
				dw_detailExcel.SetItemString(i, "money_in", dw_detail.GetItemDouble(i, "money_in").ToString() );
				dw_detailExcel.SetItemString(i, "money_out", dw_detail.GetItemDouble(i, "money_out").ToString() ); 
				dw_detailExcel.SetItemString(i, "money_remain", dw_detail.GetItemDouble(i, "money_remain").ToString() );
				dw_detailExcel.SetItemString(i, "notememo", dw_detail.GetItemString(i, "notememo") );
				
			}

			dw_detailExcel.InsertRow(1);
			dw_detailExcel.SetItemString(1, "bankdate" , "거래일자" );
			dw_detailExcel.SetItemString(1, "bankmemo" , "거래내용" );
			dw_detailExcel.SetItemString(1, "money_in" , "입금" );
			dw_detailExcel.SetItemString(1, "money_out" , "출금" );
			dw_detailExcel.SetItemString(1, "money_remain" , "잔액" );
			dw_detailExcel.SetItemString(1, "notememo" , "간편장부등록내용" );


			try
			{
				dw_detailExcel.SaveAs( filePath , FileSaveAsType.Excel , false, FileSaveAsEncoding.UTF8);
			}
			catch( Exception )
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Double-clicking a header object whose name ends in _tt1 or _tt2 sorts by the column
		/// named before that suffix, so bankname_tt1 sorts by bankname. The direction flag is
		/// shared, so each double-click flips it, even when switching to another column.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string s;

			s = dw_list.ObjectUnderMouse.Gob.Name;

			if( s.EndsWith("_tt1") || s.EndsWith("_tt2") )
			{
				if( this.is_sortType == "d" )
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";

				}

				this.is_sort = s.Replace("_tt1","").Replace("_tt2","");
				this.sortList();
			}
		}

		/// <summary>
		/// Same header-sort toggle as the list, applied to the detail grid's sort fields.
		/// </summary>
		private void dw_detail_DoubleClick(object sender, System.EventArgs e)
		{
			string s;

			s = dw_detail.ObjectUnderMouse.Gob.Name;

			if( s.EndsWith("_tt1") || s.EndsWith("_tt2") )
			{
				if( this.is_detailSortType == "d" )
				{
					is_detailSortType = "a";
				}
				else
				{
					is_detailSortType = "d";
				}

				this.is_detailSort = s.Replace("_tt1","").Replace("_tt2","");
				this.sortDetail();
			}	
		}

		/// <summary>
		/// SetSort takes a column name followed by a or d, which with the defaults gives "bankname
		/// a". An empty list is left unsorted.
		/// </summary>
		private void sortList()
		{
			if( this.dw_list.RowCount > 0)
			{
				this.dw_list.SetSort( is_sort + " " + is_sortType);
				this.dw_list.Sort();
			}
		}

		private void sortDetail()
		{
			if( this.dw_detail.RowCount > 0)
			{
				// bno, in the same direction, breaks ties between rows with equal keys. With the
				// defaults the string is "bankdate d, bno d".
				this.dw_detail.SetSort( is_detailSort + " " + is_detailSortType +", bno "+is_detailSortType);
				this.dw_detail.Sort();
			}
		}

		private void dw_detail_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label5_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Each change of either date reloads the detail for the current list row.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			this.readDetail();
		
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			this.readDetail();
		}

		private void label6_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Keyboard shortcuts on the list: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves, F7
		/// exports to Excel and F8 prints. The handlers are called with null event args, which they
		/// do not read.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Insert )
			{
				if( e.Control )
				{
					this.buttonAdd_Click(sender,null);
					return;
				}

			}
			else if( e.KeyCode == Keys.Delete )
			{
				if( e.Control )
				{
					this.buttonDelete_Click(sender,null);
					return;
				}
			}
			else if( e.KeyCode == Keys.F2 )
			{				
				this.buttonSave_Click(  sender , null );
			}
			else if( e.KeyCode == Keys.F7 )
			{
				this.labelExcel_Click(  sender , null );
			}
			else if( e.KeyCode == Keys.F8 )
			{
				this.labelPrint_Click(  sender , null );
			}
		}

		/// <summary>
		/// This handler is also wired to both date pickers' KeyDown, so F7 and F8 export and print
		/// the detail from there too.
		/// </summary>
		private void dw_detail_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
			if( e.KeyCode == Keys.F7 )
			{
				this.labelDetailExcel_Click(  sender , null );
			}
			else if( e.KeyCode == Keys.F8 )
			{
				this.labelDetailPrint_Click(  sender , null );
			}
		}

		/// <summary>
		/// Focus returns to dw_list whenever the form is activated, so the list shortcuts work
		/// straight away.
		/// </summary>
		private void FormBankManager_Activated(object sender, System.EventArgs e)
		{
			this.dw_list.Focus();
		}

		/// <summary>
		/// Entering either date picker hands focus straight to dw_list.
		/// </summary>
		private void dateTimePickerFrom_Enter(object sender, System.EventArgs e)
		{
			this.dw_list.Focus();
		}

		private void dateTimePickerTo_Enter(object sender, System.EventArgs e)
		{
			this.dw_list.Focus();
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}


		


	}
}
