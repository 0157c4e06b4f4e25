// What the screens rely on in their DataWindow layouts and the grid: drop-down cells typed into, computed
// fields, initial values, the Excel list's stock column.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;

public class DataWindowTests : ScreenTests
{
	// A click on the cell, the text typed into its edit box (each change raises EditChanged), then the cell left.
	static void TypeInCell(Form f, string dw, int row, string col, string text)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(Dw(f, dw), "Grid");
			grid.CurrentCell = grid[grid.Columns[col].Index, row - 1];
			Assert.True(grid.BeginEdit(true));
			grid.EditingControl.Text = text;
			Dw(f, dw).AcceptText();
		});
	}

	// A click on the drop-down cell (its edit opens with its text selected), then a pick from its list or, with typed, the text
	// typed over it; then Enter.
	static void EditCell(Form f, string dw, int row, string col, string text, bool typed = false)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(Dw(f, dw), "Grid");
			grid.CurrentCell = grid[grid.Columns[col].Index, row - 1];
			grid.Focus();
			Assert.True(grid.BeginEdit(true));
			Ui.Pump();
			var box = (ComboBox)grid.EditingControl;
			if (typed) box.SelectedText = text; else box.SelectedIndex = box.Items.IndexOf(text);
			Ui.Call(Dw(f, dw), "HandleKey", Keys.Return);
		});
	}

	// Key by key as a user types: each key goes to the screen's key handler (DataWindowKeyDown) first, then its character
	// into the cell's edit box where that is open (the first key opens it); then the cell is left.
	static void TypeKeys(Form f, int row, string col, string text)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
			grid.CurrentCell = grid[grid.Columns[col].Index, row - 1];
			grid.Focus();
			for (int i = 0; i < text.Length; i++)
			{
				Ui.Call(Dw(f), "HandleKey", (Keys)text[i]);
				if (i == 0) Assert.True(grid.BeginEdit(true));
				if (grid.IsCurrentCellInEditMode) ((TextBox)grid.EditingControl).SelectedText = text[i].ToString();
			}
			grid.EndEdit();
		});
	}

	// Key by key with each key's release, as a user types: a capital with Shift held down, let go after the letter. Each key goes
	// to the screen's key handler, its character into the cell's edit box (the grid opens it at a key typed with none open), its
	// release to the edit box; Enter at the end.
	static void TypeReleased(Form f, string dw, string col, string text)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(Dw(f, dw), "Grid");
			grid.CurrentCell = grid[grid.Columns[col].Index, 0];
			grid.Focus();
			foreach (char c in text)
			{
				var key = (Keys)char.ToUpper(c) | (char.IsUpper(c) ? Keys.Shift : Keys.None);
				if (char.IsUpper(c)) Ui.Call(Dw(f, dw), "HandleKey", Keys.ShiftKey | Keys.Shift);
				Ui.Call(Dw(f, dw), "HandleKey", key);
				if (!grid.IsCurrentCellInEditMode) Assert.True(grid.BeginEdit(true));
				var box = grid.EditingControl;
				if (box is ComboBox) ((ComboBox)box).SelectedText = c.ToString(); else ((TextBox)box).SelectedText = c.ToString();
				Ui.Call(box, "OnKeyUp", new KeyEventArgs(key));
				if (char.IsUpper(c)) Ui.Call(box, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
				Ui.Pump();
			}
			Ui.Call(Dw(f, dw), "HandleKey", Keys.Return);
		});
	}

	// The cell as the grid shows it.
	static object Shown(Form f, int row, string col)
	{
		return Ui.Run(() => { var grid = Ui.Field<DataGridView>(Dw(f), "Grid"); return grid[grid.Columns[col].Index, row - 1].FormattedValue; });
	}

	// Works the modal dialog T once its own loop runs (so that its messages get answered); a file dialog gets its Open.
	static void OnDialog<T>(Action<T> work) where T : Form
	{
		var done = new System.Collections.Generic.HashSet<Form>();
		Ui.OnDialog = d =>
		{
			if (!(d is T)) return FileDialogOk(d);
			if (done.Add(d)) d.BeginInvoke(new Action(() => work((T)d)));
			return true;
		};
	}

	// 발주서: a name typed into the 거래처 drop-down, then corrected to a client's, fills the client's person, address and phone.
	[Fact]
	public void OrderOutput_ClientTypedIntoItsCell()
	{
		Db("insert into clientTable (clientName, cCare, address, tel1, fax) values ('가나상사', '박담당', '서울시 중구', '02 111 2222', ' ')");
		var f = Open<FormOrderOutput>("발주서");
		Click(f, "buttonAdd_Click");
		TypeInCell(f, "dw_detail", 1, "cp_name", "가나");
		Assert.Equal("가나", Ui.Run(() => Dw(f, "dw_detail").GetItemString(1, "cp_name")));
		TypeInCell(f, "dw_detail", 1, "cp_name", "가나상사");
		Assert.Empty(Ui.Messages);
		Assert.Equal("가나상사 박담당 서울시 중구 021112222", Ui.Run(() => string.Join(" ", new[] { "cp_name", "to_person", "order_place", "to_tel" }.Select(c => Dw(f, "dw_detail").GetItemString(1, c)))));
	}

	// 온라인으로 은행 거래 가져오기: digits typed into a row's account cell show the code list at the first code they begin;
	// Enter puts that code in.
	[Fact]
	public void BankRefresh_AccountCodeTyped()
	{
		var f = Open<FormBankRefresh>("온라인으로 은행 거래 가져오기");
		Ui.Run(() => Dw(f).InsertRow(1));
		TypeInCell(f, "dw_list", 1, "codeid", "20");
		Assert.True(Ui.Run(() => Dw(f, "dw_code_mini").Visible && Ui.Field<DataGridView>(Dw(f, "dw_code_mini"), "Grid").RowCount > 0));
		Ui.Run(() => { Ui.Field<DataGridView>(Dw(f), "Grid").BeginEdit(false); Ui.Call(Dw(f), "HandleKey", Keys.Return); });	// the edit open again, as after a key
		Assert.Equal("201", Cell(f, 1, "codeid"));
	}

	// 온라인으로 은행 거래 가져오기: a code typed into the account cell of one row, then of the next, over the code there (its name
	// selected as the edit starts); Enter puts each in, the grid keeping the keyboard.
	[Fact]
	public void BankRefresh_CodesTypedRowAfterRow()
	{
		var f = Open<FormBankRefresh>("온라인으로 은행 거래 가져오기");
		Ui.Run(() => { Dw(f).InsertRow(0); Dw(f).InsertRow(0); Dw(f).SetItemString(2, "codeid", "101"); });
		foreach (int row in new[] { 1, 2 })
		{
			EditCell(f, "dw_list", row, "codeid", "20", true);
			Assert.True(Ui.Run(() => Dw(f).ContainsFocus), "row " + row + ": the grid lost the keyboard");
		}
		Assert.Equal("201 201", Cell(f, 1, "codeid") + " " + Cell(f, 2, "codeid"));
	}

	// 재고 입고: the warehouse picked by its name from the cell's list, which the cell then shows.
	[Fact]
	public void StockInput_WarehousePickedByName()
	{
		Db("insert into wareHouseTable (wh_name, wh_location, wh_memo) values ('제2 창고', ' ', ' ')");
		var f = Open<FormStockInput>("재고 입고");
		Click(f, "labelAdd_Click");
		EditCell(f, "dw_list", 1, "wh_name", "제2 창고");
		Assert.Equal("제2 창고 제2 창고", Cell(f, 1, "wh_name") + " " + Shown(f, 1, "wh_name"));
	}

	// 재고 입고: a double click on 창고 (a drop-down cell), then one click on 품목: that click is no double click, and opens no 재고 list.
	[Fact]
	public void StockInput_ClickAfterDoubleClickOnDropDown()
	{
		var f = Open<FormStockInput>("재고 입고");
		Click(f, "labelAdd_Click");
		DoubleClickCell(Dw(f), 1, "wh_name");
		ClickCell(Dw(f), 1, "st_name");
		Assert.False(Ui.Run(() => Dw(f, "dw_stock_mini").Visible));
	}

	// 간편 장부: 25000 typed key by key into a new row's amount (the screen takes each key's text in as it is typed).
	[Fact]
	public void MainNote_AmountTypedKeyByKey()
	{
		var f = Open<FormMainNote>("간편 장부");
		Click(f, "labelAdd_Click");
		TypeKeys(f, Rows(f), "a_money", "25000");
		Assert.Equal("25000", Cell(f, Rows(f), "a_money"));
	}

	// 간편 장부 with 자동 완성: typing in 거래처 of a new 15th row opens the client list right under that cell, where the grid
	// shows it (scrolled to it).
	[Fact]
	public void MainNote_ClientListUnderItsCell()
	{
		for (int i = 0; i < 14; i++) Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, noteMemo, p_no) values ('" + Today + "', '101', '가나상사', '판매', 1000, 100, 0, ' ', 0)");
		var f = Open<FormMainNote>("간편 장부");
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowDDDW").Checked = true);
		Click(f, "labelAdd_Click");
		TypeKeys(f, Rows(f), "notecompany", "가");
		var list = Ui.Field<Sybase.DataWindow.DataWindowControl>(f, "dw_client_mini");
		var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
		var cell = Ui.Run(() => grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, false));
		Assert.Equal("True 15 " + Ui.Run(() => (Dw(f).Left + cell.X) + " " + (Dw(f).Top + cell.Bottom)), Ui.Run(() => list.Visible + " " + Dw(f).CurrentRow + " " + list.Left + " " + list.Top));
	}

	// 간편 장부: "20" typed into a new row's 계정 opens the code list at 201; Down, Down walk only that list and Enter stores 203,
	// the caret staying on its row, its amount moved to 비용 (b); 저장 keeps it.
	[Fact]
	public void MainNote_CodeListWalkedWithDownKeys()
	{
		var f = Open<FormMainNote>("간편 장부");
		Click(f, "labelAdd_Click");
		Ui.Run(() => Dw(f).SetColumn("codeid"));	// 계정 scrolled into view (a new row starts on 거래처)
		Ui.Run(() => Dw(f).SetItemDouble(1, "a_money", 30000));
		Press(f, 1, "codeid", Keys.D2, Keys.D0, Keys.Down, Keys.Down, Keys.Return);
		Assert.Equal("203 1", Cell(f, 1, "codeid") + " " + Ui.Run(() => Dw(f).CurrentRow));
		Type(f, "notedetail", "비품");
		Click(f, "labelSave_Click");
		Assert.Equal("203 0 30000", Db("select codeid || ' ' || a_money || ' ' || b_money from noteData"));
	}

	// 현금 출납부: "20" in a new row's 계정 of 30,000, Down, Down, Enter stores 203 from the screen's code list, the caret on its
	// row, the amount under 출금 (b); "다", Down, Enter in 거래처 stores the second client starting with 다 from its client list.
	[Fact]
	public void CashNote_CodeAndClientListsWalkedWithDownKeys()
	{
		Db("insert into clientTable (clientName) values ('가나상사'), ('다라상사'), ('다마상사')");
		var f = Open<FormCashNote>("현금 출납부");
		Click(f, "labelAdd_Click");
		Ui.Run(() => Dw(f).SetColumn("codeid"));	// 계정 scrolled into view (a new row starts on 거래처)
		Ui.Run(() => Dw(f).SetItemDouble(1, "a_money", 30000));
		Press(f, 1, "codeid", Keys.D2, Keys.D0, Keys.Down, Keys.Down, Keys.Return);
		Assert.Equal("203 1 0 30000", Cell(f, 1, "codeid") + " " + Ui.Run(() => Dw(f).CurrentRow) + " " + Cell(f, 1, "a_money") + " " + Cell(f, 1, "b_money"));
		TypeKeys(f, 1, "notecompany", "다");
		Press(f, 1, "notecompany", Keys.Down, Keys.Return);
		Assert.Equal("다마상사", Cell(f, 1, "notecompany"));
	}

	// 재고 입고: a quantity of 10 typed key by key at 500 won: both digits stay, the amount is worked out from them.
	[Fact]
	public void StockInput_QuantityTypedKeyByKey()
	{
		var f = Open<FormStockInput>("재고 입고");
		Click(f, "labelAdd_Click");
		Ui.Run(() => Dw(f).SetItemDouble(1, "st_price", 500));
		TypeKeys(f, 1, "st_input_amount", "10");
		Assert.Equal("10 5000", Cell(f, 1, "st_input_amount") + " " + Cell(f, 1, "st_money"));
	}

	// 근태 관리: one day picked by its symbol (▲), one typed (△), each counted in the month's totals, saved.
	[Fact]
	public void Attendance_DaysPickedAndTyped()
	{
		Db("insert into employeeTable (e_name, e_out) values ('홍길동', ' ')");
		var f = Open<FormAttendance>("근태 관리");
		EditCell(f, "dw_list", 1, "chk1", "▲");
		EditCell(f, "dw_list", 1, "chk2", "△", true);
		Click(f, "labelSave_Click");
		Assert.Equal("4 2 1 1", Db("select chk1 || ' ' || chk2 || ' ' || status2 || ' ' || status4 from attendanceTable"));
	}

	// 사원 관리: the department picked by its name, which the cell shows; its number is stored.
	[Fact]
	public void Employee_DepartmentPickedByName()
	{
		Db("insert into departmentTable (d_code, d_name, d_memo) values ('01', '관리부', ' '), ('02', '영업부', ' ')");
		var f = Open<FormEmployee>("사원 관리");
		Click(f, "labelAdd_Click");
		EditCell(f, "dw_list", 1, "d_no", "영업부");
		Assert.Equal("2 영업부", Ui.Run(() => Dw(f).GetItemDouble(1, "d_no")) + " " + Shown(f, 1, "d_no"));
	}

	// 부가가치세 신고서 ▸ 전자신고: a sale of 100,000 and a purchase of 50,000 + 5,000 give the return's taxes, each line's
	// tax worked out on the form: line 1's 10,000 (field 4), the sales tax 10,000 (field 29), the tax to pay 5,000 (field 50).
	[Fact]
	public void VatReturn_EFileTaxes()
	{
		Db("update companyInformation set cm_register = '1234567890', cm_owner = '홍길동', cm_tel = '02-123-4567'");
		string ym = DateTime.Now.ToString("yyyyMM");
		Db("insert into taxAccountTable (ac_year, ac_month, ac_day, cp_register, cp_name, ac_pay1, ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, totalpay, totaltax, ta_status)"
			+ " values ('" + ym.Substring(0, 4) + "', '" + ym.Substring(4) + "', '01', '2208512345', '한빛상사', 100000, 0, 0, 0, 10000, 0, 0, 0, '100000', '10000', '세계')", "taxAccount.dtz");
		Db("insert into taxAccountGetTable (buy_date, cp_name, businessCode, totalmoney, totaltax, ta_status) values ('" + ym + "01', '가람상회', '1198212345', 50000, 5000, '세계')", "taxAccount.dtz");
		string dir = Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "c:", "ersdata")).FullName;
		var f = Open<FormVATForm>("부가가치세 신고서");
		Ui.Run(() => { Dw(f, "dw_VF").SetItemString(1, "reginum1", "800101"); Dw(f, "dw_VF").SetItemString(1, "reginum2", "1234567"); Ui.Call(f, "BtnEFile_Click"); });
		string line = File.ReadAllLines(Path.Combine(dir, "20090414.101"), Encoding.GetEncoding("euc-kr")).First(l => l.StartsWith("17V101"));
		Assert.Equal(new[] { "0000000010000", "0000000010000", "000000000005000" }, new[] { line.Substring(21, 13), line.Substring(350, 13), line.Substring(625, 15) });
	}

	// 거래처별 미수/미결금 통계: each outstanding note shows how many its client has.
	[Fact]
	public void ClientNotPaidStat_CountPerClient()
	{
		foreach (string client in new[] { "가나상사", "가나상사", "다라물산" })
			Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, noteMemo, p_no) values ('" + Today + "', '101', '" + client + "', '판매', 1000, 100, 0, '미수', 0)");
		var f = Open<FormClientNotPaidStat>("거래처별 미수/미결금 통계");
		Assert.Equal(new[] { "2 건", "2 건", "1 건" }, Ui.Run(() => Enumerable.Range(1, Dw(f).RowCount).Select(i => Dw(f).GetItemString(i, "notpaidcount")).ToArray()));
	}

	// 거래처별 미수/미결금 통계 ▸ 프린트: the count per client prints as worked out.
	[Fact]
	public void ClientNotPaidStat_CountPrinted()
	{
		foreach (string client in new[] { "가나상사", "가나상사", "다라물산" })
			Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, noteMemo, p_no) values ('" + Today + "', '101', '" + client + "', '판매', 1000, 100, 0, '미수', 0)");
		var f = Open<FormClientNotPaidStat>("거래처별 미수/미결금 통계");
		Assert.Equal(new[] { "2", "2", "1" }, Print(f).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.Contains("판매")).Select(l => l.Split('\t').Last()).ToArray());
	}

	// 사원 관리 ▸ 급여 대장: a new employee's income tax is the withholding table's, local tax a tenth of it.
	[Fact]
	public void NewEmployee_IncomeTaxInPayroll()
	{
		Db("insert into departmentTable (d_code, d_name, d_memo) values ('01', '관리부', ' ')");
		var f = Open<FormEmployee>("사원 관리");
		Click(f, "labelAdd_Click");
		Type(f, "e_name", "홍길동", "d_no", "1", "p_no", "1", "e_sn", "850101", "e_salary", "3000000", "e_family", "3", "e_child", "1");
		Click(f, "labelSave_Click");
		var pay = Open<FormPayManager>("급여 대장");
		Click(pay, "labelAdd_Click");
		Ui.Run(() => Dw(pay, "dw_employee_list").SetRow(1));
		Click(pay, "dw_employee_list_MouseDown");
		long tax = (long)Db("select tax4 from taxTable where payFrom <= 3000 and payTo > 3000", "taxTable2015.ht");
		Assert.Equal(new[] { tax, tax / 100 * 10 }, Ui.Run(() => new[] { "p_minus4", "p_minus5" }.Select(c => (long)Dw(pay).GetItemDouble(1, c)).ToArray()));
	}

	// 전표 입력 ▸ 프로젝트 추가: a project made in the quick dialog is offered in the entry's project list.
	[Fact]
	public void QuickProject_ListedInNoteEntry()
	{
		var f = Open<FormInputNote>("전표 입력");
		OnDialog<FormQuickProjectManager>(d => { Ui.Call(d, "labelAdd_Click"); Dw(d).SetItemString(Dw(d).RowCount, "p_name", "신규 매장"); Ui.Call(d, "labelSave_Click"); d.Close(); });
		Click(f, "buttonAddProject_Click");
		Assert.Contains("신규 매장", Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxProject").Items.Cast<object>().Select(o => o.ToString()).ToList()));
	}

	// 엑셀 파일로 장부 생성 with a layout that records stock: an order whose item matches no stock gets one from a click on
	// its stock cell (FormSelectStock).
	[Fact]
	public void FromExcel_StockPickedForAnUnmatchedRow()
	{
		Db("insert into stockRegisterTable (st_name, st_size, linkMemo) values ('볼펜', '소', ' ')");
		Db("update autoNoteTable set a_check_stock = 'Y'");	// the layout records stock: its stock column shows
		string html = Path.Combine(Path.GetTempPath(), "orders-" + Guid.NewGuid().ToString("N") + ".xls");
		File.WriteAllText(html, "<html><body><table>\n<tr><td>주문번호</td><td>날짜</td><td>거래처</td><td>적요</td><td>품목</td><td>수량</td><td>단가</td><td>금액</td></tr>\n"
			+ "<tr><td>B-1</td><td>" + Today + "</td><td>마바상사</td><td>웹 판매</td><td>볼펜 0.5mm</td><td>3</td><td>500</td><td>1,500</td></tr>\n</table></body></html>\n");
		var f = Open<FormFromExcel>("엑셀 파일로 장부 생성");
		Ui.Run(() => { var c = Ui.Field<ComboBox>(f, "comboBoxExcelType"); c.SelectedIndex = c.Items.IndexOf("기본 엑셀 양식"); Ui.Field<FileDialog>(f, "openFileDialog1").FileName = html; });
		Ui.OnDialog = FileDialogOk;
		Click(f, "labelExcelLoad_Click");
		Assert.Equal("", Cell(f, 1, "st_no"));
		OnDialog<FormSelectStock>(d => { Ui.Field<ListView>(d, "listViewStock").Items[0].Selected = true; Ui.Call(d, "buttonApply_Click"); });
		Ui.Run(() => { var grid = Ui.Field<DataGridView>(Dw(f), "Grid"); grid.CurrentCell = grid[grid.Columns["st_no"].Index, 0]; Ui.Call(f, "dw_list_MouseUp"); });
		Assert.Equal("1", Cell(f, 1, "st_no"));
	}

	// 온라인으로 은행 거래 가져오기, 재고 입고: a pick with the mouse from a list (the screen hides it while it has the keyboard), then a
	// click on a cell and what is typed there: the click gives the grid the keyboard; the code picked and the one typed, the item
	// and its quantity, stored.
	[Fact]
	public void MousePickThenTypedAfterAClick()
	{
		Db("insert into stockRegisterTable (st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_registerdate, st_init_amount, st_safe_amount, sell_price, linkMemo, st_now_amount)"
			+ " values ('볼펜', 'A01', '소', '개', 1, '가나상사', 500, '20250301', 10, 0, 700, ' ', 10)");
		var f = Open<FormBankRefresh>("온라인으로 은행 거래 가져오기");
		Ui.Run(() => { Dw(f).InsertRow(0); Dw(f).InsertRow(0); });
		ClickCell(Dw(f), 1, "codeid");
		ClickCell(Dw(f, "dw_code_mini"), 5, "codeid");
		ClickCell(Dw(f), 2, "codeid");
		Assert.True(Ui.Run(() => Dw(f).ContainsFocus), "은행 거래: the keys typed go elsewhere");
		EditCell(f, "dw_list", 2, "codeid", "20", true);
		Assert.Equal("203 201", Cell(f, 1, "codeid") + " " + Cell(f, 2, "codeid"));
		var stock = Open<FormStockInput>("재고 입고");
		Click(stock, "labelAdd_Click");
		TypeKeys(stock, 1, "st_name", "볼");
		ClickCell(Dw(stock, "dw_stock_mini"), 1, "st_name");
		ClickCell(Dw(stock), 1, "st_input_amount");
		Assert.True(Ui.Run(() => Dw(stock).ContainsFocus), "재고 입고: the keys typed go elsewhere");
		TypeKeys(stock, 1, "st_input_amount", "10");
		Assert.Equal("볼펜 10 5000", Cell(stock, 1, "st_name") + " " + Cell(stock, 1, "st_input_amount") + " " + Cell(stock, 1, "st_money"));
	}

	// 급여 대장: on two new rows, 김영희 then 홍길동 clicked in the employee list that a click on the row's 사원 cell opens: each row
	// gets the employee clicked.
	[Fact]
	public void PayManager_EmployeesClickedInTheList()
	{
		Db("insert into departmentTable (d_code, d_name, d_memo) values ('01', '관리부', ' ')");
		foreach (string name in new[] { "홍길동", "김영희" })
			Db("insert into employeeTable (e_name, e_memo, e_tel, e_code, d_no, p_no, e_mobile, e_sn, e_address, e_in, e_out, e_salary, e_family, e_child, taxRate)"
				+ " values ('" + name + "', ' ', ' ', (select 10001 + count(*) from employeeTable), 1, 1, ' ', '800115', ' ', '20200101', ' ', 3000000, 1, 0, 100)");
		var f = Open<FormPayManager>("급여 대장");
		Click(f, "labelAdd_Click");
		Click(f, "labelAdd_Click");
		ClickCell(Dw(f), 1, "e_no");
		ClickCell(Dw(f, "dw_employee_list"), 2, "e_name");
		ClickCell(Dw(f), 2, "e_no");
		ClickCell(Dw(f, "dw_employee_list"), 1, "e_name");
		Assert.Equal("2 1", Ui.Run(() => Dw(f).GetItemDouble(1, "e_no") + " " + Dw(f).GetItemDouble(2, "e_no")));
	}

	// 은행 엑셀 파일로 가져오기, 카드 매입 거래 가져오기: a day picked for one row's 일자, then a click on the next row's 일자 (row 15) opens
	// the calendar again, right under that cell.
	[Fact]
	public void BankFileAndCard_CalendarOnTheNextRowsDate()
	{
		foreach (var f in new Form[] { Open<FormGetBankByExcel>("은행 엑셀 파일로 가져오기"), Open<FormCardToNote>("신용/체크 카드 매입 거래 가져오기") })
		{
			Ui.Run(() => { for (int i = 0; i < 15; i++) Dw(f).InsertRow(0); Dw(f).Visible = true; });	// as a file read leaves it
			ClickCell(Dw(f), 14, "notedate");
			Click(f, "monthCalendar1_DateSelected", f, new DateRangeEventArgs(DateTime.Today, DateTime.Today));
			ClickCell(Dw(f), 15, "notedate");
			var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
			Assert.Equal(f.Text + " True " + Ui.Run(() => Dw(f).Top + grid.GetCellDisplayRectangle(grid.Columns["notedate"].Index, 14, false).Bottom), Ui.Run(() => f.Text + " " + Ui.Field<MonthCalendar>(f, "monthCalendar1").Visible + " " + Ui.Field<MonthCalendar>(f, "monthCalendar1").Top));
		}
	}

	// 발주서: "paper" typed key by key into 비고, the screen's KeyUp taking each key's text in: the edit stays open in its box
	// till Enter (a box opened anew at each key loses the key pressed while the old one closes); the cell holds the word whole.
	[Fact]
	public void OrderOutput_MemoTypedKeyByKey()
	{
		var f = Open<FormOrderOutput>("발주서");
		Click(f, "buttonAdd_Click");
		int ended = 0;
		Ui.Run(() => Ui.Field<DataGridView>(Dw(f, "dw_detail"), "Grid").CellEndEdit += (s, e) => ended++);
		TypeReleased(f, "dw_detail", "od_memo1", "paper");
		Assert.Equal("1 paper", ended + " " + Ui.Run(() => Dw(f, "dw_detail").GetItemString(1, "od_memo1")));
	}

	// 발주서, 거래명세서: "ABC Trading" typed key by key into the client cell (the screen takes the text in at each key's release): stored whole.
	[Fact]
	public void OrderAndTradeSpecification_ClientWithCapitalsTyped()
	{
		var order = Open<FormOrderOutput>("발주서");
		Click(order, "buttonAdd_Click");
		TypeReleased(order, "dw_detail", "cp_name", "ABC Trading");
		var spec = Open<FormTradeSpecificationOutput>("거래명세서");
		TypeReleased(spec, "dw_detail1", "cp_name", "ABC Trading");
		Assert.Equal("ABC Trading|ABC Trading", Ui.Run(() => Dw(order, "dw_detail").GetItemString(1, "cp_name") + "|" + Dw(spec, "dw_detail1").GetItemString(1, "cp_name")));
	}
}
