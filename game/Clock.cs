/*
 * Plays the clock sound whenever the attached tk2d animation reaches a frame whose event info is
 * SE_CLOCK.
 */
using UnityEngine;

public class Clock : MonoBehaviour {

	private tk2dAnimatedSprite anim;

	//----------------------------------------
	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();
		// The handler is hooked up in Start, and any other event name falls through the switch and
		// is ignored.
		anim.animationEventDelegate = OnAnimEvent;
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void OnAnimEvent(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum) {
		switch(frame.eventInfo){
		case "SE_CLOCK":
			GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.CLOCK);
			break;
		}
	}
}
