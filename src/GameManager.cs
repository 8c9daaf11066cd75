/*
 * Holds game-wide state shared through the static instance: power-up costs and equip flags, the
 * jewel count, the car list and chosen car, level tables, and the pause and game-over flags. Awake
 * registers only the first instance. Start sets both costs to 10, clears the equip flags, loads
 * the jewel count from PlayerPrefs and picks the first car. The class also retunes enemy speeds by
 * level and times the end of the invisible power-up.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Start overwrites both costs with 10 at runtime, replacing these initial values and any
	/// Inspector values.
	/// </summary>
	public int smashPowerUpCost = 120;
	public int invisiblePowerUpCost = 10;
	public int[] levelMilestones;
	public float[] levelSpeeds;
	public float[] enemySpeeds;
	public int currentLevel;
	public bool isTapPowerUpEquiped;
	public bool isInvisiblePowerUpEquipped;
	public int jewelCount;
	public int currentPanel;

	public static GameManager instance;
	public ArrayList carList;
	public BaseCar.BaseCarData selectedCar;
	public GameObject[] enemyPrefabs;
	public bool isGameOver;
	public bool isGamePaused;
	// Use this for initialization
	void Awake(){
		if (instance == null) {
			instance = this;
		}
	}
	void Start () {
		smashPowerUpCost = 10;
		invisiblePowerUpCost = 10;

		//set current panel to main menu
		currentPanel = 0;
		isTapPowerUpEquiped = false;
		isInvisiblePowerUpEquipped = false;
		//set jewel count from play prefs
		jewelCount = PlayerPrefs.GetInt("JewelCount",0);
		currentLevel = 1;
		GetData();
		selectedCar = (BaseCar.BaseCarData)carList[0];
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void GetData () {
		carList = DataProvider.getCarData();
	}

	/// <summary>
	/// Clamps currentLevel to levelSpeeds.Length, then reads enemySpeeds at currentLevel-1, so
	/// currentLevel must be at least 1 and enemySpeeds must be at least as long as levelSpeeds.
	/// Example: with 5 level speeds and currentLevel 7, the level becomes 5 and enemySpeeds[4] is
	/// used; only the y speed is set.
	/// </summary>
	public void ChangeEnemySpeeds () {
		if(currentLevel > levelSpeeds.Length) {
			currentLevel = levelSpeeds.Length;
		}
		// Changing the prefabs makes future spawns use the new speed, while the tagged loop below
		// updates cars already in the scene.
		for(int i=0; i<enemyPrefabs.Length; i++) {
			EnemyMovement e = enemyPrefabs[i].GetComponent<EnemyMovement>();
			e.speed = new Vector2(0,enemySpeeds[currentLevel-1]);
		}

		//change of enemy cars
		GameObject[] enemyCars = GameObject.FindGameObjectsWithTag("Enemy");
		for ( int i=0; i<enemyCars.Length; i++) {
			enemyCars[i].GetComponent<EnemyMovement>().speed = new Vector2(0,enemySpeeds[currentLevel-1]);
		}
	}

	/// <summary>
	/// Blinking starts at 3 s as a warning and the player is restored at 6 s. Both are Invoke
	/// timers, so they stop while Time.timeScale is 0.
	/// </summary>
	public void DisableInvisiblePowerUpInvoker () {
		Invoke("DisableInvisiblePowerUp",6f);
		Invoke("InvisiblePowerUpBlinking",3f);
	}
	private void InvisiblePowerUpBlinking() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// Expects at least two TweenAlpha components on the player: index 1 blinks, and index 0 is
		// reversed in DisableInvisiblePowerUp.
		player.GetComponents<TweenAlpha>()[1].ResetToBeginning();
		player.GetComponents<TweenAlpha>()[1].PlayForward();
	}
	private void DisableInvisiblePowerUp () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		PowerUpsData.isInvisible = false;
		player.GetComponents<TweenAlpha>()[0].PlayReverse();
		// Switching isTrigger off makes the player's collider block other colliders again.
		player.GetComponent<BoxCollider2D>().isTrigger = false;
	}
}
