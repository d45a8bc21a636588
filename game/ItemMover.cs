/*
 * Drives an item that flies in from the right, pauses past the left edge, then returns and leaves,
 * or flees when caught. Positions change by moveSpeed per frame, not per second. Speed and pause
 * length are chosen by GameMan.level. Catch acts only after SetCatchState(true); it signals the
 * object named item and switches to ESCAPE. A double-tap hint spawned in Start is removed in
 * OnDestroy.
 */
using UnityEngine;

public class ItemMover : MonoBehaviour
{
	
		enum STATE
		{
				MOVE=0,
				ESCAPE=1,
		}
		
		private tk2dAnimatedSprite anim;
		private STATE state;
		public float[] moveSpeedList=new float[(int)GameMan.SPEED_LEVEL.COUNT];
		public int[] waitMaxList=new int[(int)GameMan.SPEED_LEVEL.COUNT];
		float minX=-285.0f;
		float moveSpeed=4.0f;
		float startX=320.0f;
		float moveDirc=-1.0f;
		int wait=60;
		
		private bool isWait;
		private bool canCatch;
		
		public GameObject particle;
		public GameObject doubleTapInfo;
	
		
		//初期化
		void Start ()
		{
				anim = GetComponent<tk2dAnimatedSprite> ();
				anim.animationEventDelegate = new tk2dAnimatedSprite.AnimationEventDelegate(OnAnimEvent);
		
				//位置初期化
				transform.position=new Vector3 (startX, transform.position.y, transform.position.z);
	
				//初期化
				wait=waitMaxList [(int)(GameMan.level)];
				moveSpeed=moveSpeedList [(int)(GameMan.level)];
		
				if (!GameMan.isDoubleTapped) {
						GameObject info=(GameObject)Instantiate (doubleTapInfo);
			info.name="DoubleTapInfo";
				}
		}
		
		void Update ()
		{
				switch (state) {
				case STATE.MOVE:
						Move ();
						break;
		
		case STATE.ESCAPE:
						Escape ();
						break;
		}
		}
		
		private void Move ()
		{

				if (!isWait) {
						//移動
						transform.position=new Vector3 (transform.position.x + moveSpeed * moveDirc, transform.position.y + Mathf.Sin (Time.time * 3.0f) * 0.25f, transform.position.z);
			
			//左に向かっていくとき
			if(moveDirc<0.0f)
			{
								//範囲外へ行った場合
								if (transform.position.x < minX) {
										// If wait is still at its maximum, the pause has not run
										// yet. The item then waits that many frames, for example
										// 60 counting down to 0. After that, wait is no longer at
										// its maximum, so the item reverses and flips its sprite.
										if (wait == waitMaxList [(int)(GameMan.level)]) {
												isWait = true;
										} else {
												//反転
												moveDirc = 1.0f;   
												anim.FlipX ();
										}
								}
			}
			else
			{
								//右へ戻った時
								if (transform.position.x > startX) {
					Destroy(this.gameObject);
								}
						}
				} else {
						//待機
						wait--;
						if (wait == 0) {
								isWait = false;
						}
				}

		}
		
		//捕獲後に画面外へ逃げる
		private void Escape ()
		{
		
				// Flees at six times normal speed; Catch already set moveDirc to 1, so it heads
				// right.
				transform.position=new Vector3 (transform.position.x + moveSpeed * 6.0f * moveDirc, transform.position.y, transform.position.z);
				
				//画面外へ消えていった場合
				if (transform.position.x > startX) {
						Destroy (this.gameObject);
				}
		
		
		}
		
		//捕獲環境設定メソッド
		private void SetCatchState (bool _canCatch)
		{
				canCatch=_canCatch;
		}

		//捕獲したとき
		private void Catch ()
		{
				if (canCatch) {
						//アイテム処理
						GameObject item=GameObject.Find ("item");
		    if(item!=null){
						item.SendMessage("Catch");
						Instantiate(particle,transform.position,Quaternion.identity);
		    }
						//右の画面外へ逃げる
						moveDirc=1.0f;   
						state=STATE.ESCAPE;
				}
		}
		
		void OnDestroy ()
		{
				//DoubleタップInfo削除				
				GameObject go = GameObject.Find ("DoubleTapInfo");
				Destroy (go);
		}
		
		//アニメーションイベント時に呼ばれるメソッド
		void OnAnimEvent (tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum)
		{
				switch (frame.eventInfo) {
				//飛ぶ時の効果音
				case "SE_FLY":
						GameObject.Find ("SoundMan").SendMessage ("PlaySE", SoundMan.SE.FLY);
			break;
						
				}
		
		}

}
