// Stand-in for the WMI classes of System.Management, which Mono does not implement. It knows the
// modems alone (Win32_POTSModem): one for each device file COM1 to COM9 in the working folder.
using System;
using System.Collections;
using System.IO;

namespace System.Management
{
	public class ManagementObject
	{
		private Hashtable m_Properties = new Hashtable();

		public object this[string propertyName]
		{
			get { return this.m_Properties[propertyName]; }
		}

		internal ManagementObject(string name, string description)
		{
			this.m_Properties["Name"] = name;
			this.m_Properties["Description"] = description;
		}
	}

	public class ManagementObjectCollection
	{
		private ArrayList m_Objects;

		internal ManagementObjectCollection(ArrayList objects)
		{
			this.m_Objects = objects;
		}

		public ManagementObjectEnumerator GetEnumerator()
		{
			return new ManagementObjectEnumerator(this.m_Objects.GetEnumerator());
		}

		public class ManagementObjectEnumerator : IDisposable
		{
			private IEnumerator m_Enumerator;

			internal ManagementObjectEnumerator(IEnumerator enumerator)
			{
				this.m_Enumerator = enumerator;
			}

			public ManagementObject Current
			{
				get { return (ManagementObject)this.m_Enumerator.Current; }
			}

			public bool MoveNext()
			{
				return this.m_Enumerator.MoveNext();
			}

			public void Dispose()
			{
			}
		}
	}

	public class ManagementObjectSearcher
	{
		public ManagementObjectSearcher(string queryString)
		{
		}

		public ManagementObjectCollection Get()
		{
			ArrayList modems = new ArrayList();
			for (int port = 1; port <= 9; port++)
			{
				if (File.Exists("COM" + port))
					modems.Add(new ManagementObject("Caller ID modem", "COM" + port + " caller ID modem"));
			}
			return new ManagementObjectCollection(modems);
		}
	}
}
