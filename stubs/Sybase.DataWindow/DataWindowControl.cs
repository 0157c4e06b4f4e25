// Stand-in for Sybase DataWindow .NET (Sybase.DataWindow.dll): DataWindowControl and DataWindowChild.
// The control shows its rows in a DataGridView: columns come from the plain-text library LibraryList
// names (DataWindowLibrary.cs), else appear as the code sets them; Modify/Describe keep the object
// properties, GetChild gives a dropdown's rows, ShareData shares the buffers. Rows are numbered from 1.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Sybase.DataWindow
{
	public partial class DataWindowControl : Control, IDataWindowBase
	{
		internal readonly DwGrid Grid;
		DwData data;
		// Object properties set by Modify ("t_title.text", "datawindow.zoom", ...), keys lower case, in order set.
		readonly Dictionary<string, string> props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		readonly List<string> propOrder = new List<string>();
		readonly Dictionary<string, DataWindowChild> children = new Dictionary<string, DataWindowChild>(StringComparer.OrdinalIgnoreCase);
		readonly HashSet<DwRow> selected = new HashSet<DwRow>();
		int currentRow;
		string currentColumn = "";
		string sortSpec = "";
		string dataWindowObject = "";
		bool redrawOff, syncing, inRowFocus, inItemFocus, layoutDirty = true;
		int syncedColumns = -1, knownRows;
		Point lastMouse;
		float baseFontSize;

		public DataWindowControl()
		{
			Grid = new DwGrid(this)
			{
				Dock = DockStyle.Fill,
				VirtualMode = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				AllowUserToOrderColumns = false,
				RowHeadersVisible = false,
				MultiSelect = false,
				SelectionMode = DataGridViewSelectionMode.CellSelect,
				EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
				BackgroundColor = Color.White,
				BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D,
				// Its own: Mono's grid moves the caret to the first cell when the form's first appears (a drop-down's first edit asks for it).
				BindingContext = new BindingContext(),
			};
			Grid.RowTemplate.Height = 24;	// the height the screens place their pick lists and calendars by (25 + rows * 24)
			Grid.DefaultCellStyle.SelectionBackColor = Grid.DefaultCellStyle.BackColor.IsEmpty ? Color.White : Grid.DefaultCellStyle.BackColor;
			Grid.DefaultCellStyle.SelectionForeColor = Color.Black;
			baseFontSize = Grid.Font.Size;
			Controls.Add(Grid);
			Attach(new DwData());

			Grid.CellValueNeeded += Grid_CellValueNeeded;
			Grid.CellValuePushed += Grid_CellValuePushed;
			Grid.CellFormatting += Grid_CellFormatting;
			Grid.CurrentCellChanged += Grid_CurrentCellChanged;
			Grid.CurrentCellDirtyStateChanged += (s, e) =>
			{
				if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			};
			Grid.DataError += (s, e) => { e.ThrowException = false; };
			Grid.EditingControlShowing += Grid_EditingControlShowing;
			Grid.Scroll += (s, e) =>
			{
				if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) ScrollVertical?.Invoke(this, new ScrollVerticalEventArgs());
			};
			// A click as the DataWindow raises it: Click, then the grid moves to the clicked cell (RowFocusChanged,
			// ItemFocusChanged), then MouseDown (DwGrid.OnMouseDown).
			Grid.MouseDown += (s, e) => { lastMouse = e.Location; OnClick(e); };
			Grid.MouseMove += (s, e) => { lastMouse = e.Location; OnMouseMove(e); };
			Grid.MouseUp += (s, e) => { lastMouse = e.Location; OnMouseUp(e); };
			Grid.MouseDoubleClick += (s, e) => OnDoubleClick(e);
			Grid.MouseEnter += (s, e) => OnMouseEnter(e);
			Grid.MouseHover += (s, e) => OnMouseHover(e);
			Grid.KeyUp += (s, e) => OnKeyUp(e);
			Grid.KeyPress += (s, e) => OnKeyPress(e);
		}

		// ---- properties -------------------------------------------------------------------------

		public string DataWindowObject
		{
			get { return dataWindowObject; }
			set
			{
				value = value ?? "";
				if (value == dataWindowObject) return;
				bool had = dataWindowObject != "";
				dataWindowObject = value;
				if (!had) { ApplyLibrary(); return; }
				// Another object: a new, empty layout.
				props.Clear(); propOrder.Clear(); children.Clear(); selected.Clear();
				Grid.Columns.Clear();
				currentRow = 0; currentColumn = ""; sortSpec = "";
				Attach(new DwData());
				ApplyLibrary();
			}
		}

		public string LibraryList { get { return libraryList; } set { libraryList = value; ApplyLibrary(); } }

		public System.Drawing.Icon Icon { get; set; }

		DataWindowScrollBars scrollBars = DataWindowScrollBars.Both;
		public DataWindowScrollBars ScrollBars
		{
			get { return scrollBars; }
			set
			{
				scrollBars = value;
				Grid.ScrollBars = value == DataWindowScrollBars.None ? System.Windows.Forms.ScrollBars.None
					: value == DataWindowScrollBars.Vertical ? System.Windows.Forms.ScrollBars.Vertical
					: value == DataWindowScrollBars.Horizontal ? System.Windows.Forms.ScrollBars.Horizontal
					: System.Windows.Forms.ScrollBars.Both;
			}
		}

		DataWindowBorderStyle borderStyle = DataWindowBorderStyle.Lowered;
		public DataWindowBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				Grid.BorderStyle = value == DataWindowBorderStyle.None ? System.Windows.Forms.BorderStyle.None
					: value == DataWindowBorderStyle.Box ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public int RowCount { get { return data.Rows.Count; } }
		public int DeletedCount { get { return data.Deleted.Count; } }
		public int CurrentRow { get { return currentRow; } }

		public int FirstRowOnPage
		{
			get
			{
				if (data.Rows.Count == 0) return 0;
				SyncNow();
				return Grid.RowCount > 0 && Grid.FirstDisplayedScrollingRowIndex >= 0 ? Grid.FirstDisplayedScrollingRowIndex + 1 : 1;
			}
		}

		int LastRowOnPage
		{
			get
			{
				int first = FirstRowOnPage;
				if (first == 0) return 0;
				return Math.Min(data.Rows.Count, first + Math.Max(1, Grid.DisplayedRowCount(true)) - 1);
			}
		}

		public ObjectAtPointer ObjectUnderMouse
		{
			get
			{
				var hit = Grid.HitTest(lastMouse.X, lastMouse.Y);
				if (hit.ColumnIndex >= 0 && hit.ColumnIndex < Grid.Columns.Count)
				{
					string col = Grid.Columns[hit.ColumnIndex].Name;
					if (hit.Type == DataGridViewHitTestType.ColumnHeader) return new ObjectAtPointer(col + "_tt1", 0);
					if (hit.Type == DataGridViewHitTestType.Cell) return new ObjectAtPointer(col, hit.RowIndex + 1);
				}
				return new ObjectAtPointer("", 0);
			}
		}

		public EditControl CurrentEdit { get { return new EditControl(this); } }

		// ---- items -------------------------------------------------------------------------------

		// A never-set item reads as "" (the callers Trim() and compare it); IsItemNull tells it apart.
		public string GetItemString(int row, string column) { return DwData.AsString(data.GetItem(row, column)); }
		public string GetItemString(int row, string column, DataBuffer buffer, bool original) { return DwData.AsString(data.GetItem(row, column, buffer)); }
		public double GetItemDouble(int row, string column) { return DwData.AsDouble(data.GetItem(row, column)); }
		public double GetItemDouble(int row, string column, DataBuffer buffer, bool original) { return DwData.AsDouble(data.GetItem(row, column, buffer)); }
		public decimal GetItemDecimal(int row, string column) { return (decimal)DwData.AsDouble(data.GetItem(row, column)); }
		public bool IsItemNull(int row, string column) { return data.GetItem(row, column) == null; }

		public void SetItemString(int row, string column, string value) { data.SetItem(row, column, value, typeof(string)); EndEditOf(row, column); }
		public void SetItemDouble(int row, string column, double value) { data.SetItem(row, column, value, typeof(double)); EndEditOf(row, column); }

		// An item the code sets while the user edits it replaces the edit's text (the edit ends: no AcceptText puts the
		// typed text over it), except from the ItemChanged that the edit's own end raised.
		bool pushing;
		void EndEditOf(int row, string column)
		{
			var cell = Grid.CurrentCell;
			if (!pushing && Grid.IsCurrentCellInEditMode && cell.RowIndex == row - 1 && string.Equals(Grid.Columns[cell.ColumnIndex].Name, column, StringComparison.OrdinalIgnoreCase))
			{
				if (Grid.EditingControl.ContainsFocus) Grid.Focus();	// the control keeps the keyboard focus
				Grid.CancelEdit();
			}
		}

		// ---- rows --------------------------------------------------------------------------------

		public int InsertRow(int beforeRow)
		{
			int row = data.InsertRow(beforeRow);
			// A new row holds each column's Initial value (Modify("chk.initial='N'")), as the layout gives it, in the column's type.
			object value;
			foreach (string key in propOrder.Where(k => k.EndsWith(".initial")).ToList()) { string column = key.Substring(0, key.Length - 8); data.Parse(column, props[key], out value); data.SetItem(row, column, value, typeof(string)); }
			return row;
		}

		public void DeleteRow(int row)
		{
			if (row == 0) row = currentRow;
			if (row < 1 || row > data.Rows.Count) return;
			selected.Remove(data.Rows[row - 1]);
			data.DeleteRow(row);
		}

		public void Reset() { selected.Clear(); currentRow = 0; data.Reset(); }

		// An AcceptText from the ItemChanged that an edit raised puts that edit's value into the row (the handler reads it
		// there, as the DataWindow's does) and takes in nothing more. One from EditChanged (a key
		// typed) puts the text into the row (the same ItemChanged) and keeps the edit open with its text and caret, as the
		// DataWindow's does: the user types on.
		bool accepting, typing;
		Action pending;
		public void AcceptText()
		{
			if (pending != null) { var put = pending; pending = null; put(); return; }
			if (accepting || !Grid.IsCurrentCellInEditMode) return;
			accepting = true;
			try { if (typing) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); else Grid.EndEdit(); }
			finally { accepting = false; }
		}

		public void SelectRow(int row, bool select)
		{
			if (row == 0)
			{
				if (select) foreach (var r in data.Rows) selected.Add(r); else selected.Clear();
			}
			else if (row >= 1 && row <= data.Rows.Count)
			{
				if (select) selected.Add(data.Rows[row - 1]); else selected.Remove(data.Rows[row - 1]);
			}
			Grid.Invalidate();
		}

		internal bool IsSelected(int row) { return row >= 1 && row <= data.Rows.Count && selected.Contains(data.Rows[row - 1]); }

		public void SetRow(int row)
		{
			if (row < 1 || row > data.Rows.Count) return;
			if (row != currentRow && !ChangeRow(row)) return;
			SyncCurrentCell();
		}

		public void ScrollToRow(int row)
		{
			if (data.Rows.Count == 0) return;
			row = Math.Max(1, Math.Min(row, data.Rows.Count));
			SetRow(row);
			SyncNow();
			if (row - 1 < Grid.RowCount && (row < FirstRowOnPage || row > LastRowOnPage))
			{
				try { Grid.FirstDisplayedScrollingRowIndex = row - 1; } catch (InvalidOperationException) { }
			}
		}

		public int FindRow(string expression, int startRow, int endRow) { return data.FindRow(expression, startRow, endRow); }

		public void RowsCopy(int startRow, int endRow, DataBuffer copyBuffer, DataWindowControl targetControl, int beforeRow, DataBuffer targetBuffer)
		{
			var source = copyBuffer == DataBuffer.Delete ? data.Deleted : data.Rows;
			var rows = new List<DwRow>();
			for (int i = Math.Max(1, startRow); i <= Math.Min(endRow, source.Count); i++) rows.Add(source[i - 1].Clone());
			var target = targetControl.data;
			foreach (var c in data.Columns) target.EnsureColumn(c, data.ColumnType(c));
			var list = targetBuffer == DataBuffer.Delete ? target.Deleted : target.Rows;
			if (beforeRow <= 0 || beforeRow > list.Count) list.AddRange(rows); else list.InsertRange(beforeRow - 1, rows);
			target.Touch();
		}

		public void ShareData(DataWindowControl target) { if (target != null && target != this) target.Attach(data); }
		public void ShareData(IDataWindowBase target) { ShareData(target as DataWindowControl); }

		void Attach(DwData d)
		{
			if (data != null) data.Changed -= Data_Changed;
			data = d;
			data.Changed += Data_Changed;
			layoutDirty = true;
			Data_Changed(data, EventArgs.Empty);
		}

		void Data_Changed(object sender, EventArgs e)
		{
			if (currentRow > data.Rows.Count) currentRow = data.Rows.Count;
			if (currentRow == 0 && data.Rows.Count > 0) currentRow = 1;
			if (selected.Count > 0 && data.Rows.Count < knownRows)
			{
				var rows = new HashSet<DwRow>(data.Rows);
				selected.RemoveWhere(r => !rows.Contains(r));
			}
			knownRows = data.Rows.Count;
			SyncGrid();
		}

		// ---- columns, sorting, redraw ------------------------------------------------------------

		public void SetColumn(string column)
		{
			if (string.IsNullOrEmpty(column)) return;
			string col = column.ToLowerInvariant();
			if (col != currentColumn)
			{
				currentColumn = col;
				RaiseItemFocusChanged();
			}
			SyncCurrentCell();
		}

		public string GetColumnName() { return currentColumn; }

		public void SetSort(string sortSpecification) { sortSpec = sortSpecification ?? ""; }

		public void Sort() { data.Sort(sortSpec); }

		public void CalculateGroups() { Grid.Invalidate(); }

		public void SetRedrawOff() { redrawOff = true; }

		public void SetRedrawOn() { redrawOff = false; SyncGrid(); }

		// Redraw off is Windows' visible style taken off a shown window: showing the control sets it again.
		protected override void SetVisibleCore(bool value) { base.SetVisibleCore(value); if (value && redrawOff) SetRedrawOn(); }

		public DataWindowChild GetChild(string column)
		{
			DataWindowChild child;
			if (!children.TryGetValue(column, out child))
			{
				child = new DataWindowChild(column, this);
				child.Data.Changed += (s, e) => { layoutDirty = true; SyncGrid(); };
				children[column] = child;
				layoutDirty = true;
				SyncGrid();
			}
			return child;
		}

		// ---- Modify / Describe -------------------------------------------------------------------

		// "name.prop = value name2.prop2 = 'value'": keeps each property; "" when all were understood.
		public string Modify(string modifyExpression)
		{
			string s = modifyExpression ?? "";
			int i = 0;
			while (true)
			{
				while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
				if (i >= s.Length) break;
				int eq = s.IndexOf('=', i);
				if (eq < 0) return "Line 1 Column " + (i + 1) + ": incorrect syntax.";
				string key = s.Substring(i, eq - i).Trim().ToLowerInvariant();
				if (key.Length == 0 || key.Contains(" ")) return "Line 1 Column " + (i + 1) + ": incorrect syntax.";
				i = eq + 1;
				while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
				var value = new StringBuilder();
				if (i < s.Length && (s[i] == '\'' || s[i] == '"'))
				{
					char q = s[i++];
					while (i < s.Length && s[i] != q)
					{
						if (s[i] == '~' && i + 1 < s.Length)
						{
							char c = s[++i];
							value.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
						}
						else value.Append(s[i]);
						i++;
					}
					i++;
				}
				else while (i < s.Length && !char.IsWhiteSpace(s[i])) value.Append(s[i++]);
				SetProperty(key, value.ToString());
			}
			SyncGrid();
			return "";
		}

		void SetProperty(string key, string value)
		{
			layoutDirty = true;
			if (!props.ContainsKey(key)) propOrder.Add(key);
			props[key] = value;
			if (key == "datawindow.zoom")
			{
				float zoom;
				if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out zoom) && zoom > 0)
					Grid.Font = new Font(Grid.Font.FontFamily, Math.Max(4f, baseFontSize * zoom / 100f));
			}
		}

		internal string Property(string key) { string v; return props.TryGetValue(key, out v) ? v : null; }

		// Gives each asked property (separated by blanks, answered one per line): kept values, the
		// grid's own geometry for columns, and Evaluate('expression', row).
		public string Describe(string describeExpression)
		{
			var answers = new List<string>();
			foreach (var item in SplitDescribe(describeExpression ?? "")) answers.Add(DescribeOne(item));
			return string.Join("\n", answers);
		}

		static IEnumerable<string> SplitDescribe(string s)
		{
			var sb = new StringBuilder();
			int depth = 0; char quote = '\0';
			foreach (char c in s)
			{
				if (quote != '\0') { if (c == quote) quote = '\0'; }
				else if (c == '\'' || c == '"') quote = c;
				else if (c == '(') depth++;
				else if (c == ')') depth--;
				else if (char.IsWhiteSpace(c) && depth == 0) { if (sb.Length > 0) { yield return sb.ToString(); sb.Clear(); } continue; }
				sb.Append(c);
			}
			if (sb.Length > 0) yield return sb.ToString();
		}

		string DescribeOne(string item)
		{
			string key = item.Trim();
			string lower = key.ToLowerInvariant();
			if (lower.StartsWith("evaluate("))
			{
				string inner = key.Substring(9, key.Length - 9).TrimEnd();
				if (inner.EndsWith(")")) inner = inner.Substring(0, inner.Length - 1);
				int comma = inner.LastIndexOf(',');
				string expr = (comma < 0 ? inner : inner.Substring(0, comma)).Trim();
				if (expr.Length >= 2 && (expr[0] == '\'' || expr[0] == '"')) expr = expr.Substring(1, expr.Length - 2).Replace("~'", "'").Replace("~\"", "\"");
				int row = 0;
				if (comma >= 0) int.TryParse(inner.Substring(comma + 1).Trim(), out row);
				return Evaluate(expr, row);
			}
			if (lower == "datawindow.firstrowonpage") return FirstRowOnPage.ToString();
			if (lower == "datawindow.lastrowonpage") return LastRowOnPage.ToString();
			if (lower == "datawindow.rowcount") return RowCount.ToString();
			string kept = Property(lower);
			if (kept != null) return kept;
			if (lower == "datawindow.zoom") return "100";
			int dot = lower.LastIndexOf('.');
			string obj = dot < 0 ? lower : lower.Substring(0, dot), prop = dot < 0 ? "" : lower.Substring(dot + 1);
			var col = FindGridColumn(obj);
			if (col != null)
			{
				SyncNow();
				switch (prop)
				{
					case "x":
						// where the column shows now (the grid scrolled sideways, by whole columns, to the cell being edited: a pick list goes under it)
						return Grid.GetColumnDisplayRectangle(col.Index, false).X.ToString();
					case "width": return col.Visible ? col.Width.ToString() : "0";
					case "y": return "0";
					case "height": return Grid.RowTemplate.Height.ToString();
					case "visible": return col.Visible ? "1" : "0";
					case "name": return col.Name;
					case "coltype": return data.ColumnType(obj) == typeof(string) ? "char(255)" : data.ColumnType(obj) == typeof(DateTime) ? "datetime" : "number";
				}
			}
			if (obj.EndsWith("_tt1") && prop == "text" && data.HasColumn(obj.Substring(0, obj.Length - 4))) return HeaderText(obj.Substring(0, obj.Length - 4));
			switch (prop)
			{
				case "x": case "y": case "width": case "height": return "0";	// an object the stand-in does not draw
				default: return "";
			}
		}

		string Evaluate(string expression, int row)
		{
			if (string.IsNullOrWhiteSpace(expression)) return "";
			try
			{
				DwRow r = row >= 1 && row <= data.Rows.Count ? data.Rows[row - 1] : null;
				var v = DwExpression.Parse(expression, data).Eval(r);
				if (v is bool) return (bool)v ? "true" : "false";
				return DwData.AsString(v);
			}
			catch (FormatException) { return "!"; }
		}

		// ---- grid --------------------------------------------------------------------------------

		DataGridViewColumn FindGridColumn(string name)
		{
			foreach (DataGridViewColumn c in Grid.Columns) if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) return c;
			return null;
		}

		internal IEnumerable<string> Columns { get { return data.Columns; } }

		internal List<DwRow> Rows { get { return data.Rows; } }

		internal bool ColumnHidden(string column)
		{
			string w = Property(column + ".width"), v = Property(column + ".visible");
			return (w != null && w.Trim() == "0") || (v != null && v.Trim() == "0");
		}

		// This program's layouts name a column's heading "<column>_tt1".
		internal string HeaderText(string column) { return Property(column + "_tt1.text") ?? Property(column + "_t.text") ?? column; }

		bool IsCheckColumn(string column)
		{
			string style = Property(column + ".edit.style") ?? Property(column + ".checkbox") ?? "";
			return style.Equals("checkbox", StringComparison.OrdinalIgnoreCase) || Property(column + ".checkbox.on") != null
				|| column.Equals("chk", StringComparison.OrdinalIgnoreCase) || column.EndsWith("_chk", StringComparison.OrdinalIgnoreCase);
		}

		// Without the layout's on/off values they are taken from the rows: "Y"/"N" where the column
		// holds those, else "1" and the other value found (or "0").
		string CheckOnValue(string column) { return Property(column + ".checkbox.on") ?? (YesNo(column) ? "Y" : "1"); }

		string CheckOffValue(string column)
		{
			string off = Property(column + ".checkbox.off");
			if (off != null) return off;
			if (YesNo(column)) return "N";
			foreach (var r in data.Rows)
			{
				string v = DwData.AsString(Value(r, column));
				if (v.Trim().Length > 0 && v != "1") return v;
			}
			return "0";
		}

		bool YesNo(string column)
		{
			foreach (var r in data.Rows)
			{
				string v = DwData.AsString(Value(r, column)).Trim();
				if (v == "Y" || v == "N") return true;
			}
			return false;
		}

		void SyncGrid()
		{
			if (redrawOff || syncing) return;
			syncing = true;
			try
			{
				if (layoutDirty || syncedColumns != data.Columns.Count) SyncColumns();
				int n = Grid.Columns.Count == 0 ? 0 : data.Rows.Count;
				if (Grid.RowCount != n)
				{
					if (Grid.IsCurrentCellInEditMode) Grid.CancelEdit();
					if (n == 0) Grid.Rows.Clear(); else Grid.RowCount = n;
				}
			}
			finally { syncing = false; }
			SyncCurrentCell();
			Grid.Invalidate();
		}

		// Makes a grid column for each column of the buffers (a check box, a dropdown or a text box).
		void SyncColumns()
		{
			layoutDirty = false;
			syncedColumns = data.Columns.Count;
			int index = 0;
			foreach (string name in data.Columns)
			{
				var col = FindGridColumn(name);
				DataWindowChild child;
				children.TryGetValue(name, out child);
				Type kind = IsCheckColumn(name) ? typeof(DataGridViewCheckBoxColumn) : child != null ? typeof(DataGridViewComboBoxColumn) : typeof(DataGridViewTextBoxColumn);
				if (col != null && col.GetType() != kind) { Grid.Columns.Remove(col); col = null; }
				if (col == null)
				{
					col = (DataGridViewColumn)Activator.CreateInstance(kind);
					col.Name = name;
					col.SortMode = DataGridViewColumnSortMode.NotSortable;
					if (col is DataGridViewComboBoxColumn) ((DataGridViewComboBoxColumn)col).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
					if (data.ColumnType(name) != typeof(string)) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					Grid.Columns.Insert(Math.Min(index, Grid.Columns.Count), col);
					// Without the layout's widths a column is as wide as its heading or first item.
					col.Width = data.Rows.Take(20).Select(r => TextWidth(DisplayText(name, Value(r, name)))).DefaultIfEmpty(40).Max();
					col.Width = Math.Max(col.Width, TextWidth(HeaderText(name)));
				}
				if (child != null && ComboEditing) layoutDirty = true;	// its list is brought up to date after the edit
				else if (child != null)
				{
					var items = ((DataGridViewComboBoxColumn)col).Items;
					var wanted = child.DisplayValues().ToArray();
					if (!items.Cast<object>().Select(o => o.ToString()).SequenceEqual(wanted)) { items.Clear(); items.AddRange(wanted); }
				}
				if (col.HeaderText != HeaderText(name))
				{
					col.HeaderText = HeaderText(name);
					col.Width = Math.Max(col.Width, TextWidth(col.HeaderText));
				}
				bool visible = !ColumnHidden(name);
				if (col.Visible != visible && (visible || Grid.CurrentCell == null || Grid.CurrentCell.ColumnIndex != col.Index || TryClearCurrent())) col.Visible = visible;
				int width;
				string w = Property(name + ".width");
				if (w != null && int.TryParse(w.Trim(), out width) && width > 0) col.Width = Math.Max(20, Math.Min(width, 2000));
				string protect = Property(name + ".protect"), tab = Property(name + ".tabsequence");
				col.ReadOnly = (protect != null && protect.Trim() == "1") || (tab != null && tab.Trim() == "0");
				index++;
			}
		}

		// Mono's combo cell re-selects its edit box's item whenever the list changes and throws when none is
		// selected (a typed value): the lists change while no drop-down is being edited.
		bool ComboEditing { get { return Grid.EditingControl is ComboBox; } }

		int TextWidth(string text) { return Math.Max(40, Math.Min(250, TextRenderer.MeasureText(text ?? "", Grid.Font).Width + 14)); }

		bool TryClearCurrent() { try { Grid.CurrentCell = null; return true; } catch (InvalidOperationException) { return false; } }

		void SyncNow() { if (!redrawOff) SyncGrid(); }

		void SyncCurrentCell()
		{
			if (syncing || Grid.RowCount == 0 || currentRow < 1 || currentRow > Grid.RowCount) return;
			var col = FindGridColumn(currentColumn);
			if (col == null || !col.Visible) col = Grid.CurrentCell != null && Grid.Columns[Grid.CurrentCell.ColumnIndex].Visible ? Grid.Columns[Grid.CurrentCell.ColumnIndex] : Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
			if (col == null) return;
			if (currentColumn == "") currentColumn = col.Name;	// the first placement of the caret is no move
			if (Grid.CurrentCell != null && Grid.CurrentCell.RowIndex == currentRow - 1 && Grid.CurrentCell.ColumnIndex == col.Index) return;
			syncing = true;
			try { Grid.CurrentCell = Grid[col.Index, currentRow - 1]; }
			catch (InvalidOperationException) { }
			finally { syncing = false; }
		}

		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); SyncGrid(); }

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Grid.Focus(); }

		void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex >= data.Rows.Count || e.ColumnIndex < 0) return;
			string name = Grid.Columns[e.ColumnIndex].Name;
			object v = data.GetItem(e.RowIndex + 1, name);
			if (Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) { e.Value = DwData.AsString(v) == CheckOnValue(name); return; }
			string shown = DisplayText(name, v);
			var combo = Grid.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
			if (combo != null && shown.Length > 0 && !combo.Items.Contains(shown) && !ComboEditing) combo.Items.Add(shown);
			e.Value = shown;
		}

		// An item as the grid (and the printout) shows it: a dropdown's display value, or the column's format.
		internal string DisplayText(string column, object v)
		{
			DataWindowChild child;
			if (children.TryGetValue(column, out child)) return child.Display(v);
			string format = Property(column + ".format");
			if (format != null && (v is double || v is decimal)) return Convert.ToDouble(v).ToString(format, CultureInfo.InvariantCulture);
			if (format != null && v is DateTime) return ((DateTime)v).ToString(format.Replace("mm", "MM").Replace("hh", "HH").Replace("nn", "mm"), CultureInfo.InvariantCulture);
			return DwData.AsString(v);
		}

		void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex >= data.Rows.Count || e.ColumnIndex < 0) return;
			string name = Grid.Columns[e.ColumnIndex].Name;
			string text;
			if (Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
			{
				bool on = e.Value is bool ? (bool)e.Value : e.Value is CheckState ? (CheckState)e.Value == CheckState.Checked : Convert.ToString(e.Value) == "True";
				text = on ? CheckOnValue(name) : CheckOffValue(name);
			}
			else
			{
				text = Convert.ToString(e.Value) ?? "";
				DataWindowChild child;
				if (children.TryGetValue(name, out child)) text = child.ValueOf(text);
			}
			pushing = true;
			try { CommitItem(e.RowIndex + 1, name, text); }
			finally { pushing = false; }
		}

		// What happens when the user changes an item: ItemChanged, then the new value goes into the row
		// (unless the handler has put its own value into that item).
		void CommitItem(int row, string column, string text)
		{
			var r = data.Rows[row - 1];
			object before;
			r.Values.TryGetValue(column, out before);
			if (DwData.AsString(before) == text) return;
			object value;
			if (!data.Parse(column, text, out value)) return;
			Action put = () => { data.EnsureColumn(column, typeof(string)); r.Values[column] = value; data.Touch(); };
			pending = put;
			try { ItemChanged?.Invoke(this, new ItemChangedEventArgs(row, column, text)); }
			finally { pending = null; }
			object after;
			r.Values.TryGetValue(column, out after);
			if (!ReferenceEquals(before, after) || !data.Rows.Contains(r)) return;
			put();
		}

		void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (IsSelected(e.RowIndex + 1))
			{
				e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = SystemColors.Highlight;
				e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = SystemColors.HighlightText;
			}
		}

		void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// (Mono's grid moves its caret to the first cell when its form, being taken down, makes its window anew: no move of the user's)
			if (syncing || Grid.CurrentCell == null || FindForm()?.Disposing == true) return;
			int row = Grid.CurrentCell.RowIndex + 1;
			string col = Grid.Columns[Grid.CurrentCell.ColumnIndex].Name;
			bool moved = row != currentRow;
			if (moved && !ChangeRow(row))
			{
				BeginInvoke((Action)SyncCurrentCell);	// cancelled: back to the row that keeps the focus
				return;
			}
			if (col != currentColumn || moved)	// another item: another column, or the same in another row
			{
				bool first = currentColumn == "";
				currentColumn = col;
				if (!first) RaiseItemFocusChanged();	// the first placement of the caret is no move
			}
		}

		bool ChangeRow(int row)
		{
			if (inRowFocus) { currentRow = row; return true; }
			inRowFocus = true;
			try
			{
				var args = new RowFocusChangingEventArgs(currentRow, row);
				RowFocusChanging?.Invoke(this, args);
				if (args.Cancel) return false;
				currentRow = row;
				RowFocusChanged?.Invoke(this, new RowFocusChangedEventArgs());
				return true;
			}
			finally { inRowFocus = false; }
		}

		void RaiseItemFocusChanged()
		{
			if (inItemFocus) return;
			inItemFocus = true;
			try { ItemFocusChanged?.Invoke(this, new ItemFocusChangedEventArgs(currentColumn)); }
			finally { inItemFocus = false; }
		}

		readonly HashSet<Control> hookedEditors = new HashSet<Control>();

		void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			var c = e.Control;
			// A drop-down cell takes typed text too (the DataWindow's editable drop-down), or a pick from its list.
			var combo = c as ComboBox;
			if (combo != null)
			{
				combo.DropDownStyle = ComboBoxStyle.DropDown;
				combo.Text = Convert.ToString(Grid.CurrentCell.FormattedValue);
				// An edit starts with its text selected, as the DataWindow's (and the grid's text box) does: a key typed replaces
				// it. The keys go to its text box (the grid hands it only characters), the caret after what was typed.
				bool all = Grid.SelectAllOnEdit;
				if (all) combo.SelectAll();
				BeginInvoke((Action)(() => { bool whole = all && combo.SelectionLength == combo.Text.Length; combo.Focus(); if (!whole) combo.SelectionStart = combo.Text.Length; }));
			}
			if (c == null || !hookedEditors.Add(c)) return;
			c.TextChanged += (s, a) =>
			{
				// The edit box is filled, still hidden, as an edit starts: that is no change by the user.
				if (!Grid.IsCurrentCellInEditMode || Grid.EditingControl != c || !c.Visible) return;
				typing = true;
				try { EditChanged?.Invoke(this, new EditChangedEventArgs(currentColumn, c.Text)); }
				finally { typing = false; }
			};
			c.KeyPress += (s, a) => OnKeyPress(a);
			c.KeyUp += (s, a) =>
			{
				var cell = Grid.CurrentCell;
				// A program's AcceptText in KeyUp takes the text into the row, but the DataWindow keeps the edit
				// open under the caret: so does this one, after a character key or Shift (released after a capital): the AcceptText
				// keeps the same edit box, as one from EditChanged does, and an edit ended there all the same opens again for the same cell.
				bool character = !a.Control && !a.Alt
					&& (a.KeyCode >= Keys.A && a.KeyCode <= Keys.Z || a.KeyCode == Keys.ShiftKey || a.KeyCode >= Keys.D0 && a.KeyCode <= Keys.D9 || a.KeyCode == Keys.Space || a.KeyCode == Keys.Back || a.KeyCode >= Keys.NumPad0 && a.KeyCode <= Keys.Divide || a.KeyCode >= Keys.OemSemicolon && a.KeyCode <= Keys.OemBackslash);
				typing = character;
				try { OnKeyUp(a); }
				finally { typing = false; }
				if (!Grid.IsCurrentCellInEditMode && cell != null && Grid.CurrentCell == cell && character
					&& Grid.BeginEdit(false))
				{
					var box = Grid.EditingControl as TextBox;
					if (box != null) box.SelectionStart = box.Text.Length;
				}
			};
			// A drop-down cell's box, under the pointer once its edit starts, takes the release (and, Mono raising no DoubleClick
			// there, the second press of a double click): both reach the DataWindow as a text cell's do through the grid. The grid,
			// which counted the press, ends its count there too (Mono's ends it at its own release only): its next press is one click.
			if (combo == null) return;
			int clicks = 0;
			c.MouseDown += (s, a) => clicks = a.Clicks;
			c.MouseUp += (s, a) =>
			{
				typeof(Control).GetField("mouse_clicks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(Grid, 1);
				lastMouse = Grid.PointToClient(MousePosition);	// (Mono gives the release in the grid's or the inner text box's terms)
				var at = new MouseEventArgs(a.Button, clicks, lastMouse.X, lastMouse.Y, a.Delta);
				if (clicks > 1) OnDoubleClick(at);
				OnMouseUp(at);
			};
		}

		internal void GridMouseDown(MouseEventArgs e) { OnMouseDown(e); }

		// Every key pressed in the grid or its edit box: DataWindowKeyDown (and KeyDown); Enter takes the
		// edit into the row and does not move (the programs move with their own key handlers).
		internal bool HandleKey(Keys keyData)
		{
			var e = new KeyEventArgs(keyData);
			typing = true;	// an AcceptText there puts the text in and keeps the edit open: the key then goes into it
			try { DataWindowKeyDown?.Invoke(this, e); if (!e.Handled && !e.SuppressKeyPress) OnKeyDown(e); }
			finally { typing = false; }
			if (e.Handled || e.SuppressKeyPress) return true;
			if ((keyData & Keys.KeyCode) == Keys.Enter) { AcceptText(); return true; }
			return false;
		}

		// ---- events ------------------------------------------------------------------------------

		public event DataWindowKeyDownEventHandler DataWindowKeyDown;
		public event ItemChangedEventHandler ItemChanged;
		public event RowFocusChangingEventHandler RowFocusChanging;
		public event RowFocusChangedEventHandler RowFocusChanged;
		public event ItemFocusChangedEventHandler ItemFocusChanged;
		public event EditChangedEventHandler EditChanged;
		public event ScrollVerticalEventHandler ScrollVertical;
