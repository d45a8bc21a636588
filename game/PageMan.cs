/*
 * Lets the user swipe between a fixed number of pages by dragging this object with the mouse or a
 * finger. Each frame the drag handler moves it, and on release the position is compared with the
 * current page through indexRate: past the threshold it eases to the next or previous page,
 * otherwise it eases back to backPosition. Both eases share the same accelerating step and run
 * until their progress reaches 1. indexRate is recomputed at the end of every frame.
 */
using UnityEngine;

/// <summary>
/// Swipe pager. A drag moves this object, and on release it either eases to a neighbouring page or
/// springs back to the last resting position.
/// </summary>
public class PageMan : MonoBehaviour
{

        /// <summary>
        /// V moves the object along y and H along x. The other axis is left where it is.
        /// </summary>
        public enum SCROLL_DIRCTION
        {
                V=0,
                H=1,	
        }
	
        public SCROLL_DIRCTION scrollDirc=SCROLL_DIRCTION.H;

        //現在のページ番号
        public int pageIndex;
	
        //ページの数
        public const int pageMax=3;
	
        //ページを表示しているかどうかを表す値
        public float indexRate;
	
        //ドラッグ中かどうか
        private bool isDrag=false;
	
        //ドラッグ中の前回のフレームの座標
        private Vector3 dragPrevPosition;
	
        //ドラッグ量
        public float dragRate;
	
        /// <summary>
        /// Largest absolute per-frame drag rate seen so far, with the boost already applied.
        /// </summary>
        public float dragRateMax;
	
	
        //ページの生成位置の設定用
        public GameObject[] pageList=new GameObject[pageMax];
	
        //スクロールしている画面のサイズ
        public float screenSize=640.0f;
	
        //スクロールのしきい値
        public float scrollThreshold=0.6f;
	
        //スクロールブーストレート
        private float boostDragRate=1.2f;
	
	
        //自動スクロール用
        private bool isAutoScroll=false;
        /// <summary>
        /// Progress from 0 to 1 of the ease toward autoPosition. autoSpeed is added each frame and
        /// then multiplied by speedVelocity, so the motion speeds up.
        /// </summary>
        public float autoTime=0.0f;
        public float autoSpeed=0.2f;
        public float speedBase=0.2f;
        /// <summary>
        /// From a base of 0.2 the steps are 0.2, 0.23, 0.2645 and 0.304, which sum to about 0.999.
        /// The fifth frame clamps progress to 1, so each ease takes five frames.
        /// </summary>
        public float speedVelocity=1.15f;
        private float autoScrollDirc;
	
        /// <summary>
        /// Page k sits at -k * screenSize on the scroll axis. The start is captured at release so
        /// the ease does not compound.
        /// </summary>
        private Vector3 autoPosition;
        private Vector3 autoStartPosition;
	
        //元の位置に戻す用
        private bool isBackScroll=false;
        /// <summary>
        /// Resting position used by the spring-back. It is set in Start and again after each
        /// completed page change.
        /// </summary>
        private Vector3 backPosition;
        public float backTime;
        public float backSpeed=0.2f;
        private Vector3 backStartPosition;
	
        void Start ()
        {
                // Page targets are absolute, at 0, -640, -1280 for a screenSize of 640. The object
                // must therefore begin at 0 on the scroll axis, or indexRate and the targets will
                // disagree.
                backPosition=this.transform.position;
        }
	
