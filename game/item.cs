/*
 * Picks one of three item effects at random in Start and shows that effect's sprite. On receiving
 * Catch it applies the effect and destroys itself.
 */
using UnityEngine;

public class item : MonoBehaviour {

	tk2dSprite sprite;
	public enum ITEM_ID{
		EASYBUTTON = 0,
		DEEPSLEEP = 1,
		TRAPSTOP = 2,
	};

	ITEM_ID ID;
	public GameObject easyMove;
	public GameObject stopTrap;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		// The int form of Random.Range leaves out the maximum, so 0, 1 or 2 each pick one ID with
		// equal odds.
		ID = (ITEM_ID)Random.Range (0,3);
		switch( ID )
		{
		case ITEM_ID.EASYBUTTON:
			sprite.SetSprite("item_rateUP");
			break;
		case ITEM_ID.DEEPSLEEP:
			sprite.SetSprite("item_zzz");
			break;
		case ITEM_ID.TRAPSTOP:
			sprite.SetSprite("item_trap" );
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Catch()
	{
		GameObject.Find("SoundMan").SendMessage("PlaySE",SoundMan.SE.ITEMGET);
		switch( ID )
		{
		case ITEM_ID.EASYBUTTON:
			GameObject walkIcon = GameObject.Find("WalkIcon");
			// Slows the WalkIcon to its SUPER_SLOW clip, which widens the timing for walking.
			walkIcon.SendMessage("Slow");
			Instantiate( easyMove );
			break;
		case ITEM_ID.DEEPSLEEP:
			GameObject sleepMan = GameObject.Find("SleepMan");
			sleepMan.SendMessage("Sleep");
			break;
		case ITEM_ID.TRAPSTOP:
			// Every object tagged Trap is sent StopTrap, which freezes it and disarms it.
			GameObject[] traps = GameObject.FindGameObjectsWithTag("Trap");
			for( int i = 0;i < traps.Length;i++ )
			{
				traps[i].SendMessage("StopTrap");
			}
			Instantiate( stopTrap );
			break;
		}
		// Destroyed after the effect, so the item can't be caught twice.
		Destroy(this.gameObject);
	}

	
}
