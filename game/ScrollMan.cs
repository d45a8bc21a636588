/*
 * Scrolls this object vertically, either by following a held mouse drag or, after a fast swipe, by
 * an auto-scroll whose speed decays each frame. Both add to y and can act in the same frame.
 */
using UnityEngine;

public class ScrollMan : MonoBehaviour {

	public GUIText debugText;

	public bool isDrag;
	public Vector3 dragStartPosition;
	public Vector3 dragPrevPosition;
	public float dragRate;
	public float dragRateMax;

	public bool isAutoScroll;
	public float autoScrollTime;
	public float autoScrollSpeed;

	public float boostDragRate = 1.2f;
	public float screenSize = 960.0f;	// ステージ0の縦サイズ
	public float autoScrollThreshold = 400.0f;
	public float autoScrollStartSpeed = 0.1f;
	public float autoScrollVelocity = 0.9f;
	public float autoScrollDirc = 1.0f;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		Gesture.onSwipeE += OnSwipe;
	}
	
	void OnDisable(){
		Gesture.onSwipeE -= OnSwipe;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0) && !isDrag){
			isDrag = true;
			dragStartPosition = Input.mousePosition;
			dragPrevPosition = Input.mousePosition;
		}
		if (!Input.GetMouseButton(0) && isDrag){
			isDrag = false;
		}

		// ドラッグ中
		if (isDrag){
			// The object moves 1.2 times the pointer's vertical pixel delta: 50 pixels gives a
			// rate of 0.0625 and a move of 60. dragRateMax keeps the peak rate and is never reset
			// here.
			float move = Input.mousePosition.y - dragPrevPosition.y;
			dragPrevPosition = Input.mousePosition;

			dragRate = move / screenSize;
			dragRate *= boostDragRate;

			if (dragRateMax < Mathf.Abs(dragRate)){
				dragRateMax = Mathf.Abs(dragRate);
			}
			move = screenSize * dragRate;
			this.transform.position = new Vector3(this.transform.position.x,
			                                 this.transform.position.y + move,
			                                 this.transform.position.z);
		}
		
		if (isAutoScroll){
			// From 0.1, the first frame moves 96 units and the speed drops by 0.9 per frame,
			// stopping after 22 frames.
			float move = screenSize * autoScrollSpeed * autoScrollDirc;
			autoScrollSpeed *= autoScrollVelocity;

			this.transform.position = new Vector3(this.transform.position.x,
			                                      this.transform.position.y + move,
			                                      this.transform.position.z);

			if (autoScrollSpeed < 0.01f){
				autoScrollSpeed = 0.0f;
				isAutoScroll = false;
			}
		}
	}

	void OnSwipe(SwipeInfo sw){
		debugText.text = sw.speed.ToString();
		if (sw.speed > autoScrollThreshold){
			isDrag = false;
			isAutoScroll = true;
			autoScrollSpeed = autoScrollStartSpeed;
			// A swipe within 0.3 of horizontal keeps the previous direction.
			if (sw.direction.y > 0.3f){
				autoScrollDirc = 1.0f;
			}
			if (sw.direction.y < -0.3f){
				autoScrollDirc = -1.0f;
			}
		}
	}

}
