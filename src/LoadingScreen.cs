/*
 * Fills a progress bar slowly and then fast, and loads panel 4 once it is full; Start also tries
 * to start an AdColony video.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	public UIProgressBar progressBar;

	// Use this for initialization
	void Start () {
		// Adds 0.01 per tick, starting after 0 to 0.5 s and repeating every 0.1 to 0.2 s. At 0.2,
		// IncreaseProgress switches to 0.01 every 0.03 s. Example: about 20 slow ticks take 2 to 4
		// s, then 80 fast ticks take about 2.4 s.
		InvokeRepeating("IncreaseProgress",Random.Range(0f,0.5f),Random.Range(0.1f,0.2f));
		AdManager.PlayAdcolonyVideoAd();
	}
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Loader.instance.LoadPanel(2);
		}
		// Checked every frame; LoadPanel destroys this panel, which ends these checks.
		if(progressBar.value >= 1f) {
			CancelInvoke("IncreaseProgressFast");
			Loader.instance.LoadPanel(4);
		}
	}
	private void IncreaseProgress () {
		progressBar.value += 0.01f;
		if(progressBar.value >= 0.2) {
			CancelInvoke("IncreaseProgress");
			InvokeRepeating("IncreaseProgressFast",0f,0.03f);
		}
	}
	private void IncreaseProgressFast () {
		progressBar.value += 0.01f;
	}
}
