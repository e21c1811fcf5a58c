// Stand-in for the WMI classes of System.Management, which Mono does not implement. It knows the
// modems alone (Win32_POTSModem): one for each device file COMn in the working folder.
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

		internal ManagementObject(string name, string attachedTo)
		{
			this.m_Properties["Name"] = name;
			this.m_Properties["Description"] = name;
			this.m_Properties["AttachedTo"] = attachedTo;
		}
	}

	public class ManagementObjectCollection : IDisposable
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

		public void Dispose()
		{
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

	public class ManagementObjectSearcher : IDisposable
	{
		/// <summary>
		/// The query string is ignored, unlike System.Management, where it picks the WMI class and
		/// properties that Get returns; here Get answers any query with the same modem list.
		/// </summary>
		public ManagementObjectSearcher(string queryString)
		{
		}

		public ManagementObjectCollection Get()
		{
			ArrayList modems = new ArrayList();
			foreach (string file in Directory.GetFiles(".", "COM*"))
			{
				modems.Add(new ManagementObject("Caller ID modem", Path.GetFileName(file)));
			}
			return new ManagementObjectCollection(modems);
		}

		public void Dispose()
		{
		}
	}
}
