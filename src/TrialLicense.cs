/*
 * Works out how many trial days remain from tick counts kept under the current user's registry
 * hive. The first call records a start time, and later calls measure from it to the later of a
 * stored check time and the clock. A check time earlier than the start creates a marker key that
 * makes later calls return -1, and any exception is logged and yields 0.
 */
using System;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CallZap
{
	public class TrialLicense
	{


        #region Public code ----------------------------------------------------

       public static int GetRemainingDays(int evaluationDays)
        {
            

            try
            {
                // Registry.CurrentUser.Name is the root's own name, so these paths resolve beneath
                // the hive inside a subkey with that name; every read and write here uses them
                // alike.
                string key = Microsoft.Win32.Registry.CurrentUser.Name;
                string keyExist = key + @"\The Signature\EvaluationCheck\K1";
                string sKey = key + @"\The Signature";
                string keyChecked = key + @"\The Signature\EvaluationCheck";


                System.DateTime evalTime;
                System.DateTime currentTime;


                // Once the K1 marker exists, the method returns -1 at once, which keeps it apart
                // from the 0 of an expired or failed check.
                if (Registry.CurrentUser.OpenSubKey(keyExist) != null)
                {
                    MainForm2.Instance.WriteLog("The Signature evaluation has been disabled.");
                    return -1;
                }


                using (RegistryKey CheckTimeIsNotHackedStart = Registry.CurrentUser.CreateSubKey(sKey))
                {
                    object time = CheckTimeIsNotHackedStart.GetValue(null);
                    // The default value holds the start as a tick string. A missing or empty value
                    // means first run and records now, while a non-numeric value throws into the
                    // catch.
                    if (time == null || (time as string) == "")
                    {
                        evalTime = System.DateTime.Now;
                        CheckTimeIsNotHackedStart.SetValue(null, evalTime.Ticks.ToString());
                    }
                    else
                    {
                        evalTime = new DateTime(long.Parse((string)time));
                    }
                }




                using (RegistryKey CheckLastTimeIsNotHacked = Registry.CurrentUser.CreateSubKey(keyChecked))
                {
                    object time = CheckLastTimeIsNotHacked.GetValue(null);
                    if (time == null || (time as string) == "")
                    {
                        currentTime = System.DateTime.Now;
                        CheckLastTimeIsNotHacked.SetValue(null, currentTime.Ticks.ToString());
                    }
                    else
                    {
                        currentTime = new DateTime(long.Parse((string)time));
                        // Taking the later of the stored time and the clock keeps the measured end
                        // from falling behind the stored check time.
                        if (currentTime < System.DateTime.Now)
                        {
                            currentTime = System.DateTime.Now;
                        }
                    }
                }
              


                    if (currentTime < evalTime)
                    {
                        //Notify of Revert back to Past Time
                        MainForm2.Instance.WriteLog("The Signature Time has been reverted. Setting eval back to less than 45 days.");
                        Registry.CurrentUser.CreateSubKey(keyExist);
                        return -1;
                    }

                    TimeSpan ts = currentTime - evalTime;
                    // ts.Days truncates: 30 evaluation days with 12.5 elapsed gives 18, and 40
                    // elapsed gives -10, which is clamped to 0.
                    int EvalTime = evaluationDays - ts.Days;  //Installation Time and Current Time
                    if (EvalTime < 0)
                        EvalTime = 0;
                    return EvalTime;
			}
			catch (System.Exception ex)
			{
				MainForm2.Instance.WriteLog("License Code Eval Error: " + ex.Message);
				
			}
			return 0;
           }


		#endregion

		#region Private helpers

		#region Guid ---------------------------------------------
		/// <summary>
		/// Adjusts a string of hexadecimal numbers to a correct GUID length of 32 characters.  
		/// </summary>
		/// <param name="hex"></param>
		private static string FormatGuid(string hex)
		{
            // Longer input keeps its first 32 characters, and shorter input is left-padded with
            // zeros. The Guid constructor throws on non-hex digits, and the result is uppercased
            // in braces.
            if (hex.Length > 32)
            {
                hex = hex.Substring(0, 32);
            }
            else
            {
                hex = hex.PadLeft(32, '0');
            }

            System.Guid guid = new System.Guid(hex);
            hex = guid.ToString();
            hex = hex.ToUpper();

          return  "{" + hex + "}";
		}
		#endregion

		#endregion

	
	}
}
