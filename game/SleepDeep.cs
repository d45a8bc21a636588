using UnityEngine;

public class SleepDeep : MonoBehaviour {

	tk2dAnimatedSprite anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();

		anim.animationCompleteDelegate = animComplete;
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// One-shot effect. The object removes itself when its clip finishes.
	/// </summary>
	void animComplete( tk2dAnimatedSprite sprite, int clipId ){
		Destroy (this.gameObject);
	}
}
