/*
 * Shows one slot of the collection screen and opens its details when tapped. Start switches the
 * sprite to the owned image if TreasureMan marks this treasure as collected. A press that raycasts
 * onto this object plays a sound and marks it tapped, and the next mouse release sends
 * OpenTreasureInfo with treasureID to the parent.
 */
using UnityEngine;

public class Treasure : MonoBehaviour {


	public enum STATE
	{
		ON_COLLECTION = 0,
		ON_TAPPED = 1,
		ON_RESULT = 2,
		STATE_MAX = 3,
	};
	public bool isBG;
	public int treasureID;
	public bool isGet = false;
	public STATE state;
	bool isTapped = false;
	tk2dSprite sprite;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		// treasureID counts from 1 here, so ID 1 reads treasureList[0]; a value of 1 means owned.
		if( GameObject.Find("TreasureMan").GetComponent<TreasureMan>().treasureList[treasureID -1] == 1 )
		{
			string spriteName;
			if( isBG )
			{
				spriteName = "collection_ItmBG_on";
			}else
			{
				// D2 pads to two digits, so ID 7 selects the sprite treasure07.
				spriteName = "treasure" + treasureID.ToString("D2");

			}
			sprite.SetSprite( spriteName );
		}

	}
	
	// Update is called once per frame
	void Update () {
		if( isTap() && isTapped == false )
		{
			isTapped = true;
			GameObject.Find("SoundMan").SendMessage("PlaySE",SoundMan.SE.BUTTON_OK2);
		}
		// The release need not be over this object; any mouse-up after a press on it opens the
		// info.
		if( isTapped == true && Input.GetMouseButtonUp(0))
		{
			transform.parent.SendMessage("OpenTreasureInfo",treasureID);
			isTapped = false;
		}

		switch(state)
		{
		case STATE.ON_COLLECTION:
			OnCollection();
			break;
		case STATE.ON_TAPPED:
			break;
		case STATE.ON_RESULT:
			break;
		}

	}

	void Hide()
	{
		this.GetComponent<Renderer>().enabled = false;
	}
	void Show()
	{
		this.GetComponent<Renderer>().enabled = true;
	}

	void OnCollection()
	{

	}
	void OnTapped()
	{

	}
	void OnResult()
	{

	}

	bool isTap()
	{
		
		if( !Input.GetMouseButtonDown(0)){
			return false;
		}
		Ray ray;
		RaycastHit hit;
		GameObject hitObj = null;
		
		ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		// Only the nearest collider within 200 units counts, so if another object is in front,
		// this one is not tapped.
		if( Physics.Raycast( ray,out hit,200f))
		{
			hitObj = hit.collider.gameObject;
		}
		if( hitObj == gameObject )
		{
			return true;
		}
		return false;
	}
}
