/*
 * Treats three sleep icons as a stack. WakeUp removes the highest active one with a spark, and
 * Sleep restores the lowest inactive one with an effect and a sound. Either does nothing if no
 * icon qualifies.
 */
using UnityEngine;

public class SleepIcon : MonoBehaviour {

	public GameObject sleepSpark;
	public GameObject sleepDeep;
	const int sleepIconMax = 3;
	public GameObject[] sleepIcon = new GameObject[sleepIconMax];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void WakeUp(){
		// 逆回りで探す
		for (int i = (sleepIconMax-1);i >= 0;i--){
			// Searching from the top removes the most recently filled slot first.
			if (sleepIcon[i].activeSelf){
				
				GameObject.Instantiate(sleepSpark, 
				                       sleepIcon[i].transform.position, 
				                       Quaternion.identity);
				sleepIcon[i].SetActive(false);
				break;
			}
		}
	}

	void Sleep(){
		for (int i = 0;i < sleepIconMax;i++){
			if (sleepIcon[i].activeSelf == false){
				GameObject.Instantiate(sleepDeep, 
				                       sleepIcon[i].transform.position, 
				                       Quaternion.identity);
				GameObject.Find("SoundMan").SendMessage("PlaySE",SoundMan.SE.MORESLEEP);
				sleepIcon[i].SetActive(true);
				break;
			}
		}
	}

}
