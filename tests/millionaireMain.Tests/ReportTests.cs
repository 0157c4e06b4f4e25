// Report, statistics and budget screens (issue 9): figures computed from the notes, codes and budgets in the data file.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Sybase.DataWindow;
using Tests.Common;
using Xunit;
using Main = millionaireMain.millionaireMain;

public class ReportTests : IDisposable
{
	Main main;

	// Notes of 2025 entered through the data file: March sales (one on credit, 200 of 550 received), a March
	// purchase, a February sale (the carried-over balance) and a July purchase.
	public ReportTests()
	{
		Screens.Reset();
		Note("20250210", "101", "가나상사", "2월 판매", 800, 80, 0, 0);
		Note("20250305", "101", "가나상사", "상품 판매", 1000, 100, 0, 0);
		Note("20250305", "101", "다라상사", "외상 판매", 500, 50, 0, 0, "미수", 200);
		Note("20250305", "201", "마바상사", "원재료", 0, 0, 300, 30);
		Note("20250715", "205", "사아식당", "접대", 0, 0, 400, 40);
	}

	public void Dispose() { if (main != null) Screens.Close(main); }

	static void Note(string date, string code, string company, string detail, int a, int at, int b, int bt, string memo = " ", int paid = 0)
	{
		Screens.Scalar("Millionaire.dtz", "insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, noterecipt, noteMemo, p_no, paidMoney)"
			+ string.Format(" values ('{0}', '{1}', '{2}', '{3}', {4}, {5}, {6}, {7}, 1, '{8}', 0, {9})", date, code, company, detail, a, at, b, bt, memo, paid));
	}

	T Open<T>(string caption) where T : Form
	{
		if (main == null) main = Screens.Start();
		return Screens.Open<T>(main, caption);
	}

	static DataWindowControl Dw(Form f, string name = "dw_list") { return Ui.Field<DataWindowControl>(f, name); }

	static string Cell(Form f, int row, string col) { return Ui.Run(() => Dw(f).GetItemString(row, col)); }

	// The value in column col of the first row whose column key holds value.
	static string Cell(Form f, string key, string value, string col)
	{
		return Ui.Run(() => { var dw = Dw(f); for (int i = 1; i <= dw.RowCount; i++) if (dw.GetItemString(i, key) == value) return dw.GetItemString(i, col); return null; });
	}

	static void Set<T>(Form f, string name, Action<T> set) where T : Control { Ui.Run(() => { set(Ui.Field<T>(f, name)); Ui.Pump(50); }); }

	// 검색: the search dialog answered with a type and a text.
	static void Search(Form f, int type, string text)
	{
		Ui.OnDialog = d =>
		{
			var s = d as FormSearchSort;
			if (s == null) return false;
			Ui.Field<ComboBox>(s, "comboBoxType").SelectedIndex = type;
			Ui.Field<TextBox>(s, "textBoxData").Text = text;
			s.BeginInvoke((MethodInvoker)(() => Ui.Call(s, "buttonSearch_Click")));
			return true;
		};
		Ui.Run(() => Ui.Call(f, "labelSearchSort_Click"));
		Ui.OnDialog = null;
	}

