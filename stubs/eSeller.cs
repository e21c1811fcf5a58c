// Stand-in for the eSellerate control (ESELLERATECONTROL350Lib), the billing, licence and update
// service, which cannot be reached from here. It validates and activates no serial number,
// answers every purchase as not paid and finds no update server.
using System;

namespace ESELLERATECONTROL350Lib
{
	public interface IeSeller
	{
		int ValidateSerialNumber(string serialNumber, string nameBased, string extraData, string publisherKey);
		int ValidateActivation(string publisherId, string activationId, string serialNumber);
		int ActivateSerialNumber(string publisherId, string activationId, string serialNumber, int importOnly);
		int ManualActivateSerialNumber(string publisherId, string activationId, string serialNumber, string userName, string password);
		int Purchase(string publisherId, string skuId, string affiliateId, string couponId, string activationId, string title, int flags, string language, string previewCert, string serverUrl, string partnerId, string customData);
		int GetSerialNumberCount();
		string GetSerialNumber(int index);
		int CheckForUpdate(string publisherId, string skuId, string affiliateId, string couponId, string activationId, string title, int flags, string language, string previewCert, string serverUrl, string partnerId, string customData);
		int LaunchUpdate(string path, string arguments);
	}

	public class eSellerClass : IeSeller
	{
		private const int LicenseNotActivated = -25005;
		private const int ServerUnreachable = -3;
		private const int PurchaseNotPaid = -25100;

		/// <summary>
		/// Set by a test alone: makes the next purchases count as paid.
		/// </summary>
		public static bool Paid = false;

		public int ValidateSerialNumber(string serialNumber, string nameBased, string extraData, string publisherKey)
		{
			return 0;
		}

		public int ValidateActivation(string publisherId, string activationId, string serialNumber)
		{
			return LicenseNotActivated;
		}

		public int ActivateSerialNumber(string publisherId, string activationId, string serialNumber, int importOnly)
		{
			return LicenseNotActivated;
		}

		public int ManualActivateSerialNumber(string publisherId, string activationId, string serialNumber, string userName, string password)
		{
			return LicenseNotActivated;
		}

		/// <summary>
		/// Every argument is ignored and the answer rests on the static Paid flag alone, whereas
		/// the real control carries out the purchase through the eSellerate store.
		/// </summary>
		public int Purchase(string publisherId, string skuId, string affiliateId, string couponId, string activationId, string title, int flags, string language, string previewCert, string serverUrl, string partnerId, string customData)
		{
			return Paid ? 0 : PurchaseNotPaid;
		}

		public int GetSerialNumberCount()
		{
			return 0;
		}

		public string GetSerialNumber(int index)
		{
			return "";
		}

		/// <summary>
		/// Returns the unreachable code at once, with no request made to any server.
		/// </summary>
		public int CheckForUpdate(string publisherId, string skuId, string affiliateId, string couponId, string activationId, string title, int flags, string language, string previewCert, string serverUrl, string partnerId, string customData)
		{
			return ServerUnreachable;
		}

		public int LaunchUpdate(string path, string arguments)
		{
			return ServerUnreachable;
		}
	}
}
