// Bank accounts and statement imports: 통장 관리, bank statement files, card statement files.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;
using Xunit.Abstractions;

public class BankFileTests : ScreenTests
{
	ITestOutputHelper output;

	public BankFileTests(ITestOutputHelper o) { output = o; }

	public override void Dispose() { output.WriteLine(string.Join(" | ", Ui.Messages)); base.Dispose(); }

	static string Temp(string ext) { return Path.Combine(Path.GetTempPath(), "bank-" + Guid.NewGuid() + ext); }

	// A statement workbook (.xls) as the bank's site gives it: the rows as they stand, numbers as numbers.
	static string Workbook(params object[][] rows)
	{
		string path = Temp(".xls");
		var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
		var sheet = book.CreateSheet("Sheet1");
		for (int y = 0; y < rows.Length; y++)
		{
			var row = sheet.CreateRow(y);
			for (int x = 0; x < rows[y].Length; x++)
				if (rows[y][x] is double) row.CreateCell(x).SetCellValue((double)rows[y][x]); else row.CreateCell(x).SetCellValue((string)rows[y][x]);
		}
		using (var s = File.Create(path)) book.Write(s);
		return path;
	}

	// Picks the bank (or card company) in the combo, answers the file dialog with the file, presses the read button.
	static void Read(Form f, string combo, string item, string file, string button)
	{
		Ui.Run(() =>
		{
			var c = Ui.Field<ComboBox>(f, combo);
			c.SelectedIndex = c.Items.IndexOf(item);
			Ui.Field<OpenFileDialog>(f, "openFileDialog1").FileName = file;
			Ui.OnDialog = FileDialogOk;
			Ui.Call(f, button, f, EventArgs.Empty);
		});
	}

	[Fact]
	public void BankManager_AddSaveHistoryExcelPrintDelete()
	{
		main = Screens.Start();
		var f = Screens.Open<FormBankManager>(main, "통장 관리");
		var dw = Dw(f);
		Ui.Run(() =>
		{
			Ui.Call(f, "buttonAdd_Click", f, EventArgs.Empty);
			Ui.Call(f, "buttonSave_Click", f, EventArgs.Empty);
			foreach (var c in new[] { "banktype=전북은행", "bankname=통장", "bankaccount=123-45-6789", "bankaccountpass=1234", "banksn=8001011234567", "bankAuto=Y" })
				dw.SetItemString(1, c.Split('=')[0], c.Split('=')[1]);
			Ui.Call(f, "buttonSave_Click", f, EventArgs.Empty);
			dw.SetItemString(1, "bankname", "운영 통장");
			dw.SetItemString(1, "row_status", "U");
			Ui.Call(f, "buttonSave_Click", f, EventArgs.Empty);
		});
		Assert.StartsWith("목록에서 [은행] 을 선택하지않은", Ui.Messages[0]);
		Assert.Equal("운영 통장|123-45-6789", Screens.Scalar("Millionaire.dtz", "select bankname || '|' || bankaccount from bankTable"));
		string day = DateTime.Now.ToString("yyyyMM") + "01";
		Screens.Scalar("Millionaire.dtz", "insert into bankHistory (bankDate, bankMemo, bankMoney, bankid, bankType, bankRemain) values ('" + day + "', '홍길동', 11000, 1, '1', 11000)");
		string xls = Temp(".xls"), detailXls = Temp(".xls");
		Ui.Run(() =>
		{
			Ui.Field<DateTimePicker>(f, "dateTimePickerTo").Value = DateTime.Now.AddDays(1);
			Assert.Equal("홍길동", Dw(f, "dw_detail").GetItemString(1, "bankmemo"));
			Assert.Equal(11000, Dw(f, "dw_detail").GetItemDouble(1, "money_in"));
			Ui.OnDialog = FileDialogOk;
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = xls;
			Ui.Call(f, "labelExcel_Click", f, EventArgs.Empty);
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = detailXls;
			Ui.Call(f, "labelDetailExcel_Click", f, EventArgs.Empty);
			Ui.Call(f, "labelPrint_Click", f, EventArgs.Empty);
			Ui.Call(f, "labelDetailPrint_Click", f, EventArgs.Empty);
		});
		Assert.True(File.Exists(xls) && File.Exists(detailXls));
		var printed = new DirectoryInfo(Path.Combine(Application.StartupPath, "print")).GetFiles().OrderBy(x => x.LastWriteTimeUtc).Select(x => File.ReadAllText(x.FullName)).ToArray();
		Assert.Contains("운영 통장", printed[printed.Length - 2]);
		Assert.Contains("홍길동", printed[printed.Length - 1]);
		Ui.Run(() => Ui.Call(f, "buttonDelete_Click", f, EventArgs.Empty));
		Assert.Equal(0L, Screens.Scalar("Millionaire.dtz", "select count(*) from bankTable"));
	}

