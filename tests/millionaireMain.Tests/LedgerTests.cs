// Ledger screens: 간편 장부, 장부 검색, 현금 출납부, 매입매출장 and their dialogs.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;

public class LedgerTests : ScreenTests
{
	// 간편 장부 : a new row, typed as a user does, saved.
	FormMainNote NoteWithRow(string company, double money)
	{
		var f = Open<FormMainNote>("간편 장부");
		Click(f, "labelAdd_Click");
		Type(f, "codeid", "101", "notecompany", company, "notedetail", "납품");
		Ui.Run(() => Dw(f).SetItemDouble(Dw(f).CurrentRow, "a_money", money));
		Click(f, "labelSave_Click");
		return f;
	}

	int RowOf(Form f, string company)
	{
		return Ui.Run(() => { var dw = Dw(f); for (int i = 1; i <= dw.RowCount; i++) if (dw.GetItemString(i, "notecompany") == company) return i; return 0; });
	}

	// 간편 장부: add, save, list the month, edit in the grid, Excel, print, select all, delete.
	[Fact]
	public void MainNote_AddSaveEditDelete()
	{
		var f = NoteWithRow("가나상사", 10000);
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(10000L, Db("select a_money from noteData where notecompany = '가나상사'"));
		int row = RowOf(f, "가나상사");
		Assert.True(row > 0);
		Ui.Run(() => { Dw(f).SetItemString(row, "notedetail", "반품"); Dw(f).SetItemString(row, "row_status", "U"); });
		Click(f, "labelSave_Click");
		Assert.Equal("반품", Db("select notedetail from noteData where notecompany = '가나상사'"));
		SaveExcel(f);
		Ui.Answers.Enqueue(DialogResult.No);	// [전체 출력]: the account and project columns print with their names
		string printed = Print(f);
		Assert.Contains("가나상사", printed);
		Assert.Contains("\t매출\t", printed);
		Click(f, "labelDelete_Click");
		Assert.StartsWith("삭제할 자료를 우선 선택해주십시오.", Last());
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxSelectAll").Checked = true);
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from noteData"));
	}

	// 간편 장부 with 영수증 made on save (autoReceiptO): a saved sale edited and saved again keeps one receipt, linked to it.
	[Fact]
	public void MainNote_EditKeepsOneReceipt()
	{
		Db("update setUpTable set autoReceiptO = 1");
		var f = NoteWithRow("가나상사", 10000);
		Assert.Equal(1L, Db("select count(*) from taxAccountTable", "taxAccount.dtz"));
		int row = RowOf(f, "가나상사");
		Ui.Run(() => { Dw(f).SetItemString(row, "notedetail", "반품"); Dw(f).SetItemString(row, "row_status", "U"); });
		Click(f, "labelSave_Click");
		Assert.Equal(1L, Db("select count(*) from taxAccountTable", "taxAccount.dtz"));
		Assert.Equal(Db("select ta_no from taxAccountTable", "taxAccount.dtz"), Db("select ta_no from noteData where notecompany = '가나상사'"));
	}

