// Stock screens: register, stock in and out, returns, views and statistics, warehouses, units, Excel sales import.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;

public class StockTests : ScreenTests
{
	// The file dialog (Mono's form for it) answered with this file name, as a user types it and presses Save/Open.
	static Func<Form, bool> FileAnswer(string path)
	{
		const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
		return d =>
		{
			var fd = d.GetType().GetField("owner", all)?.GetValue(d) as FileDialog;
			if (fd == null) return false;
			((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", all).GetValue(fd)).Text = path;
			((Button)typeof(FileDialog).GetField("openSaveButton", all).GetValue(fd)).PerformClick();
			return true;
		};
	}

	// 엑셀로 저장: returns the file written.
	static new string SaveExcel(Form f, string handler = "labelExcel_Click")
	{
		string file = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".xls");
		Ui.OnDialog = FileAnswer(file);
		Click(f, handler);
		Ui.OnDialog = null;
		Assert.True(File.Exists(file) && new FileInfo(file).Length > 0, "no file written: " + string.Join(" | ", Ui.Messages));
		return file;
	}

	// A stock category, and the one warehouse a new install has, named as 창고/위치 관리 would store it.
	static void Seed()
	{
		Db("insert into stockTypeCodeTable (st_code, st_codename, st_codeMemo) values ('A01', '문구', ' ')");
		Db("update wareHouseTable set wh_name = '본사 창고', wh_location = '1층' where wh_no = 1");
	}

	// A stock item as 재고 등록 stores it, with its current amount.
	static void Item(string name, int price, int sell, int now)
	{
		Db(string.Format("insert into stockRegisterTable (st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_registerdate, st_init_amount, st_safe_amount, sell_price, linkMemo, st_now_amount)"
			+ " values ('{0}', 'A01', '소', '개', 1, '가나상사', {1}, '20250301', {3}, 0, {2}, ' ', {3})", name, price, sell, now));
	}

	// An .xls workbook (first row the headers), as a user's spreadsheet.
	static string Xls(params object[][] rows)
	{
		var wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
		var sheet = wb.CreateSheet("Sheet1");
		for (int r = 0; r < rows.Length; r++)
		{
			var row = sheet.CreateRow(r);
			for (int c = 0; c < rows[r].Length; c++)
				if (rows[r][c] is int) row.CreateCell(c).SetCellValue((int)rows[r][c]); else row.CreateCell(c).SetCellValue((string)rows[r][c]);
		}
		string file = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".xls");
		using (var fs = File.Create(file)) wb.Write(fs);
		return file;
	}

	// Every cell of the workbook's first sheet, a line per row.
	static string XlsText(string file)
	{
		using (var fs = File.OpenRead(file))
		{
			var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
			var text = new System.Text.StringBuilder();
			for (int r = 0; r <= sheet.LastRowNum; r++)
				if (sheet.GetRow(r) != null) text.AppendLine(string.Join("\t", sheet.GetRow(r).Cells.Select(c => c.ToString())));
			return text.ToString();
		}
	}

	// Answers the modal dialog T once with act (run inside it); other dialogs (its file dialog) go to other.
	static void Answer<T>(Action<T> act, Func<Form, bool> other = null) where T : Form
	{
		bool done = false;
		Ui.OnDialog = d =>
		{
			var t = d as T;
			if (t == null) return other != null && other(d);
			if (!done) { done = true; t.BeginInvoke((MethodInvoker)(() => act(t))); }
			return true;
		};
	}

	static void Pick(Form f, string combo, string item) { var c = Ui.Field<ComboBox>(f, combo); c.SelectedIndex = c.Items.IndexOf(item); }

	// 규격(단위) 관리: the blank check, add and save, delete.
	[Fact]
	public void Unit_AddSaveDelete()
	{
		var f = Open<FormUnitManager>("규격(단위) 관리");
		Click(f, "labelAdd_Click");
		Click(f, "labelSave_Click");
		Assert.Contains("단위를 입력하지않은", Last());
		Type(f, "unitname", "박스");
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(1L, Db("select count(*) from unitTable where unitName = '박스'"));
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from unitTable"));
	}

	// 창고/위치 관리: add, save, print, delete.
	[Fact]
	public void WareHouse_AddSavePrintDelete()
	{
		var f = Open<FormWareHouse>("창고/위치 관리");
		Click(f, "labelAdd_Click");
		Type(f, "wh_name", "본사 창고", "wh_location", "1층", "wh_memo", "");
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal("1층", Db("select wh_location from wareHouseTable where wh_name = '본사 창고'"));
		Assert.Contains("본사 창고", Print(f));
		Ui.Run(() => Dw(f).SetRow(Dw(f).FindRow("wh_name = '본사 창고'", 1, Dw(f).RowCount)));
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from wareHouseTable where wh_name = '본사 창고' and wh_visible = 'Y'"));
	}

