/*
 * Fades this object's material alpha to zero, holding Mother.isPause true meanwhile if a Mother
 * object exists, then unpauses and destroys itself; it persists across scene loads.
 */
using UnityEngine;

public class TitleFade : MonoBehaviour {
	/// <summary>
	/// Alpha lost per second; at 1, a fully opaque object vanishes in about one second.
	/// </summary>
	float timeRate=1f;
	void Awake(){
		DontDestroyOnLoad (this.gameObject);
		if (GameObject.Find ("Mother")) {
			Mother.isPause=true;
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Color color = this.GetComponent<Renderer>().material.color;
		color.a -= (Time.deltaTime * timeRate);
		if (color.a <= 0f) { //フェードアウト終了後、透過に
			color.a = 0f;
		}
		this.GetComponent<Renderer>().material.color = color;
		if(color.a<=0f){
			Mother.isPause=false;
			Destroy(this.gameObject);

		}
	}
}
