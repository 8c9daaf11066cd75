/*
 * Moves an enemy at speed times direction each physics step, and destroys it on tap when the smash
 * power-up is equipped.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	private Vector2 movement;
	public Vector2 speed = new Vector2(0, 10);
	public Vector2 direction = new Vector2(-1, 0);

	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () {
		// The multiplication is per axis, not a dot product: speed (0,10) with direction (0,-1)
		// gives a velocity of (0,-10).
		movement = new Vector2(speed.x * direction.x, speed.y * direction.y);
	}
	
	void FixedUpdate () {
		// The velocity is applied in FixedUpdate so it stays in step with the physics steps.
		rigidbody2D.velocity = movement;
	}

	public void OnCarClick() {
		if(GameManager.instance.isTapPowerUpEquiped) {
			DestroyImmediate(transform.gameObject);
		}
	}
}
