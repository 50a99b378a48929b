// Stands in for the rewarded-video ad service: a video plays at once and is reported watched.
using System;

/// <summary>Rewarded videos.</summary>
public static class AdService
{
	/// <summary>Plays a rewarded video, then calls onWatched.</summary>
	public static void ShowRewardedVideo(Action onWatched)
	{
		onWatched();
	}
}
