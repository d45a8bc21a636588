/*
 * Fades the attached renderer's alpha from alphaStart to alphaGoal with a step that speeds up,
 * keeps the object across scene loads, and once finished sends Resume to Mother.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	public float speed = 0.015f;
	public float velocity = 1.02f;				// 加速度

	public float alpha;
	public float alphaStart;
	public float time;
	public float alphaGoal = 1.0f;

	private Color myColor;
	public bool isFinish;
	private bool selfKill;

	//--------------------------------

	void Awake(){
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start () {
		isFinish = false;
		time = 0.0f;
		myColor = GetComponent<Renderer>().material.color;
		SetAlpha();
		// Start and each Update apply the alpha before stepping, so the first frame shows time 0.
		Step();
	}
	
	// Update is called once per frame
	void Update () {
		SetAlpha();

		// フェードアウト終了
		if(time >= 1.0f){
			isFinish = true;
			// 自分で殺してくれ
			if (selfKill) {
				Destroy (this.gameObject);
			}

			GameObject.Find("Mother").SendMessage("Resume");
		}

		Step();
	}

	private void SetAlpha() {
		myColor.a = Mathf.Lerp(alphaStart, alphaGoal, time);
		GetComponent<Renderer>().material.color = myColor;
	}

	private void Step() {
		time += speed;
		// Speed compounds 2% per step: from 0.015, time reaches 1 after about 43 steps.
		speed *= velocity;
	}

	/// <summary>
	/// Private, so only a SendMessage can set it; selfKill is false until then.
	/// </summary>
	private void SetSelfKill(bool killMode) {
		selfKill = killMode;
	}
}
