/*
 * Imports card transactions into a grid, lets the user edit or bulk-assign fields, and saves the
 * checked rows to the ledger. An import runs startAutoCard, and after each read, checkCardMemo
 * splits amounts and fills counterparty and description. Saving first validates every checked row,
 * then inserts each into noteData, adds unseen counterparty names to clientTable, clears the grid
 * and tells the hosting form to reload. Grid events open a calendar or one of three pop-up pick
 * lists (clients, descriptions, accounts). ib_retrieve silences the focus handler during an
 * import, and ib_save blocks saving the same import twice.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// 디자이너가 연결한 처리기 : 가져오기, 장부에 저장, 일괄 적용, 체크 박스, 그리드와 선택 목록(거래처, 거래내용, 계정), 달력.
	/// </summary>
	public partial class FormCardToNote : System.Windows.Forms.Form
	{
		/// <summary>
		/// 가져오기 : 고른 카드사의 파일을 읽는다 (startAutoCard, 읽은 뒤 각 읽기가 checkCardMemo 를 부른다).
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e)
		{
			// A non-empty grid is replaced only after the user confirms; answering No leaves the
			// current rows untouched.
			if (this.dw_list.RowCount > 0)
			{
				if (MessageBox.Show("현재 화면상에 불러온 내역이 있습니다." +
					"\r\n\r\n새로 거래내역을 불러오실 경우 현재 화면이 초기화됩니다." +
					"\r\n\r\n계속 진행하시겠습니까 ?", "obsatec 간편장부",
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					return;
				}
			}

			// While ib_retrieve is true, dw_list_ItemFocusChanged returns at once, so filling the
			// grid does not pop up the calendar or pick lists.
			this.ib_retrieve = true;
			this.startAutoCard();
			// A fresh import clears ib_save so the new rows can be saved again.
			this.ib_save = false;
			this.ib_retrieve = false;

			dw_list.Refresh();
			dw_list.Visible = true;
		}

		/// <summary>
		/// 읽기를 마친 뒤 전체 목록에 : 금액 나누기(부가세), 거래처/거래내용 설정.
		/// </summary>
		private void checkCardMemo()
		{
			// The split runs first, then both checkbox handlers, so each row's counterparty and
			// description follow the current checkbox states; the handlers ignore their arguments,
			// which is why null is passed.
			this.calculCardToNoteMoney();
			this.checkBoxSetBankClient_CheckedChanged(this, null);
			this.checkBoxSetBankMemo_CheckedChanged(this, null);
		}

		/// <summary>
		/// With radioButtonMoney1 the whole amount is a_money and a_tax is 0. Otherwise VAT is split
		/// out as one eleventh, rounded down.
		/// </summary>
		private void calculCardToNoteMoney()
		{
			double ld_notemoney = 0;
			int li_tax = 0;

			// Grid rows are 1-based, so the loop covers 1 through RowCount.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				ld_notemoney = dw_list.GetItemDouble(i, "notemoney");
				// Example: 11000 gives tax floor(1000) = 1000 and a_money 10000; 10000 gives
				// floor(909.09) = 909 and a_money 9091, so a_money plus a_tax always equals
				// notemoney.
				li_tax = radioButtonMoney1.Checked ? 0 : Convert.ToInt32(Math.Floor(ld_notemoney / 11));

				dw_list.SetItemDouble(i, "a_tax"  , li_tax);
				dw_list.SetItemDouble(i, "a_money", ld_notemoney - li_tax);
			}
		}

		/// <summary>
		/// Either radio button's change recomputes every row using whichever option is now checked.
		/// </summary>
		private void radioButtonMoney1_CheckedChanged(object sender, System.EventArgs e)
		{
			calculCardToNoteMoney();
		}

		private void radioButtonMoney2_CheckedChanged(object sender, System.EventArgs e)
		{
			calculCardToNoteMoney();
		}

		/// <summary>
		/// 장부에 저장 : [등록] 체크된 줄을 모두 검사한 뒤 noteData 에 넣고, 새 거래처는 clientTable 에 넣는다
		/// (은행 엑셀 파일로 가져오기의 저장과 같은 규칙).
		/// </summary>
		private void labelSave_Click_1(object sender, System.EventArgs e)
		{
			// ib_save is set after a successful save and cleared by the next import, so the same
			// rows cannot be inserted twice.
			if (ib_save)
			{
				MessageBox.Show("현재 불러온 거래 내역들은 이미 저장했습니다.\r\n\r\n거래 내역을 새로 불러오십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string	ls_key1		= "";
			string	lstr_sql	= "";
			string	lstr_type	= "";
			int		li_rowcount	= 0;

			// AcceptText commits the value still being edited in the grid, so the checks below
			// read what the user typed.
			dw_list.AcceptText();

			// The connection is opened only if closed; every exit below closes it again.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// The first pass only validates checked rows, so one bad row stops the save before
			// anything is written.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				if(dw_list.GetItemString(i, "savechk") == "N") continue;

				li_rowcount = li_rowcount + 1;

				// The date is trimmed, cut to its first 8 characters and written back, so the grid
				// shows what will be stored; a null date becomes "" and fails the length check.
				ls_key1 = dw_list.IsItemNull(i, "notedate") ? "" : dw_list.GetItemString(i, "notedate").Trim();
				if (ls_key1.Length > 8) ls_key1 = ls_key1.Substring(0, 8);
				dw_list.SetItemString(i, "notedate", ls_key1);

				if(ls_key1.Length != 8 || ls_key1.IndexOf(" ") > 0)
				{
					MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				if(dw_list.IsItemNull(i, "codeid"))
				{
					MessageBox.Show("계정이 선택되지않은 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}

				// The account must exist in codeManager; the count comes back as text and is
				// compared as a string.
				oleDbCommand1 = new OleDbCommand(" select count(*) from codeManager where codeid = @codeid", oleDbConnection1);
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
				ls_key1 = oleDbCommand1.ExecuteScalar().ToString();
				oleDbCommand1.Dispose();

				if(ls_key1.Trim() == "" || ls_key1.Trim() == "0")
				{
					MessageBox.Show("계정이 올바르지않게 선택된 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;
				}
			}

			// Reached when every row is unchecked or the grid is empty.
			if(li_rowcount == 0)
			{
				MessageBox.Show("저장할 내용이 없습니다.\r\n\r\n카드 내역을 불러오신 후 저장할 자료들을 [등록] 란을 체크후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbConnection1.Close();
				return;
			}

			// The second pass inserts the same checked rows the first pass validated.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				if(dw_list.GetItemString(i, "savechk") == "N") continue;

				// codeType picks which money columns receive the row's amounts: type "1" uses a_*,
				// "2" uses b_* and "3" uses c_*; the other pairs get 0.
				oleDbCommand1 = new OleDbCommand(" select codeType from codeManager where codeid = @codeid", oleDbConnection1);
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
				lstr_type = oleDbCommand1.ExecuteScalar().ToString();
				oleDbCommand1.Dispose();

				// These hold the split made by calculCardToNoteMoney or any later edit in the
				// grid.
				double ld_money = dw_list.GetItemDouble(i, "a_money");
				double ld_tax = dw_list.GetItemDouble(i, "a_tax");

				lstr_sql =	  " insert into noteData ";
				lstr_sql +=	  "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, a_cashNoteMoney, b_cashNoteMoney, c_money, c_tax, noterecipt, notememo, p_no) ";
				lstr_sql +=	  "	values ";
				lstr_sql +=	  "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @a_cashNoteMoney, @b_cashNoteMoney, @c_money, @c_tax, @noterecipt, @notememo, @p_no) ";

				oleDbCommand1 = new OleDbCommand(lstr_sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "notedate"));
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
				// cutText turns blank text into one space and caps it at 50 characters before it
				// reaches noteData.
				oleDbCommand1.Parameters.Add("@notecompany", cutText(dw_list.GetItemString(i, "notecompany")));
				oleDbCommand1.Parameters.Add("@notedetail", cutText(dw_list.GetItemString(i, "notedetail")));
				oleDbCommand1.Parameters.Add("@a_money", lstr_type == "1" ? ld_money : 0);
				oleDbCommand1.Parameters.Add("@a_tax", lstr_type == "1" ? ld_tax : 0);
				oleDbCommand1.Parameters.Add("@b_money", lstr_type == "2" ? ld_money : 0);
				oleDbCommand1.Parameters.Add("@b_tax", lstr_type == "2" ? ld_tax : 0);
				// The cash-note columns get money plus tax. Example: type "2" with 10000 and 1000
				// stores b_money 10000, b_tax 1000, b_cashNoteMoney 11000 and zeros in every a_
				// and c_ column; a type other than "1" to "3" stores zero in every money column.
				oleDbCommand1.Parameters.Add("@a_cashNoteMoney", lstr_type == "1" ? ld_money + ld_tax : 0);
				oleDbCommand1.Parameters.Add("@b_cashNoteMoney", lstr_type == "2" ? ld_money + ld_tax : 0);
				oleDbCommand1.Parameters.Add("@c_money", lstr_type == "3" ? ld_money : 0);
				oleDbCommand1.Parameters.Add("@c_tax", lstr_type == "3" ? ld_tax : 0);
				oleDbCommand1.Parameters.Add("@noterecipt", dw_list.GetItemDouble(i, "noterecipt"));
				oleDbCommand1.Parameters.Add("@notememo", cutText(dw_list.GetItemString(i, "notememo")));
				oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				// A non-blank counterparty name is added to clientTable only when no row with
				// exactly that name exists.
				if (cutText(dw_list.GetItemString(i, "notecompany")).Trim() != "")
				{
					oleDbCommand1 = new OleDbCommand(" select count(*) from clientTable where clientName = @clientName", oleDbConnection1);
					oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
					ls_key1 = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();

					if(ls_key1.Trim() == "" || ls_key1.Trim() == "0")
					{
						oleDbCommand1 = new OleDbCommand(" insert into clientTable (clientName) values (@clientName) ", oleDbConnection1);
						oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}
			}

			// The connection is closed only after every insert has run; the grid is then reset.
			oleDbConnection1.Close();

			ib_save = true;
			// Resetting the grid leaves nothing to resave until the next import.
			dw_list.Reset();

			((millionaireMain)this.ParentForm).readCashManagerAgain();

			MessageBox.Show("저장하였습니다.\r\n\r\n[간편 장부] 에서 확인하실 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Blank or missing text is stored as a single space, and longer text is cut to 50 characters.
		/// </summary>
		private string cutText(string as_text)
		{
			// Blank means empty after trimming; non-blank text keeps its surrounding whitespace,
			// since only the blank check trims.
			if (as_text == null || as_text.Trim() == "") return " ";
			return as_text.Length > 50 ? as_text.Substring(0, 50) : as_text;
		}

		/// <summary>
		/// 외환 카드 : 홈페이지에서 받은 HTML .xls 를 getFromKEB_HTML 로 읽는다.
		/// </summary>
		private bool getFromKEB()
		{
			// Cancelling the file dialog returns false and reads nothing.
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}

			return getFromKEB_HTML(openFileDialog1.FileName);
		}

		/// <summary>
		/// 농협, 광주, 우리, 하나, 현대 카드 : 이 카드사들의 파일 형식은 프로그램에 없다.
		/// </summary>
		private bool getFromNH()		{ return noCardReader(); }
		private bool getFromKJ()		{ return noCardReader(); }
		private bool getFromWoori()		{ return noCardReader(); }
		private bool getFromHana()		{ return noCardReader(); }
		private bool getFromHyundai()	{ return noCardReader(); }

		/// <summary>
		/// These card types show a notice and return false, so no rows are loaded.
		/// </summary>
		private bool noCardReader()
		{
			MessageBox.Show("고객센터 1500-0000 로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}

		/// <summary>
		/// 모두 선택 : 모든 줄의 [등록] 란을 체크 박스대로 설정한다.
		/// </summary>
		private void checkBoxCheckAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every row is set, checked or not, to match the checkbox.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				dw_list.SetItemString(i, "savechk", checkBoxCheckAll.Checked ? "Y" : "N");
			}
		}

		/// <summary>
		/// 거래처로 설정 : 체크되면 각 줄의 거래처를 카드 거래내용(가맹점)으로, 아니면 비운다.
		/// </summary>
		private void checkBoxSetBankClient_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// The counterparty comes from the row's bankmemo column; unchecking clears it to
				// "" even if the user typed a value.
				dw_list.SetItemString(i, "notecompany", checkBoxSetBankClient.Checked ? dw_list.GetItemString(i, "bankmemo") : "");
			}
		}

		/// <summary>
		/// 거래내용으로 설정 : 체크되면 각 줄의 거래내용을 카드 거래내용(가맹점)으로, 아니면 비운다.
		/// </summary>
		private void checkBoxSetBankMemo_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				dw_list.SetItemString(i, "notedetail", checkBoxSetBankMemo.Checked ? dw_list.GetItemString(i, "bankmemo") : "");
			}
		}

		/// <summary>
		/// The index decides which input is shown, matching labelApply: 0 shows the account list, 3
		/// the receipt list preset to its index 3, and 1 and 2 a text box for counterparty or
		/// description.
		/// </summary>
		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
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
				this.comboBoxReceipt.SelectedIndex = 3 ;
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
		/// 적용 : [등록] 체크된 줄에 고른 계정, 거래처, 거래내용, 비고를 일괄 적용한다.
		/// </summary>
		private void labelApply_Click(object sender, System.EventArgs e)
		{
			// nCount counts the checked rows that received a value and picks the closing message.
			int nCount = 0 ;
			if (this.dw_list.RowCount == 0)
			{
				MessageBox.Show("일괄 지정할 자료가 없습니다."+"\r\n"+"\r\n"+"[가져오기] 를 클릭하여 카드 내역을 우선 불러와주십시오."
					, "obsatec 간편장부"
					, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return ;
			}

			this.dw_list.AcceptText();

			for (int i = 1 ; i < this.dw_list.RowCount + 1 ; ++i)
			{
				if (this.dw_list.GetItemString(i,"savechk") == "Y")
				{
					nCount ++ ;
					if (this.comboBoxType.SelectedIndex == 0)
					{
						// comboBoxCodeID is moved to the same index as comboBoxCode, and its
						// selected item is what is written as the row's codeid.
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
						// The receipt type is stored as the list's index number, not its text.
						this.dw_list.SetItemDouble(i,"noterecipt",this.comboBoxReceipt.SelectedIndex);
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
			// The pick list opened depends on the grid column with focus; other columns open
			// nothing.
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
				this.placeCodeList();
				this.dw_code_mini.Visible = true ;
				this.searchCode();
			}
		}

		private void dw_list_MouseUp(object sender, MouseEventArgs e)
		{
			dw_list.AcceptText();
			// With no current row nothing opens; a single click in the account column opens its
			// list without a double click.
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
			// Skipped while an import fills the grid.
			if (ib_retrieve) return;

			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			monthCalendar1.Visible = false;

			if (e.ColumnName == "notedate")
			{
				int li_firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage"));
				// The calendar sits below the focused row on screen. Example: CurrentRow 12 with
				// first visible row 10 gives y = 25 + 3 * 24 = 97.
				monthCalendar1.Location = new Point(5, 25 + (dw_list.CurrentRow - li_firstRow + 1) * 24);
				monthCalendar1.Visible = true;
				monthCalendar1.BringToFront();
			}
		}

		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			// Typing in a cell opens the matching pick list, as a double click would.
			dw_list_DoubleClick(sender, e);
		}

		/// <summary>
		/// Enter 는 열린 선택 목록의 줄을 적용하고, 위/아래 키는 그 목록에서 줄을 옮긴다. Ctrl+Delete 는 선택 줄 삭제, F2 는 저장.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			DataWindowControl ldw_mini = null;

			// Only one pick list is acted on, chosen in this order when several are visible.
			if (dw_client_mini.Visible) ldw_mini = dw_client_mini;
			else if (dw_notememo_mini.Visible) ldw_mini = dw_notememo_mini;
			else if (dw_code_mini.Visible) ldw_mini = dw_code_mini;

			if (ldw_mini != null && ldw_mini.RowCount > 0)
			{
				int li_row = ldw_mini.CurrentRow;
				// The row is kept between 1 and the list's RowCount, so Up on the first row and
				// Down on the last stay put.
				if (e.KeyCode == Keys.Down && li_row < ldw_mini.RowCount) li_row++;
				if (e.KeyCode == Keys.Up && li_row > 1) li_row--;
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior) e.Handled = true;	// 칸의 목록과 격자는 이 키들을 받지 않는다
				ldw_mini.SetRow(li_row);
				// All highlights are cleared before the new current row is highlighted, so exactly
				// one row stands out.
				ldw_mini.SelectRow(0, false);
				ldw_mini.SelectRow(li_row, true);
				ldw_mini.ScrollToRow(li_row);
				// Enter is passed to the open list's own handler, which copies its current row
				// into the grid through applyMini.
				if (e.KeyCode == Keys.Return)
				{
					if (ldw_mini == dw_client_mini) dw_client_mini_DataWindowKeyDown(sender, e);
					if (ldw_mini == dw_notememo_mini) dw_notememo_mini_DataWindowKeyDown(sender, e);
					if (ldw_mini == dw_code_mini) dw_code_mini_DataWindowKeyDown(sender, e);
				}
			}

			// These shortcuts run whether or not a pick list is open.
			if (e.KeyCode == Keys.Delete && e.Control) labelDelete_Click(sender, null);
			else if (e.KeyCode == Keys.F2) labelSave_Click_1(sender, null);
		}

		private void dw_list_MouseDown(object sender, MouseEventArgs e)
		{
			// Tracking only happens when millionaireMain.ib_checkDwByMouse is set.
			if (!millionaireMain.ib_checkDwByMouse) return;
			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, MouseEventArgs e)
		{
			if (!millionaireMain.ib_checkDwByMouse) return;
			// F9 is sent only when the pointer has really moved, since repeat events at the same
			// spot return here.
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
			// The list is hidden first, so it closes even when there is no row to copy from or
			// into.
			if (adw_mini.CurrentRow < 1 || dw_list.CurrentRow < 1) return;
			dw_list.SetItemString(dw_list.CurrentRow, as_to, adw_mini.GetItemString(adw_mini.CurrentRow, as_from));
			// Picking an account also checks [등록], so the row takes part in the next save or bulk
			// apply.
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
			// For the account list, Tab applies the pick as well as Enter.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) applyMini(dw_code_mini, "codeid", "codeid");
		}

		/// <summary>
		/// 달력에서 고른 날을 현재 줄의 일자(yyyymmdd)로 넣는다.
		/// </summary>
		private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
		{
			monthCalendar1.Visible = false;
			if (dw_list.CurrentRow < 1) return;
			// yyyyMMdd gives eight digits, which passes the length check applied when saving.
			dw_list.SetItemString(dw_list.CurrentRow, "notedate", e.Start.ToString("yyyyMMdd"));
		}

		private void radioButtonMoney1_Enter(object sender, System.EventArgs e)
		{
			// Entering these controls or the form, or releasing the mouse over the form, closes
			// the calendar and pick lists through dw_list_Click.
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

		private void FormCardToNote_Enter(object sender, System.EventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void FormCardToNote_MouseUp(object sender, MouseEventArgs e)
		{
			dw_list_Click(sender, e);
		}

		private void FormCardToNote_KeyDown(object sender, KeyEventArgs e)
		{
			// F2 saves from anywhere on the form, as it does inside the grid.
			if (e.KeyCode == Keys.F2) labelSave_Click_1(sender, null);
		}

		/// <summary>
		/// A click in the grid hides the calendar and the pop-up pick lists.
		/// </summary>
		private void dw_list_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
		}

		/// <summary>
		/// The lookup lists are reloaded on every activation, so edits made in other forms show up
		/// here.
		/// </summary>
		private void FormCardToNote_Activated(object sender, System.EventArgs e)
		{
			// Client and description lists are reloaded only when rows are loaded; accounts,
			// receipts and projects are reloaded on every activation.
			if (dw_list.RowCount > 0)
			{
				this.loadClientList();
				this.loadNoteDetailList();
			}

			this.loadCodeList();
			this.loadReciptList();
			this.loadProjectList();

			// Commits any pending grid edit after the reloads.
			dw_list.AcceptText();
		}
	}
}
