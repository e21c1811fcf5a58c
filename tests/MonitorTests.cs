/*
 * Runs the whole program against a Python script named modem, which is given a COM12 path in a
 * fresh temporary folder. Once that file exists, the folder becomes the working directory, the
 * config lists are set, and the program's private static Main runs on its own STA thread. Each
 * call is written to the script's standard input, and the lines the script prints are collected in
 * modemLines as what the program sent it. The finally block stops the program, joins its thread,
 * restores the directory, kills the script and deletes the folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using CallZap;
using Xunit;

public class MonitorTests
{
	private const string HangUp = "ATZ126^";

	private Process modem;
	/// <summary>
	/// Synchronized because OutputDataReceived is raised on a thread-pool thread while the test
	/// thread counts and copies the list.
	/// </summary>
	private ArrayList modemLines = ArrayList.Synchronized(new ArrayList());

	private static void WaitFor(Func<bool> condition, int ms)
	{
		// Polls every 100 ms until the condition holds or ms has passed, so 5000 allows 50 sleeps.
		// It then asserts the condition once more, so a timeout fails the test instead of
		// returning quietly.
		for (int waited = 0; !condition() && waited < ms; waited += 100)
			Thread.Sleep(100);
		Assert.True(condition());
	}

	// Types a call into the modem stand-in; returns the logged entry and what the modem received.
	private LogEntry Call(string numberAndName, out string received)
	{
		// Both counts are taken before the call is typed, so only the entry and the modem lines
		// that this call adds are looked at.
		int entries = CallLog.Current.LogEntries.Count;
		int lines = this.modemLines.Count;
		this.modem.StandardInput.WriteLine(numberAndName);
		this.modem.StandardInput.Flush();
		WaitFor(delegate() { return CallLog.Current.LogEntries.Count > entries; }, 5000);
		// Leaves time for any further modem output about this call before its lines are gathered.
		Thread.Sleep(3000);
		received = string.Join("\n", (string[])this.modemLines.GetRange(lines, this.modemLines.Count - lines).ToArray(typeof(string)));
		return CallLog.Current.LogEntries[entries];
	}

	[Fact]
	public void ListedCallersAreHungUpAndEveryCallIsLogged()
	{
		string dir = Path.Combine(Path.GetTempPath(), "callzap-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string oldDir = Environment.CurrentDirectory;
		ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modem") + "\" \"" + Path.Combine(dir, "COM12") + "\"");
		info.UseShellExecute = false;
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		this.modem = Process.Start(info);
		this.modem.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e) { if (e.Data != null) this.modemLines.Add(e.Data); };
		this.modem.BeginOutputReadLine();
		Thread program = null;
		try
		{
			// The config, the working directory and Main all wait until the script has created the
			// device file.
			WaitFor(delegate() { return File.Exists(Path.Combine(dir, "COM12")); }, 5000);
			Config.Instance.ManualPort = false;
			Config.Instance.NmbrList.Clear();
			Config.Instance.NmbrList.AddRange(new string[] { "5551111111", "5552222222", "5553333333", "5554444444", "5555555555", "5556666666" });
			Config.Instance.NameList.Clear();
			Config.Instance.NameList.Add("TELEMARKETER");
			Environment.CurrentDirectory = dir;
			// Cleared so that the wait below sees only the instance made by this run, not one left
			// over by another test.
			MainForm2.Instance = null;
			MethodInfo main = typeof(MainForm2).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			program = new Thread(delegate() { main.Invoke(null, null); });
			program.SetApartmentState(ApartmentState.STA);
			program.Start();
			WaitFor(delegate() { return MainForm2.Instance != null && MainForm2.Instance.CurrentStatus != null && MainForm2.Instance.CurrentStatus.Message == "Monitoring CID..."; }, 10000);
			Assert.True(MainForm2.IsTrial);

			string received;
			LogEntry entry = this.Call("5551111111 JOHN DOE", out received);
			Assert.Equal("Caller matched Number List.", entry.Status);
			Assert.Equal("(555) 111-1111", entry.Number);
			Assert.Contains(HangUp, received);
			// Controls[1] is the notifier's title label, the second control its constructor adds.
			Assert.Contains("Blocked", MainForm2.Instance.taskbarNotifier.Controls[1].Text);

			entry = this.Call("5550000000 TELEMARKETER INC", out received);
			Assert.Equal("Caller matched Name List.", entry.Status);
			Assert.Equal("TELEMARKETER INC", entry.Name);
			Assert.Contains(HangUp, received);

			entry = this.Call("5557777777 JANE ROE", out received);
			Assert.Equal("", entry.Status);
			Assert.DoesNotContain(HangUp, received);
			Assert.DoesNotContain("Blocked", MainForm2.Instance.taskbarNotifier.Controls[1].Text);

			// the trial blocks on the first five entries of a list only
			entry = this.Call("5556666666 SIXTH LISTED", out received);
			Assert.Equal("", entry.Status);
			Assert.DoesNotContain(HangUp, received);
		}
		finally
		{
			if (MainForm2.Instance != null)
				MainForm2.Instance.Stopping = true;
			// The join must finish within 10 s once Stopping is set, or the test fails.
			if (program != null)
				Assert.True(program.Join(10000));
			Environment.CurrentDirectory = oldDir;
			this.modem.Kill();
			Directory.Delete(dir, true);
		}
	}
}
