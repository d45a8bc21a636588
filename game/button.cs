/*
 * Runs the title and result screen buttons, with the behavior picked by the GameObject's name.
 * Awake removes ContButton when no stage is saved, and Start gives StartButton the continue
 * textures when one is. A press over a button plays a sound, runs that button's press action and
 * shows selectTexture. The next mouse release runs its release action.
 */
using UnityEngine;

public class button : MonoBehaviour {

	public Texture2D selectTexture;
	public Texture2D contTexture;
	public Texture2D contSelectTexture;
	bool isTapped = false;

	public GameObject prefab;
	// Use this for initialization
	void Awake(){
		if(gameObject.name == "ContButton")
		{
			int startStage = PlayerPrefs.GetInt("stage");
			// A stored stage of 0, which is also what a missing key reads as, removes the continue
			// button.
			if( startStage == 0 )
			{
				Destroy(gameObject);
			}
		}
	}
	void Start () {
		if(gameObject.name == "StartButton")
		{
			int startStage = PlayerPrefs.GetInt("stage");
			if( startStage != 0 ){
				GetComponent<Renderer>().material.mainTexture = contTexture;
				selectTexture = contSelectTexture;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		// While paused, all input is ignored, including a pending release.
		if( Mother.isPause)
			return;

		// isTapped blocks further press actions until the mouse is released.
		if( !isTapped && isTap() )
		{
			GameObject.Find("SoundMan").SendMessage("PlaySE",SoundMan.SE.BUTTON_OK);
			switch( gameObject.name )
			{
			case "toRetry":
				break;

			case "StartButton":
				GameObject effect = GameObject.Find("StartEffect");
				effect.SendMessage("AnimOn");
				GameObject.Find ("Mother").SendMessage ("GotoGame");
				break;

			case "ContButton":
				// Clears the saved stage and the stored treasures before starting, then saves so
				// the reset persists.
				PlayerPrefs.SetInt ("stage", 0);
				GameObject.Find("TreasureMan").SendMessage("ResetTreasureProgress");
				GameObject.Find("TreasureMan").SendMessage("SaveTreasureProgress");
				effect = GameObject.Find("ContEffect");
				effect.SendMessage("AnimOn");
				GameObject.Find ("Mother").SendMessage ("GotoGame");
				break;
				
			}

			isTapped = true;
			GetComponent<Renderer>().material.mainTexture = selectTexture;
		}

		// Release actions fire on any mouse-up after a press on this button, wherever the pointer
		// is.
		if( isTapped == true && Input.GetMouseButtonUp(0))
		{

			isTapped = false;
			switch( gameObject.name )
			{
			case "toRetry":
				GameObject.Find("GameMan").SendMessage("Retry");
				break;
			case "toTitle":
				Application.LoadLevel("title");
				break;
			case "StartButton":
				break;
			case "CollectionButton":
				Instantiate(prefab);

				break;


			}
		}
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
		if( Physics.Raycast( ray,out hit,300f))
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
