using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Microsoft.Win32;

using Selralix.Utils;

using mwDebug = System.Diagnostics.Debug;

namespace CallZap {
	public class MainForm3 : System.Windows.Forms.Form {
		private System.Drawing.Rectangle _zoomedRect;
		private Selralix.Controls.ActionList _actions;
		private Selralix.Controls.Action _actionLockedOut;
		private Selralix.Controls.Action _actionCall;
		private Selralix.Controls.Action _actionExit;
		private Selralix.Controls.Action _actionMute;
		private Selralix.Controls.Action _actionAbout;
		private Selralix.Controls.Action _actionSupport;
		private Selralix.Controls.Action _actionDonate;
		private Selralix.Controls.Action _actionSetLockOut;
		private System.Windows.Forms.Panel _panelTop;
		private Selralix.Controls.BitmapButton _butAboutD;
		private Selralix.Controls.Action _actionUnlockCallZap;
		private Selralix.Controls.Action _actionAutoRun;
		private Selralix.Controls.Action _actionAntiStealth;
		private Selralix.Controls.BitmapButton _butNofiticationsQ;
		private Selralix.Controls.BitmapButton _butNofiticationsD;
		private Selralix.Controls.BitmapButton _butLogD;
		private Selralix.Controls.BitmapButton _butLogQ;
		private System.Windows.Forms.Label _labelStatus;
		private System.Windows.Forms.Panel _panelBottom;
		private Selralix.Magic.Controls.TabControl _tabControlMain;
		private Selralix.Magic.Controls.TabPage _pageLog;
		private Selralix.Controls.StringGrid _gridLog;
		private System.Windows.Forms.Panel _panelLogTop;
		private System.Windows.Forms.Label _labelLogDate;
		private System.Windows.Forms.DateTimePicker _dateLog;
		private System.Windows.Forms.Label _labelLogDT;
		private Selralix.Magic.Controls.TabPage _pageNotifications;
		private System.Windows.Forms.TextBox _txtNames;
		private System.Windows.Forms.Label _labelNames;
		private Selralix.Magic.Controls.TabPage _pageExceptions;
		private System.Windows.Forms.TextBox _txtNmbrs;
		private System.Windows.Forms.Label _labelNmbrs;
		private Selralix.Magic.Controls.TabPage _pageAbout;
		private System.Windows.Forms.Panel _panelAbout;
		private System.Windows.Forms.Label _labelStatusM;
		private System.Windows.Forms.Label _labelStatusT;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu _systemtray;
		private System.Windows.Forms.MenuItem _menuitemUnlock;
		private Selralix.Controls.Action _actionGetStatus;
		private Selralix.Controls.Action _actionInitiateOut;
		private System.Windows.Forms.MenuItem _menuitemInitiateOut;
		private Selralix.Controls.BitmapButton _butAboutQ;
		private Selralix.Controls.Action _actionCheckModem;
		private MainForm2 _controller;
		private Selralix.Controls.Action _actionShowIn;
		private System.Windows.Forms.CheckBox _checkAcceptUnknown;
		private System.Windows.Forms.Panel _panelAcceptCalls;
		private System.Windows.Forms.CheckBox _checkPortMonitor;
		private System.Windows.Forms.CheckBox _checkAppMonitor;
		private System.Windows.Forms.CheckBox _checkMonitor;
		private System.Windows.Forms.Label _labelMonitor;
		private System.Windows.Forms.Label _labelAppMonitor;
		private System.Windows.Forms.Label _labelPortMonitor;
		private System.Windows.Forms.Label _labelKeyMonitor;
		private System.Windows.Forms.Label _labelAbout;
		private System.Windows.Forms.Panel _panelMonitors;
		private System.Windows.Forms.CheckBox _checkAcceptPrivate;
		private Selralix.Controls.Action _actionSetMonitor;
		private System.Windows.Forms.NumericUpDown _portNumber;
		private Selralix.Controls.Action _actionPortNumber;
		private System.Windows.Forms.Panel _panelPort;
		private System.Windows.Forms.Label _labelPortNumberT;
		private System.Windows.Forms.Label _labelPortNumberQ;
		private System.Windows.Forms.ComboBox _portName;
		private MyBindingManager stringGridTextBox1;
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void OnLoad(object sender, System.EventArgs e) {
			_tabControlMain.HideTabsMode = Selralix.Magic.Controls.TabControl.HideTabsModes.HideAlways;
			_txtNames.Lines = Config.Instance.NameList.ToArray();
			_txtNmbrs.Lines = Config.Instance.NmbrList.ToArray();
			CallLog.Current.Clip(Config.Instance.CallLogHistory);
			CallLog callLog = CallLog.Current;
			CollectionChangedDelegate collectionChangedDelegate=new CollectionChangedDelegate(this.UpdateCallLog);
			callLog.Change+=collectionChangedDelegate;
			this._controller.StatusChanged += new StatusChangeDelegate(this.OnStatusChange);
			this.UpdateCallLog();
			this.OnStatusChange(this._controller.CurrentStatus);
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			AssemblyCopyrightAttribute[] myCopyrights = (AssemblyCopyrightAttribute[])myAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			_labelAbout.Text = myCopyrights[0].Copyright;
			BringToFront();
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e) {
			Config.Instance.FrmCallZapMaximized = (this.WindowState == System.Windows.Forms.FormWindowState.Maximized);
			Config.Instance.FrmCallZapTop = _zoomedRect.Top;
			Config.Instance.FrmCallZapLeft = _zoomedRect.Left;
			Config.Instance.FrmCallZapWidth = _zoomedRect.Width;
			Config.Instance.FrmCallZapHeight = _zoomedRect.Height;
		}

