/*
 * Provides a shared static tap test. It is true only on the frame the mouse goes down, and only
 * when the nearest collider hit within tapLength (500) belongs to tapObject.
 */
using UnityEngine;

public class Utility : MonoBehaviour {

	// Use this for initialization
	static float tapLength = 500f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static bool isTap(GameObject tapObject){
		if( !Input.GetMouseButtonDown(0)){
			return false;
		}
		Ray ray;
		RaycastHit hit;
		GameObject hitObj = null;
		
		ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		if( Physics.Raycast( ray,out hit,tapLength))
		{
			hitObj = hit.collider.gameObject;
		}
		if( hitObj == tapObject )
		{
			return true;
		}
		return false;
	}
}
