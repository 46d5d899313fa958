// Stands in for Unity Ads (UnityEngine.Advertisements): every placement is ready at once and a shown ad is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady() => true;
		public static bool IsReady(string placementId) => true;
		public static void Show() => Show("video", null);

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("[ads] " + placementId + " shown");
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
