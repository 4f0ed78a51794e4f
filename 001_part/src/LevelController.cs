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
