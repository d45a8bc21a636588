/*
 * Runs a trap animation that repeats with random pauses, and hurts the player only while the
 * animation marks the trap as armed. Start picks the first pause and hooks Stop and AnimEvent into
 * the sprite's callbacks. Update counts the pause down while no clip plays and replays the clip
 * when it reaches zero. Frame events switch hasHit on and off, and the collision handlers send
 * hitTrap to a collider named Player only while hasHit is set. StopTrap freezes the trap until
 * Restart is received.
 */
using UnityEngine;

public class Trap : MonoBehaviour {


	tk2dAnimatedSprite anim;
	public int playCount = 0;
	public bool hasHit = false;
	bool isStop = false;
	// Use this for initialization
	public float sleepTime = 1f;
	public float sleepTimeSeed = 0.5f;
	public int bigSleepCount = 2;
	public GameMan.SPEED_LEVEL level = GameMan.SPEED_LEVEL.NORMAL;
	/// <summary>
	/// Indexed by (int)level, so it needs one multiplier per speed level; each entry scales
	/// sleepTimeSeed for the long pauses.
	/// </summary>
	public float[] trapSleepTimeList = new float[(int)GameMan.SPEED_LEVEL.COUNT];
	void Start () {
		hasHit = false;
		level = GameMan.level;
		sleepTime = sleepTimeSeed;
		// Half the time the first pause is the long one: seed 0.5 with a multiplier of 4 waits 2
		// seconds instead of 0.5.
		if( Random.Range( 0f,1f ) < 0.5f )
		{
			sleepTime = sleepTimeSeed * trapSleepTimeList[(int)level];
		}
		anim = GetComponent<tk2dAnimatedSprite>();
		anim.animationCompleteDelegate = Stop;
		anim.animationEventDelegate = AnimEvent;

		
	}
	
	// Update is called once per frame
	void Update () {
		if( isStop )
			return;
		// The countdown runs only between plays, and anim.Play() restarts the current clip once
		// sleepTime drops to zero or below.
		if( !anim.IsPlaying( anim.CurrentClip ) )
		{
			sleepTime -= Time.deltaTime;
			if( sleepTime <= 0f )
			{
				anim.Play ();
			}

		}


	}
	void AnimEvent( tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum )
	{
		if( frame.eventInfo == "hitOn")
		{
			hasHit = true;

		}
		if( frame.eventInfo == "hitOff" )
		{
			hasHit = false;

		}
		
	}

	void Stop( tk2dAnimatedSprite sprite, int clipId )
	{
		playCount ++;
		// Every bigSleepCount-th finished play gets the long pause and resets the counter. With
		// bigSleepCount 2, the first play is followed by a short pause and the second by a long
		// one, and so on.
		if( playCount >= bigSleepCount )
		{
			playCount = 0;
			sleepTime = sleepTimeSeed * trapSleepTimeList[(int)level];
		}else
		{
			sleepTime = sleepTimeSeed;
		}
	}
	void FlipX()
	{
		anim = GetComponent<tk2dAnimatedSprite>();
		anim.scale = new Vector3(( -1 ),1,1);

		
	}
	void OnCollisionEnter( Collision collision ) {
		if( (collision.collider).name == "Player" )
		{
			if( hasHit )
			{
				collision.collider.SendMessage("hitTrap");
			}


		}
		
	}
	/// <summary>
	/// Stay reports as well as Enter, so a player already touching the trap is hit as soon as the
	/// hitOn frame arrives.
	/// </summary>
	void OnCollisionStay( Collision collision ) {
		if( (collision.collider).name == "Player" )
		{
			if( hasHit )
			{
				collision.collider.SendMessage("hitTrap");
			}
			
		}
		
	}
	void StopTrap(){
		// Clearing hasHit keeps a frozen trap from hurting the player, and isStop makes Update
		// skip the countdown.
		hasHit = false;
		isStop = true;
		anim.StopAndResetFrame();
	}
	void Restart(){
		isStop = false;
		sleepTime = sleepTimeSeed;
		// Picks the next pause the way Start does, but the long option is a fixed eight times the
		// seed instead of the level's multiplier.
		if( Random.Range( 0f,1f ) < 0.5f )
		{
			sleepTime = sleepTimeSeed * 8;
		}
	}
}
