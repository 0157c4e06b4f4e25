// Client, customer, project and promotion screens.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;

/// <summary>
/// Each test opens the main window with Screens.Start, then a screen by its menu title. It drives
/// the screen's handlers on the UI thread through Ui.Run and Ui.Call, then checks three things: the
/// messages the screen raised (Ui.Messages, in order), the rows in Millionaire.dtz read through
/// Screens.Scalar, and the files it wrote.
/// </summary>
public class ClientTests : ScreenTests
{
	// What the last print wrote (the print stand-in's file beside the program).
	static string Printed()
	{
		// The newest file in the print folder under Application.StartupPath, by last write time,
		// is taken as the last print. Last throws when the folder holds no file, so call this only
		// after a print.
		return File.ReadAllText(new DirectoryInfo(Path.Combine(Application.StartupPath, "print")).GetFiles().OrderBy(x => x.LastWriteTimeUtc).Last().FullName);
	}

	// Adds and saves clients on the client screen: each name in turn in a new row 1 (the type as the list is filtered).
	static void AddClients(FormClient f, params string[] names)
	{
		// Each Add puts the new row at row 1, which is why row 1 is named right after it; earlier
		// rows move down, so after "가나상사", "다라상사" the order is 다라상사, 가나상사.
		foreach (var name in names)
		{
			Ui.Call(f, "labelAdd_Click");
			Dw(f).SetItemString(1, "clientName", name);
		}
		// A single save at the end stores every added row at once; callers already run inside
		// Ui.Run, so this runs on the UI thread.
		Ui.Call(f, "labelSave_Click");
	}

	[Fact]
	public void Client_AddSaveListSearchDelete()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		var dw = Dw(f);
		Ui.Run(() =>
		{
			// The new rows take their type from this filter, which is why the query below finds
			// 가나상사 under clientType '매출'.
			Ui.Field<ComboBox>(f, "comboBoxClientType").SelectedIndex = 2;	// 매출처
			AddClients(f, "가나상사", "다라상사");
			dw.SetItemString(1, "tel1", "02-111-2222");
			dw.SetItemString(1, "row_status", "U");	// as ItemChanged marks an edited row
			// This second save writes tel1 for 가나상사, which the phone search below has to find.
			Ui.Call(f, "labelSave_Click");
			Ui.Field<ComboBox>(f, "comboBoxClientType").SelectedIndex = 1;	// 매입처
			// Changing the type filter reloads the list at once, with no search click; neither
			// client is a 매입처, so it is empty.
			Assert.Equal(0, dw.RowCount);
			Ui.Field<ComboBox>(f, "comboBoxClientType").SelectedIndex = 0;
			// Index 0 lifts the type filter so the phone search covers every client; "111" matches
			// only 가나상사's 02-111-2222.
			Ui.Field<ComboBox>(f, "comboBoxSearch").SelectedIndex = 6;	// 전화
			Ui.Field<TextBox>(f, "textBoxSearch").Text = "111";
			Ui.Call(f, "labelSearch_Click");
			Assert.Equal(1, dw.RowCount);
			Assert.Equal("가나상사", dw.GetItemString(1, "clientName"));
			Ui.Field<TextBox>(f, "textBoxSearch").Text = "";
			Ui.Call(f, "labelSearch_Click");
			// After the empty search both clients are listed again; ticking row 2 and deleting
			// removes 다라상사, leaving 가나상사 as the assertion below shows.
			dw.SetItemString(2, "chk", "Y");
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal("가나상사", Screens.Scalar("Millionaire.dtz", "select group_concat(clientName) from clientTable where clientType = '매출'"));
		Ui.Run(() =>
		{
			// Select-all ticks every row left, so this delete empties clientTable.
			Ui.Field<CheckBox>(f, "checkBoxSelectAll").Checked = true;
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal(0L, Screens.Scalar("Millionaire.dtz", "select count(*) from clientTable"));
		// Both delete clicks record the confirmation question, so each delete adds one entry; the
		// two saves add one each.
		Assert.Equal(new[] { "저장하였습니다.", "저장하였습니다.", "정말로 삭제하시겠습니까 ?", "정말로 삭제하시겠습니까 ?" }, Ui.Messages);
	}

	[Fact]
	public void Client_ExcelAndPrint()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		// A Guid in the name keeps each run's file apart from the others in the temp folder.
		string xls = Path.Combine(Path.GetTempPath(), "clients-" + Guid.NewGuid() + ".xls");
		Ui.Run(() =>
		{
			AddClients(f, "가나상사");
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = xls;
			// FileDialogOk answers the save dialog the Excel export opens, so the export writes to
			// the FileName set just above.
			Ui.OnDialog = FileDialogOk;
			Ui.Call(f, "labelExcel_Click");
			Ui.Call(f, "labelPrint_Click");
		});
		// Neither the export nor the print raises a message; the one message comes from
		// AddClients' save.
		Assert.Equal(new[] { "저장하였습니다." }, Ui.Messages);
		// D0 CF 11 E0 is the start of the compound file signature that binary .xls workbooks begin
		// with.
		Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(xls).Take(4));
		Assert.Contains("가나상사", Printed());
	}

	// A workbook as a user brings one: a header row, then the rows.
	static string Workbook(params string[][] rows)
	{
		string path = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid() + ".xls");
		// NPOI's HSSFWorkbook writes the older binary .xls format, the same kind the export
		// produces.
		var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
		var sheet = book.CreateSheet("Sheet1");
		for (int y = 0; y < rows.Length; y++)
		{
			var row = sheet.CreateRow(y);
			// Every cell is written as a string, so numbers such as 123-45-67890 reach the import
			// as text.
			for (int x = 0; x < rows[y].Length; x++) row.CreateCell(x).SetCellValue(rows[y][x]);
		}
		using (var s = File.Create(path)) book.Write(s);
		return path;
	}