	// 간편 장부 검색: the month's notes by client, by account; another month.
	[Fact]
	public void MainNote_SearchByTypeAndMonth()
	{
		NoteWithRow("가나상사", 10000);
		var f = NoteWithRow("다라상사", 20000);
		Click(f, "FormMainNote_Activated");	// the account list loads on Activated, which Mono skips at the first showing
		Ui.Run(() => { Ui.Field<ComboBox>(f, "comboBoxType").SelectedIndex = 1; Ui.Field<TextBox>(f, "textBoxData").Text = "가나"; });
		Click(f, "labelSearchSort_Click");
		Assert.True(RowOf(f, "가나상사") > 0 && RowOf(f, "다라상사") == 0);
		Ui.Run(() => { Ui.Field<ComboBox>(f, "comboBoxType").SelectedIndex = 0; var c = Ui.Field<ComboBox>(f, "comboBoxCode"); c.SelectedIndex = c.Items.IndexOf("매출:매출"); });
		Click(f, "labelSearchSort_Click");
		Assert.True(RowOf(f, "가나상사") > 0 && RowOf(f, "다라상사") > 0);
		Ui.Run(() => { var c = Ui.Field<ComboBox>(f, "comboBoxCode"); c.SelectedIndex = c.Items.IndexOf("매입:매입"); });
		Click(f, "labelSearchSort_Click");
		Assert.Equal(0, RowOf(f, "가나상사") + RowOf(f, "다라상사"));
		Ui.Run(() => { Ui.Field<ComboBox>(f, "comboBoxType").SelectedIndex = 1; Ui.Field<TextBox>(f, "textBoxData").Text = ""; });
		Click(f, "labelSearchSort_Click");
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxYear").SelectedIndex -= 1);
		Assert.Equal(0, RowOf(f, "가나상사") + RowOf(f, "다라상사"));
	}

	// 간편 장부 복사: the checked note is copied to the date picked in FormSetCopyDate, then saved.
	[Fact]
	public void MainNote_CopyToDate()
	{
		var f = NoteWithRow("가나상사", 10000);
		var day = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
		int row = RowOf(f, "가나상사");
		Ui.Run(() => Dw(f).SetItemString(row, "chk", "Y"));
		Ui.OnDialog = d => { if (!(d is FormSetCopyDate)) return false; Ui.Field<MonthCalendar>(d, "monthCalendar1").SetDate(day); Ui.Call(d, "button1_Click"); return true; };
		Click(f, "labelCopy_Click");
		Assert.StartsWith("화면상으로만 복사를 하였습니다.", Last());
		Click(f, "labelSave_Click");
		Assert.Equal(1L, Db("select count(*) from noteData where notecompany = '가나상사' and notedate = '" + day.ToString("yyyyMMdd") + "'"));
	}

	// 정렬: by date by default; "기본 정렬없이 입력 순서로 정렬" in the sort panel lists in entry order.
	[Fact]
	public void MainNote_SortAndNoSort()
	{
		string month = DateTime.Now.ToString("yyyyMM");
		var f = NoteWithRow("나중", 1000);
		int row = RowOf(f, "나중");
		Ui.Run(() => { Dw(f).SetItemString(row, "notedate", month + "02"); Dw(f).SetItemString(row, "row_status", "U"); });
		Click(f, "labelAdd_Click");
		Type(f, "codeid", "101", "notecompany", "먼저", "notedetail", "납품", "notedate", month + "01");
		Click(f, "labelSave_Click");
		Assert.True(RowOf(f, "먼저") < RowOf(f, "나중"));
		Click(f, "labelSort_Click");
		Assert.True(Ui.Run(() => Ui.Field<Panel>(f, "panelSort").Visible));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxNoSort").Checked = true);
		Click(f, "labelHidePanelSort_Click");
		Assert.True(RowOf(f, "나중") < RowOf(f, "먼저"));
	}

