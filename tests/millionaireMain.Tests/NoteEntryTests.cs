// Note entry screens: 전표 입력 (FormInputNote, 거래 입력) and the dialogs it opens, 간편 입력 (FormQuickInput).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Sybase.DataWindow;
using Tests.Common;
using Xunit;

public class NoteEntryTests : ScreenTests
{
	FormInputNote input;

	public NoteEntryTests() { Start(); }

	// 전표 입력 as the menu opens it (opened before any Ui.Run that reads it)
	FormInputNote f { get { return input ?? (input = Screens.Open<FormInputNote>(main, "전표 입력")); } }

	static long Count(string sql, string file = "Millionaire.dtz") { return Convert.ToInt64(Db(sql, file)); }

	T C<T>(string name) { return Ui.Field<T>(f, name); }

	// Works a dialog of type T once its modal loop runs (so its own messages get answered); other dialogs (file) get OK.
	static void OnDialog<T>(Action<T> work) where T : Form
	{
		var done = new System.Collections.Generic.HashSet<Form>();
		Ui.OnDialog = d =>
		{
			if (!(d is T)) { d.DialogResult = DialogResult.OK; return true; }
			if (done.Add(d)) d.BeginInvoke(new Action(() => { work((T)d); d.Close(); }));
			return true;
		};
	}

	// Types an entry as a user does: account, client, memo, total; the VAT split follows the total.
	void Enter(string code, string client, string memo, string total)
	{
		Ui.Run(() =>
		{
			C<TextBox>("textBoxCode").Text = code;
			C<TextBox>("textBoxClient").Text = client;
			C<TextBox>("textBoxNoteMemo").Text = memo;
			C<TextBox>("textBoxMoney").Text = total;
			Ui.Call(f, "calculMoney");
		});
	}

	// 전표 입력: a sale with a receipt line, a tax invoice and a stock-out, on a date picked in the calendar; it shows in 간편 장부.
	[Fact]
	public void InputNote_SaveWithDetailTaxAndStock()
	{
		Assert.NotNull(f);
		DateTime day = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
		Db("insert into clientTable (clientName, clientSn, cRepresent) values ('가나상사', '1234567890', '김가나')");
		Ui.Run(() =>
		{
			C<MonthCalendar>("monthCalendarDate").SetDate(day);
			Ui.Call(f, "monthCalendarDate_DateSelected", f, new DateRangeEventArgs(day, day));
			C<CheckBox>("checkBoxAutoVat").Checked = true;
			C<RadioButton>("radioButtonCreateReceiptYes").Checked = true;
			C<CheckBox>("checkBoxCreateStockOutput").Checked = true;
			C<ComboBox>("comboBoxReceipt").SelectedIndex = 3;
			C<ComboBox>("comboBoxStock").Text = "볼펜";
			C<TextBox>("textBoxNoteAmount").Text = "10";
			C<TextBox>("textBoxNoteEach").Text = "11,000";
		});
		Enter("101", "가나상사", "볼펜 판매", "110,000");
		Assert.Equal("100,000", Ui.Run(() => C<TextBox>("textBoxPureMoney").Text));
		Assert.Equal("10,000", Ui.Run(() => C<TextBox>("textBoxVat").Text));
		Ui.Run(() =>
		{
			C<CheckBox>("checkBoxExpandReceiptMenu").Checked = true;
			Ui.Call(f, "labelAddDetail_Click");
			var dw = C<DataWindowControl>("dw_detail");
			dw.SetItemString(1, "dstock", "볼펜");
			dw.SetItemString(1, "dsize", "자루");
			dw.SetItemDouble(1, "damount", 10);
			dw.SetItemDouble(1, "deach", 10000);
			dw.SetItemDouble(1, "dpay", 100000);
			dw.SetItemDouble(1, "dvat", 10000);
			Ui.Call(f, "labelAddDetail_Click");
			dw.SetItemString(2, "dstock", "지우개");
			dw.SetItemDouble(2, "dpay", 5000);
			dw.SetItemDouble(2, "dvat", 500);
			dw.SetRow(2);
			Ui.Call(f, "labelDeleteDetail_Click");
		});
		Assert.Equal("110,000", Ui.Run(() => C<TextBox>("textBoxMoney").Text));
		Click(f, "labelSave_Click");

		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		Assert.Equal(day.ToString("yyyyMMdd"), Db("select notedate from noteData where notecompany = '가나상사' and a_money = 100000 and a_tax = 10000"));
		long noteNo = Convert.ToInt64(Db("select max(noteNo) from noteData"));
		Assert.Equal(1, Count("select count(*) from stockOutTable where st_name = '볼펜' and noteNo = " + noteNo));
		Assert.Equal(1, Count("select count(*) from taxAccountTable where cp_name = '가나상사' and ta_no = " + Db("select ta_no from noteData where noteNo = " + noteNo), "taxAccount.dtz"));
		Assert.Equal(1, Count("select count(*) from detailReceiptInNoteTable where ac_stock = '볼펜' and noteNo = " + noteNo));
		Assert.Equal(1, Count("select count(*) from detailTradeSpecificationTable d join tradeSpecificationTable t on d.ts_no = t.ts_no "
			+ "where t.noteNo = " + noteNo + " and t.cp_name = '가나상사' and t.totalmoney = 110000 and d.ac_stock = '볼펜'", "tradeAndEstimate.dtz"));
		Assert.Equal("가나상사", Ui.Run(() => C<DataWindowControl>("dw_list").GetItemString(1, "notecompany")));

		var ledger = Ui.Field<DataWindowControl>(Screens.Open<FormMainNote>(main, "간편 장부"), "dw_list");
		Assert.Contains("가나상사", Ui.Run(() => Enumerable.Range(1, ledger.RowCount).Select(r => ledger.GetItemString(r, "notecompany")).ToList()));
	}

