// Stand-in for the Unity Ads service (UnityEngine.Advertisements). Once initialised an ad is
// ready, and showing one reports it watched to the end; only a test's own call changes that.
using System;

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
		static bool ready = true;
		static ShowResult result = ShowResult.Finished;

		public static void Initialize(string gameId) { initialized = true; }
		public static bool IsReady(string placementId) { return initialized && ready; }

		public static void Show(string placementId, ShowOptions options)
		{
			options.resultCallback(IsReady(placementId) ? result : ShowResult.Failed);
		}

		/// <summary>Tests only: whether an ad is ready.</summary>
		public static void SetReadyForTest(bool isReady) { ready = isReady; }
		/// <summary>Tests only: how the next ads end.</summary>
		public static void SetResultForTest(ShowResult showResult) { result = showResult; }
	}
}
