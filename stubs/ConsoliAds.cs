// Stand-in for the ConsoliAds ad SDK, not rebuilt: there is no ad network here. Showing an ad only
// writes a line, and no ad is available unless a test's own call makes the rewarded video available;
// then showing it raises the completed event.
using System;
using UnityEngine;

public enum AdType
{
	REWARDED = 9
}

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();
	public static event Action onRewardedVideoAdCompletedEvent;
	/// <summary>
	/// Set only by a test.
	/// </summary>
	public bool rewardedVideoAvailable;

	public bool IsAdAvailable (int slot)
	{
		return slot == (int)AdType.REWARDED && rewardedVideoAvailable;
	}

	public bool IsAdAvailable (AdType type)
	{
		return IsAdAvailable ((int)type);
	}

	public void ShowAd (int slot)
	{
		Host.Say ("ConsoliAds: ad slot " + slot);
		if (IsAdAvailable (slot) && onRewardedVideoAdCompletedEvent != null)
			onRewardedVideoAdCompletedEvent ();
	}

	public void ShowAd (AdType type)
	{
		ShowAd ((int)type);
	}

	public string MoreFunURL ()
	{
		return "https://example.com/more-games";
	}

	public string RateUsURL ()
	{
		return "https://example.com/rate-us";
	}
}