	// Handles the import window the screen opens: load the file, map each combo box to a file column (0 = none), save, close.
	static Func<Form, bool> Import<T>(string path, params string[] map) where T : Form { return Import<T>(path, null, map); }

	// The same, with what the user does next in the window (then) between the save and the close.
	static Func<Form, bool> Import<T>(string path, Action<Form> then, string[] map) where T : Form
	{
		// The returned handler answers every dialog while it is set as Ui.OnDialog. started makes
		// sure the import window is driven only the first time a window of type T shows; any later
		// one is answered true and left alone.
		bool started = false;
		return d =>
		{
			// Dialogs other than the import window, such as the open-file dialog that
			// labelLoadExcel_Click raises, are passed to FileDialogOk.
			if (!(d is T)) return FileDialogOk(d);
			if (started) return true;
			started = true;
			// after this answer returns, so that the file dialog it opens gets answered in turn
			d.BeginInvoke((MethodInvoker)delegate
			{
				// The dialog is answered with this path because FileDialogOk is what handles it
				// when labelLoadExcel_Click opens it.
				Ui.Field<OpenFileDialog>(d, "openFileDialog1").FileName = path;
				Ui.Call(d, "labelLoadExcel_Click");
				// Each entry is "comboName=index": index n picks the file's column n counting from
				// 1, and 0 picks none. For example, "comboBoxTel1=3" maps the third column, 전화, to
				// tel1. An entry without "=" or with a non-number throws here.
				foreach (var m in map) Ui.Field<ComboBox>(d, m.Split('=')[0]).SelectedIndex = int.Parse(m.Split('=')[1]);
				Ui.Call(d, "labelSave_Click");
				// then is optional; it runs after the first save and before the window closes.
				then?.Invoke(d);
				Ui.Call(d, "labelClose_Click");
			});
			return true;
		};
	}

