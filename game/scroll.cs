/*
 * Pans the object along one axis while the left mouse button is held, moving it each frame by the
 * pointer's movement since the last frame, scaled by boostDragRate and clamped to the box between
 * minPos and maxPos; nothing happens while Mother.isPause is set.
 */
using UnityEngine;

public class scroll : MonoBehaviour
{
    private bool isDrag = false;
    private Vector3 dragPrevPosition;
    private float boostDragRate = 1.2f;

    public float screenSize = 640.0f;
    public float dragRate;

    public float scrollThreshold = 0.6f;

    public float speedBase = 0.2f;
    public float speedVelocity = 1.15f;

    public float dragRateMax;

    public enum SCROLL_DIRCTION
    {
        V,
        H,
    };

    public SCROLL_DIRCTION scrollDirc = SCROLL_DIRCTION.H;

    public Vector3 minPos;
    public Vector3 maxPos;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Mother.isPause)
            return;

        if (Input.GetMouseButton(0) && !isDrag)
        {
            isDrag = true;
            // Sampling the position on press makes the first drag frame start at zero movement
            // rather than jumping.
            dragPrevPosition = Input.mousePosition;
        }

        if (!Input.GetMouseButton(0) && isDrag)
        {
            isDrag = false;
        }

        if (isDrag)
        {
            float dx = Input.mousePosition.x -  dragPrevPosition.x ;
            float dy = Input.mousePosition.y - dragPrevPosition.y;
            float rate;

            if (scrollDirc == SCROLL_DIRCTION.H)
            {
                rate = dx;
            }
            else
            {
                rate = dy;
            }

            // Resetting the reference every frame keeps the movement incremental instead of
            // re-adding the whole offset from the press point.
            dragPrevPosition = Input.mousePosition;

            dragRate = rate / screenSize;
            dragRate *= boostDragRate;

            // dragRateMax keeps the largest absolute rate seen and is never reset in this class.
            if (dragRateMax < Mathf.Abs(dragRate))
            {
                dragRateMax = Mathf.Abs(dragRate);
            }

            // screenSize cancels out, so the step is the pointer delta times 1.2: a 50-pixel move
            // gives dragRate 50/640*1.2 = 0.09375 and a step of 60.
            dx = screenSize * dragRate;
            dy = screenSize * dragRate;

            if (scrollDirc == SCROLL_DIRCTION.H)
            {
                dy = 0;
            }
            else
            {
                dx = 0;
            }

            float x = transform.position.x + dx;
            float y = transform.position.y + dy;

            if( x < minPos.x )
            {
                x = minPos.x;
            }

            if( x > maxPos.x )
            {
                x = maxPos.x;
            }

            if( y < minPos.y )
            {
                y = minPos.y;
            }

            if( y > maxPos.y )
            {
                y = maxPos.y;
            }

            transform.position = new Vector3(x, y, transform.position.z);
        }
    }
}
