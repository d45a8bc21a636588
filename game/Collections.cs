/*
 * Collection screen controller whose OpenTreasureInfo turns one id range into two kinds of popup:
 * treasure details or a story image.
 */
using UnityEngine;

public class Collections : MonoBehaviour {

	public GameObject collectionInfo;

	/// <summary>
	/// storyCount is a const, so it can size this array even though it is declared after it.
	/// </summary>
	public GameObject[] story = new GameObject[storyCount];	// ストーリーTEX
	public const int storyCount = 5;	// ストーリー数

	public float[] size = new float[3];
	public float[] zoffset = new float[3];

	public enum STATE
	{
		ON_COLLECTION,
		ON_TAPPED,
		ON_RESULT,
		
		STATE_MAX,
	}

	private STATE state;
	//---------------------------------
	void Awake() {
		this.name = "Collections";
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case STATE.ON_COLLECTION:
			break;
		}
	}
	//----------------------------------------------
	private void toCollection() {
	}

	private void toTapped(int id) {
	}

	private void toResult(int id) {
	}

	/* 宝情報を開く */
	private void OpenTreasureInfo(int id) {
		// 宝画像
		if(id <= GameMan.stageCount){
			// Ids 1 to GameMan.stageCount (1 to 20) are treasures, shown in the collectionInfo
			// popup.
			GameObject go = Instantiate(collectionInfo) as GameObject;
			go.SendMessage("SetTreasureID", id);
		}
		// ストーリー画像
		else{
			// Higher ids pick story prefabs: with stageCount 20, id 21 opens story[0] and id 25
			// opens story[4].
			GameObject go = Instantiate(story[id-GameMan.stageCount-1]) as GameObject;
			// Named Story so that name lookups elsewhere, such as GameMan.hasItemEffect, find it.
			go.name = "Story";
		}
	}
}