		public void UpdateCallLog() {
			this._gridLog.SelectedRow = null;
			int count = 0;
			for (int j = 0; j < CallLog.Current.LogEntries.Count; j++) {
				if (CallLog.Current.LogEntries[j].DateTime.Date != this._dateLog.Value.Date)
					continue;
				count++;
				if (count <= this._gridLog.Count)
					this._gridLog.SetRow(count - 1, (string[])CallLog.Current.LogEntries[j]);
				else
					this._gridLog.AddRow((string[])CallLog.Current.LogEntries[j], null);
			}
			for (int k = this._gridLog.Count - count; k > 0; k--) {
				this._gridLog.RemoveRow(this._gridLog.Count - 1);
			}
		}

		private void OnStatusChange(Status currStatus) {
			this._labelStatusM.Text = currStatus.Message;
			switch (currStatus.Type) {
				case StatusType.Normal:
					this._labelStatusM.ForeColor = Color.Navy;
					break;
				case StatusType.Error:
					this._labelStatusM.ForeColor = Color.Red;
					break;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent) {
			// scale factor for linear gradient
			float factor;
			int height = this.ClientSize.Height;
			int width = this.ClientSize.Width;
			// crude gradient code
			Color colorOF = Color.FromArgb(130, 170, 255);
			Color colorON = Color.FromArgb(255, 255, 255);
			factor = 2.0F * ((float) colorON.R - colorOF.R) / (float) height;
			float grnfactor = 2.0F * ((float) colorON.G - colorOF.G) / (float) height;
			float blufactor = 2.0F * ((float) colorON.B - colorOF.B) / (float) height;
			float red = (float) colorOF.R;
			float grn = (float) colorOF.G;
			float blu = (float) colorOF.B;
			for (int i = 0; i <= height; i = i + 2) {
				// Create a small rectengle in color and shift to paint the background.
				pevent.Graphics.FillRectangle(new SolidBrush(Color.FromArgb((int) red, (int) grn, (int) blu)),-1, i - 1, width + 1, 2);
				red += factor;
				grn += grnfactor;
				blu += blufactor;
			}
		}

		private void OnResize(object sender, System.EventArgs e) {
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal) {
				_zoomedRect.X = this.Left;
				_zoomedRect.Y = this.Top;
				_zoomedRect.Width = this.ClientSize.Width;
				_zoomedRect.Height = this.ClientSize.Height;
			}
		}

		private void OnTrayClose(object sender, System.EventArgs e) {
			if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				this.Close();
		}

		private void OnMove(object sender, System.EventArgs e) {
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal) {
				_zoomedRect.X = this.Left;
				_zoomedRect.Y = this.Top;
				_zoomedRect.Width = this.ClientSize.Width;
				_zoomedRect.Height = this.ClientSize.Height;
			}
		}

		private void UpdateNames(object sender, System.EventArgs e) {
			((ArrayList) Config.Instance.NameList).Clear();
			((ArrayList) Config.Instance.NameList).AddRange(_txtNames.Lines);
		}

		private void UpdateNmbrs(object sender, System.EventArgs e) {
			((ArrayList) Config.Instance.NmbrList).Clear();
			((ArrayList) Config.Instance.NmbrList).AddRange(_txtNmbrs.Lines);
		}

		private void OnUnlock(object sender, System.EventArgs e) {
			if (SellerActivation.PurchaseSerial())
				MainForm2.IsTrial = false;
		}

		private void OnUpdateLocked(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Visible = MainForm2.IsTrial;
			_labelAppMonitor.Visible = MainForm2.IsTrial;
			_labelPortMonitor.Visible = MainForm2.IsTrial;
		}

		private void OnActionExit(object sender, System.EventArgs e) {
			MainForm2.Instance.Stopping = true;
		}

		private void OnCheckModem(object sender, System.EventArgs e) {
		}

		private void OnActionPrivate(object sender, System.EventArgs e) {
			Config.Instance.BlockUnknown = !Config.Instance.BlockUnknown;
		}

		private void OnUpdatePrivate(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Checked = Config.Instance.BlockUnknown;
		}

		private void OnActionBlock(object sender, System.EventArgs e) {
			Config.Instance.BlockPrivate = !Config.Instance.BlockPrivate;
		}

		private void OnUpdateBlock(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Checked = Config.Instance.BlockPrivate;
		}

		private void OnActionSupport(object sender, System.EventArgs e) {
			Win32.ShellExecute(0, "open", MainForm2.ProductTag, "", "", 5);
		}

		private void OnActionDonate(object sender, System.EventArgs e) {
		}

