/*
 * Pulses a walk button and turns taps into player actions. Update grows the scale at a rate that
 * speeds up each frame, snapping back to scaleStart at scaleMax. It also tells any
 * ItemMover(Clone) whether it is close enough to the player to catch. A single tap judges success
 * from the current scale and waits tapSecond for a second tap. A double tap cancels that wait and
 * sends CATCH; otherwise OnTap sends WALK or MISS.
 */
using UnityEngine;

public class WalkButton : MonoBehaviour {
	

	public bool canCatch;
	public bool isTapped;
	public float scaleRateStart = 0.05f;
	public float scaleRateSpeed = 0.05f;
	public float scaleSpeedVelocity = 1.1f;
	public float scaleMax = 80f;
	public float scaleStart = 64;
	public float walkSuccess = 100;
	public float catchWidth  = 100;
	public float catchHeight = 100;
	public float catchLength = 30;
	public bool isDoubleTapped = false;
	public float toUpSwipe = 0.8f;
	
	public bool isWalkSuccess;
	
	public float tapSecond = 0.5f;
	
	void OnEnable () {
		Gesture.onMultiTapE += OnMultiTap;
		
	}
	void OnDisable ()
	{
		Gesture.onMultiTapE -= OnMultiTap;
		
	}
	void OnMultiTap (Tap tap)
	{
		if( tap.count == 2 )
		{
			//ダブルタップ
			if( IsInvoking( "OnTap" ) )
			{
				CancelInvoke( "OnTap");
			}
			isDoubleTapped = true;
			GameObject.Find("Player").SendMessage("changeState",PlayerAnim.PLAYER_STATE.CATCH);
			GameObject.Find("GameMan").SendMessage("DoDoubleTap");
		}else
		{

			// Taps that land on the AdZone object are ignored.
			if( isTapAdZone( tap.pos ))
				return;
			
			//ダブルタップを待つ
			if( !IsInvoking("OnTap") )
			{
				//成功判定を行う。
				if( transform.localScale.x >= walkSuccess )
				{
					isWalkSuccess = true;
				}else
				{
					isWalkSuccess = false;
				}
				
				
				// Success is fixed at tap time, so growth during the tapSecond wait doesn't change
				// it.
				Invoke( "OnTap" ,tapSecond);
			}
		}
	}
	void OnTap()
	{
		if( isWalkSuccess )
		{
			GameObject.Find("Player").SendMessage("changeState",PlayerAnim.PLAYER_STATE.WALK);
		}else
		{
			GameObject.Find("Player").SendMessage("changeState",PlayerAnim.PLAYER_STATE.MISS);
		}
		
	}
	// Use this for initialization
	void Start () {
	scaleRateSpeed = scaleRateStart;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame adds the scale times the rate, so 64 at rate 0.05 becomes 67.2. The rate then
		// grows 10%, which makes the pulse accelerate until it reaches scaleMax.
		transform.localScale = new Vector3( Mathf.Min(transform.localScale.x + transform.localScale.x*scaleRateSpeed,scaleMax),Mathf.Min(transform.localScale.y + transform.localScale.y*scaleRateSpeed,scaleMax),Mathf.Min(transform.localScale.z ,scaleMax));
		scaleRateSpeed *= scaleSpeedVelocity;
		if( transform.localScale.x >= scaleMax )
		{
			transform.localScale = new Vector3( scaleStart , scaleStart,1);
			scaleRateSpeed = scaleRateStart;
		}

		//ボタン押し時の当たり判定作成。
		canCatch = false;
		GameObject item = GameObject.Find("ItemMover(Clone)");
		if( item != null )
		{
			GameObject player = GameObject.Find("Player");
			// The catch range is a box around the player: |dx| ≤ catchWidth and |dy| ≤
			// catchHeight.
			float diffX = Mathf.Abs( item.transform.position.x - player.transform.position.x);
			float diffY = Mathf.Abs( item.transform.position.y - player.transform.position.y);
			
			//当たり判定呼び出し
			if( catchHeight >= diffY && catchWidth >= diffX )
			{
				canCatch = true;
			}
			// Sent every frame while the item exists, so its catch state can go back to false.
			item.SendMessage("SetCatchState",canCatch);
		}

	}

	bool isTapAdZone( Vector2 tapPosition ){
		Debug.Log("Check");
		Ray ray;
		RaycastHit hit;
		GameObject hitObj = null;
		ray = Camera.main.ScreenPointToRay( tapPosition );
		if( Physics.Raycast( ray,out hit,300f))
		{
			hitObj = hit.collider.gameObject;
		}
		if( hitObj != null && hitObj.name == "AdZone" )
		{
			Debug.Log("Hit");
			return true;
		}
		return false;
	}
}
