using UnityEngine;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Camera audio is silenced during the splash and turned back on by MainMenu.Start.
		Camera.main.audio.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Waits 0.5 s after the animation ends before switching to the main menu.
	/// </summary>
	public void AnimationDone () {
		Invoke("GotoNextScene",0.5f);
	}
	public void GotoNextScene () {
		Loader.instance.LoadPanel(1);
	}
}
