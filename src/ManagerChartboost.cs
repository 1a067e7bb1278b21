using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Singleton joined to the Chartboost SDK: caches and shows the rewarded video, and adds the reward
/// of a completed video to the stored coins.
/// </summary>
public class ManagerChartboost : MonoBehaviour {

	#region Properties
	public static ManagerChartboost Instance { get; private set; }
	#endregion

	void Awake() {
		// Singleton ==========
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(this);
			Chartboost.didCompleteRewardedVideo += DidCompleteRewardedVideo;
		}
		else if (this != Instance) {
			Destroy(gameObject);
		}
	}

	public bool HasRewardedVideo() {
		return Chartboost.hasRewardedVideo(CBLocation.Default);
	}

	public void CacheRewardedVideo() {
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}

	/// <summary>
	/// Shows the cached video; the coins come in DidCompleteRewardedVideo. The shop, the only
	/// caller, passes false, and the flag changes nothing here.
	/// </summary>
	public void ShowRewardedVideo(bool value) {
		Chartboost.showRewardedVideo(CBLocation.Default);
	}

	void DidCompleteRewardedVideo(CBLocation location, int reward) {
		MyUtil.AddLog("VIDEO COMPLETED: " + reward);
		ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() + reward);
	}
}
