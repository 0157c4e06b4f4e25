// Stand-in for Sybase DataWindow .NET (Sybase.DataWindow.dll): SaveAs and printing.
// SaveAs writes the rows for real: the Excel types as an .xls workbook (through NPOI), the text types
// in the encoding asked. There is no printer here: Print and PrintDialog write what would be printed
// (the text objects set by Modify and the rows) to a file in the print folder beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;

namespace Sybase.DataWindow
{
	public partial class DataWindowControl
	{
		public void SaveAs(string fileName, FileSaveAsType saveAsType, bool colHeading) { SaveAs(fileName, saveAsType, colHeading, FileSaveAsEncoding.Ansi); }

		public void SaveAs(string fileName, FileSaveAsType saveAsType, bool colHeading, FileSaveAsEncoding encoding)
		{
			AcceptText();
			var cols = data.Columns.ToList();
			if (saveAsType == FileSaveAsType.Excel || saveAsType == FileSaveAsType.Excel5 || saveAsType == FileSaveAsType.Excel8)
			{
				SaveAsExcel(fileName, cols, colHeading);
				return;
			}
			string sep = saveAsType == FileSaveAsType.Csv ? "," : "\t";
			var sb = new StringBuilder();
			if (colHeading) sb.Append(string.Join(sep, cols.Select(c => Field(c, sep)))).Append("\r\n");
			foreach (var r in data.Rows) sb.Append(string.Join(sep, cols.Select(c => Field(DwData.AsString(Value(r, c)), sep)))).Append("\r\n");
			File.WriteAllText(fileName, sb.ToString(), TextEncoding(encoding));
		}

		void SaveAsExcel(string fileName, List<string> cols, bool colHeading)
		{
			var book = new HSSFWorkbook();
			string sheetName = new string(Path.GetFileNameWithoutExtension(fileName).Where(c => "[]*?/\\:".IndexOf(c) < 0).Take(31).ToArray());
			var sheet = book.CreateSheet(sheetName.Length > 0 ? sheetName : "Sheet1");
			int y = 0;
			if (colHeading)
			{
				var head = sheet.CreateRow(y++);
				for (int i = 0; i < cols.Count; i++) head.CreateCell(i).SetCellValue(cols[i]);
			}
			foreach (var r in data.Rows)
			{
				var row = sheet.CreateRow(y++);
				for (int i = 0; i < cols.Count; i++)
				{
					object v = Value(r, cols[i]);
					if (v == null) continue;
					if (v is double || v is decimal) row.CreateCell(i).SetCellValue(Convert.ToDouble(v));
					else row.CreateCell(i).SetCellValue(DwData.AsString(v));
				}
			}
			using (var f = File.Create(fileName)) book.Write(f);
		}

		// An item of the row, or a computed field's worked-out value.
		object Value(DwRow r, string column) { object v; DwExpression e; return r.Values.TryGetValue(column, out v) ? v : data.Computed.TryGetValue(column, out e) ? e.Eval(r) : null; }

		static string Field(string s, string sep)
		{
			if (sep == ",") return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
			return s.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
		}

		static Encoding TextEncoding(FileSaveAsEncoding e)
		{
			switch (e)
			{
				case FileSaveAsEncoding.Utf8: return new UTF8Encoding(true);
				case FileSaveAsEncoding.Utf16LE: return new UnicodeEncoding(false, true);
				case FileSaveAsEncoding.Utf16BE: return new UnicodeEncoding(true, true);
				default: return Encoding.GetEncoding(949);	// ANSI: the program's Korean code page
			}
		}

		public void Print() { PrintDialog(false); }

		public void PrintDialog() { PrintDialog(true); }

		// The dialog would only pick the printer; what is printed goes to print/<object>-<time>.txt.
		public void PrintDialog(bool showDialog)
		{
			AcceptText();
			string dir = Path.Combine(Application.StartupPath, "print");
			Directory.CreateDirectory(dir);
			string name = (dataWindowObject.Length > 0 ? dataWindowObject : Name) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture) + ".txt";
			var sb = new StringBuilder();
			foreach (var key in propOrder.Where(k => k.EndsWith(".text") && !k.StartsWith("datawindow.") && Property(k.Substring(0, k.Length - 5) + ".visible") != "0"))
				sb.Append(key.Substring(0, key.Length - 5)).Append(": ").Append(props[key]).Append("\r\n");
			var cols = data.Columns.Where(c => !ColumnHidden(c)).ToList();
			sb.Append("\r\n").Append(string.Join("\t", cols.Select(HeaderText))).Append("\r\n");
			foreach (var r in data.Rows) sb.Append(string.Join("\t", cols.Select(c => Field(DisplayText(c, Value(r, c)), "\t")))).Append("\r\n");
			File.WriteAllText(Path.Combine(dir, name), sb.ToString(), new UTF8Encoding(true));
		}
	}
}
