/*
 * Sets up the gameplay panel. It shows each power-up icon as active or inactive from GameManager's
 * equip flags, loads the chosen car's texture, saves and displays the jewel count, and adds one to
 * the saved games-played count. Pausing freezes time and opens the pause popup.
 */
using UnityEngine;

public class Gameplay : MonoBehaviour {
	public UITexture powerInvisible;
	public UITexture powerSmash;
	public UITexture player;

	void Start () {

		if(GameManager.instance.isTapPowerUpEquiped) {
			powerSmash.mainTexture = Resources.Load("Gameplay/powerSmashActive") as Texture;
		} else {
			powerSmash.mainTexture = Resources.Load("Gameplay/powerSmashInactive") as Texture;
		}
		if(GameManager.instance.isInvisiblePowerUpEquipped) {
			powerInvisible.mainTexture = Resources.Load("Gameplay/powerInvisibleActive") as Texture;
		} else {
			powerInvisible.mainTexture = Resources.Load("Gameplay/powerInvisibleInactive") as Texture;
		}
		// imageName is a Resources path such as Gameplay/player1.
		player.mainTexture = Resources.Load(GameManager.instance.selectedCar.imageName) as Texture;
		player.MakePixelPerfect();

		// Here the count reduced by power-up purchases in CarSelection is finally saved.
		PlayerPrefs.SetInt("JewelCount",GameManager.instance.jewelCount);
		GameObject.FindGameObjectWithTag("GemsValue").gameObject.GetComponent<UILabel>().text = GameManager.instance.jewelCount.ToString();
		PlayerPrefs.SetInt("GamesPlayed",PlayerPrefs.GetInt("GamesPlayed",0) + 1);
	}
	
	void Update () {
	
	}
	public void OnPauseButtonClicked() {
		// Ignored once the game is over, so the pause popup cannot open over the end state.
		if(!GameManager.instance.isGameOver) {
			// A timeScale of 0 stops physics and Invoke timers until PausePopup sets it back to 1.
			Time.timeScale=0;
			GameManager.instance.isGamePaused = true;
			Loader.instance.LoadPopup(0);//Loads Pause popup
			AdManager.showCBInterstitial();
		}
	}
}
