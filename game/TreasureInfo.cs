/*
 * Animates an info panel from startPos to x and y zero while growing its scale from 1 to 512, then
 * holds it there. Other objects fill in its text through SetName and SetInfo and place it with
 * SetStartPos before it moves.
 */
using UnityEngine;

public class TreasureInfo : MonoBehaviour {

	// Use this for initialization
	public GUIText nameText;
	public GUIText infoText;
	enum STATE
	{
		OPEN = 0,
		RUN,
	};
	STATE state;
	public Vector3 startPos;
	Vector3 goalPos;
	float time;
	float timeAdd = 0.04f;
	float timeVelocity = 1.04f;
	float startScale = 1f;
	float goalScale = 512f;
	void Start () {
		// Keeps the object's own z, so only x and y travel to the origin.
		goalPos = new Vector3(0,0,this.transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {
		switch( state )
		{
		case STATE.OPEN:
			time += timeAdd;
			// The step grows 4% per frame (0.04, 0.0416, ...), so time passes 1 after 18 frames
			// and the zoom speeds up. Mathf.Lerp clamps values above 1, so the last frame lands
			// exactly on the goal.
			timeAdd *= timeVelocity;
			transform.position = new Vector3(Mathf.Lerp(startPos.x,goalPos.x,time),Mathf.Lerp(startPos.y,goalPos.y,time),Mathf.Lerp(startPos.z,goalPos.z,time));
			transform.localScale = new Vector3( Mathf.Lerp(startScale,goalScale,time),Mathf.Lerp(startScale,goalScale,time),1);
			if( time >= 1f )
			{
				state = STATE.RUN;
			}
			break;
		case STATE.RUN:
			break;
		}
	}

	void SetName( string _name )
	{
		nameText.text = _name;
	}
	void SetInfo( string _info ){
		infoText.text = _info;
	}
	void SetStartPos( Vector3 start )
	{
		startPos = start;
		transform.position = startPos;
	}
}