	// 재고 분류 관리: add, save, search, Excel, print, delete.
	[Fact]
	public void StockTypeCode_AddSaveExcelPrintDelete()
	{
		var f = Open<FormStockTypeCode>("재고 분류 관리");
		Click(f, "labelAdd_Click");
		Type(f, "st_code", "A01", "st_codename", "문구", "st_codeMemo", "");
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal("문구", Db("select st_codename from stockTypeCodeTable where st_code = 'A01'"));
		Click(f, "labelSearch_Click");
		Assert.Equal("A01", Cell(f, 1, "st_code"));
		SaveExcel(f);
		Assert.Contains("문구", Print(f));
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from stockTypeCodeTable where st_visible = 'Y'"));
	}

	// 재고 등록: the blank-name check, add and save, search, sort, select all, Excel, print, delete of the ticked rows.
	[Fact]
	public void StockRegister_AddSaveSearchSortExcelPrintDelete()
	{
		Seed();
		var f = Open<FormStockRegister>("재고 등록");
		Click(f, "labelAdd_Click");
		Click(f, "labelSave_Click");
		Assert.Contains("품명을 입력하지않은", Last());
		Type(f, "st_name", "볼펜", "st_code", "A01", "st_size", "0.5", "st_each", "개", "st_buy_from", "가나상사", "linkMemo", "");
		Ui.Run(() => { var dw = Dw(f); dw.SetItemDouble(dw.CurrentRow, "st_price", 300); dw.SetItemDouble(dw.CurrentRow, "sell_price", 500); });
		Click(f, "labelAdd_Click");
		Type(f, "st_name", "공책", "st_code", "A01", "st_size", "A4", "st_each", "권", "st_buy_from", "", "linkMemo", "");
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(500L, Db("select sell_price from stockRegisterTable where st_name = '볼펜' and wh_no = 1"));
		Ui.Run(() => Pick(f, "comboBoxSortCondition", "재고명"));
		Assert.Equal("볼펜", Cell(f, 1, "st_name"));
		Ui.Run(() => Ui.Field<TextBox>(f, "textBoxSearch").Text = "공책");
		Click(f, "labelSearch_Click");
		Assert.Equal(1, Rows(f));
		Ui.Run(() => Ui.Field<TextBox>(f, "textBoxSearch").Text = "");
		Click(f, "labelSearch_Click");
		Assert.Contains("공책", XlsText(SaveExcel(f)));
		Assert.Contains("볼펜", Print(f));
		Click(f, "labelDelete_Click");
		Assert.Contains("[] 란을 우선 체크", Last());
		Click(f, "labelSelectAll_Click");
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from stockRegisterTable where st_visible = 'Y'"));
	}

	// 재고 등록 -> 엑셀에서 가져오기 (FormStockFromExcel): the file read, its columns mapped by header, the rows shown, then saved.
	static void RegisterFromFile(FormStockRegister f, string file)
	{
		Answer<FormStockFromExcel>(d =>
		{
			Ui.Call(d, "labelLoadExcel_Click");
			foreach (var c in new[] { "comboBox_st_registerdate", "comboBox_st_buy_from", "comboBox_st_init_amount", "comboBox_st_now_amount", "comboBox_st_safe_amount", "comboBoxLink" })
				Pick(d, c, "[자료없음]");
			Pick(d, "comboBox_st_name", "품명"); Pick(d, "comboBox_st_size", "규격"); Pick(d, "comboBox_st_each", "단위");
			Pick(d, "comboBox_st_price", "매입가"); Pick(d, "comboBox_sell_price", "판매가"); Pick(d, "comboBoxStockCode", "분류"); Pick(d, "comboBoxWareHouse", "창고");
			Ui.Call(d, "labelSave_Click");
		}, FileAnswer(file));
		Click(f, "labelFromExcel_Click");
		Ui.OnDialog = null;
		Assert.Contains("화면상으로 엑셀 가져오기가 완료", Last());
		Click(f, "labelSave_Click");
	}

	[Fact]
	public void StockRegister_FromExcel()
	{
		Seed();
		var f = Open<FormStockRegister>("재고 등록");
		RegisterFromFile(f, Xls(new object[] { "품명", "규격", "단위", "매입가", "판매가", "분류", "창고" },
			new object[] { "지우개", "소", "개", 100, 200, "문구", "본사 창고" }));
		Assert.Equal(200L, Db("select sell_price from stockRegisterTable where st_name = '지우개' and st_code = 'A01' and st_size = '소'"));
	}

