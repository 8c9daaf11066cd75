/*
 * Keeps at most one panel and one popup alive by instantiating prefabs from two arrays under the
 * main camera. Loading a panel first destroys any popup and the old panel; loading a popup
 * replaces only the popup. The array indexes serve as the game's screen numbers.
 */
using UnityEngine;

public class Loader : MonoBehaviour {
	public static Loader instance=null;
	public GameObject[] panels;
	public GameObject[] popUps;
	private GameObject currentPanel;
	private GameObject currentPopup;
	void Awake () {
		if( instance == null) {
			instance = this;
		}
	}
	// Use this for initialization
	void Start () {
		LoadPanel(0);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void LoadPanel (int panelIndex) {
		if(currentPopup) {
			// DestroyImmediate removes the old object at once, unlike Destroy, which waits for the
			// end of the frame; old and new screens never coexist, and tag lookups cannot find the
			// old one.
			DestroyImmediate(currentPopup);
		}
		if(currentPanel) {
			DestroyImmediate(currentPanel);
		}
		currentPanel = Instantiate(panels[panelIndex]) as GameObject;
		// After parenting under the camera, the local scale is reset to 1 so the prefab keeps its
		// own size.
		currentPanel.transform.parent = Camera.main.transform;
		currentPanel.transform.localScale = new Vector3(1,1,1);
	}
	public void LoadPopup (int popupIndex) {
		if(currentPopup) {
			DestroyImmediate(currentPopup);
		}
		currentPopup = Instantiate(popUps[popupIndex]) as GameObject;
		currentPopup.transform.parent = Camera.main.transform;
		currentPopup.transform.localScale = new Vector3(1,1,1);
	}
	public void RemovePopup () {
		if(currentPopup) {
			DestroyImmediate(currentPopup);
		}
	}
}
