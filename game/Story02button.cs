/*
 * Destroys the Story object when tapped, using the same press-then-release pattern as
 * Story01button and ignoring input while paused.
 */
using UnityEngine;

public class Story02button : MonoBehaviour{
	public GameObject itemGet;
	bool isTapped = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Mother.isPause){
			return;
		}

		if (isTap() && !isTapped){
			isTapped = true;
		}
		if (isTapped && Input.GetMouseButtonUp(0)){
			Destroy(GameObject.Find("Story"));
		}
	}
	
	bool isTap(){
		Ray ray;
		RaycastHit hit;
		GameObject hitObj = null;
		
		if(!Input.GetMouseButtonDown(0)){
			return false;
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// A miss leaves hitObj null, so the tap fails.
		if(Physics.Raycast(ray, out hit, 500)){
			hitObj = hit.collider.gameObject;
		}
		
		if(hitObj == gameObject){
			return true;
		}
		return false;
	}
}
