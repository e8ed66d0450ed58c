// The engine's part for the splash scene: its objects, their messages, taps.
using System.Collections.Generic;
using DeltaDNA;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

// Campaign must be set before Init, because the stub's RegisterForAds reads it at call time and
// fails when it is null.
Singleton<DDNA>.Instance.Campaign = new HashSet<string> { AdsManager.desicionPointRewarded, AdsManager.desicionPoitnInterstitial };
AdsManager.Instance.Setup();
AdsManager.Instance.Init();

var button = new GameObject("AdButton");
var noAds = new GameObject("NoAds");
// The button starts inactive so that AddComponent sends no OnEnable before onDeActive is assigned;
// the later SetActive(true) then sends OnEnable with the array in place.
button.SetActive(false);
button.AddComponent<EnableByRewardAds>().onDeActive = new[] { noAds };
button.SetActive(true);
Debug.Log("Ad button shown: " + button.activeSelf + ", NoAds: " + noAds.activeSelf);

var popup = new GameObject("LanguagePopup");
popup.SetActive(false);
var splash = new GameObject("Splash");
splash.AddComponent<SplashScene>().nextScene = "Game";
var opener = splash.AddComponent<PopupOpener>();
opener.popup = popup;
splash.AddComponent<FirstLocalizationSelector>().localization = opener;

LanguageManager.Instance.texts["slice0"] = "A seed fell.";
LanguageManager.Instance.texts["slice1"] = "A forest grew.";
var panel = new GameObject("Story");
panel.SetActive(false);
var story = panel.AddComponent<First_Slices>();
story.slices = new[] { new Texture(), new Texture() };
story.keyLocalizationSlices = new[] { "slice0", "slice1" };
story.imageSlice = panel.AddComponent<RawImage>();
story.textSlice = panel.AddComponent<Text>();

// The stub never calls Start, so it is sent by hand, splash before story as in the tests.
// GameData's openedLevel starts at 1, the case in which the tests expect the popup to be open.
splash.SendMessage("Start");
panel.SendMessage("Start");
Debug.Log("Language popup open: " + popup.activeSelf);
// With 2 slices, tap <= Length makes 3 taps, one more than there are slices.
for(int tap = 0; tap <= story.slices.Length; tap++)
{
	story.NextSlice();
	Debug.Log("Tap; story shown: " + panel.activeSelf + ", " + story.textSlice.text);
}

// When no ad shows, the middle callback receives the reason text.
AdsManager.ShowRewardedAd(() => Debug.Log("Rewarded ad opened"), Debug.Log, (reward) => Debug.Log("Rewarded ad closed, reward: " + reward));
AdsManager.ShowInitertialAd(() => Debug.Log("Interstitial opened"), Debug.Log, () => Debug.Log("Interstitial closed"));
