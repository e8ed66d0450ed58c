/*
 * Loads the scene named in nextScene when TouchStartClick is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScene : MonoBehaviour
{
	public string nextScene;

	public void TouchStartClick()
	{
		SceneManager.LoadScene(nextScene);
	}
}
