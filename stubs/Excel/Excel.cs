// Stand-in for Microsoft Excel driven through its interop assembly (Microsoft.Office.Interop.Excel), a host program
// that can't be had here. The accounting program opens a card company's statement in Excel only to save it again
// under another name for the OleDb file reader; this stand-in saves the opened workbook's file under the new name
// as it is (the OleDb stand-in reads .xls, .xlsx and HTML saved as .xls alike). Only the members the program calls.
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

	public class Application
	{
		public Workbooks Workbooks { get; } = new Workbooks();
		public bool DisplayAlerts { get; set; } = true;
		public void Quit() { }
	}

	public class Workbooks
	{
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
			object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
			object AddToMru, object Local, object CorruptLoad)
		{
			if (!File.Exists(Filename)) throw new FileNotFoundException("'" + Filename + "' 파일을 찾을 수 없습니다.", Filename);
			return new Workbook(Filename);
		}
	}

	public class Workbook
	{
		readonly string is_file;
		internal Workbook(string as_file) { is_file = as_file; }

		public void SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
			object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
			object TextVisualLayout, object Local)
		{
			if (Path.GetFullPath(Filename) != Path.GetFullPath(is_file)) File.Copy(is_file, Filename, true);
		}

		public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
	}
}