	// 전표 입력: a sale with a tax invoice, edited after a later sale made its own invoice: the edited total reaches the sale's own
	// invoice, and the sale stays linked to it (not to the newest one).
	[Fact]
	public void InputNote_EditUpdatesItsOwnInvoice()
	{
		Assert.NotNull(f);
		Db("insert into clientTable (clientName, clientSn, cRepresent) values ('가나상사', '1234567890', '김가나')");
		Db("insert into clientTable (clientName, clientSn, cRepresent) values ('다라상회', '2345678901', '이다라')");
		DateTime day = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
		Ui.Run(() =>
		{
			C<MonthCalendar>("monthCalendarDate").SetDate(day);
			Ui.Call(f, "monthCalendarDate_DateSelected", f, new DateRangeEventArgs(day, day));
			C<CheckBox>("checkBoxAutoVat").Checked = true;
			C<RadioButton>("radioButtonCreateReceiptYes").Checked = true;
			C<ComboBox>("comboBoxReceipt").SelectedIndex = 3;
		});
		Enter("101", "가나상사", "첫 거래", "110,000");
		Click(f, "labelSave_Click");
		Ui.Run(() => C<ComboBox>("comboBoxReceipt").SelectedIndex = 3);
		Enter("101", "다라상회", "둘째 거래", "220,000");
		Click(f, "labelSave_Click");
		object taNo = Db("select ta_no from noteData where notecompany = '가나상사'");
		Assert.Equal(2, Count("select count(*) from taxAccountTable", "taxAccount.dtz"));

		var dw = C<DataWindowControl>("dw_list");
		Ui.Run(() => { dw.SetRow(Enumerable.Range(1, dw.RowCount).First(r => dw.GetItemString(r, "notecompany") == "가나상사")); Ui.Call(f, "dw_list_MouseUp"); });
		Enter("101", "가나상사", "첫 거래", "330,000");
		Click(f, "labelSave_Click");

		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		Assert.Equal(taNo, Db("select ta_no from noteData where notecompany = '가나상사'"));
		Assert.Equal(330000L, Convert.ToInt64(Db("select totalmoney from taxAccountTable where ta_no = " + taNo, "taxAccount.dtz")));
		Assert.Equal(2, Count("select count(*) from taxAccountTable", "taxAccount.dtz"));
	}

