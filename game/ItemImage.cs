/*
 * Holds no state or logic; both Unity callbacks are empty.
 */
using UnityEngine;

public class ItemImage : MonoBehaviour
{
	  
		void Start ()
		{
		
		}
	
		void Update ()
		{
		}

}
