/*
 * Shows one tutorial page as a textured object that plays a sound when tapped and, on release,
 * slides to x -640 over one second with iTween. Page 2, once at or left of that x, shows
 * AdMobManager and destroys the object named Tutorial.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
    private bool isMove = false;
    public int page;
    public Texture2D texture;
    private float x = -640.0f;
    private float time = 1.0f;
    public AudioClip audioClip;
    bool isTapped;
	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().material.mainTexture = texture;
	}
	
	// Update is called once per frame
	void Update () {
        if (!isTapped && isTap())
        {
            isTapped = true;
            GetComponent<AudioSource>().PlayOneShot(audioClip);
        }

        // isMove stops later releases from restarting the slide.
        if (isTapped && Input.GetMouseButtonUp(0) && !isMove)
        {
            isMove = true;
            iTween.MoveTo(gameObject, iTween.Hash("x", x, "time", time));
        }

        if( page == 2 )
        {
            if (transform.position.x <= x)
            {
                GameObject.Find("AdMobManager").SendMessage("Show");
                DestroyObject(GameObject.Find("Tutorial"));
            }
        }
	}

    bool isTap()
    {
        if (!Input.GetMouseButtonDown(0))
            return false;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        GameObject other = null;

        // The ray only reaches 300 units here, so the page must lie within that distance of the
        // camera to be tapped.
        if (Physics.Raycast(ray, out hit, 300.0f))
        {
            other = hit.collider.gameObject;
        }

        if (other == gameObject)
            return true;

        return false;
    }
}
