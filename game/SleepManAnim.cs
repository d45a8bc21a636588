/*
 * Drives the sleeper's tk2d clips. Each WakeUp plays a light stir and counts it, and Sleep takes
 * one count back and restores a sleep icon. Reaching wakeCountMax plays the wake-up clip, puts the
 * player into GAMEOVER and hides the sleep effects. When that clip ends, GameMan is told to go to
 * game over. Clip events play the matching sounds.
 */
using UnityEngine;

public class SleepManAnim : MonoBehaviour {
	
	tk2dAnimatedSprite anim;
	string[] animName;
	int wakeCount = 0;
	int wakeCountMax = 3;

	bool playSleepNoise = true;

	enum STATE{
		SLEEP,
		LIGHT,
		WAKEUP,
		MAX
	}
	STATE state = STATE.SLEEP;

	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();
		
		tk2dSpriteAnimation animation = anim.anim;
		// Names are indexed by STATE ordinal, so the clips must follow SLEEP, LIGHT, WAKEUP order.
		animName = new string[animation.clips.Length];
		for (int i = 0;i < animation.clips.Length;i++){
			animName[i] = animation.clips[i].name;
		}

		anim.animationCompleteDelegate = animComplete;
		anim.animationEventDelegate = OnAnimEvent;
	}

	// Update is called once per frame
	void Update () {
	}

	void WakeUp(){
		state = STATE.LIGHT;
		wakeCount++;
		if (wakeCount >= wakeCountMax){
			
			GameObject player = GameObject.Find("Player");
			// The z change to -8 happens only while the player is at y -40 or above.
			if (player.transform.position.y >= -40){
				transform.position = new Vector3(transform.position.x,transform.position.y,-8);
			}

			state = STATE.WAKEUP;
			GameObject.Find ("Player").SendMessage ("changeState", PlayerAnim.PLAYER_STATE.GAMEOVER);
			GameObject[] sleepEffect = GameObject.FindGameObjectsWithTag("SleepEffect");
			for (int i = 0;i < sleepEffect.Length;i++){
				sleepEffect[i].SendMessage("Hide");
			}
		}
		anim.Play (animName [(int)state]);
	}

	void Sleep(){
		// Never goes below zero; each count taken back also sends Sleep to SleepIconGrp.
		if (wakeCount == 0){
			return;
		}
		wakeCount--;
		GameObject.Find("SleepIconGrp").SendMessage ("Sleep");
	}
	void animComplete( tk2dAnimatedSprite sprite, int clipId ){
		switch (state){
		case STATE.LIGHT:
			// A light stir returns to the sleep clip.
			state = STATE.SLEEP;
			anim.Play (animName [(int)state]);
			break;
		case STATE.WAKEUP:
			GameObject.Find("GameMan").SendMessage("GotoGameOver");
			break;
		}
	}
	
	void SetWakeUpCount(int max){
		wakeCountMax = max;
	}

	void OnAnimEvent( tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum  ){
		switch (frame.eventInfo){
		case "SE_SLEEP":
			// The flag flips on every SE_SLEEP event, so the sound plays on every other one.
			if (playSleepNoise){
				GameObject.Find ("SoundMan").SendMessage ("PlaySE",SoundMan.SE.SLEEPNOISE);
				playSleepNoise = false;
			}
			else{
				playSleepNoise = true;
			}
			break;
		case "SE_LIGHTWAKE":
			GameObject.Find ("SoundMan").SendMessage ("PlaySE",SoundMan.SE.LITTLEWAKE);
			break;
		case "SE_TOSLEEP":
			GameObject.Find ("SoundMan").SendMessage ("PlaySE",SoundMan.SE.TOSLEEP);
			break;
		case "SE_WAKEVOICE":
			GameObject.Find ("SoundMan").SendMessage ("PlaySE",SoundMan.SE.WAKEVOICE);
			break;
		case "SE_WAKE":
			GameObject.Find ("SoundMan").SendMessage ("PlaySE",SoundMan.SE.WAKE);
			break;
		}
	}

}
