/*
 * Closes the collection screen. A press on this object plays a sound and shows the pressed sprite,
 * and the next mouse release destroys the object named Collections.
 */
using UnityEngine;

public class collectionBack : MonoBehaviour {

	// Use this for initialization
	bool isTapped = false;
	tk2dSprite sprite;
	void Start () {
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if( isTap() && isTapped == false )
		{
			isTapped = true;
			GameObject.Find("SoundMan").SendMessage("PlaySE",SoundMan.SE.BUTTON_OK2);
			sprite.SetSprite("collection_back_on");
		}
		if( isTapped == true && Input.GetMouseButtonUp(0))
		{
			Object.DestroyObject(GameObject.Find("Collections"));
		}
	}
	bool isTap()
	{
		
		if( !Input.GetMouseButtonDown(0)){
			return false;
		}
		Ray ray;
		RaycastHit hit;
		GameObject hitObj = null;
		
		ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		// Only the nearest collider within 200 units counts as the pressed object.
		if( Physics.Raycast( ray,out hit,200f ))
		{
			hitObj = hit.collider.gameObject;
		}
		if( hitObj == gameObject )
		{
			return true;
		}
		return false;
	}
}
