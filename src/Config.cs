using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Selralix.Utils;

namespace CallZap
{
	[Serializable]
	public class Config
	{
		#region Properties
		/// <summary>
		/// Automatically persist self after every write...
		/// </summary>
		[XmlIgnore()]
		public bool AutoPersist
		{
			get{	return _AutoPersist; }
			set{	_AutoPersist = value; }
		}
		private bool _AutoPersist = false;

		/// <summary>
		/// The most recent Left coordinate of the CallZap form.
		/// </summary>
		[XmlElement()]
		public int FrmCallZapLeft
		{
			get{	return _FrmCallZapLeft; }
			set{	_FrmCallZapLeft = value;
					if(_AutoPersist)
						Save();
			}
		}
		private int _FrmCallZapLeft = 0;

		/// <summary>
		/// The most recent Top coordinate of the CallZap form.
		/// </summary>
		[XmlElement()]
		public int FrmCallZapTop
		{
			get{	return _FrmCallZapTop; }
			set{	_FrmCallZapTop = value;
					if(_AutoPersist)
						Save();
			}
		}
		private int _FrmCallZapTop = 0;

		/// <summary>
		/// The most recent Width of the CallZap form.
		/// </summary>
		[XmlElement()]
		public int FrmCallZapWidth
		{
			get{	return _FrmCallZapWidth; }
			set{	_FrmCallZapWidth = value;
					if(_AutoPersist)
						Save();
			}
		}
		private int  _FrmCallZapWidth = 560;

		/// <summary>
		/// The most recent Height of the CallZap form
		/// </summary>
		[XmlElement()]
		public int FrmCallZapHeight
		{
			get{	return _FrmCallZapHeight; }
			set{	_FrmCallZapHeight = value;
					if(_AutoPersist)
						Save();
			}
		}
		private int _FrmCallZapHeight = 432;

		/// <summary>
		/// If the CallZap form was maximized when last we closed it.
		/// </summary>
		[XmlElement()]
		public bool FrmCallZapMaximized
		{
			get{	return _FrmCallZapMaximized; }
			set{	_FrmCallZapMaximized = value;
					if(_AutoPersist)
						Save();
			}
		}
		private bool _FrmCallZapMaximized = false;

		/// <summary>
		/// If we should force CallZap to use a particular port.
		/// </summary>
		[XmlElement()]
		public bool ManualPort
		{
			get{	return _ManualPort; }
			set{	_ManualPort = value; }
		}
		private	bool _ManualPort = false;

		/// <summary>
		/// The manually selected port number...
		/// </summary>
		[XmlElement()]
		public int Port
		{
			get{	return _Port; }
			set{	_Port = value; }
		}
		private int _Port = -1;

		/// <summary>
		/// CID init string for the modem.
		/// </summary>
		[XmlElement()]
		public string CIDInit
		{
			get	{	return _CIDInit; }
			set{	_CIDInit = value; }
		}
		private string _CIDInit = @"AT#CC4";

		/// <summary>
		/// Should incoming calls from numbers in the unknown list be blocked?
		/// </summary>
		[XmlElement()]
		public bool BlockUnknown
		{
			get{	return _BlockUnknown; }
			set{	_BlockUnknown = value; }
		}
		private bool _BlockUnknown = true;

		/// <summary>
		/// Should incoming calls from numbers in the private list be blocked?
		/// </summary>
		[XmlElement()]
		public bool BlockPrivate
		{
			get{	return _BlockPrivate; }
			set{	_BlockPrivate = value; }
		}
		private bool _BlockPrivate = true;

		/// <summary>
		/// Should CallZap display taskbar notifications when blocking?
		/// </summary>
		[XmlElement()]
		public bool TaskbarNotify
		{
			get{	return _TaskbarNotify; }
			set{	_TaskbarNotify = value; }
		}
		private bool _TaskbarNotify = true;

		/// <summary>
		/// The number of days of history to keep...
		/// </summary>
		[XmlElement()]
		public int CallLogHistory
		{
			get {	return _History; }
			set {	_History = value;}
		}
		private int _History = 30;

		/// <summary>
		/// The Number blocking list.
		/// </summary>
		[XmlArray()]
		public StringList NmbrList
		{
			get { return _NmbrList;}
			set { _NmbrList = value;
					if(_AutoPersist)
						Save();
			}
		}
		private StringList _NmbrList;

		/// <summary>
		/// The Name blocking list.
		/// </summary>
		[ XmlArray() ]
		public StringList NameList
		{
			get {	return _NameList;}
			set {	_NameList = value;
					if(_AutoPersist)
						Save();
			}
		}
		private StringList _NameList;
		#endregion Properties

		/// <summary>
		/// Constructor
		/// </summary>
		public Config()
		{
			_NmbrList = new StringList();
			_NmbrList.Change += new CollectionChangedDelegate(ConfigChanged);
			_NameList = new StringList();
			_NameList.Change += new CollectionChangedDelegate(ConfigChanged);
		}

		// called when either the NmbrList or the NameList changes...
		private void ConfigChanged()
		{
			if(_AutoPersist)
				Save();
		}

		public static Config Instance;

		/// <summary>
		/// This is the preferable entry point to getting a Config object.
		/// </summary>
		static Config()
		{
			Reload();
		}

		/// <summary>
		/// Forces a reload of the configuration object
		/// </summary>
		public static void Reload()
		{
			Config.Instance = Config.Load();
			Config.Instance._AutoPersist = true;
		}

		/// <summary>
		/// Writes the current settings out to a file.
		/// </summary>
		public void Save()
		{
			try
			{
				string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\ak3d71516ca899dc5" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + "ab647c9ddeaa63.xml";
				StreamWriter sw = File.CreateText(path);
				XmlSerializer serializer = new XmlSerializer(typeof(Config));
				serializer.Serialize(sw, this);
				sw.Flush();
				sw.Close();
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Read in previous values from the configuration file, or initializes the object
		/// to default values...
		/// </summary>
		/// <returns></returns>
		public static Config Load()
		{
			Config retConfig = null;
			StreamReader sr = null;
			try
			{
				string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\ak3d71516ca899dc5" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + "ab647c9ddeaa63.xml";
				sr = File.OpenText(path);
				XmlSerializer serializer = new XmlSerializer(typeof(Config));
				retConfig = (Config)serializer.Deserialize(sr);
			}
			catch(Exception)
			{
				retConfig = new Config();
			}
			finally
			{
				if(sr != null)
					sr.Close();
			}

			return retConfig;
		}
	}
}
