// Stand-in for Selralix.Utils.CommPort from the maker's utility library, which is not available.
// Port N is the device file COMN in the working folder (a serial device or a link to one),
// opened as a file; reads return when the device has been silent for its read timeout.
using System;
using System.IO;
using System.Text;

namespace Selralix.Utils
{
	public class CommPort
	{
		private FileStream m_Stream;
		private int m_PortNum;

		public int PortNum
		{
			get { return this.m_PortNum; }
		}

		public bool Open(int portNum)
		{
			this.Close();
			string path = "COM" + portNum;
			if (!File.Exists(path))
				return false;
			this.m_Stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
			this.m_PortNum = portNum;
			return true;
		}

		/// <summary>
		/// Sends the text followed by a carriage return.
		/// </summary>
		public void Write(string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text + "\r");
			this.m_Stream.Write(bytes, 0, bytes.Length);
			this.m_Stream.Flush();
		}

		/// <summary>
		/// Reads until the line is silent and returns the non-empty lines, trimmed.
		/// A device that has gone away reads as silent.
		/// </summary>
		public StringList GetMsg()
		{
			StringBuilder text = new StringBuilder();
			byte[] buffer = new byte[256];
			int count;
			try
			{
				while ((count = this.m_Stream.Read(buffer, 0, buffer.Length)) > 0)
					text.Append(Encoding.ASCII.GetString(buffer, 0, count));
			}
			catch (IOException)
			{
			}

			StringList lines = new StringList();
			foreach (string line in text.ToString().Split('\r', '\n'))
			{
				if (line.Trim() != "")
					lines.Add(line.Trim());
			}
			return lines;
		}

		public void Close()
		{
			if (this.m_Stream != null)
				this.m_Stream.Close();
			this.m_Stream = null;
		}
	}
}
