/*
 * Keyboard and mouse handling for the note-entry form. F2, F9 and F5 in most inputs and grids run
 * labelSave_Click, labelAdd_Click and labelDelete_Click. The client list (dw_client in
 * panel_client) and the memo list (dw_notememo_mini in panel_notememo_mini) open when their text
 * box is entered or clicked. While the user types, each list highlights the first row that starts
 * with the input, and Up and Down move the highlight. Enter, Tab or a click copies the current row
 * back into the text box. The ib_retrieve flag is shared by many of these handlers: they return at
 * once while it is true, and some handlers raise it around their own writes. Typing a client name
 * also counts exact matches in clientTable and tints the box salmon when none exist.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace millionaireMain
{
	public partial class FormInputNote : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shortcut and picker handler for the memo box that does nothing while ib_retrieve is set.
		/// F2, F9 and F5 go to the save, add and delete handlers, and Enter closes both pickers.
		/// Any other key re-runs the prefix search over dw_notememo_mini.
		/// </summary>
		private void textBoxNoteMemo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (ib_retrieve == true) return;
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
			else if (e.KeyCode == Keys.Enter)
			{
				if (dw_notememo_mini.CurrentRow > 0)
				{
					textBoxClient.Text = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");
				}
				this.panel_client.Visible = false;
				this.panel_notememo_mini.Visible = false;
				textBoxNoteAmount.Focus();					
			}
			else
			{
				// ll_Found stays 0 when nothing matches, and rows are numbered from 1, so 0 means
				// no hit. Every highlight is cleared first so that at most one row is selected
				// after the search.
				int ll_Found = 0;
				for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
				{
					dw_notememo_mini.SelectRow(i, false);
				}
				for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
				{
					// The typed text is trimmed, so an empty or all-space box matches the first
					// row, because an empty prefix matches any string. Example: typing "re" with
					// rows "office", "rent", "repair" stops at row 2.
					if (dw_notememo_mini.GetItemString(i, "notememo").StartsWith(textBoxNoteMemo.Text.Trim()))
					{
						ll_Found = i;
						break;
					}
				}
                
				// SetRow, ScrollToRow and SelectRow together make the match the current row, bring
				// it into view and highlight it, so a later Enter reads that same row.
				if (ll_Found > 0)
				{
					dw_notememo_mini.SetRow(ll_Found);
					dw_notememo_mini.ScrollToRow(ll_Found);
					dw_notememo_mini.SelectRow(ll_Found, true);
				}
			}
		}

		/// <summary>
		/// Same F2/F9/F5 mapping as the other inputs, so the shortcuts work whichever control holds
		/// focus; this handler and the similar ones below do not test ib_retrieve.
		/// </summary>
		private void checkBoxShowNoteMemoByClient_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void checkBoxAutoVat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void checkBoxCalculTotal_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		/// <summary>
		/// Besides the shortcuts, Enter moves focus from the receipt combo to comboBoxProject,
		/// stepping the user through the form by keyboard.
		/// </summary>
		private void comboBoxReceipt_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
			else if (e.KeyCode == Keys.Enter)
			{
				comboBoxProject.Focus();	
			}
		}

		private void radioButtonCreateReceiptYes_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void radioButtonCreateReceiptNo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void checkBoxCardVat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		/// <summary>
		/// Enter continues the keyboard order to comboBoxStock; comboBoxStock_KeyUp has no Enter
		/// step, so the chain ends there.
		/// </summary>
		private void comboBoxProject_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
			else if (e.KeyCode == Keys.Enter)
			{
				comboBoxStock.Focus();	
			}
		}

		private void buttonAddProject_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void comboBoxStock_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void checkBoxCreateStockOutput_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void checkBoxCreateStockInput_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void buttonAddStock_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		private void monthCalendarDate_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		/// <summary>
		/// Grid-level handler for dw_code. Each shortcut returns right after dispatching, so the
		/// arrow handling below never runs for it.
		/// </summary>
		private void dw_code_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
				return;
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
				return;
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
				return;
			}
			else if (e.KeyCode == Keys.Up) // 방향키 up
			{
				// Up moves the current row one toward the top, clamped at row 1: CurrentRow 1
				// gives 0, which is raised to 1, so the top row stays selected. An empty list is
				// left alone.
				if (dw_code.RowCount == 0) return;
				for (int i = 1; i < dw_code.RowCount + 1; i++)
				{
					// Clearing every highlight before the move keeps a single row selected
					// afterwards.
					dw_code.SelectRow(i, false);
				}
				int ll_row = dw_code.CurrentRow - 1;
				if (ll_row == 0) ll_row = 1;
				dw_code.SetRow(ll_row);
				dw_code.ScrollToRow(ll_row);
				dw_code.SelectRow(ll_row, true);	
				return;
			}
			else if (e.KeyCode == Keys.Down) // 방향키 down
			{
				if (dw_code.RowCount == 0) return;
				for (int i = 1; i < dw_code.RowCount + 1; i++)
				{
					dw_code.SelectRow(i, false);
				}
				// Down clamps at the last row: with 5 rows and CurrentRow 5, the target 6 falls
				// back to 5.
				int ll_row = dw_code.CurrentRow + 1;
				if (ll_row > dw_code.RowCount) ll_row = dw_code.RowCount;
				dw_code.SetRow(ll_row);
				dw_code.ScrollToRow(ll_row);
				dw_code.SelectRow(ll_row, true);	
			}
		}

		/// <summary>
		/// dw_list only forwards the three shortcuts.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
			} 
			else if (e.KeyCode == Keys.F5)
			{
				labelDelete_Click(sender, e);
			}
		}

		/// <summary>
		/// Writes "Y" or "N" into the chk column of every dw_list row to match the check box; an
		/// empty list is left unchanged.
		/// </summary>
		private void checkBoxSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// ib_retrieve is raised for the whole loop, so any handler here that tests it returns
			// at once if these writes raise events. It is lowered after the last row.
			ib_retrieve = true;
			if (checkBoxSelectAll.Checked)
			{
				for (int i = 1; i < dw_list.RowCount + 1; i++)
				{
					dw_list.SetItemString(i, "chk", "Y");
				}
			} 
			else
			{
				for (int i = 1; i < dw_list.RowCount + 1; i++)
				{
					dw_list.SetItemString(i, "chk", "N");
				}
			}
			ib_retrieve = false;
		}

		#region textBox onFocused function
        /// <summary>
        /// Selecting the whole value on focus lets the user type a new amount over the old one
        /// without clearing it first.
        /// </summary>
        private void textBoxMoney_Enter(object sender, EventArgs e)
        {
            textBoxMoney.SelectAll();
        }
        
        private void textBoxVat_Enter(object sender, EventArgs e)
        {
            textBoxVat.SelectAll();
        }
        
        private void textBoxPureMoney_Enter(object sender, EventArgs e)
        {
            textBoxPureMoney.SelectAll();
        }
        
        private void textBoxNotPaidMoney_Enter(object sender, EventArgs e)
        {
            textBoxNotPaidMoney.SelectAll();
        }
        
        private void textBoxNoteEach_Enter(object sender, EventArgs e)
        {
            textBoxNoteEach.SelectAll();
        }
        
        private void textBoxNoteAmount_Enter(object sender, EventArgs e)
        {
            textBoxNoteAmount.SelectAll();
        }
        
        private void textBoxVat_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void textBoxPureMoney_MouseDown(object sender, MouseEventArgs e)
        {
        }
        
        private void textBoxNotPaidMoney_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void textBoxNoteEach_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void textBoxNoteAmount_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void textBoxMoney_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A click that gives the box focus places the caret after the Enter handler has run, which
        /// drops that selection. Selecting again on MouseUp keeps the full value selected when the
        /// box is clicked.
        /// </summary>
        private void textBoxMoney_MouseUp(object sender, MouseEventArgs e)
        {
            textBoxMoney.SelectAll();
        }

        private void textBoxVat_MouseUp(object sender, MouseEventArgs e)
        {
            textBoxVat.SelectAll();
        }

        private void textBoxPureMoney_MouseUp(object sender, MouseEventArgs e)
        {
            textBoxPureMoney.SelectAll();
        }

        private void textBoxNotPaidMoney_MouseUp(object sender, MouseEventArgs e)
        {
            textBoxNotPaidMoney.SelectAll();
        }

        private void textBoxNoteEach_MouseUp(object sender, MouseEventArgs e)
        {
            textBoxNoteEach.SelectAll();
        }

        private void textBoxNoteAmount_MouseUp(object sender, MouseEventArgs e)
        {
            textBoxNoteAmount.SelectAll();
        }
		#endregion


		
        /// <summary>
        /// Checks the typed client name against clientTable on every text change, including each
        /// keystroke. The box turns salmon when no row has exactly that name and white otherwise.
        /// It returns at once while ib_retrieve is set, so names written by code that raises the
        /// flag are not checked.
        /// </summary>
        private void textBoxClient_TextChanged(object sender, EventArgs e)
        {
            if (this.ib_retrieve == true) return;
            String ls_ClientName = textBoxClient.Text;
            String ls_SqlText = "";
            Int32 li_Count = 0;
            // Opens the shared connection only when it is closed. It is closed again at the end
            // even if it was open on entry, so it does not stay open between keystrokes.
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            ls_SqlText = " select ";
            ls_SqlText += "		count(*) ";
            ls_SqlText += "	from ";
            ls_SqlText += "		clientTable ";
            ls_SqlText += " where ";
            // OleDb binds parameters by position to each ?, so the name given to AddWithValue
            // below is only a label. The value is passed as a parameter rather than joined into
            // the SQL text.
            ls_SqlText += "		clientName = ?";
            this.oleDbCommand1 = new OleDbCommand(ls_SqlText, oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@clientName", ls_ClientName.ToString());

            // COUNT(*) comes back as an object and is turned into an int through its string form.
            // Example: a name stored twice gives 2, so the box turns white.
            li_Count = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());

            // A new command is built on each call and disposed here, after its result has been
            // read.
            this.oleDbCommand1.Dispose();
            // Zero exact matches means the name is not a known client, so the salmon background
            // marks it while the user keeps typing.
            if (li_Count == 0) textBoxClient.BackColor = Color.Salmon;
            else textBoxClient.BackColor = Color.White;
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Opens the client picker: it reloads the list through loadClientList, then hides the
        /// calendar, code and memo pop-ups so that only panel_client shows.
        /// </summary>
        private void textBoxClient_Enter(object sender, EventArgs e)
        {
            if (this.ib_retrieve == true) return;
            loadClientList();
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = true;
            this.panel_notememo_mini.Visible = false;
        }

        /// <summary>
        /// Repeats the Enter handler on a click, so the picker also reopens when the box already
        /// has focus, where no Enter event follows.
        /// </summary>
        private void textBoxClient_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            loadClientList();
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = true;
            this.panel_notememo_mini.Visible = false;
        }

        /// <summary>
        /// Shortcut and picker keys for the client box, all ignored while ib_retrieve is set.
        /// </summary>
        private void textBoxClient_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
                return;
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
				return;
			}
			else if (e.KeyCode == Keys.F5)
			{
                labelDelete_Click(sender, e);
                return;
            }
            else if (e.KeyCode == Keys.Down) // 방향키 down
            {
                // Up and Down are handled in textBoxClient_KeyDown. Returning here keeps their
                // key-up from reaching the search below, which would pull the highlight back to
                // the first matching row.
                return;
            }
            else if (e.KeyCode == Keys.Up) // 방향키 up
            {
                return;
            }
			else if (e.KeyCode == Keys.Enter)
			{
                // Enter copies the highlighted client into the box when a row is current.
                // ib_retrieve is false here, so the name check in textBoxClient_TextChanged runs
                // for the new text.
                if (dw_client.CurrentRow > 0)
                {
				    textBoxClient.Text = dw_client.GetItemString(dw_client.CurrentRow, "clientname");
                }
				// Closes the client picker and hands focus to the memo box, leaving the memo list
				// shown after the move.
				this.panel_client.Visible = false;
				this.panel_notememo_mini.Visible = false;
                textBoxNoteMemo.Focus();
                this.panel_notememo_mini.Visible = true;
            }
            else
            {
                // client list 
                int ll_Found = 0;
                for (int i = 1; i < dw_client.RowCount + 1; i++)
                {
                    dw_client.SelectRow(i, false);
                }
                for (int i = 1; i < dw_client.RowCount + 1; i++)
                {
                    // A row matches when its name starts with the trimmed text. It also matches
                    // when, after spaces are removed from the stored name, it starts with one of
                    // four bracketed prefixes followed by the text. Example: stored "(주) Alpha"
                    // becomes "(주)Alpha", so typing "Al" finds it. Spaces are removed only from
                    // the stored name, so typed text with inner spaces can match only through the
                    // first test.
                    if (dw_client.GetItemString(i, "clientname").StartsWith(textBoxClient.Text.Trim()) ||
                        dw_client.GetItemString(i, "clientname").Replace(" ", "").StartsWith("(주)" + textBoxClient.Text.Trim()) ||
                        dw_client.GetItemString(i, "clientname").Replace(" ", "").StartsWith("(사)" + textBoxClient.Text.Trim()) ||
                        dw_client.GetItemString(i, "clientname").Replace(" ", "").StartsWith("(유)" + textBoxClient.Text.Trim()) ||
                        dw_client.GetItemString(i, "clientname").Replace(" ", "").StartsWith("(재)" + textBoxClient.Text.Trim())
                        )
                    {
                        ll_Found = i;
                        break;
                    }
                }
                // The first match in row order becomes current, is scrolled into view and is
                // highlighted. With no match, the cleared selection stays cleared and the current
                // row does not move.
                if (ll_Found > 0)
                {
                    dw_client.SetRow(ll_Found);
                    dw_client.ScrollToRow(ll_Found);
                    dw_client.SelectRow(ll_Found, true);
                }
            }
        }

        /// <summary>
        /// A click in the client list copies its current row into textBoxClient and moves on to the
        /// memo box. The click is ignored while ib_retrieve is set.
        /// </summary>
        private void dw_client_MouseUp(object sender, MouseEventArgs e)
        {
            if (ib_retrieve == true) return;
            // The flag stays raised until the end, so the text assignment below skips the lookup
            // in textBoxClient_TextChanged. The focus move and the note list reload also run while
            // handlers that test the flag return early.
            ib_retrieve = true;
            // AcceptText commits any pending grid edit before the current row is read.
            dw_client.AcceptText();
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
            textBoxNoteMemo.Focus();
            this.panel_notememo_mini.Visible = true;


            loadNoteDetailList();
            
            
            // With no current row, nothing is copied. Both exits lower ib_retrieve so later
            // handlers are not left blocked.
            if (dw_client.CurrentRow < 1)
            {
                ib_retrieve = false;
                return;
            }
            textBoxClient.Text = dw_client.GetItemString(dw_client.CurrentRow, "clientname");
            ib_retrieve = false;
        }
        
        /// <summary>
        /// Enter or Tab in the client grid closes the pickers and copies the current row's name.
        /// Unlike a click, this path does not raise the flag, so the name check runs. Up and Down
        /// move one row with the same clamping as the other lists.
        /// </summary>
        private void dw_client_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (ib_retrieve == true) return;
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                (dw_client).SendToBack();
                this.panel_client.Visible = false;
                this.panel_notememo_mini.Visible = false;
                if (dw_client.CurrentRow < 1)
                {
                    return;
                }
                textBoxClient.Text = dw_client.GetItemString(dw_client.CurrentRow, "clientname");
            }
            else if (e.KeyCode == Keys.Up) // 방향키 up
            {
                if (dw_client.RowCount == 0) return;
                for (int i = 1; i < dw_client.RowCount + 1; i++)
                {
                    dw_client.SelectRow(i, false);
                }
                int ll_row = dw_client.CurrentRow - 1;
                if (ll_row == 0) ll_row = 1;
                dw_client.SetRow(ll_row);
                dw_client.ScrollToRow(ll_row);
                dw_client.SelectRow(ll_row, true);	
                return;
            }
            else if (e.KeyCode == Keys.Down) // 방향키 down
            {
                if (dw_client.RowCount == 0) return;
                for (int i = 1; i < dw_client.RowCount + 1; i++)
                {
                    dw_client.SelectRow(i, false);
                }
                int ll_row = dw_client.CurrentRow + 1;
                if (ll_row > dw_client.RowCount) ll_row = dw_client.RowCount;
                dw_client.SetRow(ll_row);
                dw_client.ScrollToRow(ll_row);
                dw_client.SelectRow(ll_row, true);	
            }
        }

        /// <summary>
        /// Clicking this picture, or label4, label9 or label10 below, closes every pop-up:
        /// calendar, code, client and memo panels.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
        }

        private void label4_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
        }

        private void label9_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
        }

        private void label10_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
        }

        private void textBoxClient_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.ib_retrieve == true) return;        
        }

        /// <summary>
        /// Lets Up and Down in the client box move the highlight in dw_client while focus stays in
        /// the box. The user can type, arrow to a row and press Enter. It clamps at row 1 and at
        /// RowCount like the grid handler.
        /// </summary>
        private void textBoxClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            if (e.KeyCode == Keys.Up) // 방향키 up
            {
                if (dw_client.RowCount == 0) return;
                for (int i = 1; i < dw_client.RowCount + 1; i++)
                {
                    dw_client.SelectRow(i, false);
                }
                int ll_row = dw_client.CurrentRow - 1;
                if (ll_row == 0) ll_row = 1;
                dw_client.SetRow(ll_row);
                dw_client.ScrollToRow(ll_row);
                dw_client.SelectRow(ll_row, true);	
                return;
            }
            else if (e.KeyCode == Keys.Down) // 방향키 down
            {
                if (dw_client.RowCount == 0) return;
                for (int i = 1; i < dw_client.RowCount + 1; i++)
                {
                    dw_client.SelectRow(i, false);
                }
                int ll_row = dw_client.CurrentRow + 1;
                if (ll_row > dw_client.RowCount) ll_row = dw_client.RowCount;
                dw_client.SetRow(ll_row);
                dw_client.ScrollToRow(ll_row);
                dw_client.SelectRow(ll_row, true);	
            }
        }

        /// <summary>
        /// The same arrow handling for the code box and dw_code; this one does not test
        /// ib_retrieve.
        /// </summary>
        private void textBoxCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) // 방향키 up
            {
                if (dw_code.RowCount == 0) return;
                for (int i = 1; i < dw_code.RowCount + 1; i++)
                {
                    dw_code.SelectRow(i, false);
                }
                int ll_row = dw_code.CurrentRow - 1;
                if (ll_row == 0) ll_row = 1;
                dw_code.SetRow(ll_row);
                dw_code.ScrollToRow(ll_row);
                dw_code.SelectRow(ll_row, true);	
                return;
            }
            else if (e.KeyCode == Keys.Down) // 방향키 down
            {
                if (dw_code.RowCount == 0) return;
                for (int i = 1; i < dw_code.RowCount + 1; i++)
                {
                    dw_code.SelectRow(i, false);
                }
                int ll_row = dw_code.CurrentRow + 1;
                if (ll_row > dw_code.RowCount) ll_row = dw_code.RowCount;
                dw_code.SetRow(ll_row);
                dw_code.ScrollToRow(ll_row);
                dw_code.SelectRow(ll_row, true);	
            }
        }

        /// <summary>
        /// Entering the memo box reloads the memo list through loadNoteDetailList and shows only
        /// panel_notememo_mini. It returns early while ib_retrieve is set, as during
        /// dw_client_MouseUp.
        /// </summary>
        private void textBoxNoteMemo_Enter_1(object sender, EventArgs e)
        {
            if (this.ib_retrieve == true) return;
            loadNoteDetailList();
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = true;
        }

        /// <summary>
        /// Arrow keys in the memo box move the highlight in dw_notememo_mini without leaving the
        /// box, clamping at the first and last rows as in the other lists.
        /// </summary>
        private void textBoxNoteMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            if (e.KeyCode == Keys.Up) // 방향키 up
            {
                if (dw_notememo_mini.RowCount == 0) return;
                for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
                {
                    dw_notememo_mini.SelectRow(i, false);
                }
                int ll_row = dw_notememo_mini.CurrentRow - 1;
                if (ll_row == 0) ll_row = 1;
                dw_notememo_mini.SetRow(ll_row);
                dw_notememo_mini.ScrollToRow(ll_row);
                dw_notememo_mini.SelectRow(ll_row, true);	
                return;
            }
            else if (e.KeyCode == Keys.Down) // 방향키 down
            {
                if (dw_notememo_mini.RowCount == 0) return;
                for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
                {
                    dw_notememo_mini.SelectRow(i, false);
                }
                int ll_row = dw_notememo_mini.CurrentRow + 1;
                if (ll_row > dw_notememo_mini.RowCount) ll_row = dw_notememo_mini.RowCount;
                dw_notememo_mini.SetRow(ll_row);
                dw_notememo_mini.ScrollToRow(ll_row);
                dw_notememo_mini.SelectRow(ll_row, true);	
            }
        }

        /// <summary>
        /// Click counterpart of the Enter handler, so the memo list reopens when the box already
        /// has focus.
        /// </summary>
        private void textBoxNoteMemo_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            loadNoteDetailList();
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = true;
        }

        /// <summary>
        /// Memo box key-up with the shortcut keys and the prefix search, all ignored while
        /// ib_retrieve is set.
        /// </summary>
        private void textBoxNoteMemo_KeyUp_1(object sender, KeyEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            if (e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, e);
                return;
			}
			else if (e.KeyCode == Keys.F9)
			{
				labelAdd_Click(sender, e);
				return;
			}
			else if (e.KeyCode == Keys.F5)
			{
                labelDelete_Click(sender, e);
                return;
            }
            else if (e.KeyCode == Keys.Down) // 방향키 down
            {
                // As in the client box, arrow key-ups stop here so the search below does not undo
                // the move made on KeyDown.
                return;
            }
            else if (e.KeyCode == Keys.Up) // 방향키 up
            {
                return;
            }
			else if (e.KeyCode == Keys.Enter)
			{
                // Enter copies the highlighted memo only when it still starts with the typed text,
                // so a stale highlight is not taken. Example: with "rent" typed and row "rental"
                // current, the box becomes "rental"; with "zz" typed, "zz" is kept.
                if (dw_notememo_mini.CurrentRow > 0 &&
                    dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo").StartsWith(textBoxNoteMemo.Text.Trim()))
                {
					textBoxNoteMemo.Text = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");
                }
				// Both pickers close and focus moves on to the amount box.
				this.panel_client.Visible = false;
				this.panel_notememo_mini.Visible = false;
                textBoxNoteAmount.Focus();
            }
            else
            {
                // notememo mini 
                int ll_Found = 0;
                for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
                {
                    dw_notememo_mini.SelectRow(i, false);
                }
                for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
                {
                    if (dw_notememo_mini.GetItemString(i, "notememo").StartsWith(textBoxNoteMemo.Text.Trim()))
                    {
                        ll_Found = i;
                        break;
                    }
                }
                if (ll_Found > 0)
                {
                    dw_notememo_mini.SetRow(ll_Found);
                    dw_notememo_mini.ScrollToRow(ll_Found);
                    dw_notememo_mini.SelectRow(ll_Found, true);
                }
            }
        }

        /// <summary>
        /// Enter or Tab in the memo grid closes it and copies the current memo; with no current
        /// row, only the panel closes.
        /// </summary>
        private void dw_notememo_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (ib_retrieve == true) return;
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                this.panel_notememo_mini.Visible = false;
                if (dw_notememo_mini.CurrentRow < 1)
                {
                    return;
                }
                textBoxNoteMemo.Text = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");
            }
        }

        /// <summary>
        /// Clicking a memo row copies it into textBoxNoteMemo. ib_retrieve is raised around the
        /// copy and lowered on both exits. Focus moves to textBoxNoteAmount only after the flag is
        /// lowered, and only when a row was current.
        /// </summary>
        private void dw_notememo_mini_MouseUp(object sender, MouseEventArgs e)
        {
            ib_retrieve = true;
            dw_notememo_mini.AcceptText();
            this.panel_notememo_mini.Visible = false;
            if (dw_notememo_mini.CurrentRow < 1)
            {
                ib_retrieve = false;
                return;
            }
            textBoxNoteMemo.Text = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");
			ib_retrieve = false;
            textBoxNoteAmount.Focus();
        }

        /// <summary>
        /// A second arrow handler on the memo grid, guarded by ib_retrieve, that moves the
        /// highlight with the same clamping as textBoxNoteMemo_KeyDown.
        /// </summary>
        private void dw_notememo_mini_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.ib_retrieve == true) return;
            if (e.KeyCode == Keys.Up) // 방향키 up
            {
                if (dw_notememo_mini.RowCount == 0) return;
                for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
                {
                    dw_notememo_mini.SelectRow(i, false);
                }
                int ll_row = dw_notememo_mini.CurrentRow - 1;
                if (ll_row == 0) ll_row = 1;
                dw_notememo_mini.SetRow(ll_row);
                dw_notememo_mini.ScrollToRow(ll_row);
                dw_notememo_mini.SelectRow(ll_row, true);	
                return;
            }
            else if (e.KeyCode == Keys.Down) // 방향키 down
            {
                if (dw_notememo_mini.RowCount == 0) return;
                for (int i = 1; i < dw_notememo_mini.RowCount + 1; i++)
                {
                    dw_notememo_mini.SelectRow(i, false);
                }
                int ll_row = dw_notememo_mini.CurrentRow + 1;
                if (ll_row > dw_notememo_mini.RowCount) ll_row = dw_notememo_mini.RowCount;
                dw_notememo_mini.SetRow(ll_row);
                dw_notememo_mini.ScrollToRow(ll_row);
                dw_notememo_mini.SelectRow(ll_row, true);	
            }
        }

	}
}
