/*
 * Persists across scene loads and sequences scene changes behind fade prefabs. Start loads the
 * title scene. GotoGame or GotoEnd set a state that Update turns into a FadeOut; it then waits for
 * Resume to set isFinish before loading main or end and returning to IDLE. FadeIn and FadeOut
 * spawn their prefab, pass it a killMode flag through SetSelfKill, and raise isPause until Resume
 * lowers it.
 */
using UnityEngine;

public class Mother : MonoBehaviour
{
		enum STATE
		{
				IDLE=0,
		GAME_START_FADE_OUT_START=1,
	 	GAME_START_FADE_OUT_DOING=2,
		GAME_START_FADE_IN_START=3,
		GAME_START_FADE_IN_DOING=4,
		GAME_END_FADE_OUT_START=5,
		GAME_END_FADE_OUT_DOING=6,
		GAME_END_FADE_IN_START=7,
		GAME_END_FADE_IN_DOING=8,
		}
	
		public GameObject fadeIn;
		public GameObject fadeOut;
		private bool isFinish;
	
		/// <summary>
		/// Static, so any script can check whether a fade is in progress without a reference to
		/// this object.
		/// </summary>
		public static bool isPause=false;
	
		private GameObject fadeOutObj;
		private GameObject fadeInObj;
	
	
		private STATE state;
		
		void Awake ()
		{
				// Per-frame steps, such as ItemMover's movement, make speeds depend on this rate.
				Application.targetFrameRate=60;
				//シーン切り替えで破棄しないようにする
				DontDestroyOnLoad (gameObject);
				
		}
		
		//初期化メソッド
		void Start ()
		{
		    
				//フェードイン・アウト初期化
				fadeOutObj=null;
				fadeInObj=null;
				//タイトルへ
				Application.LoadLevel ("title");
		}
		
		void Update ()
		{
				switch (state) {
				//ゲーム開始時のフェードアウト開始
				case STATE.GAME_START_FADE_OUT_START:
						FadeOut ();
						// Advancing the state at once means FadeOut runs once per transition, not
						// every frame.
						state=STATE.GAME_START_FADE_OUT_DOING;
						break;
						
		//ゲーム開始時のフェードアウト中
		case STATE.GAME_START_FADE_OUT_DOING:
						//フェードアウトがおわったらゲームへ
						if (isFinish) {
								Application.LoadLevel ("main");
								state=STATE.IDLE;
						}
						break;
						
		//ゲーム開始時のフェードイン開始
		case STATE.GAME_START_FADE_IN_START:
						break;
						
		//ゲーム開始時のフェードイン中
		case STATE.GAME_START_FADE_IN_DOING:
						//フェードインがおわったらフェードイン用プレフェブ削除
						if (isFinish) {
								Destroy (fadeInObj);
								state=STATE.IDLE;
						}
						break;
		
		case STATE.GAME_END_FADE_OUT_START:
						FadeOut ();
						state=STATE.GAME_END_FADE_OUT_DOING;
						break;
						
		//ゲーム終了時のフェードアウト中
		case STATE.GAME_END_FADE_OUT_DOING:
						//フェードアウトがおわったらエンディングへ
						if (isFinish) {
								Application.LoadLevel ("end");
								state=STATE.IDLE;
						}
			
						break;
						
		//ゲーム終了時のフェードイン開始
		case STATE.GAME_END_FADE_IN_START:
						break;
						
		//ゲーム終了時のフェードイン中
		case STATE.GAME_END_FADE_IN_DOING:
						//フェードインがおわったらフェードイン用プレフェブ削除
						if (isFinish) {
								Destroy (fadeInObj);
								state=STATE.IDLE;
						}
						break;
				}
		}
		
		//フェードインメソッド
		private void FadeIn (bool killMode=false)
		{
				//かぶって生成はしない
				if (fadeInObj != null)
						return;
		
				isPause=true;
				
				//終了確認用変数
				isFinish=false;
			
				fadeInObj=(GameObject)Instantiate (fadeIn);
			fadeInObj.name="FadeIn";
				fadeInObj.SendMessage ("SetSelfKill", killMode);
				
		}
		
		//フェードアウトメソッド
		private void FadeOut (bool killMode=false)
		{
				
				//かぶって生成はしない
				if (fadeOutObj != null)
						return;
				
				isPause=true;
				
				//終了確認用変数
				isFinish=false;
				
				fadeOutObj=(GameObject)Instantiate (fadeOut);
			fadeOutObj.name="FadeOut";
				fadeOutObj.SendMessage ("SetSelfKill", killMode);

		}
		
		//各フェード中にフェード用プレハブから呼ばれる
		private void Resume ()
		{
				//すべて終わり
				isFinish=true;
				
				//ポーズ解除
				isPause=false;
				
		}
		
		//ゲームへ行くとき
		private void GotoGame ()
		{
				state=STATE.GAME_START_FADE_OUT_START;
		}
		
		//エンディングへ行くとき
		private void GotoEnd ()
		{
				state=STATE.GAME_END_FADE_OUT_START;
		}
}
