// Replacement for iTween: MoveTo and ScaleTo move an object evenly over game time and end exactly on the target.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { pingPong }

    bool scaling, pingPong;
    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { Begin(target, false, position, time, false); }
    /// <summary>
    /// Only time, x, y, z and looptype are read; other keys such as delay, easetype or oncomplete
    /// are ignored, unlike iTween.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args) { Begin(target, false, Goal(target.transform.position, args), Number(args["time"]), false); }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Begin(target, true, Goal(target.transform.localScale, args), Number(args["time"]), Equals(args["looptype"], LoopType.pingPong));
    }

    static float Number(object value) { return System.Convert.ToSingle(value); }

    static Vector3 Goal(Vector3 now, Hashtable args)
    {
        if (args.ContainsKey("x")) now.x = Number(args["x"]);
        if (args.ContainsKey("y")) now.y = Number(args["y"]);
        if (args.ContainsKey("z")) now.z = Number(args["z"]);
        return now;
    }

    static void Begin(GameObject target, bool scaling, Vector3 goal, float time, bool pingPong)
    {
        var tween = target.AddComponent<iTween>();
        tween.scaling = scaling;
        tween.from = scaling ? target.transform.localScale : target.transform.position;
        tween.to = goal;
        tween.duration = time;
        tween.pingPong = pingPong;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = Mathf.Min(elapsed / duration, 1);
        // Moves linearly, unlike iTween, whose default ease is easeOutExpo.
        Vector3 value = k >= 1 ? to : from + (to - from) * k;
        if (scaling) transform.localScale = value;
        else transform.position = value;
        if (k < 1) return;
        if (!pingPong)
        {
            enabled = false;
            return;
        }
        to = from;
        from = value;
        elapsed = 0;
    }
}
