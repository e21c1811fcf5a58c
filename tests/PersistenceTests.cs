/*
 * Checks that Config and CallLog hand back their data after Reload, and that CallLog.Clip drops
 * entries older than a given age. It also builds the call-log window MainForm3 around a MainForm2
 * and drives its private controls through reflection. There it checks that the shown calls follow
 * the picked date, and that blocking a number twice lists it once. Each test first sets the static
 * Config.Instance and CallLog.Current it relies on, since these are shared by every test.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using CallZap;
using Selralix.Controls;
using Xunit;

public class PersistenceTests
{
	private static void SetLines(ArrayList list, params string[] lines)
	{
		// Clearing first makes the list hold exactly the given lines; with none given, as at 1038,
		// the list ends up empty.
		list.Clear();
		list.AddRange(lines);
	}

	private static LogEntry Entry(DateTime when, string name, string number)
	{
		LogEntry entry = new LogEntry();
		entry.DateTime = when;
		entry.Name = name;
		entry.Number = number;
		return entry;
	}

	private static object Field(object owner, string name)
	{
		// GetField with NonPublic and Instance finds private fields declared on the object's
		// runtime type only, so the named field must be declared by the window class itself.
		return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	[Fact]
	public void BlockListsAndOptionsSurviveReload()
	{
		Config.Instance.BlockUnknown = false;
		Config.Instance.ManualPort = true;
		Config.Instance.Port = 4;
		SetLines(Config.Instance.NameList, "TELEMARKETER");
		SetLines(Config.Instance.NmbrList, "5551234567", "800");

		// The values set above are expected back after Reload, so each setting must reach whatever
		// store Reload reads from.
		Config.Reload();

		Assert.Equal(new string[] { "TELEMARKETER" }, Config.Instance.NameList.ToArray());
		Assert.Equal(new string[] { "5551234567", "800" }, Config.Instance.NmbrList.ToArray());
		Assert.False(Config.Instance.BlockUnknown);
		Assert.True(Config.Instance.ManualPort);
		Assert.Equal(4, Config.Instance.Port);
	}

	[Fact]
	public void LoggedCallsSurviveReloadAndClipDropsOldOnes()
	{
		CallLog.Current.LogEntries.Clear();
		// With Clip(5) below, this 10-day-old entry is expected to go while the one from now
		// stays, so the argument acts as a number of days.
		CallLog.Current.LogEntries.Add(Entry(DateTime.Now.AddDays(-10), "OLD CALLER", "5550000001"));
		CallLog.Current.LogEntries.Add(Entry(DateTime.Now, "NEW CALLER", "5550000002"));

		CallLog.Reload();
		Assert.Equal(2, CallLog.Current.LogEntries.Count);
		// Reload is expected to keep the order of entries, so the newer caller stays at index 1.
		Assert.Equal("NEW CALLER", CallLog.Current.LogEntries[1].Name);

		CallLog.Current.Clip(5);
		CallLog.Reload();
		Assert.Single(CallLog.Current.LogEntries);
		Assert.Equal("5550000002", CallLog.Current.LogEntries[0].Number);
	}

	[Fact]
	public void CallLogWindowShowsPickedDateAndBlocksNumberOnce()
	{
		DateTime yesterday = DateTime.Now.AddDays(-1);
		CallLog.Current.LogEntries.Clear();
		CallLog.Current.LogEntries.Add(Entry(yesterday, "YESTERDAY", "(555) 000-0001"));
		CallLog.Current.LogEntries.Add(Entry(DateTime.Now, "TODAY ONE", "(555) 000-0002"));
		CallLog.Current.LogEntries.Add(Entry(DateTime.Now, "TODAY TWO", "(555) 000-0003"));
		SetLines(Config.Instance.NmbrList);

		MainForm2 controller = new MainForm2();
		controller.CurrentStatus = new Status("Monitoring CID...");
		MainForm3 window = new MainForm3(controller);
		try
		{
			window.Show();
			((Button)Field(window, "_butLog")).PerformClick();
			StringGrid grid = (StringGrid)Field(window, "_gridLog");
			Assert.Equal(2, grid.Count);

			((DateTimePicker)Field(window, "_dateLog")).Value = yesterday;
			// Picking yesterday leaves a single row, whose column 2 holds the caller's name.
			Assert.Equal(1, grid.Count);
			Assert.Equal("YESTERDAY", ((Row)grid.Items[0]).GetText(2));

			grid.Items[0].Selected = true;
			MenuItem blockNumber = (MenuItem)Field(window, "_menuitemBlockNmbr");
			blockNumber.PerformClick();
			blockNumber.PerformClick();
			// After two clicks the box holds the number once, followed by the empty line after its
			// last line break. The number list likewise gains it at index 0, so a second click
			// must not add it again.
			Assert.Equal(new string[] { "(555) 000-0001", "" }, ((TextBox)Field(window, "_txtNmbrs")).Lines);
			Assert.Equal("(555) 000-0001", Config.Instance.NmbrList[0]);
		}
		finally
		{
			window.Close();
			controller.Dispose();
		}
	}
}
