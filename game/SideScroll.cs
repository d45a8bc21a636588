using UnityEngine;

public class SideScroll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only logs the tapped object's name; nothing else happens.
		if (Utility.isTap(this.gameObject)){
			Debug.Log("Tap : "+this.gameObject.name);
		}
	}
}
