/*
 * Shows the stage title, using the Stage_20 sprite on the last stage. After a countdown it slides
 * left with iTween and is then destroyed.
 */
using UnityEngine;
using System.Collections;

public class StageTitle : MonoBehaviour {

	public float time = 3.0f;

	bool isMove = false;

	tk2dSprite sprite;

	float moveSpeed = 2.0f;
	float moveToX = -400.0f;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		int index = GameObject.Find("GameMan").GetComponent<GameMan>().stageNow;
		if (index == GameMan.stageCount - 1){
			sprite.SetSprite("Stage_20");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!isMove){
			// The countdown pauses while a Story or Tutorial object exists.
			if ((GameObject.Find("Story") != null) || 
				(GameObject.Find("Tutorial") != null)){
				return;
			}

			time -= Time.deltaTime;
			if (time < 0){
				isMove = true;
				Hashtable arg = new Hashtable();
				arg.Add("x", moveToX);
				// moveSpeed is passed as the tween's duration in seconds.
				arg.Add("time", moveSpeed);
				iTween.MoveTo(gameObject, arg);
			}
		}

		// Destroyed once past x -380, 95% of the target, before the tween ends.
		if (this.transform.position.x < (moveToX*0.95f)){
			Destroy(this.gameObject);
		}
	}
}
