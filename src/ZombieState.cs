/*
 * Lists five zombie states, valued 0 (walk) through 4 (shamble) in declaration order.
 */
using UnityEngine;

public enum ZombieState{
	walk,
	run,
	die,
	attack,
	shamble
}