		private void OnActionAbout(object sender, System.EventArgs e) {
			AboutForm frm = new AboutForm();
			frm.ShowDialog(this);
		}

		private void OnHelp(object sender, System.EventArgs e) {
			string helphtmlPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "help/help.htm");
			Win32.ShellExecute(0, "open", helphtmlPath, "", "", 5);
		}

		private void OnUpdateHelp(object sender, System.EventArgs e) {
			string helphtmlPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "help/help.htm");
			((Selralix.Controls.Action)sender).Enabled = File.Exists(helphtmlPath);
		}

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
		}

		private void OnUnused(object sender, System.EventArgs e) {
		}

		private void OnAbout(object sender, System.EventArgs e) {
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[0];
			this._butNofiticationsD.ButtonDown = false;
			this._butLogD.ButtonDown = false;
		}

		private void OnUpdateAbout(object sender, System.EventArgs e) {
			this._butAboutD.ButtonDown = ((this._tabControlMain.SelectedTab == this._tabControlMain.TabPages[0]));
		}

		private void OnNotifications(object sender, System.EventArgs e) {
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[1];
		}

		private void OnUpdateNotifications(object sender, System.EventArgs e) {
			this._butNofiticationsD.ButtonDown = ((this._tabControlMain.SelectedTab == this._tabControlMain.TabPages[1]));
		}

		private void OnLog(object sender, System.EventArgs e) {
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[2];
		}

		private void OnUpdateLog(object sender, System.EventArgs e) {
			this._butLogD.ButtonDown = ((this._tabControlMain.SelectedTab == this._tabControlMain.TabPages[2]));
		}

		private void OnSelectDate(object sender, System.EventArgs e) {
		}

		private void OnShowDate(object sender, System.EventArgs e) {
			this.UpdateCallLog();
		}

		private void OnUpdateShowDate(object sender, System.EventArgs e) {
		}

		private void OnAddName(object sender, System.EventArgs e) {
			bool found = false;
			Selralix.Controls.Row r = this._gridLog.SelectedRow;
			string name = r.GetText(2);
			foreach (string s in _txtNames.Lines) {
				if (s == name) {
					found = true;
					break;
				}
			}
			if (!found)
				this._txtNames.Text += name + "\r\n";
		}

		private void OnUpdateAddName(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Enabled = (this._gridLog.SelectedRow != null);
		}

		private void OnAddNmbr(object sender, System.EventArgs e) {
			bool found = false;
			Selralix.Controls.Row r = this._gridLog.SelectedRow;
			string nmbr = r.GetText(3);
			foreach (string s in _txtNmbrs.Lines) {
				if (s == nmbr) {
					found = true;
					break;
				}
			}
			if (!found)
				this._txtNmbrs.Text += nmbr + "\r\n";
		}

		private void OnUpdateAddNmbr(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Enabled = (this._gridLog.SelectedRow != null);
		}

		private void OnCredits(object sender, System.EventArgs e) {
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[3];
		}

		private void OnUpdateCredits(object sender, System.EventArgs e) {
		}

		private void OnChangelog(object sender, System.EventArgs e) {
			RegistryKey AppRegKey = null;
			try {
				AppRegKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
			} catch {
				AppRegKey=null;
			}
			if (AppRegKey==null) {
				try {
					AppRegKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
				} catch {
					AppRegKey=null;
				}
			}
			if (AppRegKey != null) {
				if (((Selralix.Controls.Action)sender).Checked) {
					if (AppRegKey.GetValue("CallZap") != null)
						AppRegKey.DeleteValue("CallZap");
				}
				else
					AppRegKey.SetValue("CallZap", System.Windows.Forms.Application.ExecutablePath);
				AppRegKey.Close();
			}
		}

		private void OnUpdateChangelog(object sender, System.EventArgs e) {
			RegistryKey AppRegKey = null;
			try {
				AppRegKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", false);
			} catch {
				AppRegKey=null;
			}
			if (AppRegKey==null)
				AppRegKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", false);
			if (AppRegKey!=null) {
				((Selralix.Controls.Action)sender).Checked = (AppRegKey.GetValue("CallZap")!=null);
				AppRegKey.Close();
			}
		}

		private void OnStatus(object sender, System.EventArgs e) {
			if (MainForm2.IsTrial) {
				int days = TrialLicense.GetRemainingDays(15);
				string s;
				if (days == 1)
					s = " second";
				else
					s = " seconds";
				this._actionLockedOut.Text = days.ToString() + s + " since last call, system is active.";
			}
		}

		private void OnManualPort(object sender, System.EventArgs e) {
			Config.Instance.ManualPort = !Config.Instance.ManualPort;
			MainForm2.Instance.Monitoring = true;
		}

		private void OnSetPortNumberQ(object sender, System.EventArgs e) {
		}

		private void OnSetPortNumber(object sender, System.EventArgs e) {
			Config.Instance.Port = (int)this._portNumber.Value;
			MainForm2.Instance.Monitoring = true;
		}

		private void OnUpdateSetPortNumber(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Enabled = Config.Instance.ManualPort;
		}

	}
}