	// A tab-separated text file named .xls is read through the text driver from the file's folder.
	[Fact]
	public void StockRegister_FromTabSeparatedFile()
	{
		Seed();
		string txt = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".xls");
		File.WriteAllText(txt, "품명\t규격\t단위\t매입가\t판매가\t분류\t창고\n자\t30cm\t개\t400\t700\t문구\t본사 창고\n", System.Text.Encoding.Default);
		var f = Open<FormStockRegister>("재고 등록");
		RegisterFromFile(f, txt);
		Assert.Equal(700L, Db("select sell_price from stockRegisterTable where st_name = '자' and st_size = '30cm'"));
	}

	// A tab-separated text file named .xls in a folder whose name holds "xls" is converted beside it and read.
	[Fact]
	public void StockRegister_FromTabSeparatedFileInXlsFolder()
	{
		Seed();
		string dir = Path.Combine(Path.GetTempPath(), "xlsfiles-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string txt = Path.Combine(dir, "stock.xls");
		File.WriteAllText(txt, "품명\t규격\t단위\t매입가\t판매가\t분류\t창고\n자\t30cm\t개\t400\t700\t문구\t본사 창고\n", System.Text.Encoding.Default);
		var f = Open<FormStockRegister>("재고 등록");
		RegisterFromFile(f, txt);
		Assert.Equal(700L, Db("select sell_price from stockRegisterTable where st_name = '자' and st_size = '30cm'"));
	}

	// Ticks every row (선택) as the 전체 선택 label does, when not all are ticked already.
	static void TickAll(Form f) { Click(f, "labelSelectAll_Click"); }

	// 재고 입고: add and save, search, copy of the ticked rows, Excel, print, delete of the ticked rows.
	[Fact]
	public void StockInput_AddSaveSearchCopyExcelPrintDelete()
	{
		Seed();
		Item("볼펜", 300, 500, 0);
		var f = Open<FormStockInput>("재고 입고");
		Click(f, "labelAdd_Click");
		Type(f, "st_name", "볼펜", "st_code", "A01", "st_size", "소", "st_each", "개", "wh_name", "본사 창고", "st_buy_from", "가나상사");
		Ui.Run(() => { var dw = Dw(f); dw.SetItemDouble(1, "st_price", 300); dw.SetItemDouble(1, "st_input_amount", 10); dw.SetItemDouble(1, "st_money", 3000); });
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(10L, Db("select st_input_amount from stockInTable where st_name = '볼펜' and wh_no = 1 and st_input_date = '" + Today + "'"));
		Ui.Run(() => Ui.Field<TextBox>(f, "textBoxSearch").Text = "볼펜");
		Click(f, "labelSearch_Click");
		Assert.Equal("볼펜", Cell(f, 1, "st_name"));
		Click(f, "labelCopy_Click");
		Assert.Contains("복사할 입고 자료들을 선택", Last());
		TickAll(f);
		Click(f, "labelCopy_Click");
		Click(f, "labelSave_Click");
		Assert.Equal(20L, Db("select sum(st_input_amount) from stockInTable"));
		Assert.Contains("볼펜", XlsText(SaveExcel(f)));
		Assert.Contains("볼펜", Print(f));
		TickAll(f);
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from stockInTable"));
	}

	// 재고 입고 -> 엑셀에서 가져오기 (FormStockInputFromExcel): mapped columns become stock-in rows, then saved.
	[Fact]
	public void StockInput_FromExcel()
	{
		Seed();
		Item("볼펜", 300, 500, 0);
		string xls = Xls(new object[] { "일자", "품명", "규격", "단위", "단가", "수량", "금액", "구입처", "분류", "창고" },
			new object[] { Today, "볼펜", "소", "개", 300, 7, 2100, "가나상사", "문구", "본사 창고" });
		var f = Open<FormStockInput>("재고 입고");
		Answer<FormStockInputFromExcel>(d =>
		{
			Ui.Call(d, "labelLoadExcel_Click");
			Pick(d, "comboBox_sell_price", "단가"); Pick(d, "comboBox_st_buy_from", "구입처"); Pick(d, "comboBox_st_each", "단위");
			Pick(d, "comboBox_st_init_amount", "금액"); Pick(d, "comboBox_st_name", "품명"); Pick(d, "comboBox_st_price", "수량");
			Pick(d, "comboBox_st_registerdate", "일자"); Pick(d, "comboBox_st_size", "규격"); Pick(d, "comboBoxWareHouse", "창고"); Pick(d, "comboBoxStockCode", "분류");
			Ui.Call(d, "labelSave_Click");
		}, FileAnswer(xls));
		Click(f, "labelFromExcel_Click");
		Ui.OnDialog = null;
		Click(f, "labelSave_Click");
		Assert.Equal(7L, Db("select st_input_amount from stockInTable where st_name = '볼펜' and st_price = 300 and st_money = 2100 and wh_no = 1"));
	}

	// A sale as 재고 출고 stores it.
	static void Sold(string name, int amount, int each, string date, string to = "가나상사")
	{
		Db(string.Format("insert into stockOutTable (st_name, st_sell_amount, st_sell_to, st_sell_memo, st_each_price, st_output_date, st_sell_money, noteNo)"
			+ " values ('{0}', {1}, '{4}', '판매', {2}, '{3}', {5}, 0)", name, amount, each, date, to, amount * each));
	}

	// 재고 출고: add and save, search, copy, Excel, print, a sold line sent to 반품 관리 (FormSendStockSellToAS), delete.
	[Fact]
	public void StockSell_AddSaveCopyExcelPrintReturnDelete()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		var f = Open<FormStockSell>("재고 출고");
		Click(f, "labelAdd_Click");
		Type(f, "st_name", "볼펜", "st_sell_to", "다라상사", "st_sell_memo", "판매");
		Ui.Run(() => { var dw = Dw(f); dw.SetItemDouble(1, "st_each_price", 500); dw.SetItemDouble(1, "st_sell_amount", 4); dw.SetItemDouble(1, "st_sell_money", 2000); });
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(4L, Db("select st_sell_amount from stockOutTable where st_name = '볼펜' and st_sell_to = '다라상사' and st_output_date = '" + Today + "'"));
		Ui.Run(() => { Ui.Field<ComboBox>(f, "comboBoxSearch").SelectedIndex = 1; Ui.Field<TextBox>(f, "textBoxSearch").Text = "볼펜"; });
		Click(f, "labelSearch_Click");
		Assert.Equal(1, Rows(f));
		TickAll(f);
		Click(f, "labelCopy_Click");
		Click(f, "labelSave_Click");
		Assert.Equal(8L, Db("select sum(st_sell_amount) from stockOutTable"));
		Assert.Contains("다라상사", XlsText(SaveExcel(f)));
		Assert.Contains("볼펜", Print(f));

		var returns = Open<FormStockAS>("반품 관리");
		Ui.Run(() => f.Activate());
		Answer<FormSendStockSellToAS>(d =>
		{
			Ui.Field<NumericUpDown>(d, "numericUpDownAmount").Value = 1;
			Ui.Field<TextBox>(d, "textBoxReason").Text = "불량";
			Ui.Call(d, "buttonOK_Click");
		});
		Click(f, "labelAddToAS_Click");
		Ui.OnDialog = null;
		Assert.Equal("반품으로 등록하였습니다.", Last());
		Assert.Equal(1L, Db("select st_as_amount from stockASTable where st_name = '볼펜' and st_sell_to = '다라상사' and st_as_reason = '불량' and st_as_date = '" + Today + "'"));
		Assert.Equal(1L, Db("select count(*) from stockOutTable where st_sell_memo = '[반품] 판매'"));
		Assert.Equal("불량", Cell(returns, 1, "st_as_reason"));

		TickAll(f);
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from stockOutTable"));
	}

	// 재고 출고 -> 엑셀에서 가져오기 (FormStockSellFromExcel).
	[Fact]
	public void StockSell_FromExcel()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		string xls = Xls(new object[] { "일자", "품명", "수량", "단가", "금액", "거래처", "메모" },
			new object[] { Today, "볼펜", 3, 500, 1500, "다라상사", "온라인" });
		var f = Open<FormStockSell>("재고 출고");
		Answer<FormStockSellFromExcel>(d =>
		{
			Ui.Call(d, "labelLoadExcel_Click");
			Pick(d, "comboBox_sell_price", "단가"); Pick(d, "comboBox_st_buy_from", "거래처"); Pick(d, "comboBox_st_each", "메모");
			Pick(d, "comboBox_st_init_amount", "금액"); Pick(d, "comboBox_st_name", "품명"); Pick(d, "comboBox_st_price", "수량");
			Pick(d, "comboBox_st_registerdate", "일자");
			Ui.Call(d, "labelSave_Click");
		}, FileAnswer(xls));
		Click(f, "labelFromExcel_Click");
		Ui.OnDialog = null;
		Click(f, "labelSave_Click");
		Assert.Equal(3L, Db("select st_sell_amount from stockOutTable where st_name = '볼펜' and st_each_price = 500 and st_sell_money = 1500 and st_sell_to = '다라상사' and st_sell_memo = '온라인'"));
	}

	// 재고 출고 -> 엑셀에서 가져오기 with a .csv file, which the file dialog offers: it is read as it is.
	[Fact]
	public void StockSell_FromCsvFile()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		string csv = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".csv");
		File.WriteAllText(csv, "일자,품명,수량,단가,금액,거래처,메모\r\n" + Today + ",볼펜,3,500,1500,다라상사,온라인\r\n", System.Text.Encoding.Default);
		var f = Open<FormStockSell>("재고 출고");
		Answer<FormStockSellFromExcel>(d =>
		{
			Ui.Call(d, "labelLoadExcel_Click");
			Pick(d, "comboBox_sell_price", "단가"); Pick(d, "comboBox_st_buy_from", "거래처"); Pick(d, "comboBox_st_each", "메모");
			Pick(d, "comboBox_st_init_amount", "금액"); Pick(d, "comboBox_st_name", "품명"); Pick(d, "comboBox_st_price", "수량");
			Pick(d, "comboBox_st_registerdate", "일자");
			Ui.Call(d, "labelSave_Click");
		}, FileAnswer(csv));
		Click(f, "labelFromExcel_Click");
		Ui.OnDialog = null;
		Click(f, "labelSave_Click");
		Assert.Equal(3L, Db("select st_sell_amount from stockOutTable where st_name = '볼펜' and st_sell_money = 1500 and st_sell_to = '다라상사'"));
	}

	// 반품 관리: add and save, search, Excel, print, delete.
	[Fact]
	public void StockAS_AddSaveSearchExcelPrintDelete()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		var f = Open<FormStockAS>("반품 관리");
		Click(f, "labelAdd_Click");
		Click(f, "labelSave_Click");
		Assert.Contains("품명을 선택하지않은", Last());
		Type(f, "st_name", "볼펜", "st_sell_to", "다라상사", "st_as_memo", "", "st_as_reason", "파손");
		Ui.Run(() => Dw(f).SetItemDouble(1, "st_as_amount", 2));
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(2L, Db("select st_as_amount from stockASTable where st_name = '볼펜' and st_as_reason = '파손'"));
		Ui.Run(() => { Ui.Field<ComboBox>(f, "comboBoxSearch").SelectedIndex = 1; Ui.Field<TextBox>(f, "textBoxSearch").Text = "볼"; });
		Click(f, "labelSearch_Click");
		Assert.Equal("파손", Cell(f, 1, "st_as_reason"));
		Assert.Contains("다라상사", XlsText(SaveExcel(f)));
		Assert.Contains("볼펜", Print(f));
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from stockASTable"));
	}

	// Two items of category 문구 in 본사 창고: 볼펜 (10 at the start, 6 in, 4 out, 1 returned) and 공책 (5 at the start).
	static void Moves()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		Item("공책", 1000, 1500, 5);
		Db("insert into stockInTable (st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_input_amount, st_input_date, st_money, noteNo)"
			+ " values ('볼펜', 'A01', '소', '개', 1, '가나상사', 300, 6, '" + Today + "', 1800, 0)");
		Sold("볼펜", 4, 500, Today);
		Db("insert into stockASTable (st_name, st_as_amount, st_sell_to, st_as_memo, st_as_date, st_as_reason) values ('볼펜', 1, '가나상사', ' ', '" + Today + "', '불량')");
	}

	// A stock view: amounts from the stock in and out, one category (or warehouse), sorted by name ascending, the wide view, Excel, print.
	void StockView<T>(string caption, int type = 2, string value = "문구") where T : Form
	{
		Moves();
		var f = Open<T>(caption);
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxSearchType").SelectedIndex = type);
		Ui.Run(() => Pick(f, "comboBoxSearchData", value));
		Assert.Equal("12", Cell(f, "st_name", "볼펜", "st_now_amount"));
		Assert.Equal("5", Cell(f, "st_name", "공책", "st_now_amount"));
		Ui.Run(() => { Pick(f, "comboBoxSortCondition", "재고명"); Pick(f, "comboBoxSortType", "오름차순"); });
		Assert.Equal("공책", Cell(f, 1, "st_name"));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxShowWide").Checked = true);
		Assert.Equal("소", Cell(f, "st_name", "볼펜", "st_size"));
		Assert.Contains("볼펜", XlsText(SaveExcel(f)));
		Assert.Contains("공책", Print(f));
	}

	// 전체 재고 현황
	[Fact]
	public void Stock_View() { StockView<FormStock>("전체 재고 현황"); }

	// 분류별 재고 현황
	[Fact]
	public void StockByType_View() { StockView<FormStockByType>("분류별 재고 현황"); }

	// 창고/위치별 재고 현황
	[Fact]
	public void StockByWareHouse_View() { StockView<FormStockByWareHouse>("창고/위치별 재고 현황", 3, "본사 창고"); }

	// 창고/위치별 재고 현황: sorting by 매입단가, ascending, puts the cheaper item first.
	[Fact]
	public void StockByWareHouse_SortByPrice()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		Item("공책", 1000, 1500, 5);
		var f = Open<FormStockByWareHouse>("창고/위치별 재고 현황");
		Ui.Run(() => { Pick(f, "comboBoxSortCondition", "매입단가"); Pick(f, "comboBoxSortType", "오름차순"); });
		Assert.Equal("볼펜", Cell(f, 1, "st_name"));
	}

	// 창고/위치별 재고 현황 with every warehouse hidden: the screen opens with an empty list, no error.
	[Fact]
	public void StockByWareHouse_NoVisibleWareHouse()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		Db("update wareHouseTable set wh_visible = 'N'");
		var f = Open<FormStockByWareHouse>("창고/위치별 재고 현황");
		Assert.DoesNotContain(Ui.Messages, m => m.StartsWith("exception:"));
		Assert.Equal(0, Rows(f));
	}

	// 전체 재고 현황 with every warehouse hidden: picking 특정 창고/위치만 출력 and 검색 shows an empty list, no error.
	[Fact]
	public void Stock_NoVisibleWareHouse()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		Db("update wareHouseTable set wh_visible = 'N'");
		var f = Open<FormStock>("전체 재고 현황");
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxSearchType").SelectedIndex = 3);
		Click(f, "labelSearch_Click");
		Assert.DoesNotContain(Ui.Messages, m => m.StartsWith("exception:"));
		Assert.Equal(0, Rows(f));
	}

	// 재고별 순이익 통계: this month's stock-in and stock-out money per item, sort, print.
	[Fact]
	public void StockIncome_InOutMoneySortPrint()
	{
		Moves();
		var f = Open<FormStockIncome>("재고별 순이익 통계");
		Assert.Equal("1800", Cell(f, "stockname", "볼펜", "bmoney"));
		Assert.Equal("2000", Cell(f, "stockname", "볼펜", "amoney"));
		Ui.Run(() => Pick(f, "comboBoxStockName", "재고명 정렬"));
		Assert.Equal("공책", Cell(f, 1, "stockname"));
		Assert.Contains("볼펜", Print(f));
	}

	// 재고별 일일/월별 판매 통계: this month's sales per item, print, another day (only items sold are listed).
	[Fact]
	public void StockStasByDay_SalesPrint()
	{
		Moves();
		var f = Open<FormStockStasByDay>("재고별 일일/월별 판매 통계");
		Assert.Equal("2000", Cell(f, "stockname", "볼펜", "bmoney"));
		Assert.Equal("4", Cell(f, "stockname", "볼펜", "bcount"));
		Assert.Contains("볼펜", Print(f));
		Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxDay").SelectedIndex = DateTime.Now.Day == 1 ? 2 : 1);
		Assert.Null(Cell(f, "stockname", "볼펜", "bcount"));
	}

	// 재고별 입고 · 출고 통계: this month's amounts in and out per item, print.
	[Fact]
	public void GoodsInOut_AmountsPrint()
	{
		Moves();
		var f = Open<FormGoodsInOut>("재고별 입고 · 출고 통계");
		Assert.Equal("6", Cell(f, "stockname", "볼펜", "amoney"));
		Assert.Equal("4", Cell(f, "stockname", "볼펜", "bmoney"));
		Assert.Contains("볼펜", Print(f));
	}

	// 재고별 매입 · 매출 통계: this month's purchases and sales per item, print.
	[Fact]
	public void GoodsStat_MoneyPrint()
	{
		Moves();
		var f = Open<FormGoodsStat>("재고별 매입 · 매출 통계");
		Assert.Equal("1800", Cell(f, "stockname", "볼펜", "bmoney"));
		Assert.Equal("2000", Cell(f, "stockname", "볼펜", "amoney"));
		Assert.Contains("볼펜", Print(f));
	}

	// 재고 추가 입고 예상일: daily sales over the last sales, days left above the safe amount, the expected date, Excel, print.
	[Fact]
	public void ExpectStockAdd_ExpectedDateExcelPrint()
	{
		Seed();
		Item("볼펜", 300, 500, 100);
		Db("update stockRegisterTable set st_safe_amount = 10");
		Sold("볼펜", 20, 500, DateTime.Now.AddDays(-10).ToString("yyyyMMdd"));
		Sold("볼펜", 20, 500, Today);
		var f = Open<FormExpectStockAdd>("재고 추가 입고 예상일");
		Assert.Equal("4", Cell(f, "st_name", "볼펜", "st_day_sell_average"));
		Assert.Equal("22", Cell(f, "st_name", "볼펜", "st_remained_day"));
		Assert.Equal(DateTime.Now.AddDays(22).ToString("yyyyMMdd"), Cell(f, "st_name", "볼펜", "st_expect_day"));
		Assert.Contains("볼펜", XlsText(SaveExcel(f)));
		Assert.Contains("볼펜", Print(f));
	}

	// A control of the form by its name.
	static T Named<T>(Form f, string name) where T : Control { return (T)f.Controls[name]; }

	// 엑셀 파일로 장부 생성: the edit check, a layout added and edited (FormExcelType).
	[Fact]
	public void FromExcel_AddEditLayout()
	{
		var f = Open<FormFromExcel>("엑셀 파일로 장부 생성");
		Click(f, "labelTypeEdit_Click");
		Assert.Contains("[엑셀 파일 유형] 을 우선 선택", Last());
		Answer<FormExcelType>(d =>
		{
			Named<TextBox>(d, "textBoxTypeName").Text = "스토어";
			Named<TextBox>(d, "textBox_a_client").Text = "구매자";
			Ui.Call(d, "labelSave_Click");
		});
		Click(f, "labelTypeAdd_Click");
		Assert.Equal("구매자", Db("select a_client from autoNoteTable where a_typeName = '스토어' and a_codeid = '''101''' and a_check_note = 'Y'"));
		Ui.Run(() => Pick(f, "comboBoxExcelType", "스토어"));
		string shown = null;
		Answer<FormExcelType>(d =>
		{
			shown = Named<TextBox>(d, "textBox_a_client").Text;
			Named<TextBox>(d, "textBox_a_check_stock").Text = "Y";
			Ui.Call(d, "labelSave_Click");
		});
		Click(f, "labelTypeEdit_Click");
		Assert.Equal("구매자", shown);
		Assert.Equal(1L, Db("select count(*) from autoNoteTable where a_typeName = '스토어' and a_check_stock = 'Y'"));
		Assert.Equal(2, Ui.Run(() => Ui.Field<ComboBox>(f, "comboBoxExcelType").Items.Count));
	}

	// An order file in the starting layout (기본 엑셀 양식), recording stock-out as well.
	void ReadOrders(FormFromExcel f)
	{
		Db("update autoNoteTable set a_check_stock = 'Y'");
		string xls = Xls(new object[] { "주문번호", "날짜", "거래처", "적요", "품목", "수량", "단가", "금액" },
			new object[] { "A-1", Today, "다라상사", "온라인 판매", "볼펜 0.5mm", 2, 500, 1000 });
		Ui.Run(() => Pick(f, "comboBoxExcelType", "기본 엑셀 양식"));
		Ui.OnDialog = FileAnswer(xls);
		Click(f, "labelExcelLoad_Click");
		Ui.OnDialog = null;
	}

	// 엑셀 파일로 장부 생성: read the file, the stock check, the stock picked (FormSelectStock), saved as a note and a stock-out;
	// the import then listed and deleted in 가져온 엑셀 파일의 자료 현황.
	[Fact]
	public void FromExcel_ReadPickStockSaveViewDelete()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		var f = Open<FormFromExcel>("엑셀 파일로 장부 생성");
		ReadOrders(f);
		Assert.Equal("A-1", Cell(f, 1, "a_no"));
		Click(f, "labelExcelSave_Click");
		Assert.Contains("[재고명] 을 선택하지않은 자료", Last());
		Answer<FormSelectStock>(d =>
		{
			Ui.Field<ListView>(d, "listViewStock").Items[0].Selected = true;
			Ui.Call(d, "buttonApply_Click");
		});
		Ui.Run(() => { Dw(f).SetRow(1); Dw(f).SetColumn("st_no"); Ui.Call(f, "dw_list_MouseUp"); });
		Ui.OnDialog = null;
		Assert.Equal("1", Cell(f, 1, "st_no"));
		Click(f, "labelExcelSave_Click");
		Assert.Equal(1000L, Db("select a_money + a_tax from noteData where codeid = '101' and notecompany = '다라상사' and notedate = '" + Today + "'"));
		Assert.Equal(2L, Db("select st_sell_amount from stockOutTable where st_name = '볼펜' and st_sell_to = '다라상사'"));
		Assert.Equal(1L, Db("select count(*) from autoNoteHistory where a_no = 'A-1' and st_no = 1"));

		var status = Open<FormFromExcelStatus>("가져온 엑셀 파일의 자료 현황");
		Ui.Run(() => Pick(status, "comboBoxExcelType", "기본 엑셀 양식"));
		Assert.Equal("A-1", Ui.Run(() => Dw(status, "dw_detail").GetItemString(1, "a_no")));
		Ui.Run(() => Dw(status, "dw_detail").SetRow(1));
		Click(status, "buttonDelete_Click");
		Assert.Equal(0L, Db("select count(*) from autoNoteHistory"));
	}

	// 엑셀 파일로 장부 생성 with delivery fees: the fees of each day are saved as one expense (택배비 합계) under that day.
	[Fact]
	public void FromExcel_FeesPerDay()
	{
		Db("update autoNoteTable set a_expressMoney = '택배비', a_expressCode = '213'");
		string yesterday = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
		string xls = Xls(new object[] { "주문번호", "날짜", "거래처", "적요", "품목", "수량", "단가", "금액", "택배비" },
			new object[] { "A-1", yesterday, "다라상사", "온라인 판매", "볼펜", 2, 500, 1000, 3000 },
			new object[] { "A-2", Today, "다라상사", "온라인 판매", "공책", 1, 1500, 1500, 2500 });
		var f = Open<FormFromExcel>("엑셀 파일로 장부 생성");
		Ui.Run(() => Pick(f, "comboBoxExcelType", "기본 엑셀 양식"));
		Ui.OnDialog = FileAnswer(xls);
		Click(f, "labelExcelLoad_Click");
		Ui.OnDialog = null;
		Click(f, "labelExcelSave_Click");
		Assert.Equal(3000L, Db("select sum(b_money + b_tax) from noteData where codeid = '213' and notedate = '" + yesterday + "'"));
		Assert.Equal(2500L, Db("select sum(b_money + b_tax) from noteData where codeid = '213' and notedate = '" + Today + "'"));
	}

	// 엑셀 히스토리만 저장: the orders are recorded as imported without notes or stock; read again, they are left out.
	[Fact]
	public void FromExcel_SaveHistoryOnly()
	{
		Seed();
		Item("볼펜", 300, 500, 10);
		Db("update stockRegisterTable set linkMemo = '볼펜'");
		var f = Open<FormFromExcel>("엑셀 파일로 장부 생성");
		ReadOrders(f);
		Assert.Equal("1", Cell(f, 1, "st_no"));
		Click(f, "labelSaveExcelHistoryOnly_Click");
		Assert.Equal(1L, Db("select count(*) from autoNoteHistory where a_no = 'A-1'"));
		Assert.Equal(0L, Db("select count(*) from noteData"));
		Assert.Equal(0L, Db("select count(*) from stockOutTable"));
		Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxDuplicate").Checked = true);
		ReadOrders(f);
		Assert.Equal(0, Rows(f));
	}

	// An order page saved as .xls (an HTML table) is read through HTML Import.
	[Fact]
	public void FromExcel_HtmlFile()
	{
		var f = Open<FormFromExcel>("엑셀 파일로 장부 생성");
		string html = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".xls");
		File.WriteAllText(html, "<html><body><table>\n<tr><td>주문번호</td><td>날짜</td><td>거래처</td><td>적요</td><td>품목</td><td>수량</td><td>단가</td><td>금액</td></tr>\n"
			+ "<tr><td>B-1</td><td>" + Today + "</td><td>마바상사</td><td>웹 판매</td><td>볼펜</td><td>3</td><td>500</td><td>1,500</td></tr>\n</table></body></html>\n");
		Ui.Run(() => Pick(f, "comboBoxExcelType", "기본 엑셀 양식"));
		Ui.OnDialog = FileAnswer(html);
		Click(f, "labelExcelLoad_Click");
		Ui.OnDialog = null;
		Assert.Equal("마바상사", Cell(f, 1, "a_client"));
		Assert.Equal("1500", Cell(f, 1, "a_money"));
	}
}
