/*
 * Handles the bank-import grid dw_list and its helpers: bulk actions on checked rows, three pop-up
 * lists for client, memo and account code, and a date calendar. Grid rows are numbered from 1.
 * Double-clicking or typing in notecompany, notedetail or codeid opens the matching pop-up list.
 * Enter, a click, or Tab for codes copies the list's current row into the grid through applyMini,
 * and moving focus to another cell hides every pop-up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// 디자이너가 연결한 처리기 : 일괄 적용, 체크 박스, 그리드와 선택 목록(거래처, 거래내용, 계정), 달력.
	/// </summary>
	public partial class FormGetBankByExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// 모두 선택 : 모든 줄의 [등록] 란을 체크 박스대로 설정한다.
		/// </summary>
		private void checkBoxCheckAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Rows are numbered from 1, so the loop runs from 1 through RowCount inclusive.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				dw_list.SetItemString(i, "savechk", checkBoxCheckAll.Checked ? "Y" : "N");
			}
		}

		/// <summary>
		/// 은행거래내용을 거래처로 설정 : 체크되면 각 줄의 거래처를 은행 거래내용으로, 아니면 비운다.
		/// </summary>
		private void checkBoxSetBankClient_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Unchecking clears notecompany on every row, including values typed by hand.
				dw_list.SetItemString(i, "notecompany", checkBoxSetBankClient.Checked ? dw_list.GetItemString(i, "bankmemo") : "");
			}
		}

		/// <summary>
		/// 은행거래내용을 거래내용으로 설정 : 체크되면 각 줄의 거래내용을 은행 거래내용으로, 아니면 비운다.
		/// </summary>
		private void checkBoxSetBankMemo_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				dw_list.SetItemString(i, "notedetail", checkBoxSetBankMemo.Checked ? dw_list.GetItemString(i, "bankmemo") : "");
			}
		}

		/// <summary>
		/// comboBoxType chooses what labelApply_Click writes: 0 account code, 1 client, 2 memo, 3
		/// receipt, 4 project. This shows only the input that choice needs.
		/// </summary>
		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.comboBoxProjectName.Visible = false;

			if (this.comboBoxType.SelectedIndex == 0)
			{
				this.textBoxValue.Visible = false;
				this.comboBoxReceipt.Visible = false;
				this.textBoxValue.Text = "" ;
				this.comboBoxCode.Visible = true ;
				this.comboBoxCode.SelectedIndex = 0 ;
			}
			else if (this.comboBoxType.SelectedIndex == 3)
			{
				this.textBoxValue.Visible = false;
				this.comboBoxCode.Visible = false;
				this.comboBoxReceipt.Visible = true;
				// The receipt list starts at index 3, and that index is what labelApply_Click
				// stores in noterecipt.
				this.comboBoxReceipt.SelectedIndex = 3 ;
			}
			else if (this.comboBoxType.SelectedIndex == 4)
			{
				this.textBoxValue.Visible = false;
				this.comboBoxCode.Visible = false;
				this.comboBoxReceipt.Visible = false;
				// The project list takes the receipt list's spot, since only one of them is
				// visible at a time.
				this.comboBoxProjectName.Location = this.comboBoxReceipt.Location;
				this.comboBoxProjectName.Visible = true;
			}
			else
			{
				this.textBoxValue.Text = "" ;
				this.comboBoxReceipt.Visible = false;
				this.textBoxValue.Visible = true;
				this.comboBoxCode.Visible = false ;
			}
		}

		/// <summary>
		/// 적용 : [등록] 체크된 줄에 고른 계정, 거래처, 거래내용, 비고, 프로젝트를 일괄 적용한다.
		/// </summary>
		private void labelApply_Click(object sender, System.EventArgs e)
		{
			int nCount = 0 ;
			if (this.dw_list.RowCount == 0)
			{
				MessageBox.Show("일괄 지정할 자료가 없습니다."+"\r\n"+"\r\n"+"[엑셀 파일 읽기] 를 클릭하여 은행 내역을 우선 불러와주십시오."
					, "obsatec 간편장부"
					, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return ;
			}

			// Commits the cell being edited so that a just-ticked savechk is seen by the loop.
			this.dw_list.AcceptText();

			for (int i = 1 ; i < this.dw_list.RowCount + 1 ; ++i)
			{
				if (this.dw_list.GetItemString(i,"savechk") == "Y")
				{
					nCount ++ ;
					if (this.comboBoxType.SelectedIndex == 0)
					{
						// comboBoxCode and comboBoxCodeID hold matching items by index, so
						// selecting the same index in comboBoxCodeID gives the code stored in
						// codeid.
						this.comboBoxCodeID.SelectedIndex = this.comboBoxCode.SelectedIndex;
						this.dw_list.SetItemString(i,"codeid",this.comboBoxCodeID.SelectedItem.ToString()) ;
					}
					else if (this.comboBoxType.SelectedIndex == 1)
					{
						this.dw_list.SetItemString(i,"notecompany",this.textBoxValue.Text.Trim()) ;
					}
					else if (this.comboBoxType.SelectedIndex == 2)
					{
						this.dw_list.SetItemString(i,"notedetail",this.textBoxValue.Text.Trim()) ;
					}
					else if (this.comboBoxType.SelectedIndex == 3)
					{
						// Stores the receipt list's index as the number, not its text.
						this.dw_list.SetItemDouble(i,"noterecipt",this.comboBoxReceipt.SelectedIndex);
					}
					else if (this.comboBoxType.SelectedIndex == 4)
					{
						// Project numbers come from comboBoxProjectNo at the index chosen in
						// comboBoxProjectName, so the two lists must stay in the same order.
						this.dw_list.SetItemDouble(i,"p_no",Convert.ToDouble(this.comboBoxProjectNo.Items[this.comboBoxProjectName.SelectedIndex]));
					}
				}
			}
			if (nCount > 0)
			{
				MessageBox.Show(nCount.ToString() +" 개의 자료가 일괄 처리되었습니다.",
					"obsatec 간편장부"
					, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show("일괄 적용을 할 자료들의 [등록] 란을 우선 체크해주십시오.","obsatec 간편장부"
					, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			if (dw_list.GetColumnName() == "notecompany")
			{
				this.dw_client_mini.Visible = true ;
				this.searchCompany();
			}
			else if (dw_list.GetColumnName() == "notedetail")
			{
				this.dw_notememo_mini.Visible = true ;
				this.searchNotememo();
			}
			else if (dw_list.GetColumnName() == "codeid")
			{
				// placeCodeList runs before the list is shown and searched.
				this.placeCodeList();
				this.dw_code_mini.Visible = true ;
				this.searchCode();
			}
		}

		private void dw_list_MouseUp(object sender, MouseEventArgs e)
		{
			dw_list.AcceptText();
			// Ignores clicks outside any row, and only the codeid column opens its list on a
			// single click.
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
			// Focus changes are ignored while ib_retrieve is set, so no pop-up or calendar opens
			// then.
			if (ib_retrieve) return;

			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			monthCalendar1.Visible = false;

			if (e.ColumnName == "notedate")
			{
				int li_firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage"));
				// Puts the calendar one row step below the current row within the visible page.
				// With FirstRowOnPage 11 and current row 13, y = 25 + 3 × 24 = 97.
				monthCalendar1.Location = new Point(5, 25 + (dw_list.CurrentRow - li_firstRow + 1) * 24);
				monthCalendar1.Visible = true;
				monthCalendar1.BringToFront();
			}
		}

		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			// Every edit reruns the double-click logic, so the list for that column is shown and
			// searched again on each change.
			dw_list_DoubleClick(sender, e);
		}

		/// <summary>
		/// Enter 는 열린 선택 목록의 줄을 적용하고, 위/아래 키는 그 목록에서 줄을 옮긴다. Ctrl+Delete 는 선택 줄 삭제, F2 는 저장.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			DataWindowControl ldw_mini = null;

			// When several lists are visible, the first of client, memo and code wins.
			if (dw_client_mini.Visible) ldw_mini = dw_client_mini;
			else if (dw_notememo_mini.Visible) ldw_mini = dw_notememo_mini;
			else if (dw_code_mini.Visible) ldw_mini = dw_code_mini;

			if (ldw_mini != null && ldw_mini.RowCount > 0)
			{
				int li_row = ldw_mini.CurrentRow;
				// The row stays within 1..RowCount, so Down on the last row or Up on the first
				// leaves it unchanged.
				if (e.KeyCode == Keys.Down && li_row < ldw_mini.RowCount) li_row++;
				if (e.KeyCode == Keys.Up && li_row > 1) li_row--;
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior) e.Handled = true;	// 칸의 목록과 격자는 이 키들을 받지 않는다
				ldw_mini.SetRow(li_row);
				// Clears every highlight before marking the new row, so only one row is
				// highlighted.
				ldw_mini.SelectRow(0, false);
				ldw_mini.SelectRow(li_row, true);
				ldw_mini.ScrollToRow(li_row);
				if (e.KeyCode == Keys.Return)
				{
					if (ldw_mini == dw_client_mini) dw_client_mini_DataWindowKeyDown(sender, e);
					if (ldw_mini == dw_notememo_mini) dw_notememo_mini_DataWindowKeyDown(sender, e);
					if (ldw_mini == dw_code_mini) dw_code_mini_DataWindowKeyDown(sender, e);
				}
			}

			// Checked even when a pop-up list has handled the key, and the called handlers get
			// null event args.
			if (e.KeyCode == Keys.Delete && e.Control) labelDelete_Click(sender, null);
			else if (e.KeyCode == Keys.F2) labelSave_Click_1(sender, null);
		}

		private void dw_list_MouseDown(object sender, MouseEventArgs e)
		{
			if (!millionaireMain.ib_checkDwByMouse) return;
			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, MouseEventArgs e)
		{
			if (!millionaireMain.ib_checkDwByMouse) return;
			// MouseMove also fires without real movement, so comparing with the stored point lets
			// only a real move send F9.
			if (ip_nowMousePosition == e.Location) return;
			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}

		/// <summary>
		/// 선택 목록에서 고른 값을 현재 줄의 칸에 넣는다 (거래처 clientname, 거래내용 notememo, 계정 codeid). 계정을 고른 줄은 [등록] 을 체크한다.
		/// </summary>
		private void applyMini(DataWindowControl adw_mini, string as_from, string as_to)
		{
			adw_mini.Visible = false;
			// The list is hidden first, so it closes even when nothing can be copied.
			if (adw_mini.CurrentRow < 1 || dw_list.CurrentRow < 1) return;
			dw_list.SetItemString(dw_list.CurrentRow, as_to, adw_mini.GetItemString(adw_mini.CurrentRow, as_from));
			// Picking a code also ticks savechk, so the row counts as checked for the bulk apply.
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
			// Tab also applies here, unlike the other two lists.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) applyMini(dw_code_mini, "codeid", "codeid");
		}

		/// <summary>
		/// 달력에서 고른 날을 현재 줄의 일자(yyyymmdd)로 넣는다.
		/// </summary>
		private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
		{
			monthCalendar1.Visible = false;
			if (dw_list.CurrentRow < 1) return;
			// Written as an eight-digit yyyyMMdd string, not as a date value.
			dw_list.SetItemString(dw_list.CurrentRow, "notedate", e.Start.ToString("yyyyMMdd"));
		}

		private void radioButtonMoney1_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void radioButtonMoney2_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void FormGetBankByExcel_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}
	}
}
