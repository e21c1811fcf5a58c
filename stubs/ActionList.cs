// Stand-in for Selralix.Controls.Action and ActionList from the maker's controls library, which
// is not available. An action runs its Execute handlers when a bound control or menu item is
// clicked; while the program is idle it asks its Update handlers for its state and shows that
// state on the bound items.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Selralix.Controls
{
	public class Action : Component
	{
		private string m_Text;
		private bool m_Checked = false;
		private bool m_Enabled = true;
		private bool m_Visible = true;

		public event EventHandler Execute;
		public event EventHandler Update;

		public string Text
		{
			get { return this.m_Text; }
			set { this.m_Text = value; }
		}

		public bool Checked
		{
			get { return this.m_Checked; }
			set { this.m_Checked = value; }
		}

		public bool Enabled
		{
			get { return this.m_Enabled; }
			set { this.m_Enabled = value; }
		}

		public bool Visible
		{
			get { return this.m_Visible; }
			set { this.m_Visible = value; }
		}

		internal void DoExecute()
		{
			if (this.Execute != null)
				this.Execute(this, EventArgs.Empty);
		}

		internal bool DoUpdate()
		{
			if (this.Update == null)
				return false;
			this.Update(this, EventArgs.Empty);
			return true;
		}
	}

	public class ActionList : Component
	{
		private Hashtable m_Actions = new Hashtable();

		public ActionList(IContainer container)
		{
			container.Add(this);
			Application.Idle += new EventHandler(this.OnIdle);
		}

		/// <summary>
		/// Binds a control or a menu item to the action.
		/// </summary>
		public void SetAction(object item, Action action)
		{
			this.m_Actions[item] = action;
			if (item is MenuItem)
				((MenuItem)item).Click += new EventHandler(this.OnClick);
			else
				((Control)item).Click += new EventHandler(this.OnClick);
		}

		private void OnClick(object sender, EventArgs e)
		{
			((Action)this.m_Actions[sender]).DoExecute();
		}

		private void OnIdle(object sender, EventArgs e)
		{
			foreach (DictionaryEntry entry in this.m_Actions)
			{
				Action action = (Action)entry.Value;
				if (!action.DoUpdate())
					continue;
				MenuItem menuItem = entry.Key as MenuItem;
				if (menuItem != null)
				{
					if (action.Text != null && menuItem.Text != action.Text)
						menuItem.Text = action.Text;
					if (menuItem.Checked != action.Checked)
						menuItem.Checked = action.Checked;
					if (menuItem.Enabled != action.Enabled)
						menuItem.Enabled = action.Enabled;
					if (menuItem.Visible != action.Visible)
						menuItem.Visible = action.Visible;
					continue;
				}
				Control control = (Control)entry.Key;
				if (action.Text != null && control.Text != action.Text)
					control.Text = action.Text;
				if (control is CheckBox)
					((CheckBox)control).Checked = action.Checked;
				control.Enabled = action.Enabled;
				control.Visible = action.Visible;
			}
		}

		protected override void Dispose(bool disposing)
		{
			Application.Idle -= new EventHandler(this.OnIdle);
			base.Dispose(disposing);
		}
	}
}