	// 경남은행 (a real .xls read through Jet's Excel 8.0 ISAM; its dates are text cells): rows into the grid with the VAT split, client
	// and memo from the bank's text, the money radios, a row deleted, the account applied to the checked rows, saved as ledger notes
	// with the new client.
	[Fact]
	public void BankExcel_ReadApplySave()
	{
		main = Screens.Start();
		var f = Screens.Open<FormGetBankByExcel>(main, "은행 엑셀 파일로 가져오기");
		var dw = Dw(f);
		string xls = Workbook(new object[] { "번호", "거래일시", "", "출금", "입금", "잔액", "적요" }, new object[] { "", "", "", "(원)", "(원)", "(원)" },
			new object[] { "1", "2026.12.01 10:20:11", "", 0d, 11000d, 11000d, "가나상사" },
			new object[] { "2", "2026.12.02 11:00:00", "", 0d, 5000d, 16000d, "다라상사" }, new object[] { "합계", "", "", 0d, 16000d });
		Read(f, "comboBoxBank", "경남은행", xls, "label2_Click");
		Ui.Run(() =>
		{
			Assert.Equal(2, dw.RowCount);
			Assert.Equal(new object[] { "20261201", 11000d, 1000d, 10000d, "가나상사" }, new object[] { dw.GetItemString(1, "notedate"),
				dw.GetItemDouble(1, "notemoney"), dw.GetItemDouble(1, "a_tax"), dw.GetItemDouble(1, "a_money"), dw.GetItemString(1, "notecompany") });
			Ui.Field<RadioButton>(f, "radioButtonMoney1").Checked = true;
			Assert.Equal(0d, dw.GetItemDouble(1, "a_tax"));
			Ui.Field<RadioButton>(f, "radioButtonMoney2").Checked = true;
			Ui.Field<CheckBox>(f, "checkBoxSetBankMemo").Checked = true;
			Assert.Equal("가나상사", dw.GetItemString(1, "notedetail"));
			dw.SetRow(2);
			Ui.Call(f, "labelDelete_Click", f, EventArgs.Empty);
			Ui.Field<CheckBox>(f, "checkBoxCheckAll").Checked = true;
			Ui.Field<ComboBox>(f, "comboBoxType").SelectedIndex = 0;
			Ui.Field<ComboBox>(f, "comboBoxCode").SelectedIndex = Ui.Field<ComboBox>(f, "comboBoxCode").Items.IndexOf("매출");
			Ui.Call(f, "labelApply_Click", f, EventArgs.Empty);
			Ui.Call(f, "labelSave_Click_1", f, EventArgs.Empty);
		});
		Assert.Equal("20261201|101|가나상사|가나상사|10000|1000|11000", Screens.Scalar("Millionaire.dtz",
			"select notedate || '|' || codeid || '|' || notecompany || '|' || notedetail || '|' || a_money || '|' || a_tax || '|' || a_cashNoteMoney from noteData"));
		Assert.Equal(1L, Screens.Scalar("Millionaire.dtz", "select count(*) from clientTable where clientName = '가나상사'"));
	}

