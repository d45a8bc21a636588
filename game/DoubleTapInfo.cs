/*
 * Opens and closes this object vertically by changing its y scale 0.1 per frame between 0 and 1,
 * then either stops or destroys itself.
 */
using UnityEngine;

public class DoubleTapInfo : MonoBehaviour {
	
	private enum STATE
	{
		START,
		END,

		NONE,
	};
	
	private float scaleY;
	private float scaleAdd = 0.1f;
	/// <summary>
	/// Defaults to START with scaleY 0, so the object grows from flat to full height in about 10
	/// frames and then settles in NONE.
	/// </summary>
	private STATE state;

	//---------------------------------
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(1, scaleY, 1);
	}
	
	// Update is called once per frame
	void Update () {

		switch(state){
		case STATE.START:
			scaleY += scaleAdd;
			break;
		case STATE.END:
			scaleY -= scaleAdd;
			break;
		}

		// スケール更新
		if(state != STATE.NONE){
			scaleY = Mathf.Clamp(scaleY, 0.0f, 1.0f);
			transform.localScale = new Vector3(1, scaleY, 1);
			
			// 最大値に達したら解除
			if(scaleY <= 0.0f || scaleY >= 1.0f){
				// ゲーム開始前のみ
				if(state == STATE.END){
					Destroy(this.gameObject);
				}
				// ゲーム開始後
				else{
					state = STATE.NONE;
				}
			}
		}
	}
}
