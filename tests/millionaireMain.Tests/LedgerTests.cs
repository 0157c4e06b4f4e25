// Ledger screens (issue 6): 간편 장부, 장부 검색, 현금 출납부, 매입매출장 and their dialogs.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using millionaireMain;
using Sybase.DataWindow;
using Tests.Common;
using Xunit;
using Main = millionaireMain.millionaireMain;

public partial class LedgerTests : IDisposable
{
	Main main;

	public LedgerTests() { Screens.Reset(); }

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

	static void Type(Form f, params string[] colValues)
	{
		Ui.Run(() => { var dw = Dw(f); for (int i = 0; i < colValues.Length; i += 2) dw.SetItemString(dw.CurrentRow, colValues[i], colValues[i + 1]); });
	}

	static void Click(Form f, string handler, params object[] args) { Ui.Run(() => { Ui.Call(f, handler, args); Ui.Pump(50); }); }

	static string Last() { return Ui.Messages.LastOrDefault(); }

	static string SaveExcel(Form f)
	{
		string file = Path.Combine(Path.GetTempPath(), "ledger-" + Guid.NewGuid().ToString("N") + ".xls");
		Ui.Run(() => Ui.Field<FileDialog>(f, "saveFileDialog1").FileName = file);
		Ui.OnDialog = d => { d.DialogResult = DialogResult.OK; return true; };
		Click(f, "labelExcel_Click");
		Ui.OnDialog = null;
		Assert.True(File.Exists(file) && new FileInfo(file).Length > 0, "no file written: " + Ui.Run(() => Ui.Field<FileDialog>(f, "saveFileDialog1").FileName) + string.Join(" | ", Ui.Messages));
		return file;
	}

	static string Print(Form f)
	{
		string dir = Path.Combine(Application.StartupPath, "print");
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Click(f, "labelPrint_Click");
		return File.ReadAllText(Directory.GetFiles(dir).Single());
	}

	// 현금 출납부: add a row, save, copy, Excel, print, delete.
	[Fact]
	public void CashNote_AddSaveCopyExcelPrintDelete()
	{
		var f = Open<FormCashNote>("현금 출납부");
		Click(f, "labelAdd_Click");
		Type(f, "codeid", "101", "notecompany", "가나상사", "notedetail", "현금 매출");
		Ui.Run(() => Dw(f).SetItemDouble(Dw(f).CurrentRow, "a_money", 10000));
		Click(f, "labelSave_Click");
		Assert.Equal("저장하였습니다.", Last());
		Assert.Equal(10000L, Db("select a_cashNoteMoney from noteData where notecompany = '가나상사' and notedetail = '현금 매출'"));
		Assert.Equal(1, Rows(f));
		Click(f, "labelCopy_Click");
		Assert.Equal("복사할 자료를 우선 선택해주십시오.", Last());
		Type(f, "chk", "Y");
		Click(f, "labelCopy_Click");
		Click(f, "labelSave_Click");
		Assert.Equal(2L, Db("select count(*) from noteData where notecompany = '가나상사'"));
		Assert.Contains("가나상사", File.ReadAllText(SaveExcel(f), System.Text.Encoding.GetEncoding(949)) + Print(f));
		Ui.Run(() => { for (int i = 1; i <= Dw(f).RowCount; i++) Dw(f).SetItemString(i, "chk", "Y"); });
		Click(f, "labelDelete_Click");
		Assert.Equal(0L, Db("select count(*) from noteData"));
	}
}
