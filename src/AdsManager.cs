/*
 * Decides whether rewarded or interstitial ads may show, and shows them, through the DeltaDNA
 * engagement and SmartAds singletons. Setup attaches logging handlers to the SmartAds registration
 * events and Init then asks SmartAds to register, so Setup must run first for those results to be
 * logged. Each check or show call sends a new engagement request for its decision point and
 * reports back only through the caller's callbacks. CheckRewardedAds passes the rewarded answer on
 * to every subscriber of the static OnCheckRewardedAd event.
 */
using System;
using UnityEngine;
using DeltaDNA;
using DeltaDNAAds;

public class AdsManager :  PersistentSingleton<AdsManager>
{
	/// <summary>
	/// Decision point names sent in every engagement request; the check and show methods for one ad
	/// type share the same name.
	/// </summary>
	public const string desicionPointRewarded = "ads_rewarded_available";
	public const string desicionPoitnInterstitial = "ads_interstitial_available";
	
	/// <summary>
	/// Raised by CheckRewardedAds with the rewarded-ad answer; listeners subscribe and unsubscribe
	/// themselves.
	/// </summary>
	public static Action<bool> OnCheckRewardedAd;
	
	/// <summary>
	/// Each call adds another set of handlers, so calling it twice logs every registration result
	/// twice.
	/// </summary>
	public void Setup()
	{
		Singleton<DDNASmartAds>.Instance.OnDidRegisterForInterstitialAds += () =>
		{
			Debug.Log("Registered for interstitial ads.");
		};
		
		Singleton<DDNASmartAds>.Instance.OnDidFailToRegisterForInterstitialAds += (reason) =>
		{
			Debug.Log("Failed to register for interstitial ads, " + reason);
		};
		
		Singleton<DDNASmartAds>.Instance.OnDidRegisterForRewardedAds += () =>
		{
			Debug.Log("Registered for rewarded ads.");
		};
		
		Singleton<DDNASmartAds>.Instance.OnDidFailToRegisterForRewardedAds += (reason) =>
		{
			Debug.Log("Failed to register for rewarded ads, " + reason);
		};
	}
	
	public void Init()
	{
		Singleton<DDNASmartAds>.Instance.RegisterForAds();
	}
	
	
	/// <summary>
	/// An engagement error yields false instead of an exception; on success SmartAds judges the
	/// same engagement object that was sent. A null callback simply drops the answer.
	/// </summary>
	public static void CanShowRewardedAd(Action<bool> isRewardedAdAllowed)
	{
		var engagement = new Engagement(desicionPointRewarded);
		
		Singleton<DDNA>.Instance.RequestEngagement(engagement, (response) =>
		{
			if(isRewardedAdAllowed != null)
				isRewardedAdAllowed(Singleton<DDNASmartAds>.Instance.IsRewardedAdAllowed(engagement));
			
		}, (exception) =>
		{
			if(isRewardedAdAllowed != null)
				isRewardedAdAllowed(false);
		});
	}
	
	
	public static void CanShowInitertialAd(Action<bool> isInterstitialAllowed)
	{
		var engagement = new Engagement(desicionPoitnInterstitial);
		
		Singleton<DDNA>.Instance.RequestEngagement(engagement, (response) =>
		{
			if(isInterstitialAllowed != null)
				isInterstitialAllowed(Singleton<DDNASmartAds>.Instance.IsInterstitialAdAllowed(engagement));
			
		}, (exception) =>
		{
			if(isInterstitialAllowed != null)
				isInterstitialAllowed(false);
		});
	}
	
	public static void ShowInitertialAd(Action onInterstitialAdOpened, Action<string> onInterstitialAdFailedToOpen, Action onInterstitialAdClosed)
	{
		var engagement = new Engagement(desicionPoitnInterstitial);
		
		Singleton<DDNA>.Instance.RequestEngagement(engagement, (response) =>
		{
			// A null ad is treated as Engage turning the ad off for this request.
			var ad = InterstitialAd.Create(response);
			
			if (ad != null)
			{
				ad.OnInterstitialAdOpened += onInterstitialAdOpened;
				ad.OnInterstitialAdFailedToOpen += onInterstitialAdFailedToOpen;
				ad.OnInterstitialAdClosed += onInterstitialAdClosed;
				ad.Show();
			}
			else
			{
				// No caller callback runs on this path or on the error path below.
				Debug.Log("Engage disabled the interstitial ad from showing.");
			}
			
		}, (exception) =>
		{
			Debug.Log("Engage encountered an error: " + exception.Message);
		});
	}
	
	public static void ShowRewardedAd(Action onRewardedAdOpened, Action<string> onRewardedAdFailedToOpen, Action<bool> onRewardedAdClosed)
	{
		var engagement = new Engagement(desicionPointRewarded);
		
		Singleton<DDNA>.Instance.RequestEngagement(engagement, (response) =>
		{
			var ad = RewardedAd.Create(response);
			
			if (ad != null)
			{
				ad.OnRewardedAdOpened += onRewardedAdOpened;
				ad.OnRewardedAdFailedToOpen += onRewardedAdFailedToOpen;
				ad.OnRewardedAdClosed += onRewardedAdClosed;
				ad.Show();
			}
			else
			{
				// The rewarded path reports both an Engage refusal and a request error through the
				// failed-to-open callback, so the caller can recover.
				onRewardedAdFailedToOpen("Engage disabled the rewarded ad from showing.");
			}
			
		}, (exception) =>
		{
			onRewardedAdFailedToOpen("Engage encountered an error: " + exception.Message);
		});
	}	
	
	/// <summary>
	/// The answer goes only to OnCheckRewardedAd listeners; with none attached it is dropped.
	/// </summary>
	public static void CheckRewardedAds()
	{
		CanShowRewardedAd((canShow) => 
		{
			if(OnCheckRewardedAd != null)
				OnCheckRewardedAd(canShow);	
		});
	}
}
