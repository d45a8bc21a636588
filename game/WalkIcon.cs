/*
 * Turns taps on a walk icon into player actions, with timing set by animation frame events rather
 * than by scale. Start hooks OnAnimEvent and plays the clip for the computed speed. walkOn and
 * walkOff frames open and close the window in which a single tap counts as a walk. A single tap
 * records success, or forced success under alwaysWalk, and waits tapSecond for a second tap. A
 * double tap cancels that wait and sends CATCH to Player and DoDoubleTap to GameMan. Taps are
 * ignored while a GameStart or ItemGet object exists or while the icon is hidden.
 */
using UnityEngine;

public class WalkIcon : MonoBehaviour {

	public enum SPEED_LEVEL
	{
		SLOW = 0,
		NORMAL = 1,
		FAST = 2,
		VERYFAST = 3,
		SUPER_SLOW = 4,

		COUNT = 5,

	};
	tk2dAnimatedSprite anim;
	bool canCatch = false;
	bool canWalk = false;
	float catchWidth  = 100;
	float catchHeight = 220;
	float tapSecond = 0.5f;
	public bool alwaysWalk;


	/// <summary>
	/// Clip names indexed by SPEED_LEVEL, so one entry is needed for each level below COUNT.
	/// </summary>
	public string[] animName = new string[(int)SPEED_LEVEL.COUNT];
	
	bool isWalkSuccess;
	SPEED_LEVEL speedLevel;

	
	
	void Awake () {

	}
	
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dAnimatedSprite>();
		anim.animationEventDelegate = OnAnimEvent;
		ChangeSpeed( CalcSpeed() );
	}
	
	void OnEnable () {
		Gesture.onMultiTapE += OnMultiTap;

	}
	void OnDisable ()
	{
		Gesture.onMultiTapE -= OnMultiTap;

	}
	void OnMultiTap (Tap tap)
	{
		if( !canTap() )
			return;

		if( tap.count == 2 )
		{
			//ダブルタップ
			if( IsInvoking( "OnTap" ) )
			{
				CancelInvoke( "OnTap");
			}
			GameObject.Find("Player").SendMessage("changeState",PlayerAnim.PLAYER_STATE.CATCH);
			GameObject.Find("GameMan").SendMessage("DoDoubleTap");
		}else
		{


			// Taps on the AdZone collider never start a walk.
			if( isTapAdZone( tap.pos ))
				return;
			//ダブルタップを待つ
			if( !IsInvoking("OnTap") )
			{
				//成功判定を行う。
				if( canWalk )
				{
					isWalkSuccess = true;
				}else
				{
					isWalkSuccess = false;
					if(alwaysWalk)
					{
						isWalkSuccess = true;
					}
				}
				
				Invoke( "OnTap" ,tapSecond);
			}
		}
	}
	void OnTap()
	{
		// Checked again because a GameStart or ItemGet may appear, or the icon may hide, during
		// the tapSecond wait; the tap is then dropped.
		if( !canTap() )
			return;

		if( isWalkSuccess )
		{
			GameObject.Find("Player").SendMessage("changeState",PlayerAnim.PLAYER_STATE.WALK);
		}else
		{
			GameObject.Find("Player").SendMessage("changeState",PlayerAnim.PLAYER_STATE.MISS);
		}
		isWalkSuccess = false;
	}
	// Update is called once per frame
	void Update () {
		// While hidden, the icon stops updating the item's catch state.
		if( !GetComponent<Renderer>().enabled )
			return;

		//ボタン押し時の当たり判定作成。
		canCatch = false;
		GameObject item = GameObject.Find("ItemMover(Clone)");
		if( item != null )
		{
			GameObject player = GameObject.Find("Player");
			float diffX = Mathf.Abs( item.transform.position.x - player.transform.position.x);
			float diffY = Mathf.Abs( item.transform.position.y - player.transform.position.y);
			
			//当たり判定呼び出し
			if( catchHeight >= diffY && catchWidth >= diffX )
			{
				// With width 100 and height 220, an item 50 to the side and 200 above the player
				// can be caught.
				canCatch = true;
			}
			item.SendMessage("SetCatchState",canCatch);
		}
	}
	void OnAnimEvent( tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, 
	                 tk2dSpriteAnimationFrame frame, int frameNum )
	{
		switch( frame.eventInfo )
		{
		case "walkOn":
			canWalk = true;
			break;
		case "walkOff":
			canWalk = false;
			break;
		}
	}
	bool canTap(){
		if( GameObject.Find("GameStart") != null )
			return false;
		if( GameObject.Find("ItemGet") != null )
			return false;

		if( !GetComponent<Renderer>().enabled )
			return false;
		return true;
	}

	void ChangeSpeed( SPEED_LEVEL level )
	{
		speedLevel = level;
		// animName must hold a valid clip name at this level's index.
		anim.Play ( animName[(int)speedLevel] );
	}
	void Slow(){
		ChangeSpeed(SPEED_LEVEL.SUPER_SLOW);
	}
	void Reset()
	{
		// Restores the computed speed, for example after Slow set SUPER_SLOW.
		ChangeSpeed( CalcSpeed() );
	}

	void SetVisible( bool isVisible )
	{
		GetComponent<Renderer>().enabled = isVisible;
		// Stopping while hidden keeps walkOn and walkOff events from firing.
		if( !isVisible )
		{
			anim.Stop();
		}else
		{
			anim.Play();
		}
	}
	SPEED_LEVEL CalcSpeed()
	{
		return SPEED_LEVEL.NORMAL;
	}

	bool isTapAdZone( Vector2 tapPosition ){

		Ray ray;
		RaycastHit hit;
		GameObject hitObj = null;
		ray = Camera.main.ScreenPointToRay( tapPosition );
		if( Physics.Raycast( ray,out hit,300f))
		{
			hitObj = hit.collider.gameObject;
			if( hitObj.name == "AdZone" )
			{
				return true;
			}
		}
		return false;
	}
}
