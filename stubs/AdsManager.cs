// Stand-in for the ad service: there with no scene; it shows no ad and grants no reward.
using UnityEngine;

public enum ReachedPage { InGame, LevelFail }
public enum RewardType { Coins }

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();
	public float levelFailAdDelay;
	public void SetStatus(ReachedPage page, int level) => Debug.Log("Ads: " + page);
	public void SetStatusWithDelay(ReachedPage page, float delay, int level) => Debug.Log("Ads: " + page + " after " + delay);
	public void ShowRewardedVideo(RewardType reward) => Debug.Log("Ads: no video, no " + reward);
}