	// 기업은행 (its site's statement, an HTML page saved as .xls, read through the HTML Import ISAM), and a bank with no reader.
	[Fact]
	public void BankHtml_ReadAndBankWithoutReader()
	{
		main = Screens.Start();
		var f = Screens.Open<FormGetBankByExcel>(main, "은행 엑셀 파일로 가져오기");
		string xls = Temp(".xls");
		File.WriteAllText(xls, "<html><head><title>거래내역조회</title></head><body>\r\n<p>기업은행 거래내역</p>\r\n"
			+ "<th>거래일시</th><th>출금</th><th>입금</th><th>잔액</th><th>적요</th></tr>\r\n"
			+ "<tr><td>1</td><td>2026-12-03 09:10</td><td>22,000</td><td>0</td><td>78,000</td><td>통신요금</td></tr>\r\n"
			+ "</table></body></html>\r\n", Encoding.Default);
		Read(f, "comboBoxBank", "기업은행", xls, "label2_Click");
		Assert.Equal("20261203|22000|2|통신요금", Ui.Run(() => string.Join("|", Dw(f).GetItemString(1, "notedate"), Dw(f).GetItemDouble(1, "notemoney"),
			Dw(f).GetItemString(1, "notetype"), Dw(f).GetItemString(1, "notecompany"))));
		Read(f, "comboBoxBank", "산업은행", xls, "label2_Click");
		Assert.Equal("고객센터 1500-0000 로 문의주십시오.", Ui.Messages.Last());
	}

	// 우리은행 (its site's statement, an HTML page read from its "<table border=1>" on): a withdrawal row (입금 0) is kept with its
	// amount as type "2", beside a deposit row.
	[Fact]
	public void BankHtml_WooriWithdrawalKept()
	{
		var f = Open<FormGetBankByExcel>("은행 엑셀 파일로 가져오기");
		string xls = Temp(".xls");
		File.WriteAllText(xls, "<html><body>\r\n<p>우리은행 거래내역</p>\r\n<table border=1>\r\n"
			+ "<tr><th>거래일자</th><th>구분</th><th>적요</th><th>출금</th><th>입금</th><th>잔액</th></tr>\r\n"
			+ "<tr><td>2026.12.08</td><td>이체</td><td>임대료</td><td>22,000</td><td>0</td><td>78,000</td></tr>\r\n"
			+ "<tr><td>2026.12.09</td><td>입금</td><td>가나상사</td><td>0</td><td>11,000</td><td>89,000</td></tr>\r\n"
			+ "</table></body></html>\r\n", Encoding.Default);
		Read(f, "comboBoxBank", "우리은행", xls, "label2_Click");
		Assert.Equal("11000 1 가나상사|22000 2 임대료", Ui.Run(() => string.Join("|", Enumerable.Range(1, Dw(f).RowCount).Select(r =>
			Dw(f).GetItemDouble(r, "notemoney") + " " + Dw(f).GetItemString(r, "notetype") + " " + Dw(f).GetItemString(r, "bankmemo")))));
	}

	// 제일은행 (its site's statement, an HTML page saved as .xls, the rows in its second table): a withdrawal row (입금 0) keeps its
	// amount as a withdrawal.
	[Fact]
	public void BankHtml_SCFirstWithdrawalKept()
	{
		var f = Open<FormGetBankByExcel>("은행 엑셀 파일로 가져오기");
		string xls = Temp(".xls");
		File.WriteAllText(xls, "<html><body>\r\n<table><tr><td>SC제일은행 거래내역</td></tr></table>\r\n"
			+ "<table><tr><th>거래일자</th><th>출금</th><th>입금</th><th>잔액</th><th>구분</th><th>내용</th></tr>\r\n"
			+ "<tr><td>2026.12.04</td><td>15,000</td><td>0</td><td>85,000</td><td>대체</td><td>임대료</td></tr>\r\n"
			+ "</table></body></html>\r\n", Encoding.Default);
		Read(f, "comboBoxBank", "제일은행", xls, "label2_Click");
		Assert.Equal("20261204|15000|2|85000", Ui.Run(() => string.Join("|", Dw(f).GetItemString(1, "notedate"), Dw(f).GetItemDouble(1, "notemoney"),
			Dw(f).GetItemString(1, "notetype"), Dw(f).GetItemDouble(1, "bankremain"))));
	}

