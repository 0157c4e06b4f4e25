// Stand-in for System.Data.OleDb (Jet) over SQLite: turns Jet SQL into SQLite SQL. Parameter markers (? and @name) become
// positional @p0, @p1, ... as Jet binds them; "text" and #date# literals become 'text'; TOP n becomes LIMIT n; & joins text;
// a + b becomes jet_add(a, b), which joins two texts and adds anything else, as Jet's + does.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	static class JetSql
	{
		internal enum Kind { Space, Word, Number, Text, Ident, Marker, Symbol }

		internal sealed class Token
		{
			internal Kind Kind;
			internal string Text;
			internal Token(Kind kind, string text) { Kind = kind; Text = text; }
			internal bool Is(string text) { return string.Equals(Text, text, StringComparison.OrdinalIgnoreCase); }
		}

		// the SQLite text of a Jet statement and the number of parameter markers in it
		internal static string Translate(string sql, out int markers)
		{
			List<Token> ll_tokens = Tokenize(sql);
			markers = 0;
			foreach (Token lt in ll_tokens)
			{
				// Jet's & treats Null as empty text, so "a" & Null gives "a". SQLite's || gives
				// NULL when either side is NULL, so such a join is NULL here.
				if (lt.Kind == Kind.Marker) lt.Text = "@p" + markers++;
				else if (lt.Kind == Kind.Symbol && lt.Text == "&") lt.Text = "||";
			}
			string ls_limit = TakeTop(ll_tokens);
			string ls_sql = Join(Group(ll_tokens, 0, ll_tokens.Count));
			if (ls_limit != null) ls_sql = ls_sql.TrimEnd().TrimEnd(';') + " LIMIT " + ls_limit;
			return ls_sql;
		}

		// SELECT [DISTINCT] TOP n ... : takes "TOP n" out and gives n
		static string TakeTop(List<Token> tokens)
		{
			List<int> ll_words = new List<int>();
			for (int i = 0; i < tokens.Count && ll_words.Count < 4; i++)
				if (tokens[i].Kind != Kind.Space) ll_words.Add(i);
			// Jet also takes TOP in a subquery and as TOP n PERCENT. Here only a TOP right after
			// the first SELECT or SELECT DISTINCT is read. With PERCENT the word stays in the text
			// and n becomes a plain row LIMIT.
			if (ll_words.Count < 3 || !tokens[ll_words[0]].Is("select")) return null;
			int k = tokens[ll_words[1]].Is("distinct") ? 2 : 1;
			if (ll_words.Count < k + 2 || !tokens[ll_words[k]].Is("top") || tokens[ll_words[k + 1]].Kind != Kind.Number) return null;
			string ls_count = tokens[ll_words[k + 1]].Text;
			tokens[ll_words[k]].Text = "";
			tokens[ll_words[k + 1]].Text = "";
			return ls_count;
		}

		static readonly HashSet<string> is_keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
			"select", "distinct", "from", "where", "and", "or", "not", "between", "like", "in", "is", "as", "order", "by", "group",
			"having", "asc", "desc", "on", "set", "values", "into", "update", "delete", "insert", "union", "all", "join", "inner",
			"outer", "case", "when", "then", "else", "end", "escape", "exists", "null" };
		static readonly HashSet<string> is_bounds = new HashSet<string> { ",", "=", "<", ">", "<=", ">=", "<>", "!=", "||", ";" };

		// the items of tokens[from..to) with every (...) made one item (its inside rewritten) and a function name joined to its (...)
		static List<string> Group(List<Token> tokens, int from, int to)
		{
			List<string> ll_items = new List<string>();
			List<Kind> ll_kinds = new List<Kind>();
			for (int i = from; i < to; i++)
			{
				Token lt = tokens[i];
				if (lt.Kind == Kind.Symbol && lt.Text == "(")
				{
					int depth = 0, j = i;
					for (; j < to; j++)
					{
						if (tokens[j].Kind != Kind.Symbol) continue;
						if (tokens[j].Text == "(") depth++;
						else if (tokens[j].Text == ")" && --depth == 0) break;
					}
					string ls_group = "(" + Join(Group(tokens, i + 1, Math.Min(j, to))) + (j < to ? ")" : "");
					i = j;
					// name (...) is one call
					int last = ll_items.Count - 1;
					while (last >= 0 && ll_kinds[last] == Kind.Space) last--;
					if (last >= 0 && ll_kinds[last] == Kind.Word && !is_keywords.Contains(ll_items[last].Trim()))
					{
						ll_items[last] = string.Concat(ll_items.GetRange(last, ll_items.Count - last)) + ls_group;
						ll_kinds[last] = Kind.Ident;
						ll_items.RemoveRange(last + 1, ll_items.Count - last - 1);
						ll_kinds.RemoveRange(last + 1, ll_kinds.Count - last - 1);
					}
					else
					{
						ll_items.Add(ls_group);
						ll_kinds.Add(Kind.Ident);
					}
				}
				else
				{
					ll_items.Add(lt.Text);
					ll_kinds.Add(lt.Kind);
				}
			}
			// each stretch between keywords, commas and comparisons is one additive expression
			List<string> ll_out = new List<string>();
			int start = 0;
			for (int i = 0; i <= ll_items.Count; i++)
			{
				bool lb_bound = i == ll_items.Count
					|| (ll_kinds[i] == Kind.Word && is_keywords.Contains(ll_items[i]))
					|| (ll_kinds[i] == Kind.Symbol && is_bounds.Contains(ll_items[i]));
				if (!lb_bound) continue;
				ll_out.Add(Additive(ll_items.GetRange(start, i - start), ll_kinds.GetRange(start, i - start)));
				if (i < ll_items.Count) ll_out.Add(ll_items[i]);
				start = i + 1;
			}
			return ll_out;
		}

		// a + b - c becomes (jet_add(a, b) - c); a stretch without a binary + stays as it is
		static string Additive(List<string> items, List<Kind> kinds)
		{
			List<string> ll_operands = new List<string>();
			List<string> ll_ops = new List<string>();
			StringBuilder lsb = new StringBuilder();
			bool lb_operand = false, lb_plus = false;
			for (int i = 0; i < items.Count; i++)
			{
				bool lb_sign = kinds[i] == Kind.Symbol && (items[i] == "+" || items[i] == "-");
				if (lb_sign && lb_operand)
				{
					ll_operands.Add(lsb.ToString());
					ll_ops.Add(items[i]);
					lb_plus |= items[i] == "+";
					lsb.Length = 0;
					lb_operand = false;
					continue;
				}
				lsb.Append(items[i]);
				if (kinds[i] != Kind.Space)
					lb_operand = !(kinds[i] == Kind.Symbol && (items[i] == "+" || items[i] == "-" || items[i] == "*" || items[i] == "/" || items[i] == "%"));
			}
			ll_operands.Add(lsb.ToString());
			if (!lb_plus) return string.Concat(items);
			string ls_lead = ll_operands[0].Substring(0, ll_operands[0].Length - ll_operands[0].TrimStart().Length);
			string ls_trail = ll_operands[ll_operands.Count - 1].Substring(ll_operands[ll_operands.Count - 1].TrimEnd().Length);
			string ls_expr = ll_operands[0].Trim();
			for (int i = 0; i < ll_ops.Count; i++)
				ls_expr = ll_ops[i] == "+"
					? "jet_add(" + ls_expr + ", " + ll_operands[i + 1].Trim() + ")"
					: "(" + ls_expr + " - " + ll_operands[i + 1].Trim() + ")";
			return ls_lead + ls_expr + ls_trail;
		}

		static string Join(List<string> items) { return string.Concat(items); }

		// #date# literal as the ISO text dates are kept in
		static string DateLiteral(string text)
		{
			DateTime ldt;
			string[] ls_formats = { "M/d/yyyy", "M/d/yyyy H:m:s", "M/d/yyyy h:m:s tt", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy/M/d", "yyyy/M/d H:m:s" };
			if (DateTime.TryParseExact(text.Trim(), ls_formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out ldt))
				return "'" + JetValue.DateText(ldt) + "'";
			throw new OleDbException("Syntax error in date in query expression '#" + text + "#'.");
		}

		internal static List<Token> Tokenize(string sql)
		{
			List<Token> ll_tokens = new List<Token>();
			int i = 0, n = sql.Length;
			while (i < n)
			{
				char c = sql[i];
				int start = i;
				if (char.IsWhiteSpace(c))
				{
					while (i < n && char.IsWhiteSpace(sql[i])) i++;
					ll_tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
				}
				else if (c == '\'' || c == '"')
				{
					StringBuilder lsb = new StringBuilder();
					i++;
					while (i < n)
					{
						if (sql[i] == c)
						{
							if (i + 1 < n && sql[i + 1] == c) { lsb.Append(c); i += 2; continue; }
							i++;
							break;
						}
						lsb.Append(sql[i++]);
					}
					ll_tokens.Add(new Token(Kind.Text, "'" + lsb.ToString().Replace("'", "''") + "'"));
				}
				else if (c == '#')
				{
					int end = sql.IndexOf('#', i + 1);
					if (end < 0) throw new OleDbException("Syntax error in date in query expression '" + sql.Substring(i) + "'.");
					ll_tokens.Add(new Token(Kind.Text, DateLiteral(sql.Substring(i + 1, end - i - 1))));
					i = end + 1;
				}
				else if (c == '[')
				{
					while (i < n && sql[i] != ']') i++;
					// Jet ignores the spaces a bracketed name starts with ("[\t\tSheet1$]")
					ll_tokens.Add(new Token(Kind.Ident, "[" + sql.Substring(start + 1, i - start - 1).TrimStart() + "]"));
					i = Math.Min(i + 1, n);
				}
				else if (c == '?')
				{
					i++;
					ll_tokens.Add(new Token(Kind.Marker, "?"));
				}
				else if (c == '@' && i + 1 < n && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_'))
				{
					i++;
					while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
					ll_tokens.Add(new Token(Kind.Marker, sql.Substring(start, i - start)));
				}
				else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
				{
					while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
					if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '+' || sql[i + 1] == '-') && i + 2 < n && char.IsDigit(sql[i + 2]))))
					{
						i += 2;
						while (i < n && char.IsDigit(sql[i])) i++;
					}
					ll_tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
				}
				else if (char.IsLetter(c) || c == '_')
				{
					while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$')) i++;
					ll_tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
				}
				else
				{
					i++;
					if (i < n && ((c == '<' && (sql[i] == '>' || sql[i] == '=')) || (c == '>' && sql[i] == '=') || (c == '!' && sql[i] == '=') || (c == '|' && sql[i] == '|')))
						i++;
					ll_tokens.Add(new Token(Kind.Symbol, sql.Substring(start, i - start)));
				}
			}
			return ll_tokens;
		}
	}

	// Jet's +: two texts are joined; otherwise both are numbers (a text that reads as one counts as one); Null gives Null
	[SqliteFunction(Name = "jet_add", Arguments = 2, FuncType = FunctionType.Scalar)]
	sealed class JetAdd : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			object a = args[0], b = args[1];
			if (a == null || a is DBNull || b == null || b is DBNull) return DBNull.Value;
			if (a is string && b is string) return (string)a + (string)b;
			double da, db;
			// Where a side is not a number, the two are joined as text here. Jet instead reports a
			// type mismatch for an addition such as "abc" + 1.
			if (!Number(a, out da) || !Number(b, out db))
				return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
			if (a is long && b is long)
			{
				try { return checked((long)a + (long)b); }
				catch (OverflowException) { }
			}
			double ld_sum = da + db;
			if (!(a is double) && !(b is double) && Math.Floor(ld_sum) == ld_sum && Math.Abs(ld_sum) < 9e15) return (long)ld_sum;
			return ld_sum;
		}

		static bool Number(object value, out double number)
		{
			if (value is string)
				return double.TryParse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
			try { number = Convert.ToDouble(value, CultureInfo.InvariantCulture); return true; }
			catch (InvalidCastException) { number = 0; return false; }
		}
	}
}
