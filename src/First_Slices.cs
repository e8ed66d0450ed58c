using UnityEngine;
using UnityEngine.UI;

public class First_Slices : MonoBehaviour {

	public Texture[] slices;
	public string[] keyLocalizationSlices;
	
	public RawImage imageSlice;
	public Text textSlice;

	protected int currentSlice = -1;

	/// <summary>
	/// Searched on every access, not cached.
	/// </summary>
	private SplashScene splashScn{
		get{
			return FindObjectOfType<SplashScene>();
		}
	}

	// Use this for initialization
	void Start () {
		
		if(slices.Length != keyLocalizationSlices.Length)
		{
			Debug.LogError("The number of slices doesnt match with the localization key array");
		}
		
	}

	
	public void NextSlice () {
		
		// Index -1 means no panel shown yet, so the first tap chooses between the story and the
		// game start.
		if(currentSlice == -1){
			
			// only shown the first time.
			if(GameData.instance.GetOpendedLevel() == 1)
			{
				imageSlice.texture = slices[0];
				textSlice.text = SmartLocalization.LanguageManager.Instance.GetTextValue(keyLocalizationSlices[0]);
				gameObject.SetActive(true);
			}
			else{
				splashScn.TouchStartClick();
				currentSlice = slices.Length - 1;
			}
			
		}else if(currentSlice >= slices.Length - 1){
			splashScn.TouchStartClick();
		}else{
			imageSlice.texture = slices[currentSlice+1];
			textSlice.text = SmartLocalization.LanguageManager.Instance.GetTextValue(keyLocalizationSlices[currentSlice+1]);
		}
		
		// Runs on every branch; past the last panel, where the skip also leads, a further tap also
		// calls TouchStartClick.
		currentSlice++;
		
	}
}
