// Stand-in for Sybase DataWindow .NET (Sybase.DataWindow.dll): the enums, event arguments, delegates and
// small helper types the programs name. Written from the callers; see DataWindowControl.cs for the grid.
using System;
using System.Windows.Forms;

namespace Sybase.DataWindow
{
	// The programs spell some members in several ways; each spelling is an alias of one value.
	public enum DataWindowScrollBars
	{
		None, Both, Vertical, Horizontal, Auto,
		VerticalOnly = Vertical,
		LiveScroll = Both, SliderNoScroll = Both, BothBorder = Both, BothHorizontalVertical = Both,
		HorizontalVertical = Both, HorizontalAndVertical = Both, HorizontalAlwaysVisible = Both, FullAutoScrollBars = Both
	}

	public enum DataWindowBorderStyle { None, Box, ShadowBox, Lowered, Raised }

	public enum DataBuffer { Primary, Delete }

	public enum FileSaveAsType
	{
		Excel, Excel5, Excel8, Text, Csv,
		Excel97 = Excel8, TabSeparated = Text
	}

	public enum FileSaveAsEncoding
	{
		Ansi, Utf8, Utf16LE, Utf16BE,
		ANSI = Ansi, Default = Ansi, SystemDefault = Ansi, SBCS = Ansi, Acp = Ansi,
		UTF8 = Utf8,
		UTF16 = Utf16LE, Utf16 = Utf16LE, UTF16LE = Utf16LE, UTF16LittleEndian = Utf16LE, Utf16LittleEndian = Utf16LE, UnicodeLittle = Utf16LE,
		UnicodeBigEndian = Utf16BE
	}

	public interface IDataWindowBase { }

	public class GraphicObject
	{
		internal GraphicObject(string name) { Name = name; }
		public string Name { get; private set; }
	}

	public class ObjectAtPointer
	{
		internal ObjectAtPointer(string name, int row) { Gob = new GraphicObject(name); RowNumber = row; }
		public GraphicObject Gob { get; private set; }
		public int RowNumber { get; private set; }
	}

	// The edit box of the current cell.
	public class EditControl
	{
		readonly DataWindowControl dw;
		internal EditControl(DataWindowControl owner) { dw = owner; }

		public string Text
		{
			get
			{
				var tb = dw.Grid.EditingControl as TextBoxBase;
				if (tb != null) return tb.Text;
				if (dw.Grid.EditingControl != null) return dw.Grid.EditingControl.Text;
				return dw.CurrentRow > 0 && dw.GetColumnName() != "" ? dw.GetItemString(dw.CurrentRow, dw.GetColumnName()) : "";
			}
		}

		public void SelectText(int start, int length)
		{
			var tb = dw.Grid.EditingControl as TextBoxBase;
			if (tb == null) return;
			start = Math.Max(0, Math.Min(start - 1, tb.TextLength));	// positions are 1-based
			tb.Select(start, Math.Max(0, Math.Min(length, tb.TextLength - start)));
		}
	}

	public class ItemChangedEventArgs : EventArgs
	{
		internal ItemChangedEventArgs(int row, string column, string data) { RowNumber = row; ColumnName = column; Data = data; }
		public int RowNumber { get; private set; }
		public string ColumnName { get; private set; }
		public string Data { get; private set; }
	}

	public class RowFocusChangingEventArgs : EventArgs
	{
		internal RowFocusChangingEventArgs(int current, int next) { CurrentRowNumber = current; NewRowNumber = next; }
		public int CurrentRowNumber { get; private set; }
		public int NewRowNumber { get; private set; }
		public bool Cancel { get; set; }
	}

	public class RowFocusChangedEventArgs : EventArgs { }

	public class ItemFocusChangedEventArgs : EventArgs
	{
		internal ItemFocusChangedEventArgs(string column) { ColumnName = column; }
		public string ColumnName { get; private set; }
	}

	public class EditChangedEventArgs : EventArgs
	{
		internal EditChangedEventArgs(string column, string data) { ColumnName = column; Data = data; }
		public string ColumnName { get; private set; }
		public string Data { get; private set; }
	}

	public class BeginRetrieveEventArgs : EventArgs { }

	public class ScrollVerticalEventArgs : EventArgs { }

	public delegate void DataWindowKeyDownEventHandler(object sender, KeyEventArgs e);
	public delegate void ItemChangedEventHandler(object sender, ItemChangedEventArgs e);
	public delegate void RowFocusChangingEventHandler(object sender, RowFocusChangingEventArgs e);
	public delegate void RowFocusChangedEventHandler(object sender, RowFocusChangedEventArgs e);
	public delegate void ItemFocusChangedEventHandler(object sender, ItemFocusChangedEventArgs e);
	public delegate void EditChangedEventHandler(object sender, EditChangedEventArgs e);
	public delegate void BeginRetrieveEventHandler(object sender, BeginRetrieveEventArgs e);
	public delegate void ScrollVerticalEventHandler(object sender, ScrollVerticalEventArgs e);
}

namespace Sybase.DataWindow.Util { internal static class NamespaceMarker { } }
