/*
 * Drives the player as a state machine over tk2d animation clips. changeState can be reached by
 * SendMessage, as SleepManAnim does with GAMEOVER. Update runs each state's input and movement,
 * and the clip-complete and clip-event callbacks advance states, snap positions and trigger
 * catches and sounds. A path from start to goal is split into moveCount steps, and each WALK
 * covers one step. A trap shows SURPRISE and then undoes the last step, using what was saved when
 * that walk began. Each accepted change replays the clip whose index equals the new state's
 * ordinal.
 */
using UnityEngine;

public class PlayerAnim : MonoBehaviour {
	public enum PLAYER_STATE{
		WALK,		//歩く
		CATCH,		//つかむ
		MISS,		//転ぶ
		OPEN,		//宝箱を開ける
		SURPRISE,	//驚く
		WAIT,		//待つ
		GAMEOVER,	//ゲームオーバー
		NONE,		//未選択
		GET,		//宝箱からアイテムを取る
		MAX,
	};
	/// <summary>
	/// Starting in WAIT lets the first WALK request pass the guard in changeState.
	/// </summary>
	private PLAYER_STATE state = PLAYER_STATE.WAIT;

	GameObject walkIcon;
	public GameObject openIcon;
	tk2dAnimatedSprite anim;
	bool isGameOver = false;

	public string[] animName;
	/// <summary>
	/// Number of steps a start-to-goal path is split into; each finished walk clip lands at
	/// nowCount/moveCount of the way.
	/// </summary>
	float moveCount = 10.0f;
	float playerZ = -6.0f;

	int nowCount = 0;

	/// <summary>
	/// Fraction of the way from start to goal; Walk clamps it to 1, and SetStart and isGoal reset
	/// it to 0.
	/// </summary>
	float distance;
	Vector3 goal;
	Vector3 start;

	bool isHitTrap = false;
	float hitTimeMax = 1.0f;
	float hitTime = 0.5f;
	/// <summary>
	/// Position and progress saved when a walk begins, restored when a trap sends the player back.
	/// </summary>
	Vector3 prevPos;
	float prevDistance;

	bool canCatch = false;
	bool isTap = false;

	void Awake () {
		anim = GetComponent<tk2dAnimatedSprite>();
		
		tk2dSpriteAnimation animation = anim.anim;
		// Play indexes these names by PLAYER_STATE ordinal, so the clip list must follow the enum
		// order.
		animName = new string[animation.clips.Length];
		for (int i = 0;i < animation.clips.Length;i++){
			animName[i] = animation.clips[i].name;
		}

		anim.animationCompleteDelegate = animComplete;
		anim.animationEventDelegate = OnAnimEvent;

	}

	// Use this for initialization
	void Start () {
		walkIcon = GameObject.Find("WalkIcon");
		walkIcon.GetComponent<Renderer>().enabled = true;

		isGameOver = false;

		this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,playerZ);
		Play ();
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case PLAYER_STATE.WALK:
			Walk ();
			break;
		case PLAYER_STATE.GET:
		case PLAYER_STATE.MAX:
		case PLAYER_STATE.MISS:
		case PLAYER_STATE.NONE:
		case PLAYER_STATE.WAIT:
			break;

		case PLAYER_STATE.OPEN:
			// Opening needs a press and then a release. The box is told to open, the state moves
			// to GET, and the icon that changeState spawned as "openIcon" is destroyed.
			if (isTap){
				if(Input.GetMouseButtonUp(0)){
					isTap = false;
					GameObject.Find("TreasureBox").SendMessage("toOpen");
					changeState(PLAYER_STATE.GET);
					Destroy(GameObject.Find("openIcon"));
				}
			}
			else{
				if(Input.GetMouseButtonDown(0)){
					isTap = true;
				}
			}

			break;

		case PLAYER_STATE.SURPRISE:
			// When the countdown ends, the position, progress and step count go back to before the
			// interrupted walk, so the trap costs that step. While game over is set, SURPRISE is
			// left alone.
			if (isHitTrap && !isGameOver) {
				hitTime -= Time.deltaTime;
				if (hitTime<=0.0f){
					isHitTrap = false;
					this.transform.position = prevPos;
					distance = prevDistance;
					nowCount--;
					changeState(PLAYER_STATE.WAIT);
				}
			}
			break;

