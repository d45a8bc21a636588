/*
 * Plays the day-change transition. White info and time images and a black backdrop fade in, hold,
 * and fade out while the object slides from x 0 to -3090; Lerp clamps time to 0..1, so x is -1545
 * at time 0.5. Sound effects are muted in Start and turned back on in the frame DayChange is
 * destroyed.
 */
using UnityEngine;

public class Move : MonoBehaviour
{

	  private float goalX=-3090.0f;
    
    private Color myColor;
    private Color backColor;
    private float time;
    private float moveSpeed=0.5f;
    private bool isCreateStage;
    
    private GameObject back;
    private GameObject info;
    private GameObject[] image=new GameObject[3];
    
    //初期化メソッド
    void Start ()
    {
    	
		//SEoff
		GameObject.Find("SoundMan").SendMessage("OffSE");
		
     
        myColor.r=1.0f;
        myColor.g=1.0f;
        myColor.b=1.0f;          
        myColor.a=0.0f;
        
        backColor.r=0.0f;
        backColor.g=0.0f;
        backColor.b=0.0f;          
        backColor.a=0.0f;
        
        back=GameObject.Find("back");
        info=GameObject.Find("dayinfo");
        image[0]=GameObject.Find("Time01");
        image[1]=GameObject.Find("Time02");
        image[2]=GameObject.Find("Time03");
        
        SetAlpha();
        
    }
    
    //更新処理
    void Update ()
    {
        //移動
        time+=Time.deltaTime*moveSpeed;
        
        // time advances at half real speed, so the sequence lasts 2 seconds, and the backdrop is
        // opaque unless a fade branch below lowers it.
        backColor.a=1.0f;
        
        //徐々に出てくる
        if(time < 0.2f)
        {
            // Fades in over time 0 to 0.2 (0.4 s). At exactly 0.2 or 0.7 no branch runs, and alpha
            // keeps its last value.
            myColor.a=time*5.0f;
            backColor.a=myColor.a;
        }
        
        //表示中
        if(time>0.2f && time<0.7f)
        {
            myColor.a=1.0f;
        }
       
        //だんだん消えていく
        if(time>0.7f)
        {
            // Fades out: alpha is 0.6 at time 0.8, 0.3 at 0.9, and 0 at 1.
            myColor.a=(1.0f-time)*3.0f;
            backColor.a=myColor.a;
        }
        
        //アルファ変更
        SetAlpha();
        
        //移動量設定
        transform.position=new Vector3(Mathf.Lerp(0,goalX,time),transform.position.y,transform.position.z);
        
        //ゲームバックグランド生成
        if(time>0.5f && !isCreateStage)
        {
          // Runs once, at the midpoint while the screen is covered; the old stage is destroyed
          // before the next is built.
          isCreateStage=true;
          GameObject.Find("GameMan").SendMessage("DestroyStage");
          GameObject.Find("GameMan").SendMessage("GotoNextStage");
        }
        
        //表示し終わった時に破棄
        if(time>=1.0f)
        {
          GameObject go = GameObject.Find ("DayChange");
	      GameObject.Find("SoundMan").SendMessage("OnSE");
          Destroy (go);
        }
    
    }
    
    /// <summary>
    /// Pushes the current colours to all five renderers, so every object found in Start must exist.
    /// </summary>
    void SetAlpha()
    {
    	back.GetComponent<Renderer>().material.color=backColor;
        info.GetComponent<Renderer>().material.color=myColor;
        for(int i=0;i<3;i++)
        {
          image[i].GetComponent<Renderer>().material.color=myColor;
        }
    }
}
