// Report, statistics and budget screens: figures computed from the notes, codes and budgets in the data file.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;

public class ReportTests : ScreenTests
{
	// Notes of 2025 entered through the data file: March sales (one on credit, 200 of 550 received), a March
	// purchase, a February sale (the carried-over balance) and a July purchase.
	public ReportTests()
	{
		Note("20250210", "101", "가나상사", "2월 판매", 800, 80, 0, 0);
		Note("20250305", "101", "가나상사", "상품 판매", 1000, 100, 0, 0);
		Note("20250305", "101", "다라상사", "외상 판매", 500, 50, 0, 0, "미수", 200);
		Note("20250305", "201", "마바상사", "원재료", 0, 0, 300, 30);
		Note("20250715", "205", "사아식당", "접대", 0, 0, 400, 40);
	}

	static void Note(string date, string code, string company, string detail, int a, int at, int b, int bt, string memo = " ", int paid = 0)
	{
		Screens.Scalar("Millionaire.dtz", "insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, noterecipt, noteMemo, p_no, paidMoney)"
			+ string.Format(" values ('{0}', '{1}', '{2}', '{3}', {4}, {5}, {6}, {7}, 1, '{8}', 0, {9})", date, code, company, detail, a, at, b, bt, memo, paid));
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

		// February 2025 has no sixth week: the code's message.
		Set<ComboBox>(f, "comboBoxMonth", c => c.SelectedIndex = 1);
		Set<ComboBox>(f, "comboBoxWeek", c => c.SelectedIndex = 5);
		Assert.Equal(new[] { "[6 주] 는 달력 범위를 벗어납니다.\r\n\r\n더 작은 주를 선택해주십시오." }, Ui.Messages);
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

	// 년간 결산서: 2025 by account with the budget and last years' balance, memo saved, Excel and print.
	[Fact]
	public void ReportYear_YearBudgetMemoExcelPrint()
	{
		Screens.Scalar("Millionaire.dtz", "insert into budgetManager (b_money, b_year, b_month, codeid, codetype) values (300, 2025, 7, '205', '2'), (200, 2025, 8, '205', '2')");
		Note("20241220", "101", "가나상사", "작년 판매", 100, 10, 0, 0);
		var f = Open<FormReportYear>("년간 결산서");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<CheckBox>(f, "checkBoxShowBudget", c => c.Checked = true);
		Set<CheckBox>(f, "checkBoxShowPreviousMoney", c => c.Checked = true);
		Assert.Equal("110", Cell(f, "codename", "전년도이월금", "money_i"));
		Assert.Equal("2180", Cell(f, "codeid", "101", "money_i"));
		Assert.Equal("440", Cell(f, "codeid", "205", "money_o"));
		Assert.Equal("500", Cell(f, "codeid", "205", "monthbudget"));

		Ui.Run(() => { var dw = Dw(f); dw.SetItemString(dw.FindRow("codeid = '205'", 1, dw.RowCount), "r_memo", "거래처 접대"); Ui.Call(f, "labelSave_Click"); });
		Assert.Equal("거래처 접대", Screens.Scalar("Millionaire.dtz", "select r_memo from reportYearMemoTable where r_year = 2025 and codeid = '205'"));

		SaveExcel(f, "labelSaveExcel_Click");
		Assert.Contains("거래처 접대", Print(f));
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

	// 월별 계정 비교 통계 with settled amounts counted (the default) and a search: only the unsettled notes the search finds are
	// counted at their paid amount (상품 판매 alone, not 외상 판매's 미수).
	[Fact]
	public void CompareMonth_PaidSearchSettlesOnlyTheNotesFound()
	{
		var f = Open<FormCompareMonth>("월별 계정 비교 통계");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Search(f, 2, "상품");
		Assert.Equal("1100", Cell(f, "codeid", "101", "month3"));
		Assert.Equal("1100", Cell(f, "codeid", "101", "month3_i"));
	}

	// 년도별 매입/매출 통계: the four views (years, quarters, months, days of a month), settled amounts, a status, Excel and print.
	[Fact]
	public void InoutStatics_FourViewsMemoExcelPrint()
	{
		var f = Open<FormInoutStatics>("년도별 매입/매출 통계");
		Assert.Equal("2180", Cell(f, "iodate", "2025 년", "amoney"));
		Assert.Equal("770", Cell(f, "iodate", "2025 년", "bmoney"));
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<RadioButton>(f, "radioButton2", r => r.Checked = true);
		Assert.Equal("440", Cell(f, "iodate", "3 분기", "bmoney"));
		Set<RadioButton>(f, "radioButton3", r => r.Checked = true);
		Assert.Equal("880", Cell(f, "iodate", "02 월", "amoney"));
		Set<ComboBox>(f, "comboBoxMonth", c => c.SelectedIndex = 2);
		Set<RadioButton>(f, "radioButton4", r => r.Checked = true);
		Assert.Equal("1300", Cell(f, "iodate", "05 일", "amoney"));

		Set<ComboBox>(f, "comboBoxMemo", c => c.SelectedItem = "미수");
		Assert.Equal("550", Cell(f, "iodate", "05 일", "amoney"));
		Assert.Equal("0", Cell(f, "iodate", "05 일", "bmoney"));
		Set<CheckBox>(f, "checkBoxIncludePaid", c => c.Checked = true);
		Assert.False(Ui.Run(() => Ui.Field<CheckBox>(f, "checkBoxIncludePaid").Checked));
		Assert.Equal(new[] { "특정 상태일때는 미결/미수금 체크를 하지 않습니다." }, Ui.Messages);

		SaveExcel(f, "labelExcel_Click");
		Assert.Contains("2025 년 3 월 일별 통계", Print(f));
	}

	// 분기별 매입/매출 통계: opens on the quarters of the year; Excel and print.
	[Fact]
	public void InoutStatics2_QuartersExcelPrint()
	{
		var f = Open<FormInoutStatics2>("분기별 매입/매출 통계");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Assert.Equal("2180", Cell(f, "iodate", "1 분기", "amoney"));
		Assert.Equal("440", Cell(f, "iodate", "3 분기", "bmoney"));
		SaveExcel(f, "labelExcel_Click");
		Assert.Contains("2025 년 분기별 통계", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 월별 매입/매출 통계: opens on the months of the year; Excel and print.
	[Fact]
	public void InoutStatics3_MonthsExcelPrint()
	{
		var f = Open<FormInoutStatics3>("월별 매입/매출 통계");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Assert.Equal("1300", Cell(f, "iodate", "03 월", "amoney"));
		Assert.Equal("440", Cell(f, "iodate", "07 월", "bmoney"));
		SaveExcel(f, "labelExcel_Click");
		Assert.Contains("2025 년 월별 통계", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 년간 매입/매출/순이익 통계: the graph's figures for 2025 by month (sales, purchases, net), settled amounts and print.
	[Fact]
	public void YearStastics_MonthsNetPaidPrint()
	{
		var f = Open<FormYearStastics>("년간 매입/매출/순이익 통계");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Assert.Equal("1300", Cell(f, 1, "cash3"));
		Assert.Equal("440", Cell(f, 1, "bank7"));
		Assert.Equal("970", Cell(f, 1, "save3"));
		Set<CheckBox>(f, "checkBoxIncludePaid", c => c.Checked = false);
		Assert.Equal("1320", Cell(f, 1, "save3"));
		Assert.Contains("2025 년 통계", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 년간 매입/매출/예산 통계: the graph's figures: sales budget, sales, purchases and last year's sales by month; print.
	[Fact]
	public void SalesStat_BudgetSalesPreviousYearPrint()
	{
		Screens.Scalar("Millionaire.dtz", "insert into budgetManager (b_money, b_year, b_month, codeid, codetype) values (2000, 2025, 3, '101', '1')");
		var f = Open<FormSalesStat>("년간 매입/매출/예산 통계");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Assert.Equal("2000", Cell(f, 1, "sale_goal3"));
		Assert.Equal("1300", Cell(f, 1, "month_sale3"));
		Assert.Equal("440", Cell(f, 1, "month_output7"));
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 21);
		Assert.Equal("1300", Cell(f, 1, "prev_sale3"));
		Assert.Contains("회사명", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 주요 거래별 매입 통계 그래프: two chosen descriptions (titles) by month, an unsettled purchase at its paid amount; print.
	[Fact]
	public void GoodsInputStat_TitlesByMonthPaidPrint()
	{
		Note("20250320", "201", "마바상사", "원재료", 0, 0, 100, 10, "미결", 50);
		var f = Open<FormGoodsInputStat>("주요 거래별 매입 통계 그래프");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<ComboBox>(f, "comboBoxTitle1", c => c.SelectedIndex = c.Items.IndexOf("원재료"));
		Set<ComboBox>(f, "comboBoxTitle4", c => c.SelectedIndex = c.Items.IndexOf("접대"));
		Assert.Equal("380", Cell(f, 1, "sale_goal3"));
		Assert.Equal("440", Cell(f, 1, "prev_sale7"));
		Assert.Equal("0", Cell(f, 1, "month_sale3"));
		Assert.Contains("원재료", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 주요 거래별 매출 통계 그래프: chosen sales descriptions by month, settled amounts; print.
	[Fact]
	public void GoodsOutputStat_TitlesByMonthPaidPrint()
	{
		var f = Open<FormGoodsOutputStat>("주요 거래별 매출 통계 그래프");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Set<ComboBox>(f, "comboBoxTitle2", c => c.SelectedIndex = c.Items.IndexOf("외상 판매"));
		Set<ComboBox>(f, "comboBoxTitle3", c => c.SelectedIndex = c.Items.IndexOf("2월 판매"));
		Assert.Equal("200", Cell(f, 1, "month_sale3"));
		Assert.Equal("880", Cell(f, 1, "month_output2"));
		Assert.Contains("외상 판매", Print(f));
		Assert.Empty(Ui.Messages);
	}

	// 오픈마켓별 매출 통계 그래프: sales by market (the note's memo) and month; print.
	[Fact]
	public void OpenMarketStastics_MarketsByMonthPrint()
	{
		Note("20250412", "101", "구매자", "옥션 판매", 700, 70, 0, 0, "옥션");
		Note("20250418", "101", "구매자", "옥션 판매", 300, 30, 0, 0, "옥션");
		var f = Open<FormOpenMarketStastics>("오픈마켓별 매출 통계 그래프");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Assert.Equal("1100", Cell(f, 1, "data1_4"));
		Assert.Equal("0", Cell(f, 1, "data1_3"));
		Assert.Equal("", Cell(f, 1, "data2_4"));
		var printed = Print(f);
		Assert.Contains("t_name1: 옥션", printed);
		Assert.Contains("2025 년 통계", printed);
		Assert.Empty(Ui.Messages);
	}

	// 월별 매출 예산 관리: budgets entered for 2025 and saved, reset to zero and saved again; Excel and print.
	[Fact]
	public void BudgetIncome_EnterSaveResetExcelPrint()
	{
		var f = Open<FormBudgetIncome>("월별 매출 예산 관리");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Ui.Run(() => { var dw = Dw(f); dw.SetItemDouble(dw.FindRow("codeid = '101'", 1, dw.RowCount), "month3", 2000); Ui.Call(f, "labelSave_Click"); });
		Assert.Equal(2000L, Screens.Scalar("Millionaire.dtz", "select b_money from budgetManager where b_year = 2025 and b_month = 3 and codeid = '101' and codetype = '1'"));
		Assert.Equal("2000", Cell(f, "codeid", "101", "month3"));

		Ui.Run(() => { Ui.Call(f, "labelReset_Click"); Ui.Call(f, "labelSave_Click"); });
		Assert.Equal(0L, Screens.Scalar("Millionaire.dtz", "select b_money from budgetManager where b_year = 2025 and b_month = 3 and codeid = '101'"));
		Assert.Equal(24L, Screens.Scalar("Millionaire.dtz", "select count(*) from budgetManager"));
		Assert.Equal(new[] { "매출 예산을 저장하였습니다.", "매출 예산을 저장하였습니다." }, Ui.Messages);

		Assert.Contains("1 월", File.ReadAllText(SaveExcel(f, "labelExcel_Click")));
		Assert.Contains("2025 년  매 출  예 산", Print(f));
	}

	// 월별 매출 예산 관리: a budget typed in, another screen opened and this one come back to before 저장: the typed budget is saved.
	[Fact]
	public void BudgetIncome_TypedBudgetKeptWhenTheScreenIsComeBackTo()
	{
		var f = Open<FormBudgetIncome>("월별 매출 예산 관리");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Edit(Dw(f), Ui.Run(() => Dw(f).FindRow("codeid = '101'", 1, Dw(f).RowCount)), "month3", "2000");
		Open<FormBudgetOutput>("월별 매입 예산 관리");
		Ui.Run(() => f.Activate());
		Click(f, "labelSave_Click");
		Assert.Equal(2000L, Screens.Scalar("Millionaire.dtz", "select b_money from budgetManager where b_year = 2025 and b_month = 3 and codeid = '101'"));
	}

	// 월별 매입 예산 관리 and 매입 · 매출 예산 총괄: a purchase budget saved, then the year's budgets against the notes; Excel and print.
	[Fact]
	public void BudgetOutputAndStatus_SavedBudgetAgainstNotes()
	{
		Screens.Scalar("Millionaire.dtz", "insert into budgetManager (b_money, b_year, b_month, codeid, codetype) values (2000, 2025, 3, '101', '1')");
		var f = Open<FormBudgetOutput>("월별 매입 예산 관리");
		Set<ComboBox>(f, "comboBoxYear", c => c.SelectedIndex = 20);
		Ui.Run(() => { var dw = Dw(f); dw.SetItemDouble(dw.FindRow("codeid = '205'", 1, dw.RowCount), "month7", 500); Ui.Call(f, "labelSave_Click"); });
		Assert.Equal(500L, Screens.Scalar("Millionaire.dtz", "select b_money from budgetManager where b_year = 2025 and b_month = 7 and codeid = '205' and codetype = '2'"));
		Assert.Equal(new[] { "매입 예산을 저장하였습니다." }, Ui.Messages);
		SaveExcel(f, "labelExcel_Click");
		Assert.Contains("2025 년  매 입  예 산", Print(f));

		var s = Open<FormBudgetStatus>("매입 · 매출 예산 총괄");
		Set<ComboBox>(s, "comboBoxYear", c => c.SelectedIndex = 20);
		Assert.Equal("500", Cell(s, 7, "budget_o"));
		Assert.Equal("440", Cell(s, 7, "budget_ot"));
		Assert.Equal("2000", Cell(s, 3, "budget_i"));
		Assert.Equal("1300", Cell(s, 3, "budget_it"));
		Set<CheckBox>(s, "checkBoxIncludePaid", c => c.Checked = false);
		Assert.Equal("1650", Cell(s, 3, "budget_it"));
		SaveExcel(s, "labelExcel_Click");
		Assert.Contains("매입·매출 예산 총괄", Print(s));
		Assert.Single(Ui.Messages);
	}
}
