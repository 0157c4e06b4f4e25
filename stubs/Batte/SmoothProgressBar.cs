// Stand-in for Batte.Utilities.Controls.SmoothProgressBar (Batte utilities): a flat progress bar that fills the part
// of its width that Value takes between Minimum and Maximum in BarColor, with an optional border.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Batte.Utilities.Controls
{
	public class SmoothProgressBar : Control
	{
		private int minimum = 0, maximum = 100, step = 10, val = 0;
		private Color barColor = Color.Blue;
		private BorderStyle border = BorderStyle.FixedSingle;

		public SmoothProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; if(maximum < minimum) maximum = minimum; Value = val; }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; if(minimum > maximum) minimum = maximum; Value = val; }
		}

		public int Step
		{
			get { return step; }
			set { step = value; }
		}

		public int Value
		{
			get { return val; }
			set { val = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); }
		}

		public Color BarColor
		{
			get { return barColor; }
			set { barColor = value; Invalidate(); }
		}

		public BorderStyle Border
		{
			get { return border; }
			set { border = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if(maximum > minimum)
			{
				using(SolidBrush brush = new SolidBrush(barColor))
					e.Graphics.FillRectangle(brush, r.X, r.Y, (int)((long)r.Width * (val - minimum) / (maximum - minimum)), r.Height);
			}
			if(border == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(e.Graphics, r, Color.Black, ButtonBorderStyle.Solid);
			else if(border == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Sunken);
			base.OnPaint(e);
		}
	}
}
