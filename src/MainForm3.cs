/*
 * Main settings window of a caller-blocking tray application, built on a shared Config singleton
 * and a controller form. Buttons along the top pick among four tab pages whose tab strip is
 * hidden: status and options, blocked name prefixes, the call log, and blocked number prefixes.
 * Each button, check box and menu item is tied to an action whose Execute handler changes Config
 * or the registry, and whose Update handler sets its checked, enabled or visible state from that
 * same source. Form bounds are restored from Config at construction and written back on closing.
 * Call log and status events from CallLog and the controller refresh the grid and the status line.
 */
using System;
using System.IO;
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
		/// <summary>
		/// Last location and client size seen while the window was in the normal state; maximized
		/// or minimized bounds never reach it, so OnClosing saves a size the window can reopen at.
		/// </summary>
		private System.Drawing.Rectangle _normalBounds;
		private Selralix.Controls.ActionList _actions;
		private Selralix.Controls.Action _actionTrial;
		private Selralix.Controls.Action _actionBlockPrivate;
		private Selralix.Controls.Action _actionExit;
		private Selralix.Controls.Action _actionBlockUnknown;
		private Selralix.Controls.Action _actionAbout;
		private Selralix.Controls.Action _actionSupport;
		private Selralix.Controls.Action _actionBlockName;
		private Selralix.Controls.Action _actionShowNames;
		private System.Windows.Forms.Panel _panelTop;
		private Selralix.Controls.BitmapButton _butStatus;
		private Selralix.Controls.Action _actionUnlockCallZap;
		private Selralix.Controls.Action _actionAutoRun;
		private Selralix.Controls.Action _actionShowNmbrs;
		private Selralix.Controls.BitmapButton _butNmbrs;
		private Selralix.Controls.BitmapButton _butNames;
		private Selralix.Controls.BitmapButton _butLog;
		private Selralix.Controls.BitmapButton _butHelp;
		private System.Windows.Forms.Label _labelStatus;
		private System.Windows.Forms.Panel _panelBottom;
		private Selralix.Magic.Controls.TabControl _tabControlMain;
		private Selralix.Magic.Controls.TabPage _pageLog;
		private Selralix.Controls.StringGrid _gridLog;
		private System.Windows.Forms.Panel _panelLogTop;
		private System.Windows.Forms.Label _labelLogDate;
		private System.Windows.Forms.DateTimePicker _dateLog;
		private System.Windows.Forms.Label _labelLogDT;
		private Selralix.Magic.Controls.TabPage _pageNames;
		private System.Windows.Forms.TextBox _txtNames;
		private System.Windows.Forms.Label _labelNames;
		private Selralix.Magic.Controls.TabPage _pageNmbrs;
		private System.Windows.Forms.TextBox _txtNmbrs;
		private System.Windows.Forms.Label _labelNmbrs;
		private Selralix.Magic.Controls.TabPage _pageStatus;
		private System.Windows.Forms.Panel _panelAbout;
		private System.Windows.Forms.Label _labelStatusM;
		private System.Windows.Forms.Label _labelStatusT;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu _menuWindow;
		private System.Windows.Forms.MenuItem _menuitemUnlock;
		private Selralix.Controls.Action _actionShowLog;
		private Selralix.Controls.Action _actionBlockNmbr;
		private System.Windows.Forms.MenuItem _menuitemExit;
		private Selralix.Controls.BitmapButton _butAbout;
		private Selralix.Controls.Action _actionHelp;
		/// <summary>
		/// Controller passed in at construction; OnLoad subscribes to its StatusChanged event and
		/// reads CurrentStatus once.
		/// </summary>
		private MainForm2 _controller;
		private Selralix.Controls.Action _actionShowStatus;
		private System.Windows.Forms.CheckBox _checkBlockUnknown;
		private System.Windows.Forms.Panel _panelAcceptCalls;
		private System.Windows.Forms.CheckBox _checkManualPort;
		private System.Windows.Forms.CheckBox _checkAppMonitor;
		private System.Windows.Forms.CheckBox _checkAutoRun;
		private System.Windows.Forms.Label _labelTrial;
		private System.Windows.Forms.Label _labelNamesTrial;
		private System.Windows.Forms.Label _labelNmbrsTrial;
		private System.Windows.Forms.Label _labelSupport;
		private System.Windows.Forms.Label _labelAbout;
		private System.Windows.Forms.Panel _panelMonitors;
		private System.Windows.Forms.CheckBox _checkBlockPrivate;
		private Selralix.Controls.Action _actionManualPort;
		private System.Windows.Forms.NumericUpDown _portNumber;
		private Selralix.Controls.Action _actionPortNumber;
		private System.Windows.Forms.Panel _panelPort;
		private System.Windows.Forms.Label _labelPortNumberT;
		private System.Windows.Forms.Label _labelPortNumberQ;
		private System.Windows.Forms.ComboBox _portName;
		private MyBindingManager stringGridTextBox1;
		private System.Windows.Forms.ContextMenu _menuGrid;
		private System.Windows.Forms.MenuItem _menuitemBlockName;
		private System.Windows.Forms.MenuItem _menuitemBlockNmbr;

		/// <summary>
		/// Restores position, client size and maximized state from Config, then the manual-port
		/// flag and port number. The port is copied only when it is 1 to 9, the range the
		/// NumericUpDown accepts; a value outside it would throw on assignment.
		/// </summary>
		public MainForm3(MainForm2 controller) {
			this._controller = controller;
			InitializeComponent();
			this.Location = new Point(Config.Instance.FrmCallZapLeft, Config.Instance.FrmCallZapTop);
			this.ClientSize = new Size(Config.Instance.FrmCallZapWidth, Config.Instance.FrmCallZapHeight);
			if (Config.Instance.FrmCallZapMaximized)
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this._checkManualPort.Checked = Config.Instance.ManualPort;
			if (Config.Instance.Port >= 1 && Config.Instance.Port <= 9)
				this._portNumber.Value = Config.Instance.Port;
			// Attached only after the stored port is loaded, so restoring it does not run
			// OnSetPortNumber, which would write Config back and set Monitoring.
			this._portNumber.ValueChanged += new System.EventHandler(this.OnSetPortNumber);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this._actions = new Selralix.Controls.ActionList(this.components);
			this._actionShowStatus = new Selralix.Controls.Action();
			this._actionShowNames = new Selralix.Controls.Action();
			this._actionShowLog = new Selralix.Controls.Action();
			this._actionShowNmbrs = new Selralix.Controls.Action();
			this._actionHelp = new Selralix.Controls.Action();
			this._actionAbout = new Selralix.Controls.Action();
			this._actionSupport = new Selralix.Controls.Action();
			this._actionTrial = new Selralix.Controls.Action();
			this._actionBlockUnknown = new Selralix.Controls.Action();
			this._actionBlockPrivate = new Selralix.Controls.Action();
			this._actionAutoRun = new Selralix.Controls.Action();
			this._actionManualPort = new Selralix.Controls.Action();
			this._actionPortNumber = new Selralix.Controls.Action();
			this._actionUnlockCallZap = new Selralix.Controls.Action();
			this._actionExit = new Selralix.Controls.Action();
			this._actionBlockName = new Selralix.Controls.Action();
			this._actionBlockNmbr = new Selralix.Controls.Action();
			this._panelTop = new System.Windows.Forms.Panel();
			this._butStatus = new Selralix.Controls.BitmapButton();
			this._butNames = new Selralix.Controls.BitmapButton();
			this._butLog = new Selralix.Controls.BitmapButton();
			this._butNmbrs = new Selralix.Controls.BitmapButton();
			this._butHelp = new Selralix.Controls.BitmapButton();
			this._butAbout = new Selralix.Controls.BitmapButton();
			this._panelBottom = new System.Windows.Forms.Panel();
			this._labelStatusT = new System.Windows.Forms.Label();
			this._labelStatusM = new System.Windows.Forms.Label();
			this._tabControlMain = new Selralix.Magic.Controls.TabControl();
			this._pageStatus = new Selralix.Magic.Controls.TabPage();
			this._labelAbout = new System.Windows.Forms.Label();
			this._checkBlockUnknown = new System.Windows.Forms.CheckBox();
			this._checkBlockPrivate = new System.Windows.Forms.CheckBox();
			this._checkAutoRun = new System.Windows.Forms.CheckBox();
			this._checkManualPort = new System.Windows.Forms.CheckBox();
			this._portNumber = new System.Windows.Forms.NumericUpDown();
			this._labelTrial = new System.Windows.Forms.Label();
			this._labelSupport = new System.Windows.Forms.Label();
			this._pageNames = new Selralix.Magic.Controls.TabPage();
			this._labelNames = new System.Windows.Forms.Label();
			this._txtNames = new System.Windows.Forms.TextBox();
			this._labelNamesTrial = new System.Windows.Forms.Label();
			this._pageLog = new Selralix.Magic.Controls.TabPage();
			this._panelLogTop = new System.Windows.Forms.Panel();
			this._labelLogDate = new System.Windows.Forms.Label();
			this._dateLog = new System.Windows.Forms.DateTimePicker();
			this._gridLog = new Selralix.Controls.StringGrid();
			this._menuGrid = new System.Windows.Forms.ContextMenu();
			this._menuitemBlockName = new System.Windows.Forms.MenuItem();
			this._menuitemBlockNmbr = new System.Windows.Forms.MenuItem();
			this._pageNmbrs = new Selralix.Magic.Controls.TabPage();
			this._labelNmbrs = new System.Windows.Forms.Label();
			this._txtNmbrs = new System.Windows.Forms.TextBox();
			this._labelNmbrsTrial = new System.Windows.Forms.Label();
			this._menuWindow = new System.Windows.Forms.ContextMenu();
			this._menuitemUnlock = new System.Windows.Forms.MenuItem();
			this._menuitemExit = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this._portNumber)).BeginInit();
			this._panelTop.SuspendLayout();
			this._panelBottom.SuspendLayout();
			this._tabControlMain.SuspendLayout();
			this._pageStatus.SuspendLayout();
			this._pageNames.SuspendLayout();
			this._pageLog.SuspendLayout();
			this._panelLogTop.SuspendLayout();
			this._pageNmbrs.SuspendLayout();
			this.SuspendLayout();
			// 
			// _actions
			// 
			this._actionShowStatus.Execute += new System.EventHandler(this.OnShowStatus);
			this._actionShowStatus.Update += new System.EventHandler(this.OnUpdateShowStatus);
			this._actionShowNames.Execute += new System.EventHandler(this.OnShowNames);
			this._actionShowNames.Update += new System.EventHandler(this.OnUpdateShowNames);
			this._actionShowLog.Execute += new System.EventHandler(this.OnShowLog);
			this._actionShowLog.Update += new System.EventHandler(this.OnUpdateShowLog);
			this._actionShowNmbrs.Execute += new System.EventHandler(this.OnShowNmbrs);
			this._actionHelp.Execute += new System.EventHandler(this.OnHelp);
			this._actionHelp.Update += new System.EventHandler(this.OnUpdateHelp);
			this._actionAbout.Execute += new System.EventHandler(this.OnActionAbout);
			this._actionSupport.Execute += new System.EventHandler(this.OnActionSupport);
			this._actionTrial.Update += new System.EventHandler(this.OnUpdateTrial);
			this._actionBlockUnknown.Execute += new System.EventHandler(this.OnActionBlockUnknown);
			this._actionBlockUnknown.Update += new System.EventHandler(this.OnUpdateBlockUnknown);
			this._actionBlockPrivate.Execute += new System.EventHandler(this.OnActionBlockPrivate);
			this._actionBlockPrivate.Update += new System.EventHandler(this.OnUpdateBlockPrivate);
			this._actionAutoRun.Execute += new System.EventHandler(this.OnAutoRun);
			this._actionAutoRun.Update += new System.EventHandler(this.OnUpdateAutoRun);
			this._actionManualPort.Execute += new System.EventHandler(this.OnManualPort);
			this._actionPortNumber.Update += new System.EventHandler(this.OnUpdateSetPortNumber);
			this._actionUnlockCallZap.Execute += new System.EventHandler(this.OnUnlock);
			this._actionUnlockCallZap.Update += new System.EventHandler(this.OnUpdateLocked);
			this._actionExit.Execute += new System.EventHandler(this.OnActionExit);
			this._actionBlockName.Execute += new System.EventHandler(this.OnAddName);
			this._actionBlockName.Update += new System.EventHandler(this.OnUpdateAddName);
			this._actionBlockNmbr.Execute += new System.EventHandler(this.OnAddNmbr);
			this._actionBlockNmbr.Update += new System.EventHandler(this.OnUpdateAddNmbr);
			this._actions.SetAction(this._butStatus, this._actionShowStatus);
			this._actions.SetAction(this._butNames, this._actionShowNames);
			this._actions.SetAction(this._butLog, this._actionShowLog);
			this._actions.SetAction(this._butNmbrs, this._actionShowNmbrs);
			this._actions.SetAction(this._butHelp, this._actionHelp);
			this._actions.SetAction(this._butAbout, this._actionAbout);
			this._actions.SetAction(this._labelSupport, this._actionSupport);
			this._actions.SetAction(this._labelTrial, this._actionTrial);
			this._actions.SetAction(this._checkBlockUnknown, this._actionBlockUnknown);
			this._actions.SetAction(this._checkBlockPrivate, this._actionBlockPrivate);
			this._actions.SetAction(this._checkAutoRun, this._actionAutoRun);
			this._actions.SetAction(this._checkManualPort, this._actionManualPort);
			this._actions.SetAction(this._portNumber, this._actionPortNumber);
			this._actions.SetAction(this._menuitemUnlock, this._actionUnlockCallZap);
			this._actions.SetAction(this._menuitemExit, this._actionExit);
			this._actions.SetAction(this._menuitemBlockName, this._actionBlockName);
			this._actions.SetAction(this._menuitemBlockNmbr, this._actionBlockNmbr);
			// 
			// _panelTop
			// 
			this._panelTop.BackColor = System.Drawing.Color.Transparent;
			this._panelTop.Controls.Add(this._butAbout);
			this._panelTop.Controls.Add(this._butHelp);
			this._panelTop.Controls.Add(this._butNmbrs);
			this._panelTop.Controls.Add(this._butLog);
			this._panelTop.Controls.Add(this._butNames);
			this._panelTop.Controls.Add(this._butStatus);
			this._panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._panelTop.Location = new System.Drawing.Point(0, 0);
			this._panelTop.Name = "_panelTop";
			this._panelTop.Size = new System.Drawing.Size(560, 40);
			this._panelTop.TabIndex = 0;
			// 
			// _butStatus
			// 
			this._butStatus.Location = new System.Drawing.Point(8, 6);
			this._butStatus.Name = "_butStatus";
			this._butStatus.Size = new System.Drawing.Size(80, 28);
			this._butStatus.TabIndex = 0;
			this._butStatus.Text = "Status";
			// 
			// _butNames
			// 
			this._butNames.Location = new System.Drawing.Point(92, 6);
			this._butNames.Name = "_butNames";
			this._butNames.Size = new System.Drawing.Size(80, 28);
			this._butNames.TabIndex = 1;
			this._butNames.Text = "Names";
			// 
			// _butLog
			// 
			this._butLog.Location = new System.Drawing.Point(176, 6);
			this._butLog.Name = "_butLog";
			this._butLog.Size = new System.Drawing.Size(80, 28);
			this._butLog.TabIndex = 2;
			this._butLog.Text = "Call Log";
			// 
			// _butNmbrs
			// 
			this._butNmbrs.Location = new System.Drawing.Point(260, 6);
			this._butNmbrs.Name = "_butNmbrs";
			this._butNmbrs.Size = new System.Drawing.Size(80, 28);
			this._butNmbrs.TabIndex = 3;
			this._butNmbrs.Text = "Numbers";
			// 
			// _butHelp
			// 
			this._butHelp.Location = new System.Drawing.Point(344, 6);
			this._butHelp.Name = "_butHelp";
			this._butHelp.Size = new System.Drawing.Size(80, 28);
			this._butHelp.TabIndex = 4;
			this._butHelp.Text = "Help";
			// 
			// _butAbout
			// 
			this._butAbout.Location = new System.Drawing.Point(428, 6);
			this._butAbout.Name = "_butAbout";
			this._butAbout.Size = new System.Drawing.Size(80, 28);
			this._butAbout.TabIndex = 5;
			this._butAbout.Text = "About";
			// 
			// _panelBottom
			// 
			this._panelBottom.BackColor = System.Drawing.Color.Transparent;
			this._panelBottom.Controls.Add(this._labelStatusM);
			this._panelBottom.Controls.Add(this._labelStatusT);
			this._panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._panelBottom.Location = new System.Drawing.Point(0, 408);
			this._panelBottom.Name = "_panelBottom";
			this._panelBottom.Size = new System.Drawing.Size(560, 24);
			this._panelBottom.TabIndex = 2;
			// 
			// _labelStatusT
			// 
			this._labelStatusT.Location = new System.Drawing.Point(8, 4);
			this._labelStatusT.Name = "_labelStatusT";
			this._labelStatusT.Size = new System.Drawing.Size(48, 16);
			this._labelStatusT.TabIndex = 0;
			this._labelStatusT.Text = "Status:";
			// 
			// _labelStatusM
			// 
			this._labelStatusM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._labelStatusM.Location = new System.Drawing.Point(60, 4);
			this._labelStatusM.Name = "_labelStatusM";
			this._labelStatusM.Size = new System.Drawing.Size(492, 16);
			this._labelStatusM.TabIndex = 1;
			// 
			// _tabControlMain
			// 
			this._tabControlMain.Controls.Add(this._pageStatus);
			this._tabControlMain.Controls.Add(this._pageNames);
			this._tabControlMain.Controls.Add(this._pageLog);
			this._tabControlMain.Controls.Add(this._pageNmbrs);
			this._tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tabControlMain.Location = new System.Drawing.Point(0, 40);
			this._tabControlMain.Name = "_tabControlMain";
			this._tabControlMain.SelectedIndex = 0;
			this._tabControlMain.Size = new System.Drawing.Size(560, 368);
			this._tabControlMain.TabIndex = 1;
			// 
			// _pageStatus
			// 
			this._pageStatus.Controls.Add(this._labelSupport);
			this._pageStatus.Controls.Add(this._labelTrial);
			this._pageStatus.Controls.Add(this._portNumber);
			this._pageStatus.Controls.Add(this._checkManualPort);
			this._pageStatus.Controls.Add(this._checkAutoRun);
			this._pageStatus.Controls.Add(this._checkBlockPrivate);
			this._pageStatus.Controls.Add(this._checkBlockUnknown);
			this._pageStatus.Controls.Add(this._labelAbout);
			this._pageStatus.Location = new System.Drawing.Point(4, 22);
			this._pageStatus.Name = "_pageStatus";
			this._pageStatus.Size = new System.Drawing.Size(552, 342);
			this._pageStatus.TabIndex = 0;
			this._pageStatus.Text = "Status";
			// 
			// _labelAbout
			// 
			this._labelAbout.Location = new System.Drawing.Point(16, 16);
			this._labelAbout.Name = "_labelAbout";
			this._labelAbout.Size = new System.Drawing.Size(520, 16);
			this._labelAbout.TabIndex = 0;
			// 
			// _checkBlockUnknown
			// 
			this._checkBlockUnknown.AutoCheck = false;
			this._checkBlockUnknown.Location = new System.Drawing.Point(16, 48);
			this._checkBlockUnknown.Name = "_checkBlockUnknown";
			this._checkBlockUnknown.Size = new System.Drawing.Size(240, 20);
			this._checkBlockUnknown.TabIndex = 1;
			this._checkBlockUnknown.Text = "Block unknown callers";
			// 
			// _checkBlockPrivate
			// 
			this._checkBlockPrivate.AutoCheck = false;
			this._checkBlockPrivate.Location = new System.Drawing.Point(16, 72);
			this._checkBlockPrivate.Name = "_checkBlockPrivate";
			this._checkBlockPrivate.Size = new System.Drawing.Size(240, 20);
			this._checkBlockPrivate.TabIndex = 2;
			this._checkBlockPrivate.Text = "Block private callers";
			// 
			// _checkAutoRun
			// 
			this._checkAutoRun.AutoCheck = false;
			this._checkAutoRun.Location = new System.Drawing.Point(16, 96);
			this._checkAutoRun.Name = "_checkAutoRun";
			this._checkAutoRun.Size = new System.Drawing.Size(240, 20);
			this._checkAutoRun.TabIndex = 3;
			this._checkAutoRun.Text = "Start with Windows";
			// 
			// _checkManualPort
			// 
			this._checkManualPort.Location = new System.Drawing.Point(16, 128);
			this._checkManualPort.Name = "_checkManualPort";
			this._checkManualPort.Size = new System.Drawing.Size(112, 20);
			this._checkManualPort.TabIndex = 4;
			this._checkManualPort.Text = "Use COM port";
			// 
			// _portNumber
			// 
			this._portNumber.Location = new System.Drawing.Point(132, 128);
			this._portNumber.Maximum = new decimal(new int[] {
				9,
				0,
				0,
				0});
			this._portNumber.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this._portNumber.Name = "_portNumber";
			this._portNumber.Size = new System.Drawing.Size(48, 20);
			this._portNumber.TabIndex = 5;
			this._portNumber.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			// 
			// _labelTrial
			// 
			this._labelTrial.Location = new System.Drawing.Point(16, 168);
			this._labelTrial.Name = "_labelTrial";
			this._labelTrial.Size = new System.Drawing.Size(520, 16);
			this._labelTrial.TabIndex = 6;
			// 
			// _labelSupport
			// 
			this._labelSupport.Cursor = System.Windows.Forms.Cursors.Hand;
			this._labelSupport.ForeColor = System.Drawing.Color.Blue;
			this._labelSupport.Location = new System.Drawing.Point(16, 196);
			this._labelSupport.Name = "_labelSupport";
			this._labelSupport.Size = new System.Drawing.Size(120, 16);
			this._labelSupport.TabIndex = 7;
			this._labelSupport.Text = "Support";
			// 
			// _pageNames
			// 
			this._pageNames.Controls.Add(this._labelNamesTrial);
			this._pageNames.Controls.Add(this._txtNames);
			this._pageNames.Controls.Add(this._labelNames);
			this._pageNames.Location = new System.Drawing.Point(4, 22);
			this._pageNames.Name = "_pageNames";
			this._pageNames.Size = new System.Drawing.Size(552, 342);
			this._pageNames.TabIndex = 1;
			this._pageNames.Text = "Names";
			// 
			// _labelNames
			// 
			this._labelNames.Location = new System.Drawing.Point(8, 8);
			this._labelNames.Name = "_labelNames";
			this._labelNames.Size = new System.Drawing.Size(536, 16);
			this._labelNames.TabIndex = 0;
			this._labelNames.Text = "Block callers whose name begins with one of these, one a line:";
			// 
			// _txtNames
			// 
			this._txtNames.AcceptsReturn = true;
			this._txtNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._txtNames.Location = new System.Drawing.Point(8, 28);
			this._txtNames.Multiline = true;
			this._txtNames.Name = "_txtNames";
			this._txtNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._txtNames.Size = new System.Drawing.Size(536, 282);
			this._txtNames.TabIndex = 1;
			this._txtNames.TextChanged += new System.EventHandler(this.UpdateNames);
			// 
			// _labelNamesTrial
			// 
			this._labelNamesTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._labelNamesTrial.Location = new System.Drawing.Point(8, 318);
			this._labelNamesTrial.Name = "_labelNamesTrial";
			this._labelNamesTrial.Size = new System.Drawing.Size(536, 16);
			this._labelNamesTrial.TabIndex = 2;
			this._labelNamesTrial.Text = "The trial version blocks the first five names of the list only.";
			// 
			// _pageLog
			// 
			this._pageLog.Controls.Add(this._gridLog);
			this._pageLog.Controls.Add(this._panelLogTop);
			this._pageLog.Location = new System.Drawing.Point(4, 22);
			this._pageLog.Name = "_pageLog";
			this._pageLog.Size = new System.Drawing.Size(552, 342);
			this._pageLog.TabIndex = 2;
			this._pageLog.Text = "Call Log";
			// 
			// _panelLogTop
			// 
			this._panelLogTop.Controls.Add(this._dateLog);
			this._panelLogTop.Controls.Add(this._labelLogDate);
			this._panelLogTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._panelLogTop.Location = new System.Drawing.Point(0, 0);
			this._panelLogTop.Name = "_panelLogTop";
			this._panelLogTop.Size = new System.Drawing.Size(552, 32);
			this._panelLogTop.TabIndex = 0;
			// 
			// _labelLogDate
			// 
			this._labelLogDate.Location = new System.Drawing.Point(8, 8);
			this._labelLogDate.Name = "_labelLogDate";
			this._labelLogDate.Size = new System.Drawing.Size(40, 16);
			this._labelLogDate.TabIndex = 0;
			this._labelLogDate.Text = "Date:";
			// 
			// _dateLog
			// 
			this._dateLog.Location = new System.Drawing.Point(48, 5);
			this._dateLog.Name = "_dateLog";
			this._dateLog.Size = new System.Drawing.Size(200, 20);
			this._dateLog.TabIndex = 1;
			this._dateLog.ValueChanged += new System.EventHandler(this.OnShowDate);
			// 
			// _gridLog
			// 
			this._gridLog.Columns.Add("Date", 80, System.Windows.Forms.HorizontalAlignment.Left);
			this._gridLog.Columns.Add("Time", 70, System.Windows.Forms.HorizontalAlignment.Left);
			this._gridLog.Columns.Add("Name", 130, System.Windows.Forms.HorizontalAlignment.Left);
			this._gridLog.Columns.Add("Number", 110, System.Windows.Forms.HorizontalAlignment.Left);
			this._gridLog.Columns.Add("Status", 150, System.Windows.Forms.HorizontalAlignment.Left);
			this._gridLog.ContextMenu = this._menuGrid;
			this._gridLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this._gridLog.Location = new System.Drawing.Point(0, 32);
			this._gridLog.Name = "_gridLog";
			this._gridLog.Size = new System.Drawing.Size(552, 310);
			this._gridLog.TabIndex = 1;
			// 
			// _menuGrid
			// 
			this._menuGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this._menuitemBlockName,
				this._menuitemBlockNmbr});
			// 
			// _menuitemBlockName
			// 
			this._menuitemBlockName.Index = 0;
			this._menuitemBlockName.Text = "Block This Name";
			// 
			// _menuitemBlockNmbr
			// 
			this._menuitemBlockNmbr.Index = 1;
			this._menuitemBlockNmbr.Text = "Block This Number";
			// 
			// _pageNmbrs
			// 
			this._pageNmbrs.Controls.Add(this._labelNmbrsTrial);
			this._pageNmbrs.Controls.Add(this._txtNmbrs);
			this._pageNmbrs.Controls.Add(this._labelNmbrs);
			this._pageNmbrs.Location = new System.Drawing.Point(4, 22);
			this._pageNmbrs.Name = "_pageNmbrs";
			this._pageNmbrs.Size = new System.Drawing.Size(552, 342);
			this._pageNmbrs.TabIndex = 3;
			this._pageNmbrs.Text = "Numbers";
			// 
			// _labelNmbrs
			// 
			this._labelNmbrs.Location = new System.Drawing.Point(8, 8);
			this._labelNmbrs.Name = "_labelNmbrs";
			this._labelNmbrs.Size = new System.Drawing.Size(536, 16);
			this._labelNmbrs.TabIndex = 0;
			this._labelNmbrs.Text = "Block callers whose number begins with one of these, one a line:";
			// 
			// _txtNmbrs
			// 
			this._txtNmbrs.AcceptsReturn = true;
			this._txtNmbrs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._txtNmbrs.Location = new System.Drawing.Point(8, 28);
			this._txtNmbrs.Multiline = true;
			this._txtNmbrs.Name = "_txtNmbrs";
			this._txtNmbrs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._txtNmbrs.Size = new System.Drawing.Size(536, 282);
			this._txtNmbrs.TabIndex = 1;
			this._txtNmbrs.TextChanged += new System.EventHandler(this.UpdateNmbrs);
			// 
			// _labelNmbrsTrial
			// 
			this._labelNmbrsTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._labelNmbrsTrial.Location = new System.Drawing.Point(8, 318);
			this._labelNmbrsTrial.Name = "_labelNmbrsTrial";
			this._labelNmbrsTrial.Size = new System.Drawing.Size(536, 16);
			this._labelNmbrsTrial.TabIndex = 2;
			this._labelNmbrsTrial.Text = "The trial version blocks the first five numbers of the list only.";
			// 
			// _menuWindow
			// 
			this._menuWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this._menuitemUnlock,
				this._menuitemExit});
			// 
			// _menuitemUnlock
			// 
			this._menuitemUnlock.Index = 0;
			this._menuitemUnlock.Text = "Buy CallZap...";
			// 
			// _menuitemExit
			// 
			this._menuitemExit.Index = 1;
			this._menuitemExit.Text = "Exit";
			// 
			// MainForm3
			// 
			this.ClientSize = new System.Drawing.Size(560, 432);
			this.ContextMenu = this._menuWindow;
			this.Controls.Add(this._tabControlMain);
			this.Controls.Add(this._panelBottom);
			this.Controls.Add(this._panelTop);
			this.Name = "MainForm3";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "CallZap";
			this.Load += new System.EventHandler(this.OnLoad);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.Resize += new System.EventHandler(this.OnResize);
			this.Resize += new System.EventHandler(this.OnTrayClose);
			this.Move += new System.EventHandler(this.OnMove);
			((System.ComponentModel.ISupportInitialize)(this._portNumber)).EndInit();
			this._panelTop.ResumeLayout(false);
			this._panelBottom.ResumeLayout(false);
			this._tabControlMain.ResumeLayout(false);
			this._pageStatus.ResumeLayout(false);
			this._pageNames.ResumeLayout(false);
			this._pageLog.ResumeLayout(false);
			this._panelLogTop.ResumeLayout(false);
			this._pageNmbrs.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hiding the tab strip leaves the top buttons as the only way to switch pages. Assigning
		/// Lines raises TextChanged, so UpdateNames and UpdateNmbrs rebuild the Config lists from
		/// the boxes. The log is clipped to the configured history before the Change subscription.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e) {
			_tabControlMain.HideTabsMode = Selralix.Magic.Controls.TabControl.HideTabsModes.HideAlways;
			_txtNames.Lines = Config.Instance.NameList.ToArray();
			_txtNmbrs.Lines = Config.Instance.NmbrList.ToArray();
			CallLog.Current.Clip(Config.Instance.CallLogHistory);
			CallLog.Current.Change += new CollectionChangedDelegate(this.UpdateCallLog);
			this._controller.StatusChanged += new StatusChangeDelegate(this.OnStatusChange);
			// Events report only later changes, so the grid and status line are filled once here
			// from the current state.
			this.UpdateCallLog();
			this.OnStatusChange(this._controller.CurrentStatus);
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			AssemblyCopyrightAttribute[] myCopyrights = (AssemblyCopyrightAttribute[])myAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			_labelAbout.Text = myCopyrights[0].Copyright;
			BringToFront();
		}

		/// <summary>
		/// Saves the window state and _normalBounds without cancelling the close. For a maximized
		/// window the saved bounds are the ones it had before maximizing.
		/// </summary>
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e) {
			Config.Instance.FrmCallZapMaximized = (this.WindowState == System.Windows.Forms.FormWindowState.Maximized);
			Config.Instance.FrmCallZapTop = _normalBounds.Top;
			Config.Instance.FrmCallZapLeft = _normalBounds.Left;
			Config.Instance.FrmCallZapWidth = _normalBounds.Width;
			Config.Instance.FrmCallZapHeight = _normalBounds.Height;
		}

		/// <summary>
		/// Rebuilds the grid in place, keeping only entries whose date matches the picker. Matching
		/// entries overwrite existing rows in order, new rows are appended when the grid is short,
		/// and surplus rows are removed from the end. For example, a grid of 5 rows and 3 matching
		/// entries gets rows 0 to 2 overwritten, then 2 rows removed.
		/// </summary>
		public void UpdateCallLog() {
			// Cleared first because the rows under the selection are about to be replaced or
			// removed.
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
			// Runs count-minus-grid-size times, so it does nothing when the grid holds exactly the
			// matching entries.
			for (int k = this._gridLog.Count - count; k > 0; k--) {
				this._gridLog.RemoveRow(this._gridLog.Count - 1);
			}
		}

		/// <summary>
		/// Only Normal and Error change the color; any other status type keeps the previous color
		/// but still updates the text.
		/// </summary>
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

		/// <summary>
		/// Paints a vertical gradient in 2-pixel bands, starting light blue and moving toward
		/// white. The per-band step is doubled because a band covers two rows. For a client height
		/// of 432 the red step is 2*(255-130)/432, about 0.579, so after 216 bands red reaches
		/// about 255.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent) {
			// scale factor for linear gradient
			float factor;
			int height = this.ClientSize.Height;
			int width = this.ClientSize.Width;
			// crude gradient code
			Color colorOF = Color.FromArgb(130, 170, 255);
			Color colorON = Color.FromArgb(255, 255, 255);
			factor = 2.0F * (colorON.R - colorOF.R) / height;
			float grnfactor = 2.0F * (colorON.G - colorOF.G) / height;
			float blufactor = 2.0F * (colorON.B - colorOF.B) / height;
			float red = colorOF.R;
			float grn = colorOF.G;
			float blu = colorOF.B;
			for (int i = 0; i <= height; i = i + 2) {
				// Create a small rectengle in color and shift to paint the background.
				using (SolidBrush brush = new SolidBrush(Color.FromArgb((int) red, (int) grn, (int) blu)))
					pevent.Graphics.FillRectangle(brush,-1, i - 1, width + 1, 2);
				red += factor;
				grn += grnfactor;
				blu += blufactor;
			}
		}

		/// <summary>
		/// Records bounds only in the normal state, so maximizing or minimizing leaves the last
		/// restorable bounds in place.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e) {
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal) {
				_normalBounds.X = this.Left;
				_normalBounds.Y = this.Top;
				_normalBounds.Width = this.ClientSize.Width;
				_normalBounds.Height = this.ClientSize.Height;
			}
		}

		/// <summary>
		/// Second Resize handler. Minimizing the window closes the form, which runs OnClosing and
		/// saves its bounds.
		/// </summary>
		private void OnTrayClose(object sender, System.EventArgs e) {
			if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				this.Close();
		}

		/// <summary>
		/// Same recording as OnResize, because moving a window does not raise Resize.
		/// </summary>
		private void OnMove(object sender, System.EventArgs e) {
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal) {
				_normalBounds.X = this.Left;
				_normalBounds.Y = this.Top;
				_normalBounds.Width = this.ClientSize.Width;
				_normalBounds.Height = this.ClientSize.Height;
			}
		}

		/// <summary>
		/// Runs on every text change and replaces the whole Config name list with the box's lines,
		/// so the box is the only source of the list while the form is open.
		/// </summary>
		private void UpdateNames(object sender, System.EventArgs e) {
			Config.Instance.NameList.Clear();
			Config.Instance.NameList.AddRange(_txtNames.Lines);
		}

		private void UpdateNmbrs(object sender, System.EventArgs e) {
			Config.Instance.NmbrList.Clear();
			Config.Instance.NmbrList.AddRange(_txtNmbrs.Lines);
		}

		/// <summary>
		/// The trial flag is cleared only when the purchase call reports success; OnUpdateLocked
		/// then hides the unlock item and trial labels on its next update.
		/// </summary>
		private void OnUnlock(object sender, System.EventArgs e) {
			if (SellerActivation.PurchaseSerial())
				MainForm2.IsTrial = false;
		}

		private void OnUpdateLocked(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Visible = MainForm2.IsTrial;
			_labelNamesTrial.Visible = MainForm2.IsTrial;
			_labelNmbrsTrial.Visible = MainForm2.IsTrial;
		}

		private void OnActionExit(object sender, System.EventArgs e) {
			// Only sets the controller's Stopping flag; this handler does not close the form
			// itself.
			MainForm2.Instance.Stopping = true;
		}

		private void OnCheckModem(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// The check box has AutoCheck off, so this toggle in Config is the only change, and
		/// OnUpdateBlockUnknown shows it on the next update.
		/// </summary>
		private void OnActionBlockUnknown(object sender, System.EventArgs e) {
			Config.Instance.BlockUnknown = !Config.Instance.BlockUnknown;
		}

		private void OnUpdateBlockUnknown(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Checked = Config.Instance.BlockUnknown;
		}

		private void OnActionBlockPrivate(object sender, System.EventArgs e) {
			Config.Instance.BlockPrivate = !Config.Instance.BlockPrivate;
		}

		private void OnUpdateBlockPrivate(object sender, System.EventArgs e) {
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
			// The help page is expected in a help folder next to the executable; OnUpdateHelp
			// disables the action when that file is missing.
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

		private void OnShowStatus(object sender, System.EventArgs e) {
			// Page indexes 0 to 3 follow the order the pages were added: status, names, log,
			// numbers.
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[0];
			this._butNames.ButtonDown = false;
			this._butLog.ButtonDown = false;
		}

		private void OnUpdateShowStatus(object sender, System.EventArgs e) {
			// Each Update handler keeps its button pressed only while its page is selected, so the
			// buttons behave like a radio group.
			this._butStatus.ButtonDown = (this._tabControlMain.SelectedTab == this._tabControlMain.TabPages[0]);
		}

		private void OnShowNames(object sender, System.EventArgs e) {
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[1];
		}

		private void OnUpdateShowNames(object sender, System.EventArgs e) {
			this._butNames.ButtonDown = (this._tabControlMain.SelectedTab == this._tabControlMain.TabPages[1]);
		}

		private void OnShowLog(object sender, System.EventArgs e) {
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[2];
		}

		private void OnUpdateShowLog(object sender, System.EventArgs e) {
			this._butLog.ButtonDown = (this._tabControlMain.SelectedTab == this._tabControlMain.TabPages[2]);
		}

		private void OnSelectDate(object sender, System.EventArgs e) {
		}

		private void OnShowDate(object sender, System.EventArgs e) {
			this.UpdateCallLog();
		}

		private void OnUpdateShowDate(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Takes the Name column (index 2) of the selected log row and appends it as a new line
		/// unless an identical line exists; the match is exact and case-sensitive. The action is
		/// disabled with no selection, so the row is expected to be non-null. Appending raises
		/// TextChanged, which saves the list to Config.
		/// </summary>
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

		/// <summary>
		/// Same as OnAddName, but for the Number column (index 3) and the numbers box.
		/// </summary>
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

		private void OnShowNmbrs(object sender, System.EventArgs e) {
			this._tabControlMain.SelectedTab = this._tabControlMain.TabPages[3];
		}

		private void OnUpdateShowNmbrs(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Uses the machine-wide Run key when it can be opened for writing; otherwise it falls back
		/// to creating or opening the per-user key. Because AutoCheck is off, Checked still shows
		/// the state before the click: a checked box deletes the application's value, and an
		/// unchecked one writes the executable path.
		/// </summary>
		private void OnAutoRun(object sender, System.EventArgs e) {
			RegistryKey AppRegKey = null;
			try {
				// Without write access this either returns null or throws, and both cases lead to
				// the per-user fallback.
				AppRegKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
			} catch {
				AppRegKey=null;
			}
			if (AppRegKey==null) {
				try {
					AppRegKey = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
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

		/// <summary>
		/// Looks in the same keys, in the same order, as OnAutoRun, so the check box shows the key
		/// that a click would change. When neither key opens, Checked is left unchanged.
		/// </summary>
		private void OnUpdateAutoRun(object sender, System.EventArgs e) {
			RegistryKey AppRegKey = null;
			try {
				AppRegKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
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

		/// <summary>
		/// Rewrites the trial label text on every update cycle, but only while the trial flag is
		/// set; the count picks the singular or plural word.
		/// </summary>
		private void OnUpdateTrial(object sender, System.EventArgs e) {
			if (MainForm2.IsTrial) {
				int days = TrialLicense.GetRemainingDays(15);
				string s;
				if (days == 1)
					s = " second";
				else
					s = " seconds";
				this._actionTrial.Text = days.ToString() + s + " since last call, system is active.";
			}
		}

		private void OnManualPort(object sender, System.EventArgs e) {
			// The box has AutoCheck on, so its tick changes itself while this toggles Config; both
			// start equal because the constructor copies Config into Checked.
			Config.Instance.ManualPort = !Config.Instance.ManualPort;
			MainForm2.Instance.Monitoring = true;
		}

		private void OnSetPortNumberQ(object sender, System.EventArgs e) {
		}

		private void OnSetPortNumber(object sender, System.EventArgs e) {
			// The control's range is 1 to 9 with whole steps, so the cast keeps the exact value.
			Config.Instance.Port = (int)this._portNumber.Value;
			MainForm2.Instance.Monitoring = true;
		}

		private void OnUpdateSetPortNumber(object sender, System.EventArgs e) {
			((Selralix.Controls.Action)sender).Enabled = Config.Instance.ManualPort;
		}

	}

	public class MyBindingManager {
	}
}