	// 엑셀로 저장: the save dialog answered with a file name; returns the file written.
	static string SaveExcel(Form f, string handler, string dialog = "saveFileDialog1")
	{
		string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".xls");
		Ui.Run(() => Ui.Field<FileDialog>(f, dialog).FileName = file);
		Ui.OnDialog = d => { d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick(); return true; };
		Ui.Run(() => Ui.Call(f, handler));
		Ui.OnDialog = null;
		Assert.True(File.Exists(file) && new FileInfo(file).Length > 0, "no file written: " + string.Join(" | ", Ui.Messages));
		return file;
	}

	// 프린트: what went to the printer stand-in (print/<object>-<time>.txt).
	static string Print(Form f, string handler = "labelPrint_Click")
	{
		string dir = Path.Combine(Application.StartupPath, "print");
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Ui.Run(() => Ui.Call(f, handler));
		return File.ReadAllText(Directory.GetFiles(dir).Single());
	}

	// 일일 결산서: the day's notes, settled amounts, carried-over balance, search, Excel and print.
	[Fact]
	public void ReportDay_DayNotesPaidBalanceSearchExcelPrint()
	{
		var f = Open<FormReportDay>("일일 결산서");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<ComboBox>(f, "comboBoxMonth", c => c.SelectedIndex = 2);
		Set<ComboBox>(f, "comboBoxDay", c => c.SelectedIndex = 4);
		Assert.Equal("1100", Cell(f, "noteCompany", "가나상사", "d_money"));
		Assert.Equal("200", Cell(f, "noteCompany", "다라상사", "money_i"));
		Assert.Equal("330", Cell(f, "noteCompany", "마바상사", "money_o"));

		Set<CheckBox>(f, "checkBoxIncludePaid", c => c.Checked = false);
		Set<CheckBox>(f, "checkBoxShowPreviousMoney", c => c.Checked = true);
		Assert.Equal("550", Cell(f, "noteCompany", "다라상사", "money_i"));
		Assert.Equal("이전 일자 이월금", Cell(f, 1, "notedetail"));
		Assert.Equal("880", Cell(f, 1, "d_money"));

		Search(f, 1, "다라");
		Assert.Equal(2, Ui.Run(() => Dw(f).RowCount));
		Assert.Equal("다라상사", Cell(f, 2, "noteCompany"));

		SaveExcel(f, "labelSaveExcel_Click");
		Assert.Contains("회사명", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 주간 결산서: a week of March 2025 (2nd-8th) summed by account, settled amounts, Excel and print.
	[Fact]
	public void ReportWeek_WeekByAccountPaidExcelPrint()
	{
		var f = Open<FormReportWeek>("주간 결산서");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<ComboBox>(f, "comboBoxMonth", c => c.SelectedIndex = 2);
		Set<ComboBox>(f, "comboBoxWeek", c => c.SelectedIndex = 1);
		Assert.Equal("1300", Cell(f, "codeid", "101", "money_i"));
		Assert.Equal("330", Cell(f, "codeid", "201", "money_o"));
		Set<CheckBox>(f, "checkBoxIncludePaid", c => c.Checked = false);
		Assert.Equal("1650", Cell(f, "codeid", "101", "money_i"));

		SaveExcel(f, "labelSaveExcel_Click");
		Assert.Contains("(03/02  03/08)", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 월간 결산서: March 2025 by account with the budget, carried-over balance, search, memo saved, Excel and print.
	[Fact]
	public void ReportMonth_MonthBudgetBalanceMemoExcelPrint()
	{
		Screens.Scalar("Millionaire.dtz", "insert into budgetManager (b_money, b_year, b_month, codeid, codetype) values (2000, 2025, 3, '101', '1')");
		var f = Open<FormReportMonth>("월간 결산서");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<ComboBox>(f, "comboBoxMonth", c => c.SelectedIndex = 2);
		Set<CheckBox>(f, "checkBoxShowBudget", c => c.Checked = true);
		Set<CheckBox>(f, "checkBoxShowPreviousMoney", c => c.Checked = true);
		Assert.Equal("1300", Cell(f, "codeid", "101", "money_i"));
		Assert.Equal("2000", Cell(f, "codeid", "101", "monthbudget"));
		Assert.Equal("880", Cell(f, "codename", "전월이월금", "money_i"));
		Assert.Equal("1", Screens.Scalar("Millionaire.dtz", "select reportMonthOption from setUpTable"));

		Search(f, 1, "다라");
		Assert.Equal("200", Cell(f, "codeid", "101", "money_i"));

		Ui.Run(() => { var dw = Dw(f); dw.SetItemString(dw.FindRow("codeid = '201'", 1, dw.RowCount), "r_memo", "원재료 인상"); Ui.Call(f, "labelSave_Click"); });
		Assert.Equal("원재료 인상", Screens.Scalar("Millionaire.dtz", "select r_memo from reportMonthMemoTable where r_year = 2025 and r_month = 3 and codeid = '201'"));
		Assert.Equal(new[] { "저장하였습니다." }, Ui.Messages);

		SaveExcel(f, "label1_Click_1");
		Assert.Contains("원재료 인상", Print(f));
	}

	// 년간 결산서: 2025 by account with the budget, memo saved, Excel and print.
	[Fact]
	public void ReportYear_YearBudgetMemoExcelPrint()
	{
		Screens.Scalar("Millionaire.dtz", "insert into budgetManager (b_money, b_year, b_month, codeid, codetype) values (300, 2025, 7, '205', '2'), (200, 2025, 8, '205', '2')");
		var f = Open<FormReportYear>("년간 결산서");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<CheckBox>(f, "checkBoxShowBudget", c => c.Checked = true);
		Assert.Equal("2180", Cell(f, "codeid", "101", "money_i"));
		Assert.Equal("440", Cell(f, "codeid", "205", "money_o"));
		Assert.Equal("500", Cell(f, "codeid", "205", "monthbudget"));

		Ui.Run(() => { var dw = Dw(f); dw.SetItemString(dw.FindRow("codeid = '205'", 1, dw.RowCount), "r_memo", "거래처 접대"); Ui.Call(f, "labelSave_Click"); });
		Assert.Equal("거래처 접대", Screens.Scalar("Millionaire.dtz", "select r_memo from reportYearMemoTable where r_year = 2025 and codeid = '205'"));

		SaveExcel(f, "labelSaveExcel_Click");
		Assert.Contains("거래처 접대", Print(f));
	}

	// Double-click on a column's heading, as the user sorts a list.
	static void ClickHeader(Form f, string column)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
			var r = grid.GetCellDisplayRectangle(grid.Columns[column].Index, -1, false);
			Ui.Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, r.X + 2, r.Y + 2, 0));
			Ui.Call(f, "dw_list_DoubleClick");
		});
	}

	static void Period(Form f, string from, string to, DateTime a, DateTime b)
	{
		Set<DateTimePicker>(f, from, p => p.Value = a);
		Set<DateTimePicker>(f, to, p => p.Value = b);
	}

	// 계정별 주요 매입/매출 통계: March 2025 summed by account, settled amounts, sort by a heading, search, Excel and print.
	[Fact]
	public void CodeReport_PeriodPaidSortSearchExcelPrint()
	{
		var f = Open<FormCodeReport>("계정별 주요 매입/매출 통계");
		Period(f, "dateTimePickerFrom", "dateTimePickerTo", new DateTime(2025, 3, 1), new DateTime(2025, 3, 31));
		Assert.Equal("1150", Cell(f, "codeid", "101", "a_money"));
		Set<CheckBox>(f, "checkBoxIncludePaid", c => c.Checked = false);
		Assert.Equal("1500", Cell(f, "codeid", "101", "a_money"));
		Assert.Equal("300", Cell(f, "codeid", "201", "b_money"));

		ClickHeader(f, "b_money");
		Assert.Equal("201", Cell(f, 1, "codeid"));
		Search(f, 1, "가나");
		Assert.Equal("1000", Cell(f, "codeid", "101", "a_money"));
		Assert.Equal(1, Ui.Run(() => Dw(f).RowCount));

		SaveExcel(f, "labelExcel_Click");
		Assert.Contains("1000", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 계정별 상세 매입/매출 현황: one account's notes in a period, settled amounts, sort, Excel and print.
	[Fact]
	public void CodeDetail_AccountNotesPaidSortExcelPrint()
	{
		var f = Open<FormCodeDetail>("계정별 상세 매입/매출 현황");
		Period(f, "dateTimePicker1", "dateTimePicker2", new DateTime(2025, 1, 1), new DateTime(2025, 12, 31));
		Set<ComboBox>(f, "comboBoxCode", c => c.SelectedIndex = c.Items.IndexOf("[매출] 매출"));
		Assert.Equal(3, Ui.Run(() => Dw(f).RowCount));
		Assert.Equal("200", Cell(f, "notedetail", "외상 판매", "a_money"));
		Set<CheckBox>(f, "checkBoxIncludePaid", c => c.Checked = false);
		Assert.Equal("550", Cell(f, "notedetail", "외상 판매", "a_money"));

		ClickHeader(f, "a_money");
		Assert.Equal("1100", Cell(f, 1, "a_money"));

		SaveExcel(f, "labelExcel_Click");
		Assert.Equal(new[] { "엑셀로 저장하였습니다." }, Ui.Messages);
		Assert.Contains("[매출] 매출", Print(f));
	}

	// 월별 계정 비교 통계: 2025 by account and month, settled amounts, search and print.
	[Fact]
	public void CompareMonth_YearByMonthPaidSearchPrint()
	{
		var f = Open<FormCompareMonth>("월별 계정 비교 통계");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Assert.Equal("1300", Cell(f, "codeid", "101", "month3_i"));
		Assert.Equal("880", Cell(f, "codeid", "101", "month2_i"));
		Assert.Equal("440", Cell(f, "codeid", "205", "month7_o"));
		Set<CheckBox>(f, "checkBoxIncludePaid", c => c.Checked = false);
		Assert.Equal("1650", Cell(f, "codeid", "101", "month3"));

		Search(f, 2, "판매");
		Assert.Equal("1650", Cell(f, "codeid", "101", "month3"));
		Assert.Equal("", Cell(f, "codeid", "201", "month3"));
		Assert.Contains("2025 년 계정별 비교 통계", Print(f));
		Assert.Empty(Ui.Messages);
	}
}
