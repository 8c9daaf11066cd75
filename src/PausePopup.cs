/*
 * Controls the pause popup: resume, go home, replay and sound toggle. Every way out sets
 * Time.timeScale back to 1 and clears isGamePaused before Loader changes screens, undoing the
 * freeze set on pause.
 */
using UnityEngine;

public class PausePopup : MonoBehaviour {
	public UITexture buttonSound;

	void Start () {
		CheckSoundState();
	}
	private void CheckSoundState () {
		if(AudioListener.volume == 1) {
			buttonSound.mainTexture = Resources.Load("Popups/PausePopup/SoundOnButton") as Texture;
		} else {
			buttonSound.mainTexture = Resources.Load("Popups/PausePopup/SoundOffButton") as Texture;
		}
	}
	void OnEnable () {
	}
	void Update () {
	}

	/// <summary>
	/// Same as Gameplay.OnPauseButtonClicked but without the game-over check; LoadPopup replaces
	/// this popup with a new copy.
	/// </summary>
	public void OnPauseButtonClicked() {
		Time.timeScale=0;
		GameManager.instance.isGamePaused = true;
		Loader.instance.LoadPopup(0);//Loads Pause popup
		AdManager.showCBInterstitial();
	}
	public void OnPlayButtonClicked () {
		Time.timeScale=1;
		GameManager.instance.isGamePaused = false;
		// Destroys only this popup and keeps the current panel.
		Loader.instance.RemovePopup();
	}
	public void OnHomeButtonClicked () {
		// Time is restored before LoadPanel so timers on the next panel run.
		Time.timeScale =1;
		AdManager.showCBInterstitial();
		GameManager.instance.isGamePaused = false;
		Loader.instance.LoadPanel(1);//void Loads Main Menu
	}
	public void OnReplayButtonClicked () {
		Time.timeScale =1;
		GameManager.instance.isGamePaused = false;
		// LoadPanel destroys the current panel and this popup, then creates panel 4 anew.
		Loader.instance.LoadPanel(4);
	}
	/// <summary>
	/// Same toggle as MainMenu.OnSoundButtonClicked, using the pause-popup textures and this
	/// class's field.
	/// </summary>
	public void OnSoundButtonClicked () {
		if(AudioListener.volume == 0) {
			AudioListener.volume = 1;
			buttonSound.mainTexture = Resources.Load("Popups/PausePopup/SoundOnButton") as Texture;
		} else {
			buttonSound.mainTexture = Resources.Load("Popups/PausePopup/SoundOffButton") as Texture;
			AudioListener.volume = 0;
		}
	}
}
