using System.Collections.Generic;

/// <summary>
/// The player's coins, health, score and owned items, set in MainGame.InitializePlayer.
/// </summary>
public class Player
{
	public float coins;
	public float health;
	public float totalHealth;
	public bool isDead;
	public int score;
	public Dictionary<ItemType, StoreItem> storeItems;
}
