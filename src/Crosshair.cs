/*
 * Pulses the crosshair on each shot. It scales up to scale over time seconds, and iTween's
 * oncomplete then calls ResetCrosshair to shrink it back to 1.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour {

	public float scale = 2;
	public float time = 0.07f;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		EventBroadcaster.Firing_Event += HandleFiring_Event;
	}
	
	void OnDisable()
	{
		EventBroadcaster.Firing_Event -=HandleFiring_Event ;
	}
	
	void  HandleFiring_Event()
	{
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",scale,"y",scale,"z",scale,"time",time,"oncomplete" ,"ResetCrosshair"));
	}

	/// <summary>
	/// iTween calls this by its name string, so renaming it stops the crosshair from shrinking
	/// back.
	/// </summary>
	public void ResetCrosshair()
	{
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",1f,"y",1f,"z",1f,"time",.1f));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
