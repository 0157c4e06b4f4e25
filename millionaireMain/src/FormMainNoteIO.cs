/*
 * Shows sales and purchase entries for a chosen date range, read from a Jet database over OLE DB
 * into a DataWindow list, and can export that list to a spreadsheet or print it. readData is the
 * single loading path. Load, Activated, either date picker and the paid-only checkbox all call it,
 * and each call clears, refills and re-sorts dw_list. The sort column and direction are kept in
 * is_sort and is_sortType; header double-clicks change them and sortList applies them. Export
 * copies the list row by row into an off-screen control, while printing shares the list's data
 * with a second off-screen control. The Load handler fills the receipt dropdowns before its own
 * readData call.
 */
namespace millionaireMain {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Text;
    using Sybase.DataWindow;
    using System.ComponentModel;
    
    /// <summary>
    /// The form owns one connection that each load opens and closes. The command field is replaced
    /// with a new command on every query.
    /// </summary>
    public class FormMainNoteIO : System.Windows.Forms.Form {
        
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// The visible, docked list that holds the current query result. Export and print both take
        /// their rows from here rather than from the database.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;
        
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so it has no parent
        /// control. Only labelExcel_Click fills it.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_excel;
        
        /// <summary>
        /// Receives dw_list's rows through ShareData when printing. loadReciptList fills its own
        /// receipt dropdown.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_print;
        
        private System.Windows.Forms.Panel panel1;
        
        private System.Windows.Forms.Label label1;
        
        private System.Windows.Forms.Label labelExcel;
        
        private System.Windows.Forms.Label labelPrint;
        
        /// <summary>
        /// Both pickers bound the query inclusively, and changing either one triggers a full
        /// reload.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        
        /// <summary>
        /// Default sort is by date, ascending.
        /// </summary>
        private String is_sort = "notedate";
        
        /// <summary>
        /// Holds "a" or "d". Only the double-click handler changes it, toggling it each time.
        /// </summary>
        private String is_sortType = "a";
        
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        
        private System.Data.OleDb.OleDbCommand oleDbCommand1;

