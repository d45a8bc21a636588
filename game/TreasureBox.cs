/*
 * Plays a box-opening animation by swapping the material's texture through openAnim once toOpen is
 * received. Each update bumps a wait counter, and every animWaitMax updates the next texture is
 * shown.
 */
using UnityEngine;

public class TreasureBox : MonoBehaviour {

	public enum TREASURE_STATE
	{
		CLOSE = 0,
		OPEN,
	};
	public TREASURE_STATE state;
	public const int animNum = 5;
	public int animIndex;
	public int animWait;
	public Texture2D[] openAnim = new Texture2D[animNum];
	public int animWaitMax = 5;
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.mainTexture = openAnim[0];
	}
	
	// Update is called once per frame
	void Update () {
		if( state == TREASURE_STATE.OPEN )
		{
			animWait ++;
			if( animWait >= animWaitMax )
			{
				animWait = 0;
				// Holds on the last texture: with 5 frames the index stops at 4.
				if( animIndex < openAnim.Length - 1 )
				{
					animIndex ++;
					GetComponent<Renderer>().material.mainTexture = openAnim[animIndex] ;
				}

			}

		}
	}
	void toOpen()
	{
		state = TREASURE_STATE.OPEN;
	}
	
}
