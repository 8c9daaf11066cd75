/*
 * Holds one car's lock state and image path, and on Start shows or hides the lock overlay to
 * match; CarSelection assigns the data to each grid item from outside.
 */
using UnityEngine;

public class BaseCar : MonoBehaviour {
	public BaseCarData baseCarData;
	public GameObject lockObject;

	public class BaseCarData {
		public bool isLocked;
		public string imageName;
		public BaseCarData(bool isLocked, string imageName) {
			this.isLocked = isLocked;
			this.imageName = imageName;
		}
		/// <summary>
		/// Copies both fields from another instance into this one, leaving the two as separate
		/// objects.
		/// </summary>
		public void makeClone (BaseCarData baseCarData) {
			this.isLocked = baseCarData.isLocked;
			this.imageName = baseCarData.imageName;
		}
	}

	// Use this for initialization
	void Start () {
		if(baseCarData.isLocked) {
			lockObject.SetActive(true);
		} else if (!baseCarData.isLocked) {
			lockObject.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
