using UnityEngine;

public class StageNumber : MonoBehaviour {

	tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();

		// stageNow is zero-based and the sprite number one-based, e.g. stageNow 4 shows
		// "Stage_05". The number is hidden on stage 20.
		int index = GameObject.Find("GameMan").GetComponent<GameMan>().stageNow + 1;
		string spriteName = "Stage_"+index.ToString("D2");
		sprite.SetSprite(spriteName);

		if (index == GameMan.stageCount){
			GetComponent<Renderer>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