        void Update ()
        {
		
                //::::::::::::::::::::::フリック操作開始::::::::::::::::::::
		
                if (Input.GetMouseButton (0)) {
                        // Runs once per press. It also stops a spring-back already in progress, so
                        // the finger takes over from its current position.
                        if (!isDrag) {
                                isDrag=true;
			
                                //前回のスクロールの終了座標に戻す
                                isBackScroll=false;
			
                                //ドラックの前の座標を取っておく
                                dragPrevPosition=Input.mousePosition;
                        }
                }
	
                //::::::::::::::::::::::::::フリック操作終了::::::::::::::::::::::::::
                if (!Input.GetMouseButton (0) && isDrag) {
                        // indexRate here is the value computed at the end of the previous frame,
                        // because it is only refreshed at the bottom of Update.
                        isDrag=false;
			
                        //フリックで左のページにスクロールさせる
                        if (indexRate < -scrollThreshold && pageIndex < (pageMax - 1)) {
                                //自動スクロール開始
                                isAutoScroll=true;
                                // With screenSize 640 on page 0, a 400 px leftward drag moves the
                                // object 480 units. That gives indexRate -0.75, which is below
                                // -0.6, so pageIndex becomes 1 and the target x is -640.
                                autoTime=0.0f;
                                autoSpeed=speedBase;
                                // Both directions use -1 because target positions are always
                                // negative multiples of the page index.
                                autoScrollDirc=-1.0f;
				
                                //スクロール後の位置の設定
                                pageIndex++;	
				
                                //スクロール後の位置を決める
                                autoPosition=new Vector3 (scrollDirc == SCROLL_DIRCTION.H ? pageIndex * screenSize * autoScrollDirc : this.transform.position.x, scrollDirc == SCROLL_DIRCTION.H ? this.transform.position.y : pageIndex * screenSize * autoScrollDirc, this.transform.position.z);
			
                                //現在の位置
                                autoStartPosition=this.transform.position;
                        }
		
                        //フリックで右のページにスクロールさせる
                        if (indexRate > scrollThreshold && pageIndex != 0) {
                                //自動スクロール開始
                                isAutoScroll=true;
                                // A rightward swipe only pages back when pageIndex is above 0. On
                                // page 0 it falls through to the spring-back.
                                autoTime=0.0f;
                                autoSpeed=speedBase;
                                autoScrollDirc=-1.0f;
				
                                //スクロール後の位置の設定
                                pageIndex--;	
				
                                //スクロール後の位置を決める
                                autoPosition=new Vector3 (scrollDirc == SCROLL_DIRCTION.H ? pageIndex * screenSize * autoScrollDirc : this.transform.position.x, scrollDirc == SCROLL_DIRCTION.H ? this.transform.position.y : pageIndex * screenSize * autoScrollDirc, this.transform.position.z);
				
                                //現在の位置
                                autoStartPosition=this.transform.position;
                        }
			
                        //スクロールしていない場合（中途半端なスクロールから戻す）
                        if (!isAutoScroll) {
                                // Reached when neither threshold was passed, or when the swipe
                                // would leave the first or last page.
                                isBackScroll=true;
                                backTime=0.0f;
                                backSpeed=speedBase;
			
                                //現在の位置
                                backStartPosition=this.transform.position;
                        }
			
                }
		
                //::::::::::::::::::::::::ドラッグ座標計算::::::::::::::::::::::::::::
                if (isDrag) {
                        // The difference is taken in screen pixels from Input.mousePosition.
                        Vector3 mousePosition=Input.mousePosition;
                        float dx=mousePosition.x - dragPrevPosition.x;
                        float dy=mousePosition.y - dragPrevPosition.y;
			
                        //どの方向にスクロールするかを決める
                        float dd=0.0f;
                        if (scrollDirc == SCROLL_DIRCTION.H) {
                                dd=dx;
                        } else {
                                dd=dy;
                        }
			
                        // Only the movement since the previous frame is applied, so the content
                        // follows the finger incrementally.
                        dragPrevPosition=Input.mousePosition;
		
                        // Expresses this frame's movement as a fraction of the screen. Multiplying
                        // by screenSize again below and applying the 1.2 boost makes the content
                        // move 1.2 times as far as the finger, so 10 px becomes 12 units.
                        dragRate=dd / screenSize;
			
                        //ドラッグ量を増幅する
                        dragRate*=boostDragRate;
			
                        //最高ドラッグ速度
                        if (dragRateMax < Mathf.Abs (dragRate))
                                dragRateMax=Mathf.Abs (dragRate);
                       
                        // Both offsets are computed, then the one off the scroll axis is zeroed.
                        float movePosX=screenSize * dragRate;
                        float movePosY=screenSize * dragRate;
			
                        if (scrollDirc == SCROLL_DIRCTION.H) {
                                movePosY=0.0f;
                        } else {
                                movePosX=0.0f;
                        }
			
                        //移動
                        this.transform.position=new Vector3 (this.transform.position.x + movePosX, this.transform.position.y + movePosY, this.transform.position.z);
                }
		
                //::::::::::::::::::::::::::スクロールしていないときに戻る::::::::::::::::::::::::::::::::
                if (isBackScroll) {
                        //移動量加算
                        backTime+=backSpeed;
			
                        //1以下
                        backTime=Mathf.Min (backTime, 1.0f);
			
                        //velocity挙動
                        backSpeed*=speedVelocity;
			
                        //移動
                        this.transform.position=new Vector3 (
		            Mathf.Lerp (backStartPosition.x, backPosition.x, backTime),
		            Mathf.Lerp (backStartPosition.y, backPosition.y, backTime),
		            Mathf.Lerp (backStartPosition.z, backPosition.z, backTime)
		            );
			
                        //移動終了
                        if (backTime >= 1.0f)
                                isBackScroll=false;

                }
		
                //::::::::::::::::::::::::::自動スクロールの場合::::::::::::::::::::::::::::::
                if (isAutoScroll) {
                        //移動量加算
                        autoTime+=autoSpeed;
			
                        //1以下
                        autoTime=Mathf.Min (autoTime, 1.0f);
			
                        //velocity挙動
                        autoSpeed*=speedVelocity;
			
			
			
                        //移動
                        this.transform.position=new Vector3 (
		           Mathf.Lerp (autoStartPosition.x, autoPosition.x, autoTime),
		            Mathf.Lerp (autoStartPosition.y, autoPosition.y, autoTime),
		            Mathf.Lerp (autoStartPosition.z, autoPosition.z, autoTime));
			//指定位置へ移動の終了
                        if (autoTime >= 1.0f) {
                                // The landing point becomes the place later half-swipes spring
                                // back to.
                                isAutoScroll=false;
                                //移動したときには今回の移動終了座標を前回に移動終了座標にしておく
                                backPosition=this.transform.position;
                        }
                }	
		
		
                //ページインデックス更新
                if (scrollDirc == SCROLL_DIRCTION.H)
                        indexRate=this.transform.position.x / screenSize + pageIndex;
                else
                        indexRate=this.transform.position.y / screenSize + pageIndex;

        }
	
	
	
}
