// Note entry screens (issue 7): 거래 입력 (FormInputNote) and the dialogs it opens, 간편 입력 (FormQuickInput).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Sybase.DataWindow;
using Tests.Common;
using Xunit;
using Main = millionaireMain.millionaireMain;

public class NoteEntryTests : IDisposable
{
	Main main;
	FormInputNote f;

	public NoteEntryTests()
	{
		Screens.Reset();
		main = Screens.Start();
		f = Screens.Open<FormInputNote>(main, "거래 입력");
	}

	public void Dispose() { Screens.Close(main); }

	static object Db(string sql, string file = "Millionaire.dtz") { return Screens.Scalar(file, sql); }

	static long Count(string sql, string file = "Millionaire.dtz") { return Convert.ToInt64(Db(sql, file)); }

	T C<T>(string name) { return Ui.Field<T>(f, name); }

	void Click(object form, string handler) { Ui.Run(() => { Ui.Call(form, handler); Ui.Pump(50); }); }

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

	// 거래 입력: a sale with a receipt line, a tax invoice and a stock-out, on a date picked in the calendar.
	[Fact]
	public void InputNote_SaveWithDetailTaxAndStock()
	{
		DateTime day = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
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
		});
		Click(f, "labelSave_Click");

		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		Assert.Equal(day.ToString("yyyyMMdd"), Db("select notedate from noteData where notecompany = '가나상사' and a_money = 100000 and a_tax = 10000"));
		long noteNo = Convert.ToInt64(Db("select max(noteNo) from noteData"));
		Assert.Equal(1, Count("select count(*) from stockOutTable where st_name = '볼펜' and noteNo = " + noteNo));
		Assert.Equal(1, Count("select count(*) from taxAccountTable where noteNo = " + noteNo, "taxAccount.dtz"));
		Assert.Equal(1, Count("select count(*) from detailReceiptInNoteTable where ac_stock = '볼펜' and noteNo = " + noteNo));
		Assert.Equal(1, Count("select count(*) from detailTradeSpecificationTable d join tradeSpecificationTable t on d.ts_no = t.ts_no "
			+ "where t.noteNo = " + noteNo + " and t.cp_name = '가나상사' and t.totalmoney = 110000 and d.ac_stock = '볼펜'", "tradeAndEstimate.dtz"));
		Assert.Equal("가나상사", Ui.Run(() => C<DataWindowControl>("dw_list").GetItemString(1, "notecompany")));
	}

	// 거래 입력: saving without an account gets the code's own message and stores nothing.
	[Fact]
	public void InputNote_SaveWithoutAccountIsRefused()
	{
		Enter("", "가나상사", "계정 없음", "5,000");
		Click(f, "labelSave_Click");
		Assert.StartsWith("계정이 올바르게 선택되지 않았습니다.", Ui.Messages.Last());
		Assert.Equal(0, Count("select count(*) from noteData"));
	}

	// 거래 입력: search by client, sort, select all, copy to a date, delete the checked note.
	[Fact]
	public void InputNote_SearchSelectCopyDelete()
	{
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
		Ui.OnDialog = d => { if (!(d is FormSetCopyDate)) return false; Ui.Call(d, "button1_Click"); return true; };
		Click(f, "labelCopy_Click");
		Assert.Equal(4, Ui.Run(() => dw.RowCount));
		Assert.StartsWith("화면상으로만 복사를 하였습니다.", Ui.Messages.Last());

		Click(f, "labelAdd_Click");     // F9: the list is read again and the copies go
		Ui.Run(() => { for (int i = 1; i <= dw.RowCount; i++) dw.SetItemString(i, "chk", dw.GetItemString(i, "notecompany") == "가나상사" ? "Y" : "N"); });
		Click(f, "labelDelete_Click");
		Assert.Equal(1, Count("select count(*) from noteData"));
		Assert.Equal("다라상회", Db("select notecompany from noteData"));
	}

	// 거래 입력: add a client, an account and a project from the screen's own buttons.
	[Fact]
	public void InputNote_AddClientCodeProject()
	{
		Ui.OnDialog = d =>
		{
			if (d is FormQuickClientRegister)
			{
				Ui.Field<TextBox>(d, "textBoxClientName").Text = "새 거래처";
				Ui.Field<ComboBox>(d, "comboBoxClientType").SelectedIndex = 1;
			}
			else if (d is FormQuickCodeManager)
			{
				Ui.Field<TextBox>(d, "textBoxCodeID").Text = "220";
				Ui.Field<TextBox>(d, "textBoxCodeName").Text = "교육훈련비";
			}
			else return false;
			Ui.Call(d, "buttonSave_Click");
			return true;
		};
		Click(f, "buttonAddClient_Click");
		Click(f, "buttonAddCode_Click");
		Assert.Equal("매출", Db("select clientType from clientTable where clientName = '새 거래처'"));
		Assert.Equal("2", Db("select codeType from codeManager where codeid = '220' and codename = '교육훈련비'"));
		Assert.Contains("교육훈련비", Ui.Run(() => C<ComboBox>("comboBoxCode").Items.Cast<object>().Select(o => o.ToString()).ToList()));

		// FormQuickProjectManager: add and save a project, then delete it.
		Ui.OnDialog = d =>
		{
			if (!(d is FormQuickProjectManager)) return false;
			var list = Ui.Field<DataWindowControl>(d, "dw_list");
			Ui.Call(d, "labelAdd_Click");
			list.SetItemString(list.RowCount, "p_name", "신규 매장");
			list.SetItemString(list.RowCount, "p_status", "Y");
			Ui.Call(d, "labelSave_Click");
			d.Close();
			return true;
		};
		Click(f, "buttonAddProject_Click");
		Assert.Equal(1, Count("select count(*) from projectManager where p_name = '신규 매장' and p_visible = 'Y'"));
		Assert.Contains("신규 매장", Ui.Run(() => C<ComboBox>("comboBoxProject").Items.Cast<object>().Select(o => o.ToString()).ToList()));

		Ui.OnDialog = d =>
		{
			if (!(d is FormQuickProjectManager)) return false;
			var list = Ui.Field<DataWindowControl>(d, "dw_list");
			int row = Enumerable.Range(1, list.RowCount).First(r => list.GetItemString(r, "p_name") == "신규 매장");
			list.SetRow(row);
			Ui.Call(d, "labelDelete_Click");
			d.Close();
			return true;
		};
		Click(f, "buttonAddProject_Click");
		Assert.Equal("N", Db("select p_visible from projectManager where p_name = '[신규 매장]'"));
	}

	// 거래 입력 -> 엑셀에서 가져오기 (FormNoteDataFromExcel): pick the file, read it, map the columns, save its rows as notes.
	[Fact]
	public void InputNote_NotesFromExcel()
	{
		string file = Path.Combine(Path.GetTempPath(), "notes-" + Guid.NewGuid().ToString("N") + ".xls");
		File.WriteAllText(file, "<table><tr><td>날짜</td><td>거래처</td><td>내용</td><td>수입</td><td>비고</td></tr>"
			+ "<tr><td>" + DateTime.Now.ToString("yyyyMMdd") + "</td><td>엑셀상사</td><td>엑셀 매출</td><td>11,000</td><td>세금계산서</td></tr></table>");
		Ui.OnDialog = d =>
		{
			if (!(d is FormNoteDataFromExcel)) return false;
			Ui.Field<OpenFileDialog>(d, "openFileDialog1").FileName = file;
			Ui.OnDialog = o => { o.DialogResult = DialogResult.OK; return true; };
			Ui.Call(d, "buttonReadExcel_Click");
			Ui.Field<ComboBox>(d, "comboBoxDate").SelectedIndex = 1;
			Ui.Field<ComboBox>(d, "comboBoxClient").SelectedIndex = 2;
			Ui.Field<ComboBox>(d, "comboBoxMemo").SelectedIndex = 3;
			Ui.Field<ComboBox>(d, "comboBoxIncome").SelectedIndex = 4;
			Ui.Field<ComboBox>(d, "comboBoxReceipt").SelectedIndex = 5;
			Ui.Call(d, "buttonExcel_Click");
			d.Close();
			return true;
		};
		Click(f, "labelFromExcel_Click");
		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		Assert.Equal(1, Count("select count(*) from noteData where notecompany = '엑셀상사' and a_money = 10000 and a_tax = 1000 and noterecipt = 3"));
		Assert.Equal("엑셀상사", Ui.Run(() => C<DataWindowControl>("dw_list").GetItemString(1, "notecompany")));
	}
}
