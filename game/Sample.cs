using UnityEngine;

[System.Serializable]
public class Sample : MonoBehaviour
{
    /// <summary>
    /// IMGUI may call this several times per frame; Button returns true only on the click event.
    /// </summary>
    public virtual void OnGUI()
    {
        // i++ gives each button its own 100-pixel row: Hide at y=0, Show at y=100, Refresh at
        // y=200.
        int i = 0;
        float margin_left = 0;
        if (UnityEngine.GUI.Button(new Rect(margin_left, i++ * 100, Screen.width, 100), "Hide Ad"))
        {
            GameObject.Find("AdMobManager").SendMessage("Hide");
        }
        float margin_left_ = 0;
        if (UnityEngine.GUI.Button(new Rect(margin_left_, i++ * 100, Screen.width, 100), "Show Ad"))
        {
            GameObject.Find("AdMobManager").SendMessage("Show");
        }
        float margin_left__ = 0;
        if (UnityEngine.GUI.Button(new Rect(margin_left__, i++ * 100, Screen.width, 100), "Refresh Ad"))
        {
            GameObject.Find("AdMobManager").SendMessage("RequestBanner");
        }
    }
    public virtual void Main() {}
}
