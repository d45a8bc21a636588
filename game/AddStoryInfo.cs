using UnityEngine;

public class AddStoryInfo : MonoBehaviour {

	public Texture2D addInfoTex;

	//-----------------------------------------------------

	// Use this for initialization
	void Start () {
		// Reading .material gives this renderer its own material instance.
		GetComponent<Renderer>().material.mainTexture = addInfoTex;
	}
	
	// Update is called once per frame
	void Update () {
	}

}