	// 외환은행 (a real .xls read through Jet's Excel 8.0 ISAM): a blank row between the transactions is passed over, the rows on
	// both sides of it read.
	[Fact]
	public void BankExcel_KebBlankRowSkipped()
	{
		var f = Open<FormGetBankByExcel>("은행 엑셀 파일로 가져오기");
		Read(f, "comboBoxBank", "외환은행", Workbook(new object[] { "거래일시", "구분", "적요", "입금", "출금", "잔액" },
			new object[] { "2026.12.01 10:20", "입금", "가나상사", 11000d, 0d, 11000d }, new object[0],
			new object[] { "2026.12.02 11:00", "출금", "임대료", 0d, 5000d, 6000d }), "label2_Click");
		Assert.Equal("임대료 5000|가나상사 11000", Ui.Run(() => string.Join("|", Enumerable.Range(1, Dw(f).RowCount).Select(r =>
			Dw(f).GetItemString(r, "bankmemo") + " " + Dw(f).GetItemDouble(r, "notemoney")))));
		Assert.StartsWith("엑셀 파일을 불러왔습니다.", Last());
	}

	// 롯데 카드 (its statement is opened in Excel and saved again before Jet reads it): read, memos set, the account applied, saved as notes.
	[Fact]
	public void Card_ReadApplySave()
	{
		main = Screens.Start();
		var f = Screens.Open<FormCardToNote>(main, "신용/체크 카드 매입 거래 가져오기");
		var dw = Dw(f);
		string xls = Workbook(new object[] { "롯데카드 이용내역" }, new object[] { "이용일자", "", "가맹점", "이용금액", "할부", "", "승인번호" },
			new object[] { "2026.12.05", "", "문구나라", "33,000", "일시불", "", "1234" });
		Read(f, "comboBoxCard", "롯데 카드", xls, "label2_Click");
		Ui.Run(() =>
		{
			Assert.Equal(new object[] { "20261205", 33000d, 3000d, "문구나라" }, new object[] { dw.GetItemString(1, "notedate"),
				dw.GetItemDouble(1, "notemoney"), dw.GetItemDouble(1, "a_tax"), dw.GetItemString(1, "notecompany") });
			Ui.Field<CheckBox>(f, "checkBoxCheckAll").Checked = true;
			Ui.Field<ComboBox>(f, "comboBoxType").SelectedIndex = 0;
			Ui.Field<ComboBox>(f, "comboBoxCode").SelectedIndex = Ui.Field<ComboBox>(f, "comboBoxCode").Items.IndexOf("소모품비");
			Ui.Call(f, "labelApply_Click", f, EventArgs.Empty);
			Ui.Call(f, "labelSave_Click_1", f, EventArgs.Empty);
		});
		Assert.False(File.Exists(xls + "_t"));
		Assert.Equal("20261205|215|문구나라|30000|3000|33000", Screens.Scalar("Millionaire.dtz",
			"select group_concat(notedate || '|' || codeid || '|' || notecompany || '|' || b_money || '|' || b_tax || '|' || b_cashNoteMoney) from noteData"));
	}

	// 비씨 카드 (its site's statement, an HTML page saved as .xls, read through the HTML Import ISAM): a row paid in instalments shows
	// one month's share.
	[Fact]
	public void CardHtml_Read()
	{
		main = Screens.Start();
		var f = Screens.Open<FormCardToNote>(main, "신용/체크 카드 매입 거래 가져오기");
		string xls = Temp(".xls");
		File.WriteAllText(xls, "<HTML><BODY>\r\n<TABLE class=tbl>\r\n<COL width=80>\r\n"
			+ "<TR><TH>이용일자</TH><TH>카드번호</TH><TH>구분</TH><TH>승인번호</TH><TH>가맹점</TH><TH>업종</TH><TH>할부</TH><TH>청구금액</TH></TR>\r\n"
			+ "<TR><TD>2026.12.06</TD><TD>1234</TD><TD>국내</TD><TD>5678</TD><TD>꽃가게</TD><TD>소매</TD><TD>3</TD><TD>33,000원</TD></TR>\r\n"
			+ "</table>\r\n</BODY></HTML>\r\n", Encoding.Default);
		Read(f, "comboBoxCard", "비씨 카드", xls, "label2_Click");
		Assert.Equal("20261206|11000|1000|꽃가게", Ui.Run(() => string.Join("|", Dw(f).GetItemString(1, "notedate"), Dw(f).GetItemDouble(1, "notemoney"),
			Dw(f).GetItemDouble(1, "a_tax"), Dw(f).GetItemString(1, "notecompany"))));
		Assert.False(File.Exists(xls.Replace("xls", "htm")));
	}

