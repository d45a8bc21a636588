/*
 * Animates a treasure box opening. toOpen starts the clip, an SE_OPEN frame event plays the
 * opening sound, and when the clip completes it tells GameMan to CreateItemResult.
 */
using UnityEngine;

public class TreasureBoxAnim : MonoBehaviour {

	tk2dAnimatedSprite anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();
		anim.animationCompleteDelegate = animComplete;
		anim.animationEventDelegate = OnAnimEvent;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each completed play sends one CreateItemResult, so the item result appears only after the
	/// whole opening has shown.
	/// </summary>
	void animComplete( tk2dAnimatedSprite sprite, int clipID ){
		GameObject gm = GameObject.Find( "GameMan" );
		gm.SendMessage( "CreateItemResult");
	}

	void toOpen(){
		anim.Play();
	}

	void Flip()
	{
		// Fetches the sprite itself, so Flip works even if it arrives before Start; an x scale of
		// -1 mirrors it.
		anim = GetComponent<tk2dAnimatedSprite>();
		anim.scale = new Vector3(( -1 ),1,1);

		
	}
	void OnAnimEvent( tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, 
	                 tk2dSpriteAnimationFrame frame, int frameNum )
	{
		switch( frame.eventInfo ){
		case "SE_OPEN":
			GameObject.Find ("SoundMan").SendMessage ("PlaySE", SoundMan.SE.TBOX_OPEN);
			break;
		}
		
	}
}
