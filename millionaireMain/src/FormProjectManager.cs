/*
 * Edits the list of projects stored in the projectManager table of a Jet database, through a
 * Sybase DataWindow grid (dw_list) that the code fills row by row from an OleDb reader. A hidden
 * row_status column marks each row: "I" for a row added here, "N" for a row the code treats as
 * unchanged, and other values for a row to update. The ItemChanged handler turns "N" into "U", and
 * Save then inserts "I" rows, updates the others and skips "N" rows. Delete does not remove a
 * record; it hides it by setting p_visible to 'N'. The ib_retrieve flag must be set around
 * programmatic row changes so that the ItemChanged and RowFocusChanging handlers stay out of the
 * way, and the sort column and direction chosen by double-clicking a header are reapplied after
 * each load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

/// <summary>
/// 290_프로젝트_관리에 대한 요약 설명입니다.
/// </summary>
	
namespace millionaireMain
{
    /// <summary>
    /// 290_프로젝트_관리에 대한 요약 설명.
    /// </summary>
    public class FormProjectManager : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelSave;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label labelDelete;
        /// <summary>
        /// The editable grid. DataWindow row numbers start at 1, and InsertRow(0) appends a row at
        /// the end and returns its number.
        /// </summary>
        private DataWindowControl dw_list;
        /// <summary>
        /// Built in the constructor rather than in InitializeComponent and never added to Controls;
        /// it only borrows dw_list's rows when printing.
        /// </summary>
        private DataWindowControl dw_print;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Each operation opens this connection only if it is closed and closes it again when
        /// finished.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// Replaced by a new command for every statement, so no parameters carry over from one
        /// statement to the next.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        /// <summary>
        /// True while the code itself fills or adds rows. While it is set, ItemChanged does not
        /// mark rows as updated and RowFocusChanging leaves the selection alone.
        /// </summary>
        private bool ib_retrieve = false;
        private System.Windows.Forms.Label labelPrint;
        /// <summary>
        /// Checked selects the list with p_status 'Y'; radioButton2 selects 'N'. The KeyDown events
        /// of both buttons go to the grid's key handler, so the shortcuts also work while a radio
        /// button has focus.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 컬럼명
        /// </summary>
        private string is_sort = "p_name";
        /// <summary>
        /// 정렬(d 내림차순,  a 오름차순)
        /// </summary>
        private string is_sortType = "a";
        
        /// <summary>
        /// 마우스 포인터
        /// </summary>
        private Point ip_nowMousePosition = Cursor.Position;
        
        /// <summary>
        /// 290_프로젝트_관리에 대한 요약 설명.
        /// </summary>
        public FormProjectManager()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();

            // App의 실행 디렉토리를 구하여 대상 DB의 Path를 만든다

            string exeDirectory = Application.StartupPath;
            // Picks the folder of Millionaire.dtz: the application startup folder when is_dbFolder
            // holds the text "기본 폴더", otherwise the folder that is_dbFolder names.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + exeDirectory + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }

            // Replaces the design-time library path with the millionaire.pbl next to the
            // executable. The DataWindow object is set again afterwards so that it loads from that
            // library.
            this.dw_list.LibraryList = exeDirectory + @"\millionaire.pbl";
            this.dw_list.DataWindowObject = "dw_project_manager";
            // 목록의 양식 (millionaire.pbl 의 dw_project_manager) : 새 행의 초기값 (진행중), 숨김 컬럼, 제목
            this.dw_list.Modify("p_name.initial='' p_person.initial='' p_memo.initial='' p_status.initial='Y' row_status.visible=0 p_no.visible=0 "
                + "p_name_tt1.text='프로젝트명' p_person_tt1.text='거래처' p_memo_tt1.text='적요' p_status_tt1.text='진행(Y/N)'");

            // The print layout is a separate DataWindow object, dw_project_manager_print, taken
            // from the same library.
            this.dw_print = new DataWindowControl();
            this.dw_print.LibraryList = exeDirectory + @"\millionaire.pbl";
            this.dw_print.DataWindowObject = "dw_project_manager_print";

            this.dw_list.SetRedrawOn();
            this.dw_print.SetRedrawOn();
        }

        /// <summary>
        /// 해당 폼이 닫힐때 동적으로 생성된 인스턴스들을 파괴 시킴
        /// </summary>
        /// <param name="disposing"></param>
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

        /// <summary>
        /// 화면에 구성된 컨트롤들에대한 속성, 동작 매서드등을 정의하는곳
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectManager));
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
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
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.radioButton2);
			this.panel2.Controls.Add(this.radioButton1);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(628, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(343, 19);
			this.label1.TabIndex = 135;
			this.label1.Text = "상세내용에서 엔터를 치신 후 Tab 키를 누르시면 확장됩니다";
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.ForeColor = System.Drawing.Color.Black;
			this.radioButton2.Location = new System.Drawing.Point(134, 8);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(104, 24);
			this.radioButton2.TabIndex = 134;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "완료 프로젝트";
			this.radioButton2.UseVisualStyleBackColor = false;
			this.radioButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.Checked = true;
			this.radioButton1.ForeColor = System.Drawing.Color.Black;
			this.radioButton1.Location = new System.Drawing.Point(15, 8);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(116, 24);
			this.radioButton1.TabIndex = 133;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "진행중 프로젝트";
			this.radioButton1.UseVisualStyleBackColor = false;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			this.radioButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(305, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 132;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(545, 8);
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
			this.labelAdd.Location = new System.Drawing.Point(391, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "새로 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(468, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_project_manager";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\유리트 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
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
			// FormProjectManager
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormProjectManager";
			this.ShowInTaskbar = false;
			this.Text = "프로젝트 관리";
			this.Load += new System.EventHandler(this.FormProjectManager_Load);
			this.Activated += new System.EventHandler(this.FormProjectManager_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
        }

        /// <summary>
        /// FormProjectManager_Load
        /// </summary>
        /// <param name="sender">FormProjectManager</param>
        /// <param name="e">이벤트 핸들러(EventArgs)</param>
        private void FormProjectManager_Load(object sender, System.EventArgs e)
        {
            // radioButton1 starts checked, so the first load shows projects with p_status 'Y'.
            loadData();
        }

        /// <summary>
        /// 자료 조회
        /// </summary>
        private void loadData()
        {
            string ls_sql = "";
            int li_find = 0;

            // Only rows with p_visible = 'Y' are read, so rows hidden by Delete never come back
            // into the grid.
            ls_sql = " select ";
            ls_sql = ls_sql + "		p_no, p_person, p_memo, p_status, p_name ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		projectManager ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "		p_visible = 'Y'";

            // The status filter follows the radio buttons: 'Y' when radioButton1 is checked, 'N'
            // otherwise.
            if (this.radioButton1.Checked == true)
            {
              ls_sql = ls_sql + "		and p_status = 'Y' ";
            }
            else
            {
                ls_sql = ls_sql + "		and p_status = 'N' ";
            }
            
            // This order is only the first one; sortList below re-sorts by is_sort and
            // is_sortType, so the rows end up in the order of the last header the user picked.
            ls_sql = ls_sql + "	order by p_name asc ";

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
           this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

            // The reader's column indexes 0 to 4 follow the select list (p_no, p_person, p_memo,
            // p_status, p_name). Reordering that list means changing these indexes. GetString
            // throws on a database null, and GetInt32 expects p_no to be a 32-bit integer.
            OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
            // Set before any rows are added, so that appending and filling rows neither marks them
            // as updated nor changes the selection.
            this.ib_retrieve = true;

            this.dw_list.SetRedrawOff();

            // Discards every row in the grid, including unsaved edits and rows added with
            // labelAdd, before reloading.
            this.dw_list.Reset();

            while (oleDbDataReader1.Read())
            {
                li_find = this.dw_list.InsertRow(0);
                // p_no is stored as a double, and later read back with GetItemDouble to build the
                // WHERE clause in Delete and Save.
                this.dw_list.SetItemDouble(li_find, "p_no", (double)oleDbDataReader1.GetInt32(0));
                this.dw_list.SetItemString(li_find, "p_person", oleDbDataReader1.GetString(1));
                this.dw_list.SetItemString(li_find, "p_memo", oleDbDataReader1.GetString(2));
                this.dw_list.SetItemString(li_find, "p_status", oleDbDataReader1.GetString(3));
                this.dw_list.SetItemString(li_find, "p_name", oleDbDataReader1.GetString(4));
            }

            // The reader is closed first because the connection cannot be closed cleanly while the
            // reader is still open on it.
            oleDbDataReader1.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            // Runs while ib_retrieve is still true, so any row focus changes caused by sorting do
            // not move the highlight.
            sortList(); // 정렬

            this.ib_retrieve = false;
            this.dw_list.SetRedrawOn();
            this.dw_list.Invalidate();
            this.dw_list.Refresh();

            // Highlights the current row after the reload, since selection was suppressed while
            // loading.
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
            }
        }

        /// <summary>
        /// 새로등록
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelAdd_Click(object sender, System.EventArgs e)
        {
            // The flag keeps RowFocusChanging from selecting rows while SetRow moves to the new
            // row; the selection is handled explicitly below.
            this.ib_retrieve = true;
            
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
            }

            // The new row takes the initial values set through Modify in the constructor: an empty
            // name, person and memo, and status 'Y'. This happens even when the completed list is
            // shown.
            int li_find = this.dw_list.InsertRow(0);
            
            // "I" makes Save insert this row and makes Delete simply drop it without touching the
            // database.
            this.dw_list.SetItemString(li_find, "row_status", "I");

            this.dw_list.SetRow(li_find);
            this.dw_list.SelectRow(li_find, true);
            this.dw_list.ScrollToRow(li_find);

            this.ib_retrieve = false;
        }

        /// <summary>
        /// 삭제
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelDelete_Click(object sender, System.EventArgs e)
        {
            // AcceptText moves any value still in the cell editor into the row buffer, so the
            // checks below see what the user typed.
            this.dw_list.AcceptText(); 

            string ls_sql = "";

            if (this.dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (this.dw_list.CurrentRow < 0)
            {
                MessageBox.Show("삭제할 프로젝트를 우선 선택해주십시오.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "유리트 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }

            // A row that was never saved only exists in the grid, so removing it from the grid is
            // enough.
            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "I")
            {
                this.dw_list.DeleteRow(this.dw_list.CurrentRow);

                if (this.dw_list.CurrentRow > 0)
                {
                    this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
                }
                return;
            }

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            
            // A soft delete: p_visible = 'N' hides the record from loadData, and the name is
            // wrapped in square brackets, so "Alpha" is stored as "[Alpha]".
            ls_sql = " update ";
            ls_sql = ls_sql + "		projectManager ";
            ls_sql = ls_sql + "	set ";
            ls_sql = ls_sql + "		p_name = @p_name, ";
            ls_sql = ls_sql + "		p_visible = 'N' ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		p_no = @p_no ";
            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            // OleDb binds these parameters by position, not by name, so they must be added in the
            // order the placeholders appear: @p_name, then @p_no.
            this.oleDbCommand1.Parameters.Add("@p_name", "[" + this.dw_list.GetItemString(this.dw_list.CurrentRow, "p_name") + "]");
            this.oleDbCommand1.Parameters.Add("@p_no", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "p_no"));
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            // The row is removed from the grid only after the update has run; the table is not
            // read again.
            this.dw_list.DeleteRow(this.dw_list.CurrentRow);

            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
            }
        }

        /// <summary>
        /// 저장
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelSave_Click(object sender, System.EventArgs e)
        {
            // Counts the rows whose row_status is not "N". If it stays 0, nothing is written.
            int li_saveCount = 0;
            // Set when an update throws, so that the closing success message is not shown.
            bool lb_failed = false;

            this.dw_list.AcceptText();

            // 필수입력
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                // First pass: the first row with a null or blank name stops the save before any
                // database work. For example, with three rows and a blank name in row 2, row 2 is
                // selected, scrolled into view and put in edit on p_name.
                if (this.dw_list.IsItemNull(i, "p_name") == true)
                {
                    MessageBox.Show("프로젝트명을 입력안된 자료가 있습니다." + "\r\n\r\n" + "프로젝트명을 입력해주십시오.");

                    // The previous highlight is cleared first so that only the offending row stays
                    // selected.
                    this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
                    this.dw_list.SelectRow(i, true);
                    this.dw_list.SetRow(i);
                    this.dw_list.ScrollToRow(i);
                    this.dw_list.Focus();
                    this.dw_list.SetColumn("p_name");
                    return;
                }

                // Trim makes a name of spaces alone count as blank.
                if (this.dw_list.GetItemString(i, "p_name").Trim() == "")
                {
                    MessageBox.Show("프로젝트명을 입력안된 자료가 있습니다." + "\r\n\r\n" + "프로젝트명을 입력해주십시오.");

                    this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
                    this.dw_list.SelectRow(i, true);
                    this.dw_list.SetRow(i);
                    this.dw_list.ScrollToRow(i);
                    this.dw_list.Focus();
                    this.dw_list.SetColumn("p_name");
                    return;
                }
            }

            string ls_sql;

            // Opened before the second pass; after a successful save it is closed once, after the
            // last row has been written.
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
 
            // Second pass: counts the rows to save and rejects duplicate names.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                // 저장할 자료의 숫자
                if (this.dw_list.GetItemString(i, "row_status") != "N")
                {
                    li_saveCount = li_saveCount + 1;
                }

                // 같은 프로젝트명이 있을시 저장할 수 없다
                for (int j = 1; j < this.dw_list.RowCount + 1; j++) 
                {
                    // Compares each row with every other row, for example 100 rows means about
                    // 10,000 comparisons. Names must match exactly ("Alpha" and "alpha" differ),
                    // and only the rows now in the grid, meaning the selected status list, are
                    // compared.
                    if (this.dw_list.GetItemString(i, "p_name") == this.dw_list.GetItemString(j, "p_name") && i != j)
                    {
                        // The connection is closed before the message box, because this return
                        // leaves before the save loop.
                        this.oleDbConnection1.Close();
                        MessageBox.Show("프로젝트명이 같은 자료가 있습니다." + "\r\n\r\n" + "확인 후 저장해주십시오.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // 프로젝트명이 null 일 때 저장할 수 없다
                if (this.dw_list.IsItemNull(i, "p_name") == true)
                {
                    MessageBox.Show("프로젝트명을 입력하지않은 자료가 있습니다." + "\r\n\r\n" + "확인 후 저장해주십시오.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // 프로젝트명이 블랭크 일 때 저장할 수 없다
                if (this.dw_list.GetItemString(i, "p_name").ToString().Trim() == "")
                {
                    MessageBox.Show("프로젝트명을 입력하지않은 자료가 있습니다." + "\r\n\r\n" + "확인 후 저장해주십시오.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // 저장할 자료가 없을 때
            if (li_saveCount == 0)
            {
                // This happens, for example, right after a load with no edits and no new rows,
                // when every row still reads "N".
                MessageBox.Show("저장할 내용이 없습니다.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // 저장
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                // Rows marked "N" are skipped; "I" rows are inserted and every other value is
                // updated.
                if (this.dw_list.GetItemString(i, "row_status") == "N")
                {
                    continue;
                }
                else if (this.dw_list.GetItemString(i, "row_status") == "I")
                {
                    // p_no is not in the column list and is not written; the grid only gets the
                    // stored value when loadData reads the table again after the loop.
                    ls_sql = " insert into projectManager ";
                    ls_sql = ls_sql + "		(p_person, p_memo, p_status, p_name) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@p_person, @p_memo, @p_status, @p_name) ";
                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                    // 거래처
                    if (this.dw_list.IsItemNull(i, "p_person") == true || this.dw_list.GetItemString(i, "p_person").Trim() == "")
                    {
                        // A null or blank person is stored as a single space. The parameters
                        // follow the VALUES order: person, memo, status, name.
                        this.oleDbCommand1.Parameters.Add("@p_person", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@p_person", this.dw_list.GetItemString(i, "p_person"));
                    }

                    // 적요
                    if (this.dw_list.IsItemNull(i, "p_memo") == true || this.dw_list.GetItemString(i, "p_memo").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@p_memo", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@p_memo", this.dw_list.GetItemString(i, "p_memo"));
                    }
                    
                    // p_status comes from the grid; new rows start with 'Y' from the initial
                    // values set in the constructor.
                    this.oleDbCommand1.Parameters.Add("@p_status", this.dw_list.GetItemString(i, "p_status"));
                    this.oleDbCommand1.Parameters.Add("@p_name", this.dw_list.GetItemString(i, "p_name"));
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
                else
                {
                    // Used for every row whose row_status is neither "N" nor "I", which includes
                    // the "U" set by ItemChanged.
                    ls_sql = " update ";
                    ls_sql = ls_sql + "		projectManager ";
                    ls_sql = ls_sql + " set ";
                    ls_sql = ls_sql + "		p_person = @p_person, ";
                    ls_sql = ls_sql + "		p_memo = @p_memo, ";
                    ls_sql = ls_sql + "		p_status = @p_status, ";
                    ls_sql = ls_sql + "		p_name = @p_name ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		p_no = @p_no ";
                    this.oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    // 거래처
                    if (this.dw_list.GetItemString(i, "p_person").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@p_person", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@p_person", this.dw_list.GetItemString(i, "p_person"));
                    }

                    // 적요
                    if (this.dw_list.GetItemString(i, "p_memo").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@p_memo", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@p_memo", this.dw_list.GetItemString(i, "p_memo"));
                    }
                    // The parameter order (person, memo, status, name, then p_no) follows the
                    // placeholders in the SET and WHERE clauses.
                    this.oleDbCommand1.Parameters.Add("@p_status", this.dw_list.GetItemString(i, "p_status"));
                    this.oleDbCommand1.Parameters.Add("@p_name", this.dw_list.GetItemString(i, "p_name"));
                    this.oleDbCommand1.Parameters.Add("@p_no", this.dw_list.GetItemDouble(i, "p_no"));

                    try
                    {
                        // A failed update shows its message and the loop goes on, so the remaining
                        // rows are still saved, but the success message is not shown.
                        this.oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception oException)
                    {
                        lb_failed = true;
                        MessageBox.Show(oException.Message);
                    }
                    finally
                    {
                        this.oleDbCommand1.Dispose();
                    }
                }
            }

            this.oleDbConnection1.Close();

            // The reload resets the grid, which clears the row_status marks and brings in the p_no
            // of newly inserted rows.
            this.loadData();

            if (lb_failed == false)
            {
                MessageBox.Show("저장하였습니다.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// dw_list_ItemChanged
        /// </summary>
        /// <param name="sender">dw_list</param>
        /// <param name="e">이벤트 핸들러(ItemChangedEventArgs)</param>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // Changes made by the code itself are not user edits.
            if (this.ib_retrieve == true)
            {
                return;
            }

            // Only "N" is promoted to "U"; an "I" row keeps its mark so that it is still inserted
            // rather than updated.
            if (this.dw_list.GetItemString(e.RowNumber, "row_status") == "N")
            {
                this.dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }
        }

        /// <summary>
        /// dw_list_RowFocusChanging
        /// </summary>
        /// <param name="sender">dw_list</param>
        /// <param name="e">이벤트 핸들러(RowFocusChangingEventAr..)</param>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (this.ib_retrieve == true)
            {
                return;
            }

            // The row being left may be 0 or past the last row, for example just after a deletion,
            // so it is deselected only when it is in range.
            if (this.dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < this.dw_list.RowCount + 1)
            {
                this.dw_list.SelectRow(e.CurrentRowNumber, false);
            }

            if (e.NewRowNumber > 0)
            {
                this.dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        /// <summary>
        /// 프린트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            // Builds a print date in the form "year 년 month 월 day 일", with month and day written
            // without leading zeros.
            string ls_printDate = DateTime.Now.Year.ToString() + " 년 " + DateTime.Now.Month.ToString() + " 월 " + DateTime.Now.Day.ToString() + " 일";

            // ShareData makes dw_print show dw_list's rows in their current order, so the printout
            // matches the grid, unsaved edits included.
            this.dw_list.ShareData(this.dw_print);

            double printWidth = 640;
            double selectWidth = 640;
            double convertRate = 100;

            // 640 / 640 * 100 = 100, so the print zoom is 100 percent.
            double zoom = printWidth / selectWidth * convertRate;

            this.dw_print.Modify("datawindow.zoom = '" + zoom + "'");

            this.dw_print.Modify("t_date.text = '출력일 : " + ls_printDate + "'");
            // The company name comes from is_name and goes into the header between single quotes
            // in the Modify string.
            this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

            // The title follows the list on screen: the in-progress list when radioButton1 is
            // checked, the completed list otherwise.
            if (this.radioButton1.Checked == true)
            {
                this.dw_print.Modify("t_title.text = '프 로 젝 트  목 록'");
            }
            else
            {
                this.dw_print.Modify("t_title.text = '완 료  프 로 젝 트  목 록'");
            }

            try
            {
                // PrintDialog(true) shows the print dialog first. Any exception here is reported
                // as a general printing problem.
                this.dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "유리트 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 진행중 완료 라디오 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires both when radioButton1 is checked and when it is unchecked by
            // radioButton2, so this one handler covers both lists. The reload drops any unsaved
            // changes.
            loadData();
        }

        /// <summary>
        /// dw_list_DoubleClick
        /// </summary>
        /// <param name="sender">dw_list</param>
        /// <param name="e">이벤트 핸들러(EventArgs)</param>
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            // Name of the DataWindow object under the pointer at the time of the double-click.
            string name = this.dw_list.ObjectUnderMouse.Gob.Name;

            // Header labels are named after their column plus "_tt1" or "_tt2". Double-clicking
            // "p_memo_tt1" sets is_sort to "p_memo" and flips the direction. The direction is
            // shared by all columns, and it starts as "a", so the first double-click sorts
            // descending.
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

                is_sort = name.Replace("_tt1", "").Replace("_tt2", "");

                sortList();
            }
        }

        /// <summary>
        /// 리스트 정렬
        /// </summary>
        private void sortList()
        {
            // Sorting is skipped when the grid is empty.
            if (this.dw_list.RowCount > 0)
            {
                // The sort string is the column name and a direction, for example "p_name a".
                this.dw_list.SetSort(is_sort + " " + is_sortType);
                this.dw_list.Sort();
            }
        }
        /// <summary>
        /// 단축키 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl + Insert - 추가
            if (e.KeyCode == Keys.Insert)
            {
                // Insert and Delete act only together with Ctrl. The handlers called here ignore
                // their arguments, so passing null is accepted.
                if (e.Control == true)
                {
                    this.labelAdd_Click(sender, null);
                }
            }
                // Ctrl + Delete - 삭제
            else if (e.KeyCode == Keys.Delete)
            {
                if (e.Control == true)
                {
                    this.labelDelete_Click(sender, null);
                }
            }
                // F2 - 저장
            else if (e.KeyCode == Keys.F2)
            {
                // F2 saves and F8 prints, with no modifier key needed.
                this.labelSave_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }
        }

        /// <summary>
        /// FormProjectManager_Activated
        /// </summary>
        /// <param name="sender">FormProjectManager</param>
        /// <param name="e">이벤트 핸들러(EventArgs)</param>
        private void FormProjectManager_Activated(object sender, System.EventArgs e)
        {
            // Returning focus to the grid lets the key shortcuts work as soon as the window is
            // activated.
            this.dw_list.Focus();

        }

        /// <summary>
        /// 마우스 포인터 위치
        /// </summary>
        /// <param name="sender">dw_list</param>
        /// <param name="e">이벤트 핸들러(MouseEventArgs)</param>
        private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The global flag ib_checkDwByMouse turns this mouse tracking on or off.
            if (millionaireMain.ib_checkDwByMouse == false)
            {
                return;
            }

            ip_nowMousePosition = e.Location;
        }

        /// <summary>
        /// dw_list_MouseMove
        /// </summary>
        /// <param name="sender">dw_list</param>
        /// <param name="e">이벤트 핸들러(MouseEventArgs)</param>
        private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (millionaireMain.ib_checkDwByMouse == false)
            {
                return;
            }

            // The event can fire without any movement, so an unchanged position is ignored.
            if (ip_nowMousePosition == e.Location)
            {
                return;
            }

            ip_nowMousePosition = e.Location;

            // Each real movement sends an F9 keystroke to the focused control. This form's key
            // handler does nothing with F9.
            SendKeys.Send("{F9}");
        }
    }
}
