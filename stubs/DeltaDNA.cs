// Plain stand-in for the deltaDNA SDK, Engage and SmartAds (an ad service: not rebuilt, no network).
using System;
using System.Collections.Generic;

namespace DeltaDNA
{
	public static class Singleton<T> where T : new()
	{
		public static readonly T Instance = new T();
	}

	public class Engagement(string decisionPoint)
	{
		public readonly string decisionPoint = decisionPoint;
		public bool showsAds;
	}

	public class DDNA
	{
		// The decision points where Engage lets an ad show; null: Engage can't be reached.
		public HashSet<string> Campaign;

		public void RequestEngagement(Engagement engagement, Action<Engagement> onCompleted, Action<Exception> onError)
		{
			if(Campaign == null)
				onError(new Exception("Engage can't be reached."));
			else
			{
				engagement.showsAds = Campaign.Contains(engagement.decisionPoint);
				onCompleted(engagement);
			}
		}
	}
}

namespace DeltaDNAAds
{
	using DeltaDNA;

	public class DDNASmartAds
	{
		public event Action OnDidRegisterForInterstitialAds, OnDidRegisterForRewardedAds;
		public event Action<string> OnDidFailToRegisterForInterstitialAds, OnDidFailToRegisterForRewardedAds;
		internal bool registered;

		public void RegisterForAds()
		{
			registered = Singleton<DDNA>.Instance.Campaign != null;
			if(registered)
			{
				OnDidRegisterForInterstitialAds?.Invoke();
				OnDidRegisterForRewardedAds?.Invoke();
			}
			else
			{
				OnDidFailToRegisterForInterstitialAds?.Invoke("Engage can't be reached.");
				OnDidFailToRegisterForRewardedAds?.Invoke("Engage can't be reached.");
			}
		}

		public bool IsRewardedAdAllowed(Engagement engagement) => registered && engagement.showsAds;
		public bool IsInterstitialAdAllowed(Engagement engagement) => registered && engagement.showsAds;
	}

	public class InterstitialAd
	{
		public event Action OnInterstitialAdOpened, OnInterstitialAdClosed;
		public event Action<string> OnInterstitialAdFailedToOpen;

		public static InterstitialAd Create(Engagement response) => response.showsAds ? new InterstitialAd() : null;

		public void Show()
		{
			if(!Singleton<DDNASmartAds>.Instance.registered)
				OnInterstitialAdFailedToOpen?.Invoke("Ads were never registered.");
			else
			{
				// Opened and closed fire in one call here, while a real SmartAds interstitial
				// stays on screen until the player closes it.
				OnInterstitialAdOpened?.Invoke();
				OnInterstitialAdClosed?.Invoke();
			}
		}
	}

	public class RewardedAd
	{
		public event Action OnRewardedAdOpened;
		public event Action<string> OnRewardedAdFailedToOpen;
		public event Action<bool> OnRewardedAdClosed;

		public static RewardedAd Create(Engagement response) => response.showsAds ? new RewardedAd() : null;

		// Closes with true: the reward is earned.
		public void Show()
		{
			if(!Singleton<DDNASmartAds>.Instance.registered)
				OnRewardedAdFailedToOpen?.Invoke("Ads were never registered.");
			else
			{
				OnRewardedAdOpened?.Invoke();
				OnRewardedAdClosed?.Invoke(true);
			}
		}
	}
}
