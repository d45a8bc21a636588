/*
 * Treasure detail popup: SetTreasureID, sent by message, fills the name and info texts from
 * TreasureMan and passes the id on to TreasureImage, and a tap closes the popup.
 */
using UnityEngine;

public class CollectionInfo : MonoBehaviour {
	
	public TextMesh nameText;
	public TextMesh infoText;

	private int treasureID;
	private bool isTapped;

	//---------------------------------------
	void Start () {
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			isTapped = true;
		}

		// A release counts only after a press seen by this object, so a release left over from the
		// tap that opened the popup doesn't close it; 35% of closes play a movie ad.
		if(isTapped && Input.GetMouseButtonUp(0)){
			if(Random.Range(0,100) < 35){
				AdfurikunMovieInterstitialUtility.instance.GetComponent<AdfurikunMovieInterstitialUtility>().playMovieInterstitial();
			}

			Debug.Log("kill");
			Destroy(this.gameObject);
		}
	}

	private void SetTreasureID(int id) {
		treasureID = id;
		GameObject.Find("TreasureImage").SendMessage("SetTreasureID", id);
		// IDs are 1-based, so id 1 reads treasureDataList[0].
		nameText.text = GameObject.Find("TreasureMan").GetComponent<TreasureMan>().treasureDataList[id-1].name;
		infoText.text = GameObject.Find("TreasureMan").GetComponent<TreasureMan>().treasureDataList[id-1].info;
	}
}
