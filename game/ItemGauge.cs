/*
 * Animates an item gauge's vertical scale and undoes the item's effect when it empties. The gauge
 * starts in START, the enum's default value, so it grows scaleY by 0.1 per frame from 0 to 1 and
 * then rests in NONE. toEnd switches to END, which shrinks it back to 0. Then, by type, WalkIcon
 * gets Reset or every Trap-tagged object gets Restart, and the gauge destroys itself.
 */
using UnityEngine;

public class ItemGauge : MonoBehaviour
{
		public enum ITEM_TYPE
		{
				EASY_BUTTON=0,
				STOP_TRAP=1,
		}
		
		private enum STATE
		{
				START=0,
				END=1,
				NONE=2,
		}
	
	
	
		private float scaleY;
		private float scaleAdd=0.1f;
		private STATE state;
		public ITEM_TYPE type;
		
		void Start ()
		{
				transform.localScale=new Vector3 (1.0f, scaleY, 1.0f);
		}
		
		void Update ()
		{
		
				switch (state) {
				case STATE.START:
						scaleY+=scaleAdd;
						break;
		case STATE.END:
						scaleY-=scaleAdd;
						break;
		}
		
				if (state != STATE.NONE) {
						scaleY=Mathf.Clamp (scaleY, 0.0f, 1.0f);
						transform.localScale=new Vector3 (1.0f, scaleY, 1.0f);
						
						// Only the range ends count here: a full gauge in START moves to NONE, and
						// an empty one in END runs cleanup, each after ten frames at 0.1 per
						// frame.
						if ((scaleY <= 0.0f || scaleY >= 1.0f)) {
					//アイテム終了時に元に戻す
					if(state==STATE.END)
					{
						switch(type)
						{
							case ITEM_TYPE.EASY_BUTTON:
								//子ジャンプ回数を戻す
								GameObject walkIcon=GameObject.Find("WalkIcon");
								walkIcon.SendMessage("Reset");
								break;
								
							case ITEM_TYPE.STOP_TRAP:
								//トラップを動かす
								GameObject[] trap=GameObject.FindGameObjectsWithTag("Trap");
								for(int i=0;i<trap.Length;i++)
								{
									trap[i].SendMessage("Restart");
								}
								break;
						}
						Destroy(this.gameObject);
					}
					//アイテム終了
					else
								state=STATE.NONE;
						}
				}
		
		}
		
		//ゲージ減少へ
		void toEnd ()
		{
				state=STATE.END;
		}

}
