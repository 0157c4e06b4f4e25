// Stock screens (issue 10): register, stock in and out, returns, views and statistics, warehouses, units, Excel sales import.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Sybase.DataWindow;
using Tests.Common;
using Xunit;
using Main = millionaireMain.millionaireMain;

public class StockTests : IDisposable
{
	Main main;

	public StockTests() { Screens.Reset(); }

	public void Dispose() { if (main != null) Screens.Close(main); }

	T Open<T>(string caption) where T : Form
	{
		if (main == null) main = Screens.Start();
		return Screens.Open<T>(main, caption);
	}

	static object Db(string sql) { return Screens.Scalar("Millionaire.dtz", sql); }

	static DataWindowControl Dw(Form f, string name = "dw_list") { return Ui.Field<DataWindowControl>(f, name); }

	static string Cell(Form f, int row, string col) { return Ui.Run(() => Dw(f).GetItemString(row, col)); }

	static int Rows(Form f) { return Ui.Run(() => Dw(f).RowCount); }

	// Types into the grid's current (new) row as a user does.
	static void Type(Form f, params string[] colValues)
	{
		Ui.Run(() => { var dw = Dw(f); for (int i = 0; i < colValues.Length; i += 2) dw.SetItemString(dw.CurrentRow, colValues[i], colValues[i + 1]); });
	}

	static void Click(Form f, string handler) { Ui.Run(() => { Ui.Call(f, handler); Ui.Pump(50); }); }

	static string Last() { return Ui.Messages.LastOrDefault(); }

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
	static string SaveExcel(Form f, string handler = "labelExcel_Click")
	{
		string file = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".xls");
		Ui.OnDialog = FileAnswer(file);
		Click(f, handler);
		Ui.OnDialog = null;
		Assert.True(File.Exists(file) && new FileInfo(file).Length > 0, "no file written: " + string.Join(" | ", Ui.Messages));
		return file;
	}

	// 프린트: what went to the printer stand-in.
	static string Print(Form f, string handler = "labelPrint_Click")
	{
		string dir = Path.Combine(Application.StartupPath, "print");
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Click(f, handler);
		return File.ReadAllText(Directory.GetFiles(dir).Single());
	}

	// A stock category and a warehouse, as 재고 분류 관리 and 창고/위치 관리 store them.
	static void Seed()
	{
		Db("insert into stockTypeCodeTable (st_code, st_codename, st_codeMemo) values ('A01', '문구', ' ')");
		Db("insert into wareHouseTable (wh_name, wh_location, wh_memo) values ('본사 창고', '1층', ' ')");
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

	// 규격(단위) 관리: add, save, the blank and duplicate checks, delete.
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
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from wareHouseTable where wh_visible = 'Y'"));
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

	// 재고 등록 -> 엑셀에서 가져오기 (FormStockFromExcel): the columns mapped by header, rows shown, then saved.
	[Fact]
	public void StockRegister_FromExcel()
	{
		Seed();
		string xls = Xls(new object[] { "품명", "규격", "단위", "매입가", "판매가", "분류", "창고" },
			new object[] { "지우개", "소", "개", 100, 200, "문구", "본사 창고" });
		var f = Open<FormStockRegister>("재고 등록");
		Answer<FormStockFromExcel>(d =>
		{
			Ui.Call(d, "labelLoadExcel_Click");
			foreach (var c in new[] { "comboBox_st_registerdate", "comboBox_st_buy_from", "comboBox_st_init_amount", "comboBox_st_now_amount", "comboBox_st_safe_amount", "comboBoxLink" })
				Pick(d, c, "[자료없음]");
			Pick(d, "comboBox_st_name", "품명"); Pick(d, "comboBox_st_size", "규격"); Pick(d, "comboBox_st_each", "단위");
			Pick(d, "comboBox_st_price", "매입가"); Pick(d, "comboBox_sell_price", "판매가"); Pick(d, "comboBoxStockCode", "분류"); Pick(d, "comboBoxWareHouse", "창고");
			Ui.Call(d, "labelSave_Click");
		}, FileAnswer(xls));
		Click(f, "labelFromExcel_Click");
		Ui.OnDialog = null;
		Assert.Contains("화면상으로 엑셀 가져오기가 완료", Last());
		Click(f, "labelSave_Click");
		Assert.Equal(200L, Db("select sell_price from stockRegisterTable where st_name = '지우개' and st_code = 'A01' and st_size = '소'"));
	}

	static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }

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
		Assert.True(7L.Equals(Db("select st_input_amount from stockInTable where st_name = '볼펜' and st_price = 300 and st_money = 2100 and wh_no = 1")), string.Join(" | ", Ui.Messages));
	}
}
