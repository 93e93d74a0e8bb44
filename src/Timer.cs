using UnityEngine;

/// <summary>
/// On the level's object tagged "Timer": takes the result of a rewarded video.
/// </summary>
public class Timer : MonoBehaviour
{
	private const int VIDEO_REWARD_GEMS = 5;

	/// <summary>
	/// "Finished" rewards the player with gems; "Skipped" and "Failed" give nothing.
	/// </summary>
	public void VideoCallBack(string result)
	{
		if (result == "Finished")
		{
			PlayerPrefs.SetInt(SharedPreferences.Gems, PlayerPrefs.GetInt(SharedPreferences.Gems, 4) + VIDEO_REWARD_GEMS);
		}
	}
}