	// 국민 카드, company card (a CSV text file, each line turned into a table row for the HTML Import ISAM). Jet types the date column
	// as a date; this reader keeps its time text (saving cuts the date to 8).
	[Fact]
	public void CardCsv_Read()
	{
		main = Screens.Start();
		var f = Screens.Open<FormCardToNote>(main, "신용/체크 카드 매입 거래 가져오기");
		string csv = Temp(".csv");
		File.WriteAllText(csv, "\"카드번호\",\"이용자\",\"이용일자\",\"할부\",\"승인번호\",\"구분\",\"공급가액\",\"부가세\",\"이용금액\",\"봉사료\",\"업종\",\"가맹점명\",\r\n"
			+ "\"1234\",\"홍길동\",\"2026-12-07\",\"일시불\",\"5678\",\"승인\",\"20,000\",\"2,000\",\"22,000\",\"0\",\"음식\",\"한식당\",\r\n", Encoding.Default);
		Read(f, "comboBoxCard", "국민 카드", csv, "label2_Click");
		Assert.Equal("20261207|일시불|22000|한식당", Ui.Run(() => string.Join("|", Dw(f).GetItemString(1, "notedate").Substring(0, 8), Dw(f).GetItemString(1, "paymonthtext"),
			Dw(f).GetItemDouble(1, "notemoney"), Dw(f).GetItemString(1, "notecompany"))));
	}

	// 국민 카드, company card: a read stopped by a wrong amount on its last line; the statement corrected (that line taken out) and
	// read again (over the row the first read left in the list): only its own row is read, with no message after the question,
	// nothing of the first read's copies left over.
	[Fact]
	public void CardCsv_ReadAgainAfterFailedRead()
	{
		var f = Open<FormCardToNote>("신용/체크 카드 매입 거래 가져오기");
		string csv = Temp(".csv"), text = "\"카드번호\",\"이용자\",\"이용일자\",\"할부\",\"승인번호\",\"구분\",\"공급가액\",\"부가세\",\"이용금액\",\"봉사료\",\"업종\",\"가맹점명\",\r\n"
			+ "\"1234\",\"홍길동\",\"2026-12-07\",\"일시불\",\"5678\",\"승인\",\"20,000\",\"2,000\",\"22,000\",\"0\",\"음식\",\"한식당\",\r\n";
		File.WriteAllText(csv, text + "\"1234\",\"홍길동\",\"2026-12-08\",\"일시불\",\"5679\",\"승인\",\"1,000\",\"100\",\"확인요망\",\"0\",\"음식\",\"분식집\",\r\n", Encoding.Default);
		Read(f, "comboBoxCard", "국민 카드", csv, "label2_Click");
		Assert.StartsWith("지정하신 엑셀 파일을 여는데 문제가 있습니다5.", Last());
		File.WriteAllText(csv, text, Encoding.Default);
		Read(f, "comboBoxCard", "국민 카드", csv, "label2_Click");
		Assert.Equal("한식당 22000", Ui.Run(() => string.Join("|", Enumerable.Range(1, Dw(f).RowCount).Select(r =>
			Dw(f).GetItemString(r, "notecompany") + " " + Dw(f).GetItemDouble(r, "notemoney")))));
		Assert.StartsWith("현재 화면상에 불러온 내역이 있습니다.", Last());
	}

