using UnityEngine;

public enum EnemyState{
	Idel,
	Running,
	Firing,
	Death
}

/// <summary>
/// Uninitialised fields default to TimeBased, the zero value.
/// </summary>
public enum LevelType {
	TimeBased,
	TargetBased
}

/// <summary>
/// In each gameplay scene. Sets up the selected level in Awake, before any Update reads it.
/// </summary>
public class LevelController : MonoBehaviour
{
	void Awake()
	{
		MainGame.Instance.Game.currenLevel = Constants.selectedLevel;
		MainGame.Instance.Level = MainGame.Instance.LevelsDictionary[Constants.selectedLevel];
		MainGame.Instance.InitializeGuns();
		MainGame.Instance.SetCurrentGun(GunType.Gun1);
		MainGame.Instance.Player.health = MainGame.Instance.Player.totalHealth;
		MainGame.Instance.Player.isDead = false;
		MainGame.Instance.Game.isGamePaused = false;
		MainGame.Instance.Game.isGameOver = false;
		MainGame.Instance.Game.isLevelCompleted = false;
	}
}