	// 보기 설정: VAT and total columns, quarter sums (whole year), dropdowns setting, include paid.
	[Fact]
	public void MainNote_ViewOptions()
	{
		var f = Open<FormMainNote>("간편 장부");
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowVAT").Checked = false);
		Assert.Equal("0", Ui.Run(() => Dw(f).Describe("a_tax.width")));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowTotal").Checked = true);
		Assert.Equal("70", Ui.Run(() => Dw(f).Describe("compute_income.width")));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxQuaterSum").Checked = true);
		Assert.Equal(0, Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxMonth").SelectedIndex));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowDDDW").Checked = true);
		Assert.Equal("Y", Db("select showDDDW from setUpTable"));
	}

	// 장부 양식 설정 (FormSetNote): the titles, options and view type are stored; the screen takes "include paid" and the layout back.
	[Fact]
	public void MainNote_SetNoteDialog()
	{
		var f = Open<FormMainNote>("간편 장부");
		Ui.OnDialog = d =>
		{
			if (!(d is FormSetNote)) return false;
			Ui.Field<TextBox>(d, "textBoxITitle").Text = "매출";
			Ui.Field<CheckBox>(d, "checkBoxIncludePaid").Checked = false;
			Ui.Field<ComboBox>(d, "comboBoxNoteListType").SelectedIndex = 2;
			Ui.Call(d, "button1_Click");
			return true;
		};
		Click(f, "labelSetNote_Click");
		Assert.Equal("매출", Db("select i_title from setUpTable"));
		Assert.False(Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxIncludePaid").Checked));
		Assert.Equal("매출", Ui.Run(() => Dw(f).Describe("t_a_total.text")));
		Assert.Equal(2L, Db("select noteListType from setUpTable"));
		Assert.Equal("dw_main_note3", Ui.Run(() => Dw(f).DataWindowObject));
	}

	// 장부 보기 방식: type 0 has no 잔액 (remainedmoney), type 2 no c columns; the list and the print hide them, the Excel export leaves them out.
	[Fact]
	public void MainNote_ListTypeColumns()
	{
		var f = NoteWithRow("가나상사", 10000);
		string seen = "";
		for (int type = 0; type < 3; type++)
		{
			Ui.OnDialog = d => { if (!(d is FormSetNote)) return false; Ui.Field<ComboBox>(d, "comboBoxNoteListType").SelectedIndex = type; Ui.Call(d, "button1_Click"); return true; };
			Click(f, "labelSetNote_Click");
			string head = File.ReadAllLines(SaveExcel(f), System.Text.Encoding.Unicode)[0];
			string printed = Print(f);
			seen += Ui.Run(() => Dw(f).Describe("remainedmoney.visible c_money.visible sum_c_money.visible")).Replace("\n", "") + (head.Contains("remainedmoney") ? 1 : 0) + (head.Contains("c_money") ? 1 : 0)
				+ (printed.Contains("\tremainedmoney\t") ? 1 : 0) + (printed.Contains("year_c_money") ? 1 : 0) + " ";
		}
		Assert.Equal("0110101 1111111 1001010 ", seen);
	}

	// 상태: 미수 picked from the 상태 list is stored as the status name.
	[Fact]
	public void MainNote_StatusList()
	{
		var f = NoteWithRow("가나상사", 10000);
		int row = RowOf(f, "가나상사");
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
			grid.CurrentCell = grid["notememo", row - 1];
			grid.BeginEdit(true);
			var list = (ComboBox)grid.EditingControl;
			list.SelectedIndex = list.Items.IndexOf("미수");
			grid.EndEdit();
		});
		Click(f, "labelSave_Click");
		Assert.Equal("미수", Db("select notememo from noteData where notecompany = '가나상사'"));
	}

	// 금액란 더블 클릭: the tax calculator splits a total into supply value and tax (floor, 10-won units) and applies it to the row.
	[Fact]
	public void MainNote_TaxCalculator()
	{
		var f = NoteWithRow("가나상사", 0);
		int row = RowOf(f, "가나상사");
		Ui.Run(() => { Dw(f).SetRow(row); Dw(f).SetColumn("a_money"); });
		Ui.OnDialog = d =>
		{
			if (!(d is FormMainNoteMoneyTaxCalcul)) return false;
			Ui.Field<RadioButton>(d, "radioButtonFloor").Checked = true;
			Ui.Field<RadioButton>(d, "radioButtonTen").Checked = true;
			Ui.Field<TextBox>(d, "textBoxOriginal").Text = "12345";
			Ui.Call(d, "textBoxOriginal_KeyUp", d, new KeyEventArgs(Keys.D5));
			Ui.Call(d, "buttonApply_Click");
			return true;
		};
		Click(f, "dw_list_DoubleClick");
		Assert.Equal(1120.0, Ui.Run(() => Dw(f).GetItemDouble(row, "a_tax")));
		Assert.Equal(11225.0, Ui.Run(() => Dw(f).GetItemDouble(row, "a_money")));
	}

	// 단축키 안내.
	[Fact]
	public void MainNote_HotKeyHelp()
	{
		var f = Open<FormMainNote>("간편 장부");
		string shown = null;
		Ui.OnDialog = d => { if (!(d is FormAboutHotKey)) return false; shown = Ui.Field<Label>(d, "label1").Text; d.Close(); return true; };
		Click(f, "label1_Click");
		Assert.Contains("F2", shown);
	}

	// 장부 검색: notes found by date range, client, account and receipt type.
	[Fact]
	public void NoteSearch_Find()
	{
		NoteWithRow("가나상사", 10000);
		NoteWithRow("다라상사", 20000);
		var f = Open<FormMainNoteSearch>("장부 검색");
		// Windows raises Activated (which loads the account list) when the screen first shows; Mono does so only when
		// the user comes back to it from another screen.
		Click(f, "FormMainNoteSearch_Activated");
		Assert.Equal(2, Rows(f));
		Ui.Run(() => Ui.Field<TextBox>(f, "textBoxClient").Text = "가나");
		Click(f, "labelSearch_Click");
		Assert.Equal(1, Rows(f));
		Assert.Equal("가나상사", Cell(f, 1, "notecompany"));
		Ui.Run(() => { Ui.Field<TextBox>(f, "textBoxClient").Text = ""; var c = Ui.Field<ComboBox>(f, "comboBoxCode"); c.SelectedIndex = c.Items.IndexOf("매입:매입"); });
		Click(f, "labelSearch_Click");
		Assert.Equal(0, Rows(f));
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxCode").SelectedIndex = 0);
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxReceipt").SelectedIndex = 1 + Convert.ToInt32(Db("select noterecipt from noteData where notecompany = '다라상사'")));
		Click(f, "labelSearch_Click");
		Assert.Equal(2, Rows(f));
		Ui.Run(() => Ui.Field<DateTimePicker>(f, "dateTimePickerTo").Value = DateTime.Now.AddDays(-1));
		Assert.Equal(0, Rows(f));
	}

	// 장부 검색 ▸ 검색 (labelSearchSort): the label opens FormSearchSort, and its 검색 reads the list again.
	[Fact]
	public void NoteSearch_SearchSortLabel()
	{
		var f = Open<FormMainNoteSearch>("장부 검색");
		Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, notememo, p_no) values ('" + Today + "', '101', '가나상사', '납품', 50000, 5000, 3, ' ', 0)");
		Ui.OnDialog = d =>
		{
			if (!(d is FormSearchSort)) return false;
			Ui.Field<ComboBox>(d, "comboBoxType").SelectedIndex = 1;
			Ui.Field<TextBox>(d, "textBoxData").Text = "가나";
			d.BeginInvoke((MethodInvoker)(() => Ui.Call(d, "buttonSearch_Click")));
			return true;
		};
		Click(Ui.Field<Label>(f, "labelSearchSort"), "OnClick", EventArgs.Empty);
		Assert.Equal("가나상사", Cell(f, 1, "notecompany"));
	}

	// 장부 검색 ▸ 검색: the popup's choice narrows the list, here 거래처 "대성".
	[Fact]
	public void NoteSearch_SearchSortNarrows()
	{
		foreach (string company in new[] { "가나상사", "대성" })
			Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, notememo, p_no) values ('" + Today + "', '101', '" + company + "', '납품', 50000, 5000, 3, ' ', 0)");
		var f = Open<FormMainNoteSearch>("장부 검색");
		Ui.OnDialog = d =>
		{
			if (!(d is FormSearchSort)) return false;
			Ui.Field<ComboBox>(d, "comboBoxType").SelectedIndex = 1;
			Ui.Field<TextBox>(d, "textBoxData").Text = "대성";
			d.BeginInvoke((MethodInvoker)(() => Ui.Call(d, "buttonSearch_Click")));
			return true;
		};
		Click(Ui.Field<Label>(f, "labelSearchSort"), "OnClick", EventArgs.Empty);
		Assert.Equal("1 대성", Rows(f) + " " + Cell(f, 1, "notecompany"));
	}

	// 장부 검색: edit a found note and save, the type-3 layout, Excel, print, select all and delete.
	[Fact]
	public void NoteSearch_EditSaveExcelPrintDelete()
	{
		NoteWithRow("가나상사", 10000);
		var f = Open<FormMainNoteSearch>("장부 검색");
		Ui.Run(() => { Dw(f).SetItemString(1, "notedetail", "반품"); Dw(f).SetItemString(1, "row_status", "U"); });
		Click(f, "labelSave_Click");
		Assert.Equal("반품", Db("select notedetail from noteData"));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowType3").Checked = true);
		Assert.Equal("dw_main_note_search2", Ui.Run(() => Dw(f).DataWindowObject));
		Assert.Equal(1, Rows(f));
		SaveExcel(f);
		Assert.Contains("가나상사", Print(f));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxSelectAll").Checked = true);
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from noteData"));
	}

	// 장부 검색 ▸ 자산 증감 (매매) 항목 보기, view type 1: unticked, the list and the print have no c columns; ticked they have; never the empty 잔액.
	[Fact]
	public void NoteSearch_ShowType3Columns()
	{
		NoteWithRow("가나상사", 10000);
		Db("update setUpTable set noteListType = 1");
		var f = Open<FormMainNoteSearch>("장부 검색");
		string seen = "";
		foreach (bool ticked in new[] { true, false })
		{
			Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowType3").Checked = ticked);
			string printed = Print(f);
			seen += Ui.Run(() => Dw(f).Describe("c_money.visible sum_c_money.visible remainedmoney.visible")).Replace("\n", "")
				+ (printed.Contains("c_money") ? 1 : 0) + (printed.Contains("remainedmoney") ? 1 : 0) + (printed.Contains("가나상사") ? 1 : 0) + " ";
		}
		Assert.Equal("110101 000001 ", seen);
		Db("update setUpTable set noteListType = 2");	// 장부 보기 방식 2 ticked: the c columns carry the settings' titles, as in type 1
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowType3").Checked = true);
		Assert.Equal("자산 증감 금액 부가세", Ui.Run(() => Dw(f).Describe("t_c_total.text c_money_tt1.text c_tax_tt1.text")).Replace("\n", " "));
	}

	// 장부 검색: a saved 101 note of 50,000 + 5,000 recoded key by key: "999" (no code) leaves its amounts, "203"
	// moves them to 비용 (b); 저장 keeps them.
	[Fact]
	public void NoteSearch_RecodeKeepsAmounts()
	{
		Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, notememo, p_no) values ('" + Today + "', '101', '가나상사', '납품', 50000, 5000, 3, ' ', 0)");
		var f = Open<FormMainNoteSearch>("장부 검색");
		string seen = "";
		foreach (var keys in new[] { new[] { Keys.D9, Keys.D9, Keys.D9 }, new[] { Keys.D2, Keys.D0, Keys.D3, Keys.Return } })
		{
			Press(f, 1, "codeid", keys);
			seen += string.Join(" ", new[] { "codeid", "a_money", "a_tax", "b_money", "b_tax" }.Select(c => Cell(f, 1, c))) + ", ";
		}
		Assert.Equal("999 50000 5000 0 0, 203 0 0 50000 5000, ", seen);
		Click(f, "labelSave_Click");
		Assert.Equal("203 0 50000 5000", Db("select codeid || ' ' || a_money || ' ' || b_money || ' ' || b_tax from noteData"));
	}

	// 현금 출납부: add a row, save, copy, Excel, print, delete.
	[Fact]
	public void CashNote_AddSaveCopyExcelPrintDelete()
	{
		var f = Open<FormCashNote>("현금 출납부");
		Click(f, "labelAdd_Click");
		Type(f, "codeid", "101", "notecompany", "가나상사", "notedetail", "현금 매출");
		Ui.Run(() => Dw(f).SetItemDouble(Dw(f).CurrentRow, "a_money", 10000));
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(10000L, Db("select a_cashNoteMoney from noteData where notecompany = '가나상사' and notedetail = '현금 매출'"));
		Assert.Equal(1, Rows(f));
		Click(f, "labelCopy_Click");
		Assert.Equal("복사할 자료를 우선 선택해주십시오.", Last());
		Type(f, "chk", "Y");
		Click(f, "labelCopy_Click");
		Click(f, "labelSave_Click");
		Assert.Equal(2L, Db("select count(*) from noteData where notecompany = '가나상사'"));
		SaveExcel(f);
		Assert.Contains("가나상사", Print(f));
		Ui.Run(() => { for (int i = 1; i <= Dw(f).RowCount; i++) Dw(f).SetItemString(i, "chk", "Y"); });
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from noteData"));
	}

	// 현금 출납부 보기: ledger notes show while linked, only the book's own rows when "not synchronised"; by client; quarter sums.
	[Fact]
	public void CashNote_Filters()
	{
		Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, notememo, p_no) values ('" + Today + "', '101', '가나상사', '납품', 50000, 5000, 3, ' ', 0)");
		Db("insert into clientTable (clientName) values ('다라상사')");
		var f = Open<FormCashNote>("현금 출납부");
		Click(f, "FormCashNote_Activated");	// the client list loads on Activated, which Mono skips at the first showing
		Click(f, "labelAdd_Click");
		Type(f, "codeid", "101", "notecompany", "다라상사", "notedetail", "현금 매출");
		Click(f, "labelSave_Click");
		Assert.Equal("True True", (RowOf(f, "가나상사") > 0) + " " + (RowOf(f, "다라상사") > 0));
		Ui.Run(() => { var c = Ui.Field<ComboBox>(f, "comboBoxClient"); c.SelectedIndex = c.Items.IndexOf("다라상사"); });
		Assert.Equal("False True", (RowOf(f, "가나상사") > 0) + " " + (RowOf(f, "다라상사") > 0));
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxClient").SelectedIndex = 0);
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxNotSyncro").Checked = true);
		Assert.Equal("Y", Db("select notSyncro from setUpTable"));
		Assert.Equal("False True", (RowOf(f, "가나상사") > 0) + " " + (RowOf(f, "다라상사") > 0));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxQuaterSum").Checked = true);
		Assert.Equal(0, Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxMonth").SelectedIndex));
	}

	// 간편 장부: ticking 분기 합계 lists the whole year, unticking it the current month again (the list is read anew each time).
	[Fact]
	public void MainNote_QuaterSumRereads()
	{
		string other = new DateTime(DateTime.Now.Year, DateTime.Now.Month == 1 ? 2 : 1, 1).ToString("yyyyMMdd");
		Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, notememo, p_no) values ('" + Today + "', '101', '이번달', '납품', 1000, 0, 3, ' ', 0)");
		Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, notememo, p_no) values ('" + other + "', '101', '다른달', '납품', 2000, 0, 3, ' ', 0)");
		var f = Open<FormMainNote>("간편 장부");
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxQuaterSum").Checked = true);
		Assert.Equal("True True", (RowOf(f, "이번달") > 0) + " " + (RowOf(f, "다른달") > 0));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxQuaterSum").Checked = false);
		Assert.Equal("True False", (RowOf(f, "이번달") > 0) + " " + (RowOf(f, "다른달") > 0));
	}

	// 현금 출납부 with 이월금 carried each month, whole year: March's carry row holds January's and February's entries (1000 + 2000).
	[Fact]
	public void CashNote_CarryHoldsEveryEntry()
	{
		string year = DateTime.Now.Year.ToString();
		Db("update setUpTable set prevMonthAuto = 'Y'");
		foreach (string note in new[] { "0110', 1000, 1000", "0210', 2000, 2000", "0310', 4000, 4000" })
			Db("insert into noteData (notedate, a_money, a_cashNoteMoney, codeid, notecompany, notedetail, noterecipt, notememo, p_no, cashNoteOnly) values ('" + year + note + ", '101', '가나상사', '현금 매출', 3, ' ', 0, 'Y')");
		var f = Open<FormCashNote>("현금 출납부");
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxMonth").SelectedIndex = 0);
		Assert.Equal(3000.0, Ui.Run(() => { var dw = Dw(f); for (int i = 1; i <= dw.RowCount; i++) if (dw.GetItemString(i, "notedate") == year + "0300") return dw.GetItemDouble(i, "remainedmoney"); return -1; }));
	}

	// 현금 출납부 with 세금계산서 made on save (inputAutoITax): a saved expense (비고 3) to a company not among the clients,
	// its 적요 edited and saved, is stored.
	[Fact]
	public void CashNote_EditExpenseOfUnknownCompanySaves()
	{
		Db("update setUpTable set inputAutoITax = 1");
		Db("insert into noteData (notedate, codeid, notecompany, notedetail, b_money, b_tax, b_cashNoteMoney, noterecipt, notememo, p_no) values ('" + Today + "', '203', '없는상사', '수리비', 10000, 1000, 10000, 3, ' ', 0)");
		var f = Open<FormCashNote>("현금 출납부");
		Edit(Dw(f), RowOf(f, "없는상사"), "notedetail", "수리비 수정");
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다. 수리비 수정", Last() + " " + Db("select notedetail from noteData"));
	}

	// 현금 출납부 삭제 of a checked row beside an unchecked closed (마감) one: the checked row goes, the closed one stays.
	[Fact]
	public void CashNote_DeleteBesideClosedRow()
	{
		foreach (string note in new[] { "'마감상사', 'Y'", "'가나상사', 'N'" })
			Db("insert into noteData (notedate, codeid, a_money, a_cashNoteMoney, noterecipt, notememo, p_no, notedetail, notecompany, protectNote) values ('" + Today + "', '101', 1000, 1000, 3, ' ', 0, '납품', " + note + ")");
		var f = Open<FormCashNote>("현금 출납부");
		int row = RowOf(f, "가나상사");
		Ui.Run(() => Dw(f).SetItemString(row, "chk", "Y"));
		Click(f, "labelDelete_Click");
		Assert.Equal("마감상사", Db("select group_concat(notecompany) from noteData"));
	}

	// 현금 출납부 인쇄 of the month, then of the whole year with 분기 합계: the quarter sums (the group trailer) print again.
	[Fact]
	public void CashNote_PrintQuarterSumsAfterMonth()
	{
		var f = Open<FormCashNote>("현금 출납부");
		Print(f);
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxQuaterSum").Checked = true);
		Print(f);
		Assert.Equal("24", Ui.Run(() => Dw(f, "dw_print").Describe("DataWindow.Trailer.1.Height")));
	}

	// 매입매출장: the period's notes; an open sale (미수) counts only what was paid while "include paid" is on; Excel, print.
	[Fact]
	public void NoteIO_ListIncludePaidExcelPrint()
	{
		Db("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, noterecipt, notememo, p_no, paidMoney) values ('" + Today + "', '101', '가나상사', '납품', 50000, 5000, 3, '미수', 0, 20000)");
		var f = Open<FormMainNoteIO>("매입매출장");
		Assert.Equal(1, Rows(f));
		Assert.Equal(20000.0, Ui.Run(() => Dw(f).GetItemDouble(1, "a_money")));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxIncludePaid").Checked = false);
		Assert.Equal(50000.0, Ui.Run(() => Dw(f).GetItemDouble(1, "a_money")));
		SaveExcel(f);
		Assert.Contains("가나상사", Print(f));
	}
}
