using UnityEngine;

public class ZombieRotation_MainMenu : MonoBehaviour 
{
		// Use this for initialization
		void Start ()
		{
				// Rocks to 5 degrees on z and back, at linear speed, forever.
				iTween.RotateTo(gameObject, iTween.Hash ("z",5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "speed", 2f));
		}
		
		// Update is called once per frame
		void Update () 
		{
		
		}
}
