using UnityEngine;

public class openIcon : MonoBehaviour {

	// Use this for initialization
	float scale = 1.2f;
	float time = 0.6f;
	void Start () {
		// The icon pulses between its current scale and 1.2, each way taking 0.6 s, forever.
		iTween.ScaleTo( gameObject, iTween.Hash("x", scale, "y", scale,"time",time,"looptype",iTween.LoopType.pingPong) );

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
