/*
 * Shows this object only while a rewarded ad is allowed, and shows the onDeActive objects
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnableByRewardAds : MonoBehaviour
{
	public GameObject[] onDeActive;
	
	private void OnEnable()
	{
		// Removing before adding keeps a single subscription across repeated enables.
		AdsManager.OnCheckRewardedAd -= OnCheckRewardAds;
		AdsManager.OnCheckRewardedAd += OnCheckRewardAds;
		AdsManager.CheckRewardedAds();
	}

	private void OnDestroy()
	{
		AdsManager.OnCheckRewardedAd -= OnCheckRewardAds;
	}

	public void OnCheckRewardAds(bool canShow)
	{
		gameObject.SetActive(canShow);
		for(int i = 0; i < onDeActive.Length; i++)
		{
			onDeActive[i].SetActive(!canShow);
		}
	}
}
