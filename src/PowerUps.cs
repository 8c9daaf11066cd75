/*
 * When the Player enters this trigger, sets the shared invisibility flag, hides this power-up's
 * texture, plays the player's first TweenAlpha and makes its BoxCollider2D a trigger. It then
 * calls GameManager.DisableInvisiblePowerUpInvoker.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour {
	GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            PowerUpsData.isInvisible = true;
            transform.GetComponent<UITexture>().enabled = false;
            player = other.gameObject;
            player.GetComponents<TweenAlpha>()[0].PlayForward();
            player.GetComponent<BoxCollider2D>().isTrigger = true;
            GameManager.instance.DisableInvisiblePowerUpInvoker();
        }
    }
}
