/*
 * Runs the treasure-get display. The object grows from scale 0.1 to 1 while tweening to a fixed
 * spot, spawns fireworks, and fills its name and info texts from TreasureMan's entry for GameMan's
 * current stage. Update schedules firework sounds at random intervals. Next moves GameMan to the
 * following stage or day, then removes the fireworks, pending sounds and this object.
 */
using UnityEngine;

public class ItemGet : MonoBehaviour
{
	
		public TextMesh nameText;
		public TextMesh infoText;
		
		public int[] fireworkNum=new int[(int)GameMan.SPEED_LEVEL.COUNT];

		public const int effectMax=4;
		public GameObject[] particle=new GameObject[effectMax];
		private GameObject[] particleObj=new GameObject[effectMax];
		public float effectTime=0.3f;
		public float effectTimeMin=0.3f;
		public float effectTimeMax=1.0f;
		public int xRange=50;
		public int yRange=50;
		private int particleCount=0;
		private bool isTap;
		private float scaleStart=0.1f;
	
		public float seMin=0.5f;
		public float seMax=1.5f;
	
		void Start ()
		{
				transform.localScale=new Vector3 (scaleStart, scaleStart, scaleStart);
				iTween.MoveTo (this.gameObject, new Vector3 (0.0f, 170.0f, -16.0f), 1.0f);       
				iTween.ScaleTo (this.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f));	
				InitFireWork ();
				// CreateFireWork takes prefabs from particle in order, so fireworkNum for the
				// level must not exceed effectMax (4).
				for (int i=0; i<fireworkNum[(int)(GameMan.level)]; i++) {
						CreateFireWork ();
				}
		
				// The same stageNow index selects the entry for both texts.
				int id=GameObject.Find ("GameMan").GetComponent<GameMan> ().stageNow;

				nameText.text=GameObject.Find ("TreasureMan").GetComponent<TreasureMan> ().treasureDataList [id].name;
				infoText.text=GameObject.Find ("TreasureMan").GetComponent<TreasureMan> ().treasureDataList [id].info;
		}
		
		void Update ()
		{
				//花火の効果音
				effectTime -= Time.deltaTime;
				// When the countdown lapses it restarts with a random length between effectTimeMin
				// and effectTimeMax, and the sound is delayed a further seMin to seMax seconds.
				if (effectTime < 0.0f) {
						effectTime=Random.Range (effectTimeMin, effectTimeMax);
						Invoke ("PlaySE", Random.Range (seMin, seMax));
				}
		
		}
		
		//花火初期化
		private void InitFireWork ()
		{
				for (int i=0; i<effectMax; i++) {
						particleObj [i]=null;
				}
		}
		
		//花火終了
		private void DestroyFireWork ()
		{
				for (int i=0; i<effectMax; i++) {
						Destroy (particleObj [i]);
				}
		}
		
		//花火作成
		private void CreateFireWork ()
		{
				int x=0;
				int y=30;
				Vector3 position=new Vector3 (x, y, 0.0f);
				particleObj [particleCount]=Instantiate (particle [particleCount],
		                    position, Quaternion.identity)as GameObject;
				
				particleCount++;
		}
		
		void SetTreasureID (int id)
		{
				GameObject.Find ("ItemImage").SendMessage ("SetTreasureID", id);
		}
		
		void Next ()
		{
				// At the last stage index (stageCount - 1) or beyond, GameMan goes to the next
				// stage; otherwise it goes to the next day.
				if (GameObject.Find ("GameMan").GetComponent<GameMan> ().stageNow >= GameMan.stageCount - 1) {
						GameObject.Find ("GameMan").SendMessage ("GotoNextStage");
				} else {
						GameObject.Find ("GameMan").SendMessage ("GotoNextDay");
				}
				DestroyFireWork ();
				// Drops any sound calls already scheduled by Update.
				CancelInvoke ("PlaySE");
				Destroy (this.gameObject);
		}
	
		//花火SE
		void PlaySE ()
		{
		
				GameObject.Find ("SoundMan").SendMessage ("PlaySE", SoundMan.SE.FIREFLOWER);
		}
}
