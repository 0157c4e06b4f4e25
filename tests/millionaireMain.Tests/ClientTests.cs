// Client, customer, project and promotion screens (issue 8).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Tests.Common;
using Xunit;
using Xunit.Abstractions;
using Main = millionaireMain.millionaireMain;

public class ClientTests : IDisposable
{
	Main main;
	ITestOutputHelper output;

	public ClientTests(ITestOutputHelper o) { output = o; Screens.Reset(); }

	public void Dispose() { if (main != null) Screens.Close(main); }

	[Theory]
	[InlineData("거래처 관리")] [InlineData("고객 관리")] [InlineData("거래처별 미수/미결금 통계")] [InlineData("거래처별 매입/매출 통계")]
	[InlineData("거래처별 거래 현황")] [InlineData("프로젝트 관리")] [InlineData("프로젝트별 상세 내역")] [InlineData("프로젝트 현황")]
	[InlineData("광고/홍보/판촉/이벤트 관리")] [InlineData("광고비 통계")] [InlineData("매출 대비 광고비 통계 그래프")] [InlineData("상태 관리")]
	public void Smoke(string caption)
	{
		main = Screens.Start();
		var f = Screens.Open<Form>(main, caption);
		output.WriteLine(f.GetType().Name + " " + string.Join(" | ", Ui.Messages));
		Assert.Empty(Ui.Messages);
	}

	static System.Collections.Generic.IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

	// The file dialog as a user ends it: the name the code set in it, then its Save/Open button.
	static bool FileDialogOk(Form d)
	{
		var ok = All(d).OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
		if (ok != null) ok.PerformClick();
		return ok != null;
	}

	static Sybase.DataWindow.DataWindowControl Dw(Form f, string name = "dw_list") { return Ui.Field<Sybase.DataWindow.DataWindowControl>(f, name); }

	// Answers the program's save/open file dialog with this path.
	static void FileDialogAnswers(string path)
	{
		Ui.OnDialog = d => { var fd = Application.OpenForms.Cast<Form>(); output2.WriteLine(d.GetType().FullName); return false; };
	}
	static ITestOutputHelper output2;

	// Adds and saves clients on the client screen: each name in turn in a new row 1 (the type as the list is filtered).
	static void AddClients(FormClient f, params string[] names)
	{
		foreach (var name in names)
		{
			Ui.Call(f, "labelAdd_Click");
			Dw(f).SetItemString(1, "clientName", name);
		}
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
			Ui.Field<ComboBox>(f, "comboBoxClientType").SelectedIndex = 2;	// 매출처
			AddClients(f, "가나상사", "다라상사");
			dw.SetItemString(1, "tel1", "02-111-2222");
			dw.SetItemString(1, "row_status", "U");
			Ui.Call(f, "labelSave_Click");
			Ui.Field<ComboBox>(f, "comboBoxClientType").SelectedIndex = 1;	// 매입처
			Assert.Equal(0, dw.RowCount);
			Ui.Field<ComboBox>(f, "comboBoxClientType").SelectedIndex = 0;
			Ui.Field<ComboBox>(f, "comboBoxSearch").SelectedIndex = 6;	// 전화
			Ui.Field<TextBox>(f, "textBoxSearch").Text = "111";
			Ui.Call(f, "labelSearch_Click");
			Assert.Equal(1, dw.RowCount);
			Assert.Equal("가나상사", dw.GetItemString(1, "clientName"));
			Ui.Field<TextBox>(f, "textBoxSearch").Text = "";
			Ui.Call(f, "labelSearch_Click");
			dw.SetItemString(2, "chk", "Y");
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal("가나상사", Screens.Scalar("Millionaire.dtz", "select group_concat(clientName) from clientTable where clientType = '매출'"));
		Ui.Run(() =>
		{
			Ui.Field<CheckBox>(f, "checkBoxSelectAll").Checked = true;
			Ui.Call(f, "labelDelete_Click");
		});
		Assert.Equal(0L, Screens.Scalar("Millionaire.dtz", "select count(*) from clientTable"));
		Assert.Equal(new[] { "저장하였습니다.", "저장하였습니다.", "정말로 삭제하시겠습니까 ?", "정말로 삭제하시겠습니까 ?" }, Ui.Messages);
	}

	[Fact]
	public void Client_ExcelAndPrint()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		string xls = Path.Combine(Path.GetTempPath(), "clients-" + Guid.NewGuid() + ".xls");
		Ui.Run(() =>
		{
			AddClients(f, "가나상사");
			Ui.Field<SaveFileDialog>(f, "saveFileDialog1").FileName = xls;
			Ui.OnDialog = FileDialogOk;
			Ui.Call(f, "labelExcel_Click");
			Ui.Call(f, "labelPrint_Click");
		});
		output.WriteLine(string.Join(" | ", Ui.Messages));
		Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(xls).Take(4));
	}

	// A workbook as a user brings one: a header row, then the rows.
	static string Workbook(params string[][] rows)
	{
		string path = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid() + ".xls");
		var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
		var sheet = book.CreateSheet("Sheet1");
		for (int y = 0; y < rows.Length; y++)
			for (int x = 0; x < rows[y].Length; x++) sheet.CreateRow(y).CreateCell(x).SetCellValue(rows[y][x]);
		using (var s = File.Create(path)) book.Write(s);
		return path;
	}

	// Handles the import window the screen opens: load the file, map each combo box to a file column (0 = none), save, close.
	static Func<Form, bool> Import<T>(string path, params string[] map) where T : Form
	{
		return d =>
		{
			if (!(d is T)) return FileDialogOk(d);
			Ui.Field<OpenFileDialog>(d, "openFileDialog1").FileName = path;
			Ui.Call(d, "labelLoadExcel_Click");
			foreach (var m in map) Ui.Field<ComboBox>(d, m.Split('=')[0]).SelectedIndex = int.Parse(m.Split('=')[1]);
			Ui.Call(d, "labelSave_Click");
			Ui.Call(d, "labelClose_Click");
			return true;
		};
	}

	[Fact]
	public void Client_FromExcel()
	{
		main = Screens.Start();
		var f = Screens.Open<FormClient>(main, "거래처 관리");
		string xls = Workbook(new[] { "상호", "사업자번호", "전화" }, new[] { "마바상사", "123-45-67890", "02-333-4444" });
		Ui.OnDialog = Import<FormClientFromExcel>(xls, "comboBoxClientName=1", "comboBoxClientSN=2", "comboBoxTel1=3", "comboBoxAddress=0",
			"comboBoxCCare=0", "comboBoxClientMemo=0", "comboBoxCRepresent=0", "comboBoxFax=0", "comboBoxTel2=0", "comboBoxType1=0", "comboBoxType2=0", "comboBoxEmail=0");
		Ui.Run(() => Ui.Call(f, "labelReadExcel_Click"));
		output.WriteLine(string.Join(" | ", Ui.Messages));
		Assert.Equal("1234567890", Ui.Run(() => Dw(f).GetItemString(1, "clientSn")));
		Assert.Equal("마바상사|  023334444", Screens.Scalar("Millionaire.dtz", "select clientName || '|' || tel1 from clientTable"));
	}
}
