using UnityEngine;

public class SleepSpark : MonoBehaviour {

	tk2dAnimatedSprite anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();

		anim.animationCompleteDelegate = animComplete;

		// Sound plays on spawn. The object destroys itself when its clip ends.
		GameObject.Find("SoundMan").SendMessage("PlaySE",SoundMan.SE.SLEEPSPARK);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void animComplete( tk2dAnimatedSprite sprite, int clipId ){
		Destroy (this.gameObject);
	}
}
