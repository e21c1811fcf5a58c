/*
 * Checks start-up and licensing: the trial-day count kept under a current-user registry key, and a
 * run-out trial whose Continue button ends Main without a MainForm2 instance. It also checks
 * serial activation, purchase while unpaid, and reading back a stored key. The assembly attribute
 * below turns off parallel runs for the whole test assembly. This matters because the tests share
 * static state, the registry and the working directory.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CallZap;
using ESELLERATECONTROL350Lib;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	// Where TrialLicense keeps the day the evaluation began.
	private static readonly string TrialKey = Registry.CurrentUser.Name + @"\The Signature";

	private static void ClearTrial()
	{
		// Passing false lets a missing key pass silently, so clearing works before any trial has
		// begun.
		Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
	}

	private static void BeginTrialDaysAgo(int days)
	{
		using (RegistryKey key = Registry.CurrentUser.CreateSubKey(TrialKey))
			key.SetValue(null, DateTime.Now.AddDays(-days).Ticks.ToString());
	}

	[Fact]
	public void TrialGivesFifteenDaysToNewUserAndNoneOnceRunOut()
	{
		ClearTrial();
		try
		{
			Assert.Equal(15, TrialLicense.GetRemainingDays(15));
			BeginTrialDaysAgo(16);
			// A trial that began 16 days ago, with 15 days allowed, is expected to report 0 rather
			// than a negative count.
			Assert.Equal(0, TrialLicense.GetRemainingDays(15));
		}
		finally
		{
			ClearTrial();
		}
	}

	[Fact]
	public void ContinueOnTrialEndedDialogEndsTheStart()
	{
		ClearTrial();
		BeginTrialDaysAgo(16);
		MainForm2.Instance = null;
		MethodInfo main = typeof(MainForm2).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
		Thread start = new Thread(delegate() { main.Invoke(null, null); });
		start.SetApartmentState(ApartmentState.STA);
		start.Start();
		try
		{
			MainForm nag = null;
			// Polls the open forms every 100 ms, for up to 10 s, until Main has shown its
			// trial-ended MainForm.
			for (int i = 0; i < 100 && nag == null; i++)
			{
				Thread.Sleep(100);
				foreach (Form form in Application.OpenForms)
					nag = (form as MainForm) ?? nag;
			}
			Assert.NotNull(nag);
			Button continueButton = (Button)typeof(MainForm).GetField("continueButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(nag);
			// The dialog belongs to the start thread, so the click is marshalled there through
			// Invoke.
			nag.Invoke(new MethodInvoker(continueButton.PerformClick));
			Assert.True(start.Join(5000));
			Assert.Null(MainForm2.Instance);
			Assert.True(MainForm2.IsTrial);
		}
		finally
		{
			ClearTrial();
		}
	}

	[Fact]
	public void ActivateSerialRefusesKeyWithoutPrefix()
	{
		Assert.False(SellerActivation.ActivateSerial("1234-5678"));
	}

	[Fact]
	public void PurchaseIsRefusedWhileUnpaid()
	{
		// Paid is static and shared by every test, so it is set explicitly before the purchase.
		eSellerClass.Paid = false;
		Assert.False(SellerActivation.PurchaseSerial());
	}

	[Fact]
	public void StoredKeyIsReadBack()
	{
		SellerActivation.StoreKey("1234-5678");
		try
		{
			Assert.Equal("1234-5678", SellerActivation.GetStoredKey());
		}
		finally
		{
			// Storing an empty key afterwards leaves no key behind for other tests.
			SellerActivation.StoreKey("");
		}
	}
}
