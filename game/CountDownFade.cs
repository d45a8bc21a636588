/*
 * Pops an object in: its scale grows from 0.3 to 0.9 while its alpha falls from 0.9 toward
 * endAlpha, which stays 0 because it is never assigned.
 */
using UnityEngine;

public class CountDownFade : MonoBehaviour {

	public float speed = 0.025f;
	public float speedVelocity = 1.03f;				// 加速度

	private float startAlpha = 0.9f;				// 開始時の透明度
	private float endAlpha;
	private float time;

	private float startScale = 0.3f;
	private float endScale = 0.9f;
	private Color myColor;
	private Vector3 scale;

	//-------------------------------------

	// Use this for initialization
	void Start () {
		myColor = GetComponent<Renderer>().material.color;
		myColor.a = startAlpha;
		GetComponent<Renderer>().material.color = myColor;

		// Only the cached vector is set to 0.3 here; the transform gets it on the first Update.
		scale = transform.localScale;
		scale.x = startScale;
		scale.y = startScale;
		scale.z = startScale;
	}
	
	// Update is called once per frame
	void Update () {
		// time advances by speed before speed grows 3% and is clamped to 0.05–1.0; from the
		// default 0.025, time reaches 1 after about 17 frames.
		time += speed;
		speed *= speedVelocity;
		speed = Mathf.Clamp(speed, 0.05f, 1.0f);
		
		// Mathf.Lerp clamps time to 0..1, so after time passes 1 the object holds scale 0.9 and
		// alpha endAlpha.
		CalcAlpha();
		CalcScale();
		
		SetAlpha();
		SetScale();

		if(time >= 1.0f){
		}
	}

	private void CalcAlpha() {
		myColor.a = Mathf.Lerp(startAlpha, endAlpha, time);
	}

	private void CalcScale() {
		scale.x = Mathf.Lerp(startScale, endScale, time);
		scale.y = Mathf.Lerp(startScale, endScale, time);
		scale.z = Mathf.Lerp(startScale, endScale, time);
	}
	
	private void SetAlpha() {
		GetComponent<Renderer>().material.color = myColor;
	}

	private void SetScale() {
		transform.localScale = scale;
	}
}
