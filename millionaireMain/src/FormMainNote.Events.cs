/*
 * Event handlers for a note-ledger form built around the grid dw_list and three popup lists
 * (dw_client_mini, dw_notememo_mini, dw_code_mini). The popups appear while a company, detail or
 * code cell is being edited. The arrow and page keys move their highlight while the caret stays in
 * the grid, and Enter, Tab or a click copies the pick into the grid's current row. A row whose
 * row_status is "N" is then marked "U". The remaining handlers resize the footer, switch month and
 * quarter views, toggle column widths, run direct OleDb inserts and updates, and reload through
 * readData. The shared flags ib_retrieve and ib_load make several handlers return early while the
 * form is changing its own controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;


namespace millionaireMain {
	/// <summary>
	/// Summary description for FormMainNote.
	/// </summary>
	public partial class FormMainNote : System.Windows.Forms.Form {
		/// <summary>
		/// AcceptText runs first so that GetColumnName and GetItemString see the text just typed.
		/// ib_enterKey is cleared on every key and set only for Return; the branches that move the
		/// caret clear it again before returning.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e) {
			dw_list.AcceptText();
			ib_enterKey = false;
			if (e.KeyCode == Keys.Return) {
				ib_enterKey = true;
			}
			// In a money or tax column on the last row, Return appends a row through
			// labelAdd_Click and puts the caret on its notecompany cell. The early return also
			// skips the hotkey dispatch at the end.
			if (dw_list.GetColumnName().IndexOf("_money") > -1 || 
				dw_list.GetColumnName().IndexOf("_tax") > -1) {
				if (dw_list.CurrentRow == dw_list.RowCount && e.KeyCode == Keys.Return) {
					labelAdd_Click(sender, null);	
					dw_list.Focus();
					dw_list.SetColumn("notecompany");
					return;
				}
			}
			// In notecompany, Return lets the client popup's handler write the selected company.
			// On the last row the caret then moves on to notedetail; on other rows execution falls
			// through to the checks below.
			if (dw_list.GetColumnName() == "notecompany") {
				if (e.KeyCode == Keys.Return) {
					dw_client_mini_DataWindowKeyDown(sender, e);
					if (dw_list.CurrentRow == dw_list.RowCount) {
						dw_list.Focus();
						dw_list.SetColumn("notedetail");
						ib_enterKey = false;
						return;
					} 
				}
				// Down moves the popup highlight by one row, clamped to RowCount, so the last row
				// stays selected. When the popup is empty its CurrentRow is 0, so nothing happens.
				if (e.KeyCode == Keys.Down) {
					int ll_row;
					ll_row = dw_client_mini.CurrentRow;
					if (ll_row > 0) {
						dw_client_mini.SelectRow(ll_row , false);
						ll_row++;
						if (ll_row > dw_client_mini.RowCount) {
							ll_row = dw_client_mini.RowCount;
						}
						dw_client_mini.SetRow(ll_row);
						dw_client_mini.ScrollToRow(ll_row);
						dw_client_mini.SelectRow(ll_row, true);
					}
				}
				// Keys.Next is Page Down, which jumps 10 rows, clamped to the end. For example,
				// CurrentRow 95 of 100 gives 105, which is cut to 100.
				if (e.KeyCode == Keys.Next) {
					int ll_row;
					ll_row = dw_client_mini.CurrentRow;
					if (ll_row > 0) {
						dw_client_mini.SelectRow(ll_row , false);
						ll_row = ll_row + 10;
						if (ll_row > dw_client_mini.RowCount) {
							ll_row = dw_client_mini.RowCount;
						}
						dw_client_mini.SetRow(ll_row);
						dw_client_mini.ScrollToRow(ll_row);
						dw_client_mini.SelectRow(ll_row , true);
					}
				}
				// Up moves by one row and stops at row 1.
				if (e.KeyCode == Keys.Up) {
					int ll_row;
					ll_row = dw_client_mini.CurrentRow;
					if (ll_row > 0) {
						dw_client_mini.SelectRow(ll_row , false);
						ll_row--;
						if (ll_row < 1) {
							ll_row = 1;
						}
						dw_client_mini.SetRow(ll_row);
						dw_client_mini.ScrollToRow(ll_row);
						dw_client_mini.SelectRow(ll_row , true);
					}
				}
				// Keys.Prior is Page Up, which jumps back 10 rows and stops at row 1. For example,
				// row 4 gives -6, which becomes 1.
				if (e.KeyCode == Keys.Prior) {
					int ll_row;
					ll_row = dw_client_mini.CurrentRow;
					if (ll_row > 0) {
						dw_client_mini.SelectRow(ll_row , false);
						ll_row = ll_row - 10;
						if (ll_row < 1) {
							ll_row = 1;
						}
						dw_client_mini.SetRow(ll_row);
						dw_client_mini.ScrollToRow(ll_row);
						dw_client_mini.SelectRow(ll_row , true);
					}
				}
			}

			// In notedetail, Return lets the memo popup fill the cell. On the last row the caret
			// goes to a_money when codetype is "1" and to b_money for any other value.
			if (dw_list.GetColumnName() == "notedetail") {
				if (e.KeyCode == Keys.Return) {
					dw_notememo_mini_DataWindowKeyDown(sender, e);
					if (dw_list.CurrentRow == dw_list.RowCount) {
						dw_list.Focus();
						if (dw_list.GetItemString(dw_list.CurrentRow, "codetype") == "1") {
							dw_list.SetColumn("a_money");
						} else {
							dw_list.SetColumn("b_money");
						}
						ib_enterKey = false;
						return;
					} 
				}
				// This is the same one-row and ten-row navigation as above, applied to
				// dw_notememo_mini.
				if (e.KeyCode == Keys.Down) {
					int ll_row;
					ll_row = dw_notememo_mini.CurrentRow;
					if (ll_row > 0) {
						dw_notememo_mini.SelectRow(ll_row , false);
						ll_row++;
						if (ll_row > dw_notememo_mini.RowCount) {
							ll_row = dw_notememo_mini.RowCount;
						}
						dw_notememo_mini.SetRow(ll_row);
						dw_notememo_mini.ScrollToRow(ll_row);
						dw_notememo_mini.SelectRow(ll_row , true);
					}
				}
				if (e.KeyCode == Keys.Next) {
					int ll_row;
					ll_row = dw_notememo_mini.CurrentRow;
					if (ll_row > 0) {
						dw_notememo_mini.SelectRow(ll_row , false);
						ll_row = ll_row + 10;
						if (ll_row > dw_notememo_mini.RowCount) {
							ll_row = dw_notememo_mini.RowCount;
						}
						dw_notememo_mini.SetRow(ll_row);
						dw_notememo_mini.ScrollToRow(ll_row);
						dw_notememo_mini.SelectRow(ll_row , true);
					}
				}
				if (e.KeyCode == Keys.Up) {
					int ll_row;
					ll_row = dw_notememo_mini.CurrentRow;
					if (ll_row > 0) {
						dw_notememo_mini.SelectRow(ll_row , false);
						ll_row--;
						if (ll_row < 1) {
							ll_row = 1;
						}
						dw_notememo_mini.SetRow(ll_row);
						dw_notememo_mini.ScrollToRow(ll_row);
						dw_notememo_mini.SelectRow(ll_row , true);
					}
				}
				if (e.KeyCode == Keys.Prior) {
					int ll_row;
					ll_row = dw_notememo_mini.CurrentRow;
					if (ll_row > 0) {
						dw_notememo_mini.SelectRow(ll_row , false);
						ll_row = ll_row - 10;
						if (ll_row < 1) {
							ll_row = 1;
						}
						dw_notememo_mini.SetRow(ll_row);
						dw_notememo_mini.ScrollToRow(ll_row);
						dw_notememo_mini.SelectRow(ll_row , true);
					}
				}
			}
			// In codeid, both Return and Tab commit the highlighted code, and there is no jump to
			// another column.
			if (dw_list.GetColumnName() == "codeid") {
				if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) {
					dw_code_mini_DataWindowKeyDown(sender, e);
				}
				// This is the same clamped navigation, applied to dw_code_mini.
				if (e.KeyCode == Keys.Down) {
					int ll_row;
					ll_row = dw_code_mini.CurrentRow;
					if (ll_row > 0) {
						dw_code_mini.SelectRow(ll_row , false);
						ll_row++;
						if (ll_row > dw_code_mini.RowCount) {
							ll_row = dw_code_mini.RowCount;
						}
						dw_code_mini.SetRow(ll_row);
						dw_code_mini.ScrollToRow(ll_row);
						dw_code_mini.SelectRow(ll_row , true);
					}
				}
				if (e.KeyCode == Keys.Next) {
					int ll_row;
					ll_row = dw_code_mini.CurrentRow;
					if (ll_row > 0) {
						dw_code_mini.SelectRow(ll_row , false);
						ll_row = ll_row + 10;
						if (ll_row > dw_code_mini.RowCount) {
							ll_row = dw_code_mini.RowCount;
						}
						dw_code_mini.SetRow(ll_row);
						dw_code_mini.ScrollToRow(ll_row);
						dw_code_mini.SelectRow(ll_row , true);
					}
				}
				if (e.KeyCode == Keys.Up) {
					int ll_row;
					ll_row = dw_code_mini.CurrentRow;
					if (ll_row > 0) {
						dw_code_mini.SelectRow(ll_row , false);
						ll_row--;
						if (ll_row < 1) {
							ll_row = 1;
						}
						dw_code_mini.SetRow(ll_row);
						dw_code_mini.ScrollToRow(ll_row);
						dw_code_mini.SelectRow(ll_row , true);
					}
				}
				if (e.KeyCode == Keys.Prior) {
					int ll_row;
					ll_row = dw_code_mini.CurrentRow;
					if (ll_row > 0) {
						dw_code_mini.SelectRow(ll_row , false);
						ll_row = ll_row - 10;
						if (ll_row < 1) {
							ll_row = 1;
						}
						dw_code_mini.SetRow(ll_row);
						dw_code_mini.ScrollToRow(ll_row);
						dw_code_mini.SelectRow(ll_row , true);
					}
				}
			}
			
			// The hotkeys are checked after the column-specific handling and are reached unless an
			// earlier branch returned. Insert and Delete act only with Ctrl; F2, F3, F6, F7 and F8
			// act on their own.
			if (e.KeyCode == Keys.Insert) {
				if (e.Control) {
					labelAdd_Click(sender, null);
				}
			} else if (e.KeyCode == Keys.Delete) {
				if (e.Control) {
					labelDelete_Click(sender, null);
				}
			} else if (e.KeyCode == Keys.F2) {
				labelSave_Click(sender, null);
			} else if (e.KeyCode == Keys.F3) {
				labelCopy_Click(sender, null);
			} else if (e.KeyCode == Keys.F6) {
				dw_list_DoubleClick(sender, null);
			} else if (e.KeyCode == Keys.F7) {
				labelExcel_Click(sender, null);
			} else if (e.KeyCode == Keys.F8) {
				labelPrint_Click(sender, null);
			}
		}

		private void dateTimePickerFrom_Enter(object sender, System.EventArgs e) {
		}

		private void dateTimePickerTo_Enter(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Shows the grid control's pixel height as the message text and, as the caption, the
		/// footer height read back through Describe.
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e) {
			int li;
			li = Convert.ToInt32(dw_list.Describe("datawindow.footer.height"));
			MessageBox.Show( ((Control)dw_list).Height.ToString(), li.ToString());
		}

		private void labelNotice_Click(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Picks a footer height from the grid's pixel height. The loop looks for the smallest step
		/// to subtract that leaves a multiple of 24. Even heights try 0, 2, …, 22; odd heights try
		/// 0, 1, 3, …, 21. The inner loop then adds 24, and the result is reduced by 6 for even
		/// heights or 5 for odd ones. For example, height 500 leaves remainder 20, so 20+24-6 gives
		/// 38. Height 501 leaves 21, so 21+24-5 gives 40.
		/// </summary>
		private void resizeDW() {
			// ib_retrieve stays true while the footer is modified, so the month and quarter
			// handlers return at once if they fire.
			ib_retrieve = true;
			int li_dwHeight = ((Control)dw_list).Height;
			int li_mod = li_dwHeight % 2;
			bool lb_height_is_even = true;
			int li_add_height = 0;
			int li_height = 0;
			int li_return = 24;
			int ll_row = dw_list.CurrentRow;

			if (li_mod == 1) {
				lb_height_is_even = false;
			}
			// For an odd height whose remainder modulo 24 is 23, no step matches. li_return then
			// keeps its starting 24, and the footer becomes 19.
			for (int li_Loop = 0; li_Loop < 12; li_Loop++) {
				if (lb_height_is_even) {
					li_add_height = li_Loop * 2;
				} else {
					if (li_Loop > 0) {
						li_add_height = (li_Loop - 1) * 2 + 1;
					} else {
						li_add_height = 0;
					}
				}
				li_mod = (li_dwHeight - li_add_height) % 24;
				if (li_mod == 0) {
					li_height = li_dwHeight - li_add_height;
					li_return = li_dwHeight - li_height;
					if (li_return >= 24) {
						break;
					} else {
						// On its first pass this loop adds 24, and because the remainder is at
						// least 0 the total always exceeds 23. The loop therefore stops there, and
						// li_return ends as remainder plus 24.
						for (int li_Loop2 = 1; li_Loop2 < 5; li_Loop2++) {
							li_return = li_return + li_Loop2 * 24;
							if (li_return > 23) {
								break;
							}
						}
						break;
					}
				}
			}
			if (lb_height_is_even) {
				li_return = li_return - 6;
			} else {
				li_return = li_return - 5;
			}
			dw_list.Modify("datawindow.footer.height = '" + li_return.ToString() + "'");

			ib_retrieve = false;
			// The saved row is only scrolled back to if it is still within 1..RowCount after the
			// modify.
			if (ll_row > 0 && ll_row < dw_list.RowCount + 1) {
				dw_list.ScrollToRow(ll_row);	// Redraw를 할 경우 원래 위치로 Scroll 시킨다.
			}
		}

		private void FormMainNote_SizeChanged(object sender, System.EventArgs e) {
			resizeDW();
		}

		/// <summary>
		/// Any open popup and the calendar are closed first. While ib_load is set, no reload
		/// happens.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e) {
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			if (ib_load) {
				return;
			}
			readData();
		}

		/// <summary>
		/// ib_retrieve guards against re-entry, because checkBoxQuaterSum_CheckedChanged changes
		/// SelectedIndex itself.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (ib_retrieve) {
				return;
			}

			// ib_retrieve is set before checkBoxQuaterSum.Checked changes, so the CheckedChanged
			// that the change raises returns immediately.
			ib_retrieve = true;
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			
			// Index 0 shows the trailer band at height 24 only when ib_setNote_QuaterSum is set.
			// Any other index unchecks the quarter sum and collapses the trailer to 0.
			if (comboBoxMonth.SelectedIndex == 0) {
				if (ib_setNote_QuaterSum) {
					checkBoxQuaterSum.Checked = true;
					dw_list.Modify("DataWindow.Trailer.1.Height='24'");
				}
			} else {
				checkBoxQuaterSum.Checked = false;
				dw_list.Modify("DataWindow.Trailer.1.Height='0'");
			}
			if (ib_load) {
				return;
			}
			readData();
		}

		/// <summary>
		/// Checking the box forces month index 0; that change runs
		/// comboBoxMonth_SelectedIndexChanged, which reloads. Unchecking selects the index equal to
		/// the current month number, so January is index 1.
		/// </summary>
		private void checkBoxQuaterSum_CheckedChanged(object sender, System.EventArgs e) {
			if (ib_retrieve) {
				return;
			}

			int li_loop;
			// Redraw stays off while rows are deselected one by one, so the grid repaints once at
			// SetRedrawOn.
			dw_list.SetRedrawOff();
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			if (checkBoxQuaterSum.Checked) {
				if (comboBoxMonth.SelectedIndex > 0) {
					comboBoxMonth.SelectedIndex = 0;
				}
				dw_list.Modify("DataWindow.Trailer.1.Height='24'");
			} else {
				comboBoxMonth.SelectedIndex = System.DateTime.Now.Month;
			}
			ib_retrieve = true;
			// resizeDW sets ib_retrieve back to false itself, so the deselect loop below runs with
			// the flag cleared.
			FormMainNote_SizeChanged(sender, e);
			// Every row is deselected, then only the current row is highlighted again.
			for (li_loop = 1; li_loop < dw_list.RowCount + 1; li_loop++) {
				dw_list.SelectRow(li_loop, false);
			}
			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
			ib_retrieve = false;
			dw_list.SetRedrawOn();

			dw_list.Refresh();
			dw_list.Focus();
			if (dw_list.RowCount > 0) {
				dw_list.SetColumn("notedetail");
			}
			monthCalendar1.Visible = false;
		}

		private void dw_list_Click(object sender, System.EventArgs e) {
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
		}

		private void monthCalendar1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
		}

		/// <summary>
		/// Builds a yyyyMMdd string by hand. A four-digit year followed by a one-digit month gives
		/// 5 characters, so a 0 is inserted before the month. A day below 10 also gets a leading 0;
		/// for example, month 3 and day 7 end in "0307".
		/// </summary>
		private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e) {
			string ls_date;
			monthCalendar1.Visible = false;
			ls_date = monthCalendar1.SelectionStart.Year.ToString() + monthCalendar1.SelectionStart.Month.ToString();
			if (ls_date.Length == 5) {
				ls_date = monthCalendar1.SelectionStart.Year.ToString() + "0" + monthCalendar1.SelectionStart.Month.ToString();
			}
			if (monthCalendar1.SelectionStart.Day < 10) {
				ls_date = ls_date + "0" + monthCalendar1.SelectionStart.Day.ToString();
			} else {
				ls_date = ls_date + monthCalendar1.SelectionStart.Day.ToString();
			}
			// Rows from 2 on take the date directly. Row 1 only takes it when its codeid is set
			// and is not "-1".
			if (dw_list.CurrentRow > 1) {
				dw_list.SetItemString(dw_list.CurrentRow, "notedate", ls_date);
				// Flipping row_status from "N" to "U" marks the row as edited; rows in any other
				// state keep their status.
				if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
				return;
			} else {
				if (!dw_list.IsItemNull(1, "codeid") &&
					dw_list.GetItemString(1, "codeid") != "-1") {
					dw_list.SetItemString(dw_list.CurrentRow, "notedate", ls_date);
					if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
						dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
					}
				}
			}
		}

		/// <summary>
		/// Clicks with the current row below 2 are ignored. A click on codeid from row 2 on runs
		/// the same handler as a double-click.
		/// </summary>
		private void dw_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			dw_list.AcceptText();
			if (dw_list.CurrentRow < 2) {
				return;
			}
			if (dw_list.CurrentRow > 1 && dw_list.GetColumnName() == "codeid") {
				dw_list_DoubleClick(sender, e);
			}
		}

		private void dw_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
		}

		private void dw_client_mini_Click(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// The popup is hidden before any check, so Enter always closes it. An empty popup or a
		/// blank clientName leaves the grid row unchanged.
		/// </summary>
		private void dw_client_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {	// Enter 키이면
				dw_client_mini.Visible = false;
				if (dw_client_mini.RowCount == 0) {
					return;
				}
				string ls_companyname = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");
				if (ls_companyname.Trim() == "") {
					return;
				}
				dw_list.SetItemString(dw_list.CurrentRow, "notecompany", ls_companyname);
				if (dw_list.CurrentRow < 1) {
					return;
				}
				if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
			}
		}

		private void dw_client_mini_TextChanged(object sender, System.EventArgs e) {
		}
		
		private void dw_list_TextChanged(object sender, System.EventArgs e) {
		}
		
		private void dw_list_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
		}

		private void dw_list_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
		}

		/// <summary>
		/// The typed text is committed before the matching search routine runs and the popup is
		/// shown. The company and detail popups respect checkBoxShowDDDW, while the code popup
		/// opens regardless of it.
		/// </summary>
		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e) {
			dw_list.AcceptText();
			if (dw_list.GetColumnName() == "notecompany") {	// 거래처가 입력되었으면
				if (!checkBoxShowDDDW.Checked) {			//  입력이 사용 중지이면 return
					return;
				}
				searchCompany();
				dw_client_mini.Visible = true;				// DDDW를 보여줌
			}
			if (dw_list.GetColumnName() == "notedetail") {	// 거래내용이 입력되었으면
				if (!checkBoxShowDDDW.Checked) {			//  입력이 사용 중지이면 return
					return;
				}
				searchNotememo();
				dw_notememo_mini.Visible = true;				// DDDW를 보여줌
			}
			if (dw_list.GetColumnName() == "codeid") {		// 계정과목이 입력되었으면
				searchCode();
				dw_code_mini.Visible = true;				// DDDW를 보여줌
			}
		}

		private void monthCalendar1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e) {
		}

		/// <summary>
		/// A mouse-up that lands outside any popup row, where RowNumber is below 1, only closes the
		/// popup without copying a value.
		/// </summary>
		private void dw_client_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			dw_client_mini.Visible = false;
			if (dw_client_mini.CurrentRow < 1) {
				return;
			}
			if (dw_client_mini.ObjectUnderMouse.RowNumber < 1) {
				return;
			}
			string ls_companyname = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");
			if (dw_list.CurrentRow < 1) {
				return;
			}
			dw_list.SetItemString(dw_list.CurrentRow, "notecompany", ls_companyname);
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}
		}

		/// <summary>
		/// Besides notememo, the memo's p_no is copied into the grid row when it is not null. A
		/// null p_no leaves the row's existing value in place.
		/// </summary>
		private void dw_notememo_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {	// Enter 키이면
				dw_notememo_mini.Visible = false;
				if (dw_notememo_mini.CurrentRow < 1) {
					return;
				}
				string ls_notememo = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");
				if (dw_list.CurrentRow < 1) {
					return;
				}
				if (ls_notememo.Trim() == "") {
					return;
				}
				dw_list.SetItemString(dw_list.CurrentRow, "notedetail", ls_notememo);
				if (!dw_notememo_mini.IsItemNull(dw_notememo_mini.CurrentRow, "p_no")) {
					dw_list.SetItemDouble(dw_list.CurrentRow, "p_no", dw_notememo_mini.GetItemDouble(dw_notememo_mini.CurrentRow, "p_no"));
				}
				if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
			}
		}
		private void dw_notememo_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			dw_notememo_mini.Visible = false;
			if (dw_notememo_mini.CurrentRow < 1) {
				return;
			}
			if (dw_notememo_mini.ObjectUnderMouse.RowNumber < 1) {
				return;
			}
			string ls_notememo = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");
			if (dw_list.CurrentRow < 1) {
				return;
			}
			dw_list.SetItemString(dw_list.CurrentRow, "notedetail", ls_notememo);
			if (!dw_notememo_mini.IsItemNull(dw_notememo_mini.CurrentRow, "p_no")) {
				dw_list.SetItemDouble(dw_list.CurrentRow, "p_no", dw_notememo_mini.GetItemDouble(dw_notememo_mini.CurrentRow, "p_no"));
			}
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}
		}

		/// <summary>
		/// Enter and Tab both commit the code. After the grid is updated, resetCode receives the
		/// new code id.
		/// </summary>
		private void dw_code_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) {	// Enter 키이면
				dw_code_mini.Visible = false;
				if (dw_code_mini.CurrentRow < 1) {
					return;
				}
				string ls_codeid = dw_code_mini.GetItemString(dw_code_mini.CurrentRow, "codeid");
				if (dw_list.CurrentRow < 1) {
					return;
				}
				dw_list.SetItemString(dw_list.CurrentRow, "codeid", ls_codeid);
				if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
				resetCode(ls_codeid);
			}
		}
		/// <summary>
		/// The mouse path mirrors the keyboard one: it closes the popup, ignores clicks outside a
		/// row, writes codeid, updates row_status and calls resetCode.
		/// </summary>
		private void dw_code_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			dw_code_mini.Visible = false;
			if (dw_code_mini.CurrentRow < 1) {
				return;
			}
			if (dw_code_mini.ObjectUnderMouse.RowNumber < 1) {
				return;
			}
			string ls_codeid = dw_code_mini.GetItemString(dw_code_mini.CurrentRow, "codeid");
			if (dw_list.CurrentRow < 1) {
				return;
			}
			dw_list.SetItemString(dw_list.CurrentRow, "codeid", ls_codeid);
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}
			resetCode(ls_codeid);
		}

		private void label1_Click(object sender, System.EventArgs e) {
			FormAboutHotKey li = new FormAboutHotKey();
			li.ShowDialog();
		}

		private void dw_list_BeginRetrieve(object sender, Sybase.DataWindow.BeginRetrieveEventArgs e) {
		}
		
		private void chkBoxWithRMoney_CheckedChanged(object sender, System.EventArgs e) {
			readData();
		}
		/// <summary>
		/// Inserts one note row through OleDb. The money and tax columns are chosen by
		/// ls_code_type: "1" uses a_, "2" uses b_, and anything else uses c_. The first six values
		/// are bound to the ? placeholders by position. Null date, code, client and detail become
		/// empty strings, while price and VAT are passed as given. The price type, the noteRecipt
		/// text and the project index go into the SQL as literals. The connection is opened if
		/// closed and left open, and readData reloads the grid.
		/// </summary>
		public void AddNoteData(string ls_date, string ls_code_type, string ls_code, string ls_client, string ls_detail, 
			string ls_price, string ls_vat, int li_pricetype_no, bool lb_money_state, int li_projectindex) {
			System.Text.StringBuilder  sb = new System.Text.StringBuilder (1024);
			if (oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			sb.Append("insert into noteData ");
			if (ls_code_type == "1") {	// 수입
				sb.Append("(noteDate, codeid, noteCompany, noteDetail, a_money, a_tax, noteRecipt, noteMemo, p_no) ");
			} else if (ls_code_type == "2") {	// 비용
				sb.Append("(noteDate, codeid, noteCompany, noteDetail, b_money, b_tax, noteRecipt, noteMemo, p_no) ");
			} else {	// 대차
				sb.Append("(noteDate, codeid, noteCompany, noteDetail, c_money, c_tax, noteRecipt, noteMemo, p_no) ");
			}

			sb.Append("values (?, ?, ?, ?, ?, ?, ");
			sb.Append(li_pricetype_no.ToString());
			sb.Append(", ");
			// lb_money_state only affects types "1" and "2". For type "1" it stores "미수", for type
			// "2" it stores "미결", and otherwise an empty string is stored.
			if (ls_code_type == "1") {	// 수입 : ibl_paidIncome가 true이면 미수
				if (lb_money_state) {
					sb.Append("'");
					sb.Append("미수");
					sb.Append("', ");
				} else {
					sb.Append("'', ");
				}
			} else if (ls_code_type == "2") {	// 비용 : ibl_amountPaidExpend가 true이면 미결
				if (lb_money_state) {
					sb.Append("'");
					sb.Append("미결");
					sb.Append("', ");
				} else {
					sb.Append("'', ");
				}
			} else {
				sb.Append("'', ");
			}
			if (li_projectindex == -1) {	// 프로젝트에서 넘어온 경우에만 > -1
				li_projectindex = 0;
			}
			sb.Append(li_projectindex.ToString());
			sb.Append(")");
			string ls_statement = sb.ToString();
			// The six parameters must be added in the same order as the placeholders, because
			// OleDb matches ? by position and not by name.
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_statement, oleDbConnection1); 
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@noteDate", ls_date ?? ""));
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@codeid", ls_code ?? ""));
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@noteCompany", ls_client ?? ""));
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@noteDetail", ls_detail ?? ""));
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@money", ls_price));
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@tax", ls_vat));
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose(); 
			readData();
		}

		private void dw_list_MouseHover(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Runs only while ib_checkDwByMouse is on. Repeated events at the same point are ignored,
		/// so F9 is sent once per actual pointer move.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (!millionaireMain.ib_checkDwByMouse) {
				return;
			}
			if (ip_nowMousePosition == e.Location) {
				return;
			}
			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}

		private void textBoxTotal_TextChanged(object sender, System.EventArgs e) {
		}

		private void textBoxPaidMoney_TextChanged(object sender, System.EventArgs e) {
		}

		private void textBoxRemaindMoney_TextChanged(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Stores the paid amount for the current row's noteno with thousands separators stripped,
		/// so "1,250,000" is sent as "1250000". Unlike AddNoteData, this closes the connection
		/// afterwards, and then MemoCheck runs for the current row.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e) {
			if (oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			string ls_statement = "";
			ls_statement = " update ";
			ls_statement = ls_statement + "\t\tnoteData ";
			ls_statement = ls_statement + " set ";
			ls_statement = ls_statement + "\t\tpaidMoney = @paidMoney ";
			ls_statement = ls_statement + "\twhere ";
			ls_statement = ls_statement + "\t\tnoteno = @noteno ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_statement, oleDbConnection1 );  
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@paidMoney", textBoxPaidMoney.Text.Replace(",", "")));
			oleDbCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@noteno", dw_list.GetItemDouble(dw_list.CurrentRow, "noteno")));
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			MemoCheck(dw_list.CurrentRow);
		}

		/// <summary>
		/// The dialog starts from the current include-paid state and changes nothing unless it
		/// reports a save. Assigning a different Checked value fires
		/// checkBoxIncludePaid_CheckedChanged, which calls readData before readAgain runs.
		/// </summary>
		private void labelSetNote_Click(object sender, System.EventArgs e) {
			FormSetNote li = new FormSetNote(this.checkBoxIncludePaid.Checked);
			li.ShowDialog();
			if (li.isSaved()) {
				setNoteListType();	// 노트 보기 방식을 새로 읽음.
				this.checkBoxIncludePaid.Checked = li.checkIncludePaid();
				readAgain();
			}
		}

		/// <summary>
		/// A width of 0 hides the tax columns and 71 shows them. c_tax is left untouched when
		/// ii_noteListType is 2.
		/// </summary>
		private void checkBoxShowVAT_CheckedChanged(object sender, System.EventArgs e) {
			if (checkBoxShowVAT.Checked) {
				dw_list.Modify("a_tax.width = '71'");
				dw_list.Modify("b_tax.width = '71'");
				if (ii_noteListType != 2) {
					dw_list.Modify("c_tax.width = '71'");
				}
			} else {
				dw_list.Modify("a_tax.width = '0'");
				dw_list.Modify("b_tax.width = '0'");
				if (ii_noteListType != 2) {
					dw_list.Modify("c_tax.width = '0'");
				}
			}
		}

		/// <summary>
		/// The total columns are handled the same way, with width 70 to show them and 0 to hide
		/// them.
		/// </summary>
		private void checkBoxShowTotal_CheckedChanged(object sender, System.EventArgs e) {
			if (checkBoxShowTotal.Checked) {
				dw_list.Modify("compute_income.width = '70'");
				dw_list.Modify("compute_output.width = '70'");
				if (ii_noteListType != 2) {
					dw_list.Modify("compute_c.width = '70'");
				}
			} else {
				dw_list.Modify("compute_income.width = '0'");
				dw_list.Modify("compute_output.width = '0'");
				if (ii_noteListType != 2) {
					dw_list.Modify("compute_c.width = '0'");
				}
			}
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e) {
			readData();
		}
		/// <summary>
		/// Nothing opens when checkRegister returns true. The quick-input window is reused until it
		/// has been closed, because a closed form reports Created as false.
		/// </summary>
		private void labelEasyInout_Click(object sender, System.EventArgs e) {
			if (checkRegister()) {
				return;
			}
			if (iform_qucikInput == null || !iform_qucikInput.Created) {
				iform_qucikInput = new FormQuickInput();
				iform_qucikInput.Owner = this;
			}
			// The window is placed below labelAdd with a 100-pixel gap. Location is assigned again
			// after Show so the window ends there even if showing it moved it.
			int li_x, li_y;
			li_x = labelAdd.Location.X;
			li_y = labelAdd.Location.Y + labelAdd.Size.Height + 100;
			iform_qucikInput.Location = new Point(li_x, li_y);
			iform_qucikInput.Show();
			iform_qucikInput.Location = new Point(li_x, li_y);
		}

		/// <summary>
		/// Search type 0 takes the account code from ial_code at the same index as comboBoxCode.
		/// Types 1 and 2 take the trimmed text. Type 3 stores the selected receipt index as a
		/// string. Types 0 and 3 stop with a warning when nothing is selected, and any other type
		/// index reloads with the previous search settings.
		/// </summary>
		private void labelSearchSort_Click(object sender, System.EventArgs e) {
			if (comboBoxType.SelectedIndex == 0) {
				if (comboBoxCode.SelectedIndex < 0) {
					comboBoxCode.Focus();
					MessageBox.Show("검색 조건에서 어느 계정인지를 우선 선택해주십시오.",
						"obsatec 간편장부",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				ii_searchType = 0;
				is_searchData = ial_code[comboBoxCode.SelectedIndex].ToString();
			} else if (comboBoxType.SelectedIndex == 1) {
				ii_searchType = 1;
				is_searchData = textBoxData.Text.Trim();
			} else if (comboBoxType.SelectedIndex == 2) {
				ii_searchType = 2;
				is_searchData = textBoxData.Text.Trim();
			} else if (comboBoxType.SelectedIndex == 3) {
				ii_searchType = 3;
				if (comboBoxReceipt.SelectedIndex < 0) {
					comboBoxReceipt.Focus();
					MessageBox.Show("검색 조건에서 비고의 종류를 우선 선택해주십시오.",
						"obsatec 간편장부",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				is_searchData = comboBoxReceipt.SelectedIndex.ToString();
			}
			readData();
		}

		/// <summary>
		/// The no-sort state is remembered when the panel opens, so closing the panel reloads only
		/// if the checkbox was changed.
		/// </summary>
		private void labelSort_Click(object sender, System.EventArgs e) {
			panelSort.Visible = true;
			ib_noSort = checkBoxNoSort.Checked;
		}

		private void labelHidePanelSort_Click(object sender, System.EventArgs e) {
			panelSort.Visible = false;
			if (ib_noSort != checkBoxNoSort.Checked) {
				readData();
			}
		}

		/// <summary>
		/// ib_retrieve stays true while chk is written to every row, from 1 to RowCount.
		/// </summary>
		private void checkBoxSelectAll_CheckedChanged(object sender, System.EventArgs e) {
			int li_rowCount;
			ib_retrieve = true;
			if (checkBoxSelectAll.Checked) {
				for (li_rowCount = 1; li_rowCount < dw_list.RowCount + 1; li_rowCount++) {
					dw_list.SetItemString(li_rowCount, "chk", "Y");
				}
			} else {
				for (li_rowCount = 1; li_rowCount < dw_list.RowCount + 1; li_rowCount++) {
					dw_list.SetItemString(li_rowCount, "chk", "N");
				}
			}
			ib_retrieve = false;
		}

		/// <summary>
		/// The grid is reloaded only when the import dialog reports that data was applied.
		/// </summary>
		private void labelFromExcel_Click(object sender, System.EventArgs e) {
			FormNoteDataFromExcel li = new FormNoteDataFromExcel();
			li.ShowDialog();
			if (li.checkApplied()) {
				readAgain();
			}
		}

		private void dw_list_ScrollVertical(object sender, Sybase.DataWindow.ScrollVerticalEventArgs e) {
		}

		/// <summary>
		/// A mouse press clears ib_enterKey. It also records the press position, so a MouseMove at
		/// that same point sends no F9.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ib_enterKey = false;
			if (!millionaireMain.ib_checkDwByMouse) {
				return;
			}
			ip_nowMousePosition = e.Location;
		}
	}	// public partial class FormMainNote : System.Windows.Forms.Form
}	// namespace millionaireMain
