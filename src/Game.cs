
/// <summary>
/// Game flags and counters, set in MainGame.InitializeGame.
/// </summary>
public class Game
{
	public int levelsUnlocked;
	public int currenLevel;
	public bool isMusic;
	public bool isSound;
	public bool isSharedOnFacebook;
	public bool isPlayingFirstTime;
	public bool isGamePaused;
	public bool isGameOver;
	public bool isLevelCompleted;
	public bool mainMenuAdDisplayed;
	public bool isRemovedAds;
	/// <summary>
	/// Health a zombie's hit takes from the player.
	/// </summary>
	public float enemyDamageFactor;
}
