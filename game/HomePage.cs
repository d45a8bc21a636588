using UnityEngine;

public class HomePage : MonoBehaviour {

	public Texture2D normalTex;
	public Texture2D changeTex;

	public string iOS;
	public string Android;

	private bool isWaitingTapOff;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (isTap ()) {
			isWaitingTapOff = true;
			GetComponent<Renderer>().material.mainTexture = changeTex;
		}
		
		// Fires once the button is no longer held, even if the pointer left this object.
		if (!Input.GetMouseButton(0) && isWaitingTapOff) {
#if UNITY_IPHONE
			Application.OpenURL (iOS);
#else
			Application.OpenURL (Android);
#endif

			GetComponent<Renderer>().material.mainTexture = normalTex;
			isWaitingTapOff = false;
		}
	}

	private bool isTap() {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			GameObject hitObject = null;
			
			if (Physics.Raycast (ray, out hit, 200)) {
				hitObject = hit.collider.gameObject;
			}
			
			// Only the nearest collider within 200 units counts; anything closer blocks the tap.
			if (hitObject == gameObject) {
				return true;
			}
		}
		
		return false;
	}
}
