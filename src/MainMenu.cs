/*
 * Runs the main menu. It turns camera audio back on, shows the sound button state and the saved
 * high score, reloads the jewel count, and routes the buttons; Escape quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public UITexture buttonSound;
	public UILabel highScoreLabel;
	// Use this for initialization
	void Start () {
		// SplashScreen.Start switched this audio off.
		Camera.main.audio.enabled = true;
		CheckSoundState();
		// Reloading from PlayerPrefs drops any in-memory change that was not saved.
		GameManager.instance.jewelCount = PlayerPrefs.GetInt("JewelCount",0);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	void OnEnable () {
		// OnEnable runs when the instantiated panel becomes active, so the label is filled as soon
		// as the panel is created.
		highScoreLabel.text = PlayerPrefs.GetInt("HighScore",0).ToString();
	}
	private void CheckSoundState () {
		// Only a volume of exactly 1 shows the on icon; any other value shows off.
		if(AudioListener.volume == 1) {
			buttonSound.mainTexture = Resources.Load("MainMenu/SoundOnButton") as Texture;
		} else {
			buttonSound.mainTexture = Resources.Load("MainMenu/SoundOffButton") as Texture;
		}
	}

	public void PlayButonClicked() {
		Debug.Log("PlayButonClicked");
		SoundManager.instance.playButtonClick();
		Loader.instance.LoadPanel(2);//carselectdioalog
	}

	public void MorefunButonClicked() {
		Debug.Log("MorefunButonClicked");
		SoundManager.instance.playButtonClick();
		AdManager.showMoreApps();
	}

	public void FeedbackButonClicked() {
		Debug.Log("FeedbackButonClicked");
		SoundManager.instance.playButtonClick();
		// Opens the game's store page through the market URL scheme.
		Application.OpenURL("market://details?id=com.veltezo.racingmania");
	}
	
	/// <summary>
	/// Toggles between exactly 0 and 1, so any other volume is treated as on and set to 0. The
	/// change updates the texture passed in, not the field. AudioListener.volume is global, so the
	/// pause popup reads the same state.
	/// </summary>
	public void OnSoundButtonClicked(UITexture buttonSound) {
		if(AudioListener.volume == 0) {
			AudioListener.volume = 1;
			buttonSound.mainTexture = Resources.Load("MainMenu/SoundOnButton") as Texture;
		} else {
			buttonSound.mainTexture = Resources.Load("MainMenu/SoundOffButton") as Texture;
			AudioListener.volume = 0;
		}
	}
}
