using UnityEngine;
using System.Collections;

public class DataProvider : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Builds a new list every time, so changes made to one list do not reach another. Index 0 is
	/// always unlocked; the strings are Resources paths for the car textures.
	/// </summary>
	public static ArrayList getCarData () {
		ArrayList ret = new ArrayList();
		ret.Add(new BaseCar.BaseCarData(false,"Gameplay/player1"));//first car is always available for player
		ret.Add(new BaseCar.BaseCarData(checkCarLockState(1),"Gameplay/player2"));//true means locked
		ret.Add(new BaseCar.BaseCarData(checkCarLockState(2),"Gameplay/player3"));//true means locked
		ret.Add(new BaseCar.BaseCarData(checkCarLockState(3),"Gameplay/player4"));//true means locked
		return (ret);
	}
	/// <summary>
	/// Every car currently reports as unlocked.
	/// </summary>
	private static bool checkCarLockState(int carIndex) {
		return false;
	}
}
