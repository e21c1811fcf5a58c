using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Selralix.Utils;

namespace CallZap
{
	[Serializable]
	public class CallLog
	{
		#region Properties
		public event CollectionChangedDelegate Change;

		/// <summary>
		/// An instance of CallLog is the deserialized list of logged calls.
		/// </summary>
		[XmlArray()]
		public LogEntryCollection LogEntries
		{
			get{	return _LogEntries; }
			set
			{
				_LogEntries = value;
				Save();
			}
		}
		private LogEntryCollection _LogEntries = new LogEntryCollection();
		#endregion Properties


		public CallLog()
		{
			_LogEntries = new LogEntryCollection();
			_LogEntries.Change += new CollectionChangedDelegate(LogEntriesChanged);
		}

		public static CallLog Current;

		public static bool IsLoading = false;

		static CallLog()
		{
			IsLoading = false;
			Reload();
		}

		public static void Reload()
		{
			CallLog.Current = CallLog.Load();
		}

		public void Clip(int numDays)
		{
			DateTime now = DateTime.Now;
			DateTime rangeStart = now.Subtract(TimeSpan.FromDays(numDays - 1));

			while(_LogEntries.Count > 0 && _LogEntries[0].DateTime < rangeStart)
			{
				_LogEntries.RemoveAt(0);
			}

			Save();
		}

		private void LogEntriesChanged()
		{
			if(IsLoading)
				return;

			// Save on each change so we don't lose anything...
			Save();

			if(Change != null)
				Change();
		}

		/// <summary>
		/// Writes the current settings out to a file.
		/// </summary>
		public void Save()
		{
			StreamWriter sw = null;
			try
			{
				string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\CallLog.xml";
				sw = File.CreateText(path);
				XmlSerializer serializer = new XmlSerializer(typeof(CallLog));
				serializer.Serialize(sw, this);
			}
			catch(Exception)
			{
			}
			finally
			{
				if(sw != null)
					sw.Close();
			}
		}

		/// <summary>
		/// Read in previous values from CallLog.xml, or initializes the object
		/// to default values...
		/// </summary>
		/// <returns></returns>
		public static CallLog Load()
		{
			CallLog curLog = null;
			StreamReader sr = null;

			IsLoading = true;
			try
			{
				string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\CallLog.xml";
				sr = File.OpenText(path);
				XmlSerializer serializer = new XmlSerializer(typeof(CallLog));
				curLog = (CallLog)serializer.Deserialize(sr);
			}
			catch(Exception)
			{
				curLog = new CallLog();
			}
			finally
			{
				if(sr != null)
					sr.Close();
				IsLoading = false;
			}

			return curLog;
		}
	}
}
