/*
 * Drains a horizontal time bar over timeMax seconds for the current GameMan.level. It recolours
 * the bar as it empties and asks its parent to run toEnd once time reaches zero.
 */
using UnityEngine;

public class ItemGaugeBar : MonoBehaviour
{

		public float time=10.0f;
		public float[] timeMax=new float[(int)GameMan.SPEED_LEVEL.COUNT];
		float barRange=125.0f;
		private Vector3 startPosition;
	
		public Color normalColor;
		public Color midColor;
		public Color lowColor;

		void Start ()
		{
				time=timeMax [(int)(GameMan.level)];
				//移動範囲止まりの位置
				startPosition=transform.position;
				//バーの横幅の変更
				transform.localScale=new Vector3 (barRange, transform.localScale.y, transform.localScale.z);
				//色
				GetComponent<Renderer> ().material.color=normalColor;
		}
		
		void Update ()
		{
				//消費
				time-=Time.deltaTime;
				time=Mathf.Max (0.0f, time);
				
				float newBarRange=barRange * (time / timeMax[(int)(GameMan.level)]);
				
				// Scaling shrinks around the centre, so shifting left by half the lost width keeps
				// the left edge fixed. At half time the width is 62.5 and the shift is 31.25.
				transform.position=new Vector3 (startPosition.x - (barRange - newBarRange) / 2, transform.position.y, transform.position.z);
				transform.localScale=new Vector3 (newBarRange, transform.localScale.y, transform.localScale.z);
				
				// Both checks run, and below 30% the second overrides the first: normal colour,
				// then mid under 60%, then low under 30%.
				if (time / timeMax[(int)(GameMan.level)] < 0.6f) {
						GetComponent<Renderer> ().material.color=midColor;
				}
				if (time / timeMax[(int)(GameMan.level)] < 0.3f) {
						GetComponent<Renderer> ().material.color=lowColor;
				}
			
				//アイテム終了
				if (time <= 0.0f) {
						transform.parent.SendMessage ("toEnd");
				}
		}
}
