/*
 * Drives one zombie. It picks a walk or shamble animation at random and, while within 3 units of
 * the player, attacks on a 2-second repeat. It takes a hit whenever the broadcast firing event's
 * ray from the Spawner object lands on it. Each hit spawns blood and lowers enemyHealth, playing a
 * hit reaction until health drops below zero. DieEnemy then stops the attacks, reports the kill
 * and destroys the object after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class ZombieHandler : MonoBehaviour
{
		GameObject spawner;
		private bool isDead;
		Ray ray;
		RaycastHit hit;
		public GameObject bloodSplatterPrefab;
		[HideInInspector]
		public ZombieState zombieState;
		bool isAttacking;
		GameObject player;
		float distance;
		int rand;
		/// <summary>
		/// The zombie dies on the hit that takes this below zero, so starting at 5 it takes six
		/// hits.
		/// </summary>
		private int enemyHealth = 5;
		
		void Start ()
		{
				MainGame.Instance.Game.enemyDamageFactor = 10.0f;
				zombieState = ZombieState.walk;
				// Whether a 0 to 999 roll is even or odd gives a roughly equal walk and shamble
				// split.
				rand = Random.Range (0, 1000);
				if (rand % 2 == 0) {
						zombieState = ZombieState.walk;
						animation.CrossFade ("walk");
				} else {
						zombieState = ZombieState.shamble;
						animation.CrossFade ("shamble");
		
				}
		}
		/// <summary>
		/// Finds the spawner and the player by name before Start or Update use them.
		/// </summary>
		void Awake ()
		{
				spawner = GameObject.Find ("Spawner");
				player = GameObject.Find ("First Person Controller");
		
		}
		
		
		void OnEnable ()
		{
				EventBroadcaster.Firing_Event += new EventBroadcaster.EventAction (HandleFiring_Event);
		}
		
		
		void OnDisable ()
		{
				EventBroadcaster.Firing_Event -= new EventBroadcaster.EventAction (HandleFiring_Event);
		}
		
		void Update ()
		{
				distance = Vector3.Distance (player.transform.position, transform.position);
				// Within 3 units the zombie attacks, calling HitPlayer every 2 seconds, until the
				// player is 3 or more units away.
				if (distance < 3 && !isAttacking && zombieState != ZombieState.die) {
						animation.CrossFade ("attack2");
						zombieState = ZombieState.attack;
						isAttacking = true;
						// isAttacking stops a new InvokeRepeating from stacking on every frame
						// while the player is in range.
						InvokeRepeating ("HitPlayer", 2, 2); //after 2 seconds call hitplyer and repeat evry 2 secs
				} else if (distance >= 3 && isAttacking) {
						CancelInvoke ("HitPlayer");
						isAttacking = false;
				}
		}
		
		void HitPlayer ()
		{
				GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().EnemyBulletHitPlayer ();
		}
		
		void HandleFiring_Event ()
		{		
				if (!isDead && zombieState != ZombieState.die) {
						// The ray starts at the Spawner and points along its forward axis, so a
						// shot counts for whichever collider lies first on that line.
						if (Physics.Raycast (spawner.transform.position, spawner.transform.TransformDirection (Vector3.forward), out hit)) {
				
								if (hit.transform.gameObject == gameObject && !isDead) {
										Instantiate (bloodSplatterPrefab, hit.point, gameObject.transform.rotation);
										enemyHealth--;
										if (enemyHealth < 0) {		
												DieEnemy ();
										} else {
												StartCoroutine ("BulletHitEnemyReaction");
										}
								}				
						}
				}
		}

		IEnumerator BulletHitEnemyReaction ()
		{
				rand = Random.Range (0, 1000);		
				if (rand % 2 == 0) {
						animation.CrossFade ("hit2");
				} else {
						animation.CrossFade ("hit1");
			
				}
				// After 0.3 seconds, returns to the animation for the current state unless the
				// zombie died in the meantime.
				yield return new WaitForSeconds (0.3f);
				if (zombieState != ZombieState.die) {
						// rand still holds the hit roll, so an even roll plays hit2 and then
						// attack1.
						if (zombieState == ZombieState.attack) {
								if (rand % 2 == 0) {
										animation.CrossFade ("attack1");
								} else {
										animation.CrossFade ("attack2");
				
								}
						}else if (zombieState == ZombieState.walk) {
				
					
								animation.CrossFade ("walk");
						} else {
								animation.CrossFade ("shamble");
				
						}
				}
		}

		public void DieEnemy ()
		{
				isDead = true;
				zombieState = ZombieState.die;
				// Stops the repeating HitPlayer so a dying zombie no longer damages the player.
				CancelInvoke ("HitPlayer");
				rand = Random.Range (0, 1000);
		
				if (rand % 2 == 0) {
						animation.CrossFade ("fallBack");
				} else {
						animation.CrossFade ("fallToFace");
				}
		
				GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().EnemyKilled ();
				// For its last 2 seconds, the die state makes HandleFiring_Event ignore it and
				// keeps Update from starting a new attack.
				Destroy (gameObject, 2.0f);
		}
}
