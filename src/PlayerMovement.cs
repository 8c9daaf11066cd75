/*
 * Moves the player sideways while the left or right UI button is held, and ends the run when it
 * hits an Enemy collider or an Obstacle trigger, unless PowerUpsData.isInvisible is set. Press
 * handlers set flags, Update turns them into rigidbody velocity, and release handlers clear the
 * flag and zero the velocity. GameOver freezes time, saves the jewel count and high score, and
 * shows the popup and an interstitial. OnGameOverTapped restores time and flags, then loads panel
 * 2.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	bool isRightClicked;
	bool isLeftClicked;
	public float speed;
	public float minX;
	public float maxX;
	public GameObject gameOverPopup;
	// Use this for initialization
	void Start () {
		isRightClicked = false;
		isLeftClicked = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isLeftClicked) {
			// Left is checked first, so it wins while both buttons are held.
			this.transform.rigidbody2D.velocity = new Vector3(-1, 0, 0) * speed;
		} else if (isRightClicked) {
			this.transform.rigidbody2D.velocity = new Vector3(1, 0, 0) * speed;
		}
		// Clamps x to the range minX to maxX every frame, after the velocity is set, so physics
		// cannot carry the player past either edge.
		this.transform.localPosition = new Vector3(Mathf.Clamp(this.transform.localPosition.x, minX, maxX), this.transform.localPosition.y, this.transform.localPosition.z);
	}

	public void OnRightButtonPressed () {
		isRightClicked = true;
	}

	public void OnLeftButtonPressed () {
		isLeftClicked = true;
	}

	public void OnRightButtonReleased () {
		isRightClicked = false;
		// Releasing either button zeroes the velocity. If the other button is still held, Update
		// restores the velocity on the next frame.
		this.transform.rigidbody2D.velocity = new Vector3 (0f, 0f, 0f);
	}
	
	public void OnLeftButtonReleased () {
		isLeftClicked = false;
		this.transform.rigidbody2D.velocity = new Vector3 (0f, 0f, 0f);
	}

	void OnCollisionEnter2D (Collision2D collision) {
		if (PowerUpsData.isInvisible) {
			return;
		}
		if(collision.gameObject.tag == "Enemy") {
			// Setting timeScale to 0 pauses physics and scaled-time Invokes until OnGameOverTapped
			// sets it back to 1.
			Time.timeScale = 0;
			GameOver();
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (PowerUpsData.isInvisible) {
			return;
		}
		if (other.gameObject.tag == "Obstacle") {
			Time.timeScale = 0;
			GameOver();
		}
	}

	void GameOver () {
		transform.GetChild(0).gameObject.SetActive (true);
		GameManager.instance.isGameOver = true;
		SoundManager.instance.playDyingEffect();
		PlayerPrefs.SetInt ("JewelCount", GameManager.instance.jewelCount);
		// The score is read back from the distance label's text. int.Parse throws if that text is
		// not a plain integer.
		int distance = int.Parse (GameObject.FindGameObjectWithTag ("DistanceValue").GetComponent<UILabel> ().text);
		// The stored high score, which defaults to 0, is replaced only by a strictly greater
		// distance.
		if (distance > PlayerPrefs.GetInt ("HighScore", 0)) {
			PlayerPrefs.SetInt ("HighScore", distance);
		}
		ShowGameOverPopup ();
    }

	void ShowGameOverPopup () {
		gameOverPopup.SetActive (true);
		gameOverPopup.GetComponentInChildren<TweenScale> ().PlayForward ();
		AdManager.showCBInterstitial ();
	}

	public void OnGameOverTapped  () {
		Time.timeScale = 1;
		GameManager.instance.isGameOver = false;
		GameManager.instance.isInvisiblePowerUpEquipped = false;
        GameManager.instance.isTapPowerUpEquiped = false;
		Loader.instance.LoadPanel (2);
	}
}