	// The imported row's 일자 typed key by key (each key raises EditChanged), then entered: the messages shown.
	static string[] DateTyped(Form f)
	{
		Ui.Messages.Clear();
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
			grid.CurrentCell = grid[grid.Columns["notedate"].Index, 0];
			Assert.True(grid.BeginEdit(true));
			for (int i = 1; i <= 8; i++) grid.EditingControl.Text = "20261315".Substring(0, i);
			Dw(f).AcceptText();
		});
		return Ui.Messages.ToArray();
	}

	const string MonthMessage = "일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20";

	// 은행 엑셀 파일로 가져오기: a wrong date typed into 일자 gets the date check's message once, when it is entered.
	[Fact]
	public void BankExcel_DateCheckedOnceEntered()
	{
		var f = Open<FormGetBankByExcel>("은행 엑셀 파일로 가져오기");
		Read(f, "comboBoxBank", "경남은행", Workbook(new object[] { "번호", "거래일시", "", "출금", "입금", "잔액", "적요" }, new object[] { "", "", "", "(원)", "(원)", "(원)" },
			new object[] { "1", "2026.12.01 10:20:11", "", 0d, 11000d, 11000d, "가나상사" }), "label2_Click");
		Assert.Equal(new[] { MonthMessage }, DateTyped(f));
	}

	// 신용/체크 카드 매입 거래 가져오기: the same.
	[Fact]
	public void Card_DateCheckedOnceEntered()
	{
		var f = Open<FormCardToNote>("신용/체크 카드 매입 거래 가져오기");
		Read(f, "comboBoxCard", "롯데 카드", Workbook(new object[] { "롯데카드 이용내역" }, new object[] { "이용일자", "", "가맹점", "이용금액", "할부", "", "승인번호" },
			new object[] { "2026.12.05", "", "문구나라", "33,000", "일시불", "", "1234" }), "label2_Click");
		Assert.Equal(new[] { MonthMessage }, DateTyped(f));
	}

	// 은행 엑셀 파일로 가져오기, 카드 매입 거래 가져오기, a statement of 11 rows read: "20" typed into the first row's 계정 opens the code
	// list at 201; PageDown leaves the list and the row as they are; Down, Down and Enter store 203, the caret staying on the row.
	// A double click on row 11's 계정 (the lowest row the list fits under in the main window here) leaves the list open right under the cell; 201 picked from it. 장부에 저장 stores these two rows alone (the
	// others' [등록] unticked), each expense's 현금 출금 (b_cashNoteMoney) at its amount with VAT.
	[Fact]
	public void BankExcelAndCard_CodesTypedAndPickedSaved()
	{
		Action<Form, string> walk = (f, day) =>
		{
			Press(f, 1, "codeid", Keys.D2, Keys.D0, Keys.Next, Keys.Down, Keys.Down, Keys.Return);
			Assert.Equal(f.Text + " 203 1", f.Text + " " + Cell(f, 1, "codeid") + " " + Ui.Run(() => Dw(f).CurrentRow));
			DoubleClickCell(Dw(f), 11, "codeid");
			var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
			var cell = Ui.Run(() => grid.GetCellDisplayRectangle(grid.Columns["codeid"].Index, 10, false));
			Assert.Equal(f.Text + " True " + Ui.Run(() => (Dw(f).Left + cell.X) + " " + (Dw(f).Top + cell.Bottom)), Ui.Run(() => f.Text + " " + Dw(f, "dw_code_mini").Visible + " " + Dw(f, "dw_code_mini").Left + " " + Dw(f, "dw_code_mini").Top));
			ClickCell(Dw(f, "dw_code_mini"), 3, "codeid");
			Click(f, "labelSave_Click_1");
			Assert.Equal(f.Text + " 203,201", f.Text + " " + Db("select group_concat(codeid) from noteData where notedate = '" + day + "'"));
			Assert.Equal(f.Text + " 1000,11000", f.Text + " " + Db("select group_concat(b_cashNoteMoney) from noteData where notedate = '" + day + "'"));
		};
		var bank = Open<FormGetBankByExcel>("은행 엑셀 파일로 가져오기");
		Read(bank, "comboBoxBank", "경남은행", Workbook(new[] { new object[] { "번호", "거래일시", "", "출금", "입금", "잔액", "적요" }, new object[] { "", "", "", "(원)", "(원)", "(원)" } }
			.Concat(Enumerable.Range(1, 11).Select(i => new object[] { i + "", "2026.12.01 10:20:11", "", i % 3 == 0 ? 0d : i * 1000d, i % 3 == 0 ? i * 1000d : 0d, 0d, "거래처" + i })).ToArray()), "label2_Click");
		walk(bank, "20261201");
		var card = Open<FormCardToNote>("신용/체크 카드 매입 거래 가져오기");
		Read(card, "comboBoxCard", "롯데 카드", Workbook(new[] { new object[] { "롯데카드 이용내역" }, new object[] { "이용일자", "", "가맹점", "이용금액", "할부", "", "승인번호" } }
			.Concat(Enumerable.Range(1, 11).Select(i => new object[] { "2026.12.05", "", "가게" + i, (i * 1000).ToString("#,0"), "일시불", "", "1234" })).ToArray()), "label2_Click");
		walk(card, "20261205");
	}
}
