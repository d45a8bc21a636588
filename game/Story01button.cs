/*
 * Handles taps on a story button. A press must hit this button, and the action runs on the later
 * release. It closes Story, or when isEnd is set outside the title scene, sends FadeIn to End
 * instead.
 */
using UnityEngine;

public class Story01button : MonoBehaviour {
	public GameObject tutorial;
	bool isTapped = false;

	public bool isEnd = false;

	tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();

		// Uses the back sprite when a Collections object exists.
		if (GameObject.Find("Collections")){
			sprite.SetSprite("story_Back");
		}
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
			// Closing also turns sound effects back on.
			if ((isEnd == false) || (Application.loadedLevelName == "title")){
				GameObject.Find ("SoundMan").SendMessage("OnSE");
				Destroy(GameObject.Find("Story"));
			}
			else{
				GameObject.Find("End").SendMessage("FadeIn");
			}
		}
	}
	
	bool isTap(){
		Ray ray;
		RaycastHit hit;
		GameObject hitObj = null;
		
		// Counts only on the press frame, and a ray of up to 500 units from the main camera must
		// hit this object.
		if(!Input.GetMouseButtonDown(0)){
			return false;
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit, 500)){
			hitObj = hit.collider.gameObject;
		}
		
		if(hitObj == gameObject){
			return true;
		}
		return false;
	}
}
