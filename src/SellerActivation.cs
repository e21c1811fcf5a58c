/*
 * Drives the eSeller control to check, activate and purchase serial numbers and to check for
 * updates. An accepted serial is kept as the default value of a registry key under the current
 * user. ActivateSerial checks the serial's prefix and format, stores it, and then tries three
 * steps in turn: validating an existing activation, online activation, and manual activation. It
 * stops at the first step that returns zero. Failure codes are passed to ShowErrorMessage, which
 * writes a description to the console.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using ESELLERATECONTROL350Lib;

namespace CallZap
{
	public class SellerActivation
	{
		#region Data
		public static readonly string AppId = "YOUR_APP_ID";

		public static readonly string AppName = "YOUR_APP_KEY";

		public static readonly string AppVersion = "YOUR_APP_VERSION_ID";

		public static readonly string PartnerId = "YOUR_PARTNER_ID";

		public static readonly string ReferralCode = "";

		public static readonly string RegistryPath = @"Z847VK294<g\hjlix";

		public static readonly string ValidationMode = "abfe5afdc0019540b";

		public static readonly string KeyPrefix = "devserial";
		#endregion Data

		/// <summary>
		/// CreateSubKey opens the key, or creates it if it is absent, so a first run reads an empty
		/// key. A missing default value returns an empty string, and a value that is not a string
		/// comes back as null.
		/// </summary>
		public static string GetStoredKey()
		{
			string serial = "";

			using(RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ak0d343aa9b3b9f3\4cf486d14" + RegistryPath))
			{
				object keyVal = key.GetValue(null);
				if(keyVal != null)
					serial = keyVal as string;
			}
			return serial;
		}

		/// <summary>
		/// A null value name writes the key's default value, replacing any serial stored earlier.
		/// </summary>
		public static void StoreKey(string aSerial)
		{
			using(RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ak0d343aa9b3b9f3\4cf486d14" + RegistryPath))
			{
				key.SetValue(null, aSerial);
			}
		}

		public static bool ActivateSerial(string aSerial)
		{
			IeSeller CS = new eSellerClass();

			// m is the variable we use for our return codes
			int m;
			// Serials without the prefix are rejected before the control is called at all.
			if(!aSerial.StartsWith(KeyPrefix))
			{
				Console.WriteLine("Activating your software.");
				return false;
			}

			// we're dealing with a dev serial
			m = CS.ValidateSerialNumber(aSerial,"","",ValidationMode);
			// Here zero also counts as failure, while the later activation calls treat zero as
			// success.
			if(m <= 0)
			{
				ShowErrorMessage(m);
				MessageBox.Show("Failed to activate your software.  Please try again.");
				return false;
			}

			// The serial is stored before any activation attempt, so it stays in the registry even
			// if all three attempts fail.
			StoreKey(aSerial);
			Console.WriteLine("Validating serial...");
			m = CS.ValidateActivation(AppId,PartnerId,aSerial);
			// if we're successful, set our values and go on...
			if(m == 0)
			{
				return true;
			}
			// A nonzero result is not final here; it only moves on to online activation.
			ShowErrorMessage(m);

			Console.WriteLine("Trying to activate serial...");
			m = CS.ActivateSerialNumber(AppId,PartnerId,aSerial,0);
			if(m == 0)
			{
				return true;
			}
			ShowErrorMessage(m);

			// Manual activation is the last step, and its result decides the outcome.
			Console.WriteLine("Failed with regular serial.  Trying manual.");
			m = CS.ManualActivateSerialNumber(AppId,PartnerId,aSerial,"","");
			if(m != 0)
			{
				Console.WriteLine("Failed to activate manually.");
				ShowErrorMessage(m);
				return false;
			}
			return true;
		}

		public static bool PurchaseSerial()
		{
			IeSeller CS = new eSellerClass();

			// m is the variable we use for our return codes
			int m;

			// Any nonzero purchase result is a failure, and nothing is stored.
			m = CS.Purchase(AppId,AppVersion,ReferralCode,AppName,"6006","Unlimited Download",0,"","","",PartnerId,"");
			if(m != 0)
			{
				ShowErrorMessage(m);
				return false;
			}

			string serial = "";
			// If the control reports no serials, an empty string is stored and the method still
			// returns true.
			m = CS.GetSerialNumberCount();
			if(m > 0 )
				serial = CS.GetSerialNumber(1);

			StoreKey(serial);
			return true;
		}

		public static void CheckForUpdates()
		{
			IeSeller CS = new eSellerClass();

			string dateStamp;
			string updatePath;

			// m is the variable we use for our return codes
			int m;

			// start by grabbing the date
			System.DateTime today = System.DateTime.Now;
			dateStamp = today.ToString("yyMMdd");
			// Any file left at today's update path is deleted first. That way, the existence check
			// after the update call only succeeds for a file written by this check.
			updatePath = System.IO.Path.GetTempPath() + "Callzap" + dateStamp + "_Update.msi";
			if(System.IO.File.Exists( updatePath ) )
				System.IO.File.Delete( updatePath );

			m = CS.CheckForUpdate(AppId,AppVersion,ReferralCode,AppName,"6005","Callzap HFC Receiver",0,"","","",PartnerId,"");
			// The update is launched only when the check returned zero and the installer file
			// exists. The main form is then told to stop.
			if(m == 0 && System.IO.File.Exists(updatePath))
			{
				int zt = CS.LaunchUpdate(updatePath,"");
				// force a stop of this program...
				MainForm2.Instance.Stopping = true;
			}
		}

		/// <summary>
		/// Writes a description of an activation return code to the console.
		/// </summary>
		/// <param name="aError">Error code to evaluate</param>
		public static void ShowErrorMessage(int aError)
		{
			// Codes without a case, including every positive code, print nothing.
			switch(aError)
			{
					// Nonfatal errors
				case -25000:
				{
					System.Console.WriteLine("Serial does not exist.");
					break;
				}
				case -25001:
				{
					System.Console.WriteLine("Serial has expired.");
					break;
				}
				case -25002:
				{
					System.Console.WriteLine("Serial already activated in maximum number of devices.");
					break;
				}
				case -25003:
				{
					System.Console.WriteLine("Activation check could not be completed.  Check your network connection an");
					break;
				}
				case -25004:
				{
					System.Console.WriteLine("Server database and local registry pointers out of sync.");
					break;
				}
				case -25005:
				{
					System.Console.WriteLine("License not activated.");
					break;
				}
				case -25006:
				{
					System.Console.WriteLine("License activation mismatch.");
					break;
				}
				case -25007:
				{
					System.Console.WriteLine("License activation mismatch.");
					break;
				}
				case -25008:
				{
					System.Console.WriteLine("License may not be created with specified serial type. Invalid tier.");
					break;
				}
				case -25009:
				{
					System.Console.WriteLine("Collection ID is invalid.  Function returned with collection ID of 0.  ");
					break;
				}

				case 0:
				{
					System.Console.WriteLine("Result code: 0");
					break;
				}

					// Internet errors
				case -1:
				{
					System.Console.WriteLine("Server hasn't responded within 22 seconds.");
					break;
				}
				case -2:
				{
					System.Console.WriteLine("Server time-out while reading data.  Connection lost.");
					break;
				}
				case -3:
				{
					System.Console.WriteLine("Unable to reach server.");
					break;
				}
				default:
				{
					break;
				}
			}
		}
	}
}
