/*
 * Draws three stacked full-width buttons that forward Hide, Show and RequestBanner messages to the
 * scene object named AdMobManager.
 */
using UnityEngine;

public class Sample : MonoBehaviour
{
    public virtual void OnGUI()
    {
        // Each i++ moves the next button down one 100-pixel row, so the buttons start at y 0, 100
        // and 200.
        int i = 0;
        float margin_left = 0;
        if (GUI.Button(new Rect(margin_left, i++ * 100, Screen.width, 100), "Hide Ad"))
        {
            // The object is looked up by name on every click.
            GameObject.Find("AdMobManager").SendMessage("Hide");
        }
        if (GUI.Button(new Rect(margin_left, i++ * 100, Screen.width, 100), "Show Ad"))
        {
            GameObject.Find("AdMobManager").SendMessage("Show");
        }
        if (GUI.Button(new Rect(margin_left, i++ * 100, Screen.width, 100), "Refresh Ad"))
        {
            GameObject.Find("AdMobManager").SendMessage("RequestBanner");
        }
    }
}
