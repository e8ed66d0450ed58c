/*
 * Shows the assigned popup object by activating it when OpenPopup runs.
 */
using UnityEngine;

public class PopupOpener : MonoBehaviour
{
	public GameObject popup;

	public void OpenPopup()
	{
		popup.SetActive(true);
	}
}
