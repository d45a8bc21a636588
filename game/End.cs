/*
 * Plays the ending: on start it asks TreasureMan for the last story and to save progress, removes
 * the leftover fade object and hides this renderer. When FadeIn arrives, Update raises the alpha,
 * holds for waitTime, lowers it again, then spawns titleFade and loads the title scene.
 */
using UnityEngine;

public class End : MonoBehaviour {
	float timeRate=0.5f;

	public GameObject titleFade;
	public float waitTime=1;

	bool isFadeIn;

	enum STATE{
		IDLE,
		FADEIN,
		WAIT,
		FADEOUT
	};

	STATE state;

	// Use this for initialization
	void Start () {
		GameObject.Find("TreasureMan").SendMessage("GetStory",GameMan.storyCount-1);
		GameObject.Find("TreasureMan").SendMessage("SaveTreasureProgress");

		GameObject.Destroy(GameObject.Find("FadeOut"));
		GameObject.Find("Mother").SendMessage("FadeIn",true);

		Color c=GetComponent<Renderer>().material.color;
		c.a=0;
		GetComponent<Renderer>().material.color=c;
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case STATE.IDLE:

			break;

		case STATE.FADEIN:
			Color c=GetComponent<Renderer>().material.color;
			// At timeRate 0.5 a full fade from 0 to 1 takes about two seconds.
			c.a+=Time.deltaTime*timeRate;
			if(c.a>=1){
				state=STATE.WAIT;
				c.a=1;

				GameObject story=GameObject.Find("Story05");
				GameObject.Destroy(story);

			}
			GetComponent<Renderer>().material.color=c;
			break;

		case STATE.WAIT:
			waitTime -= Time.deltaTime;
			if(waitTime<0){
				state=STATE.FADEOUT;
			}
			break;

		case STATE.FADEOUT:
			c=GetComponent<Renderer>().material.color;
			c.a-=Time.deltaTime*timeRate;

			if(c.a<=0){
				c.a=0;
			}

			GetComponent<Renderer>().material.color=c;

			// Checked after the color is written, so the clamped zero alpha is shown before the
			// scene changes.
			if(c.a<=0){
				Instantiate(titleFade);
				Application.LoadLevel("title");

			}

			break;
		}
	}

	void FadeIn(){
		state=STATE.FADEIN;
	}
}
