// Stand-in for Selralix.Controls.TaskbarNotifier from the maker's controls library, which is not
// available: a small top-most popup at the bottom right of the screen that hides itself again.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selralix.Controls
{
	public class TaskbarNotifier : Form
	{
		private Label m_Title;
		private Label m_Content;
		private Timer m_Timer;

		/// <summary>
		/// Raised when the popup's text is clicked.
		/// </summary>
		public event EventHandler ContentClick;

		public TaskbarNotifier()
		{
			this.m_Title = new Label();
			this.m_Title.Dock = DockStyle.Top;
			this.m_Title.Font = new Font(this.Font, FontStyle.Bold);
			this.m_Content = new Label();
			this.m_Content.Dock = DockStyle.Fill;
			this.m_Content.Cursor = Cursors.Hand;
			this.m_Content.Click += new EventHandler(this.OnContentClick);
			this.m_Timer = new Timer();
			this.m_Timer.Tick += new EventHandler(this.OnTimerTick);
			this.BackColor = SystemColors.Info;
			this.Controls.Add(this.m_Content);
			this.Controls.Add(this.m_Title);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.Size = new Size(260, 110);
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// Shows the popup for the time it takes to appear, to stay and to disappear.
		/// </summary>
		public void Show(string title, string text, int msShow, int msStay, int msHide)
		{
			this.m_Title.Text = title;
			this.m_Content.Text = text;
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
			this.m_Timer.Stop();
			this.m_Timer.Interval = msShow + msStay + msHide;
			this.m_Timer.Start();
			this.Show();
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.m_Timer.Stop();
			this.Hide();
		}

		private void OnContentClick(object sender, EventArgs e)
		{
			if (this.ContentClick != null)
				this.ContentClick(this, e);
		}
	}
}
