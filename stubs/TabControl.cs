// Stand-in for Selralix.Magic.Controls.TabControl and TabPage from the Magic controls library,
// which is not available: a tab control whose tab strip can be hidden, the pages then being
// switched by the program alone.
using System;
using System.Drawing;

namespace Selralix.Magic.Controls
{
	public class TabControl : System.Windows.Forms.TabControl
	{
		public enum HideTabsModes
		{
			ShowAlways,
			HideAlways
		}

		private HideTabsModes m_HideTabsMode = HideTabsModes.ShowAlways;

		public HideTabsModes HideTabsMode
		{
			get { return this.m_HideTabsMode; }
			set
			{
				this.m_HideTabsMode = value;
				foreach (System.Windows.Forms.TabPage page in this.TabPages)
					page.Bounds = this.DisplayRectangle;
			}
		}

		/// <summary>
		/// With the tabs hidden the pages cover the whole control, tab strip included.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				if (this.m_HideTabsMode == HideTabsModes.HideAlways)
					return this.ClientRectangle;
				return base.DisplayRectangle;
			}
		}
	}

	public class TabPage : System.Windows.Forms.TabPage
	{
	}
}
