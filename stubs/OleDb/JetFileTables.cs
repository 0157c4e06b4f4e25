// Stand-in for System.Data.OleDb (Jet) over SQLite: Jet's Excel 8.0, HTML Import and text drivers. The workbook's sheets
// (through ExcelDataReader), the page's <table>s (through HtmlAgilityPack) or the folder's text files become tables of an
// in-memory SQLite database, typed per column as Jet guesses them from the first rows.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ExcelDataReader;
using HtmlAgilityPack;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	sealed class JetFileTables
	{
		/// <summary>
		/// only these three column types are made here, while Jet's Excel driver also gives Boolean
		/// columns; a true/false cell counts as text here and reads as TRUE or FALSE in a text
		/// column, or as Null in a number or date column.
		/// </summary>
		enum Kind { Text, Number, Date }

		readonly SqliteConnection i_db;
		readonly string is_format, is_path;
		readonly bool ib_header, ib_imex;
		bool ib_cellTypes;	// a workbook's cells carry their own types: a text cell is text, whatever it reads like

		// properties: the connection's Extended Properties, e.g. "Excel 8.0;HDR=YES;IMEX=1"
		internal static bool IsFileSource(string properties)
		{
			return properties != null && Format(properties) != null;
		}

		static string Format(string properties)
		{
			string ls_first = properties.Split(';')[0].Trim().ToLowerInvariant();
			if (ls_first.StartsWith("excel")) return "excel";
			if (ls_first.StartsWith("html")) return "html";
			if (ls_first.StartsWith("text")) return "text";
			return null;
		}

		internal JetFileTables(SqliteConnection db, string path, string properties)
		{
			i_db = db;
			is_path = path;
			is_format = Format(properties);
			ib_header = true;
			foreach (string ls_part in properties.Split(';'))
			{
				string[] ls_pair = ls_part.Split('=');
				if (ls_pair.Length != 2) continue;
				string ls_key = ls_pair[0].Trim().ToUpperInvariant(), ls_value = ls_pair[1].Trim().ToUpperInvariant();
				if (ls_key == "HDR") ib_header = ls_value == "YES";
				else if (ls_key == "IMEX") ib_imex = ls_value == "1";
			}
			if (is_format == "text")
			{
				if (!Directory.Exists(path)) throw new OleDbException("'" + path + "' is not a valid path.");
			}
			else if (!File.Exists(path)) throw new OleDbException("Could not find file '" + path + "'.");
			else if (is_format == "html" || !LoadExcel()) LoadHtml();
		}

		internal bool IsText { get { return is_format == "text"; } }

		// text driver: the files of the folder, as Jet names them (name#ext)
		internal List<string> TextFiles()
		{
			List<string> ll_names = new List<string>();
			foreach (string ls_file in Directory.GetFiles(is_path))
			{
				string ls_ext = Path.GetExtension(ls_file).ToLowerInvariant();
				if (ls_ext == ".csv" || ls_ext == ".txt" || ls_ext == ".tab" || ls_ext == ".asc")
					ll_names.Add(Path.GetFileName(ls_file).Replace('.', '#'));
			}
			return ll_names;
		}

		// text driver: loads the files a statement names ([name.csv] or name#csv) as tables of that name
		internal void Need(string sql)
		{
			if (!IsText) return;
			foreach (JetSql.Token lt in JetSql.Tokenize(sql))
			{
				if (lt.Kind != JetSql.Kind.Word && lt.Kind != JetSql.Kind.Ident) continue;
				string ls_name = lt.Kind == JetSql.Kind.Ident ? lt.Text.Substring(1, lt.Text.Length - 2) : lt.Text;
				string ls_file = Path.Combine(is_path, ls_name.Replace('#', '.'));
				if (ls_name.IndexOfAny(new char[] { '/', '\\' }) >= 0 || !File.Exists(ls_file) || Exists(ls_name)) continue;
				// each named file is read as comma-delimited with the connection's HDR setting,
				// whatever its extension; unlike Jet's text driver, which takes a file's format,
				// columns and types from a Schema.ini in the folder when there is one, no
				// Schema.ini is read here.
				Store(ls_name, ReadDelimited(ls_file), 25, false);
			}
		}

		bool Exists(string table)
		{
			using (SqliteCommand cmd = new SqliteCommand("select count(*) from sqlite_master where type = 'table' and name = @name collate nocase", i_db))
			{
				cmd.Parameters.Add(new SqliteParameter("@name", table));
				return System.Convert.ToInt32(cmd.ExecuteScalar()) > 0;
			}
		}

		bool LoadExcel()
		{
			List<KeyValuePair<string, List<object[]>>> ll_sheets = new List<KeyValuePair<string, List<object[]>>>();
			try
			{
				using (FileStream fs = File.Open(is_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(fs))
				{
					do
					{
						List<object[]> ll_rows = new List<object[]>();
						while (reader.Read())
						{
							object[] lo_row = new object[reader.FieldCount];
							for (int i = 0; i < lo_row.Length; i++) lo_row[i] = reader.GetValue(i);
							ll_rows.Add(lo_row);
						}
						ll_sheets.Add(new KeyValuePair<string, List<object[]>>(reader.Name, ll_rows));
					} while (reader.NextResult());
				}
			}
			catch (Exception ex)
			{
				// a page saved with an .xls name is read as HTML; anything else is no workbook
				if (LooksLikeHtml()) return false;
				throw new OleDbException("External table is not in the expected format.", ex);
			}
			ib_cellTypes = true;
			// Only whole sheets become tables here, while Jet's Excel driver also offers the
			// workbook's named ranges as tables.
			foreach (KeyValuePair<string, List<object[]>> lkv_sheet in ll_sheets)
			{
				string ls_name = lkv_sheet.Key + "$";
				foreach (char c in lkv_sheet.Key)
					if (!char.IsLetterOrDigit(c) && c != '_') { ls_name = "'" + ls_name + "'"; break; }
				Store(ls_name, lkv_sheet.Value, 8, true);
			}
			return true;
		}

		bool LooksLikeHtml()
		{
			string ls_head = ReadText(is_path);
			ls_head = ls_head.Substring(0, Math.Min(ls_head.Length, 4096)).ToLowerInvariant();
			return ls_head.Contains("<table") || ls_head.Contains("<html");
		}

		void LoadHtml()
		{
			HtmlDocument ldoc = new HtmlDocument();
			ldoc.LoadHtml(ReadText(is_path));
			int li_table = 0;
			List<string> ll_names = new List<string>();
			foreach (HtmlNode lnode in ldoc.DocumentNode.Descendants("table"))
			{
				li_table++;
				List<object[]> ll_rows = new List<object[]>();
				foreach (HtmlNode ltr in lnode.Descendants("tr"))
				{
					if (Closest(ltr, "table") != lnode) continue;
					List<object> ll_cells = new List<object>();
					foreach (HtmlNode ltd in ltr.ChildNodes)
					{
						if (ltd.Name != "td" && ltd.Name != "th") continue;
						string ls_text = Clean(ltd.InnerText);
						// a cell holding a link reads as Jet gives a hyperlink: "text#address#"
						HtmlNode la = ltd.Element("a");
						if (ls_text != "" && la != null && la.GetAttributeValue("href", "") != "") ls_text += "#" + HtmlEntity.DeEntitize(la.GetAttributeValue("href", "")) + "#";
						ll_cells.Add(ls_text == "" ? null : ls_text);
						for (int k = ltd.GetAttributeValue("colspan", 1); k > 1; k--) ll_cells.Add(null);
					}
					ll_rows.Add(ll_cells.ToArray());
				}
				HtmlNode lcaption = lnode.Element("caption");
				string ls_name = lcaption != null && Clean(lcaption.InnerText) != "" ? Clean(lcaption.InnerText) : "Table" + li_table;
				while (ll_names.Contains(ls_name.ToLowerInvariant())) ls_name += "_";
				ll_names.Add(ls_name.ToLowerInvariant());
				Store(ls_name, ll_rows, 8, false);
			}
		}

		static HtmlNode Closest(HtmlNode node, string name)
		{
			for (HtmlNode ln = node.ParentNode; ln != null; ln = ln.ParentNode)
				if (ln.Name == name) return ln;
			return null;
		}

		static string Clean(string html)
		{
			string ls_text = HtmlEntity.DeEntitize(html ?? "").Replace('\u00a0', ' ');
			StringBuilder lsb = new StringBuilder();
			bool lb_space = false;
			foreach (char c in ls_text)
			{
				if (char.IsWhiteSpace(c)) { lb_space = true; continue; }
				if (lb_space && lsb.Length > 0) lsb.Append(' ');
				lb_space = false;
				lsb.Append(c);
			}
			return lsb.ToString();
		}

		// a text file: its byte order mark, else UTF-8 when it reads as such, else the Korean ANSI code page Jet used
		static string ReadText(string path)
		{
			byte[] lb_bytes = File.ReadAllBytes(path);
			if (lb_bytes.Length >= 2 && ((lb_bytes[0] == 0xFF && lb_bytes[1] == 0xFE) || (lb_bytes[0] == 0xFE && lb_bytes[1] == 0xFF))
				|| (lb_bytes.Length >= 3 && lb_bytes[0] == 0xEF && lb_bytes[1] == 0xBB && lb_bytes[2] == 0xBF))
				using (StreamReader sr = new StreamReader(new MemoryStream(lb_bytes), true))
					return sr.ReadToEnd();
			try { return new UTF8Encoding(false, true).GetString(lb_bytes); }
			catch (ArgumentException) { return Encoding.GetEncoding(949).GetString(lb_bytes); }
		}

		static List<object[]> ReadDelimited(string path)
		{
			List<object[]> ll_rows = new List<object[]>();
			string ls_text = ReadText(path);
			List<object> ll_cells = new List<object>();
			StringBuilder lsb = new StringBuilder();
			bool lb_quoted = false, lb_wasQuoted = false;
			for (int i = 0; i <= ls_text.Length; i++)
			{
				char c = i < ls_text.Length ? ls_text[i] : '\n';
				if (lb_quoted)
				{
					if (c == '"' && i + 1 < ls_text.Length && ls_text[i + 1] == '"') { lsb.Append('"'); i++; }
					else if (c == '"') lb_quoted = false;
					else lsb.Append(c);
				}
				else if (c == '"' && lsb.ToString().Trim() == "") { lb_quoted = lb_wasQuoted = true; lsb.Length = 0; }
				else if (c == ',' || c == '\n')
				{
					string ls_cell = lb_wasQuoted ? lsb.ToString() : lsb.ToString().Trim();
					ll_cells.Add(ls_cell == "" ? null : ls_cell);
					lsb.Length = 0;
					lb_wasQuoted = false;
					if (c == '\n')
					{
						if (ll_cells.Count > 1 || ll_cells[0] != null || i < ls_text.Length) ll_rows.Add(ll_cells.ToArray());
						ll_cells.Clear();
					}
				}
				else if (c != '\r') lsb.Append(c);
			}
			// the first line sets the columns
			for (int i = 1; i < ll_rows.Count; i++)
			{
				object[] lo_row = ll_rows[i];
				Array.Resize(ref lo_row, ll_rows[0].Length);
				ll_rows[i] = lo_row;
			}
			return ll_rows;
		}

		// the rows as one table: a sheet's used range (usedRange) or all the rows and columns, the header row (HDR=YES) or
		// F1, F2, ..., a type per column guessed from the first guessRows rows (IMEX=1: mixed columns are text), each value
		// converted to its column's type
		void Store(string table, List<object[]> rows, int guessRows, bool usedRange)
		{
			for (int i = 0; i < rows.Count; i++)
				for (int j = 0; j < rows[i].Length; j++)
					if (rows[i][j] is string && ((string)rows[i][j]).Trim() == "") rows[i][j] = null;
			while (rows.Count > 0 && Array.TrueForAll(rows[rows.Count - 1], v => v == null || v is DBNull)) rows.RemoveAt(rows.Count - 1);
			while (usedRange && rows.Count > 0 && Array.TrueForAll(rows[0], v => v == null || v is DBNull)) rows.RemoveAt(0);
			int li_first = int.MaxValue, li_end = 0;
			foreach (object[] lo_row in rows)
				for (int j = 0; j < lo_row.Length; j++)
					if (!usedRange || (lo_row[j] != null && !(lo_row[j] is DBNull))) { li_first = Math.Min(li_first, j); li_end = Math.Max(li_end, j + 1); }
			if (li_end == 0) li_end = 1;
			if (li_end == 1 || !usedRange) li_first = 0;
			int li_columns = li_end - li_first;
			Func<object[], int, object> cell = (lo_row, j) => li_first + j < lo_row.Length && !(lo_row[li_first + j] is DBNull) ? lo_row[li_first + j] : null;

			string[] ls_names = new string[li_columns];
			List<string> ll_used = new List<string>();
			for (int j = 0; j < li_columns; j++)
			{
				object lo_head = ib_header && rows.Count > 0 ? cell(rows[0], j) : null;
				string ls_name = lo_head == null ? "F" + (j + 1) : TextOf(lo_head).Replace('.', '#');
				string ls_unique = ls_name;
				for (int k = 1; ll_used.Contains(ls_unique.ToLowerInvariant()); k++) ls_unique = ls_name + k;
				ll_used.Add(ls_unique.ToLowerInvariant());
				ls_names[j] = ls_unique;
			}
			int li_start = ib_header && rows.Count > 0 ? 1 : 0;

			Kind[] lk_kinds = new Kind[li_columns];
			for (int j = 0; j < li_columns; j++)
			{
				int[] li_count = new int[3];
				for (int i = li_start; i < rows.Count && i < li_start + guessRows; i++)
				{
					object lo_value = cell(rows[i], j);
					if (lo_value != null) li_count[(int)(ib_cellTypes && lo_value is string ? Kind.Text : KindOf(lo_value))]++;
				}
				int li_kinds = (li_count[0] > 0 ? 1 : 0) + (li_count[1] > 0 ? 1 : 0) + (li_count[2] > 0 ? 1 : 0);
				if (li_kinds == 0 || (ib_imex && li_kinds > 1)) lk_kinds[j] = Kind.Text;
				else if (li_count[1] >= li_count[0] && li_count[1] >= li_count[2]) lk_kinds[j] = Kind.Number;
				else if (li_count[2] >= li_count[0]) lk_kinds[j] = Kind.Date;
				else lk_kinds[j] = Kind.Text;
			}

			StringBuilder lsb_create = new StringBuilder("CREATE TABLE " + Quote(table) + " (");
			StringBuilder lsb_insert = new StringBuilder("INSERT INTO " + Quote(table) + " VALUES (");
			for (int j = 0; j < li_columns; j++)
			{
				lsb_create.Append((j > 0 ? ", " : "") + Quote(ls_names[j]) + (lk_kinds[j] == Kind.Number ? " DOUBLE" : lk_kinds[j] == Kind.Date ? " DATETIME" : " TEXT"));
				lsb_insert.Append((j > 0 ? ", " : "") + "@c" + j);
			}
			using (SqliteCommand cmd = new SqliteCommand(lsb_create + ")", i_db))
				cmd.ExecuteNonQuery();
			using (SqliteTransaction ltx = i_db.BeginTransaction())
			using (SqliteCommand cmd = new SqliteCommand(lsb_insert + ")", i_db, ltx))
			{
				for (int i = li_start; i < rows.Count; i++)
				{
					cmd.Parameters.Clear();
					for (int j = 0; j < li_columns; j++)
						cmd.Parameters.Add(new SqliteParameter("@c" + j, AsKind(cell(rows[i], j), lk_kinds[j])));
					cmd.ExecuteNonQuery();
				}
				ltx.Commit();
			}
		}

		static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

		static readonly string[] is_dateFormats = {
			"yyyy-M-d", "yyyy/M/d", "yyyy.M.d", "yyyy-M-d H:m", "yyyy/M/d H:m", "yyyy.M.d H:m",
			"yyyy-M-d H:m:s", "yyyy/M/d H:m:s", "yyyy.M.d H:m:s", "yyyy.M.d." };

		static Kind KindOf(object value)
		{
			if (value is DateTime) return Kind.Date;
			if (value is double || value is int || value is long || value is decimal || value is float) return Kind.Number;
			string ls_text = value as string;
			double ld;
			DateTime ldt;
			if (ls_text != null && double.TryParse(ls_text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out ld)) return Kind.Number;
			if (ls_text != null && DateTime.TryParseExact(ls_text.Trim(), is_dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out ldt)) return Kind.Date;
			return Kind.Text;
		}

		static string TextOf(object value)
		{
			if (value is DateTime) return JetValue.DateText((DateTime)value);
			if (value is double) return ((double)value).ToString(CultureInfo.InvariantCulture);
			if (value is bool) return (bool)value ? "TRUE" : "FALSE";
			return System.Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
		}

		// a cell as its column's type; a cell that is not of it reads as Null, as in Jet
		static object AsKind(object value, Kind kind)
		{
			if (value == null) return DBNull.Value;
			switch (kind)
			{
				case Kind.Number:
					if (value is string)
					{
						double ld;
						return double.TryParse(((string)value).Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out ld) ? (object)ld : DBNull.Value;
					}
					return KindOf(value) == Kind.Number ? (object)System.Convert.ToDouble(value, CultureInfo.InvariantCulture) : DBNull.Value;
				case Kind.Date:
					DateTime ldt;
					if (value is DateTime) return JetValue.DateText((DateTime)value);
					if (value is string && DateTime.TryParseExact(((string)value).Trim(), is_dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out ldt))
						return JetValue.DateText(ldt);
					return DBNull.Value;
				default:
					return TextOf(value);
			}
		}
	}
}
