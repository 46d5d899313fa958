// Stands in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security): the tangles hold no keys, so no receipt can be verified.
using System;

namespace UnityEngine.Purchasing.Security
{
	public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message) { }
	}

	public interface IPurchaseReceipt
	{
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public string productID { get; set; }
		public DateTime purchaseDate { get; set; }
		public string transactionID { get; set; }
		public GooglePurchaseState purchaseState { get; set; }
	}

	public class AppleInAppPurchaseReceipt : IPurchaseReceipt
	{
		public string productID { get; set; }
		public DateTime purchaseDate { get; set; }
		public string transactionID { get; set; }
		public string originalTransactionIdentifier { get; set; }
		public DateTime cancellationDate { get; set; }
		public int quantity { get; set; }
	}

	/// <summary>
	/// These return empty arrays here, whereas Unity IAP generates these classes holding the store
	/// keys.
	/// </summary>
	public static class GooglePlayTangle { public static byte[] Data() => new byte[0]; }
	public static class AppleTangle { public static byte[] Data() => new byte[0]; }

	public class CrossPlatformValidator
	{
		readonly byte[] googlePublicKey, appleRootCert;
		readonly string appBundleId;

		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
			this.googlePublicKey = googlePublicKey; this.appleRootCert = appleRootCert; this.appBundleId = appBundleId;
		}

		// No signature check is implemented here, so no receipt is ever accepted as valid.
		public IPurchaseReceipt[] Validate(string receipt) =>
			throw new IAPSecurityException(googlePublicKey.Length == 0 && appleRootCert.Length == 0
				? "no store keys to verify the receipt of " + appBundleId : "receipt not verifiable here");
	}
}
