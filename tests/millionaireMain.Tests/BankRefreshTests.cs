// Online bank fetching: 온라인으로 은행 거래 가져오기 against the banks' stand-in sites (stubs/BankServer with its sample
// accounts, started here on 127.0.0.2, port 80 and 443; the /etc/hosts lines point the banks' host names there, and the
// program's setting jejuBankAddress points 제주은행's page there too). The https sites' certificate is made here and trusted
// as a user installs a site's certificate (Mono's store for this user).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;

public class BankRefreshTests : ScreenTests
{
	readonly Process server;
	static readonly string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bank-sites.txt");
	static readonly string[][] sample = File.ReadAllLines(data, Encoding.UTF8).Select(l => l.Split('|')).ToArray();
	static readonly string cert = Certificate();

	static string Run(string file, string args, string dir)
	{
		var p = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
		p.StandardError.ReadToEndAsync(); string output = p.StandardOutput.ReadToEnd(); p.WaitForExit();
		if (p.ExitCode != 0) throw new Exception(file + " " + args + " failed");
		return output.Trim();
	}

	static string Certificate()
	{
		string dir = Path.Combine(Path.GetTempPath(), "bank-sites-cert");
		Directory.CreateDirectory(dir);
		if (!File.Exists(Path.Combine(dir, "cert.pfx")))
		{
			Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 3650 -subj /CN=bank-sites -addext subjectAltName="
				+ "DNS:ibs.jbbank.co.kr,DNS:epostbank.co.kr,DNS:banking.dgb.co.kr,DNS:kibs.knbank.co.kr,DNS:www.kjbank.com", dir);
			Run("openssl", "pkcs12 -export -inkey key.pem -in cert.pem -out cert.pfx -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1", dir);
		}
		string trust = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust");
		Directory.CreateDirectory(trust);
		File.Copy(Path.Combine(dir, "cert.pem"), Path.Combine(trust, Run("openssl", "x509 -subject_hash -noout -in cert.pem", dir) + ".0"), true);
		return Path.Combine(dir, "cert.pfx");
	}

	public BankRefreshTests()
	{
		server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BankServer.exe") + "\" \"" + data + "\" --cert \"" + cert + "\"")
			{ UseShellExecute = false, RedirectStandardOutput = true });
		string first = server.StandardOutput.ReadLine();
		if (first == null || !first.Contains("listening"))
			throw new Exception("the banks' stand-in server did not start (is 127.0.0.2:80 free, and the test run as root?)");
		server.StandardOutput.ReadToEndAsync();
	}

	public override void Dispose()
	{
		if (!server.HasExited) { server.Kill(); server.WaitForExit(); }
		base.Dispose();
	}

	// 통장 관리's row for a sample account of this bank, fetched automatically
	static void Account(string type)
	{
		string[] a = sample.First(f => f[0] == "A" && f[1] == type);
		Screens.Scalar("Millionaire.dtz", "insert into bankTable (banktype, bankname, bankaccount, bankaccountpass, banksn, bankuserid, bankuserpass, bankAuto) values ('"
			+ type + "', '" + type + " 통장', '" + a[2] + "', '" + a[3] + "', '" + a[4] + "', '" + a[5] + "', '" + a[6] + "', 'Y')");
	}

	FormBankRefresh Fetch()
	{
		var f = Open<FormBankRefresh>("온라인으로 은행 거래 가져오기");
		Ui.Run(() => Ui.Call(f, "label2_Click"));
		return f;
	}

	// 제일은행's 급여 (in) coded by 202 picked from the code list, its 전기요금 (out) by 207 typed and Enter, 경남은행's 매출입금 left:
	// 장부에 저장 stores the two coded rows alone (the other's [등록] unticked), the expense's 현금 출금 (b_cashNoteMoney) at its amount.
	[Fact]
	public void FetchesAnAutomaticAccountAndSavesItsRowsAsLedgerNotes()
	{
		Account("제일은행");
		Account("경남은행");
		var f = Fetch();
		Assert.Equal(3, Rows(f));
		Assert.Equal(2L, Screens.Scalar("Millionaire.dtz", "select count(*) from bankHistory where bankMemo in ('급여', '전기요금')"));
		Assert.Equal(3445000L, Screens.Scalar("Millionaire.dtz", "select bankRemain from bankHistory where bankMemo = '전기요금'"));

		Func<string, int> row = memo => Ui.Run(() => Enumerable.Range(1, Dw(f).RowCount).First(i => Dw(f).GetItemString(i, "bankmemo") == memo));
		ClickCell(Dw(f), row("급여"), "codeid");
		ClickCell(Dw(f, "dw_code_mini"), 4, "codeid");
		Press(f, row("전기요금"), "codeid", Keys.D2, Keys.D0, Keys.D7, Keys.Return);
		Click(f, "labelSave_Click_1");
		Assert.Equal("202,207", Db("select group_concat(codeid) from (select codeid from noteData order by codeid)"));
		Assert.Equal(55000L, Db("select b_cashNoteMoney from noteData where codeid = '207'"));
	}

	// 새로 생성된 거래만 (the default): a second fetch drops what the first one recorded (경남은행's dates come with a time);
	// 오늘 기준 한달 자료 shows it again.
	[Fact]
	public void ASecondFetchShowsOnlyNewTransactionsUnlessTheMonthIsAsked()
	{
		Account("제일은행");
		Account("경남은행");
		var f = Fetch();
		Assert.Equal(3, Rows(f));
		Ui.Run(() => Ui.Call(f, "label2_Click"));
		Assert.Equal(0, Rows(f));
		Assert.Equal("등록된 통장에 새로 생성된 거래가 없습니다.", Last());
		Ui.Run(() => { Ui.Field<System.Windows.Forms.RadioButton>(f, "radioButtonBank1").Checked = true; Ui.Call(f, "label2_Click"); });
		Assert.Equal(3, Rows(f));
	}

	// Each bank's site or download is read by its own code: every sample account's transactions land in the list.
	[Fact]
	public void FetchesFromEveryBanksSite()
	{
		var banks = sample.Where(a => a[0] == "A").Select(a => a[1]).ToList();
		foreach (string b in banks) Account(b);
		var f = Fetch();
		var got = Ui.Run(() => Enumerable.Range(1, Dw(f).RowCount).Select(i => Dw(f).GetItemString(i, "bankname") + "|" + Dw(f).GetItemString(i, "bankmemo") + "|" + Dw(f).GetItemDouble(i, "notemoney")).ToList());
		foreach (string b in banks)
			foreach (var t in sample.Where(x => x[0] == "T" && x[1] == sample.First(a => a[0] == "A" && a[1] == b)[2]))
				Assert.True(got.Any(g => g.StartsWith(b + " 통장|") && g.Contains(t[3]) && g.EndsWith("|" + Math.Max(long.Parse(t[4]), long.Parse(t[5])))),
					b + ": " + t[3] + " not in " + string.Join(", ", got) + " / " + string.Join(" / ", Ui.Run(() => Ui.Field<System.Windows.Forms.ListBox>(f, "listBoxStatus").Items.Cast<object>())));
	}

	// 전북은행's balance beyond 2,147,483,647 (3,000,000,000 after its 카드대금): the row comes and is recorded with that balance, and
	// 제일은행 after it is fetched too.
	[Fact]
	public void AJeonbukBalanceBeyondInt32IsFetched()
	{
		byte[] saved = File.ReadAllBytes(data);
		File.WriteAllText(data, Encoding.UTF8.GetString(saved).Replace("|카드대금|0|110000|400000", "|카드대금|0|110000|3000000000"), new UTF8Encoding(false));
		try
		{
			Account("전북은행");
			Account("제일은행");
			var f = Fetch();
			Assert.Equal(3, Rows(f));
			Assert.Equal(3000000000L, Db("select bankRemain from bankHistory where bankMemo like '카드대금%'"));
		}
		finally { File.WriteAllBytes(data, saved); }
	}

	[Fact]
	public void AnAccountOfABankWithoutFetchDoesNotHoldUpTheOthers()
	{
		Screens.Scalar("Millionaire.dtz", "insert into bankTable (banktype, bankname, bankaccount, bankaccountpass, banksn, bankuserid, bankuserpass, bankAuto) values ('국민은행', '국민 통장', '999-99-999', '1', '8001011234567', '', '', 'Y')");
		Account("제일은행");
		var f = Fetch();
		Assert.Equal(2, Rows(f));
		Assert.Contains(Ui.Run(() => Ui.Field<System.Windows.Forms.ListBox>(f, "listBoxStatus").Items.Cast<object>().Select(o => o.ToString()).ToList()),
			s => s.Contains("[국민 통장] 통장 가져오기 중단"));
	}

	// 일괄 적용: nothing fetched yet gets the code's message; then the value goes to the rows checked [등록].
	[Fact]
	public void AppliesAValueToTheCheckedRows()
	{
		var f = Open<FormBankRefresh>("온라인으로 은행 거래 가져오기");
		Click(f, "labelApply_Click");
		Assert.StartsWith("일괄 지정할 자료가 없습니다.", Last());

		Account("제일은행");
		Ui.Run(() => Ui.Call(f, "label2_Click"));
		Ui.Run(() =>
		{
			Ui.Field<System.Windows.Forms.CheckBox>(f, "checkBoxCheckAll").Checked = true;
			Ui.Field<System.Windows.Forms.ComboBox>(f, "comboBoxType").SelectedIndex = 1;
			Ui.Field<System.Windows.Forms.TextBox>(f, "textBoxValue").Text = "한국전력";
		});
		Click(f, "labelApply_Click");
		Assert.Equal("2 개의 자료가 일괄 처리되었습니다.", Last());
		Assert.Equal("한국전력", Cell(f, 2, "notecompany"));
	}

	// "20" typed into a row's 계정 opens the code list at 201; Down, Down and Enter store 203, the caret staying on the row. On row 11
	// (the lowest one the list fits under in the main window here) the list opens right under the 계정 cell.
	[Fact]
	public void CodeListWalkedWithDownKeys()
	{
		var f = Open<FormBankRefresh>("온라인으로 은행 거래 가져오기");
		Ui.Run(() => { for (int i = 0; i < 11; i++) Dw(f).InsertRow(0); });
		Press(f, 1, "codeid", Keys.D2, Keys.D0, Keys.Down, Keys.Down, Keys.Return);
		Assert.Equal("203 1", Cell(f, 1, "codeid") + " " + Ui.Run(() => Dw(f).CurrentRow));
		ClickCell(Dw(f), 11, "codeid");
		var grid = Ui.Field<DataGridView>(Dw(f), "Grid");
		var cell = Ui.Run(() => grid.GetCellDisplayRectangle(grid.Columns["codeid"].Index, 10, false));
		Assert.Equal("True " + Ui.Run(() => (Dw(f).Left + cell.X) + " " + (Dw(f).Top + cell.Bottom)), Ui.Run(() => Dw(f, "dw_code_mini").Visible + " " + Dw(f, "dw_code_mini").Left + " " + Dw(f, "dw_code_mini").Top));
	}
}
