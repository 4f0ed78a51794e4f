/*
 * Starts a looping linear rotation by 0.25 on x after a 0.4 second delay.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour 
{
		// Use this for initialization
		void Start () 
		{
				iTween.RotateBy(gameObject, iTween.Hash("x",0.25,"easeType","linear", "loopType","loop","delay",0.4));

		}
}
