// Business document screens: 발주서, 입금표, 거래명세서, 작업 지시서, 회의 일지, 시장 조사.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using ItemChangedEventArgs = Sybase.DataWindow.ItemChangedEventArgs;
using Tests.Common;
using Xunit;

public class DocumentTests : ScreenTests
{
	public DocumentTests() { Start(); }

	// A data file as the program keeps it (write-ahead log): readable while a screen still holds its connection open.
	static new object Db(string file, string sql)
	{
		using (var c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(Application.StartupPath, file) + ";Journal Mode=WAL"))
		{
			c.Open();
			using (var cmd = new Mono.Data.Sqlite.SqliteCommand(sql, c)) return cmd.ExecuteScalar();
		}
	}

	// Types a value into a grid cell as the user does: the value, then the grid's ItemChanged through the form's handler.
	static void Type(Form f, string dw, string handler, int row, string col, string value)
	{
		Ui.Run(() =>
		{
			Dw(f, dw).SetItemString(row, col, value);
			var args = (ItemChangedEventArgs)Activator.CreateInstance(typeof(ItemChangedEventArgs),
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null,
				new object[] { row, col, value }, null);
			Ui.Call(f, handler, Dw(f, dw), args);
		});
	}

	// A real .xls keeps its text as UTF-16.
	static bool XlsHolds(string file, string text)
	{
		string bytes = BitConverter.ToString(File.ReadAllBytes(file)), want = BitConverter.ToString(System.Text.Encoding.Unicode.GetBytes(text));
		return bytes.Contains(want);
	}

	// What went to the printer stand-in.
	static new string Print(Form f, string handler)
	{
		string dir = Path.Combine(Application.StartupPath, "print");
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Click(f, handler);
		return string.Join("\n", Directory.GetFiles(dir).Select(File.ReadAllText));
	}

	// 거래명세서: a new statement with two lines, totals, save, copy, tax invoice, Excel, prints, bank account, delete.
	[Fact]
	public void TradeSpecification_SaveCopyTaxExcelPrintDelete()
	{
		Db("Millionaire.dtz", "update companyInformation set cm_owner = '홍길동', cm_bankaccount = '국민 123-45'");
		var f = Screens.Open<FormTradeSpecificationOutput>(main, "거래명세서");
		Assert.Empty(Ui.Messages);
		Assert.Equal(4, Ui.Run(() => Dw(f, "dw_detail2").RowCount));
		Assert.Equal("홍길동", Ui.Run(() => Dw(f, "dw_detail1").GetItemString(1, "cm_owner")));
		Ui.Run(() => Ui.Field<RadioButton>(f, "radioButtonVAT2").Checked = true);	// 부가세 별도
		Assert.Equal(1L, Db("Millionaire.dtz", "select taxAccountVAT from setUpTable"));
		Type(f, "dw_detail1", "dw_detail_ItemChanged", 1, "cp_name", "가나상사");
		Ui.Run(() => { Dw(f, "dw_detail1").SetItemString(1, "cp_register", "1234567890"); });
		Ui.Run(() => Dw(f, "dw_detail2").SetRow(4));
		Click(f, "labelDeleteLine_Click");
		Ui.Run(() => Dw(f, "dw_detail2").SetRow(3));
		Click(f, "labelDeleteLine_Click");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_stock1", "볼펜");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_each1", "1000");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_amount1", "3");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 2, "ac_stock1", "공책");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 2, "ac_each1", "500");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 2, "ac_amount1", "2");
		Assert.Equal(4400, Ui.Run(() => Dw(f, "dw_detail1").GetItemDouble(1, "totalmoney")));
		Click(f, "buttonSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(4400L, Db("tradeAndEstimate.dtz", "select totalmoney from tradeSpecificationTable where cp_name = '가나상사'"));
		Assert.Equal(2L, Db("tradeAndEstimate.dtz", "select count(*) from detailTradeSpecificationTable"));
		Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		Click(f, "labelCopy_Click");
		Assert.Equal("복사하였습니다.", Last());
		Assert.Equal(2, Ui.Run(() => Dw(f, "dw_list").RowCount));
		Click(f, "labelToTax_Click");
		Assert.Equal(4400L, Db("taxAccount.dtz", "select totalmoney from taxAccountTable where cp_name = '가나상사'"));
		Assert.True(XlsHolds(SaveExcel(f, "labelExcelDetail_Click"), "가나상사"));
		Assert.Contains("공책", Print(f, "labelPrintDetail_Click"));
		Ui.Run(() => Ui.Field<RadioButton>(f, "radioButtonPage1").Checked = true);
		Assert.Contains("공책", Print(f, "labelPrintDetail_Click"));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowBankAccount").Checked = true);
		Assert.StartsWith("국민 123-45", Ui.Run(() => Dw(f, "dw_detail3").GetItemString(1, "t_memo")));
		Click(f, "buttonDelete_Click");
		Assert.Equal("선택된 거래 명세서를 삭제하였습니다.", Last());
		Assert.Equal(1L, Db("tradeAndEstimate.dtz", "select count(*) from tradeSpecificationTable"));
		Ui.Run(() => Ui.Call(Ui.Field<object>(f, "oleDbConnection3"), "Close"));	// the screen keeps it open until the program ends
	}

	// 거래명세서: with two earlier statements listed, a new one saved is the one shown and selected (the list is
	// newest first), and 세금계산서로 생성 issues the invoice for its client and amounts.
	[Fact]
	public void TradeSpecification_NewSavedIsShownAndInvoiced()
	{
		var f = Screens.Open<FormTradeSpecificationOutput>(main, "거래명세서");
		Ui.Run(() => Ui.Field<RadioButton>(f, "radioButtonVAT2").Checked = true);	// 부가세 별도
		Type(f, "dw_detail1", "dw_detail_ItemChanged", 1, "cp_name", "북해상회");
		Click(f, "buttonSave_Click");
		Click(f, "labelCopy_Click");
		var y = DateTime.Today.AddDays(-1);
		Db("tradeAndEstimate.dtz", "update tradeSpecificationTable set ac_year = '" + y.ToString("yyyy") + "', ac_month = '" + y.ToString("MM") + "', ac_day = '" + y.ToString("dd") + "'");
		Ui.Run(() => Ui.Field<DateTimePicker>(f, "dateTimePickerFrom").Value = y);
		Click(f, "buttonAdd_Click");
		Type(f, "dw_detail1", "dw_detail_ItemChanged", 1, "cp_name", "남해유통");
		Ui.Run(() => Dw(f, "dw_detail1").SetItemString(1, "cp_register", "1234567890"));
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_each1", "1000");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_amount1", "3");
		Click(f, "buttonSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(3, Ui.Run(() => Dw(f).RowCount));
		Assert.Equal(new[] { "남해유통", "남해유통" }, Ui.Run(() => new[] { Dw(f).GetItemString(Dw(f).CurrentRow, "cp_name"), Dw(f, "dw_detail1").GetItemString(1, "cp_name") }));
		Assert.Equal(new[] { Ui.Run(() => Dw(f).CurrentRow) }, Ui.Run(() => Enumerable.Range(1, Dw(f).RowCount).Where(r => (bool)Ui.Call(Dw(f), "IsSelected", r)).ToArray()));
		Click(f, "labelToTax_Click");
		Assert.Equal("남해유통 3300", Db("taxAccount.dtz", "select group_concat(cp_name || ' ' || totalmoney) from taxAccountTable"));
		Ui.Run(() => Ui.Call(Ui.Field<object>(f, "oleDbConnection3"), "Close"));	// the screen keeps it open until the program ends
	}

	// 발주서: new order with the company's details and a line, save, list, search, sort, VAT, Excel, prints, delete.
	[Fact]
	public void OrderOutput_SaveSearchVatExcelPrintDelete()
	{
		Db("Millionaire.dtz", "update companyInformation set cm_owner = '홍길동'");
		var f = Screens.Open<FormOrderOutput>(main, "발주서");
		Click(f, "buttonAdd_Click");
		Assert.Equal("홍길동", Ui.Run(() => Dw(f, "dw_detail").GetItemString(1, "cm_owner")));
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "cp_name", "가나상사");
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_stock1", "볼펜");
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_each1", "1000");
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_amount1", "3");
		Click(f, "buttonSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal("볼펜", Db("orderOutput.dtz", "select od_stock1 from orderOutputTable where cp_name = '가나상사'"));
		Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		Ui.Run(() => { Ui.Field<ComboBox>(f, "comboBoxSearch").SelectedIndex = 1; Ui.Field<TextBox>(f, "textBoxSearch").Text = "없는상사"; });
		Click(f, "labelSearch_Click");
		Assert.Equal(0, Ui.Run(() => Dw(f, "dw_list").RowCount));
		Ui.Run(() => Ui.Field<TextBox>(f, "textBoxSearch").Text = "");
		Click(f, "labelSearch_Click");
		Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		Ui.Run(() => Ui.Field<RadioButton>(f, "radioButtonVAT1").Checked = true);
		Assert.True(XlsHolds(SaveExcel(f, "labelExcelDetail_Click"), "가나상사"));
		Assert.Contains("가나상사", Print(f, "labelPrint_Click_1"));
		Assert.Contains("볼펜", Print(f, "labelPrintDetail_Click"));
		Click(f, "buttonDelete_Click");
		Assert.Equal("선택된 발주서를 삭제하였습니다.", Last());
		Assert.Equal(0L, Db("orderOutput.dtz", "select count(*) from orderOutputTable"));
	}

	// 발주서: VAT 포함 picked, the screen closed and opened again: VAT 포함 is still picked; the same for VAT 별도.
	[Fact]
	public void OrderOutput_VatKeptOnReopen()
	{
		foreach (var vat in new[] { "radioButtonVAT1", "radioButtonVAT2" })
		{
			var f = Screens.Open<FormOrderOutput>(main, "발주서");
			Ui.Run(() => Ui.Field<RadioButton>(f, vat).Checked = true);
			Ui.Run(() => f.Close());
			f = Screens.Open<FormOrderOutput>(main, "발주서");
			Assert.True(Ui.Run(() => Ui.Field<RadioButton>(f, vat).Checked), vat);
			Ui.Run(() => f.Close());
		}
	}

	// 발주서: a registered item picked on line 10 fills line 10's price, size and unit, not line 1's; a quantity and a unit
	// price emptied again count as 0.
	[Fact]
	public void OrderOutput_StockOnLineTenAndEmptiedCells()
	{
		Db("Millionaire.dtz", "insert into stockRegisterTable (st_name, st_size, st_each, st_price, linkMemo) values ('볼펜', '소', '개', 700, ' ')");
		var f = Screens.Open<FormOrderOutput>(main, "발주서");
		Click(f, "buttonAdd_Click");
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_stock10", "볼펜");
		Assert.Equal(new[] { "700 1 700 소 개", "0 0 0  " }, Ui.Run(() => new[] { "10", "1" }.Select(n => string.Join(" ",
			new[] { "od_each", "od_amount", "od_price" }.Select(c => Dw(f, "dw_detail").GetItemDouble(1, c + n).ToString())
			.Concat(new[] { "od_size", "od_unit" }.Select(c => Dw(f, "dw_detail").GetItemString(1, c + n))))).ToArray()));
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_each1", "1000");
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_amount1", "3");
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_amount1", "");
		Assert.Equal(0, Ui.Run(() => Dw(f, "dw_detail").GetItemDouble(1, "od_price1")));
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_amount1", "3");
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "od_each1", "");
		Assert.Equal(0, Ui.Run(() => Dw(f, "dw_detail").GetItemDouble(1, "od_price1")));
	}

	// 거래명세서: a quantity and a unit price emptied again count as 0.
	[Fact]
	public void TradeSpecification_EmptiedCellsCountAsZero()
	{
		var f = Screens.Open<FormTradeSpecificationOutput>(main, "거래명세서");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_each1", "1000");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_amount1", "3");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_amount1", "");
		Assert.Equal(0, Ui.Run(() => Dw(f, "dw_detail2").GetItemDouble(1, "ac_pay1")));
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_amount1", "3");
		Type(f, "dw_detail2", "dw_detail2_ItemChanged", 1, "ac_each1", "");
		Assert.Equal(0, Ui.Run(() => Dw(f, "dw_detail2").GetItemDouble(1, "ac_pay1")));
		Ui.Run(() => Ui.Call(Ui.Field<object>(f, "oleDbConnection3"), "Close"));	// the screen keeps it open until the program ends
	}

	// 입금표: new receipt with the company's details, lines and total, save, list, Excel, prints, delete.
	[Fact]
	public void PaymentOutput_SaveExcelPrintDelete()
	{
		Db("Millionaire.dtz", "update companyInformation set cm_owner = '홍길동'");
		var f = Screens.Open<FormPaymentOutput>(main, "입금표");
		Click(f, "buttonAdd_Click");
		Assert.Equal("홍길동", Ui.Run(() => Dw(f, "dw_detail").GetItemString(1, "cm_owner")));
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "cp_name", "가나상사");
		Ui.Run(() => Dw(f, "dw_detail").SetItemDouble(1, "ac_pay1", 5000));
		Click(f, "buttonSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(1L, Db("taxAccount.dtz", "select count(*) from paymentTable where cp_name = '가나상사'"));
		Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		Assert.True(XlsHolds(SaveExcel(f, "labelExcelDetail_Click"), "가나상사"));
		Assert.Contains("가나상사", Print(f, "labelPrint_Click_1"));
		Assert.Contains("가나상사", Print(f, "labelPrintDetail_Click"));
		Click(f, "buttonDelete_Click");
		Assert.Equal("선택된 입금표를 삭제하였습니다.", Last());
		Assert.Equal(0L, Db("taxAccount.dtz", "select count(*) from paymentTable"));
	}

	// 입금표: with two earlier receipts listed, a new one saved is the one shown and selected (the list is newest first).
	[Fact]
	public void PaymentOutput_NewSavedIsShown()
	{
		var f = Screens.Open<FormPaymentOutput>(main, "입금표");
		Action<string> save = name =>
		{
			Click(f, "buttonAdd_Click");
			Type(f, "dw_detail", "dw_detail_ItemChanged", 1, "cp_name", name);
			Ui.Run(() => Dw(f, "dw_detail").SetItemDouble(1, "ac_pay1", 5000));
			Click(f, "buttonSave_Click");
		};
		save("기존상사");
		save("이전상회");
		var y = DateTime.Today.AddDays(-1);
		Db("taxAccount.dtz", "update paymentTable set pm_year = '" + y.ToString("yyyy") + "', pm_month = '" + y.ToString("MM") + "', pm_day = '" + y.ToString("dd") + "'");
		Ui.Run(() => Ui.Field<DateTimePicker>(f, "dateTimePickerFrom").Value = y);
		save("가나상사");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(3, Ui.Run(() => Dw(f).RowCount));
		Assert.Equal(new[] { "가나상사", "가나상사" }, Ui.Run(() => new[] { Dw(f).GetItemString(Dw(f).CurrentRow, "cp_name"), Dw(f, "dw_detail").GetItemString(1, "cp_name") }));
		Assert.Equal(new[] { Ui.Run(() => Dw(f).CurrentRow) }, Ui.Run(() => Enumerable.Range(1, Dw(f).RowCount).Where(r => (bool)Ui.Call(Dw(f), "IsSelected", r)).ToArray()));
	}

	// 회사 정보 from 거래명세서's 사업자 정보/도장: the details saved there show on a new statement and in the title.
	// (The stamp's file dialog is left to a run by hand: Mono's dialog deadlocks when Open is pressed while it still makes
	// the thumbnails of the .jpg files it lists, as a test's immediate answer does.)
	[Fact]
	public void CompanyInfo_FromTradeSpecification_SavedDetailsShowOnStatement()
	{
		var f = Screens.Open<FormTradeSpecificationOutput>(main, "거래명세서");
		Click(f, "label1_Click");
		var c = Ui.Run(() => main.MdiChildren.OfType<FormCompanyInfo>().Single());
		var fields = Ui.Field<TextBox[]>(c, "itb_fields");
		Ui.Run(() => { fields[1].Text = "가나상사"; fields[2].Text = "홍길동"; fields[6].Text = "서울시 중구"; });
		Click(c, "buttonSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Click(f, "buttonAdd_Click");
		Assert.Equal(new[] { "가나상사", "홍길동", "서울시 중구" }, Ui.Run(() => new[] { "cm_name", "cm_owner", "cm_address" }.Select(col => Dw(f, "dw_detail1").GetItemString(1, col)).ToArray()));
		Assert.StartsWith("obsatec 간편장부 - 가나상사", Ui.Run(() => main.Text));
	}

	// 회사 정보 shows the registration number read-only and a save leaves it as registration set it.
	[Fact]
	public void CompanyInfo_SaveKeepsRegisterNumber()
	{
		Db("Millionaire.dtz", "update companyInformation set cm_register = '1234567890'");
		var c = Screens.Open<FormCompanyInfo>(main, "회사 정보");
		var register = Ui.Field<TextBox[]>(c, "itb_fields")[0];
		Assert.True(Ui.Run(() => register.ReadOnly && register.Text == "1234567890"));
		Ui.Run(() => register.Text = "9999999999");
		Click(c, "buttonSave_Click");
		Assert.Equal("1234567890", Db("Millionaire.dtz", "select cm_register from companyInformation"));
	}

	// The jobs the three work-document screens share: add, save (with the empty-field message), list, sort,
	// Excel of the list, print of the list and of the document, delete.
	void WorkDocument(Form f, string file, string table, string titleCol, string title, string saveHint, Action search = null)
	{
		Click(f, "buttonAdd_Click");
		if (saveHint != null)
		{
			Click(f, "buttonSave_Click");
			Assert.Equal(saveHint, Last());
		}
		Type(f, "dw_detail", "dw_detail_ItemChanged", 1, titleCol, title);
		Click(f, "buttonSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(title, Db(file, "select " + titleCol + " from " + table));
		Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		if (search != null) search();
		Assert.True(XlsHolds(SaveExcel(f, "labelExcel_Click"), title));
		Assert.Contains(title, Print(f, "labelPrint_Click"));
		Assert.Contains(title, Print(f, "labelPrintDetail_Click"));
		Click(f, "buttonDelete_Click");
		Assert.EndsWith("삭제하였습니다.", Last());
		Assert.Equal(0L, Db(file, "select count(*) from " + table));
	}

	[Fact]
	public void WorkIndication_SaveExcelPrintDelete()
	{
		var f = Screens.Open<FormWorkIndication>(main, "작업 지시서");
		WorkDocument(f, "conduct.dtz", "workIndication", "worktitle", "포장 작업", null, () =>
		{
			Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxWorkType").SelectedIndex = 1);	// 작업 지시전
			Assert.Equal(0, Ui.Run(() => Dw(f, "dw_list").RowCount));
			Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxWorkType").SelectedIndex = 2);	// 작업 진행중, as a new one starts
			Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		});
	}

	[Fact]
	public void MeetingReport_SaveExcelPrintDelete()
	{
		var f = Screens.Open<FormMeetingReport>(main, "회의 일지");
		WorkDocument(f, "conduct.dtz", "meetingReportTable", "m_title", "주간 회의", null, () =>
		{
			Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxMonth").SelectedIndex = DateTime.Now.Month % 12 + 1);	// another month
			Assert.Equal(0, Ui.Run(() => Dw(f, "dw_list").RowCount));
			Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxMonth").SelectedIndex = 0);	// 전체
			Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		});
	}

	// 시장 조사 also searches by product name.
	[Fact]
	public void MarketResearch_SaveSearchExcelPrintDelete()
	{
		var f = Screens.Open<FormMarketResearch>(main, "시장 조사");
		WorkDocument(f, "conduct.dtz", "marketResearch", "mname", "볼펜", "제품명은 꼭 입력해야합니다.", () =>
		{
			Ui.Run(() => Ui.Field<TextBox>(f, "textBoxSearch").Text = "공책");
			Click(f, "labelSearch_Click");
			Assert.Equal(0, Ui.Run(() => Dw(f, "dw_list").RowCount));
			Ui.Run(() => Ui.Field<TextBox>(f, "textBoxSearch").Text = "펜");
			Click(f, "labelSearch_Click");
			Assert.Equal(1, Ui.Run(() => Dw(f, "dw_list").RowCount));
		});
	}
}
