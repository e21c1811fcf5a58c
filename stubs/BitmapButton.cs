// Stand-in for Selralix.Controls.BitmapButton from the maker's controls library, which is not
// available: a button that can be held down, drawn pressed while it is. It has no art: text only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selralix.Controls
{
	public class BitmapButton : Button
	{
		private bool m_ButtonDown = false;

		public bool ButtonDown
		{
			get { return this.m_ButtonDown; }
			set
			{
				if (this.m_ButtonDown == value)
					return;
				this.m_ButtonDown = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.m_ButtonDown)
				ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Sunken);
		}
	}
}
