/*
 * Counts enemy-killed events and shows them against the current level's enemy total.
 */
using UnityEngine;

public class EnemiesCounterScript : MonoBehaviour {

	public TextMesh enemyCounterText;
	int enemiesKilled = 0;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		EventBroadcaster.Enemy_killed_Event += HandleEnemy_killed_Event;
	}
	
	void OnDisable()
	{
		EventBroadcaster.Enemy_killed_Event -= HandleEnemy_killed_Event;
	}

	void HandleEnemy_killed_Event ()
	{
		enemiesKilled++;
	}


	
	// Update is called once per frame
	void Update () {
		// Shows, for example, "3/10" on level 2. The count is never reset here, so it carries over
		// only while this component lives.
		enemyCounterText.text = enemiesKilled.ToString() + "/" + MainGame.Instance.Level.NumberOfEnemies;
	}
}