#pragma warning disable 67	// nothing here retrieves from a database
		public event BeginRetrieveEventHandler BeginRetrieve;
#pragma warning restore 67
	}

	internal sealed class DwGrid : DataGridView
	{
		readonly DataWindowControl owner;
		public DwGrid(DataWindowControl owner) { this.owner = owner; DoubleBuffered = true; }

		// Whether the edit now starting selects its text (the grid's combo box leaves that to its owner).
		internal bool SelectAllOnEdit;
		public override bool BeginEdit(bool selectAll) { SelectAllOnEdit = selectAll; return base.BeginEdit(selectAll); }

		// A click gives the grid the keyboard (Mono's leaves it where a pick list hidden by a click had it); the owner's
		// MouseDown comes once the grid has moved to the clicked cell.
		protected override void OnMouseDown(MouseEventArgs e) { if (!ContainsFocus) Focus(); base.OnMouseDown(e); owner.GridMouseDown(e); }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
			if ((msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN) && owner.HandleKey(keyData)) return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// A drop-down cell whose list is not dropped down leaves Up/Down/PageUp/PageDown to the grid, as a text cell does: the
		// screens' key handlers walk their own pick list on them (and keep the row while it shows); its own list does not take them.
		protected override bool ProcessKeyPreview(ref Message m)
		{
			const int WM_KEYDOWN = 0x100;
			var combo = EditingControl as ComboBox;
			Keys key = (Keys)(int)m.WParam | ModifierKeys;
			if (m.Msg == WM_KEYDOWN && combo != null && !combo.DroppedDown && (key == Keys.Up || key == Keys.Down || key == Keys.PageUp || key == Keys.PageDown)) { ProcessDataGridViewKey(new KeyEventArgs(key)); return true; }
			return base.ProcessKeyPreview(ref m);
		}
	}

	// The rows of a column's dropdown. The item stored in the parent is the child's column of the same name, else its
	// first number column (a code), else its first; what shows is the one the layout names (dddw.displaycolumn), else
	// the first other column.
	public class DataWindowChild : IDataWindowBase
	{
		internal readonly DwData Data = new DwData();
		readonly string column;
		readonly DataWindowControl owner;
		internal DataWindowChild(string column, DataWindowControl owner) { this.column = column; this.owner = owner; }

		public int InsertRow(int beforeRow) { return Data.InsertRow(beforeRow); }
		public void Reset() { Data.Reset(); }
		public void SetItemString(int row, string column, string value) { Data.SetItem(row, column, value, typeof(string)); }
		public void SetItemDouble(int row, string column, double value) { Data.SetItem(row, column, value, typeof(double)); }

		string DataColumn { get { return Data.Columns.FirstOrDefault(c => string.Equals(c, column, StringComparison.OrdinalIgnoreCase)) ?? Data.Columns.FirstOrDefault(c => Data.ColumnType(c) == typeof(double)) ?? Data.Columns.FirstOrDefault(); } }
		string DisplayColumn { get { string d = DataColumn; return Named("displaycolumn") ?? Data.Columns.FirstOrDefault(c => c != d) ?? d; } }
		string Named(string property) { string name = owner.Property(column + ".dddw." + property); return Data.Columns.FirstOrDefault(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase)); }

		internal IEnumerable<string> DisplayValues()
		{
			string d = DisplayColumn;
			return d == null ? Enumerable.Empty<string>() : Data.Rows.Select(r => { object v; r.Values.TryGetValue(d, out v); return DwData.AsString(v); }).Distinct();
		}

		internal string Display(object value)
		{
			string d = DataColumn, s = DisplayColumn, text = DwData.AsString(value);
			if (d == null || value == null) return text;
			foreach (var r in Data.Rows)
			{
				object v;
				if (r.Values.TryGetValue(d, out v) && DwData.Compare(v, value) == 0) { r.Values.TryGetValue(s, out v); return DwData.AsString(v); }
			}
			return text;
		}

		internal string ValueOf(string shown)
		{
			string d = DataColumn, s = DisplayColumn;
			if (d == null) return shown;
			foreach (var r in Data.Rows)
			{
				object v;
				if (r.Values.TryGetValue(s, out v) && DwData.AsString(v) == shown) { r.Values.TryGetValue(d, out v); return DwData.AsString(v); }
			}
			return shown;
		}
	}
}
