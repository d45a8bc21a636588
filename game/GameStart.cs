/*
 * Drives the 3-2-1 countdown: each time the attached animation finishes, countDown drops and
 * Change is sent to the CountDown object, and the animation replays until 0, when CountDown is
 * removed and gameGo spawns. While a Story, Tutorial or DayChange object exists the animation
 * stays paused. Update checks for them each frame and, once all are gone, resumes it, shows the
 * banner and plays the first tick.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {

	public GameObject gameGo;

	private tk2dAnimatedSprite anim;

	private bool isPause;		// 一時中止中？
	private bool isSEOn;

	private int countDown = 3;

	//-------------------------------------
	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();
		anim.animationCompleteDelegate = animComplete;

		// 演出中は動かさない
		if(GameObject.Find("Story") || GameObject.Find("Tutorial") || GameObject.Find("DayChange")){ 
			anim.Pause();
			isPause = true;
		}else{
			GameObject.Find("SoundMan").SendMessage("OnSE");			
			GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.S321);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// 音を出す
		if(isPause){
			if(GameObject.Find("Story") == null && GameObject.Find("Tutorial") == null && GameObject.Find("DayChange") == null){
				isPause = false;
				GameObject.Find("AdMobManager").SendMessage("Show");
				anim.Resume ();
				if(!isSEOn){
					isSEOn = true;
					GameObject.Find("SoundMan").SendMessage("OnSE");
					GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.S321);
				}
			}
		}
	}

	private void animComplete(tk2dAnimatedSprite sprite, int clipId) {
		// Example: the first completion sends 2, the second 1, the third 0; CountDown plays the
		// ticks for 2 and 1, and the first tick comes from this script.
		countDown--;
		GameObject cd = GameObject.Find("CountDown");
		cd.SendMessage("Change", countDown);
		if(countDown >= 1){
			anim.Play();
		}

		// ゲームスタート
		if(countDown == 0){
			// Destroyed at 0 so the count stops, and the gameGo prefab spawns at this object's
			// position.
			Destroy(cd);
			Instantiate(gameGo, transform.position, Quaternion.identity);
		}
	}
}
