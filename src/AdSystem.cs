using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video ads. Init runs once, from SoundManager.Awake.
/// </summary>
public class AdSystem
{
	// The ad service's game ID for this app goes here.
	const string gameId = "";
	const string placementId = "rewardedVideo";

	public static void Init()
	{
		Advertisement.Initialize(gameId);
	}

	public static bool CanShow()
	{
		return Advertisement.IsReady(placementId);
	}

	/// <summary>
	/// The reward is given only for an ad watched to the end. When no ad can be shown the player's
	/// language gets the error message and nothing is given.
	/// </summary>
	public static void ShowAd(GiveReward reward)
	{
		if (!CanShow()) {
			Debug.Log(LanguageManager.adErrorMessage[(int)PlayerData.Language]);
			return;
		}

		ShowOptions options = new ShowOptions();
		options.resultCallback = (ShowResult result) => {
			if (result == ShowResult.Finished)
				reward();
		};
		Advertisement.Show(placementId, options);
	}
}
