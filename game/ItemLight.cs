/*
 * Spins its object about the z axis at 60 degrees per second.
 */
using UnityEngine;

public class ItemLight : MonoBehaviour
{
  
		void Start ()
		{
		
		}
		
		void Update ()
		{
				transform.Rotate (new Vector3 (0.0f, 0.0f, 60.0f * Time.deltaTime));
		}
}
