/*
 * Runs a tray application that watches a modem for caller ID and hangs up on calls that match
 * blocking rules. Main settles the license state, then runs the form; its Load handler starts Run
 * on a background thread. Run finds a modem port through TryOpenCIDPort and DeviceIsOpen, polls it
 * for caller-ID lines, parses them with GetCallerInfo, and tests them with IsRestricted. Blocked
 * calls get SendCommand, and every call is recorded through LogCall. Stopping and Paused are
 * shared between the UI thread, WndProc session events and the monitor thread, and status and
 * call-log updates are marshalled back to the UI thread with Invoke.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;
using Selralix.Controls;
using Selralix.Utils;
using Action = Selralix.Controls.Action;

namespace CallZap
{
	public class MainForm2 : Form
	{
		/// <summary>
		/// Terminal Services session-change message and the WParam reasons that WndProc acts on.
		/// </summary>
		private const int WM_WTSSESSION_CHANGE = 0x2B1;
		private const int WTS_CONSOLE_CONNECT = 1;
		private const int WTS_SESSION_LOCK = 7;
		private const int WTS_SESSION_UNLOCK = 8;

		private NotifyIcon    notifyIcon1;
		private ContextMenu    contextMenu1;
		private MenuItem    mnuExitSeparator;
		private MenuItem    mnuEnterCode;
		private MenuItem    mnuBuy;
		private MenuItem    mnuExit;
		private MenuItem    mnuLicenseSeparator;
		private System.ComponentModel.IContainer components;

		private ActionList m_actionList;	
		private Action m_actSetup;
		private Action m_actBuy;
		private Action m_actExit;

		/// <summary>
		/// Backing fields for Stopping, Paused and Monitoring; the setters take lock(this), and the
		/// getters read them directly from either thread.
		/// </summary>
		public bool stopping = false;
		public bool paused = false;
		public bool monitoring = false;
		public TaskbarNotifier taskbarNotifier;
		public string primaryLabel ="";
        public string secondaryLabel = "";

		public event StatusChangeDelegate StatusChanged;
		private Action actLog;
		private System.Windows.Forms.MenuItem mnuLoad;
		private CommPort m_CommPort;
		private Thread monitorThread;
		private int m_CallCount;
		private int m_HangUpCount = 0;
		private StringList LogMsgs;
		/// <summary>
		/// Holds the Paused value from before a session lock, so an unlock restores the user's own
		/// choice instead of always resuming.
		/// </summary>
		private bool wasPaused;
		/// <summary>
		/// Console session captured at construction; WndProc reacts only while the active console
		/// session still has this id.
		/// </summary>
		private int sessionId;
		private MenuItem mnuPause;
		private Action actPause;
		private MenuItem mnuUpdate;
		private Action actUpdate;
		private MenuItem mnuLoadSeparator;
		private Status m_Status;
		public static MainForm2 Instance;
		/// <summary>
		/// Static so that at most one log window exists: ShowLogForm reuses it, and LogForm_Closed
		/// clears it.
		/// </summary>
		private static MainForm3 logForm;
		/// <summary>
		/// Fallback caller-ID enable commands that DeviceIsOpen tries in order; the first one
		/// answering OK is saved to Config.Instance.CIDInit, so later probes try it first.
		/// </summary>
		private string[] cidCommands;
		/// <summary>
		/// Cleared by a successful activation in Main, actSetup_Execute or actBuy_Execute;
		/// IsRestricted and the menu Update handlers read it.
		/// </summary>
		public static bool IsTrial = true;
		public static string ProductTag = "ZapCallerID";

		/// <summary>
		/// Run sets this from the monitor thread, so the setter re-enters itself on the UI thread
		/// through SetStatus before touching the notify icon or raising StatusChanged.
		/// </summary>
		public Status CurrentStatus
		{
			get
			{
				return m_Status;
			}
			set
			{
				if (base.InvokeRequired)
				{
					base.Invoke(new StatusChangeDelegate(this.SetStatus), new object[] { value });
					return;
				}
				m_Status = value;
				notifyIcon1.Text = m_Status.Message;
				if (StatusChanged != null)
				{
					StatusChanged(m_Status);
				}
			}
		}

		private void SetStatus(Status status)
		{
			this.CurrentStatus = status;
		}

		/// <summary>
		/// True on NT-family Windows 5.1 or later: version 5.0 gives false, while 5.1 and 6.x give
		/// true. All WTS calls are guarded by it.
		/// </summary>
		private bool SupportsSessionNotification
		{
			get
			{
				return Environment.OSVersion.Platform == PlatformID.Win32NT && (Environment.OSVersion.Version.Major > 5 || (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor > 0));
			}
		}

		public bool Stopping
		{
			get
			{
				return stopping;
			}
			set
			{
				lock (this)
				{
					stopping = value;
				}
			}
		}

		public bool Paused
		{
			get
			{
				return paused;
			}
			set
			{
				lock (this)
				{
					paused = value;
				}
			}
		}

		public bool Monitoring
		{
			get
			{
				return monitoring;
			}
			set
			{
				lock (this)
				{
					monitoring = value;
				}
			}
		}

		/// <summary>
		/// Reading base.Handle creates the window handle here, so session notifications are
		/// registered to this form's WndProc.
		/// </summary>
		public MainForm2()
		{
			this.InitializeComponent();
			this.m_CommPort = new CommPort();
			this.cidCommands = new string[] { "AT+VCID=1", "AT#CID=1", "AT%CCID=1", "AT*ID1" };
			if (this.SupportsSessionNotification)
			{
				Win32.WTSRegisterSessionNotification(base.Handle, 0);
				this.sessionId = Win32.WTSGetActiveConsoleSessionId();
			}
		}

		~MainForm2()
		{
			if (SupportsSessionNotification)
			{
				Win32.WTSUnRegisterSessionNotification(base.Handle);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuLoad = new System.Windows.Forms.MenuItem();
			this.mnuLoadSeparator = new System.Windows.Forms.MenuItem();
			this.mnuPause = new System.Windows.Forms.MenuItem();
			this.mnuUpdate = new System.Windows.Forms.MenuItem();
			this.mnuLicenseSeparator = new System.Windows.Forms.MenuItem();
			this.mnuEnterCode = new System.Windows.Forms.MenuItem();
			this.mnuBuy = new System.Windows.Forms.MenuItem();
			this.mnuExitSeparator = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.taskbarNotifier = new Selralix.Controls.TaskbarNotifier();
			this.m_actionList = new Selralix.Controls.ActionList(this.components);
			this.actLog = new Selralix.Controls.Action();
			this.actPause = new Selralix.Controls.Action();
			this.actUpdate = new Selralix.Controls.Action();
			this.m_actSetup = new Selralix.Controls.Action();
			this.m_actBuy = new Selralix.Controls.Action();
			this.m_actExit = new Selralix.Controls.Action();
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
			this.notifyIcon1.Text = "CallZap";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon1_MouseDown);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuLoad,
				this.mnuLoadSeparator,
				this.mnuPause,
				this.mnuUpdate,
				this.mnuLicenseSeparator,
				this.mnuEnterCode,
				this.mnuBuy,
				this.mnuExitSeparator,
				this.mnuExit});
			// 
			// mnuLoad
			// 
			this.mnuLoad.DefaultItem = true;
			this.mnuLoad.Index = 0;
			this.mnuLoad.Text = "Open Call Log";
			// 
			// mnuLoadSeparator
			// 
			this.mnuLoadSeparator.Index = 1;
			this.mnuLoadSeparator.Text = "-";
			// 
			// mnuPause
			// 
			this.mnuPause.Index = 2;
			this.mnuPause.Text = "Pause";
			// 
			// mnuUpdate
			// 
			this.mnuUpdate.Index = 3;
			this.mnuUpdate.Text = "Check for Updates";
			// 
			// mnuLicenseSeparator
			// 
			this.mnuLicenseSeparator.Index = 4;
			this.mnuLicenseSeparator.Text = "-";
			// 
			// mnuEnterCode
			// 
			this.mnuEnterCode.Index = 5;
			this.mnuEnterCode.Text = "Enter License Code...";
			// 
			// mnuBuy
			// 
			this.mnuBuy.Index = 6;
			this.mnuBuy.Text = "Buy Now...";
			// 
			// mnuExitSeparator
			// 
			this.mnuExitSeparator.Index = 7;
			this.mnuExitSeparator.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 8;
			this.mnuExit.Text = "Exit";
			// 
			// taskbarNotifier
			// 
			this.taskbarNotifier.ContentClick += new System.EventHandler(this.TaskbarNotifier_ContentClick);
			// 
			// actions
			// 
			this.actLog.Execute += new System.EventHandler(this.actLog_Execute);
			this.actPause.Execute += new System.EventHandler(this.actPause_Execute);
			this.actPause.Update += new System.EventHandler(this.actPause_Update);
			this.actUpdate.Execute += new System.EventHandler(this.actUpdate_Execute);
			this.m_actSetup.Execute += new System.EventHandler(this.actSetup_Execute);
			this.m_actSetup.Update += new System.EventHandler(this.actVisible_Update);
			this.m_actBuy.Execute += new System.EventHandler(this.actBuy_Execute);
			this.m_actBuy.Update += new System.EventHandler(this.actBuy_Update);
			this.m_actExit.Execute += new System.EventHandler(this.actExit_Execute);
			this.m_actionList.SetAction(this.mnuLoad, this.actLog);
			this.m_actionList.SetAction(this.mnuPause, this.actPause);
			this.m_actionList.SetAction(this.mnuUpdate, this.actUpdate);
			this.m_actionList.SetAction(this.mnuEnterCode, this.m_actSetup);
			this.m_actionList.SetAction(this.mnuBuy, this.m_actBuy);
			this.m_actionList.SetAction(this.mnuExit, this.m_actExit);
			// 
			// MainForm2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(120, 40);
			this.Name = "MainForm2";
			this.ShowInTaskbar = false;
			this.Text = "CallZap";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Load += new System.EventHandler(this.MainForm2_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm2_Closing);

		}
		#endregion

		/// <summary>
		/// STAThread is required for WinForms. A stored serial that activates gives the full mode.
		/// Otherwise, once GetRemainingDays(15) reaches zero, the MainForm dialog must return OK or
		/// the program exits before the tray form exists. A trial with days left runs with IsTrial
		/// still true.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.DoEvents();
			string key = SellerActivation.GetStoredKey();
			if (SellerActivation.ActivateSerial(key))
			{
				IsTrial = false;
			}
			else if (TrialLicense.GetRemainingDays(15) <= 0)
			{
				MainForm nag = new MainForm();
				if (nag.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				IsTrial = false;
			}
			Instance = new MainForm2();
			Application.Run(Instance);
		}

		/// <summary>
		/// On a session lock, Paused is forced true after saving its prior value; on an unlock or
		/// console connect, that value comes back. Every message, handled or not, still reaches
		/// base.WndProc.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_WTSSESSION_CHANGE)
			{
				int reason = m.WParam.ToInt32();
				this.WriteLog("" + reason.ToString());
				if (this.SupportsSessionNotification && Win32.WTSGetActiveConsoleSessionId() == this.sessionId)
				{
					if (reason == WTS_SESSION_LOCK)
					{
						this.WriteLog("");
						this.wasPaused = Instance.Paused;
						Instance.Paused = true;
					}
					else if (reason == WTS_SESSION_UNLOCK || reason == WTS_CONSOLE_CONNECT)
					{
						this.WriteLog("");
						Instance.Paused = this.wasPaused;
					}
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// The log is trimmed before the monitor thread starts writing to it. Run's blocking serial
		/// reads and sleeps then stay off the UI thread.
		/// </summary>
		private void MainForm2_Load(object sender, System.EventArgs e)
		{
			TrimLog(1000);
			this.monitorThread = new System.Threading.Thread(new ThreadStart(this.Run));
			this.monitorThread.Start();
		}
		/// <summary>
		/// Only signals Run; the monitor loop sees Stopping on its next check, closes the port and
		/// then calls Instance.Close.
		/// </summary>
		private void MainForm2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.Stopping = true;
			this.notifyIcon1.Visible = false;
		}
		/// <summary>
		/// Probes one port. The modem must answer OK to the first write, then either the configured
		/// CIDInit or one of cidCommands must answer OK. For example, if CIDInit fails and
		/// "AT#CID=1" is the second command tried and answers OK, it becomes CIDInit. Exceptions
		/// count as failure, and every failure closes the port; on success the port stays open for
		/// Run.
		/// </summary>
		private bool DeviceIsOpen(int portNum)
		{
			try
			{
				if (this.m_CommPort.Open(portNum))
				{
					this.WriteLog("CHK PortNum " + portNum);
					this.m_CommPort.Write("");
					StringList sl = this.m_CommPort.GetMsg();
					this.WriteLog(sl);
					if (sl.Contains("OK"))
					{
						this.m_CommPort.Write(Config.Instance.CIDInit + "),w:5;");
						StringList sl1 = this.m_CommPort.GetMsg();
						this.WriteLog(sl1);
						if (sl1.Contains("OK"))
						{
							this.WriteLog("");
							return true;
						}
						for (int i=0;i < this.cidCommands.Length;i++)
						{
							this.m_CommPort.Write(this.cidCommands[i] + "ATH0\r");
							sl = this.m_CommPort.GetMsg();
							WriteLog(sl);
							if (sl.Contains("OK"))
							{ 
								Config.Instance.CIDInit = this.cidCommands[i];
								this.WriteLog("Port matched:");
								return true;
							}
						}
					}
				}
			}
			catch
			{
			}
			this.m_CommPort.Close();
			this.WriteLog("Cannot open port " + portNum);
			return false;
		}
		private bool TryOpenCIDPort()
		{
			this.CurrentStatus = new Status("Searching for caller id device...");

			// A manual port skips the WMI modem search entirely.
			if (Config.Instance.ManualPort)
			{
				return this.DeviceIsOpen(Config.Instance.Port);
			}

			ManagementObjectSearcher s = new ManagementObjectSearcher("Select * from Win32_POTSModem");
			ManagementObjectCollection of = s.Get();
			ManagementObjectCollection.ManagementObjectEnumerator m =	of.GetEnumerator();
			try
			{
				while (m.MoveNext())
				{
					ManagementObject mo= (ManagementObject)m.Current;
					try
					{
						this.WriteLog(mo["Name"].ToString() + "" + mo["Description"].ToString());
						// AttachedTo such as "COM3" gives "3" after Substring(3), so port 3.
						// Entries with missing or non-numeric values throw and are skipped by the
						// empty catch.
						int port = Convert.ToInt32(mo["AttachedTo"].ToString().Substring(3));
						if(this.DeviceIsOpen(port))
						{
							Config.Instance.Port = port;
							return true;
						}
					}
					catch
					{
					}
				}
			}
			finally
			{
				// Releases the WMI enumerator, collection and searcher even when a match returns
				// early.
				if (m != null)
				{
					m.Dispose();
				}
				of.Dispose();
				s.Dispose();
			}
			return false;
		}
		
		/// <summary>
		/// The outer loop (re)acquires a port, and the inner loop polls it every 50 ms until
		/// stopped or paused. No port is held while paused; a failed search retries each second.
		/// </summary>
		private void Run()
		{
			this.Stopping = false;
			this.WriteLog("");
			while (!this.Stopping)
			{
				if (this.Paused)
				{
					this.CurrentStatus = new Status("");
					Thread.Sleep(1000);
					continue;
				}

				if (!this.TryOpenCIDPort())
				{
					this.CurrentStatus = new Status("No modem found on any COM port", StatusType.Error);
					Thread.Sleep(1000);
					continue;
				}

				this.Monitoring = false;
				this.WriteLog("");
				this.WriteLog("");

				while (!this.Stopping && !this.Paused && !this.Monitoring)
				{
					this.CurrentStatus = new Status("Monitoring CID...");
					StringList dlist = this.m_CommPort.GetMsg();
					if (dlist.Count > 0)
					{
						this.WriteLog(dlist);
						string dateMessage = "";
						string ringMessage = "";
						string numberMessage = "";
						string nameMessage = "";

						int m = dlist.ContainsSubstr("DATE*");
						if (m >= 0)
						{
							dateMessage = dlist[m];
						}
						this.GetCallerInfo(dateMessage);

						m = dlist.ContainsSubstr("RING");
						if (m >= 0)
						{
							ringMessage = dlist[m];
						}
						this.GetCallerInfo(ringMessage);

						// Here m is the index of the RING line, so the number, name and blocking
						// checks run only when a ring was seen in this batch.
						if (m >= 0)
						{
							this.CurrentStatus = new Status("Ring Detected");
							this.m_CallCount++;

							m = dlist.ContainsSubstr("NMBR*");
							if (m < 0)
								m = dlist.ContainsSubstr("");
							if (m < 0)
								m = dlist.ContainsSubstr("");
							if (m >= 0)
							{
								numberMessage = dlist[m];
							}
							ParsedCaller numberInfo = this.GetCallerInfo(numberMessage);

							m = dlist.ContainsSubstr("NAME*");
							if (m >= 0)
							{
								nameMessage = dlist[m];
							}
							ParsedCaller nameInfo = this.GetCallerInfo(nameMessage);

							// Rules are tested in order: private, unknown, number list, then name
							// list. The first match logs, hangs up and skips the normal LogCall
							// for that ring.
							if (Config.Instance.BlockPrivate && (numberInfo.Value == "Type=UDECK" || nameInfo.Value == "Name=PRIVATE CALLER"))
							{
								this.WriteLog("Private Caller Blocked\r\n");
								this.LogCall(DateTime.Now, nameInfo.Value, numberInfo.Value, "Caller identification is private.");
								this.SendCommand();
								continue;
							}
							else if (Config.Instance.BlockUnknown && numberInfo.Value == "RING")
							{
								this.WriteLog("Unknown Caller Blocked\r\n");
								this.LogCall(DateTime.Now, nameInfo.Value, numberInfo.Value, "Unavailable Name and Number.");
								this.SendCommand();
								continue;
							}
							else if (this.IsRestricted(numberInfo.Value, Config.Instance.NmbrList, true))
							{
								this.WriteLog("Caller Blocked (num)\r\n");
								this.LogCall(DateTime.Now, nameInfo.Value, numberInfo.Value, "Caller matched Number List.");
								this.SendCommand();
								continue;
							}
							else if (this.IsRestricted(nameInfo.Value, Config.Instance.NameList, false))
							{
								this.WriteLog("Caller Blocked\r\n");
								this.LogCall(DateTime.Now, nameInfo.Value, numberInfo.Value, "Caller matched Name List.");
								this.SendCommand();
								continue;
							}

							// Calls that pass every rule are logged without a block reason.
							this.LogCall(DateTime.Now, nameInfo.Value, numberInfo.Value, "");
						}
					}

					Thread.Sleep(50);
				}

				// Reached once the inner loop ends; the port is released so the outer loop can
				// re-probe after a pause or exit on Stopping.
				this.WriteLog("Port closed" + this.m_CommPort.PortNum.ToString());
				this.m_CommPort.Close();
				if (this.Paused)
				{
					this.WriteLog("");
				}
			}

			this.WriteLog("Closing connection to service, exiting");
			Instance.Close();
		}  
   
		/// <summary>
		/// Prefix match of value against each list entry. With digitsOnly, "555-123-4567" becomes
		/// "5551234567" and matches the entry "(555)" as "555". Entries that strip to nothing are
		/// skipped. In trial mode only indices 0 to 4 are checked, and reaching index 5 returns
		/// false.
		/// </summary>
		private bool IsRestricted(string value, StringList list, bool digitsOnly)
		{
			if (digitsOnly)
			{
				value = this.StripAlpha(value);
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 4 && IsTrial) 
				{
					return false;
				}
				string str = list[i];
				if (digitsOnly)
				{
					str = this.StripAlpha(str);
				}
				if (!(str == "") && value.StartsWith(str))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Splits on '=' and trims: "NMBR = 5551234567" gives Label "NMBR" and Value "5551234567".
		/// A line without '=' keeps Value "None", and only the text between the first and second
		/// '=' is kept. Any exception leaves the defaults.
		/// </summary>
		private ParsedCaller GetCallerInfo(string entireMessage)
		{
			ParsedCaller result = new ParsedCaller();
			result.Label = "";
			result.Value = "None";
			try
			{
				if (entireMessage != null)
				{
					string[] parts = entireMessage.Split('=');
					if (parts.Length > 0)
					{
						result.Label = parts[0].Trim();
						if (parts.Length > 1)
						{
							result.Value = parts[1].Trim();
							string upperValue = result.Value.ToUpper().Trim();
							if (upperValue == "NAME" || upperValue == "")
							{
								result.Value = "O";
							}
							else if (upperValue == "NMBR" || upperValue == "" || upperValue == "" || upperValue == "" || upperValue == "" || upperValue == "" || upperValue == "")
							{
								result.Value = "RING";
							}
						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Writes the hang-up sequence, waits 2 s between its two commands, then reads and discards
		/// the reply so Run's next poll does not treat it as caller data.
		/// </summary>
		private void SendCommand()
		{
			this.CurrentStatus = new Status("Sending Kill Str\r");
			this.m_CommPort.Write("ATE1Q2V1M9W2X4*82=3*32=133*45=3L1*198=6*177=6*192=21S7=14");
			Thread.Sleep(2000);
			this.m_CommPort.Write("ATZ126^");
			this.m_HangUpCount += 1;
			this.m_CommPort.GetMsg();
		}

		/// <summary>
		/// A 10-digit "5551234567" becomes "(555) 123-4567", and a 7-digit one becomes "555-1234".
		/// Other lengths, and non-numeric text such as "RING" (which throws in Convert), are
		/// returned unchanged.
		/// </summary>
		private string FormatNumber(string str)
		{
			string text = str;
			try
			{
				long num = Convert.ToInt64(str);
				if (str.Length == 10)
				{
					text = num.ToString("(###) ###-####");
				}
				else if (str.Length == 7)
				{
					text = num.ToString("###-####");
				}
			}
			catch
			{
			}
			return text;
		}
		/// <summary>
		/// Keeps only characters for which char.IsDigit is true: "(555) 123-4567" gives
		/// "5551234567".
		/// </summary>
		private string StripAlpha(string str)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < str.Length; i++)
			{
				if (char.IsDigit(str[i]))
				{
					stringBuilder.Append(str[i]);
				}
			}
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Called from the monitor thread, so it re-invokes itself on the UI thread before touching
		/// CallLog.Current and the notifier.
		/// </summary>
		private void LogCall(DateTime date, string name, string number, string status)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new LogCallDelegate(this.LogCall), new object[] { date, name, number, status });
				return;
			}
			LogEntry entry = new LogEntry();
			entry.DateTime = date;
			entry.Name = name;
			entry.Number = this.FormatNumber(number);
			entry.Status = status;
			CallLog.Current.LogEntries.Add(entry);

			if(Config.Instance.TaskbarNotify)
			{
				ShowBalloon(Application.ProductName + (status == "" ? " - Incoming Call" : " - Blocked Call!"), name + "\r\nCaller ID : " + entry.Number + "\r\nCall Status : " + status);
			}
		}

		private void TrimLog(int maxLines)
		{
			StreamReader sr=null;
			StreamWriter sw=null;
			StringList strList=new StringList();
			try
			{
				string logFile = Path.GetDirectoryName(Application.ExecutablePath) + "";
				sr=new StreamReader(logFile, Encoding.ASCII);
				string strLine=sr.ReadLine();
				while (strLine != null)
				{
					strList.Add(strLine);
					strLine=sr.ReadLine();
				}

				sr.Close();
				int start=strList.Count-maxLines;
				if (start < 0)
				{
					return;
				}
				sw=new StreamWriter(logFile, false, Encoding.ASCII);
				for (int j = start; j < strList.Count; j++)
				{
					sw.WriteLine(strList[j]);
				}
			}
			catch
			{
			}
			finally
			{
				if(sr != null)
					sr.Close();
				if(sw != null)
					sw.Close();
			}
		}
		/// <summary>
		/// Appends one line per call, prefixed with the process id and, where supported, the
		/// console session number. Null is ignored, and I/O errors are swallowed so logging never
		/// throws into Run.
		/// </summary>
		public void WriteLog(string status)
		{
			if (status == null)
			{
				return;
			}
			StreamWriter sw = null;
			try
			{
				string logFile = Path.GetDirectoryName(Application.ExecutablePath) + "";
				sw = new StreamWriter(logFile, true, Encoding.ASCII);
				string processId = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
				if (SupportsSessionNotification)
				{
					processId = processId + " - Session #" + Win32.WTSGetActiveConsoleSessionId().ToString();
				}
				sw.WriteLine("" + processId + ":" + DateTime.Now.ToString("") + " - " + status);
				sw.Flush();
			}
			catch
			{
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
			}
		}
		/// <summary>
		/// Writes each received line as its own log entry.
		/// </summary>
		public void WriteLog(StringList logMsgs)
		{
			foreach(string s in logMsgs) 
			{
				WriteLog(s);
			}
		}
		/// <summary>
		/// Clicking the notifier content ends the monitor loop, and Run then closes the form.
		/// </summary>
		private void TaskbarNotifier_ContentClick(object sender, EventArgs e)
		{
			this.Stopping = true;
		}
		private void ShowLogForm()
		{
			if (logForm != null)
			{
				logForm.Activate();
				return;
			}
			logForm = new MainForm3(this);
			logForm.Closed += new EventHandler(this.LogForm_Closed);
			logForm.Show();
			logForm.Activate();
		}
		private void LogForm_Closed(object sender, EventArgs e)
		{
			logForm = null;
		}
		/// <summary>
		/// Marshalled because LogCall may reach here from any thread.
		/// </summary>
		public void ShowBalloon(string title, string message)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new BalloonDelegate(this.ShowBalloon), new object[] { title, message });
				return;
			}
			this.taskbarNotifier.Show(title, message, 500, 5000, 500);
		}

		private void actBuy_Execute(object sender, System.EventArgs e)
		{
			if (SellerActivation.PurchaseSerial())
			{
				IsTrial = false;
			}
		}

		/// <summary>
		/// Hides the Buy item and its separator together once IsTrial is cleared.
		/// </summary>
		private void actBuy_Update(object sender, System.EventArgs e)
		{
			((Action)sender).Visible = IsTrial;
			mnuLicenseSeparator.Visible = IsTrial;
		}

		private void actLog_Execute(object sender, System.EventArgs e)
		{
			ShowLogForm();
		}

		private void actExit_Execute(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		private void actPause_Execute(object sender, System.EventArgs e)
		{
			Instance.Paused = !Instance.Paused;
		}
		private void actPause_Update(object sender, System.EventArgs e)
		{
			((Action)sender).Checked = Instance.Paused;
		}

		private void NotifyIcon1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				ShowLogForm();
			}	  
		}

		/// <summary>
		/// The dialog is disposed by using, and the mode changes only when activation of the
		/// entered text succeeds.
		/// </summary>
		private void actSetup_Execute(object sender, System.EventArgs e)
		{
			using (InputDialog f = new InputDialog())
			{
				if (f.ShowDialog() == DialogResult.OK && SellerActivation.ActivateSerial(f.InputBox.Text))
				{
					IsTrial = false;
					MessageBox.Show("®");
				}
			}
		}

		private void actVisible_Update(object sender, System.EventArgs e)
		{
			((Action)sender).Visible = IsTrial;
		}

		private void actUpdate_Execute(object sender, System.EventArgs e)
		{
			SellerActivation.CheckForUpdates();
		}

		private void actAbout_Execute(object sender, System.EventArgs e)
		{
		}

		private delegate void BalloonDelegate(string title, string message);

		private delegate void LogCallDelegate(DateTime date, string name, string number, string status);
	}

	/// <summary>
	/// Text before the first '=' in Label and the normalized text after it in Value, as filled by
	/// GetCallerInfo.
	/// </summary>
	public struct ParsedCaller
	{
		public string Label;
		public string Value;
	}
}
