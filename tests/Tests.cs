/*
 * xUnit tests that drive AdsManager and the splash components through the stubs and read back what
 * they log. Engage sets the shared DDNA Campaign and runs Init again, so each later ad call sees
 * the newest answer: null means Engage can't be reached, and an empty set means it is reachable
 * but allows no ad. Static state such as Campaign and GameData.instance carries over from one test
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DeltaDNA;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static AdsManager;

public class Tests
{
	StringWriter log = new();
	GameObject popup = new("Popup");

	public Tests()
	{
		// The stub's Debug.Log writes to Console, so this captures every log line; xUnit builds a
		// new Tests object for each test, so each log starts empty.
		Console.SetOut(log);
		popup.SetActive(false);
	}

	static void Engage(params string[] decisionPoints)
	{
		// Engage(null) passes a null array, not one null point, which gives a null Campaign.
		Singleton<DDNA>.Instance.Campaign = decisionPoints == null ? null : new HashSet<string>(decisionPoints);
		AdsManager.Instance.Init();
	}

	[Fact]
	public void RegistersForAdsOrLogsWhyNot()
	{
		AdsManager.Instance.Setup();
		Engage();
		Engage(null);
		Assert.Contains("Registered for interstitial ads.\nRegistered for rewarded ads.\nFailed to register for interstitial ads, Engage can't be reached.\nFailed to register for rewarded ads, Engage can't be reached.", log.ToString());
	}

	[Fact]
	public void CanShowOnlyWhereEngageAllows()
	{
		var answers = new List<bool>();
		Engage(desicionPointRewarded);
		CanShowRewardedAd(answers.Add);
		CanShowInitertialAd(answers.Add);
		CanShowRewardedAd(null);
		Engage(null);
		CanShowRewardedAd(answers.Add);
		CanShowInitertialAd(null);
		Assert.Equal(new[] { true, false, false }, answers);
	}

	[Fact]
	public void ShowsAdsOrSaysWhyNot()
	{
		var calls = new List<string>();
		Engage(desicionPointRewarded, desicionPoitnInterstitial);
		ShowInitertialAd(() => calls.Add("opened"), null, () => calls.Add("closed"));
		ShowRewardedAd(() => calls.Add("opened"), null, (rewarded) => calls.Add("closed " + rewarded));
		Engage();
		ShowInitertialAd(null, null, null);
		ShowRewardedAd(null, calls.Add, null);
		Engage(null);
		ShowInitertialAd(null, null, null);
		ShowRewardedAd(null, calls.Add, null);
		// With both points allowed, each ad opens and then closes, the rewarded one with true.
		// With no point allowed, and then with Engage unreachable, only the rewarded ad's reason
		// reaches calls, because the interstitial's null callback leaves its reason in the log.
		Assert.Equal(new[] { "opened", "closed", "opened", "closed True", "Engage disabled the rewarded ad from showing.", "Engage encountered an error: Engage can't be reached." }, calls);
		Assert.Contains("Engage disabled the interstitial ad from showing.", log.ToString());
		Assert.Contains("Engage encountered an error: Engage can't be reached.", log.ToString());
	}

	[Fact]
	public void RewardedAdButtonIsActiveOnlyWhileAnAdIsAllowed()
	{
		Engage(desicionPointRewarded);
		var button = new GameObject("Button");
		var label = new GameObject("NoAds");
		button.SetActive(false);
		button.AddComponent<EnableByRewardAds>().onDeActive = new[] { label };
		button.SetActive(true);
		Assert.True(button.activeSelf && !label.activeSelf);
		Engage();
		CheckRewardedAds();
		Assert.True(!button.activeSelf && label.activeSelf);
	}

	First_Slices Splash(int openedLevel, params string[] keys)
	{
		// openedLevel 1 is the first play, and the scene's Start runs before the story panel's.
		GameData.instance.openedLevel = openedLevel;
		var scene = new GameObject("Splash");
		scene.AddComponent<SplashScene>().nextScene = "Game";
		var opener = scene.AddComponent<PopupOpener>();
		opener.popup = popup;
		scene.AddComponent<FirstLocalizationSelector>().localization = opener;
		var panel = new GameObject("Story");
		panel.SetActive(false);
		var story = panel.AddComponent<First_Slices>();
		story.slices = new[] { new Texture(), new Texture() };
		story.keyLocalizationSlices = keys;
		story.imageSlice = panel.AddComponent<RawImage>();
		story.textSlice = panel.AddComponent<Text>();
		scene.SendMessage("Start");
		panel.SendMessage("Start");
		return story;
	}

	/// <summary>
	/// Split yields one more piece than there are matches, so two loads give 3 pieces and the
	/// method returns 2.
	/// </summary>
	int ScenesLoaded() => log.ToString().Split("Loading scene Game").Length - 1;

	[Fact]
	public void FirstPlayOpensLanguagePopupAndShowsEachSliceThenStartsTheGame()
	{
		// Only first has text, so second gives null from the stub.
		SmartLocalization.LanguageManager.Instance.texts["first"] = "Once";
		var story = Splash(1, "first", "second");
		Assert.True(popup.activeSelf);
		story.NextSlice();
		Assert.True(story.gameObject.activeSelf);
		Assert.Equal("Once", story.textSlice.text);
		story.NextSlice();
		Assert.Same(story.slices[1], story.imageSlice.texture);
		Assert.Equal(0, ScenesLoaded());
		story.NextSlice();
		story.NextSlice();
		Assert.Equal(2, ScenesLoaded());
	}

	[Fact]
	public void LaterPlaySkipsPopupAndStoryAndLogsMismatchedKeys()
	{
		// One key for two slices must log the mismatch error.
		var story = Splash(2, "first");
		story.NextSlice();
		story.NextSlice();
		Assert.Equal(2, ScenesLoaded());
		Assert.False(story.gameObject.activeSelf || popup.activeSelf);
		Assert.Contains("Error: The number of slices doesnt match", log.ToString());
	}
}
