/*
 * Records which treasures the player owns as a 25-slot array of 0 or 1 that survives scene loads.
 * It is loaded from PlayerPrefs in Start. Get marks the current stage's slot and GetStory marks
 * slots after GameMan.stageCount. Changes stay in memory until SaveTreasureProgress is called.
 */
using UnityEngine;

public class TreasureMan : MonoBehaviour {

	// Use this for initialization
	public const int treasureNum = 25;
	public int[] treasureList = new int[treasureNum];
	[System.Serializable]
	public class TreasureData{
		public string name;
		public string info;
	}
	public TreasureData[] treasureDataList = new TreasureData[treasureNum];
	void Awake(){
		DontDestroyOnLoad(this.gameObject);
	}
	void Start () {
		LoadTreasureProgress();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Get(){
		GameObject gm = GameObject.Find("GameMan");
		int stageNum = gm.GetComponent<GameMan>().stageNow;
		treasureList[stageNum] = 1;
	}
	
	void GetStory(int storyIndex){
		// Story treasures come after the stage ones: with stageCount 20, story 2 is slot 22.
		treasureList[GameMan.stageCount + storyIndex] = 1;
	}

	void SaveTreasureProgress()
	{
		for( int i = 0;i < treasureNum;i++ )
		{
			PlayerPrefs.SetInt("treasure" + i.ToString(), treasureList[i] );
		}
	}
	void LoadTreasureProgress()
	{
		for( int i = 0;i < treasureNum;i++ )
		{
			// A missing key reads as 0, so with nothing stored every treasure counts as not owned.
			treasureList[i] =PlayerPrefs.GetInt("treasure" + i.ToString());
		}
	}

	void ResetTreasureProgress()
	{
		// Clears memory only; SaveTreasureProgress must follow to clear the stored values too.
		for( int i = 0;i < treasureNum ;i++)
		{
			treasureList[i] = 0;
		}
	}
}
