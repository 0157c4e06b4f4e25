using Tests.Common;
public partial class LedgerTests {
	[Xunit.Fact]
	public void Dbg()
	{
		var f = Open<millionaireMain.FormStockTypeCode>("재고 분류 관리");
		var file = "/tmp/dbg1.xls"; System.IO.File.Delete(file);
		Ui.Run(() => Ui.Field<System.Windows.Forms.FileDialog>(f, "saveFileDialog1").FileName = file);
		string seen = "";
		Ui.OnDialog = d => { seen += d.GetType().Name + ";"; d.DialogResult = System.Windows.Forms.DialogResult.OK; return true; };
		Click(f, "labelExcel_Click");
		Xunit.Assert.Equal("x", seen + Ui.Run(() => Dw(f, "dw_excel").RowCount) + System.IO.File.Exists(file) + string.Join("|", Ui.Messages));
	}
}
