/*
 * Shows the frame rate in the attached GUIText, recounted about every 0.2 s by a CalcFPS call that
 * schedules itself again.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	private float prevTime;
	private int frame;
	private float frameRate;

	private const float INTERVAL = 0.2f;

	//-----------------------------------
	// Use this for initialization
	void Start () {
		prevTime = Time.realtimeSinceStartup;
		Invoke("CalcFPS", INTERVAL );
	}
	
	// Update is called once per frame
	void Update () {

		frame++;
	}

	private void CalcFPS() {
		float t = Time.realtimeSinceStartup - prevTime;
		
		// Example: 12 frames counted over 0.2 s of real time shows 60; realtimeSinceStartup
		// ignores Time.timeScale.
		frameRate = frame / t;
		
		GetComponent<GUIText>().text = frameRate.ToString();
		
		prevTime = Time.realtimeSinceStartup;
		frame = 0;
		
		Invoke("CalcFPS", INTERVAL);
	}
}
