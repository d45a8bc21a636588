/*
 * Swaps the countdown digit sprite when a Change message arrives, and plays the tick sound for 2
 * and 1.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {

	private tk2dClippedSprite sprite;

	//-----------------------------------------
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dClippedSprite>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Change(int number) {
		// For 0 or any other value nothing changes here; GameStart destroys this object right
		// after it sends 0.
		switch(number){
		case 2:
			GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.S321);
			sprite.SetSprite("effect_countdown_2");
			break;
		case 1:
			GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.S321);
			sprite.SetSprite("effect_countdown_1");
			break;
		case 0:
			break;
		default:
			break;
		}
	}
}
