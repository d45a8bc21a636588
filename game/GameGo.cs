using UnityEngine;

public class GameGo : MonoBehaviour {

	private tk2dAnimatedSprite anim;

	//-------------------------------------
	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();
		anim.animationCompleteDelegate = animComplete;

		GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.GO);
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void animComplete(tk2dAnimatedSprite sprite, int clipId) {
		// When the GO clip ends, removes the GameStart countdown object along with itself.
		Destroy(GameObject.Find("GameStart"));
		Destroy(this.gameObject);
	}
}
