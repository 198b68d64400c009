// Stand-in for the Unity ads service: no ad is fetched or played; the host says what the viewer does.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		/// <summary>Not Unity's: what the viewer does with the next rewarded video; only the host sets it.</summary>
		public static ShowResult viewer = ShowResult.Finished;

		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool IsReady(string placementId = null) => initialized;
		public static void Show() => Console.WriteLine("Advertisement shows an interstitial");

		// The result comes back on a later frame, never inside Show.
		public static void Show(string placementId, ShowOptions options) => Engine.Start(null, Play(placementId, options), false);

		static IEnumerator Play(string placementId, ShowOptions options)
		{
			Console.WriteLine("Advertisement plays " + placementId);
			yield return null;
			options.resultCallback(viewer);
		}

		internal static void Reset() { initialized = false; viewer = ShowResult.Finished; }
	}
}
