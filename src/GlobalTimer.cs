/*
 * Static helpers for the game time scale and for countdown timers indexed by TimerID. SetTimeScale
 * records the scale for RestoreTimeScale, which SetTimeScaleWithOutSave does not do. Each timer
 * stores the whole seconds left and the unscaled time they were last counted from; reading it
 * subtracts the elapsed seconds and resets that point, and SaveAll and LoadAll keep the values in
 * PlayerPrefs.
 */
using UnityEngine;

public class GlobalTimer : MonoBehaviour
{
	static float recentTimeScale = 1f;
	/// <summary>
	/// Indexed by (int)TimerID and sized by TimerID.Count.
	/// </summary>
	static bool[] timerIsOn = new bool[(int)TimerID.Count];
	static float[] adStartTime = new float[(int)TimerID.Count];
	static int[] remainSecond = new int[(int)TimerID.Count];


	public static void SetTimeScale(float scale)
	{
		Time.timeScale = scale;
		recentTimeScale = scale;
	}
	public static void SetTimeScaleWithOutSave(float scale)
	{
		Time.timeScale = scale;
	}
	public static void RestoreTimeScale()
	{
		Time.timeScale = recentTimeScale;
	}

	public static bool IsTimerOn (TimerID id)
	{
		return timerIsOn [(int)id];
	}
	public static void AdTimerStart (TimerID id, int remainSecond_)
	{
		timerIsOn [(int)id] = true;
		remainSecond [(int)id] = remainSecond_;
		adStartTime [(int)id] = Time.unscaledTime;
	}
	public static int GetCurrentRemainSecond (TimerID id)
	{
		// Elapsed time is cut to whole seconds before subtracting: 2.9 s elapsed takes off 2, and
		// the 0.9 is lost because the start time is reset.
		remainSecond [(int)id] -= (int)(Time.unscaledTime - adStartTime [(int)id]);
		if (remainSecond [(int)id] <= 0) {
			timerIsOn [(int)id] = false;
		}
		adStartTime [(int)id] = Time.unscaledTime;
		return remainSecond [(int)id];
	}
	public static void TimerOff (TimerID id)
	{
		timerIsOn [(int)id] = false;
		remainSecond [(int)id] = 0;
		adStartTime [(int)id] = Time.unscaledTime;
	}

	public static void LoadAll ()
	{
		for (int i = 0; i < (int)TimerID.Count; ++i) {
			timerIsOn [i] = PlayerPrefs.GetInt ("tio" + i, 0) == 1;
			adStartTime [i] = 0f;
			remainSecond [i] = PlayerPrefs.GetInt ("trs" + i, 0);
		}
	}
	public static void SaveAll ()
	{
		for (int i = 0; i < (int)TimerID.Count; ++i) {
			PlayerPrefs.SetInt ("tio" + i, timerIsOn [i] ? 1 : 0);
			remainSecond [i] -= (int)(Time.unscaledTime - adStartTime [i]);
			PlayerPrefs.SetInt ("trs" + i, remainSecond [i]);
		}
	}
}
