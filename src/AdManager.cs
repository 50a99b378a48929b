using UnityEngine;

/// <summary>
/// Shows the ad that AdConstants.currentState asks for and hands out the reward once it is watched.
/// Lives on the object tagged "UI".
/// </summary>
public class AdManager : MonoBehaviour
{
	public void ChangeState()
	{
		if (AdConstants.currentState == AdConstants.States.OnRewarded) {
			AdService.ShowRewardedVideo (OnRewardedVideoWatched);
		}
	}

	void OnRewardedVideoWatched()
	{
		Debug.Log ("Rewarded video watched");
		if (GameConstants.rewardCurrentState == GameConstants.AdRewardStates.MapLevel) {
			WatchVideo.instance.OnVideoComplete ();
		}
	}
}
