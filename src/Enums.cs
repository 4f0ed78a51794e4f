/*
 * Lists level environments valued 1 to 3, plus gun and item kinds valued from 0.
 */
using UnityEngine;

public enum LevelEnvironment
{
	Environment1 = 1,
	Environment2 = 2,
	Environment3 = 3,
	
}

public enum GunType
{
	Gun1,
	Gun2,
	Gun3
}

public enum ItemType
{
	HealthKit,
	Airstrike,
}
