/*
 * Runs the stage loop: Awake loads the saved stage and picks the speed level and item interval,
 * and Start builds the fade, tutorial or story, player, SleepMan, stage and countdown. Later steps
 * are private methods reached only by SendMessage or Invoke, such as SetItemEntryMode,
 * CreateItemResult, GotoNextDay, GotoNextStage, GotoGameOver, Retry and DoDoubleTap. It drives
 * AdMobManager, SoundMan, TreasureMan and Mother by finding them by name and sending messages.
 * Much shared state lives in object names: checks look up Story, GameOver, ItemMover(Clone) and
 * others, so renaming prefabs or instances changes behaviour.
 */
using UnityEngine;

public class GameMan : MonoBehaviour {

	// 速度レベル
	public enum SPEED_LEVEL		
	{
		SLOW,
		NORMAL,
		FAST,
		VERYFAST,
		
		COUNT,
	};

	// 共有値
	static public SPEED_LEVEL level = SPEED_LEVEL.NORMAL;
	
	// プレハブ
	public GameObject stageNumber;
	public GameObject Tutorial;
	public GameObject player;
	public GameObject SleepMan;
	public GameObject GameStart;
	public GameObject gameOver;
	public GameObject itemGet;
	public GameObject dayChange;
	public GameObject itemMover;
	
	// 変数
	public int stageNow;					// 今何面か
	/// <summary>
	/// stageCount and storyCount are consts, so they can size these arrays although declared later;
	/// values set in the inspector replace these defaults.
	/// </summary>
	public GameObject[] stageList = new GameObject[stageCount];	// ステージリスト
	public GameObject[] storyList = new GameObject[storyCount];	// ストーリーリスト
	public const int stageCount = 20;		// 全ステージ数
	public const int storyCount = 5;		// ストーリー数
	/// <summary>
	/// Each entry is a 0-based stage index, compared with stageNow, at which the matching story
	/// appears.
	/// </summary>
	public int[] storyEntryStage = new int[storyCount];	// ストーリー出現ステージ
	public float itemEntryTime = 3.0f;
	/// <summary>
	/// Indexed by (int)level, so it needs all four entries, SLOW through VERYFAST.
	/// </summary>
	public float[] itemEntryTimeList = new float[(int)SPEED_LEVEL.COUNT];
	private bool isItemMoverEntry;
	static public bool isDoubleTapped;
	public Vector3 sleepManPos;

	void Awake() {
		// セーブデータロード
		LoadStageProgress();
		// CalcSpeed reads stageNow, so the load must come first, and SetupItemEntryTime in turn
		// needs level.
		level = CalcSpeed();
		SetupItemEntryTime();
	}

	// Use this for initialization
	void Start () {
		// Tutorial and story are created before CreateGameStart so the new GameStart finds them
		// and pauses its countdown.
		CreateFadeIn();
		ShowTutorial();
		ShowStory();
		CreatePlayer();
		CreateSleepMan();
		CreateStage();
		CreateGameStart();
	}

	// Update is called once per frame
	void Update () {
	}
	//---------------------------------

	/* アイテムがエントリーできるか */
	private void Entry() {
		// Only one mover at a time: a new one spawns at ItemDummy's x and y, at z -13, only when
		// none exists and no effect is active.
		GameObject itemMoverGo = GameObject.Find("ItemMover(Clone)");
		if(itemMoverGo == null){
			if(hasItemEffect() == false){
				GameObject dummy = GameObject.Find("ItemDummy");
				Vector3 pos = new Vector3(dummy.transform.position.x, dummy.transform.position.y, -13);
				Instantiate(itemMover, pos, Quaternion.identity);
			}
		}
		// Entry schedules itself again; while an effect is active it retries at half the interval,
		// e.g. 3 s becomes 1.5 s.
		float ratio = 1.0f;
		if(hasItemEffect()){
			ratio = 0.5f;
		}
		Invoke("Entry", itemEntryTime*ratio);
	}

	private void SetItemEntryMode(bool itemEntryFlag) {
		isItemMoverEntry = itemEntryFlag;
		if(isItemMoverEntry){
			// A true value starts Entry's repeating loop after one full interval.
			Invoke("Entry", itemEntryTime);
		}
	}

