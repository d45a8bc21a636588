/*
 * Animates the sleeper by swapping textures, with one set per state. Wake plays the wake set once
 * and counts the wake-up. Reaching wakeCountMax switches to the game-over set instead.
 */
using UnityEngine;

public class SleepMan : MonoBehaviour {
	
	public Texture2D[] normalTex = new Texture2D[5];
	public Texture2D[] wakeTex = new Texture2D[5];
	public Texture2D[] gameoverTex = new Texture2D[5];

	/// <summary>
	/// Frames to hold each texture, indexed by STATE ordinal, so it needs one entry per state.
	/// </summary>
	public int[] animWaitMax = new int[3];

	public int wakeCount;
	public int wakeCountMax = 3;
	public int animIndex;
	public int animWait;

	public enum STATE{
		SLEEP,
		WAKE,
		GAMEOVER,
	};
	public STATE state;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case STATE.SLEEP:
			this.GetComponent<Renderer>().material.mainTexture = normalTex[animIndex];
			break;
		case STATE.WAKE:
			this.GetComponent<Renderer>().material.mainTexture = wakeTex[animIndex];
			break;
		case STATE.GAMEOVER:
			this.GetComponent<Renderer>().material.mainTexture = gameoverTex[animIndex];
			break;
		}

		animWait++;
		if (animWait >= animWaitMax[(int)state]){
			animWait = 0;
			animIndex++;
			// WAKE plays once then returns to SLEEP, GAMEOVER holds its last texture, and SLEEP
			// loops, so index 5 of five wraps to 0.
			if ((state == STATE.WAKE) && 
			    (animIndex >= wakeTex.Length)){
				state = STATE.SLEEP;
				animIndex = 0;
			}
			if ((state == STATE.GAMEOVER) && 
			    (animIndex >= gameoverTex.Length)){
				animIndex = gameoverTex.Length - 1;
			}
			if ((state == STATE.SLEEP) && 
			    (animIndex >= normalTex.Length)){
				animIndex = 0;
			}
		}
	}

	void Wake(){
		state = STATE.WAKE;
		animWait = 0;
		animIndex = 0;
		wakeCount++;
		// With the default max of 3, the third Wake goes to GAMEOVER; wakeCount is never lowered
		// here.
		if (wakeCount >= wakeCountMax){
			state = STATE.GAMEOVER;
			Debug.Log("Wake Up!!!!");
		}
		else{
			Debug.Log("Zzz...");
		}
	}

	void SetWakeUpCount(int max){
		wakeCountMax = max;
	}

}
