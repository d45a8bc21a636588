/*
 * Slides this object along local x each frame by moveSpeed times moveDirc, reversing direction
 * once x reaches 0.5 or -0.5.
 */
using UnityEngine;

public class BarMain : MonoBehaviour {

	public float moveSpeed = 0.1f;
	public float moveDirc = 1.0f;
	public float turnPos = 0.5f;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(transform.localPosition.x + moveSpeed*moveDirc,
		                                        transform.localPosition.y, transform.localPosition.z);

		// The check runs after the move, so x can pass the limit by up to one step before turning
		// back.
		if(transform.localPosition.x >= 0.5f){
			moveDirc *= -1.0f;
		}
		if(transform.localPosition.x <= -0.5f){
			moveDirc *= -1.0f;
		}
	}
}