	[Fact]
	public void Client_FromExcel()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		// The three columns map to indexes 1, 2 and 3 in the combo settings below.
		string xls = Workbook(new[] { "상호", "사업자번호", "전화" }, new[] { "마바상사", "123-45-67890", "02-333-4444" });
		Ui.OnDialog = Import<FormClientFromExcel>(xls, "comboBoxClientName=1", "comboBoxClientSN=2", "comboBoxTel1=3", "comboBoxAddress=0",
			"comboBoxCCare=0", "comboBoxClientMemo=0", "comboBoxCRepresent=0", "comboBoxFax=0", "comboBoxTel2=0", "comboBoxType1=0", "comboBoxType2=0", "comboBoxEmail=0");
		Ui.Run(() => Ui.Call(f, "labelReadExcel_Click"));
		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		// The business number is stored without its dashes: 123-45-67890 becomes 1234567890.
		Assert.Equal("1234567890", Ui.Run(() => Dw(f).GetItemString(1, "clientSn")));
		// The import strips the dashes from tel1 too, and what this screen stores reads back as
		// two spaces followed by 023334444.
		Assert.Equal("마바상사|  023334444", Screens.Scalar("Millionaire.dtz", "select clientName || '|' || tel1 from clientTable"));
	}

	[Fact]
	public void Customer_AddSaveSearchDeleteExcelPrint()
	{
		main = Screens.Start();
		var f = Screens.Open<FormCustomer>(main, "고객 관리");
		var dw = Dw(f);
		string xls = Path.Combine(Path.GetTempPath(), "customers-" + Guid.NewGuid() + ".xls");
		Ui.Run(() =>
		{
			// A save with no rows at all raises 저장할 내용이 없습니다., the first expected message.
			Ui.Call(f, "labelSave_Click");
			Ui.Call(f, "labelAdd_Click");
			dw.SetItemString(1, "customername", "홍길동");
			Ui.Call(f, "labelAdd_Click");
			// Add inserts at row 1 on this screen too, so 김철수 is row 1 and 홍길동 is row 2 before the
			// search.
			dw.SetItemString(1, "customername", "김철수");
			Ui.Call(f, "labelSave_Click");
			Ui.Field<TextBox>(f, "textBoxSearch").Text = "길동";
			Ui.Call(f, "labelSearch_Click");
			// The search "길동" leaves only 홍길동, so the export, the print and the delete below all
			// act on that row.
			Assert.Equal(1, dw.RowCount);
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = xls;
			Ui.OnDialog = FileDialogOk;
			Ui.Call(f, "labelExcel_Click");
			Ui.Call(f, "labelPrint_Click");
			dw.SetRow(1);
			// Deleting the current row, 홍길동, leaves only 김철수 in customerTable.
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal(new[] { "저장할 내용이 없습니다.", "저장하였습니다.", "정말로 삭제하시겠습니까 ?" }, Ui.Messages);
		Assert.Equal("김철수", Screens.Scalar("Millionaire.dtz", "select group_concat(customername) from customerTable"));
		Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(xls).Take(4));
		Assert.Contains("홍길동", Printed());
	}

	[Fact]
	public void Customer_FromExcel()
	{
		main = Screens.Start();
		var f = Screens.Open<FormCustomer>(main, "고객 관리");
		// 이름 and 휴대폰 are columns 1 and 2 for the combo mapping below.
		string xls = Workbook(new[] { "이름", "휴대폰" }, new[] { "이영희", "010-1234-5678" });
		Ui.OnDialog = Import<FormCustomerFromExcel>(xls, "comboBoxcustomername=1", "comboBoxHP=2", "comboBoxcaddress=0", "comboBoxcemail=0",
			"comboBoxctel1=0", "comboBoxctel2=0", "comboBoxcustomerdate=0", "comboBoxcustomermemo=0", "comboBoxZIP=0");
		Ui.Run(() => Ui.Call(f, "labelReadExcel_Click"));
		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		Assert.Equal(1, Ui.Run(() => Dw(f).RowCount));
		// The mobile number is stored without dashes: 010-1234-5678 becomes 01012345678, with no
		// leading spaces, unlike the client tel1.
		Assert.Equal("이영희|01012345678", Screens.Scalar("Millionaire.dtz", "select customername || '|' || hp from customerTable"));
	}

	// A .csv picked through the window's CSV filter: not a workbook, and already text, so it is read as it is.
	[Fact]
	public void Customer_FromCsvFile()
	{
		main = Screens.Start();
		var f = Screens.Open<FormCustomer>(main, "고객 관리");
		string csv = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid() + ".csv");
		// The file is comma-separated with CRLF line ends and a header row, mapped the same way as
		// the workbook in Customer_FromExcel.
		File.WriteAllText(csv, "이름,휴대폰\r\n이영희,010-1234-5678\r\n", System.Text.Encoding.Default);
		Ui.OnDialog = Import<FormCustomerFromExcel>(csv, "comboBoxcustomername=1", "comboBoxHP=2", "comboBoxcaddress=0", "comboBoxcemail=0",
			"comboBoxctel1=0", "comboBoxctel2=0", "comboBoxcustomerdate=0", "comboBoxcustomermemo=0", "comboBoxZIP=0");
		Ui.Run(() => Ui.Call(f, "labelReadExcel_Click"));
		Assert.Equal("저장하였습니다.", Ui.Messages.Last());
		Assert.Equal("이영희|01012345678", Screens.Scalar("Millionaire.dtz", "select customername || '|' || hp from customerTable"));
	}

	// A note as the ledger screens store it (today unless given, in won).
	static void Note(string company, string memo, int a_money, int a_tax, int paid, int b_money = 0, int b_tax = 0, string codeid = "", int p_no = 0, DateTime? date = null)
	{
		// The date is written as yyyyMMdd. a_money and a_tax are the sale side, b_money and b_tax
		// the purchase side, and paidMoney the amount already paid. company, memo and codeid go
		// inside quotes as they are, so they must hold no apostrophe.
		Screens.Scalar("Millionaire.dtz", string.Format("insert into noteData (notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, noterecipt, noteMemo, paidMoney, p_no) "
			+ "values ('{0:yyyyMMdd}', '{1}', '{2}', '내역', {3}, {4}, {5}, {6}, 1, '{7}', {8}, {9})", date ?? DateTime.Today, codeid, company, a_money, a_tax, b_money, b_tax, memo, paid, p_no));
	}

	[Fact]
	public void ClientNotPaidStat_ByClientPrint()
	{
		// 가나상사 has a 미수 sale of 10000+1000 with 3000 paid. 다라상사 has a 미수 sale of 22000 with
		// nothing paid. 가나상사 also has a 미결 purchase of 5000+500.
		Note("가나상사", "미수", 10000, 1000, 3000);
		Note("다라상사", "미수", 20000, 2000, 0);
		Note("가나상사", "미결", 0, 0, 0, 5000, 500);
		Screens.Scalar("Millionaire.dtz", "insert into clientTable (clientName) values ('가나상사'), ('다라상사')");
		main = Screens.Start();
		var f = Screens.Open<FormClientNotPaidStat>(main, "거래처별 미수/미결금 통계");
		var dw = Dw(f);
		Ui.Run(() =>
		{
			Assert.Equal(2, dw.RowCount);
			// Index 1 is taken to be 가나상사, the first client in the list.
			Ui.Field<ComboBox>(f, "comboBoxClient").SelectedIndex = 1;
			Assert.Equal(1, dw.RowCount);
			// a_money is the note's total, 10000+1000 = 11000, and the a_tax column holds 3000,
			// the paid amount, not the 1000 tax.
			Assert.Equal(11000, dw.GetItemDouble(1, "a_money"));
			Assert.Equal(3000, dw.GetItemDouble(1, "a_tax"));
			Ui.Field<RadioButton>(f, "radioButton2").Checked = true;
			// radioButton2 turns the view to 미결 amounts: 5000+500 = 5500.
			Assert.Equal(5500, dw.GetItemDouble(1, "a_money"));
			Ui.Call(f, "labelPrint_Click");
		});
		Assert.Empty(Ui.Messages);
		Assert.Contains("가나상사", Printed());
	}

	[Fact]
	public void ClientStat_ByMonthClientIncludePaidPrint()
	{
		// For 가나상사 these notes add up as follows: 미수 11000 with 3000 paid, 현금 4400, and 미결 5500
		// with nothing paid. 다라상사 has 현금 2200.
		Note("가나상사", "미수", 10000, 1000, 3000);
		Note("가나상사", "현금", 4000, 400, 0);
		Note("가나상사", "미결", 0, 0, 0, 5000, 500);
		Note("다라상사", "현금", 2000, 200, 0);
		Screens.Scalar("Millionaire.dtz", "insert into clientTable (clientName) values ('가나상사'), ('다라상사')");
		main = Screens.Start();
		var f = Screens.Open<FormClientStat>(main, "거래처별 매입/매출 통계");
		var dw = Dw(f);
		Ui.Run(() =>
		{
			Assert.Equal(2, dw.RowCount);
			// 년간 covers the whole year, so every note made today counts whatever the month.
			Ui.Field<ComboBox>(f, "comboBoxMonth").SelectedIndex = 0;	// 년간
			Ui.Field<ComboBox>(f, "comboBoxClient").SelectedIndex = 1;
			Assert.Equal(1, dw.RowCount);
			// checked as the screen starts: of 미수/미결 notes only what was paid counts
			Assert.Equal(new[] { 7400.0, 2, 0, 1 }, new[] { dw.GetItemDouble(1, "amoney"), dw.GetItemDouble(1, "acount"), dw.GetItemDouble(1, "bmoney"), dw.GetItemDouble(1, "bcount") });
			// With paid-only counting turned off, the full amounts count: amoney = 11000 + 4400 =
			// 15400 and bmoney = 5500, against 3000 + 4400 = 7400 and 0 while it was ticked.
			Ui.Field<CheckBox>(f, "checkBoxIncludePaid").Checked = false;
			Assert.Equal(new[] { 15400.0, 5500 }, new[] { dw.GetItemDouble(1, "amoney"), dw.GetItemDouble(1, "bmoney") });
			Ui.Call(f, "labelPrint_Click");
		});
		Assert.Empty(Ui.Messages);
		Assert.Contains("15400", Printed());
	}

	[Fact]
	public void ClientTradeDetail_ByClientIncludePaidPrint()
	{
		Note("가나상사", "미수", 10000, 1000, 3000);
		Note("가나상사", "미결", 0, 0, 0, 5000, 500);
		Note("다라상사", "현금", 2000, 200, 0);
		Screens.Scalar("Millionaire.dtz", "insert into clientTable (clientName) values ('가나상사'), ('다라상사')");
		main = Screens.Start();
		var f = Screens.Open<FormClientTradeDetail>(main, "거래처별 거래 현황");
		var dw = Dw(f);
		Ui.Run(() =>
		{
			// No client is chosen when the screen opens, so the list starts empty.
			Assert.Equal(0, dw.RowCount);
			Ui.Field<ComboBox>(f, "comboBoxClient").SelectedIndex = 1;
			Assert.Equal(2, dw.RowCount);
			// FindRow searches rows 1 to 2 for the 미수 note. Its a_moneyr holds the 3000 paid next
			// to the 11000 total.
			int r = dw.FindRow("notememo = '미수'", 1, 2);
			Assert.Equal(new[] { 11000.0, 3000 }, new[] { dw.GetItemDouble(r, "a_money"), dw.GetItemDouble(r, "a_moneyr") });
			Ui.Field<CheckBox>(f, "checkBoxIncludePaid").Checked = false;
			// Unticking keeps both of 가나상사's notes listed.
			Assert.Equal(2, dw.RowCount);
			Ui.Call(f, "labelPrint_Click");
		});
		Assert.Empty(Ui.Messages);
		// The printout carries the chosen client in its header as "거래처 : 가나상사".
		Assert.Contains("거래처 : 가나상사", Printed());
	}

	[Fact]
	public void ProjectManager_AddSaveCloseDeletePrint()
	{
		main = Screens.Start();
		var f = Screens.Open<FormProjectManager>(main, "프로젝트 관리");
		var dw = Dw(f);
		Ui.Run(() =>
		{
			Ui.Call(f, "labelAdd_Click");
			// Add appends here, not at row 1, so the second project is row 2.
			dw.SetItemString(1, "p_name", "홈페이지 제작");
			Ui.Call(f, "labelAdd_Click");
			dw.SetItemString(2, "p_name", "간판 교체");
			Ui.Call(f, "labelSave_Click");
			int r = dw.FindRow("p_name = '간판 교체'", 1, 2);
			dw.SetItemString(r, "p_status", "N");	// 완료
			dw.SetItemString(r, "row_status", "U");	// as ItemChanged marks an edited row
			Ui.Call(f, "labelSave_Click");
			// The default view lists projects whose p_status is still Y, so the finished 간판 교체
			// drops out.
			Assert.Equal(1, dw.RowCount);
			Ui.Field<RadioButton>(f, "radioButton2").Checked = true;	// 완료 프로젝트
			Assert.Equal("간판 교체", dw.GetItemString(1, "p_name"));
			Ui.Call(f, "labelPrint_Click");
			dw.SetRow(1);
			// Deleting here does not remove the row. As the query below shows, it wraps the name
			// in brackets and sets p_visible to N: 간판 교체 becomes [간판 교체]:N:N.
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal(new[] { "저장하였습니다.", "저장하였습니다.", "정말로 삭제하시겠습니까 ?" }, Ui.Messages);
		Assert.Contains("간판 교체", Printed());
		Assert.Equal("홈페이지 제작:Y:Y,[간판 교체]:N:N", Screens.Scalar("Millionaire.dtz", "select group_concat(p_name || ':' || p_status || ':' || p_visible) from projectManager"));
	}

	[Fact]
	public void ProjectDetail_ByProjectClientCodeExcelPrint()
	{
		// Project 7 gets two notes: 가나상사's sale today under the first visible code, and 다라상사's
		// purchase on the month's first day under code -1. 다라상사's third note has p_no 0, so it is
		// left out, which leaves two rows.
		Screens.Scalar("Millionaire.dtz", "insert into projectManager (p_no, p_person, p_memo, p_status, p_name) values (7, ' ', ' ', 'Y', '홈페이지 제작')");
		string code = (string)Screens.Scalar("Millionaire.dtz", "select codeid from codeManager where codeVisible = 'Y' order by codeid limit 1");
		Note("가나상사", "현금", 10000, 1000, 0, codeid: code, p_no: 7);
		Note("다라상사", "현금", 0, 0, 0, 3000, 300, codeid: "-1", p_no: 7, date: DateTime.Today.AddDays(1 - DateTime.Today.Day));
		Note("다라상사", "현금", 500, 50, 0, p_no: 0);
		main = Screens.Start();
		var f = Screens.Open<FormProjectDetail>(main, "프로젝트별 상세 내역");
		var dw = Dw(f);
		string xls = Path.Combine(Path.GetTempPath(), "project-" + Guid.NewGuid() + ".xls");
		Ui.Run(() =>
		{
			Assert.Equal(2, dw.RowCount);
			Ui.Field<ComboBox>(f, "comboBoxSort").SelectedIndex = 1;	// 일자 내림차순
			// On the first day of a month both notes fall on the same date, hence >= and <= rather
			// than strict comparisons.
			Assert.True(string.CompareOrdinal(dw.GetItemString(1, "notedate"), dw.GetItemString(2, "notedate")) >= 0);
			Ui.Field<ComboBox>(f, "comboBoxSort").SelectedIndex = 0;
			Assert.True(string.CompareOrdinal(dw.GetItemString(1, "notedate"), dw.GetItemString(2, "notedate")) <= 0);
			// Filtering by 다라상사 keeps only its purchase, b_money 3000.
			Ui.Field<ComboBox>(f, "comboBoxClient").SelectedIndex = 2;	// 다라상사
			Ui.Call(f, "labelSearchSort_Click");
			Assert.Equal(1, dw.RowCount);
			Assert.Equal(3000, dw.GetItemDouble(1, "b_money"));
			Ui.Field<ComboBox>(f, "comboBoxClient").SelectedIndex = 0;
			// Code index 1 is the first visible code, which only 가나상사's note carries; 다라상사's note
			// has -1.
			Ui.Field<ComboBox>(f, "comboBoxCode").SelectedIndex = 1;
			Ui.Call(f, "labelSearchSort_Click");
			Assert.Equal(1, dw.RowCount);
			Assert.Equal("가나상사", dw.GetItemString(1, "notecompany"));
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = xls;
			Ui.OnDialog = FileDialogOk;
			Ui.Call(f, "labelExcel_Click");
			Ui.Call(f, "labelPrint_Click");
		});
		Assert.Empty(Ui.Messages);
		Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(xls).Take(4));
		Assert.Contains("홈페이지 제작 프로젝트", Printed());
	}

	[Fact]
	public void ProjectStatus_SearchIncludePaidExcelPrint()
	{
		Screens.Scalar("Millionaire.dtz", "insert into projectManager (p_no, p_person, p_memo, p_status, p_name) values (7, ' ', '메모', 'Y', '홈페이지 제작')");
		Note("가나상사", "미수", 10000, 1000, 4000, p_no: 7);
		Note("다라상사", "현금", 2000, 200, 0, 3000, 300, p_no: 7);
		main = Screens.Start();
		var f = Screens.Open<FormProjectStatus>(main, "프로젝트 현황");
		var dw = Dw(f);
		string xls = Path.Combine(Path.GetTempPath(), "status-" + Guid.NewGuid() + ".xls");
		Ui.Run(() =>
		{
			// With the range starting on the month's first day, both of project 7's notes fall
			// inside it.
			Ui.Field<DateTimePicker>(f, "dateTimePickerFrom").Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);	// (on a month's last day the screen starts at the next month)
			// of the 미수 note only the 4000 paid counts, as the screen starts
			Assert.Equal(new[] { 6200.0, 3300 }, new[] { dw.GetItemDouble(1, "a_money"), dw.GetItemDouble(1, "b_money") });
			// Unticking counts whole amounts: a_money = 11000 + 2200 = 13200, against 4000 paid +
			// 2200 = 6200 while it was ticked; b_money stays 3300.
			Ui.Field<CheckBox>(f, "checkBoxIncludePaid").Checked = false;
			Assert.Equal(13200, dw.GetItemDouble(1, "a_money"));
			// This handler fills the search window with 거래처 "다라", so only 다라상사's note remains: a
			// 2200 and b 3300. Other dialogs still go to FileDialogOk.
			Ui.OnDialog = d =>
			{
				if (!(d is FormSearchSort)) return FileDialogOk(d);
				Ui.Field<ComboBox>(d, "comboBoxType").SelectedIndex = 1;	// 거래처
				Ui.Field<TextBox>(d, "textBoxData").Text = "다라";
				Ui.Call(d, "buttonSearch_Click");
				return true;
			};
			Ui.Call(f, "labelSearchSort_Click");
			Assert.Equal(new[] { 2200.0, 3300 }, new[] { dw.GetItemDouble(1, "a_money"), dw.GetItemDouble(1, "b_money") });
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = xls;
			// The export's save dialog is answered by the handler set above, which falls back to
			// FileDialogOk.
			Ui.Call(f, "labelExcel_Click");
			Ui.Call(f, "labelPrint_Click");
		});
		Assert.Empty(Ui.Messages);
		Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(xls).Take(4));
		Assert.Contains("홈페이지 제작", Printed());
	}

	[Fact]
	public void PRManager_AddSaveSearchDeleteExcelPrint()
	{
		main = Screens.Start();
		var f = Screens.Open<FormPRManager>(main, "광고/홍보/판촉/이벤트 관리");
		var dw = Dw(f);
		string xls = Path.Combine(Path.GetTempPath(), "pr-" + Guid.NewGuid() + ".xls");
		Ui.Run(() =>
		{
			Ui.Call(f, "labelAdd_Click");
			dw.SetItemString(1, "prtype", "광고");
			// This save meets a row with no 명칭 and raises the 명칭 message, the first one expected
			// below; the name and money set next let the following save succeed.
			Ui.Call(f, "labelSave_Click");
			dw.SetItemString(1, "prname", "지역신문");
			dw.SetItemDouble(1, "prmoney", 150000);
			Ui.Call(f, "labelSave_Click");
			Ui.Call(f, "labelAdd_Click");
			// Add inserts at row 1 on this screen, so the 이벤트 row is row 1 and 지역신문 moves to row
			// 2.
			dw.SetItemString(1, "prtype", "이벤트");
			dw.SetItemString(1, "prname", "개업 사은품");
			Ui.Call(f, "labelSave_Click");
			Ui.Field<ComboBox>(f, "comboBoxSearch").SelectedIndex = 1;	// 명칭
			Ui.Field<TextBox>(f, "textBoxSearch").Text = "신문";
			// A 명칭 search for "신문" leaves only 지역신문, with its 150000.
			Ui.Call(f, "labelSearch_Click");
			Assert.Equal(1, dw.RowCount);
			Assert.Equal(150000, dw.GetItemDouble(1, "prmoney"));
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = xls;
			Ui.OnDialog = FileDialogOk;
			Ui.Call(f, "labelExcel_Click");
			Ui.Call(f, "labelPrint_Click");
			dw.SetRow(1);
			// The deleted row is 지역신문, so prmanager keeps only 이벤트:개업 사은품 with prstatus "-".
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal(new[] { "명칭을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "저장하였습니다.", "저장하였습니다.", "정말로 삭제하시겠습니까 ?" }, Ui.Messages);
		Assert.Equal("이벤트:개업 사은품:-", Screens.Scalar("Millionaire.dtz", "select group_concat(prtype || ':' || prname || ':' || prstatus) from prmanager"));
		Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(xls).Take(4));
		Assert.Contains("지역신문", Printed());
	}

	// This month: an advertising expense (the account named in the settings, 광고비) and a sale.
	static void AdAndSale()
	{
		// The advertising account is the code whose name matches setupTable's prCode.
		string code = (string)Screens.Scalar("Millionaire.dtz", "select codeid from codeManager where codename = (select prCode from setupTable)");
		// The ad expense totals 100000+10000 = 110000 and the sale 500000+50000 = 550000, both
		// dated today.
		Note("신문사", "현금", 0, 0, 0, 100000, 10000, codeid: code);
		Note("가나상사", "현금", 500000, 50000, 0);
	}

	[Fact]
	public void PRStat_ByYearPrint()
	{
		AdAndSale();
		main = Screens.Start();
		var f = Screens.Open<FormPRStat>(main, "광고비 통계");
		var dw = Dw(f);
		string month = "month_sale" + DateTime.Today.Month;
		// month_saleN holds month N's ad expense with tax, 110000 here, despite the column's name.
		Assert.Equal(110000, Ui.Run(() => dw.GetItemDouble(1, month)));
		Ui.Run(() =>
		{
			// The year list is taken to hold the previous year at the index just below, where no
			// ad note exists, so both this year's and the previous year's columns read 0.
			Ui.Field<ComboBox>(f, "comboBoxYear").SelectedIndex--;
			Assert.Equal(0, dw.GetItemDouble(1, month));
			Assert.Equal(0, dw.GetItemDouble(1, "prev_sale" + DateTime.Today.Month));
			Ui.Field<ComboBox>(f, "comboBoxYear").SelectedIndex++;
			Ui.Call(f, "labelPrint_Click");
		});
		// Exactly one message is expected, the notice that no 광고비 account or ad purchase was
		// found; the year changes and the print raise no others.
		Assert.Equal(new[] { "[설정] -> [장부 환경 설정] 에서 광고비 계정이 설정되지 않았거나, 광고비 계정으로 입력된 매입 자료가 없습니다." }, Ui.Messages);
		Assert.Contains("110000", Printed());
	}

	[Fact]
	public void PROutputStat_ByYearPrint()
	{
		AdAndSale();
		main = Screens.Start();
		var f = Screens.Open<FormPROutputStat>(main, "매출 대비 광고비 통계 그래프");
		var dw = Dw(f);
		int m = DateTime.Today.Month;
		// For the month, sale_goal holds the sale, 550000, and month_sale the ad expense, 110000.
		Assert.Equal(new[] { 550000.0, 110000 }, Ui.Run(() => new[] { dw.GetItemDouble(1, "sale_goal" + m), dw.GetItemDouble(1, "month_sale" + m) }));
		Ui.Run(() => Ui.Call(f, "labelPrint_Click"));
		Assert.Empty(Ui.Messages);
		Assert.Contains("550000", Printed());
	}

	[Fact]
	public void StatusManager_AddSaveDelete()
	{
		main = Screens.Start();
		var f = Screens.Open<FormStatusManager>(main, "상태 관리");
		var dw = Dw(f);
		Ui.Run(() =>
		{
			// A save before any change reports nothing to save.
			Ui.Call(f, "labelSave_Click");
			Ui.Call(f, "labelAdd_Click");
			// Saving a new row with no 상태명 is refused with the 상태명 message.
			Ui.Call(f, "labelSave_Click");
			// Add appends, so the new row is the last one.
			dw.SetItemString(dw.RowCount, "s_name", "보류");
			Ui.Call(f, "labelSave_Click");
			dw.SetRow(dw.FindRow("s_name = '보류'", 1, dw.RowCount));
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal(new[] { "저장할 내용이 없습니다.", "상태명을 입력 후 다시 저장해주십시오.", "저장하였습니다.", "정말로 삭제하시겠습니까 ?" }, Ui.Messages);
		// Only the statuses the table already held, 미결 and 미수, remain after 보류 is deleted.
		Assert.Equal("미결,미수", Screens.Scalar("Millionaire.dtz", "select group_concat(s_name) from (select s_name from statusTable order by s_name)"));
	}

	// A tab-separated text file saved as .xls (as many sites export): not a workbook, so the window converts it to .csv beside it.
	[Fact]
	public void ClientFromExcel_TabTextFile()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		string xls = Path.Combine(Path.GetTempPath(), "tab-" + Guid.NewGuid() + ".xls");
		// Columns 상호 and 전화 are indexes 1 and 2; the file has no 사업자번호 column, so comboBoxClientSN
		// is 0.
		File.WriteAllText(xls, "상호\t전화\r\n마바상사\t02-333-4444\r\n", System.Text.Encoding.Default);
		Ui.OnDialog = Import<FormClientFromExcel>(xls, "comboBoxClientName=1", "comboBoxClientSN=0", "comboBoxTel1=2", "comboBoxAddress=0",
			"comboBoxCCare=0", "comboBoxClientMemo=0", "comboBoxCRepresent=0", "comboBoxFax=0", "comboBoxTel2=0", "comboBoxType1=0", "comboBoxType2=0", "comboBoxEmail=0");
		Ui.Run(() => Ui.Call(f, "labelReadExcel_Click"));
		Assert.Equal("마바상사|  023334444", Screens.Scalar("Millionaire.dtz", "select clientName || '|' || tel1 from clientTable"));
		// The converted text is written next to the source with the same name and a .csv
		// extension.
		Assert.True(File.Exists(Path.ChangeExtension(xls, ".csv")));
	}

	// The same tab-separated .xls in a folder whose name holds "xls": the .csv goes beside it and the client is saved.
	[Fact]
	public void ClientFromExcel_TabTextFileInXlsFolder()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		// The folder name holds "xls" while only the file's extension should change; the client is
		// still expected to be saved from the converted file.
		string xls = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "xlsdata-" + Guid.NewGuid())).FullName, "clients.xls");
		File.WriteAllText(xls, "상호\t전화\r\n마바상사\t02-333-4444\r\n", System.Text.Encoding.Default);
		Ui.OnDialog = Import<FormClientFromExcel>(xls, "comboBoxClientName=1", "comboBoxClientSN=0", "comboBoxTel1=2", "comboBoxAddress=0",
			"comboBoxCCare=0", "comboBoxClientMemo=0", "comboBoxCRepresent=0", "comboBoxFax=0", "comboBoxTel2=0", "comboBoxType1=0", "comboBoxType2=0", "comboBoxEmail=0");
		Ui.Run(() => Ui.Call(f, "labelReadExcel_Click"));
		Assert.Equal("마바상사|  023334444", Screens.Scalar("Millionaire.dtz", "select clientName || '|' || tel1 from clientTable"));
	}

	// Save clicked again after the imported file was deleted: nothing to save, the client is not inserted a second time.
	[Fact]
	public void ClientFromExcel_SaveAgainAfterFileDeleted()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		string xls = Workbook(new[] { "상호" }, new[] { "마바상사" });
		// then deletes the workbook and clicks save a second time in the import window before it
		// closes.
		Ui.OnDialog = Import<FormClientFromExcel>(xls, d => { File.Delete(xls); Ui.Call(d, "labelSave_Click"); }, new[] { "comboBoxClientName=1", "comboBoxClientSN=0", "comboBoxTel1=0",
			"comboBoxAddress=0", "comboBoxCCare=0", "comboBoxClientMemo=0", "comboBoxCRepresent=0", "comboBoxFax=0", "comboBoxTel2=0", "comboBoxType1=0", "comboBoxType2=0", "comboBoxEmail=0" });
		Ui.Run(() => Ui.Call(f, "labelReadExcel_Click"));
		// The second save finds nothing left to store, so the last message is 저장할 내용이 없습니다. and
		// clientTable keeps its one row.
		Assert.Equal("저장할 내용이 없습니다.", Ui.Messages.Last());
		Assert.Equal(1L, Screens.Scalar("Millionaire.dtz", "select count(*) from clientTable"));
	}
}
