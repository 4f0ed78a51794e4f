using UnityEngine;

/// <summary>
/// On the gameplay object named "EventBroadcaster". The HUD buttons and the zombies call it; it
/// changes the MainGame state and raises the static events the HUD scripts listen to.
/// </summary>
public class EventBroadcaster : MonoBehaviour
{
	public delegate void EventAction();

	public static event EventAction Firing_Event;
	public static event EventAction SwapGun_Event;
	public static event EventAction AirStrikeButtonClicked_Event;
	public static event EventAction Enemy_killed_Event;

	/// <summary>
	/// Fires one round while the clip has any left. An empty clip fires nothing.
	/// </summary>
	public void FireButtonClicked()
	{
		Gun gun = MainGame.Instance.CurrentGun;
		if(gun.ClipSize - gun.NumberOfBulletsFired > 0)
		{
			gun.NumberOfBulletsFired++;
			if(Firing_Event != null)
			{
				Firing_Event();
			}
		}
	}

	/// <summary>
	/// Makes the next unlocked gun after the current one current, in GunType order, wrapping round.
	/// </summary>
	public void SwapGunButtonClicked()
	{
		int count = MainGame.Instance.GunsDictionary.Count;
		for(int i = 1; i <= count; i++)
		{
			GunType next = (GunType)(((int)MainGame.Instance.CurrentGun.Type + i) % count);
			if(!MainGame.Instance.GunsDictionary[next].IsLocked)
			{
				MainGame.Instance.SetCurrentGun(next);
				break;
			}
		}
		if(SwapGun_Event != null)
		{
			SwapGun_Event();
		}
	}

	public void GamePaused()
	{
		MainGame.Instance.Game.isGamePaused = true;
	}

	public void GameResumed()
	{
		MainGame.Instance.Game.isGamePaused = false;
	}

	/// <summary>
	/// Uses one of the player's air strikes.
	/// </summary>
	public void AirStrike()
	{
		StoreItem airStrikes = MainGame.Instance.Player.storeItems[ItemType.Airstrike];
		airStrikes.count--;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, airStrikes.count);
		if(AirStrikeButtonClicked_Event != null)
		{
			AirStrikeButtonClicked_Event();
		}
	}

	/// <summary>
	/// Uses one health kit, which puts the player back to full health.
	/// </summary>
	public void HealthPackButtonClicked()
	{
		Player player = MainGame.Instance.Player;
		player.storeItems[ItemType.HealthKit].count--;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, player.storeItems[ItemType.HealthKit].count);
		player.health = player.totalHealth;
	}

	/// <summary>
	/// A zombie's hit. At 0 health or less the player is dead and the game is over.
	/// </summary>
	public void EnemyBulletHitPlayer()
	{
		Player player = MainGame.Instance.Player;
		player.health -= MainGame.Instance.Game.enemyDamageFactor;
		if(player.health <= 0)
		{
			player.isDead = true;
			MainGame.Instance.Game.isGameOver = true;
		}
	}

	public void EnemyKilled()
	{
		if(Enemy_killed_Event != null)
		{
			Enemy_killed_Event();
		}
	}
}
