using UnityEngine;

public class PowerUpsData : MonoBehaviour {
	/// <summary>
	/// Static, so it stays set across scene loads until a PowerUpsData Start resets it to false.
	/// </summary>
	public static bool isInvisible;
	// Use this for initialization
	void Start () {
		isInvisible = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
