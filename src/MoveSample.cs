/*
 * On start, moves this object -1 on x and back, repeating endlessly.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		iTween.MoveBy(gameObject,iTween.Hash("x",-1,"easeType","easeInOutExpo","loopType","pingPong","delay",0.1));
		
	}
}
