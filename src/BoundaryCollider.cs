/*
 * Destroys every object that leaves this trigger area, except those tagged Jewel.
 */
using UnityEngine;

public class BoundaryCollider : MonoBehaviour {

	void OnTriggerExit2D (Collider2D other) {
		if(!other.gameObject.tag.Equals("Jewel")) {
			Destroy(other.gameObject);
		}
	}
}
