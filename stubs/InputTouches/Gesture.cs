// Replacement for the Input.Touches gesture plug-in: reads the mouse each frame and raises tap and swipe events.
using UnityEngine;

public class Tap
{
    public Vector2 pos;
    public int count;
}

public class SwipeInfo
{
    public Vector2 direction;
    public float speed;
}

public class Gesture : MonoBehaviour
{
    public delegate void MultiTapHandler(Tap tap);
    public delegate void SwipeHandler(SwipeInfo sw);
    public static event MultiTapHandler onMultiTapE;
    public static event SwipeHandler onSwipeE;

    const float tapMove = 20, doubleTapMove = 50, doubleTapTime = 0.3f;
    Vector2 downPosition, lastTapPosition;
    float downTime, lastTapTime;
    int lastCount;

    void Update()
    {
        Vector2 position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            downPosition = position;
            downTime = Time.time;
        }
        if (!Input.GetMouseButtonUp(0)) return;
        Vector2 move = position - downPosition;
        if (move.magnitude < tapMove)
        {
            bool second = lastCount == 1 && Time.time - lastTapTime <= doubleTapTime && (position - lastTapPosition).magnitude < doubleTapMove;
            lastCount = second ? 2 : 1;
            lastTapTime = Time.time;
            lastTapPosition = position;
            if (onMultiTapE != null) onMultiTapE(new Tap { pos = position, count = lastCount });
        }
        else if (onSwipeE != null)
        {
            onSwipeE(new SwipeInfo { direction = move / move.magnitude, speed = move.magnitude / Mathf.Max(Time.time - downTime, Time.deltaTime) });
        }
    }
}
