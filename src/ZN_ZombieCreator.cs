/*
 * Spawns a randomly picked prefab from createThis once the countdown in CD drops below zero, then
 * re-arms it for 0.2 seconds, so spawning runs steadily after the first second. Pressing space
 * spawns ten copies of one picked prefab, scattered over the ground in front, independently of the
 * timer.
 */
using System;
using UnityEngine;

[Serializable]
public class ZN_ZombieCreator : MonoBehaviour
{
	/// <summary>
	/// Seconds left until the next timed spawn; shared with the reset in Update.
	/// </summary>
	public float CD;

	public GameObject[] createThis;

	public float rndNr;

	public ZN_ZombieCreator()
	{
		CD = 1f;
	}

	public virtual void Update()
	{
		CD -= Time.deltaTime;
		// Fires only once CD goes below zero, not at exactly zero.
		if (!(CD >= 0))
		{
			// Random.value lies in [0,1], so Ceil gives 0..Length; with Length 3 and value 0.5,
			// Ceil(1.5) is 2 and the next line makes it index 1.
			rndNr = Mathf.Ceil(UnityEngine.Random.value * createThis.Length);
			// Only value 0 gives 0 here; the clamp keeps it at index 0. An empty createThis throws
			// on the index below.
			rndNr = Mathf.Max(rndNr - 1f, 0f);
			// The x offset spans -5 to +5 around the spawner; y, z and rotation are copied
			// unchanged.
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z), base.transform.rotation);
			// Resetting rather than adding lets at most one timed spawn happen per frame.
			CD = 0.2f;
		}
		if (Input.GetKeyDown("space"))
		{
			rndNr = Mathf.Ceil(UnityEngine.Random.value * createThis.Length);
			rndNr = Mathf.Max(rndNr - 1f, 0f);
			// rndNr is picked once, so all ten copies are the same prefab, each with its own x
			// offset and a z offset of 0 to 13.
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
			UnityEngine.Object.Instantiate(createThis[(int)rndNr], new Vector3(base.transform.position.x - 5f + UnityEngine.Random.value * 10f, base.transform.position.y, base.transform.position.z + UnityEngine.Random.value * 13f), base.transform.rotation);
		}
	}
}
