/*
 * A collectible: when it touches the object named Player, it destroys itself, adds one jewel,
 * refreshes the GemsValue label and plays the pickup sound.
 */
using UnityEngine;

public class Jewel : MonoBehaviour {
	/// <summary>
	/// Static so all jewels share a single lookup, which is done by tag only for the first jewel to
	/// start.
	/// </summary>
	private static GameManager gameMananger;
	// Use this for initialization
	void Start () {
		if(gameMananger == null) {
			gameMananger = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other) {
		// Matches on the object's name, not its tag.
		if(other.name == "Player") {
			Destroy (gameObject);
			// The new count is not saved here; Gameplay.Start saves it when the next game starts.
			gameMananger.jewelCount++;
			GameObject.FindGameObjectWithTag("GemsValue").gameObject.GetComponent<UILabel>().text = GameManager.instance.jewelCount.ToString();
			SoundManager.instance.playGemPickupEffect();
		}
	}
}
