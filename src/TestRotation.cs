/*
 * Each frame eases this object's y toward the target's y with SmoothDamp, leaving x and z
 * unchanged.
 */
using UnityEngine;

public class TestRotation : MonoBehaviour 
{
	public Transform target;
	public float smoothTime = 0.3f;
	private float yVelocity = 10f;

	void Update () 
	{
		float newY = Mathf.SmoothDamp(transform.position.y, target.position.y, ref yVelocity, smoothTime);
		transform.position = new Vector3(transform.position.x, newY, transform.position.z);
	}
}