        /// <summary>
        /// True only while readData inserts rows, so RowFocusChanging does not select rows during a
        /// load.
        /// </summary>
        private bool ib_retrieve;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Starts checked, so the first load already shows open sales and purchases at their paid
        /// amounts.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxIncludePaid;
        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose finds it null and skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Builds the connection string and rebinds the DataWindow libraries before Load runs, so
        /// readData can open the connection on first use.
        /// </summary>
        public FormMainNoteIO() {
            
            this.InitializeComponent();
            
            String appPath = System.Windows.Forms.Application.StartupPath;
            // When the folder setting holds the marker value, the database file is opened from the
            // application folder; otherwise it is opened from the configured folder.
            if(millionaireMain.is_dbFolder == "기본 폴더") {
                this.oleDbConnection1.ConnectionString = ("Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
                            + (appPath + ("\\Millionaire.dtz\";" 
                            + "User ID=Admin;" 
                            + "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;")));
            } else {
                this.oleDbConnection1.ConnectionString = ("Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
                            + (millionaireMain.is_dbFolder + ("\\Millionaire.dtz\";" 
                            + "User ID=Admin;" 
                            + "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;")));                
            }
                        
            // Library paths are rebuilt from the startup folder, replacing the path set in
            // InitializeComponent.
            this.dw_list.LibraryList = (appPath + "\\millionaire.pbl");
            this.dw_list.DataWindowObject = "dw_main_note_io";
            
            // The print and export controls are never added to the form; they serve only as
            // off-screen buffers for printing and saving.
            this.dw_print = new Sybase.DataWindow.DataWindowControl();
            this.dw_print.LibraryList = (appPath + "\\millionaire.pbl");            
            this.dw_print.DataWindowObject = "dw_main_note_io_print";
            
            this.dw_excel = new Sybase.DataWindow.DataWindowControl();
            this.dw_excel.LibraryList = (appPath + "\\millionaire.pbl");            
            this.dw_excel.DataWindowObject = "dw_main_note_io_excel";
                        
            // Turns redraw on for all three controls; readData later switches it off and on again
            // for dw_list only.
            this.dw_list.SetRedrawOn();
            this.dw_excel.SetRedrawOn();
            this.dw_print.SetRedrawOn();
                        
        }
        
        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Lays out a top toolbar panel with the date pickers, the paid-only checkbox and the
        /// export and print labels, and a fill panel holding the list. It also wires every event
        /// handler used below, including the shared F7/F8 key handler on both pickers.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMainNoteIO));
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelPrint = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.checkBoxIncludePaid);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1044, 36);
            this.panel2.TabIndex = 133;
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(760, 8);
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
            this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
            this.labelExcel.Location = new System.Drawing.Point(682, 8);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 135;
            this.labelExcel.Text = "엑셀 저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(186, 7);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(160, 21);
            this.dateTimePickerTo.TabIndex = 2;
            this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(169, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 133;
            this.label1.Text = "~";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(7, 7);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(160, 21);
            this.dateTimePickerFrom.TabIndex = 1;
            this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_main_note_io";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1044, 530);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1044, 530);
            this.panel1.TabIndex = 134;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "매출매니져_매입매출장";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // checkBoxIncludePaid
            // 
            this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncludePaid.Checked = true;
            this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludePaid.Location = new System.Drawing.Point(352, 6);
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
            this.checkBoxIncludePaid.TabIndex = 143;
            this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
            this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
            // 
            // FormMainNoteIO
            // 
            this.ClientSize = new System.Drawing.Size(1044, 566);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMainNoteIO";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "매입매출장";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMainNote_Load);
            this.Activated += new System.EventHandler(this.FormMainNoteIO_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void pictureBoxClose_Click(object sender, System.EventArgs e) {
            this.Close();
        }        

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
        }

        /// <summary>
        /// Fills the receipt-type dropdown with codes 0 to 5, each with a short and a full name.
        /// The print control has its own child list, so the same rows are added to it as well.
        /// InsertRow(0) appends at the end, so the codes stay in ascending order.
        /// </summary>
        private void loadReciptList() {
            // 영수증
                Sybase.DataWindow.DataWindowChild dwc_clist = dw_list.GetChild("noteRecipt");
                // InsertRow returns the new row number, and the three setters that follow write
                // into that row.
                int aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 0);
                dwc_clist.SetItemString(aa, "reciptname", "영");
                dwc_clist.SetItemString(aa, "reciptfull", "영수증");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 1);
                dwc_clist.SetItemString(aa, "reciptname", "현영");
                dwc_clist.SetItemString(aa, "reciptfull", "현금영수증");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 2);
                dwc_clist.SetItemString(aa, "reciptname", "계");
                dwc_clist.SetItemString(aa, "reciptfull", "계산서");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 3);
                dwc_clist.SetItemString(aa, "reciptname", "세계");
                dwc_clist.SetItemString(aa, "reciptfull", "세금계산서");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 4);
                dwc_clist.SetItemString(aa, "reciptname", "카드");
                dwc_clist.SetItemString(aa, "reciptfull", "신용카드");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 5);
                dwc_clist.SetItemString(aa, "reciptname", "기타");
                dwc_clist.SetItemString(aa, "reciptfull", "기타");

                // Adds the same six codes again to the print control's own child list, so the
                // print layout can resolve the same codes as the list.
                dwc_clist = dw_print.GetChild("noteRecipt");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 0);
                dwc_clist.SetItemString(aa, "reciptname", "영");
                dwc_clist.SetItemString(aa, "reciptfull", "영수증");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 1);
                dwc_clist.SetItemString(aa, "reciptname", "현영");
                dwc_clist.SetItemString(aa, "reciptfull", "현금영수증");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 2);
                dwc_clist.SetItemString(aa, "reciptname", "계");
                dwc_clist.SetItemString(aa, "reciptfull", "계산서");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 3);
                dwc_clist.SetItemString(aa, "reciptname", "세계");
                dwc_clist.SetItemString(aa, "reciptfull", "세금계산서");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 4);
                dwc_clist.SetItemString(aa, "reciptname", "카드");
                dwc_clist.SetItemString(aa, "reciptfull", "신용카드");
                aa = dwc_clist.InsertRow(0);
                dwc_clist.SetItemDouble(aa, "noterecipt", 5);
                dwc_clist.SetItemString(aa, "reciptname", "기타");
                dwc_clist.SetItemString(aa, "reciptfull", "기타");

                // Commits any pending edit in the list and repaints it after the dropdown rows
                // change.
                this.dw_list.AcceptText();
                this.dw_list.Refresh();
                                                                                   
        }
        
        /// <summary>
        /// Rebuilds dw_list from the database for the picker range, applying the paid-only rule and
        /// the current sort. It runs on Load, on Activated, on each picker change and on each
        /// checkbox toggle, so it can run several times in a row.
        /// </summary>
        private void readData() {
            
            String sqlSentence = "";
            int ii = 0;
            
            String startDate = "";
            // Builds the start key from the year, a two-digit month and a two-digit day. Without
            // padding, month 2 would compare above month 10 as text.
            startDate = this.dateTimePickerFrom.Value.Year.ToString();
            if(dateTimePickerFrom.Value.Month < 10) {
                startDate = startDate + "0" + dateTimePickerFrom.Value.Month.ToString();
            } else {
                startDate = startDate + dateTimePickerFrom.Value.Month.ToString();
            }
            if(dateTimePickerFrom.Value.Day < 10) {
                startDate = startDate + "0" + dateTimePickerFrom.Value.Day.ToString();
            } else {
                startDate = startDate + dateTimePickerFrom.Value.Day.ToString();
            }
            
            // Builds the end key the same way from the To picker.
            String endDate = "";
            endDate = this.dateTimePickerTo.Value.Year.ToString();
            if(this.dateTimePickerTo.Value.Month < 10) {
                endDate = endDate + "0" + this.dateTimePickerTo.Value.Month.ToString();
            } else {
                endDate = endDate + this.dateTimePickerTo.Value.Month.ToString();
            }
            if(this.dateTimePickerTo.Value.Day < 10) {
                endDate = endDate + "0" + this.dateTimePickerTo.Value.Day.ToString();
            } else {
                endDate = endDate + this.dateTimePickerTo.Value.Day.ToString();
            }
           
            // Written as the tax for open entries that are shown at their paid amount.
            double zeroValue = 0;

            // Suppresses row selection in RowFocusChanging while rows are inserted, and stays set
            // until the reader is closed.
            ib_retrieve = true;
            this.dw_list.SetRedrawOff();
            // Clears all rows so each call rebuilds the list from the database; the list is
            // redrawn only once the rows are sorted.
            this.dw_list.Reset();

            // 디비 파일 열기
                sqlSentence = " select ";
                // The reader below uses these ordinals: 0 noteno, 1 notedate, 3 notecompany, 4
                // notedetail, 5 to 8 the a and b amounts and taxes, 11 noterecipt, 12 notememo and
                // 13 paidMoney. codeid and the c columns are selected but not copied into rows.
                sqlSentence += "		nd.noteno, nd.notedate, nd.codeid, nd.notecompany, nd.notedetail, nd.a_money, nd.a_tax, nd.b_money, nd.b_tax, nd.c_money, nd.c_tax, nd.noterecipt, nd.notememo, nd.paidMoney ";
                sqlSentence += "	from ";
                sqlSentence += "		noteData nd, codeManager cd";
                sqlSentence += " where ";
                // The join keeps only entries whose codeid exists in codeManager. Only rows whose
                // cashNoteOnly equals 'N' are listed.
                sqlSentence += "		nd.codeid = cd.codeid and ";
                sqlSentence += "		nd.cashNoteOnly = 'N' and ";
                // Dates are passed as 8-digit yyyyMMdd text, so month 3 and day 5 become "03" and
                // "05", and BETWEEN compares strings; notedate must be stored in the same
                // zero-padded form for the range to select correctly. Both ends are inclusive.
                sqlSentence += ("		nd.notedate between '" + (startDate + ("' and '" + (endDate + "'"))));                                         

                // ExecuteReader needs an open connection, so it is opened here when closed.
                if(this.oleDbConnection1.State == ConnectionState.Closed) {this.oleDbConnection1.Open();}

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sqlSentence, this.oleDbConnection1);
                System.Data.OleDb.OleDbDataReader odr_connector = null;
                odr_connector = this.oleDbCommand1.ExecuteReader();
                try {
                while(odr_connector.Read()) {

                        // InsertRow(0) appends, so rows arrive in reader order until sortList
                        // runs.
                        ii = dw_list.InsertRow(0);
                        // Amounts, the entry number and the receipt code are read as 32-bit
                        // integers and stored through the DataWindow's double setter.
                        this.dw_list.SetItemDouble(ii, "noteno",  odr_connector.GetInt32(0));
                        this.dw_list.SetItemString(ii, "notedate",  Convert.ToString(odr_connector.GetValue(1)));
                        this.dw_list.SetItemString(ii, "notecompany",  Convert.ToString(odr_connector.GetValue(3)));
                        this.dw_list.SetItemString(ii, "notedetail",  Convert.ToString(odr_connector.GetValue(4)));
                        
                        this.dw_list.SetItemDouble(ii, "a_money",  odr_connector.GetInt32(5));
                        this.dw_list.SetItemDouble(ii, "a_tax",  odr_connector.GetInt32(6));
                        this.dw_list.SetItemDouble(ii, "b_money",  odr_connector.GetInt32(7));
                        this.dw_list.SetItemDouble(ii, "b_tax",  odr_connector.GetInt32(8));
                        
                        this.dw_list.SetItemDouble(ii, "noterecipt",  odr_connector.GetInt32(11));
                        this.dw_list.SetItemString(ii, "notememo",  Convert.ToString(odr_connector.GetValue(12)));
                        // When checked, an open sale (memo "미수") shows only its paid amount as
                        // sales with zero tax, and an open purchase (memo "미결") does the same in
                        // the purchase columns. When unchecked, the full amounts stay.
                        if(this.checkBoxIncludePaid.Checked == true) {
                        // The memo value is checked once for each status, and any other memo keeps
                        // the stored amount and tax. For example, a "미수" row with a_money 11000
                        // and paidMoney 5000 shows 5000 in a_money with a_tax 0.
                        if(Convert.ToString(odr_connector.GetValue(12)) == "미수") {
                            dw_list.SetItemDouble(ii, "a_money",  odr_connector.GetInt32(13));
                            dw_list.SetItemDouble(ii, "a_tax",  zeroValue);
                        }
                        if(Convert.ToString(odr_connector.GetValue(12)) == "미결") {
                            dw_list.SetItemDouble(ii, "b_money",  odr_connector.GetInt32(13));
                            dw_list.SetItemDouble(ii, "b_tax",  zeroValue);
                        }
                        }
                }
                } catch {
                    // Restores redraw before rethrowing so a failed read does not leave the list
                    // frozen; the finally block still runs afterwards.
                    this.dw_list.SetRedrawOn();
                    throw;
                } finally {
                // The connection is closed after every read, and the next call reopens it.
                odr_connector.Close();
                this.oleDbCommand1.Dispose();             
                this.oleDbConnection1.Close();                    
                // Cleared here so focus changes made after the load select rows again.
                ib_retrieve = false;
                }

            // Sorts after the reader is closed and before redraw is turned back on, so the list
            // appears only in sorted order.
            this.sortList();
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Applies is_sort and is_sortType to the rows already in dw_list without querying again.
        /// readData calls it after each load, and the header double-click calls it directly.
        /// </summary>
        private void sortList() {
            // Sorting is skipped when the list is empty.
            if(this.dw_list.RowCount > 0) {
                // The sort string is the column name followed by "a" or "d", e.g. "notedate a".
                this.dw_list.SetSort(is_sort + " " + is_sortType);
                this.dw_list.Sort();
            }
        }
        
        /// <summary>
        /// Moves the selection highlight from the old focused row to the new one as focus changes.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
            if(ib_retrieve) {
                return;
            }

            // The old row number is only deselected when it lies in 1..RowCount, because after
            // Reset or a reload it can point past the last row.
            if(this.dw_list.RowCount > 0 && e.CurrentRowNumber > 0  && e.CurrentRowNumber < (this.dw_list.RowCount + 1)) {
                this.dw_list.SelectRow(e.CurrentRowNumber, false);
            }
            // A new row number of zero or less means no row gains focus, so nothing is selected.
            if(e.NewRowNumber > 0) {
                this.dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        /// <summary>
        /// If the first of the month differs from the picker's initial value, setting the From
        /// value fires its ValueChanged handler, which runs readData before the dropdowns are
        /// filled. The explicit readData below then loads again with the dropdowns in place.
        /// </summary>
        private void FormMainNote_Load(object sender, System.EventArgs e) {
            // The start date defaults to the first of the current month; the end picker keeps its
            // own initial value.
            this.dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.loadReciptList();
            this.readData();
        }

        private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e) {
        }

        private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e) {
            this.readData();
        }

        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e) {
            this.readData();
        }

        private void dw_list_DoubleClick(object sender, System.EventArgs e) {
            
              // Takes the name of the graphic object under the pointer, which may be a column, a
              // header text or another object.
              String colName = this.dw_list.ObjectUnderMouse.Gob.Name;
                        
              // Header text objects are named after their column plus "_tt1" or "_tt2", so
              // stripping the suffix yields the sort column. The direction flips on every header
              // double-click, even when a different column is chosen.
              if(colName.EndsWith("_tt1") || colName.EndsWith("_tt2")) {
                    // Double-clicks on anything other than a header leave the sort unchanged.
                    if(is_sortType == "d") {
                        is_sortType = "a";
                    } else {
                        is_sortType = "d";
                    }
                    // For example, a header named a_money_tt1 gives the sort column a_money.
                    is_sort = colName.Replace("_tt1", "").Replace("_tt2", "");
                    this.sortList();
                }
        }

        /// <summary>
        /// Every activation reloads from the database, so entries changed in other windows appear
        /// when the user returns here.
        /// </summary>
        private void FormMainNoteIO_Activated(object sender, System.EventArgs e) {
            // Activated also fires after the first Load, so opening the form reads the data once
            // more here.
            this.readData();
            this.dw_list.Focus();
        }

        /// <summary>
        /// Copies the list, with its current sort and paid-only amounts, into dw_excel, adds a
        /// header row and saves an Excel 8 file. Cancelling the dialog returns before anything is
        /// changed.
        /// </summary>
        private void labelExcel_Click(object sender, System.EventArgs e) {

            String saveFileName = "";

            if(this.saveFileDialog1.ShowDialog() != DialogResult.OK) {return;}
            saveFileName = this.saveFileDialog1.FileName;

            // The export control is cleared so repeated saves don't accumulate rows.
            this.dw_excel.Reset();
            if(this.oleDbConnection1.State == ConnectionState.Closed) {this.oleDbConnection1.Open();}
            
            // Every cell is copied as text, so amounts go to the sheet as their ToString form.
            for(int i = 1; i < dw_list.RowCount + 1; i++) {
                // Rows are filled in list order, so export row i matches list row i until the
                // header row is inserted.
                dw_excel.InsertRow(i);
                dw_excel.SetItemString(i, "notedate", dw_list.GetItemString(i, "notedate"));
                dw_excel.SetItemString(i, "notecompany", dw_list.GetItemString(i, "notecompany"));
                dw_excel.SetItemString(i, "notedetail", dw_list.GetItemString(i, "notedetail"));
                dw_excel.SetItemString(i, "notememo", dw_list.GetItemString(i, "notememo"));
                dw_excel.SetItemString(i, "a_money", dw_list.GetItemDouble(i, "a_money").ToString());
                dw_excel.SetItemString(i, "a_tax", dw_list.GetItemDouble(i, "a_tax").ToString());
                dw_excel.SetItemString(i, "b_money", dw_list.GetItemDouble(i, "b_money").ToString());
                dw_excel.SetItemString(i, "b_tax", dw_list.GetItemDouble(i, "b_tax").ToString());
                // Codes outside 0 to 5 leave the remark cell empty in the export.
                if(dw_list.GetItemDouble(i, "noterecipt") == 0) {
                    dw_excel.SetItemString(i, "noterecipt", "영수증");
                } else if(dw_list.GetItemDouble(i, "noterecipt") == 1) {
                    dw_excel.SetItemString(i, "noterecipt", "현금영수증");
                } else if(dw_list.GetItemDouble(i, "noterecipt") == 2) {
                    dw_excel.SetItemString(i, "noterecipt", "계산서");
                } else if(dw_list.GetItemDouble(i, "noterecipt") == 3) {
                    dw_excel.SetItemString(i, "noterecipt", "세금계산서");
                } else if(dw_list.GetItemDouble(i, "noterecipt") == 4) {
                    dw_excel.SetItemString(i, "noterecipt", "카드영수증");
                } else if(dw_list.GetItemDouble(i, "noterecipt") == 5) {
                    dw_excel.SetItemString(i, "noterecipt", "기타");
                }
            }
            this.oleDbConnection1.Close();

            // The header row is inserted at row 1 after the data is copied, which pushes every
            // data row down by one; inserting it first would shift the loop's row indexes.
            dw_excel.InsertRow(1);    
                dw_excel.SetItemString(1, "notedate", "일자");
                dw_excel.SetItemString(1, "notecompany", "거래처");
                dw_excel.SetItemString(1, "notedetail", "거래내용");
                dw_excel.SetItemString(1, "notememo", "상태");
                dw_excel.SetItemString(1, "a_money", "매출(수입)");
                dw_excel.SetItemString(1, "a_tax", "부가세액");
                dw_excel.SetItemString(1, "b_money", "매입(비용)");
                dw_excel.SetItemString(1, "b_tax", "부가세액");
                dw_excel.SetItemString(1, "noterecipt", "비고");
                
            // Row 1 already holds the headings, so false is passed to leave out the control's own
            // headings, and the text is written as UTF-8.
            try {
                // Any failure in SaveAs produces the file-already-open message.
                this.dw_excel.SaveAs(saveFileName, Sybase.DataWindow.FileSaveAsType.Excel8, false, Sybase.DataWindow.FileSaveAsEncoding.Utf8);
            } catch (Exception) {
                MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }        

        /// <summary>
        /// Prints the list through dw_print. It shares the data, zooms the layout to fit, fills the
        /// date-range and company title texts, then opens the print dialog. A print failure only
        /// shows a message.
        /// </summary>
        private void labelPrint_Click(object sender, System.EventArgs e) {

            // Sharing data makes the print view show exactly the rows and sort order of the list,
            // including any paid-only amounts.
            this.dw_list.ShareData(this.dw_print);

            // The notememo column's x position plus its width gives its right edge in layout
            // units; Describe returns both as text.
            int intX = Convert.ToInt32(this.dw_print.Describe("notememo.x")) + Convert.ToInt32(this.dw_print.Describe("notememo.width"));
            // Zoom scales the right edge of the notememo column to 660 units, e.g. an edge of 1320
            // gives 660 / 1320 * 100 = 50 percent.
            double div2 = 660 / Convert.ToDouble(intX) * 100;

            // The zoom percentage is rounded to a whole number before it is applied.
            this.dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(div2).ToString() + "'");           
            // Keeps the first 13 characters of each picker's long date text, so the result depends
            // on the current culture's long date format.
            this.dw_print.Modify("t_date.text = '일 자 : " + this.dateTimePickerFrom.Value.ToLongDateString().Substring(0, 13) + " ~ " + this.dateTimePickerTo.Value.ToLongDateString().Substring(0, 13) + "'");            
            // The company title text is taken from the shared is_name value.
            this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");            
            try {             
                this.dw_print.PrintDialog(true);
            } catch(Exception) {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }   
        }

        /// <summary>
        /// Shared by the list and both date pickers: F7 saves the spreadsheet and F8 prints,
        /// whichever control has focus.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // The click handlers receive the key sender and a null EventArgs; neither handler
            // reads its arguments.
            if(e.KeyCode == Keys.F7) {
                this.labelExcel_Click(sender, null);
                return;
            }
            
            if(e.KeyCode == Keys.F8) {
                this.labelPrint_Click(sender, null);
                return;
            }
        }

        /// <summary>
        /// Toggling the paid-only option reloads so the amounts are recomputed from the stored
        /// values.
        /// </summary>
        private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e) {
            this.readData();
        }
    }
}
