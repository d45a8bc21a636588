using UnityEngine;

public class TreasureImage : MonoBehaviour {

	// Use this for initialization
	tk2dSprite sprite;
	int treasureID;
	void Start () {
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetTreasureID( int id ){
		treasureID = id;
		// The sprite is fetched again in case this arrives before Start. ID 7 selects
		// "treasure07".
		sprite = GetComponent<tk2dSprite>();
		string spriteName = "treasure" + treasureID.ToString("D2");
		sprite.SetSprite( spriteName );
	}
}