	// Key by key as a user types: each character goes into the edit box at its caret (an EditChanged each time).
	static void TypeKeys(DataWindowControl dw, int row, string col, string text)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(dw, "Grid");
			grid.CurrentCell = grid[col, row - 1];
			grid.BeginEdit(true);
			foreach (char c in text) ((TextBox)grid.EditingControl).SelectedText = c.ToString();
			grid.EndEdit();
		});
	}

	// 전표 입력 세부 내역: a line typed as 2 x 150,000 gets 300,000 and 30,000 VAT; changing the quantity to 3 recomputes it.
	[Fact]
	public void InputNote_DetailLineAmounts()
	{
		var dw = C<DataWindowControl>("dw_detail");
		Func<string> totals = () => Ui.Run(() => C<TextBox>("textBoxPureMoney").Text + " " + C<TextBox>("textBoxVat").Text);
		Ui.Run(() => { C<CheckBox>("checkBoxCalculVat").Checked = true; C<CheckBox>("checkBoxExpandReceiptMenu").Checked = true; Ui.Call(f, "labelAddDetail_Click"); });
		TypeKeys(dw, 1, "damount", "2");
		TypeKeys(dw, 1, "deach", "150000");
		Assert.Equal("300,000 30,000", totals());
		Edit(dw, 1, "damount", "3");
		Assert.Equal("450,000 45,000", totals());
		Edit(dw, 1, "dvat", "0");	// an amount typed over: the totals take it
		Assert.Equal("450,000 0", totals());
	}

	// 전표 입력: saving without an account gets the code's own message and stores nothing.
	[Fact]
	public void InputNote_SaveWithoutAccountIsRefused()
	{
		Assert.NotNull(f);
		Enter("", "가나상사", "계정 없음", "5,000");
		Click(f, "labelSave_Click");
		Assert.StartsWith("계정이 올바르게 선택되지 않았습니다.", Ui.Messages.Last());
		Assert.Equal(0, Count("select count(*) from noteData"));
	}

	// 전표 입력: search by client, sort, select all, copy to a date, delete the checked note.
	[Fact]
	public void InputNote_SearchSelectCopyDelete()
	{
		Assert.NotNull(f);
		Enter("101", "가나상사", "첫 거래", "11,000");
		Click(f, "labelSave_Click");
		Enter("201", "다라상회", "둘째 거래", "22,000");
		Click(f, "labelSave_Click");
		var dw = C<DataWindowControl>("dw_list");
		Assert.Equal(2, Ui.Run(() => dw.RowCount));

		Ui.Run(() => { C<ComboBox>("comboBoxType").SelectedIndex = 1; C<TextBox>("textBoxData").Text = "다라"; });
		Click(f, "labelSearchSort_Click");
		Assert.Equal("다라상회", Ui.Run(() => dw.RowCount == 1 ? dw.GetItemString(1, "notecompany") : "rows: " + dw.RowCount));
		Click(f, "labelResetSearch_Click");
		Ui.Run(() => C<CheckBox>("checkBoxSortDesc").Checked = true);
		Assert.Equal("다라상회", Ui.Run(() => dw.GetItemString(1, "notecompany")));

		Ui.Run(() => C<CheckBox>("checkBoxSelectAll").Checked = true);
		OnDialog<FormSetCopyDate>(d => Ui.Call(d, "button1_Click"));
		Click(f, "labelCopy_Click");
		Assert.Equal(4, Ui.Run(() => dw.RowCount));
		Assert.StartsWith("화면상으로만 복사를 하였습니다.", Ui.Messages.Last());

		Click(f, "labelAdd_Click");     // F9: the list is read again and the copies go
		Ui.Run(() => { for (int i = 1; i <= dw.RowCount; i++) dw.SetItemString(i, "chk", dw.GetItemString(i, "notecompany") == "가나상사" ? "Y" : "N"); });
		Click(f, "labelDelete_Click");
		Assert.Equal(1, Count("select count(*) from noteData"));
		Assert.Equal("다라상회", Db("select notecompany from noteData"));
	}

	// 전표 입력: add a client, an account, a project and a stock from the screen's own buttons.
	[Fact]
	public void InputNote_AddClientCodeProject()
	{
		Assert.NotNull(f);
		OnDialog<FormQuickClientRegister>(d =>
		{
			Ui.Field<TextBox>(d, "textBoxClientName").Text = "새 거래처";
			Ui.Field<ComboBox>(d, "comboBoxClientType").SelectedIndex = 1;
			Ui.Call(d, "buttonSave_Click");
		});
		Click(f, "buttonAddClient_Click");
		OnDialog<FormQuickCodeManager>(d =>
		{
			Ui.Field<TextBox>(d, "textBoxCodeID").Text = "220";
			Ui.Field<TextBox>(d, "textBoxCodeName").Text = "교육훈련비";
			Ui.Call(d, "buttonSave_Click");
		});
		Click(f, "buttonAddCode_Click");
		Assert.Equal("매출", Db("select clientType from clientTable where clientName = '새 거래처'"));
		Assert.Equal("2", Db("select codeType from codeManager where codeid = '220' and codename = '교육훈련비'"));
		Assert.Contains("교육훈련비", Ui.Run(() => C<ComboBox>("comboBoxCode").Items.Cast<object>().Select(o => o.ToString()).ToList()));

		// FormQuickProjectManager: add and save a project, then delete it.
		OnDialog<FormQuickProjectManager>(d =>
		{
			var list = Ui.Field<DataWindowControl>(d, "dw_list");
			Ui.Call(d, "labelAdd_Click");
			list.SetItemString(list.RowCount, "p_name", "신규 매장");
			list.SetItemString(list.RowCount, "p_status", "Y");
			Ui.Call(d, "labelSave_Click");
		});
		Click(f, "buttonAddProject_Click");
		Assert.Equal(1, Count("select count(*) from projectManager where p_name = '신규 매장' and p_visible = 'Y'"));
		Assert.Contains("신규 매장", Ui.Run(() => C<ComboBox>("comboBoxProject").Items.Cast<object>().Select(o => o.ToString()).ToList()));

		OnDialog<FormQuickProjectManager>(d =>
		{
			var list = Ui.Field<DataWindowControl>(d, "dw_list");
			int row = Enumerable.Range(1, list.RowCount).First(r => list.GetItemString(r, "p_name") == "신규 매장");
			list.SetRow(row);
			Ui.Call(d, "labelDelete_Click");
		});
		Click(f, "buttonAddProject_Click");
		Assert.Equal("N", Db("select p_visible from projectManager where p_name = '[신규 매장]'"));

		Click(f, "buttonAddStock_Click");
		Assert.Single(Ui.Run(() => main.MdiChildren.OfType<FormStockRegister>().ToList()));
	}

	// 전표 입력 -> 엑셀에서 가져오기 (FormNoteDataFromExcel): pick the file, read it, map the columns, save its rows as notes.
	[Fact]
	public void InputNote_NotesFromExcel()
	{
		Assert.NotNull(f);
		string file = Path.Combine(Path.GetTempPath(), "notes-" + Guid.NewGuid().ToString("N") + ".xls");
		File.WriteAllText(file, "<table><tr><td>날짜</td><td>거래처</td><td>내용</td><td>수입</td><td>비고</td></tr>"
			+ "<tr><td>" + DateTime.Now.ToString("yyyyMMdd") + "</td><td>엑셀상사</td><td>엑셀 매출</td><td>11,000</td><td>세금계산서</td></tr></table>");
		OnDialog<FormNoteDataFromExcel>(d =>
		{
			Ui.Field<OpenFileDialog>(d, "openFileDialog1").FileName = file;
			Ui.Call(d, "buttonReadExcel_Click");
			Ui.Field<ComboBox>(d, "comboBoxDate").SelectedIndex = 1;
			Ui.Field<ComboBox>(d, "comboBoxClient").SelectedIndex = 2;
			Ui.Field<ComboBox>(d, "comboBoxMemo").SelectedIndex = 3;
			Ui.Field<ComboBox>(d, "comboBoxIncome").SelectedIndex = 4;
			Ui.Field<ComboBox>(d, "comboBoxReceipt").SelectedIndex = 5;
			Ui.Call(d, "buttonExcel_Click");
		});
		Click(f, "labelFromExcel_Click");
		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		Assert.Equal(1, Count("select count(*) from noteData where notecompany = '엑셀상사' and a_money = 10000 and a_tax = 1000 and noterecipt = 3"));
		Assert.Equal("엑셀상사", Ui.Run(() => C<DataWindowControl>("dw_list").GetItemString(1, "notecompany")));
	}

	// 간편 장부 -> 간편 입력 (FormQuickInput): add a client and an account, enter one sale with auto VAT and a receipt type,
	// save (the saved notice shows, then hides), and take the memo back from the previous entries.
	[Fact]
	public void QuickInput_SaveWithNoticeAndPreviousMemo()
	{
		var note = Screens.Open<FormMainNote>(main, "간편 장부");
		Click(note, "labelEasyInout_Click");
		var q = Ui.Field<FormQuickInput>(note, "iform_qucikInput");
		OnDialog<FormQuickClientRegister>(d => { Ui.Field<TextBox>(d, "textBoxClientName").Text = "간편상사"; Ui.Call(d, "buttonSave_Click"); });
		Click(q, "button6_Click");
		OnDialog<FormQuickCodeManager>(d =>
		{
			Ui.Field<TextBox>(d, "textBoxCodeID").Text = "103";
			Ui.Field<TextBox>(d, "textBoxCodeName").Text = "용역 매출";
			Ui.Field<ComboBox>(d, "comboBoxCodeType").SelectedIndex = 0;
			Ui.Call(d, "buttonSave_Click");
		});
		Click(q, "buttonAddCode_Click");
		Ui.Run(() =>
		{
			Ui.Field<RadioButton>(q, "radioButtonVatNo").Checked = true;
			Ui.Field<ComboBox>(q, "comboBoxReceipt").SelectedIndex = 1;
			Ui.Field<TextBox>(q, "textBoxCode").Text = "용역 매출";
			Ui.Field<TextBox>(q, "textBoxClient").Text = "간편상사";
			Ui.Field<TextBox>(q, "textBoxMemo").Text = "간편 매출";
			Ui.Field<TextBox>(q, "textBoxMoney").Text = "22,000";
			Ui.Call(q, "calculMoney");
		});
		Assert.Equal("2,000", Ui.Run(() => Ui.Field<TextBox>(q, "textBoxVat").Text));
		Click(q, "buttonSave_Click");

		Assert.Equal(1, Count("select count(*) from noteData where codeid = '103' and notecompany = '간편상사' and notedetail = '간편 매출' and a_money = 20000 and a_tax = 2000 and noterecipt = 1"));
		var notice = Ui.Field<Form>(q, "iform_notice");
		Assert.True(Ui.Run(() => notice.Visible));
		Ui.Run(() => Ui.Pump(2000));
		Assert.False(Ui.Run(() => notice.Visible));

		Ui.Run(() =>
		{
			Ui.Call(q, "buttonPreviousMemo_Click");
			Ui.Field<DataWindowControl>(q, "dw_notememo_mini").SetRow(1);
			Ui.Call(q, "dw_notememo_mini_MouseUp");
		});
		Assert.Equal("간편 매출", Ui.Run(() => Ui.Field<TextBox>(q, "textBoxMemo").Text));
	}

	// 간편 장부 closed with two new rows, the caret in the second one's 부가세: the grid, taken down, raises no row or item change
	// (the screen's handlers would open the client list there, against a main window it no longer has); no message, no exception.
	[Fact]
	public void MainNote_CloseWithUnsavedRows()
	{
		var note = Screens.Open<FormMainNote>(main, "간편 장부");
		var dw = Dw(note);
		Click(note, "labelAdd_Click");
		Edit(dw, 1, "notecompany", "가나상사");
		Click(note, "labelAdd_Click");
		Edit(dw, 2, "notecompany", "다라상사");
		Edit(dw, 2, "a_tax", "1000");
		Ui.Run(() => { note.Close(); Ui.Pump(200); });
		Assert.Empty(Ui.Messages);
		Assert.Empty(Ui.Run(() => main.MdiChildren));
	}
}
