/*
 * Shows a start effect that stays invisible until AnimOn is received. It then fades from
 * alphaStart to alphaEnd while growing outward, and destroys itself. If a nonzero stage is saved,
 * it uses contTexture instead.
 */
using UnityEngine;

public class ZoomEffect : MonoBehaviour {
	
	// Use this for initialization
	public float zoomAdd = 1f;
	public float zoomSpeed = 1.25f;
	public float alphaStart = 0.9f;
	public float alphaEnd = 0.4f;
	public float alphaTime = 0;
	public float alphaTimeSpeed = 0.15f;

	public Texture2D contTexture;
	Color myColor;

	bool isAnimStart;
	void Start () {
		myColor = GetComponent<Renderer>().material.color;
		// Zero alpha keeps it hidden until AnimOn.
		myColor.a = 0;
		GetComponent<Renderer>().material.color = myColor;
		int startStage = PlayerPrefs.GetInt("stage");

		if( startStage != 0 )
		{
			GetComponent<Renderer>().material.mainTexture = contTexture;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( isAnimStart )
		{
			SetAlpha();
			SetScale();
			// alphaTime moves 0.15 per frame, so the object is destroyed on the 7th frame. The
			// size step grows 25% per frame: 1, 1.25, 1.5625, and so on.
			alphaTime += alphaTimeSpeed;
			if( alphaTime >= 1f )
			{
				Destroy(this.gameObject);
			}
			zoomAdd *= zoomSpeed;
		}
	
	}

	void SetScale(){
		transform.localScale = new Vector3( transform.localScale.x + zoomAdd,transform.localScale.y + zoomAdd,transform.localScale.z);
	}

	void SetAlpha()
	{
		myColor.a = CalcAlpha( alphaTime );
		GetComponent<Renderer>().material.color = myColor;
	}

	//線形で移動させてみる。
	float CalcAlpha( float time)
	{
		return Mathf.Lerp( alphaStart,alphaEnd,time );
	}

	//外部から呼び出して、アニメを開始させる。
	void AnimOn()
	{
		isAnimStart = true;
	}
}
