/*
 * Sets off a staggered air strike whenever the airstrike button event fires. The spawn points are
 * gathered once in Awake. Each click then starts a coroutine that creates blast_prefab at each
 * point in order, one every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeScript : MonoBehaviour {

	public TextMesh airstrikeCount;
	public GameObject blast_prefab;
	public GameObject airStrikePositionsGameObject;

	private Transform[] postions;


	// Use this for initialization
	void Start () {
	}

	void Awake()
	{
		 // GetComponentsInChildren also returns the container's own Transform, so one blast spawns
		 // at the container itself as well as at each child.
		 postions = airStrikePositionsGameObject.GetComponentsInChildren<Transform>();
	}
	
	void OnEnable()
	{
		EventBroadcaster.AirStrikeButtonClicked_Event += HandleAirStrikeButtonClicked_Event;
	}

	void OnDisable()
	{
		EventBroadcaster.AirStrikeButtonClicked_Event -=HandleAirStrikeButtonClicked_Event;
	}
	
	void HandleAirStrikeButtonClicked_Event ()
	{
		StartCoroutine(DoAirStrik());
	}
	/// <summary>
	/// Does the air strik.
	/// </summary>
	/// <returns>The air strik.</returns>
	IEnumerator DoAirStrik()
	{
		
		int count = 0;
		while(count < postions.Length)
		{
			// The wait comes before each spawn, so with 6 points the blasts land at about 0.1 to
			// 0.6 seconds.
			yield return new WaitForSeconds(0.1f);
			Instantiate(blast_prefab,postions[count].position ,postions[count].rotation);
			count ++;
		}
	}
}
