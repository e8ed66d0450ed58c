/*
 * Opens the localization popup after the first frame ends if GameData reports opened level 1.
 */
using UnityEngine;
using System.Collections;

public class FirstLocalizationSelector : MonoBehaviour
{
	public PopupOpener localization;

	IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		if(GameData.instance.GetOpendedLevel() == 1)
			localization.OpenPopup();
	}
}
