/*
 * Removes its own GameObject as soon as the attached tk2d animation reports its clip complete, so
 * the effect plays once and disappears.
 */
using UnityEngine;

public class ItemEffect : MonoBehaviour
{
		
		private tk2dAnimatedSprite anim;
 
		void Start ()
		{
				anim = GetComponent<tk2dAnimatedSprite> ();
				//ひもづけ
				anim.animationCompleteDelegate = new tk2dAnimatedSprite.AnimationCompleteDelegate (animComplete);
		}
		
		void Update ()
		{
		}
		
		//animation終了
		private void animComplete (tk2dAnimatedSprite sprite, int clipId)
		{
				Destroy (this.gameObject);
	
		}

}
