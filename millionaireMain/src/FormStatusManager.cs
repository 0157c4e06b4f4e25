using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
   /// <summary>
   /// Edits the rows of statusTable in dw_list. The hidden row_status column marks each row: "I" is
   /// added in the grid only, "U" is edited, and "N" is unchanged. Save writes only the rows that
   /// are not "N".
   /// </summary>
   public class FormStatusManager : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Label labelSave;
      private System.Windows.Forms.Label labelAdd;
      private System.Windows.Forms.Label labelDelete;
      private Sybase.DataWindow.DataWindowControl dw_list;
      #region " private 변수 선언 "
      //***************************************
      //  Private 변수선언
      //- 제어문제로 필요한 변수
      private string is_sort = "s_name";
      /// <summary>
      /// Holds "a" or "d" for the sort direction. Every header double-click flips it, even when the
      /// sort column changes.
      /// </summary>
      private string is_sortType = "a";

      private System.Windows.Forms.Panel panel1;
      private System.Data.OleDb.OleDbConnection oleDbConnection1;
      private System.Data.OleDb.OleDbCommand oleDbCommand1;
      /// <summary>
      /// True while code fills or inserts rows. ItemChanged and RowFocusChanging ignore events
      /// raised by those programmatic changes.
      /// </summary>
      private bool ib_retrieve = false;
      /// <summary>
      /// Holds the last pointer position seen by MouseDown and MouseMove. MouseMove sends F9 only
      /// when the position has changed.
      /// </summary>
      private System.Drawing.Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;
      //***************************************
      #endregion

      private System.ComponentModel.Container components = null;

      #region " FormStatusManager 생성자 "
      /// <summary>
      /// 스테이터스 매니져 폼의 생성모듈
      /// </summary>
      public FormStatusManager()
      {
         InitializeComponent();

		 string ls_fileName = System.Windows.Forms.Application.StartupPath;


		 // "기본 폴더" selects the folder beside the executable. Any other value is used as the folder
		 // path. Both branches open Millionaire.dtz in that folder.
		 if (millionaireMain.is_dbFolder == "기본 폴더")
		 {
			 this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_fileName + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
		 }
		 else
		 {
			 this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
		 }

         // Replaces the designer's fixed library path, so millionaire.pbl must sit in the startup
         // folder.
         this.dw_list.LibraryList = ls_fileName + "\\millionaire.pbl";
         this.dw_list.DataWindowObject = "dw_status_manager";
         // 목록의 양식 (millionaire.pbl 의 dw_status_manager) : 새 행의 초기값, 숨김 컬럼, 제목
         this.dw_list.Modify("s_name.initial='' s_memo.initial='' row_status.visible=0 s_no.visible=0 s_name_tt1.text='상태명' s_memo_tt1.text='설명'");
         this.dw_list.SetRedrawOn();
      }
      #endregion

      #region " Dispose "
      /// <summary>
      /// 스테이터스 매니져 폼의 소멸자
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }
      #endregion

      #region " Windows Form Designer generated code "
      /// <summary>
      /// 스테이터스 매니져 폼의 디자인 코드
      /// </summary>
      private void InitializeComponent()
      {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatusManager));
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
			this.labelSave.Location = new System.Drawing.Point(277, 8);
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
			this.labelAdd.Location = new System.Drawing.Point(123, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "상태 추가";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(200, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_status_manager";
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
			// FormStatusManager
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormStatusManager";
			this.ShowInTaskbar = false;
			this.Text = "상태 관리";
			this.Load += new System.EventHandler(this.FormStatusManager_Load);
			this.Activated += new System.EventHandler(this.FormStatusManager_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

      }
      #endregion

      #region " private 메소드 선언 "
      //***************************************
      //  private 메소드 선언
      //---------------------------------------
      // 상태리스트를 데이터베이스로 부터 검색한다.
      private void FormStatusManager_Load(object sender, System.EventArgs e)
      {
         // 상태리스트를 데이터베이스로 부터 검색한다.
         loadData();
      }

      /// <summary>
      /// Replaces every grid row with the table's contents. It then re-applies the current is_sort
      /// and is_sortType, so the SQL order by stays only while the sort is s_name ascending.
      /// </summary>
      private void loadData()
      {
         //------------------------------------------------------------------------
         // 상태리스트를 데이터베이스로 부터 검색한다.
         //------------------------------------------------------------------------

         //*****기본 데이터 검색
         //--------------------
         // 쿼리 검색을 정의
         string  ls_sql = "";
         int li_row = 0;

         ls_sql = " select ";
         ls_sql += "\t\ts_no, s_name, s_memo ";
         ls_sql += "\tfrom ";
         ls_sql += "\t\tstatusTable ";
         ls_sql += "\torder by s_name asc ";



		 // The connection is opened here only if it is closed, and it is closed again before this
		 // method returns.
		 if(this.oleDbConnection1.State == ConnectionState.Closed)
		 {
            this.oleDbConnection1.Open();
		 }

		 this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
		 System.Data.OleDb.OleDbDataReader reader;
		 
		 reader = oleDbCommand1.ExecuteReader();

         // DataWindow의 갱신을 잠시 중지 시킨다.
         this.dw_list.SetRedrawOff();
         // Retrieve 구간임을 설정한다.
         this.ib_retrieve = true;

         // DataWindow를 리셋시킨다.
         this.dw_list.Reset();
		 // InsertRow(0) appends, so rows keep the reader's order until sortList runs.
		 while (reader.Read())
		 {
               // DataWindow에 갱신 할 빈로우(Row)를 준비한다.
               li_row = this.dw_list.InsertRow(0);
               // 로우에 해당하는... 상태번호 필드에 수치값을 넣는다.
               this.dw_list.SetItemDouble(li_row, "s_no", reader.GetInt32(0));
               // 로우에 해당하는... 상태명, 메모 필드에 문자열을 넣는다.
               this.dw_list.SetItemString(li_row, "s_name", reader.GetString(1));
               this.dw_list.SetItemString(li_row, "s_memo", reader.GetString(2));
		 }
		 reader.Close();
         this.oleDbCommand1.Dispose();
         this.oleDbConnection1.Close();

         // Retrieve 구간 끝임을 설정한다.
         this.ib_retrieve = false;

		 // Sorting happens after ib_retrieve is cleared and before redraw is turned back on, so
		 // the reordering is not drawn row by row.
		 this.sortList();	//상태리스트를 정렬한다.
         // DataWindow를 갱신한다.
         this.dw_list.SetRedrawOn();
         this.dw_list.Invalidate(false);
         this.dw_list.Refresh();


         // CurrentRow is 1-based and is 0 when the grid is empty, so a row is highlighted only
         // when one exists.
         if (this.dw_list.CurrentRow > 0)
         {
            this.dw_list.SelectRow( this.dw_list.CurrentRow, true );
         }
      }

      /// <summary>
      /// Appends a blank row marked "I". ib_retrieve is held true so that writing row_status and
      /// moving focus do not run the change and focus handlers.
      /// </summary>
      private void labelAdd_Click(object sender, System.EventArgs e)
      {
         //------------------------------------------------------------------------
         // DataWindow에 빈 로우(Row)를 삽입하고 현재 Row로 변경한다.
         //------------------------------------------------------------------------
         int li_row;
         this.ib_retrieve = true;

         if(this.dw_list.CurrentRow > 0)
         {
            this.dw_list.SelectRow( this.dw_list.CurrentRow, false );
         }

         // 지정된 Row 번호로 빈 Row를 입력하는 메소드(Param이 0이면 마지막 Row에 입력한다.)
         li_row = this.dw_list.InsertRow ( 0 );

         // "I" must be set here. ItemChanged promotes only "N" to "U", so a new row stays "I"
         // after edits and is saved with an insert.
         this.dw_list.SetItemString(li_row, "row_status", "I");
         // DataWindow에서 지정한 Row가 현재 Row가 되도록 설정한다.
         this.dw_list.SetRow ( li_row );
         this.dw_list.SelectRow( li_row, true );
		 this.ib_retrieve = false;
      }

      /// <summary>
      /// A row still marked "I" is dropped from the grid only. Any other row is deleted from
      /// statusTable at once by s_no, without waiting for Save. The required statuses are not
      /// protected here; Save refuses to run until they are added back.
      /// </summary>
      private void labelDelete_Click(object sender, System.EventArgs e)
      {
         //------------------------------------------------------------------------
         // DataWindow의 현재 로우(Row)를 삭제하고 현재 Row 표시를 한단계 위로 올린다.
         //------------------------------------------------------------------------
         // 내용이 입력되어있으면서 별수정을 클릭하여 내용에 대한 처리에 대해 아직 변경을 결정하지 않은 경우를 대비하여
         // 자료 유효성 체크를 검증한다.
         this.dw_list.AcceptText(); 

         string ls_sql = "";

         // 삭제할 자료가 있는지 검토한다.
         if(this.dw_list.RowCount == 0)
         {
            System.Windows.Forms.MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }

         if (this.dw_list.CurrentRow < 0)
         {
            System.Windows.Forms.MessageBox.Show("삭제할 자료를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }

         
		 if (System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
             == DialogResult.No)
         {
            return;
         }

         // An "I" row has no s_no yet, so there is nothing to delete in the table.
         if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "I")
         {
            this.dw_list.DeleteRow ( this.dw_list.CurrentRow );
            if (this.dw_list.CurrentRow > 0)
            {
               this.dw_list.SelectRow( this.dw_list.CurrentRow, true );
            }
            return;
         }

		 if(oleDbConnection1.State == ConnectionState.Closed)
		 {
			oleDbConnection1.Open();
		 }

         ls_sql = " delete ";
         ls_sql += "\t\tfrom statusTable ";
         ls_sql += "\twhere ";
         ls_sql += "\t\ts_no = @s_no ";
		 oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
		 // OLE DB binds parameters by position, not by name. The value added here fills the single
		 // placeholder in the SQL.
		 oleDbCommand1.Parameters.Add("@s_no", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "s_no"));
		 oleDbCommand1.ExecuteNonQuery();
		 oleDbCommand1.Dispose();
		 oleDbConnection1.Close();

		 // The grid row is removed only after the delete command has run.
		 this.dw_list.DeleteRow ( this.dw_list.CurrentRow );
         if (this.dw_list.CurrentRow > 0)
         {
            this.dw_list.SelectRow( this.dw_list.CurrentRow, true );
         }

      }

      /// <summary>
      /// Checks run in this order: no blank names, "미수" and "미결" both present, no duplicate names,
      /// at least one changed row. Any failed check returns before the insert/update loop writes
      /// anything. Deletions were already written when they were made.
      /// </summary>
      private void labelSave_Click(object sender, System.EventArgs e)
      {
         //------------------------------------------------------------------------
         // 현재 DataWindow에 대한 변경과 삽입 행을 Transaction Object의 변수 상태값을 참조하여 DataBase에 갱신한다.
         //------------------------------------------------------------------------
         int li_cnt = 0;
		 bool lb_check = false;

         // 해당 DataWindowControl의 버퍼에 대한 변경 여부를 데이터베이스에 Update 하기전에 명시적으로 버퍼에 있는 
         // 내용을 저장하기 위하여 호출한다. 이 메소드가 실행되면 AcceptText 이벤트가 발생한다.

		 dw_list.AcceptText(); 

         // DataWindow rows are 1-based, so the loop runs from 1 to RowCount inclusive.
         for (int li_i = 1; li_i < this.dw_list.RowCount + 1; li_i++)
         {
            if (this.dw_list.IsItemNull(li_i, "s_name"))
            {
               System.Windows.Forms.MessageBox.Show("상태명을 입력 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return;
            }
            else if (this.dw_list.GetItemString(li_i, "s_name").Trim() == "")
            {
               System.Windows.Forms.MessageBox.Show("상태명을 입력 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return;
            }
         }
         
			string ls_sql = "";

			for (int li_i = 1; li_i < this.dw_list.RowCount + 1; li_i++)
			{
				// This is an exact, untrimmed comparison. A name with surrounding spaces does not
				// count as "미수", even though it is saved trimmed.
				if (this.dw_list.GetItemString(li_i, "s_name") == "미수")
				{
					lb_check = true;
				}
			}

			if (!lb_check)
			{
				System.Windows.Forms.MessageBox.Show("'미수' 상태는 꼭 존재해야합니다.\r\n\r\n'미수'상태도 추가 입력 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			lb_check = false;

			for (int li_i = 1; li_i < this.dw_list.RowCount + 1; li_i++)
			{
				if (this.dw_list.GetItemString(li_i, "s_name") == "미결")
				{
					lb_check = true;
				}
			}

			if (!lb_check)
			{
				System.Windows.Forms.MessageBox.Show("'미결' 상태는 꼭 존재해야합니다.\r\n\r\n'미결'상태도 추가 입력 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
                oleDbConnection1.Open();
			}

         
         // DataWindow에서 갱신하기 위해 반복문으로 체크하여 자료갱신을 행한다.
         // 이때 RowStatus 필드값에 따라... 즉, 별저장을 클릭하여 저장하는 것이 아니라... 자료 변경은 일어났으나...
         // 별수정을 클릭하지 않고 즉시 갱신하려는 경우에도 갱신 종류를 인식시키기 위하여...
         // 자료형식(New, Update, Delete, Modify(N))을 참조하여 해당 SQL을 정의하고 쿼리를 실행한다.
         for (int li_i = 1; li_i < this.dw_list.RowCount + 1; li_i++)
         {
            // 변경된 갯수만큼 카운팅
            if (this.dw_list.GetItemString(li_i, "row_status") != "N")
            {
               // Counts the rows to write. For example, 2 rows at "U", 1 at "I" and 4 at "N" give
               // 3.
               li_cnt += 1;
            }

            // Compares every pair of rows, and each pair twice. With 3 rows that is 9 comparisons,
            // and the li_i == li_j cases are skipped.
            for (int li_j = 1; li_j < this.dw_list.RowCount + 1; li_j++)
            {
               // 상태명을 입력하지 않았을 경우.
               if (this.dw_list.IsItemNull(li_i, "s_name"))
               {
                  System.Windows.Forms.MessageBox.Show("상태명을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  return;
               }
               
               // 상태명이 같으면
               if (this.dw_list.GetItemString(li_i, "s_name") == this.dw_list.GetItemString(li_j, "s_name")
                     && li_i != li_j)
               {
				  oleDbConnection1.Close();

                  System.Windows.Forms.MessageBox.Show("상태명이 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  return;
               }
            }
         }

		 // 변경된 갯수가 하나도 없는 경우(Row 전체에 변경한 내용이 없는 경우)
		 if (li_cnt == 0)
		 {
		    System.Windows.Forms.MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		    return;
		 }

		 // Each row is written by its own command. Rows written before a failing insert stay in
		 // the table. A failing update is shown and the loop goes on.
		 for (int li_i = 1; li_i < this.dw_list.RowCount + 1; li_i++)
		 {
			 if (this.dw_list.GetItemString(li_i, "row_status") != "N")
			 {
				 if (this.dw_list.GetItemString(li_i, "row_status") == "I")
				 {
					 // s_no is not supplied. The row gets its value from the table, and the reload
					 // reads it back.
					 ls_sql = " insert into statusTable ";
					 ls_sql += "\t\t(s_name, s_memo) ";
					 ls_sql += "\tvalues ";
					 ls_sql += "\t\t(@s_name, @s_memo) ";

					 oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);


					 // 전달할 파라미터를 정의하고 DataTable에서 이 이름을 참조하여 데이터를 전달한다.
					 // 보통 DataWindow업데이트시 GetItemString 이나 GetItemDateTime 메소드를 이용하지만
					 // 여기서는 복잡한 SQL문장이 아니므로 조금 빠르고 메모리를 절약하기 위하여 쿼리를 실행하기 전에
					 // 각각 컬럼에 파라메타변수에 전달할 값을 명시적으로 보낸다.
					 oleDbCommand1.Parameters.Add("@s_name", dw_list.GetItemString(li_i, "s_name").Trim());
					 oleDbCommand1.Parameters.Add("@s_memo", dw_list.GetItemString(li_i, "s_memo") ?? "");
					 oleDbCommand1.ExecuteNonQuery();
					 oleDbCommand1.Dispose();
				 }
				 else
				 {
					
					 ls_sql = " update ";
					 ls_sql += "\t\tstatusTable ";
					 ls_sql += " set ";
					 ls_sql += "\t\ts_name = @s_name, ";
					 ls_sql += "\t\ts_memo = @s_memo ";
					 ls_sql += "\twhere ";
					 ls_sql += "\t\ts_no = @s_no ";

					 oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);

					 // Parameters are added in the order their placeholders appear (s_name,
					 // s_memo, s_no) because OLE DB binds by position.
					 oleDbCommand1.Parameters.Add("@s_name", dw_list.GetItemString(li_i, "s_name").Trim());
					 oleDbCommand1.Parameters.Add("@s_memo", dw_list.GetItemString(li_i, "s_memo"));
					 oleDbCommand1.Parameters.Add("@s_no", dw_list.GetItemDouble(li_i, "s_no"));
					 try
					 {
						 oleDbCommand1.ExecuteNonQuery();
					 }
					 catch (System.Exception lEx)
					 {
						 System.Windows.Forms.MessageBox.Show(lEx.Message);
					 }
					 oleDbCommand1.Dispose();
				 }
			 }
		 }

		 oleDbConnection1.Close();
		 // The reload drops the grid's row_status marks and brings in the s_no values of newly
		 // inserted rows.
		 this.loadData();	//그리드를 리로드한다.
		 System.Windows.Forms.MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      //*****이벤트 선언부
      //--------------------
      /// <summary>
      /// DataWindow의 자료를 변경한 경우의 이벤트
      /// </summary>
      private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
      {
         // Changes made while rows are being filled or added in code must not turn rows into "U".
         if (this.ib_retrieve)
         {
            return;
         }

         // DataWindow의 변경된 행에서 Row Column(Field)의 상태가 Update가 안되어있으면 가상컬럼 값에 U를 설정한다.
         if (this.dw_list.GetItemString(e.RowNumber, "row_status") == "N")
         {
            // Changed 상태로 가상컬럼값을 설정한다.
            this.dw_list.SetItemString(e.RowNumber, "row_status", "U");
         }
      }

      /// <summary>
      /// Keeps a single highlighted row by clearing the old row and selecting the new one. The
      /// range check skips an old row number of 0 or one past the last row.
      /// </summary>
      private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
      {
         // Retrieve시 적용하지 않음...(RowFocusChanging이벤트가 불필요하게 중복 실행됨)
         if (this.ib_retrieve)
         {
            return;
         }

         // Row번호가 0이상이고 DataWindow의 빈 Row가 아니면;
         if (this.dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < this.dw_list.RowCount + 1)
         {
            // 이전 Row의 선택을 해제한다.
            this.dw_list.SelectRow(e.CurrentRowNumber, false);
         }

         // DataWindow에서 지정한 Row가 선택되도록 속성을 설정한다.
         if (e.NewRowNumber > 0)
         {
            this.dw_list.SelectRow(e.NewRowNumber, true);
         }
         
      }

      private void dw_list_DoubleClick(object sender, System.EventArgs e)
      {
         //------------------------------------------------------------------------
         // 항목을 더블클릭했을 경우 정렬을 다시한다.
         //------------------------------------------------------------------------

         // DataWindow에 마우스가 위치하고 있는 Object 정보를 가져온다.
         string ls_objectInfo = this.dw_list.ObjectUnderMouse.Gob.Name;

         // Header objects are named after the column with "_tt1" or "_tt2" appended. For example,
         // "s_name_tt1" becomes the sort key "s_name".
         if (ls_objectInfo.EndsWith("_tt1") || ls_objectInfo.EndsWith("_tt2"))
         {
            // 정렬값 변수의 값에 따라... (오름차순/내림차순)을 설정한다.
            if (this.is_sortType == "d")
               this.is_sortType = "a";
            else
               this.is_sortType = "d";
            // 제어변수에 오브젝트 정보에서 필드이름을 Trim한 값을 보내준다.
            this.is_sort = ls_objectInfo.Replace("_tt1", "").Replace("_tt2", "");
            // 리스트를 정렬한다.
            this.sortList();
         }    
   }

      private void sortList()
      {
         //------------------------------------------------------------------------
         // DataWindow의 자료를 정렬하기 위한 메소드.
         //------------------------------------------------------------------------

         if (this.dw_list.RowCount > 0)
         {
            // 자료 정렬을 할 필드명을 참조하여 해당 테이블에 컬럼이 없더라도 전달하기 위하여 Sort 문을 수동으로 설정한다.
            // 이때, 제어변수 is_sort에 저장된 필드명으로 정렬하도록 설정하고 자료의 경우 오름과 차순의 경우
            // 제어변수 is_sortType 에 저장된 값에 따라 정렬하도록 설정한다.
            if (this.is_sort != "codeid")
            {
               // Adds codeid ascending as a tie-breaker. For example, is_sort "s_name" with "d"
               // gives "s_name d, codeid a".
               this.dw_list.SetSort(this.is_sort + " " + this.is_sortType + ", codeid a");
            }
            else
            {
               this.dw_list.SetSort(this.is_sort + " " + this.is_sortType );
            }

            // 지정된 제어변수 조건으로 리스트를 정렬한다.
            this.dw_list.Sort();
         }
      }


      /// <summary>
      /// Ctrl+Insert adds a row, Ctrl+Delete deletes one, and F2 saves. The handlers are passed
      /// null EventArgs, which they do not read.
      /// </summary>
      private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         //------------------------------------------------------------------------
         // DataWindow 컨트롤내에서 발생하는 KeyDown 이벤트 발생 시
         //------------------------------------------------------------------------

         // Insert
         if (e.KeyCode == System.Windows.Forms.Keys.Insert)	// [Insert]키이고
         {
            if (e.Control)				// [Ctrl]키이면
            {
               this.labelAdd_Click(sender, null);				// 상태추가를 한다.
            }
         }
            // Delete버튼
         else if (e.KeyCode == System.Windows.Forms.Keys.Delete)	// [Delete]키이고
         {
            if (e.Control)				// [Ctrl]키이면
            {
               this.labelDelete_Click(sender, null);			// 상태리스트에서 상태를 삭제한다.
            }
         }
            // F2버튼을 누르면 변경된 내용을 저장한다.
         else if (e.KeyCode == System.Windows.Forms.Keys.F2)		// [F2]키이면
         {
            this.labelSave_Click(sender, null);				// 변경된 사항을 저장한다.
         }
      }
      #endregion

	  private void FormStatusManager_Activated(object sender, System.EventArgs e)
	  {
		  // Puts focus back on the grid so the key shortcuts reach DataWindowKeyDown.
		  dw_list.Focus();
	  }

	  #region [마우스에 의한 데이터 윈도우 체크정보]
	  private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	  {
		  //-----------------------------------------------------------------------------
		  //01. 마우스를 이용하여 데이터 윈도우를 체크할 것인지 설정에 대하여 변수에서 체크한다.
		  //-----------------------------------------------------------------------------
		  if (millionaireMain.ib_checkDwByMouse == false)
		  {
			  return;
		  }

		  //-----------------------------------------------------------------------------
		  //02. 마우스의 위치를 변수에 저장한다.
		  //-----------------------------------------------------------------------------
		  ip_nowMousePosition = e.Location;
	  }

	  /// <summary>
	  /// When ib_checkDwByMouse is set, every real pointer move over the grid sends an F9 keystroke
	  /// to the active window. Repeated MouseMove events at the same point are skipped.
	  /// </summary>
	  private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	  {
		  //-----------------------------------------------------------------------------
		  //01. 마우스를 이용하여 데이터 윈도우를 체크할 것인지 설정에 대하여 변수에서 체크한다.
		  //-----------------------------------------------------------------------------
		  if (millionaireMain.ib_checkDwByMouse == false)
		  {
			  return;
		  }

		  //-----------------------------------------------------------------------------
		  //02. 마우스가 이동하지 않았으면 중지
		  //-----------------------------------------------------------------------------
		  if (ip_nowMousePosition == e.Location)
		  {
			  return;
		  }
		  ip_nowMousePosition = e.Location;

		  //-----------------------------------------------------------------------------
		  //03. 체크 : 강제로 F9을 발생시킨다.
		  //-----------------------------------------------------------------------------
		  System.Windows.Forms.SendKeys.Send("{F9}");
	  }


	  #endregion

   }
}
