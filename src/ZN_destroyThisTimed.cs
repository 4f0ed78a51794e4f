/*
 * Destroys its GameObject a set number of seconds, five by default, after Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class ZN_destroyThisTimed : MonoBehaviour
{
	public float destroyTime;

	public ZN_destroyThisTimed()
	{
		destroyTime = 5f;
	}

	public virtual void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, destroyTime);
	}

	public virtual void Update()
	{
	}
}
