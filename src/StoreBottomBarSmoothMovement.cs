/*
 * Lets a touch drag slide this bar sideways. While the pointer ray hits the BottomDescriptionBar,
 * the first touch's delta adds to a target x clamped to ±500. Each frame, SmoothDamp eases the
 * position toward that target, scaled by speed.
 */
using UnityEngine;

public class StoreBottomBarSmoothMovement : MonoBehaviour 
{
	
	private float x;
	private float y;
	private float xSmooth;
	private float ySmooth;

	private float xVelocity;
	private float yVelocity;
	private Ray ray;
	private RaycastHit hit;
	public Camera hudCamera;
	
	public float speed_editor = 0.5f;
	public float speed = 0.5f;
	public float smoothTime = 0.3f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		ray = hudCamera.ScreenPointToRay (Input.mousePosition);

		if(Physics.Raycast(ray,out hit))
		{
			if(hit.collider.transform.tag == "BottomDescriptionBar"){
				if(Input.touchCount>0)
				{
					x+= Input.GetTouch(0).deltaPosition.x;
					y+= Input.GetTouch(0).deltaPosition.y;
					
					x = Mathf.Clamp(x,-500,500);
					y = Mathf.Clamp(y,-50,50);
				}
			}
		}
		
		// For example, a target x of 200 with speed 0.5 settles at world x 100 over roughly
		// smoothTime.
		xSmooth = Mathf.SmoothDamp(xSmooth, x, ref xVelocity, smoothTime);
		transform.position = new Vector3(xSmooth*speed, transform.position.y, transform.position.z);
	}
}