	// チュートリアル表示
	private void ShowTutorial() {
		GameObject tutorial = null;
		// stageNow 0 covers a first run too, since PlayerPrefs.GetInt returns 0 for a missing key.
		if(stageNow == 0){
			// バナー非表示
			GameObject.Find("AdMobManager").SendMessage("Hide");	

			tutorial = Instantiate(Tutorial) as GameObject;
			GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.STORY);	// 音		
			tutorial.name = "Tutorial";
		}
	}

	// ストーリー挿入
	private void ShowStory() {
		GameObject story = null;
		for(int cnt = 0; cnt < storyCount; ++cnt){
			// The loop breaks on the first match, so a stage shows at most one story.
			if(storyEntryStage[cnt] == stageNow){
				// バナー非表示
				GameObject.Find("AdMobManager").SendMessage("Hide");

				// ストーリー獲得
				GameObject.Find("TreasureMan").SendMessage("GetStory", cnt);
				GameObject.Find("TreasureMan").SendMessage("SaveTreasureProgress");

				// 音
				GameObject.Find("SoundMan").SendMessage("OnSE");
				GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.STORY);
				GameObject.Find("SoundMan").SendMessage("OffSE");

				// ストーリー生成
				story = Instantiate(storyList[cnt]) as GameObject;
				break;
			}
		}
		// story stays null when no entry matches; the name Story is what hasItemEffect and
		// GameStart look for.
		if(story){
			story.name = "Story";
		}
	}

	// フェードインを作る
	private void CreateFadeIn() {
		Destroy(GameObject.Find("FadeOut"));
		GameObject.Find("Mother").SendMessage("FadeIn", true);
	}

	/* アイテム獲得 */
	private void CreateItemResult() {
		// バナー非表示
		GameObject.Find("AdMobManager").SendMessage("Hide");

		// 宝獲得
		GameObject treasureMan = GameObject.Find("TreasureMan");
		treasureMan.SendMessage("Get");

		// T演出生成
		Vector3 pos;
		GameObject box = GameObject.Find("TreasureBox");
		pos = box.transform.position;
		// The effect appears 170 units above the treasure box, at z -12.
		pos.y += 170;
		pos.z = -12.0f;
		GameObject itemGetGo = Instantiate(itemGet, pos, Quaternion.identity) as GameObject;
		itemGetGo.transform.name = "ItemGet";
		// Clearing stageNow 2 shows treasure 3, and the save below also stores 3, so the next
		// launch starts on the following stage.
		itemGetGo.SendMessage("SetTreasureID", stageNow+1);	// 0:Empty 1:Treasure01...

		// 宝情報セーブ
		SaveStageProgress(stageNow+1);
		treasureMan.SendMessage("SaveTreasureProgress");

		// ダブルタップ表示消す
		GameObject dtInfo = GameObject.Find("DoubleTapInfo");
		if(dtInfo){
			Destroy(dtInfo);
		}

		// 移動岩消す
		GameObject mover = GameObject.Find("ItemMover(Clone)");
		if(mover){
			Destroy(mover);
		}

		// 時間停止消す
		GameObject stopTrap = GameObject.Find("ItemStopTrap(Clone)");
		if(stopTrap){
			Destroy(stopTrap);
		}

		// 移動補助消す
		GameObject easyMove = GameObject.Find("ItemEasyMove(Clone)");
		if(easyMove){
			Destroy(easyMove);
		}

	}

	// プレイヤー作る
	private void CreatePlayer() {
		// Named so DestroyStage can find it again; SleepMan and Stage are named for the same
		// reason.
		GameObject go = Instantiate(player, Vector3.zero, Quaternion.identity) as GameObject;
		go.transform.name = "Player";
	}

	// 大男作る
	private void CreateSleepMan() {
		GameObject go = Instantiate(this.SleepMan, sleepManPos, Quaternion.identity) as GameObject;
		go.transform.name = "SleepMan";
	}

	// ステージ作る
	private void CreateStage() {
		Instantiate(stageNumber);
		// stageNow indexes stageList directly, so it must be 0 to 19; GotoNextStage stops before
		// calling this with 20.
		GameObject go = Instantiate(stageList[stageNow], Vector3.zero, Quaternion.identity) as GameObject;
		go.transform.name = "Stage";
	}

	// ゲームスタート作る
	private void CreateGameStart() {
		GameObject go = Instantiate(this.GameStart) as GameObject;
		go.transform.name = "GameStart";
	}

	/* ステージ破壊 */
	private void DestroyStage() {
		GameObject stage = GameObject.Find("Stage");
		// DestroyImmediate removes these at once, so after a rebuild Find returns the new objects
		// with the same names and not the old ones.
		DestroyImmediate(stage);

		GameObject player = GameObject.Find("Player");
		DestroyImmediate(player);

		GameObject sleepMan = GameObject.Find("SleepMan");
		DestroyImmediate(sleepMan);
	}

	private void GotoNextStage() {
		// Reaching stageCount (20) ends the game instead of building a 21st stage.
		stageNow++;

		//最後の絵まで行ったときの処理
		if(stageNow == stageCount){
			// バナー非表示
			GameObject.Find("AdMobManager").SendMessage("Hide");

			// 最終ストーリー獲得
			GameObject.Find("TreasureMan").SendMessage("GetStory", storyCount-1);

			// エンドに移動
			GameObject.Find("Mother").SendMessage("GotoEnd");
			Destroy(this.gameObject);

		}else{
			// Unlike Start, no fade or tutorial is made here, and level and itemEntryTime keep the
			// values set in Awake.
			ShowStory();
			CreatePlayer();
			CreateSleepMan();
			CreateStage();
			CreateGameStart();
		}
	}

	/// <summary>
	/// With stageNow 0-based: 0–4 give SLOW, 5–9 NORMAL, 10–14 FAST, 15 and up VERYFAST.
	/// </summary>
	private SPEED_LEVEL CalcSpeed() {
		// 1 - 4 : SLOW
		// 5 - 9 : NORMAL
		// 10- 14: FAST
		//	15- : VERY FAST

		if(stageNow < 5)			return SPEED_LEVEL.SLOW;
		else if(stageNow < 10)		return SPEED_LEVEL.NORMAL;
		else if(stageNow < 15)		return SPEED_LEVEL.FAST;
		else						return SPEED_LEVEL.VERYFAST;
	}

	private void SetupItemEntryTime() {
		itemEntryTime = itemEntryTimeList[(int)level];
	}

	// アイテム効果発動中か
	private bool hasItemEffect() {
		// Any of these objects pauses item spawning in Entry; names must match exactly, including
		// the (Clone) suffix.
		if(GameObject.Find("ItemGet") != null){
			return true;
		}
		if(GameObject.Find("ItemEasyMove(Clone)") != null){
			return true;
		}
		if(GameObject.Find("ItemStopTrap(Clone)") != null){
			return true;
		}
		if(GameObject.Find("GameOver") != null){
			return true;
		}
		if(GameObject.Find("Story") != null){
			return true;
		}
		if(GameObject.Find("StageNumber(Clone)") != null){
			return true;
		}
		if(GameObject.Find("DayChange") != null){
			return true;
		}
		return false;
	}

	// アイテム効果を破棄
	private void DeleteItemEffect() {
		GameObject easyMove = GameObject.Find("ItemEasyMove(Clone)");
		GameObject stopTrap = GameObject.Find("ItemStopTrap(Clone)");
		if(easyMove){
			Destroy(easyMove);
		}
		if(stopTrap){
			Destroy(stopTrap);
		}
	}

	private void GotoGameOver() {
		// バナー非表示
		GameObject.Find("AdMobManager").SendMessage("Hide");

		// The name GameOver lets hasItemEffect block item spawns and lets Retry find and remove
		// it.
		GameObject go = Instantiate(gameOver) as GameObject;
		go.name = "GameOver";

		// 移動岩
		GameObject mover = GameObject.Find("ItemMover(Clone)");
		if(mover){
			Destroy(mover);
		}
	}

	/* ダブルタップ成立 */
	private void DoDoubleTap() {
		// 岩が出てないと発動しない
		if(GameObject.Find("ItemMover(Clone)") == null){
			return;
		}
		// Set only when a mover is present; the guard above returns first otherwise.
		isDoubleTapped = true;

		// ダブルタップ表示
		GameObject dtInfo = GameObject.Find("DoubleTapInfo");
		Destroy(dtInfo);
	}

	// 再挑戦ボタン
	private void Retry() {
		// ゲームオーバー破壊
		Destroy(GameObject.Find("GameOver"));

		// ステージ破壊
		DestroyStage();
		
		// 再生成
		CreatePlayer();
		CreateSleepMan();
		CreateStage();

		// バナー表示
		GameObject.Find("AdMobManager").SendMessage("Show");

		// Retry keeps stageNow and skips ShowStory, so the same stage is rebuilt with no story.
		CreateGameStart();
	}

	// NEXT DAY演出
	private void GotoNextDay() {
		// バナー非表示
		GameObject.Find("AdMobManager").SendMessage("Hide");

		// アドフリ動画広告
		if(Random.Range(0, 100) < 30){

			// About 30% of day changes play a movie ad, unless the next stage has a story; e.g. a
			// storyEntryStage of 5 blocks it when leaving stageNow 4.
			bool isPlayAD = true;
			for(int i = 0; i < storyCount; ++i){
				if(storyEntryStage[i] == stageNow+1){
					isPlayAD = false;
				}
			}

			if(isPlayAD){
				AdfurikunMovieInterstitialUtility.instance.GetComponent<AdfurikunMovieInterstitialUtility>().playMovieInterstitial();
			}
		}

		// DAY演出生成
		GameObject go = Instantiate(dayChange) as GameObject;
		go.name = "DayChange";
	}



	//----------------------------------------
	// ステージ進行セーブロード
	//----------------------------------------
	private void	SaveStageProgress(int stageIndex) {
		int s = stageIndex;
		// Clamped to 19 so the saved index always fits stageList; saving after the last stage
		// reloads stage 20.
		if(s >= stageCount) s = stageCount-1;

		PlayerPrefs.SetInt("stage", s);
	}

	//-------------------------------------------------------
	private void	LoadStageProgress() {
		// A missing key reads as 0, so a first run starts on the tutorial stage.
		stageNow = PlayerPrefs.GetInt("stage");
	}
}
