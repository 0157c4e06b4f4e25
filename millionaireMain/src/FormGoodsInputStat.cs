/*
 * Builds a yearly chart of monthly purchase totals, the sum of b_money and b_tax from notedata,
 * for up to four noteDetail values picked in combo boxes. The constructor sets the connection
 * string, points the DataWindow at its library and fills the year list. The first Activated event
 * fills the four description lists through loadClient and then calls loadData, which writes every
 * value into one DataWindow row. Later changes to the year, any description box or the checkbox
 * call loadData again. The ib_load flag stays true while the code itself sets a selection, so
 * those handlers skip the reload. loadData and loadClient share one connection, and each opens it
 * if it is closed and closes it at the end.
 */
namespace millionaireMain
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data.OleDb;
	using Sybase.DataWindow;
	
	/// <summary>
	/// Charts one year's monthly purchase totals for up to four transaction descriptions.
	/// </summary>
	public class FormGoodsInputStat : System.Windows.Forms.Form
	{
		/// <summary>
		/// While true, the year and title handlers return without reloading. It starts true so that
		/// nothing reloads before the form is shown.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Activated fires each time the form regains focus. This flag limits the list building and
		/// the first load to the first activation.
		/// </summary>
		private bool ib_activated = false;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Shows the chart. loadData writes a single row holding four 12-month series, the nowMonth
		/// value and the ldb_max axis value.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Shared by loadData and loadClient. Each opens it only when it is closed and closes it
		/// before returning.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for every query and disposed after that query.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private Label label1;
    private ComboBox comboBoxTitle1;
    private ComboBox comboBoxTitle2;
    private ComboBox comboBoxTitle3;
    private ComboBox comboBoxTitle4;
    private CheckBox checkBoxIncludePaid;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Sets up the connection, the library and the year list, but queries nothing. Data is
		/// loaded only after the first activation.
		/// </summary>
		public FormGoodsInputStat()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      // Used both for the default database folder and for the DataWindow library path.
      string startup_path = Application.StartupPath;

			// When is_dbFolder holds this label, the database file is read from the startup
			// folder.
			if( millionaireMain.is_dbFolder == "기본 폴더" )
			{
        // The database path is built by joining the folder, a backslash and Millionaire.dtz.
        this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + startup_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				// is_dbFolder is joined with a backslash, so a folder value that already ends in
				// one gives a doubled separator.
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			
			// Point the library at the startup folder, replacing the path set in
			// InitializeComponent.
			dw_list.LibraryList = startup_path + "\\millionaire.pbl";

			dw_list.DataWindowObject = "dw_goods_output_stat";
			dw_list.SetRedrawOn();

			// Suppress the year handler while the list is filled and selected. The first load
			// happens in the Activated handler.
			ib_load = true;
			
			// Adds 96 entries, 2005 through 2100, each with the year suffix shown to the user.
			for(int a=2005; a<2101; a++)
			{
				this.comboBoxYear.Items.Add( a.ToString() + " 년");
			}
			// Index 0 is 2005, so 2024 selects index 19. This mapping must match the loop above
			// and the inverse used in loadData.
			this.comboBoxYear.SelectedIndex	= DateTime.Now.Year - 2005;

			// From here on, a user change of year reloads the chart.
			ib_load = false;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer components are released, and only on an explicit dispose.
			// base.Dispose runs in both cases.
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGoodsInputStat));
      this.panel2 = new System.Windows.Forms.Panel();
      this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
      this.comboBoxTitle4 = new System.Windows.Forms.ComboBox();
      this.comboBoxTitle3 = new System.Windows.Forms.ComboBox();
      this.comboBoxTitle2 = new System.Windows.Forms.ComboBox();
      this.comboBoxTitle1 = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.comboBoxYear = new System.Windows.Forms.ComboBox();
      this.labelPrint = new System.Windows.Forms.Label();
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
      this.panel2.Controls.Add(this.checkBoxIncludePaid);
      this.panel2.Controls.Add(this.comboBoxTitle4);
      this.panel2.Controls.Add(this.comboBoxTitle3);
      this.panel2.Controls.Add(this.comboBoxTitle2);
      this.panel2.Controls.Add(this.comboBoxTitle1);
      this.panel2.Controls.Add(this.label1);
      this.panel2.Controls.Add(this.comboBoxYear);
      this.panel2.Controls.Add(this.labelPrint);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(1024, 36);
      this.panel2.TabIndex = 135;
      this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
      // 
      // checkBoxIncludePaid
      // 
      this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxIncludePaid.Checked = true;
      this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxIncludePaid.Location = new System.Drawing.Point(608, 6);
      this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
      this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
      this.checkBoxIncludePaid.TabIndex = 143;
      this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
      this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
      // 
      // comboBoxTitle4
      // 
      this.comboBoxTitle4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxTitle4.Location = new System.Drawing.Point(478, 8);
      this.comboBoxTitle4.Name = "comboBoxTitle4";
      this.comboBoxTitle4.Size = new System.Drawing.Size(126, 20);
      this.comboBoxTitle4.TabIndex = 141;
      this.comboBoxTitle4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
      this.comboBoxTitle4.SelectedIndexChanged += new System.EventHandler(this.comboBoxTItle4_SelectedIndexChanged);
      // 
      // comboBoxTitle3
      // 
      this.comboBoxTitle3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxTitle3.Location = new System.Drawing.Point(352, 8);
      this.comboBoxTitle3.Name = "comboBoxTitle3";
      this.comboBoxTitle3.Size = new System.Drawing.Size(126, 20);
      this.comboBoxTitle3.TabIndex = 140;
      this.comboBoxTitle3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
      this.comboBoxTitle3.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle3_SelectedIndexChanged);
      // 
      // comboBoxTitle2
      // 
      this.comboBoxTitle2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxTitle2.Location = new System.Drawing.Point(226, 8);
      this.comboBoxTitle2.Name = "comboBoxTitle2";
      this.comboBoxTitle2.Size = new System.Drawing.Size(126, 20);
      this.comboBoxTitle2.TabIndex = 139;
      this.comboBoxTitle2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
      this.comboBoxTitle2.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle2_SelectedIndexChanged);
      // 
      // comboBoxTitle1
      // 
      this.comboBoxTitle1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxTitle1.Location = new System.Drawing.Point(100, 8);
      this.comboBoxTitle1.Name = "comboBoxTitle1";
      this.comboBoxTitle1.Size = new System.Drawing.Size(126, 20);
      this.comboBoxTitle1.TabIndex = 138;
      this.comboBoxTitle1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
      this.comboBoxTitle1.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle1_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
      this.label1.ForeColor = System.Drawing.Color.Black;
      this.label1.Location = new System.Drawing.Point(613, 12);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(290, 12);
      this.label1.TabIndex = 137;
      this.label1.Text = "간편 장부의 [거래내용] 별로 통계됩니다";
      // 
      // comboBoxYear
      // 
      this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
      this.comboBoxYear.Name = "comboBoxYear";
      this.comboBoxYear.Size = new System.Drawing.Size(86, 20);
      this.comboBoxYear.TabIndex = 136;
      this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
      this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
      // 
      // labelPrint
      // 
      this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
      this.labelPrint.Location = new System.Drawing.Point(935, 8);
      this.labelPrint.Name = "labelPrint";
      this.labelPrint.Size = new System.Drawing.Size(76, 20);
      this.labelPrint.TabIndex = 129;
      this.labelPrint.Text = "프 린 트";
      this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
      // 
      // dw_list
      // 
      this.dw_list.DataWindowObject = "dw_goods_output_stat";
      this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
      this.dw_list.Location = new System.Drawing.Point(0, 0);
      this.dw_list.Name = "dw_list";
      this.dw_list.Size = new System.Drawing.Size(1024, 482);
      this.dw_list.TabIndex = 3;
      this.dw_list.Text = "dataWindowControl1";
      this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
      this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
      this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.dw_list);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 36);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(1024, 482);
      this.panel1.TabIndex = 136;
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "xls";
      this.saveFileDialog1.FileName = "유리트간편장부_주요거래별매입통계";
      this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
      // 
      // FormGoodsInputStat
      // 
      this.ClientSize = new System.Drawing.Size(1024, 518);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormGoodsInputStat";
      this.ShowInTaskbar = false;
      this.Text = "주요 거래별 매입 통계 그래프";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.FormCodeManager_Load);
      this.Activated += new System.EventHandler(this.FormGoodsInputStat_Activated);
      this.panel2.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Empty. All first-time loading is done in the Activated handler.
		/// </summary>
		private void FormCodeManager_Load(System.Object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Rebuilds the chart row for the selected year and titles. It opens the connection if it
		/// is closed and closes it at the end.
		/// </summary>
		private void loadData()
		{
			// The loading form stays visible for the whole rebuild and is closed just before
			// redraw is turned back on.
			FormLoading		formLoading	= new FormLoading();
			formLoading.Show();
			
			string				ls_sql		= "";
			// Inverse of the year list mapping: index 0 is 2005.
			int					li_yy		= this.comboBoxYear.SelectedIndex + 2005;
			double			ldb_max		= 1.0;
			double			ldb_sum		= 0.0;

			int					li_mm;
			string				ls_month	= "";
			int					li_i;

			// For past years, 13 marks all twelve months as complete. For the current or a future
			// year, the current calendar month is used instead.
			if( DateTime.Now.Year > li_yy )
			{
				li_mm	= 13;
			}
			else
				li_mm = DateTime.Now.Month;
			
			// Opening only when closed lets a connection that is already open be reused without an
			// error.
			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection1.Open();

			// Redraw stays off while the cells are filled and is turned back on once the row is
			// complete.
			this.dw_list.SetRedrawOff();
			// Reset clears the previous row, so repeated loads never add extra rows.
			this.dw_list.Reset();
			// The chart reads everything from this single row.
			this.dw_list.InsertRow(1);
			
			ls_month		= "";

			ls_sql			= " select ";
			ls_sql			+= "		codeid ";
			ls_sql			+= "	from ";
			ls_sql			+= "		codeManager ";
			ls_sql			+= "	where ";
			ls_sql			+= "		codename = '광고비' ";
			
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
			try
			{
				this.oleDbCommand1.ExecuteScalar().ToString();
			}
			catch( Exception e1 )
			{}
			this.oleDbCommand1.Dispose();

			// Runs for months 1 to 12. Each pass computes and writes four series values for that
			// month, one per title box.
			for(li_i=1; li_i<13; li_i++ )
			{
				// Reset before each series, so a series with no selection writes 0 for this month.
				ldb_sum	= 0.0;
				
				// Index 0 is the "선택해주십시오" placeholder, so only a real description is queried.
				// With the placeholder, the series is written as 0 and its title is blanked.
				if( this.comboBoxTitle1.SelectedIndex > 0 )
				{
					if( li_i < 10 )
					{
						// Pad months below 10 so the prefix is always yyyyMM. For 2024 and March
						// this gives "202403". Unpadded, "20241%" would also match October to
						// December.
						ls_month		= li_yy.ToString() + "0" + li_i.ToString();
					}
					else
					{
						ls_month		= li_yy.ToString() + li_i.ToString();
					}
	
					ls_sql			= " select ";
					ls_sql			+= "		sum (b_money + b_tax) ";
					ls_sql			+= "	from ";
					ls_sql			+= "		notedata ";
					ls_sql			+= "	where ";
					// Selects notedate values that begin with the yyyyMM prefix built above.
					ls_sql			+= "		notedate like '" + ls_month + "%'";
					// Uses the same cashNoteOnly filter as loadClient, so the sums cover the same
					// entries the description lists were built from.
					ls_sql			+= "		and cashNoteOnly = 'N' ";
					// OleDb binds ? placeholders by position, so the parameter name added below is
					// not used for matching.
					ls_sql			+= "		and noteDetail = ? ";

					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
					this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle1.SelectedItem.ToString() );
					try
					{
						ldb_sum							= Convert.ToDouble( this.oleDbCommand1.ExecuteScalar().ToString() );
					}
					catch( Exception e1 )
					{
						ldb_sum							= 0.0;
					}
					this.oleDbCommand1.Dispose();

					// The axis maximum is taken from the gross sum, before the paid adjustment
					// below.
					if( ldb_max < ldb_sum )
						ldb_max		= ldb_sum;

					this.dw_list.Modify( "title1.text = '" + this.comboBoxTitle1.SelectedItem.ToString() + "'");

					// Net out unsettled ('미결') entries: subtract their full total and add back
					// what was already paid. Example: 100,000 gross, with 30,000 unsettled of
					// which 10,000 is paid, gives 80,000.
					if( this.checkBoxIncludePaid.Checked )
					{
						ls_sql			= " select ";
						ls_sql			+= "		sum (b_money + b_tax), sum (paidMoney)  ";
						ls_sql			+= "	from ";
						ls_sql			+= "		notedata ";
						ls_sql			+= "	where ";
						ls_sql			+= "		notedate like '" + ls_month + "%'";
						ls_sql			+= "		and cashNoteOnly = 'N' ";
						ls_sql			+= "		and noteMemo = '미결' ";
						ls_sql			+= "		and noteDetail = ? ";

						this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
						this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle1.SelectedItem.ToString() );
						// This reader is not wrapped in a try, so an error from this query ends
						// loadData while the loading form is still open.
						OleDbDataReader dr		= this.oleDbCommand1.ExecuteReader();

						while( dr.Read() )
						{
							// An aggregate with no matching rows still returns one row of nulls.
							// This check skips that row so nothing is subtracted.
							if( !dr.IsDBNull(0) )
							{
								// The unsettled total is removed first and the paid part added
								// back, so the chart shows only the amount settled so far.
								ldb_sum -= dr.GetDouble(0);
								ldb_sum += dr.GetDouble(1);
							}
						}

						dr.Close();
						this.oleDbCommand1.Dispose();
					}
				}
				else
				{
					// Blanks the legend text while the series values stay 0.
					this.dw_list.Modify( "title1.text = ' '");
				}

				// Each title maps to its own column family: title1 to sale_goal, title2 to
				// month_sale, title3 to month_output and title4 to prev_sale. Every family has one
				// column per month, 1 to 12.
				this.dw_list.SetItemDouble( 1, "sale_goal" + li_i.ToString(), ldb_sum );
				
				// Title2 repeats the title1 steps exactly, but writes to the month_sale columns.
				ldb_sum	= 0.0;

				if( this.comboBoxTitle2.SelectedIndex > 0 )
				{
					if( li_i < 10 )
					{
						ls_month		= li_yy.ToString() + "0" + li_i.ToString();
					}
					else
					{
						ls_month		= li_yy.ToString() + li_i.ToString();
					}
	
					ls_sql			= " select ";
					ls_sql			+= "		sum (b_money + b_tax) ";
					ls_sql			+= "	from ";
					ls_sql			+= "		notedata ";
					ls_sql			+= "	where ";
					ls_sql			+= "		notedate like '" + ls_month + "%'";
					ls_sql			+= "		and cashNoteOnly = 'N' ";
					ls_sql			+= "		and noteDetail = ? ";

					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
					this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle2.SelectedItem.ToString() );
					try
					{
						ldb_sum							= Convert.ToDouble( this.oleDbCommand1.ExecuteScalar().ToString() );
					}
					catch( Exception e1 )
					{
						ldb_sum							= 0.0;
					}
					this.oleDbCommand1.Dispose();

					if( ldb_max < ldb_sum )
						ldb_max		= ldb_sum;

					this.dw_list.Modify( "title2.text = '" + this.comboBoxTitle2.SelectedItem.ToString() + "'");

					if( this.checkBoxIncludePaid.Checked )
					{
						ls_sql			= " select ";
						ls_sql			+= "		sum (b_money + b_tax), sum (paidMoney)  ";
						ls_sql			+= "	from ";
						ls_sql			+= "		notedata ";
						ls_sql			+= "	where ";
						ls_sql			+= "		notedate like '" + ls_month + "%'";
						ls_sql			+= "		and cashNoteOnly = 'N' ";
						ls_sql			+= "		and noteMemo = '미결' ";
						ls_sql			+= "		and noteDetail = ? ";

						this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
						this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle2.SelectedItem.ToString() );
						OleDbDataReader dr		= this.oleDbCommand1.ExecuteReader();

						while( dr.Read() )
						{
							if( !dr.IsDBNull(0) )
							{
								ldb_sum -= dr.GetDouble(0);
								ldb_sum += dr.GetDouble(1);
							}
						}

						dr.Close();
						this.oleDbCommand1.Dispose();
					}
				}
				else
				{
					this.dw_list.Modify( "title2.text = ' '");
				}

				this.dw_list.SetItemDouble( 1, "month_sale" + li_i.ToString(), ldb_sum );
				
				// Title3 repeats the same steps and writes to the month_output columns.
				ldb_sum	= 0.0;

				if( this.comboBoxTitle3.SelectedIndex > 0 )
				{
					if( li_i < 10 )
					{
						ls_month		= li_yy.ToString() + "0" + li_i.ToString();
					}
					else
					{
						ls_month		= li_yy.ToString() + li_i.ToString();
					}
	
					ls_sql			= " select ";
					ls_sql			+= "		sum (b_money + b_tax) ";
					ls_sql			+= "	from ";
					ls_sql			+= "		notedata ";
					ls_sql			+= "	where ";
					ls_sql			+= "		notedate like '" + ls_month + "%'";
					ls_sql			+= "		and cashNoteOnly = 'N' ";
					ls_sql			+= "		and noteDetail = ? ";

					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
					this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle3.SelectedItem.ToString() );
					try
					{
						ldb_sum							= Convert.ToDouble( this.oleDbCommand1.ExecuteScalar().ToString() );
					}
					catch( Exception e1 )
					{
						ldb_sum							= 0.0;
					}
					this.oleDbCommand1.Dispose();

					if( ldb_max < ldb_sum )
						ldb_max		= ldb_sum;

					this.dw_list.Modify( "title3.text = '" + this.comboBoxTitle3.SelectedItem.ToString() + "'");

					if( this.checkBoxIncludePaid.Checked )
					{
						ls_sql			= " select ";
						ls_sql			+= "		sum (b_money + b_tax), sum (paidMoney)  ";
						ls_sql			+= "	from ";
						ls_sql			+= "		notedata ";
						ls_sql			+= "	where ";
						ls_sql			+= "		notedate like '" + ls_month + "%'";
						ls_sql			+= "		and cashNoteOnly = 'N' ";
						ls_sql			+= "		and noteMemo = '미결' ";
						ls_sql			+= "		and noteDetail = ? ";

						this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
						this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle3.SelectedItem.ToString() );
						OleDbDataReader dr		= this.oleDbCommand1.ExecuteReader();

						while( dr.Read() )
						{
							if( !dr.IsDBNull(0) )
							{
								ldb_sum -= dr.GetDouble(0);
								ldb_sum += dr.GetDouble(1);
							}
						}

						dr.Close();
						this.oleDbCommand1.Dispose();
					}
				}
				else
				{
					this.dw_list.Modify( "title3.text = ' '");
				}

				this.dw_list.SetItemDouble( 1, "month_output" + li_i.ToString(), ldb_sum );
				
				// Title4 repeats the same steps and writes to the prev_sale columns.
				ldb_sum	= 0.0;

				if( this.comboBoxTitle4.SelectedIndex > 0 )
				{
					if( li_i < 10 )
					{
						ls_month		= li_yy.ToString() + "0" + li_i.ToString();
					}
					else
					{
						ls_month		= li_yy.ToString() + li_i.ToString();
					}
	
					ls_sql			= " select ";
					ls_sql			+= "		sum (b_money + b_tax) ";
					ls_sql			+= "	from ";
					ls_sql			+= "		notedata ";
					ls_sql			+= "	where ";
					ls_sql			+= "		notedate like '" + ls_month + "%'";
					ls_sql			+= "		and cashNoteOnly = 'N' ";
					ls_sql			+= "		and noteDetail = ? ";

					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
					this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle4.SelectedItem.ToString() );
					try
					{
						ldb_sum							= Convert.ToDouble( this.oleDbCommand1.ExecuteScalar().ToString() );
					}
					catch( Exception e1 )
					{
						ldb_sum							= 0.0;
					}
					this.oleDbCommand1.Dispose();

					if( ldb_max < ldb_sum )
						ldb_max		= ldb_sum;

					this.dw_list.Modify( "title4.text = '" + this.comboBoxTitle4.SelectedItem.ToString() + "'");

					if( this.checkBoxIncludePaid.Checked )
					{
						ls_sql			= " select ";
						ls_sql			+= "		sum (b_money + b_tax), sum (paidMoney)  ";
						ls_sql			+= "	from ";
						ls_sql			+= "		notedata ";
						ls_sql			+= "	where ";
						ls_sql			+= "		notedate like '" + ls_month + "%'";
						ls_sql			+= "		and cashNoteOnly = 'N' ";
						ls_sql			+= "		and noteMemo = '미결' ";
						ls_sql			+= "		and noteDetail = ? ";

						this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1 );
						this.oleDbCommand1.Parameters.AddWithValue( "@noteDetail", this.comboBoxTitle4.SelectedItem.ToString() );
						OleDbDataReader dr		= this.oleDbCommand1.ExecuteReader();

						while( dr.Read() )
						{
							if( !dr.IsDBNull(0) )
							{
								ldb_sum -= dr.GetDouble(0);
								ldb_sum += dr.GetDouble(1);
							}
						}

						dr.Close();
						this.oleDbCommand1.Dispose();
					}
				}
				else
				{
					this.dw_list.Modify( "title4.text = ' '");
				}

				this.dw_list.SetItemDouble( 1, "prev_sale" + li_i.ToString(), ldb_sum );

				// Written on every pass with the same li_mm value, so the cell ends up holding
				// li_mm.
				this.dw_list.SetItemDouble( 1, "nowMonth", li_mm );
			}
			
			// Add 10% headroom above the largest monthly value, so 500,000 becomes 550,000.
			// Because ldb_max starts at 1.0, the axis never collapses to zero when every sum is 0.
			this.dw_list.SetItemDouble( 1, "ldb_max", ldb_max * 1.1);
			
			// Closed once all 48 cells are filled. The next loadData or loadClient call reopens
			// it.
			this.oleDbConnection1.Close();

			formLoading.Close();

			// Redraw goes back on only after every cell and ldb_max are set. Invalidate and
			// Refresh then repaint the chart once with the new values.
			this.dw_list.SetRedrawOn();
			this.dw_list.Invalidate(false);
			this.dw_list.Refresh();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
		}

		/// <summary>
		/// During the constructor's year selection ib_load is true, so nothing loads before the
		/// first activation.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.ib_load )
				return;

			this.loadData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Put the company name from millionaireMain into the printed header before the dialog
			// opens.
			this.dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'" );
			// An exception from the print dialog shows a warning box instead of leaving the
			// handler.
			try
			{
				this.dw_list.PrintDialog(true);		
			}
			catch( Exception e1)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// This runs only on the first activation. The title lists are built and reset to the placeholder,
		/// and the chart is then loaded.
		/// </summary>
		private void FormGoodsInputStat_Activated(object sender, System.EventArgs e)
		{
			if( this.ib_activated )
				return;
			this.ib_activated = true;

			// loadClient must run first, because it builds the lists and resets them to the
			// placeholder that loadData reads through SelectedIndex.
			this.loadClient();
			this.loadData();
			this.dw_list.Focus();	
		}

		/// <summary>
		/// Any title change rebuilds all four series and the axis maximum, not just the changed
		/// one.
		/// </summary>
		private void comboBoxTitle1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.ib_load )
				return;

			this.loadData();	
		}

		private void comboBoxTitle2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.ib_load )
				return;

			this.loadData();		
		}

		private void comboBoxTitle3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.ib_load )
				return;

			this.loadData();		
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{}

		private void comboBoxTItle4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.ib_load )
				return;

			this.loadData();		
		}

		/// <summary>
		/// Fills the four title lists with each noteDetail that has a non-zero b_money outside
		/// cash-only notes. The connection is closed afterwards.
		/// </summary>
		private void loadClient()
		{
			string	ls_client		= "";
			
			// loadClient opens the connection itself, so it does not depend on loadData having run
			// first.
			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection1.Open();

			ls_client		= " select ";
			ls_client		+= "		DISTINCT  noteDetail ";
			ls_client		+= " from ";
			ls_client		+= "		noteData ";
			ls_client		+= "	where ";
			ls_client		+= "		b_money <> 0 ";
			ls_client		+= "		and cashNoteOnly = 'N' ";
			ls_client		+= "	order by ";
			ls_client		+= "		noteDetail asc ";

			this.oleDbCommand1 = new OleDbCommand(ls_client, this.oleDbConnection1 );
			// The reader is opened before the lists are cleared, so the lists are rebuilt only
			// after the query has started.
			OleDbDataReader dr		= this.oleDbCommand1.ExecuteReader();

			this.comboBoxTitle1.Items.Clear();
			this.comboBoxTitle2.Items.Clear();
			this.comboBoxTitle3.Items.Clear();
			this.comboBoxTitle4.Items.Clear();
			
			this.comboBoxTitle1.Items.Add("선택해주십시오");
			this.comboBoxTitle2.Items.Add("선택해주십시오");
			this.comboBoxTitle3.Items.Add("선택해주십시오");
			this.comboBoxTitle4.Items.Add("선택해주십시오");

			// The same distinct, sorted list goes into all four boxes, after the placeholder at
			// index 0.
			while( dr.Read() )
			{
				// Each row adds the same text to all four boxes, which keeps their indices
				// aligned: index n names the same description in every box.
				this.comboBoxTitle1.Items.Add( dr.GetString( 0 ).ToString() );
				this.comboBoxTitle2.Items.Add( dr.GetString( 0 ).ToString() );
				this.comboBoxTitle3.Items.Add( dr.GetString( 0 ).ToString() );
				this.comboBoxTitle4.Items.Add( dr.GetString( 0 ).ToString() );
			}
			
			this.oleDbCommand1.Dispose();
			dr.Close();
			// Closing here means the loadData call that follows in the Activated handler opens the
			// connection again.
			this.oleDbConnection1.Close();

			// Suppress the four title handlers so resetting to the placeholder does not run
			// loadData four times. The Activated handler calls it once afterwards.
			this.ib_load		= true;
			this.comboBoxTitle1.SelectedIndex	= 0;
			this.comboBoxTitle2.SelectedIndex	= 0;
			this.comboBoxTitle3.SelectedIndex	= 0;
			this.comboBoxTitle4.SelectedIndex	= 0;
			this.ib_load		= false;
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only F8 acts. Every other key passes through unchanged.
			if( e.KeyCode == Keys.F8 )
			{
				// F8 in any of the combo boxes or in the chart prints. The handler does not read
				// its EventArgs.
				this.labelPrint_Click(sender, null);
			}
		}

    /// <summary>
    /// This handler has no ib_load check, so every toggle rebuilds the chart with or without the
    /// unsettled adjustment.
    /// </summary>
    private void checkBoxIncludePaid_CheckedChanged(object sender, EventArgs e)
    {
      // Checked is set before this handler is attached in InitializeComponent, so this runs only
      // on later changes.
      this.loadData();
    }
	}	
}
