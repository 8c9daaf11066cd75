/*
 * Drives the car selection panel. On Start it loads car data into the grid, reads the saved jewel
 * count into GameManager, shows power-up costs and an interstitial, and clears both equip flags.
 * Buying a power-up subtracts its cost from GameManager.jewelCount and unequipping refunds it, so
 * the flags and the count move together; purchases are not saved here, and Gameplay.Start writes
 * the reduced count to PlayerPrefs. A locked car or an unaffordable power-up opens the
 * not-enough-coins popup, which closes itself on a timer. Popups scale in and out with TweenScale
 * and are deactivated half a second after their reverse tween starts.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
	/// <summary>
	/// One grid item per car, each carrying a BaseCar; initializeLevelGrid indexes carList by
	/// position, so this array must not be longer than carList, which has four entries.
	/// </summary>
	public GameObject[] levelGridItems;
	public GameObject notEnoughCoinsPopup;
	public GameObject smashInfoPopup;
	public GameObject invisibleInfoPopup;
	public GameObject noVideoAvailablePopup;
	public UILabel smashPowerupCostLabel;
	public UILabel invisiiblePowerupCostLabel;
	public UILabel smashPowerupEquipLabel;
	public UILabel invisiblePowerupEquipLabel;
	public UILabel gamesPlayedValueLabel;
	public UILabel jewelCountLabel;

	void Start () {
		initializeLevelGrid();
		//set jewel count
		GameManager.instance.jewelCount = PlayerPrefs.GetInt("JewelCount",0);
		jewelCountLabel.text = GameManager.instance.jewelCount.ToString();
		//set power up cost
		smashPowerupCostLabel.text = GameManager.instance.smashPowerUpCost.ToString();
		invisiiblePowerupCostLabel.text = GameManager.instance.invisiblePowerUpCost.ToString();
		AdManager.showCBInterstitial();
		GameManager.instance.isTapPowerUpEquiped = false;
		GameManager.instance.isInvisiblePowerUpEquipped = false;
		//set games played on end screen
		gamesPlayedValueLabel.text = PlayerPrefs.GetInt("GamesPlayed",0).ToString();
	}
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Panel 1 is the main menu; LoadPanel destroys this panel.
			Loader.instance.LoadPanel(1); // main menu
		}
	}

	private void initializeLevelGrid () {
		// Replaces GameManager's list with fresh objects, and the grid items then share these same
		// objects.
		GameManager.instance.carList = DataProvider.getCarData();
		
		for(int i=0; i<levelGridItems.Length; i++) {
			// The cast is needed because ArrayList stores plain object references.
			levelGridItems[i].GetComponent<BaseCar>().baseCarData = (BaseCar.BaseCarData)GameManager.instance.carList[i];
		}
	}

	/// <summary>
	/// Locked car: show the popup and schedule its close after 1 s. Unlocked car: show an
	/// interstitial, store this entry as selectedCar and move on to panel 3.
	/// </summary>
	public void Car1Clcked () {
		if(((BaseCar.BaseCarData)GameManager.instance.carList[0]).isLocked) {
			notEnoughCoinsPopup.SetActive(true);
			notEnoughCoinsPopup.GetComponent<TweenScale>().PlayForward();
			// The close step also tries to start an AdColony video.
			Invoke("NotEnoughCoinsPopupCloseInvoker",1f);
		} else {
			AdManager.showCBInterstitial();
			GameManager.instance.selectedCar = (BaseCar.BaseCarData)GameManager.instance.carList[0];
			SoundManager.instance.playButtonClick();
			// Loader destroys this panel here, so nothing should touch its fields afterwards.
			GotoNextScene();
		}
	}
	/// <summary>
	/// Same as Car1Clcked for the second entry, with the popup closing after 1.5 s.
	/// </summary>
	public void Car2Clcked () {
		if(((BaseCar.BaseCarData)GameManager.instance.carList[1]).isLocked) {
			notEnoughCoinsPopup.SetActive(true);
			notEnoughCoinsPopup.GetComponent<TweenScale>().PlayForward();
			Invoke("NotEnoughCoinsPopupCloseInvoker",1.5f);
		} else {
			AdManager.showCBInterstitial();
			GameManager.instance.selectedCar = (BaseCar.BaseCarData)GameManager.instance.carList[1];
			SoundManager.instance.playButtonClick();
			GotoNextScene();
		}
	}
	/// <summary>
	/// Same as Car1Clcked for the third entry, with the popup closing after 1.5 s.
	/// </summary>
	public void Car3Clcked () {
		if(((BaseCar.BaseCarData)GameManager.instance.carList[2]).isLocked) {
			notEnoughCoinsPopup.SetActive(true);
			notEnoughCoinsPopup.GetComponent<TweenScale>().PlayForward();
			Invoke("NotEnoughCoinsPopupCloseInvoker",1.5f);
		} else {
			AdManager.showCBInterstitial();
			GameManager.instance.selectedCar = (BaseCar.BaseCarData)GameManager.instance.carList[2];
			SoundManager.instance.playButtonClick();
			GotoNextScene();
		}
	}
	/// <summary>
	/// Same as Car1Clcked for the fourth entry, with the popup closing after 1 s.
	/// </summary>
	public void Car4Clcked () {
		if(((BaseCar.BaseCarData)GameManager.instance.carList[3]).isLocked) {
			notEnoughCoinsPopup.SetActive(true);
			notEnoughCoinsPopup.GetComponent<TweenScale>().PlayForward();
			Invoke("NotEnoughCoinsPopupCloseInvoker",1f);
		} else {
			AdManager.showCBInterstitial();
			GameManager.instance.selectedCar = (BaseCar.BaseCarData)GameManager.instance.carList[3];
			SoundManager.instance.playButtonClick();
			GotoNextScene();
		}
	}
	private void GotoNextScene () {
		Loader.instance.LoadPanel(3);
	}

	/// <summary>
	/// Works as a toggle. If the power-up is equipped, it is unequipped and the cost refunded;
	/// otherwise it is bought when affordable, or the popup opens. Example with cost 10: 25 jewels
	/// becomes 15 on equip and 25 again on unequip, while 5 jewels only opens the popup.
	/// </summary>
	public void SmashPowerUpClcked () {
		SoundManager.instance.playButtonClick();
		if(GameManager.instance.isTapPowerUpEquiped) {
			GameManager.instance.isTapPowerUpEquiped = false;
			GameManager.instance.jewelCount += GameManager.instance.smashPowerUpCost;
			jewelCountLabel.text = GameManager.instance.jewelCount.ToString();
			smashPowerupEquipLabel.text = "Equip";
		} else {
			// The test is strictly less-than, so exactly enough jewels still buys; 10 jewels at
			// cost 10 leaves 0.
			if( GameManager.instance.jewelCount < GameManager.instance.smashPowerUpCost) {
				notEnoughCoinsPopup.SetActive(true);
				notEnoughCoinsPopup.GetComponent<TweenScale>().PlayForward();
				Invoke ("NotEnoughCoinsPopupCloseInvoker",1f);
			} else {
				GameManager.instance.isTapPowerUpEquiped = true;
				smashPowerupEquipLabel.text = "UnEquip";
				GameManager.instance.jewelCount = GameManager.instance.jewelCount - GameManager.instance.smashPowerUpCost;
				jewelCountLabel.text = GameManager.instance.jewelCount.ToString();
			}
		}
	}
	/// <summary>
	/// Same toggle as SmashPowerUpClcked, using invisiblePowerUpCost, its own flag and its own
	/// label.
	/// </summary>
	public void InvisiblePowerUpClcked () {
		SoundManager.instance.playButtonClick();
		if(GameManager.instance.isInvisiblePowerUpEquipped) {
			GameManager.instance.isInvisiblePowerUpEquipped = false;
			invisiblePowerupEquipLabel.text = "Equip";
			GameManager.instance.jewelCount += GameManager.instance.invisiblePowerUpCost;
			jewelCountLabel.text = GameManager.instance.jewelCount.ToString();
		} else {
			if( GameManager.instance.jewelCount < GameManager.instance.invisiblePowerUpCost) {
				notEnoughCoinsPopup.SetActive(true);
				notEnoughCoinsPopup.GetComponent<TweenScale>().PlayForward();
				Invoke ("NotEnoughCoinsPopupCloseInvoker",1f);
			} else {
				GameManager.instance.isInvisiblePowerUpEquipped = true;
				GameManager.instance.jewelCount = GameManager.instance.jewelCount - GameManager.instance.invisiblePowerUpCost;
				jewelCountLabel.text = GameManager.instance.jewelCount.ToString();
				invisiblePowerupEquipLabel.text = "Unequip";
			}
		}
	}
	public void SmashInfoClicked() {
		SoundManager.instance.playButtonClick();
		smashInfoPopup.SetActive(true);
		smashInfoPopup.GetComponent<TweenScale>().PlayForward();
	}
	public void InvisibleInfoClicked() {
		SoundManager.instance.playButtonClick();
		invisibleInfoPopup.SetActive(true);
		invisibleInfoPopup.GetComponent<TweenScale>().PlayForward();
	}
	/// <summary>
	/// Plays the shrink tween first and deactivates the popup 0.5 s later, so the animation
	/// finishes before the object hides.
	/// </summary>
	public void SmashInfoPopupCloseInvoker () {
		smashInfoPopup.GetComponent<TweenScale>().PlayReverse();
		Invoke("SmashPopupClose",0.5f);
	}
	private void SmashPopupClose() {
		smashInfoPopup.SetActive(false);
	}
	public void InvisibleInfoPopupCloseInvoker () {
		invisibleInfoPopup.GetComponent<TweenScale>().PlayReverse();
		Invoke("InvisiblePopupClose",0.5f);
	}
	private void InvisiblePopupClose() {
		invisibleInfoPopup.SetActive(false);
	}
	/// <summary>
	/// Invoked by name 1 or 1.5 s after the popup opens. It also tries to start an AdColony video,
	/// and whether one played is ignored.
	/// </summary>
	private void NotEnoughCoinsPopupCloseInvoker () {
		AdManager.PlayAdcolonyVideoAd();
		notEnoughCoinsPopup.GetComponent<TweenScale>().PlayReverse();
		Invoke("NotEnoughCoinsPopupClose",0.5f);
	}
	private void NotEnoughCoinsPopupClose() {
		notEnoughCoinsPopup.SetActive(false);
	}
	/// <summary>
	/// The result arrives later through AdManager's Chartboost callbacks, which SendMessage
	/// GiveReward or NoVideoAvailable to the object tagged CarSelectionScreen.
	/// </summary>
	public void GetFreeCoinsClicked() {
		AdManager.showRewardedVideo();
	}
	/// <summary>
	/// Called through SendMessage from AdManager once a rewarded video is complete. Adds 10 to the
	/// number shown on the GemsValue label, not to jewelCount, and 10 to the saved count, which
	/// leaves out the power-ups equipped here. Example: 25 saved, 15 shown, so 25 shown, 35 saved.
	/// </summary>
	public void GiveReward() {
		GameObject gemsValue = GameObject.FindGameObjectWithTag("GemsValue");
		GameManager.instance.jewelCount = int.Parse(gemsValue.GetComponent<UILabel>().text)+10;
		PlayerPrefs.SetInt("JewelCount",PlayerPrefs.GetInt("JewelCount",0)+10);
		gemsValue.GetComponent<UILabel>().text = GameManager.instance.jewelCount.ToString();
	}
	/// <summary>
	/// Reached by SendMessage when a rewarded video fails to load. It shows the popup for 1.5 s,
	/// then runs the same two-step close as the other popups.
	/// </summary>
	public void NoVideoAvailable() {
		noVideoAvailablePopup.SetActive(true);
		noVideoAvailablePopup.GetComponent<TweenScale>().PlayForward();
		Invoke("NoVideoAvailablePopupCloseInvoker",1.5f);
	}
	private void NoVideoAvailablePopupCloseInvoker () {
		noVideoAvailablePopup.GetComponent<TweenScale>().PlayReverse();
		Invoke("NoVideoAvailablePopupClose",0.5f);
	}
	private void NoVideoAvailablePopupClose() {
		noVideoAvailablePopup.SetActive(false);
	}
	private void OnDestroy () {
	}

}
