// Stand-in for Sybase DataWindow .NET (Sybase.DataWindow.dll): the row buffers behind a DataWindow
// (primary and delete buffer, columns made as the code sets them), sorting and the expressions that
// FindRow, SetSort and Evaluate take. Rows are numbered from 1 as in PowerBuilder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Sybase.DataWindow
{
	internal sealed class DwRow
	{
		public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public DwRow Clone()
		{
			var r = new DwRow();
			foreach (var kv in Values) r.Values[kv.Key] = kv.Value;
			return r;
		}
	}

	// One set of buffers; ShareData makes several controls hold the same DwData.
	internal sealed class DwData
	{
		public readonly List<DwRow> Rows = new List<DwRow>();
		public readonly List<DwRow> Deleted = new List<DwRow>();
		public readonly List<string> Columns = new List<string>();
		readonly Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		public event EventHandler Changed;
		public int Version;
		// The layout's computed fields (worked out from the row for each read) and the columns its group 1 breaks on.
		public readonly Dictionary<string, DwExpression> Computed = new Dictionary<string, DwExpression>(StringComparer.OrdinalIgnoreCase);
		public readonly List<string> GroupBy = new List<string>();

		public void Touch() { Version++; Changed?.Invoke(this, EventArgs.Empty); }

		public Type ColumnType(string column) { Type t; return types.TryGetValue(column, out t) ? t : null; }

		public bool HasColumn(string column) { return types.ContainsKey(column); }

		public void EnsureColumn(string column, Type type)
		{
			if (types.ContainsKey(column)) return;
			types[column] = type;
			Columns.Add(column.ToLowerInvariant());
		}

		/// <summary>
		/// DataWindow keeps a filter buffer beside the primary and delete buffers. This keeps none:
		/// every buffer value other than Delete reads the primary rows.
		/// </summary>
		List<DwRow> Buffer(DataBuffer buffer) { return buffer == DataBuffer.Delete ? Deleted : Rows; }

		public DwRow Row(int row, DataBuffer buffer = DataBuffer.Primary)
		{
			var list = Buffer(buffer);
			if (row < 1 || row > list.Count)
				throw new ArgumentOutOfRangeException(nameof(row), row, "DataWindow row " + row + " does not exist (rows: " + list.Count + ")");
			return list[row - 1];
		}

		public int InsertRow(int before)
		{
			var r = new DwRow();
			if (before <= 0 || before > Rows.Count) Rows.Add(r); else Rows.Insert(before - 1, r);
			Touch();
			return Rows.IndexOf(r) + 1;
		}

		/// <summary>
		/// DataWindow takes row 0 as the current row. Here Row(0) throws
		/// ArgumentOutOfRangeException instead.
		/// </summary>
		public void DeleteRow(int row)
		{
			var r = Row(row);
			Rows.RemoveAt(row - 1);
			Deleted.Add(r);
			Touch();
		}

		public void Reset() { Rows.Clear(); Deleted.Clear(); Touch(); }

		public void SetItem(int row, string column, object value, Type type)
		{
			var r = Row(row);
			EnsureColumn(column, type);
			r.Values[column] = value;
			Touch();
		}

		public object GetItem(int row, string column, DataBuffer buffer = DataBuffer.Primary)
		{
			object v;
			DwExpression e;
			var r = Row(row, buffer);
			return r.Values.TryGetValue(column, out v) ? v : Computed.TryGetValue(column, out e) ? e.Eval(r) : null;
		}

		public static string AsString(object v)
		{
			if (v == null) return "";
			if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
			if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		public static double AsDouble(object v)
		{
			if (v == null) return 0;
			if (v is string)
			{
				double d;
				return double.TryParse(((string)v).Trim().Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
			}
			if (v is bool) return (bool)v ? 1 : 0;
			if (v is DateTime) return 0;
			return Convert.ToDouble(v, CultureInfo.InvariantCulture);
		}

		// Turns text typed into the grid into the column's type; false when it does not fit.
		public bool Parse(string column, string text, out object value)
		{
			var t = ColumnType(column);
			value = text;
			if (t == typeof(double) || t == typeof(decimal))
			{
				if (string.IsNullOrWhiteSpace(text)) { value = null; return true; }
				decimal m;
				if (!decimal.TryParse(text.Trim().Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out m)) return false;
				value = t == typeof(double) ? (object)(double)m : m;
			}
			else if (t == typeof(DateTime))
			{
				if (string.IsNullOrWhiteSpace(text)) { value = null; return true; }
				DateTime d;
				if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return false;
				value = d;
			}
			return true;
		}

		// "col a, col2 d" (also "#2 d"): a stable sort of the primary buffer.
		public void Sort(string spec)
		{
			if (string.IsNullOrWhiteSpace(spec)) return;
			var keys = new List<KeyValuePair<string, bool>>();
			foreach (var part in spec.Split(','))
			{
				var w = part.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				string col = w[0];
				int n;
				if (col.StartsWith("#") && int.TryParse(col.Substring(1), out n) && n >= 1 && n <= Columns.Count) col = Columns[n - 1];
				bool desc = w.Length > 1 && w[1].StartsWith("d", StringComparison.OrdinalIgnoreCase);
				keys.Add(new KeyValuePair<string, bool>(col, desc));
			}
			if (keys.Count == 0) return;
			var sorted = Rows.Select((r, i) => new { r, i }).ToList();
			sorted.Sort((a, b) =>
			{
				foreach (var k in keys)
				{
					object x, y;
					a.r.Values.TryGetValue(k.Key, out x);
					b.r.Values.TryGetValue(k.Key, out y);
					int c = Compare(x, y);
					if (c != 0) return k.Value ? -c : c;
				}
				return a.i.CompareTo(b.i);
			});
			Rows.Clear();
			Rows.AddRange(sorted.Select(s => s.r));
			Touch();
		}

		public static int Compare(object x, object y)
		{
			if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
			if (x is string && y is string) return string.CompareOrdinal((string)x, (string)y);
			if (x is DateTime && y is DateTime) return ((DateTime)x).CompareTo((DateTime)y);
			if (x is bool || y is bool) return AsDouble(x).CompareTo(AsDouble(y));
			if (!(x is string) || !(y is string))
			{
				double dx, dy;
				if (TryNumber(x, out dx) && TryNumber(y, out dy)) return dx.CompareTo(dy);
			}
			return string.CompareOrdinal(AsString(x), AsString(y));
		}

		static bool TryNumber(object v, out double d)
		{
			d = 0;
			if (v is string) return double.TryParse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
			if (v is DateTime) return false;
			d = AsDouble(v);
			return true;
		}

		public int FindRow(string expression, int start, int end)
		{
			var expr = DwExpression.Parse(expression, this);
			int last = Math.Min(Math.Max(start, end), Rows.Count), first = Math.Max(1, Math.Min(start, end));
			if (start <= end) { for (int i = first; i <= last; i++) if (DwExpression.Truth(expr.Eval(Rows[i - 1]))) return i; }
			else { for (int i = last; i >= first; i--) if (DwExpression.Truth(expr.Eval(Rows[i - 1]))) return i; }
			return 0;
		}
	}

	// The small expression language of FindRow/Evaluate and computed fields: column and computed field names,
	// 'strings' (~ escapes), numbers, = <> != < > <= >=, + - * /, and/or/not, parentheses, a few functions and
	// count(x for group 1).
	internal sealed class DwExpression
	{
		readonly Func<DwRow, object> eval;
		DwExpression(Func<DwRow, object> f) { eval = f; }
		public object Eval(DwRow row) { return eval(row); }

		public static bool Truth(object v)
		{
			if (v == null) return false;
			if (v is bool) return (bool)v;
			if (v is string) return ((string)v).Length > 0;
			return DwData.AsDouble(v) != 0;
		}

		List<string> toks; int pos;
		DwData data;

		public static DwExpression Parse(string text, DwData data = null)
		{
			var p = new DwExpression(null) { toks = Tokenize(text ?? ""), pos = 0, data = data };
			var f = p.Or();
			if (p.pos < p.toks.Count) throw new FormatException("Unexpected '" + p.toks[p.pos] + "' in expression: " + text);
			return new DwExpression(f);
		}

		static List<string> Tokenize(string s)
		{
			var list = new List<string>();
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '\'' || c == '"')
				{
					var sb = new StringBuilder("'");
					i++;
					while (i < s.Length && s[i] != c)
					{
						if (s[i] == '~' && i + 1 < s.Length)
						{
							char e = s[++i];
							sb.Append(e == 't' ? '\t' : e == 'n' ? '\n' : e == 'r' ? '\r' : e);
						}
						else sb.Append(s[i]);
						i++;
					}
					i++;
					list.Add(sb.ToString());
					continue;
				}
				if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
				{
					int b = i;
					while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					list.Add(s.Substring(b, i - b));
					continue;
				}
				if (char.IsLetter(c) || c == '_' || c == '#')
				{
					int b = i;
					while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.' || s[i] == '#' || s[i] == '$')) i++;
					list.Add(s.Substring(b, i - b));
					continue;
				}
				string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
				if (two == "<>" || two == "<=" || two == ">=" || two == "!=") { list.Add(two); i += 2; continue; }
				list.Add(c.ToString());
				i++;
			}
			return list;
		}

		string Peek { get { return pos < toks.Count ? toks[pos] : null; } }
		bool Take(string t)
		{
			if (Peek != null && string.Equals(Peek, t, StringComparison.OrdinalIgnoreCase)) { pos++; return true; }
			return false;
		}

		Func<DwRow, object> Or()
		{
			var l = And();
			while (Take("or")) { var a = l; var b = And(); l = r => Truth(a(r)) || Truth(b(r)); }
			return l;
		}

		Func<DwRow, object> And()
		{
			var l = Not();
			while (Take("and")) { var a = l; var b = Not(); l = r => Truth(a(r)) && Truth(b(r)); }
			return l;
		}

		Func<DwRow, object> Not()
		{
			if (Take("not")) { var a = Not(); return r => !Truth(a(r)); }
			return Comparison();
		}

		Func<DwRow, object> Comparison()
		{
			var l = Sum();
			foreach (var op in new[] { "=", "<>", "!=", "<=", ">=", "<", ">" })
			{
				if (!Take(op)) continue;
				var a = l; var b = Sum();
				switch (op)
				{
					case "=": return r => Equal(a(r), b(r));
					case "<>": case "!=": return r => !Equal(a(r), b(r));
					case "<": return r => DwData.Compare(a(r), b(r)) < 0;
					case ">": return r => DwData.Compare(a(r), b(r)) > 0;
					case "<=": return r => DwData.Compare(a(r), b(r)) <= 0;
					default: return r => DwData.Compare(a(r), b(r)) >= 0;
				}
			}
			return l;
		}

		static bool Equal(object x, object y)
		{
			if (x == null || y == null) return false;	// comparisons with NULL are not true
			return DwData.Compare(x, y) == 0;
		}

		Func<DwRow, object> Sum()
		{
			var l = Product();
			while (Peek == "+" || Peek == "-")
			{
				bool plus = toks[pos++] == "+";
				var a = l; var b = Product();
				l = r =>
				{
					object x = a(r), y = b(r);
					if (x == null || y == null) return null;
					if (plus && (x is string || y is string)) return DwData.AsString(x) + DwData.AsString(y);
					return plus ? DwData.AsDouble(x) + DwData.AsDouble(y) : DwData.AsDouble(x) - DwData.AsDouble(y);
				};
			}
			return l;
		}

		Func<DwRow, object> Product()
		{
			var l = Unary();
			while (Peek == "*" || Peek == "/")
			{
				bool mul = toks[pos++] == "*";
				var a = l; var b = Unary();
				l = r =>
				{
					object x = a(r), y = b(r);
					if (x == null || y == null) return null;
					double dy = DwData.AsDouble(y);
					return mul ? DwData.AsDouble(x) * dy : (dy == 0 ? (object)null : DwData.AsDouble(x) / dy);
				};
			}
			return l;
		}

		Func<DwRow, object> Unary()
		{
			if (Take("-")) { var a = Unary(); return r => { var v = a(r); return v == null ? null : (object)-DwData.AsDouble(v); }; }
			return Primary();
		}

		Func<DwRow, object> Primary()
		{
			var t = Peek;
			if (t == null) throw new FormatException("Expression ends too early");
			pos++;
			if (t == "(") { var e = Or(); Take(")"); return e; }
			if (t.StartsWith("'")) { string s = t.Substring(1); return r => s; }
			if (char.IsDigit(t[0]) || t[0] == '.') { double d = double.Parse(t, CultureInfo.InvariantCulture); return r => d; }
			if (Peek == "(")
			{
				pos++;
				var args = new List<Func<DwRow, object>>();
				if (!Take(")"))
				{
					do args.Add(Or()); while (Take(","));
					// Any function followed by "for group" gives the count of rows in the group
					// whose argument is not null, and the token after "group" is skipped. Groups
					// are always split by the GroupBy columns. In DataWindow, sum(x for group 1)
					// sums and the number picks the group level; here it counts.
					if (Take("for") && Take("group")) { pos++; Take(")"); return GroupCount(args[0]); }
					Take(")");
				}
				return Function(t.ToLowerInvariant(), args);
			}
			string lower = t.ToLowerInvariant();
			if (lower == "true") return r => true;
			if (lower == "false") return r => false;
			var owner = data;
			return r =>
			{
				object v; DwExpression e;
				return r == null ? null : r.Values.TryGetValue(t, out v) ? v : owner != null && owner.Computed.TryGetValue(t, out e) ? e.Eval(r) : null;
			};
		}

		// count(x for group 1): the rows around this one with the same group columns whose x is not null.
		Func<DwRow, object> GroupCount(Func<DwRow, object> x)
		{
			var d = data;
			Func<DwRow, DwRow, bool> same = (a, b) => d.GroupBy.All(c => DwData.Compare(a.Values.ContainsKey(c) ? a.Values[c] : null, b.Values.ContainsKey(c) ? b.Values[c] : null) == 0);
			return r =>
			{
				int first = d.Rows.IndexOf(r), last = first;
				if (first < 0) return null;
				while (first > 0 && same(d.Rows[first - 1], r)) first--;
				while (last + 1 < d.Rows.Count && same(d.Rows[last + 1], r)) last++;
				return (double)d.Rows.GetRange(first, last - first + 1).Count(g => x(g) != null);
			};
		}

		static Func<DwRow, object> Function(string name, List<Func<DwRow, object>> a)
		{
			Func<DwRow, int, object> arg = (r, i) => i < a.Count ? a[i](r) : null;
			switch (name)
			{
				case "trim": return r => DwData.AsString(arg(r, 0)).Trim();
				case "upper": return r => DwData.AsString(arg(r, 0)).ToUpperInvariant();
				case "lower": return r => DwData.AsString(arg(r, 0)).ToLowerInvariant();
				case "len": return r => (double)DwData.AsString(arg(r, 0)).Length;
				case "string": return r => DwData.AsString(arg(r, 0));
				case "number": case "dec": case "double": case "integer": case "long": return r => DwData.AsDouble(arg(r, 0));
				case "isnull": return r => arg(r, 0) == null;
				case "abs": return r => Math.Abs(DwData.AsDouble(arg(r, 0)));
				case "round": return r => Math.Round(DwData.AsDouble(arg(r, 0)), (int)DwData.AsDouble(arg(r, 1)), MidpointRounding.AwayFromZero);
				case "truncate": return r => { double p = Math.Pow(10, DwData.AsDouble(arg(r, 1))); return Math.Truncate(DwData.AsDouble(arg(r, 0)) * p) / p; };
				case "if": return r => Truth(arg(r, 0)) ? arg(r, 1) : arg(r, 2);
				case "left": return r => { var s = DwData.AsString(arg(r, 0)); return s.Substring(0, Math.Min(s.Length, (int)DwData.AsDouble(arg(r, 1)))); };
				case "right": return r => { var s = DwData.AsString(arg(r, 0)); int n = Math.Min(s.Length, (int)DwData.AsDouble(arg(r, 1))); return s.Substring(s.Length - n); };
				case "mid":
					return r =>
					{
						var s = DwData.AsString(arg(r, 0));
						int st = Math.Max(1, (int)DwData.AsDouble(arg(r, 1))) - 1;
						if (st >= s.Length) return "";
						int n = a.Count > 2 ? (int)DwData.AsDouble(arg(r, 2)) : s.Length;
						return s.Substring(st, Math.Min(n, s.Length - st));
					};
				case "pos": return r => (double)(DwData.AsString(arg(r, 0)).IndexOf(DwData.AsString(arg(r, 1)), StringComparison.Ordinal) + 1);
				// DataWindow expressions offer many more functions, such as today() or sum(). Any
				// name not listed above stops Parse with a FormatException here.
				default: throw new FormatException("Unknown function " + name + "()");
			}
		}
	}
}
