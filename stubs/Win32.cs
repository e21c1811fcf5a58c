// Stand-in for Selralix.Utils.Win32 from the maker's utility library, which is not available:
// ShellExecute hands the file to the desktop to open; the session calls go to the Windows API.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Selralix.Utils
{
	public class Win32
	{
		private const int SE_ERR_FNF = 2;
		private const int SE_OK = 33;

		/// <summary>
		/// Opens the file with its associated program (on Unix through xdg-open); returns a
		/// value over 32 on success, else an error code.
		/// </summary>
		public static int ShellExecute(int hwnd, string verb, string file, string parameters, string directory, int showCmd)
		{
			try
			{
				if (Environment.OSVersion.Platform == PlatformID.Unix)
					Process.Start("xdg-open", "\"" + file + "\"");
				else
					Process.Start(file);
				return SE_OK;
			}
			catch (Exception)
			{
				return SE_ERR_FNF;
			}
		}

		[DllImport("wtsapi32.dll")]
		public static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

		[DllImport("wtsapi32.dll")]
		public static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

		[DllImport("kernel32.dll")]
		public static extern int WTSGetActiveConsoleSessionId();
	}
}