		case PLAYER_STATE.CATCH:
			// Sends Catch once per catch window, and only if an ItemMover clone exists.
			if (canCatch){
				GameObject holder = GameObject.Find ("ItemMover(Clone)");
				if (holder != null){
					holder.SendMessage ("Catch");
					canCatch = false;
				}
			}
			break;
		}
	}
	
	void animComplete( tk2dAnimatedSprite sprite, int clipId ){
		switch(state){
		case PLAYER_STATE.WAIT:
			break;
		case PLAYER_STATE.WALK:
			// Snaps to the exact step, e.g. step 3 of 10 gives 0.3, so per-frame drift from Walk
			// does not build up across steps.
			distance = (float)nowCount/moveCount;
			this.transform.position = new Vector3(Mathf.Lerp(start.x,goal.x,distance),
			                                 Mathf.Lerp(start.y,goal.y,distance),playerZ);
			changeState(PLAYER_STATE.WAIT);
			// Must follow the snap. When distance reaches 1, Stage gets SetNextGoal and progress
			// and step count restart at 0.
			isGoal();
			break;

		case PLAYER_STATE.MISS:
			// A MISS caused by game over chains into SURPRISE; an ordinary miss returns to WAIT.
			if (isGameOver){
				changeState(PLAYER_STATE.SURPRISE);
			}
			else{
				changeState(PLAYER_STATE.WAIT);
			}
			break;
			
		case PLAYER_STATE.OPEN:
			break;
		
		case PLAYER_STATE.GET:
			break;
				
		case PLAYER_STATE.CATCH:
			changeState(PLAYER_STATE.WAIT);
			break;
		}
	}

	bool isGoal(){
		if (distance >= 1.0f) {
			GameObject.Find("Stage").SendMessage("SetNextGoal");
			distance = 0.0f;
			nowCount = 0;
		}
		return false;
	}

	void Flip(){
		anim.FlipX();
		Vector3 center = GetComponent<BoxCollider>().center;
		// Mirrors the collider center, e.g. x 0.5 becomes -0.5, so the hit box follows the flipped
		// art.
		center.x = center.x * -1.0f;
		GetComponent<BoxCollider>().center = center;
	}

	void Walk(){
		tk2dSpriteAnimationClip animationClip = anim.CurrentClip;
		// Clip length in 60 Hz frames: 12 frames at 12 fps give 60.
		float frameCount = ((animationClip.frames.Length / 
							animationClip.fps)*60.0f);
		
		// With moveCount 10 and 60 frames, each frame adds 1/600, so one clip covers about one
		// step.
		distance += 1.0f/moveCount/frameCount;
		distance = Mathf.Min(distance, 1.0f);
		this.transform.position = new Vector3(Mathf.Lerp(start.x,goal.x,distance),
		                                 Mathf.Lerp(start.y,goal.y,distance),playerZ);
	}

	void Play(){
		anim.Play(animName[(int)state]);
	}

	void changeState(PLAYER_STATE nextState){
		// stateが変わらなかったら画像側は何もしない
		if (nextState == state){
			return;
		}

		// 待機状態以外からの「歩く」への遷移は禁止
		if (state != PLAYER_STATE.WAIT && 
			nextState == PLAYER_STATE.WALK){
			return;
		}

		// 歩いている間はつかみに遷移しない
		if ((state == PLAYER_STATE.WALK) && 
			(nextState == PLAYER_STATE.CATCH)){
			return;
		}
		state = nextState;
		// GAMEOVER is never kept as a state. It sets isGameOver and plays MISS, and the switch
		// below, which tests nextState, matches no case for it.
		if (nextState == PLAYER_STATE.GAMEOVER){
			isGameOver = true;
			state = PLAYER_STATE.MISS;
		}
		walkIcon.SendMessage("SetVisible",false);
		switch(nextState){
		case PLAYER_STATE.WAIT:
			walkIcon.SendMessage("SetVisible",true);
			break;

		case PLAYER_STATE.WALK:
			// Saves where this step began so a trap can undo it.
			prevPos = this.transform.position;
			prevDistance = distance;
			nowCount++;
			break;

		case PLAYER_STATE.MISS:
			GameObject.Find("SleepMan").SendMessage("WakeUp");
			break;

		case PLAYER_STATE.OPEN:
			GameObject efct = GameObject.Instantiate(openIcon, walkIcon.transform.position, Quaternion.identity) as GameObject;
			efct.name = "openIcon";
			GameObject.Find("GameMan").SendMessage ("DeleteItemEffect");
			break;
			
		case PLAYER_STATE.SURPRISE:
			break;
				
		case PLAYER_STATE.CATCH:
			break;
		}
		Play ();
	}

	void SetStart(Vector3 next){
		distance = 0.0f;
		next.z = playerZ;
		start = next;
		this.transform.position = start;
	}

	void SetGoal(Vector3 next){
		next.z = playerZ;
		goal = next;
	}

	void SetMoveCount(float count){
		moveCount = count;
	}

	// Hit Trap
	void hitTrap(){
		// Further traps are ignored while one is pending; the first sets a one-second pause and
		// wakes the sleeper.
		if (!isHitTrap){
			GameObject.Find("SoundMan").SendMessage("PlaySE",SoundMan.SE.TRAPDAMAGE);
			isHitTrap = true;
			hitTime = hitTimeMax;
			GameObject.Find ("SleepMan").SendMessage ("WakeUp");
			changeState(PLAYER_STATE.SURPRISE);
		}
	}

	void OnCollisionEnter(Collision collision){
	}

	void OnCollisionStay(Collision collision){
	}

	void OnAnimEvent( tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum  ){
		switch(frame.eventInfo){
		case "catchOn":
			canCatch = true;
			break;
		case "catchOff":
			canCatch = false;
			break;
		case "WakeUp":
			GameObject.Find("SleepIconGrp").SendMessage ("WakeUp");
			break;
		case "SE_WALK":
			GameObject.Find("SoundMan").SendMessage ("PlaySE", SoundMan.SE.WALK);
			break;
		case "SE_MISS":
			GameObject.Find("SoundMan").SendMessage ("PlaySE", SoundMan.SE.MISS);
			break;
		case "SE_JUMP":
			GameObject.Find("SoundMan").SendMessage ("PlaySE", SoundMan.SE.JUMP);
			break;
		case "SE_STAGECLEAR":
			GameObject.Find("SoundMan").SendMessage ("PlaySE", SoundMan.SE.STAGECLEAR);
			break;
		}
	}

}
