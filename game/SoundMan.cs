/*
 * Plays sound effects from one object kept across scene loads. PlaySE picks the clip at the SE
 * ordinal, so audioClipTbl must follow the enum order. OffSE and OnSE mute and unmute it.
 */
using UnityEngine;


public class SoundMan : MonoBehaviour {

	const int SE_NUM = 30;

	public AudioClip[] audioClipTbl = new AudioClip[SE_NUM];

	bool soundOff;

	public enum SE{
		BUTTON_OK,
		BOOK,
		WALK,
		MISS,
		JUMP,
		S321,
		GO,
		ITEMGET,
		STAGECLEAR,
		SLEEPNOISE,
		SLEEPSPARK,
		WAKE,
		MORESLEEP,
		FLY,
		TRAPDAMAGE,
		TBOX_OPEN,
		FIREFLOWER,
		STORY,
		LITTLEWAKE,
		TOSLEEP,
		CLOCK,
		BUTTON_OK2,
		WAKEVOICE
	}

	void Awake () {
		DontDestroyOnLoad (this.gameObject);
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	void PlaySE(SE seIndex){
		if (soundOff){
			return;
		}
		GetComponent<AudioSource>().PlayOneShot (audioClipTbl[(int)seIndex]);
	}

	void OffSE(){
		soundOff = true;
	}

	void OnSE(){
		soundOff = false;
	}
}
