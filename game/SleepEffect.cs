/*
 * Drifts a white quad from its spawn point, jumps back there every 1 to 1.5 seconds and fades out
 * near the end of each cycle. Hide matches the message SleepManAnim sends to objects tagged
 * SleepEffect.
 */
using UnityEngine;

public class SleepEffect : MonoBehaviour {

	float lifeTime = 1.0f;

	Vector3 moveDirction;
	Vector3 startPosition;
	float lifeTimeMin = 1.0f;
	float lifeTimeMax = 1.5f;

	/// <summary>
	/// The first direction change comes after 10 seconds, later ones after 30 to 60.
	/// </summary>
	float changeDirction = 10.0f;
	float changeDirctionMin = 30.0f;
	float changeDirctionMax = 60.0f;
	float moveSpeed = 1.0f;

	Color color;

	// Use this for initialization
	void Start () {
		startPosition = this.transform.position;

		color.r = 1.0f;
		color.g = 1.0f;
		color.b = 1.0f;

		CalcMoveDirction ();
		lifeTime = Random.Range (lifeTimeMin, lifeTimeMax);
	}
	
	// Update is called once per frame
	void Update () {
		lifeTime -= Time.deltaTime;
		if (lifeTime <= 0){
			lifeTime = Random.Range(lifeTimeMin,lifeTimeMax);
			this.transform.position = startPosition;
		}

		changeDirction -= Time.deltaTime;
		if (changeDirction <= 0){
			CalcMoveDirction();
		}

		SetAlphaColor ();

		// Movement is per frame, not scaled by deltaTime.
		this.transform.position = new Vector3(this.transform.position.x + moveDirction.x*moveSpeed,
		                                      this.transform.position.y + moveDirction.y*moveSpeed,
		                                      this.transform.position.z + moveDirction.z*moveSpeed);

	}
	
	void CalcMoveDirction(){
		// Both components come from 0 to 1, so the direction points up, right or between.
		moveDirction.x = Random.value;
		moveDirction.y = Random.value;
		moveDirction.z = 0.0f;
		moveDirction.Normalize ();
		changeDirction = Random.Range(changeDirctionMin, changeDirctionMax);
		
		SetAlphaColor ();
	}

	void SetAlphaColor(){
		// Stays opaque while lifeTime is at least 0.75 s, then fades linearly: 0.375 s left gives
		// alpha 0.5.
		float rate = (lifeTime/lifeTimeMax)*2.0f;
		color.a = Mathf.Min (rate, 1.0f);
		this.GetComponent<Renderer>().material.color = color;
	}

	void Show(){
		this.GetComponent<Renderer>().enabled = true;
	}
	
	void Hide(){
		this.GetComponent<Renderer>().enabled = false;
	}

}
