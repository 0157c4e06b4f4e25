/*
 * Loads ledger notes for the picked date range and filter controls into dw_list, adds period keys
 * and column totals to each row, sorts it, and backs the grid's editing helpers, Excel export and
 * printing. The flags ib_retrieve and ib_reading are raised around bulk changes so the row and
 * item focus handlers return early instead of reacting to every inserted row. Activating the form
 * reloads the lookup lists and then calls readData, and so does each date picker change. Export
 * copies dw_list row by row into dw_excel, while printing shares dw_list's data with dw_print.
 * oleDbConnection1 and oleDbCommand1 are shared fields that each method opens, replaces and closes
 * in turn.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	public partial class FormMainNoteSearch : System.Windows.Forms.Form
	{
		public void readData()
		{
			string ls_minDate;
			string ls_maxDate;

			// Builds a fixed-width yyyyMMdd string by zero padding month and day. The between
			// clause compares these as text, so without padding March 1 ("202431") would compare
			// greater than December 1 ("2024121").
			ls_minDate = dateTimePickerFrom.Value.Year.ToString();

			if ( dateTimePickerFrom.Value.Month < 10 )
			{
				ls_minDate += "0" + dateTimePickerFrom.Value.Month.ToString();
			}
			else
			{
				ls_minDate += dateTimePickerFrom.Value.Month.ToString();
			}

			if ( dateTimePickerFrom.Value.Day < 10 )
			{
				ls_minDate += "0" + dateTimePickerFrom.Value.Day.ToString();
			}
			else
			{
				ls_minDate += dateTimePickerFrom.Value.Day.ToString();
			}

			ls_maxDate = dateTimePickerTo.Value.Year.ToString();

			if ( dateTimePickerTo.Value.Month < 10 )
			{
				ls_maxDate += "0" + dateTimePickerTo.Value.Month.ToString();
			}
			else
			{
				ls_maxDate += dateTimePickerTo.Value.Month.ToString();
			}

			if ( dateTimePickerTo.Value.Day < 10 )
			{
				ls_maxDate += "0" + dateTimePickerTo.Value.Day.ToString();
			}
			else
			{
				ls_maxDate += dateTimePickerTo.Value.Day.ToString();
			}

			if ( ls_minDate.Trim() == "" || ls_maxDate.Trim() == "" )
			{
				return;
			}

			// While ib_reading is true, dw_list_ItemFocusChanged returns at once, so reloading
			// rows does not open lookup lists or the calendar.
			ib_reading = true;

			int li_row;
			int li_month = 0;
			int li_quater = 0;
			double ld_year_a_money = 0;
			double ld_year_a_tax = 0;
			double ld_year_b_money = 0;
			double ld_year_b_tax = 0;
			double ld_year_c_money = 0;
			double ld_year_c_tax = 0;
			// Running totals over every fetched row. They are written into every row's sum_ and
			// csum_ columns once the reader is exhausted.
			double ld_a_money = 0;
			double ld_a_tax = 0;
			double ld_b_money = 0;
			double ld_b_tax = 0;
			double ld_c_money = 0;
			double ld_c_tax = 0;
			string ls_query = "";
			ArrayList al_params = new ArrayList();


			// ib_retrieve makes both focus handlers return early while rows are inserted. Reset
			// drops the previous result before the new query runs.
			ib_retrieve = true;
			dw_list.SetRedrawOff();
			dw_list.Reset();

			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			// The reader below reads by position (0 to 15), so the order of this select list must
			// stay in step with those GetXxx indexes.
			ls_query = " select ";
			ls_query +=	"		nd.noteno, nd.notedate, nd.codeid, nd.notecompany, nd.notedetail, nd.a_money, nd.a_tax, ";
			ls_query +=	"		nd.b_money, nd.b_tax, nd.c_money, nd.c_tax, nd.noterecipt, nd.notememo, cd.codeType, p_no, protectNote, nd.paidmoney  ";
			ls_query +=	" from ";
			ls_query +=	"		noteData as nd, codeManager as cd";
			ls_query +=	" where ";
			ls_query +=	"		nd.codeid = cd.codeid and ";
			// 현금만을 조회하는 전표데이터는 검색에서 제외
			ls_query +=	"		nd.cashNoteOnly = 'N' ";

			// Index 0 of comboBoxCode means no code filter. comboBoxCodeID is read at the same
			// index to turn the visible choice into its code id.
			if ( comboBoxCode.SelectedIndex > 0 )
			{
				ls_query +=	"		and nd.codeid = ? ";
				al_params.Add( comboBoxCodeID.Items[comboBoxCode.SelectedIndex].ToString() );
			}
			// OLE DB binds "?" by position, so each value must be added to al_params in the same
			// order as its placeholder. An empty text box gives "%%", which matches any non-null
			// value.
			ls_query +=	"		and nd.notecompany like ? ";
			al_params.Add( "%" + textBoxClient.Text.Replace("'", "").Trim() + "%" );
			ls_query +=	"		and nd.notedetail like ? ";
			al_params.Add( "%" + textBoxMemo.Text.Replace("'", "").Trim() + "%" );
			ls_query +=	"		and nd.notememo like ? ";
			al_params.Add( "%" + textBoxStatus.Text.Replace("'", "").Trim() + "%" );
			if ( comboBoxReceipt.SelectedIndex > 0 )
			{
				// Receipt combo index 0 means all receipts, and the rest map one lower. For
				// example, SelectedIndex 3 filters on noterecipt = 2.
				int li_noteRecipt = comboBoxReceipt.SelectedIndex - 1;
				ls_query +=	"		and nd.noterecipt = " + li_noteRecipt.ToString() + " ";
			}
			// The 검색 popup's choice (labelSearchSort_Click) narrows the list as well, as in 간편 장부's readData.
			if ( ii_searchType > -1 )
			{
				// ii_searchType (0 to 3) picks one extra condition from this array. Types 1 and 2
				// are LIKE tests, so their value is wrapped in %. For example, type 1 with "abc"
				// adds "and nd.notecompany like ?" bound to "%abc%".
				ls_query +=	"		and nd." + new string[] { "codeid = ?", "notecompany like ?", "notedetail like ?", "noterecipt = ?" }[ii_searchType] + " ";
				al_params.Add( ii_searchType == 1 || ii_searchType == 2 ? "%" + is_searchData + "%" : is_searchData );
			}
			// Both ends are inclusive, and the comparison is on the padded yyyyMMdd text built
			// above.
			ls_query +=	"		and nd.notedate between '" + ls_minDate + "' and '" + ls_maxDate + "'";
			ls_query +=	"	order by nd.notedate asc, nd.noteno asc ";
			oleDbCommand1 = new OleDbCommand( ls_query, oleDbConnection1 );
			foreach ( object lo_param in al_params )
			{
				// Values are bound in list order. The "?" name does not matter because OLE DB
				// parameters are positional.
				oleDbCommand1.Parameters.AddWithValue( "?", lo_param );
			}

			OleDbDataReader DataReader = oleDbCommand1.ExecuteReader();

			ArrayList al_cashStatus = new ArrayList();
			string cashStatus = "";
			while ( DataReader.Read() )
			{
				// InsertRow(0) appends at the end, so rows first arrive in notedate and noteno
				// order before sortList runs.
				li_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble( li_row, "noteno", (double) DataReader.GetInt32(0) );
				dw_list.SetItemString( li_row, "notedate", DataReader.GetString(1) );
				// The grouping keys come from notedate: yearsum is its first four characters,
				// yearmonthsum its first six, and the month is characters 4 to 5.
				dw_list.SetItemString( li_row, "yearsum", DataReader.GetString(1).Substring(0, 4) );
				cashStatus = DataReader.GetString(1).Substring(0, 6);
				dw_list.SetItemString( li_row, "yearmonthsum", cashStatus );
				li_month = Convert.ToInt32(DataReader.GetString(1).Substring(4, 2));
				// Integer division maps months to quarters. Month 3 gives 5/3 = 1 and month 11
				// gives 13/3 = 4. quatersum is the year text followed by that single digit.
				li_quater = ( li_month + 2 ) / 3;
				dw_list.SetItemString( li_row, "li_month", li_month.ToString() + " 월" );
				dw_list.SetItemString( li_row, "quatersum", DataReader.GetString(1).Substring(0, 4) + li_quater.ToString() );
				dw_list.SetItemDouble( li_row, "li_quater", li_quater );
				dw_list.SetItemString( li_row, "codeid", DataReader.GetString(2) );
				dw_list.SetItemString( li_row, "notecompany", DataReader.GetString(3) );
				dw_list.SetItemString( li_row, "notedetail", DataReader.GetString(4) );	

				// Money and tax values are read as Int32, stored as doubles, and added to their
				// running totals as each row is copied.
				dw_list.SetItemDouble( li_row, "a_money", (double)DataReader.GetInt32(5) );
				ld_a_money += (double)DataReader.GetInt32(5);
				dw_list.SetItemDouble( li_row, "year_a_money", ld_year_a_money );

				dw_list.SetItemDouble( li_row, "year_a_tax", ld_year_a_tax );

				dw_list.SetItemDouble( li_row, "year_b_money", ld_year_b_money );

				dw_list.SetItemDouble( li_row, "year_b_tax", ld_year_b_tax );

				dw_list.SetItemDouble( li_row, "year_c_money", ld_year_c_money );

				dw_list.SetItemDouble( li_row, "year_c_tax", ld_year_c_tax );

				dw_list.SetItemDouble( li_row, "a_tax", (double)DataReader.GetInt32(6) );
				ld_a_tax += (double)DataReader.GetInt32(6);
				dw_list.SetItemDouble( li_row, "b_money", (double)DataReader.GetInt32(7) );
				ld_b_money += (double)DataReader.GetInt32(7);
				dw_list.SetItemDouble( li_row, "b_tax", (double)DataReader.GetInt32(8) );
				ld_b_tax += (double)DataReader.GetInt32(8);
				dw_list.SetItemDouble( li_row, "c_money", (double)DataReader.GetInt32(9) );
				ld_c_money += (double)DataReader.GetInt32(9);
				dw_list.SetItemDouble( li_row, "c_tax", (double)DataReader.GetInt32(10) );
				ld_c_tax += (double)DataReader.GetInt32(10);
				dw_list.SetItemDouble( li_row, "noterecipt", (double)DataReader.GetInt32(11) );
				dw_list.SetItemString( li_row, "notememo", DataReader.GetString(12) );
				dw_list.SetItemString( li_row, "codetype", DataReader.GetString(13) );
				dw_list.SetItemDouble( li_row, "p_no", (double)DataReader.GetInt32(14) );
				dw_list.SetItemString( li_row, "protectNote", DataReader.GetString(15) );
			}

			// Every row gets the same grand totals. The csum_ columns add the ld_year_ values to
			// the period totals.
			for ( int li_cnt = 1; li_cnt <= dw_list.RowCount; li_cnt++ )
			{
				dw_list.SetItemDouble( li_cnt, "sum_a_money", ld_a_money );
				dw_list.SetItemDouble( li_cnt, "sum_a_tax", ld_a_tax );
				dw_list.SetItemDouble( li_cnt, "sum_b_money", ld_b_money );
				dw_list.SetItemDouble( li_cnt, "sum_b_tax", ld_b_tax );
				dw_list.SetItemDouble( li_cnt, "sum_c_money", ld_c_money );
				dw_list.SetItemDouble( li_cnt, "sum_c_tax", ld_c_tax );
				dw_list.SetItemDouble( li_cnt, "csum_a_money", ld_a_money + ld_year_a_money );
				dw_list.SetItemDouble( li_cnt, "csum_a_tax", ld_a_tax + ld_year_a_tax );
				dw_list.SetItemDouble( li_cnt, "csum_b_money", ld_b_money + ld_year_b_money );
				dw_list.SetItemDouble( li_cnt, "csum_b_tax", ld_b_tax + ld_year_b_tax );
				dw_list.SetItemDouble( li_cnt, "csum_c_money", ld_c_money + ld_year_c_money );
				dw_list.SetItemDouble( li_cnt, "csum_c_tax", ld_c_tax + ld_year_c_tax );
			}

			// The reader is closed before sortList and before the connection closes, so nothing is
			// still reading from the shared connection.
			DataReader.Close();
			oleDbCommand1.Dispose();
			sortList();
			// sortList clears ib_retrieve when it finishes, so it is raised again to keep the
			// selection loop and SetColumn below from running the focus handlers.
			ib_retrieve = true;
			dw_list.SetRedrawOff();
			oleDbConnection1.Close();

			// Clears every selection highlight and then highlights only the current row, if there
			// is one.
			for ( int li_cnt = 1; li_cnt < dw_list.RowCount + 1; li_cnt++ )
			{
				dw_list.SelectRow( li_cnt, false );
			}
			if ( dw_list.CurrentRow > 0 )
			{
				dw_list.SelectRow( dw_list.CurrentRow, true );
			}
			resizeDW();
			monthCalendar1.Visible = false;
			ib_retrieve = false;
			dw_list.Focus();
			if ( dw_list.RowCount > 0 )
			{
				dw_list.SetColumn("notedetail");
			}
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			// The popup search criteria apply to one query only. Clearing them stops a later
			// readData, such as one from a date change, from reusing them.
			ii_searchType = -1;
			is_searchData = "";
			ib_reading = false;

			// The row set has just been replaced, so any earlier select-all state no longer
			// matches it.
			this.checkBoxSelectAll.Checked = false;
		} //데이터 읽어 오기

		/// <summary>
		/// With checkBoxNoSort checked, rows are sorted by noteNo ascending only. Otherwise they
		/// sort by the is_sort column in is_sortType direction, with noteNo as the tie-breaker in
		/// the same direction; for example, "notedate" and "d" give "notedate d, noteNo d".
		/// CalculateGroups follows Sort so group breaks and group totals match the new order. An
		/// empty list skips sorting but still takes focus.
		/// </summary>
		private void sortList()
		{
			ib_retrieve = true;
			if ( dw_list.RowCount > 0 )
			{
				dw_list.SetRedrawOff();
				if ( this.checkBoxNoSort.Checked )
				{
					// 정렬을 하지 않음
					dw_list.SetSort( "noteNo a");
				}
				else
				{
					dw_list.SetSort( is_sort + " " + is_sortType + ", noteNo " + is_sortType);
				}
				dw_list.Sort();
				dw_list.CalculateGroups();
				dw_list.SetRedrawOn();
				dw_list.Refresh();
			}
			dw_list.Focus();
			if ( dw_list.RowCount > 0 )
			{
				dw_list.SetColumn("notedetail");
			}
			ib_retrieve = false;
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			// Focus changes caused by retrieval or sorting are ignored.
			if ( this.ib_retrieve )
			{
				return;
			}
			// While any of the three mini lookup lists is open, the row change is cancelled, so
			// the row stays fixed until the lookup is closed.
			if ( this.dw_notememo_mini.Visible || this.dw_code_mini.Visible || this.dw_client_mini.Visible )
			{
				e.Cancel = true;
				return;
			}
			// Bounds check, because the row being left can be 0 or beyond the last row, for
			// example after a Reset.
			if ( this.dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < this.dw_list.RowCount + 1 )
			{
				this.dw_list.SelectRow( e.CurrentRowNumber, false );
			}
			if ( e.NewRowNumber > 0 )
			{
				this.dw_list.SelectRow( e.NewRowNumber, true );
			}
			// Refreshes the total, paid and remaining boxes for the row being entered.
			this.MemoCheck(e.NewRowNumber);
		}
		// 적요사용한 금액만 추출하는 함수
		private void MemoCheck( int li_rownum )
		{
			// Runs only for a real row with a non-blank notememo; a blank memo clears the three
			// boxes. It looks up the row's codeType, uses it to choose a_money, b_money or c_money
			// (types "1" to "3"), and reads paidMoney and that total for the note. For example,
			// total 50000 and paid 20000 show a remainder of 30000.
			if ( li_rownum > 0 )
			{
				if ( this.dw_list.GetItemString( li_rownum, "notememo" ).Trim() != "" )
				{
					string ls_query = "", ls_codetype ="";
					double ld_total=0, ld_paidMoney=0, ld_remainMoney=0;
					if ( this.oleDbConnection1.State == System.Data.ConnectionState.Closed )
					{
						this.oleDbConnection1.Open();
					}

					ls_query = " select ";
					ls_query +=	"		codeType ";
					ls_query +=	"	from ";
					ls_query +=	"		codeManager ";
					ls_query +=	" where ";
					ls_query +=	"		codeid = ?";

					this.oleDbCommand1 = new OleDbCommand( ls_query, this.oleDbConnection1 );
					this.oleDbCommand1.Parameters.AddWithValue( "?", this.dw_list.GetItemString( li_rownum, "codeid" ) );

					ls_codetype = this.oleDbCommand1.ExecuteScalar().ToString();

					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();

					// The connection was closed after the codeType query, so it is reopened for
					// the second query.
					if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
					{
						oleDbConnection1.Open();
					}

					string tempSum = "";
					if ( ls_codetype == "1" )
					{
						tempSum = "a_money";
					}
					else if ( ls_codetype == "2" )
					{
						tempSum = "b_money";
					}
					else if ( ls_codetype == "3" )
					{
						tempSum = "c_money";
					}

					ls_query = "select paidMoney, ";
					ls_query += tempSum;
					ls_query += " from noteData where noteNo = ";
					ls_query += this.dw_list.GetItemDouble( li_rownum, "noteno" ).ToString();

					this.oleDbCommand1 = new OleDbCommand( ls_query, this.oleDbConnection1 );

					OleDbDataReader tempReader = this.oleDbCommand1.ExecuteReader();

					// If no row matches, both values stay 0. If several match, the last one read
					// is kept.
					while( tempReader.Read() )
					{
						ld_paidMoney = tempReader.GetInt32(0);
						ld_total = tempReader.GetInt32(1);
					}
					ld_remainMoney = ld_total - ld_paidMoney;
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();


					this.textBoxTotal.Text = ld_total.ToString();
					this.textBoxPaidMoney.Text = ld_paidMoney.ToString();
					this.textBoxRemaindMoney.Text = ld_remainMoney.ToString();
				}
				else
				{
					this.textBoxTotal.Text = "";
					this.textBoxPaidMoney.Text = "";
					this.textBoxRemaindMoney.Text = "";
				}
			}
		}

		/// <summary>
		/// Stores the smallest codeid in is_firstCodeID, or an empty string if that query throws.
		/// Then it parses companyInformation.cm_tax_type into ii_quaterType, where a value that is
		/// not an integer throws. ib_retrieve stays raised until setup finishes, so focus handlers
		/// do nothing during load.
		/// </summary>
		private void FormMainNoteSearch_Load(object sender, System.EventArgs e)
		{
			string ls_query = "";
			ib_retrieve = true;

			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}


			ls_query = " select ";
			ls_query +=	"		min (codeid) ";
			ls_query +=	"	from ";
			ls_query +=	"		codeManager ";

			oleDbCommand1 = new OleDbCommand( ls_query, oleDbConnection1 );

			try
			{
				is_firstCodeID = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch (Exception error )
			{
				string errorMsg = error.Message;
				this.is_firstCodeID = "";
			}

			oleDbCommand1.Dispose();

			ls_query = " select ";
			ls_query +=	"		cm_tax_type ";
			ls_query +=	"	from ";
			ls_query +=	"		companyInformation ";

			oleDbCommand1 = new OleDbCommand( ls_query, oleDbConnection1 );

			ii_quaterType = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			loadReciptList();

			this.dw_list.Focus();
			monthCalendar1.Visible = false;

			this.dw_list.Focus();
			if ( dw_list.RowCount > 0 )
			{
				dw_list.SetColumn("notedetail");
			}

			monthCalendar1.Visible = false;
			ib_retrieve = false;
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			// Focus changes during retrieval or reading are ignored, so bulk loads do not open
			// lookup lists.
			if ( ib_retrieve )
			{
				return;
			}

			if ( ib_reading )
			{
				return;
			}
			
			// All three mini lists are hidden first, so at most the one for the newly focused
			// column is prepared after this.
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;

			if ( e.ColumnName == "codeid" )
			{
				this.loadCodeList();
			}
			if ( e.ColumnName == "notedetail" )
			{
				this.loadNoteDetailList();
			}
			if ( e.ColumnName == "notecompany" )
			{
				this.loadClientList();
			}

			int li_dateFocus = 25;
			int li_monthcalendarFocus = 24;

			if ( e.ColumnName == "notedate" )
			{
				// A notedate of "00" skips the calendar popup.
				if ( dw_list.GetItemString( dw_list.CurrentRow, "notedate" ) == "00" )
				{
					return;
				}
				dw_list.GetItemString( dw_list.CurrentRow, "notedate" ).Substring( 4, 2 );
				if ( dw_list.RowCount > 0 )
				{
					dw_list.GetItemString( 1, "notedate" ).Substring( 4, 2 );
				}

				int li_sub_height = 0;
				int li_dw_first_row = Convert.ToInt32( dw_list.Describe( "DataWindow.FirstRowOnPage" ).ToString() );
				// Places the calendar under the current row, with 25 as the header offset and 24
				// as each row's height. For example, current row 5 with first visible row 3 gives
				// 25 + 3*24 = 97.
				int li_now_row_location = li_dateFocus + ( ( dw_list.CurrentRow - li_dw_first_row + 1 + li_sub_height ) * li_monthcalendarFocus );
				int li_monthscrolll_bootom_location = li_now_row_location + monthCalendar1.Height;
				// If the calendar's bottom plus 136 of margin would pass the parent form's height,
				// the calendar is moved above the row instead, up by one row height and the
				// calendar's height, plus 2.
				if ( li_monthscrolll_bootom_location + 36 + 60 + 40 > this.ParentForm.Height )
				{
					li_now_row_location = li_dateFocus + ( ( dw_list.CurrentRow - li_dw_first_row + 1 + li_sub_height ) * li_monthcalendarFocus ) - li_monthcalendarFocus - monthCalendar1.Height + 2;
				}


				monthCalendar1.Location = new System.Drawing.Point( 5, li_now_row_location );
				
				monthCalendar1.Visible = true;
				monthCalendar1.BringToFront();

				// Moves focus off notedate to notedetail once the calendar is shown.
				if ( dw_list.RowCount > 0 )
				{
					dw_list.SetColumn("notedetail");
				}
			}
		}
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			// Every date change re-runs the full query.
			readData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			// Same as the From picker: the list is re-queried at once.
			readData();
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_objName = this.dw_list.ObjectUnderMouse.Gob.Name;
			// 오름차순 내림차순
			if ( ls_objName.EndsWith( "_tt1" ) || ls_objName.EndsWith( "_tt2" ) )
			{
				if ( this.is_sortType == "d"  )
				{
					this.is_sortType = "a";
				}
				else
				{
					this.is_sortType = "d";
				}
				this.is_sort = ls_objName.Replace( "_tt1", "").Replace( "_tt2", "");

				this.sortList();
			}
			else if ( dw_list.GetColumnName() == "notecompany" )
			{
				this.dw_client_mini.Visible = true;
				this.searchCompany();
			}
			else if ( dw_list.GetColumnName() == "notedetail" )
			{
				this.dw_notememo_mini.Visible = true;
				this.searchNotememo();
			}
			else if ( dw_list.GetColumnName() == "codeid" )
			{
				this.dw_code_mini.Visible = true;
				this.searchCode();
			}
			else if ( dw_list.GetColumnName() == "a_money" || dw_list.GetColumnName() == "a_tax" )
			{
				// The calculator dialog sets both money and tax only when the user applies it. A
				// row_status of "N" becomes "U" to mark the row as changed, and other statuses are
				// kept.
				FormMainNoteMoneyTaxCalcul dialog = new FormMainNoteMoneyTaxCalcul();
			
				dialog.ShowDialog();
			
				if( dialog.checkApply() )
				{
					dw_list.SetItemDouble( dw_list.CurrentRow, "a_money", dialog.getMoney() );

					dw_list.SetItemDouble( dw_list.CurrentRow, "a_tax", dialog.getTax() );

					if ( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) == "N" )
					{
						dw_list.SetItemString( dw_list.CurrentRow, "row_status" , "U" );
					}
			}
			}
			else if ( dw_list.GetColumnName() == "b_money" || dw_list.GetColumnName() == "b_tax" )
			{
				FormMainNoteMoneyTaxCalcul dialog = new FormMainNoteMoneyTaxCalcul();
				dialog.ShowDialog();

				if( dialog.checkApply() )
				{
					dw_list.SetItemDouble( dw_list.CurrentRow, "b_money", dialog.getMoney() );

					dw_list.SetItemDouble( dw_list.CurrentRow, "b_tax", dialog.getTax() );

					if ( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) == "N" )
					{
						dw_list.SetItemString( dw_list.CurrentRow, "row_status" , "U" );
					}
				}
			}
			else if ( dw_list.GetColumnName() == "c_money" || dw_list.GetColumnName() == "c_tax" )
			{
				FormMainNoteMoneyTaxCalcul dialog = new FormMainNoteMoneyTaxCalcul();
				dialog.ShowDialog();

				if( dialog.checkApply() )
				{
					dw_list.SetItemDouble( dw_list.CurrentRow, "c_money", dialog.getMoney() );

					dw_list.SetItemDouble( dw_list.CurrentRow, "c_tax", dialog.getTax() );

					if ( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) == "N" )
					{
						dw_list.SetItemString( dw_list.CurrentRow, "row_status" , "U" );
					}
				}
			}
		}

		private void FormMainNoteSearch_Activated(object sender, System.EventArgs e)
		{
			// Lookup lists are reloaded under ib_retrieve so the focus handlers stay quiet.
			// Control positions are then recalculated, and every activation ends with a fresh
			// readData.
			ib_retrieve = true;

			loadCodeList();
			loadProjectList();
			setNote();
			loadNoteMemo();
			this.dw_list.Focus();

			// 삭제로 인해 필요에 따라 재생성 되는 컨트롤의 위치값을 다시 읽음.
			this.FormMainNoteSearch_SizeChanged(sender, e);
			this.dw_list.Focus();
			if ( dw_list.RowCount > 0 )
			{
				dw_list.SetColumn("notedetail");
			}
			monthCalendar1.Visible = false;
			this.ib_retrieve = false;
			this.readData();
		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string ls_query = "";
			string ls_codename = "";
			string fileName = "";
			int li_p_no = 0;
			string ls_p_name = "";

			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;

			// A cancelled save dialog exits before anything is changed.
			if ( saveFileDialog1.ShowDialog() != DialogResult.OK )
			{
				return;
			}
			fileName = saveFileDialog1.FileName;

			// AcceptText commits any edit still in progress, so the value being typed is exported
			// too.
			dw_list.AcceptText();
			dw_excel.Reset();
			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			for ( int i = 1; i < dw_list.RowCount + 1; i++ )
			{
				// A row is inserted for each dw_list row, even ones skipped below, so row i in
				// dw_excel always lines up with row i in dw_list. Rows with codeid "-1" are left
				// empty.
				dw_excel.InsertRow(i);

				if ( dw_list.GetItemString( i, "codeid" ) == "-1" )
				{
					continue;
				}

				dw_excel.SetItemString( i, "일자", dw_list.GetItemString( i, "notedate" ) );

				ls_query = " select ";
				ls_query +=	"		codeName ";
				ls_query +=	"	from ";
				ls_query +=	"		codeManager ";
				ls_query +=	" where ";
				ls_query +=	"		codeid = ?";

				this.oleDbCommand1 = new OleDbCommand( ls_query, this.oleDbConnection1 );
				this.oleDbCommand1.Parameters.AddWithValue( "?", dw_list.GetItemString( i, "codeid" ) );

				try
				{
					// Each row's code id is swapped for its code name. If the lookup throws, the
					// row gets a fixed deleted-account label.
					ls_codename = this.oleDbCommand1.ExecuteScalar().ToString();
				}
				catch ( Exception )
				{
						ls_codename ="삭제계정";
				}
				this.oleDbCommand1.Dispose();

				dw_excel.SetItemString( i, "codeid", ls_codename );
				dw_excel.SetItemString( i, "notecompany", dw_list.GetItemString( i, "notecompany" ) );
				dw_excel.SetItemString( i, "notedetail", dw_list.GetItemString( i, "notedetail" ) );
				dw_excel.SetItemString( i, "notememo", dw_list.GetItemString( i, "notememo" ) );
				dw_excel.SetItemDouble( i, "a_money", dw_list.GetItemDouble( i, "a_money" ) );
				dw_excel.SetItemDouble( i, "a_tax", dw_list.GetItemDouble( i, "a_tax" ) );
				dw_excel.SetItemDouble( i, "b_money", dw_list.GetItemDouble( i, "b_money" ) );
				dw_excel.SetItemDouble( i, "b_tax", dw_list.GetItemDouble( i, "b_tax" ) );
				// ii_noteListType decides which columns are exported: the c columns are left out
				// when it is 2, and remainedmoney only when it is 0.
				if ( this.ii_noteListType != 2 )
				{
					dw_excel.SetItemDouble( i, "c_money", dw_list.GetItemDouble( i, "c_money" ) );
					dw_excel.SetItemDouble( i, "c_tax", dw_list.GetItemDouble( i, "c_tax" ) );
				}
				if ( this.ii_noteListType != 0 )
				{
					dw_excel.SetItemDouble( i, "remainedmoney", dw_list.GetItemDouble( i, "remainedmoney" ) );
				}
				// noterecipt codes 0 to 5 become receipt-type labels. Any other value leaves the
				// cell empty.
				if ( dw_list.GetItemDouble( i, "noterecipt" ) == 0 )
				{
					dw_excel.SetItemString( i, "noterecipt", "영수증" );
				}
				else if ( dw_list.GetItemDouble( i, "noterecipt" ) == 1 )
				{
					dw_excel.SetItemString( i, "noterecipt", "현금영수증" );
				}
				else if ( dw_list.GetItemDouble( i, "noterecipt" ) == 2 )
				{
					dw_excel.SetItemString( i, "noterecipt", "계산서" );
				}
				else if ( dw_list.GetItemDouble( i, "noterecipt" ) == 3 )
				{
					dw_excel.SetItemString( i, "noterecipt", "세금계산서" );
				}
				else if ( dw_list.GetItemDouble( i, "noterecipt" ) == 4 )
				{
					dw_excel.SetItemString( i, "noterecipt", "카드영수증" );
				}
				else if ( dw_list.GetItemDouble( i, "noterecipt" ) == 5 )
				{
					dw_excel.SetItemString( i, "noterecipt", "기타" );
				}
				// 프로젝트 명을 등록
				li_p_no = this.ial_pNo.IndexOf( Convert.ToInt32(dw_list.GetItemDouble( i, "p_no" )) );
				if ( li_p_no > -1 )
				{
					ls_p_name = this.ial_pName[li_p_no].ToString();
				}
				else
				{
					ls_p_name = " ";
				}
				dw_excel.SetItemString( i, "p_name", ls_p_name );
			}

			oleDbConnection1.Close();

			try
			{
				// Saves as Excel 97 with a header row in UTF-16LE. Any exception here shows the
				// message that the file is already open.
				dw_excel.SaveAs( fileName , Sybase.DataWindow.FileSaveAsType.Excel97 , true, Sybase.DataWindow.FileSaveAsEncoding.Utf16LE );
			}
			catch ( Exception error )
			{
				string ls_error = error.Message;
				MessageBox.Show( "저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK ,MessageBoxIcon.Warning );
			}

		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			int li_lastPosition;
			double ld_pixel;
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;

			this.loadProjectPrintList();

			this.setDwTitle();

			loadReciptList();

			// ShareData makes dw_print show dw_list's rows without copying them, so the printout
			// keeps the grid's current sort and filters.
			dw_list.ShareData( dw_print );
			dw_print.CalculateGroups();
			li_lastPosition = Convert.ToInt32( this.dw_print.Describe( "p_no.x" ) ) + Convert.ToInt32( this.dw_print.Describe( "p_no.width" ) ); 
			// The zoom is set so the right edge of the p_no column fits 660 units. For example, x
			// plus width of 1320 gives 660/1320*100 = 50 percent.
			ld_pixel = 660.0 / (double)li_lastPosition * 100.0;

			dw_print.Modify( "datawindow.zoom = '" + Convert.ToInt32( ld_pixel ) + "'" );

			// The date range is printed without zero padding, as year/month/day for both ends.
			this.dw_print.Modify( "t_date.text = '일 자 : " + 
				dateTimePickerFrom.Value.Year.ToString() + "/" + 
				dateTimePickerFrom.Value.Month.ToString() + "/" + 
				dateTimePickerFrom.Value.Day.ToString() + " ~ " + 
				dateTimePickerTo.Value.Year.ToString() + "/" + 
				dateTimePickerTo.Value.Month.ToString() + "/" + 
				dateTimePickerTo.Value.Day.ToString() + "'" );
			this.dw_print.Modify( "t_company.text = '" + millionaireMain.is_name + "'" );
			try
			{
				// Any failure in the print dialog is caught and shown as a printer problem.
				dw_print.PrintDialog( true );
			}
			catch ( Exception error )
			{
				string ls_error = error.Message;
				MessageBox.Show( "프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK ,MessageBoxIcon.Warning );
			}
		} // labelPrint

		/// <summary>
		/// The search text is the current notecompany, trimmed. If that cell is null, the text is "
		/// ", which no trimmed name starts with, so row 1 is chosen. The first clientname with the
		/// search text as its prefix is selected and scrolled into view, with row 1 as the default.
		/// </summary>
		private void searchCompany()
		{
			int li_search_row = 1;
			string ls_search = " ";

			this.dw_list.AcceptText();
			if ( !this.dw_list.IsItemNull( this.dw_list.CurrentRow, "notecompany" ) )
			{
				ls_search = this.dw_list.GetItemString( this.dw_list.CurrentRow, "notecompany" ).Trim();
			}

			for ( int i = 1; i < this.dw_client_mini.RowCount + 1; i++ )
			{
				this.dw_client_mini.SelectRow( i, false );
			}
			for ( int i = 1; i < this.dw_client_mini.RowCount + 1; i++ )
			{
				if( this.dw_client_mini.GetItemString( i, "clientname" ).Trim().StartsWith( ls_search ) == true )
				{
					li_search_row = i;
					break;
				}
			}

			if (li_search_row > this.dw_client_mini.RowCount)
			{
				li_search_row = 1;
			}

			if ( this.dw_client_mini.RowCount > 0 )
			{
				this.dw_client_mini.SetRow( li_search_row );
				this.dw_client_mini.SelectRow( li_search_row, true );
				this.dw_client_mini.ScrollToRow(li_search_row);
			}
		}

		/// <summary>
		/// Works like searchCompany, but it matches the current notedetail against the notememo
		/// column of dw_notememo_mini.
		/// </summary>
		private void searchNotememo()
		{
			int li_search_row = 1;
			string ls_search = " ";

			this.dw_list.AcceptText();
			if ( !this.dw_list.IsItemNull( this.dw_list.CurrentRow, "notedetail" ) )
			{
				ls_search = this.dw_list.GetItemString( this.dw_list.CurrentRow, "notedetail" ).Trim();
			}

			for ( int i = 1; i < this.dw_notememo_mini.RowCount + 1; i++ )
			{
				this.dw_notememo_mini.SelectRow( i, false );
			}
			for ( int i = 1; i < this.dw_notememo_mini.RowCount + 1; i++ )
			{
				if( this.dw_notememo_mini.GetItemString( i, "notememo" ).Trim().StartsWith( ls_search ) == true )
				{
					li_search_row = i;
					break;
				}
			}

			if (li_search_row > this.dw_notememo_mini.RowCount)
			{
				li_search_row = 1;
			}

			if ( this.dw_notememo_mini.RowCount > 0 )
			{
				this.dw_notememo_mini.SetRow( li_search_row );
				this.dw_notememo_mini.SelectRow( li_search_row, true );
				this.dw_notememo_mini.ScrollToRow(li_search_row);
			}
		}

		private void searchCode()
		{
			// Row 1 is kept when nothing matches.
			int li_search_row = 1;// 검색을 시작하는 행 번호
			string ls_search = " "; // 전표검색기에서 변경된 자료가 있는 행의 계정과목값

			this.dw_list.AcceptText();
			if ( !this.dw_list.IsItemNull( this.dw_list.CurrentRow, "codeid" ) )
			{
				ls_search = this.dw_list.GetItemString( this.dw_list.CurrentRow, "codeid" ).Trim();
			}


			// 모든행의 선택버튼을 해지한다.
			for ( int i = 1; i < this.dw_code_mini.RowCount + 1; i++ )
			{
				this.dw_code_mini.SelectRow( i, false );
			}
			// '숫자'가 아닌 '문관'을 찾아낸다.
			// 따라서 문자열 중에 하나라도 숫자가 아닌경우에 - 숫자와 문자의 혼합일 경우에도 - 검색대상 컬럼을 codeid에서 codename으로 바꾸도록 유도한다.
			String temp_check;
			String temp_searchContain = "codeid";
			// A search text made only of digits is matched against codeid, and any other character
			// switches the match to codename. For example, "51" searches codeid prefixes, while
			// "5a" or the null-cell default " " searches codename.
			for ( int i = 0; i < ls_search.Length; i++ )
			{
				temp_check = ((Char) ls_search[i]).ToString();
				if ( temp_check != "0" && temp_check != "1" && temp_check != "2" && temp_check != "3" && temp_check != "4" && temp_check != "5" && temp_check != "6" && temp_check != "7" && temp_check != "8" && temp_check != "9" )
				{
					temp_searchContain = "codename";
				}
			}
			for ( int i = 1; i < this.dw_code_mini.RowCount + 1; i++ )
			{
				if( this.dw_code_mini.GetItemString( i, temp_searchContain ).Trim().StartsWith( ls_search ) == true )
				{
					li_search_row = i;
					break;
				}
			}

			if (li_search_row > this.dw_code_mini.RowCount)
			{
				li_search_row = 1;
			}

			if ( this.dw_code_mini.RowCount > 0 )
			{
				this.dw_code_mini.SetRow( li_search_row );
				this.dw_code_mini.SelectRow( li_search_row, true );
				this.dw_code_mini.ScrollToRow(li_search_row);
				// Brings the code list in front of the grid so the selected row can be seen.
				this.dw_code_mini.BringToFront();
			}
		}
	}
}
