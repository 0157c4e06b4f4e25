/*
 * Handles the user's work on the imported rows in dw_list and starts the import for each bank.
 * Grid events open one of three lookup lists, or monthCalendar1, beside the current cell. A click
 * or key in a list goes through applyMini, which copies the chosen value into the current dw_list
 * row and hides the list; dw_list_Click closes everything when focus moves elsewhere. Each start
 * method adds status lines to listBoxStatus and calls one bank's Gather method with the form's
 * stored account, password and is_sn. It shows a warning box when that method returns a negative
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
	public partial class FormBankRefresh : System.Windows.Forms.Form
	{
		/// <summary>
		/// 모두 선택 : 모든 줄의 [등록] 란을 체크 박스대로 설정한다.
		/// </summary>
		private void checkBoxCheckAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every row from 1 to RowCount is set on each change of the box, so unticking it
			// clears all ticks, including ones set one by one.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				dw_list.SetItemString(i, "savechk", checkBoxCheckAll.Checked ? "Y" : "N");
			}
		}

		/// <summary>
		/// 거래처로 설정 : 체크되면 각 줄의 거래처를 은행 거래내용으로, 아니면 비운다.
		/// </summary>
		private void checkBoxSetBankClient_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Ticking copies each row's bankmemo into notecompany. Unticking blanks
				// notecompany on every row, including values typed by hand.
				dw_list.SetItemString(i, "notecompany", checkBoxSetBankClient.Checked ? dw_list.GetItemString(i, "bankmemo") : "");
			}
		}

		/// <summary>
		/// 거래내용으로 설정 : 체크되면 각 줄의 거래내용을 은행 거래내용으로, 아니면 비운다.
		/// </summary>
		private void checkBoxSetBankMemo_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Works the same way for notedetail, including blanking every row when the box is
				// unticked.
				dw_list.SetItemString(i, "notedetail", checkBoxSetBankMemo.Checked ? dw_list.GetItemString(i, "bankmemo") : "");
			}
		}

		private void dw_list_MouseUp(object sender, MouseEventArgs e)
		{
			// AcceptText commits the pending edit first. With no current row nothing else runs; a
			// click in codeid opens the code list as a double-click would.
			dw_list.AcceptText();
			if (dw_list.CurrentRow < 1) return;
			if (dw_list.GetColumnName() == "codeid")
			{
				dw_list_DoubleClick(sender, e);
			}
		}

		/// <summary>
		/// 일자 칸에 들어가면 그 칸 아래에 달력을 연다. 다른 칸이면 선택 목록을 닫는다.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			// A Gather method sets ib_retrieve while it fills rows, so focus changes during an
			// import open nothing.
			if (ib_retrieve) return;

			dw_list_Click(sender, e);

			if (e.ColumnName == "notedate")
			{
				// The calendar is placed below the current row's visible position, at 24 pixels
				// per visible row. With FirstRowOnPage 11 and CurrentRow 13, the top is 25 + (13 -
				// 11 + 1) * 24 = 97.
				int li_firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage"));
				monthCalendar1.Location = new Point(5, 25 + (dw_list.CurrentRow - li_firstRow + 1) * 24);
				monthCalendar1.Visible = true;
				monthCalendar1.BringToFront();
			}
		}

		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			// Each edit is committed and the column's list is reopened through
			// dw_list_DoubleClick. Typing in notecompany, notedetail or codeid therefore keeps the
			// matching list open and runs its search again.
			dw_list.AcceptText();
			dw_list_DoubleClick(sender, e);
		}

		/// <summary>
		/// Enter 는 열린 선택 목록의 줄을 적용하고, 위/아래 키는 그 목록에서 줄을 옮긴다. Ctrl+Delete 는 선택 줄 삭제, F2 는 저장.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			DataWindowControl ldw_mini = null;

			// Only one list is driven. When several are visible, the client list comes before the
			// notememo list, which comes before the code list.
			if (dw_client_mini.Visible) ldw_mini = dw_client_mini;
			else if (dw_notememo_mini.Visible) ldw_mini = dw_notememo_mini;
			else if (dw_code_mini.Visible) ldw_mini = dw_code_mini;

			if (ldw_mini != null && ldw_mini.RowCount > 0)
			{
				int li_row = ldw_mini.CurrentRow;
				// Down and Up stay within 1 to RowCount, so Down on row 5 of 5 stays on 5.
				// PageDown and PageUp are marked handled without moving. The row is reselected and
				// scrolled to for any key.
				if (e.KeyCode == Keys.Down && li_row < ldw_mini.RowCount) li_row++;
				if (e.KeyCode == Keys.Up && li_row > 1) li_row--;
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior) e.Handled = true;	// 칸의 목록과 격자는 이 키들을 받지 않는다
				ldw_mini.SetRow(li_row);
				ldw_mini.SelectRow(0, false);
				ldw_mini.SelectRow(li_row, true);
				ldw_mini.ScrollToRow(li_row);
				// Enter goes to the list's own key handler, which applies the row through
				// applyMini.
				if (e.KeyCode == Keys.Return)
				{
					if (ldw_mini == dw_client_mini) dw_client_mini_DataWindowKeyDown(sender, e);
					if (ldw_mini == dw_notememo_mini) dw_notememo_mini_DataWindowKeyDown(sender, e);
					if (ldw_mini == dw_code_mini) dw_code_mini_DataWindowKeyDown(sender, e);
				}
			}

			// These keys work whether or not a list is open. Delete without Ctrl is left to the
			// grid.
			if (e.KeyCode == Keys.Delete && e.Control) labelDelete_Click(sender, null);
			else if (e.KeyCode == Keys.F2) labelSave_Click_1(sender, null);
		}

		/// <summary>
		/// 선택 목록에서 고른 값을 현재 줄의 칸에 넣는다 (거래처 clientname, 거래내용 notememo, 계정 codeid). 계정을 고른 줄은 [등록] 을 체크한다.
		/// </summary>
		private void applyMini(DataWindowControl adw_mini, string as_from, string as_to)
		{
			// The list is hidden before the row checks, so it closes even when nothing is copied.
			// as_from names the list's column and as_to names the dw_list column.
			adw_mini.Visible = false;
			if (adw_mini.CurrentRow < 1 || dw_list.CurrentRow < 1) return;
			dw_list.SetItemString(dw_list.CurrentRow, as_to, adw_mini.GetItemString(adw_mini.CurrentRow, as_from));
			if (as_to == "codeid") dw_list.SetItemString(dw_list.CurrentRow, "savechk", "Y");
		}

		private void dw_client_mini_MouseUp(object sender, MouseEventArgs e)
		{
			applyMini(dw_client_mini, "clientname", "notecompany");
		}

		private void dw_client_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) applyMini(dw_client_mini, "clientname", "notecompany");
		}

		private void dw_notememo_mini_MouseUp(object sender, MouseEventArgs e)
		{
			applyMini(dw_notememo_mini, "notememo", "notedetail");
		}

		private void dw_notememo_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) applyMini(dw_notememo_mini, "notememo", "notedetail");
		}

		private void dw_code_mini_MouseUp(object sender, MouseEventArgs e)
		{
			applyMini(dw_code_mini, "codeid", "codeid");
		}

		private void dw_code_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			// Tab applies a choice only in the code list.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) applyMini(dw_code_mini, "codeid", "codeid");
		}

		/// <summary>
		/// 달력에서 고른 날을 현재 줄의 일자(yyyymmdd)로 넣는다.
		/// </summary>
		private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
		{
			monthCalendar1.Visible = false;
			if (dw_list.CurrentRow < 1) return;
			// e.Start is written as yyyyMMdd, the same digits-only form the Gather methods store.
			dw_list.SetItemString(dw_list.CurrentRow, "notedate", e.Start.ToString("yyyyMMdd"));
		}

		private void radioButtonBank1_Enter(object sender, System.EventArgs e)
		{
			// Entering these radio buttons or comboBoxCode, or entering or clicking the form,
			// closes any open list or the calendar.
			dw_list_Click(sender, e);
		}

		private void radioButtonBank2_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void radioButtonMoney1_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void radioButtonMoney2_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void comboBoxCode_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void FormBankRefresh_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void FormBankRefresh_MouseUp(object sender, MouseEventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void FormBankRefresh_KeyDown(object sender, KeyEventArgs e)
		{
			// F2 saves from the form as well as from the grid.
			if (e.KeyCode == Keys.F2) labelSave_Click_1(sender, null);
		}

		private void startEPost()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			// iFTPStatus and li_retryCount fill the Gather method's last two int parameters. For
			// GatherJeju these are ninq and ndat, so ndat is 3. is_sn.Substring(6, 7) needs at
			// least 13 characters, and a shorter is_sn throws here before any page is opened.
			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherEPost(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("우체국 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startNH()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherNH(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("농협 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startPusan()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherPS(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("부산은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startWoori()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherWR(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("우리은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startIBK()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherIBK(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("기업은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startSM()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherSM(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("새마을금고 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startKN()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherKN(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("경남은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// GatherKJ splits the whole 주민번호 into its 6 and 7 digit parts, so it gets all of is_sn.
		/// </summary>
		private void startKJ()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherKJ(is_bankAccount, is_bankPassword, is_sn, iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("광주은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startDGB()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			// GatherDGB also takes is_bankID and is_bankPW, placed before the two int values.
			if (GatherDGB(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), is_bankID, is_bankPW, iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("대구은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void startJeju()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

			int iFTPStatus = 0;
			int li_retryCount = 3;

			if (GatherJeju(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
			{
				MessageBox.Show("제주은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 국민은행 has no fetch in the program: the status list says so and the next account goes on.
		/// </summary>
		private void startKB()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 중단 (자동 가져오기를 지원하지 않는 은행)");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			ib_ready = true;
		}

		/// <summary>
		/// 신한은행 has no fetch in the program: the status list says so and the next account goes on.
		/// </summary>
		private void startShinHan()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 중단 (자동 가져오기를 지원하지 않는 은행)");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			ib_ready = true;
		}
	}
}
