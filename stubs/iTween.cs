// Stand-in for iTween, a tween library that no package registry serves. It does not tween: each
// call applies its end value at once and then sends "oncomplete" to the target by name; loops are
// not replayed.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum LoopType
	{
		pingPong
	}

	public enum EaseType
	{
		linear
	}

	/// <summary>
	/// A Hashtable of name and value pairs.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = Axes(args, target.transform.localScale, 0, 1);
		Complete(target, args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		target.transform.eulerAngles = Axes(args, target.transform.eulerAngles, 0, 1);
		Complete(target, args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		target.transform.position = Axes(args, target.transform.position, 1, 1);
		Complete(target, args);
	}

	/// <summary>
	/// Amounts are whole turns.
	/// </summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		target.transform.eulerAngles = Axes(args, target.transform.eulerAngles, 1, 360);
		Complete(target, args);
	}

	/// <summary>
	/// A punch ends where it began.
	/// </summary>
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Complete(target, args);
	}

	/// <summary>
	/// Each axis named in args becomes keep times its value plus factor times the named amount.
	/// </summary>
	static Vector3 Axes(Hashtable args, Vector3 value, float keep, float factor)
	{
		return new Vector3(Axis(args, "x", value.x, keep, factor), Axis(args, "y", value.y, keep, factor), Axis(args, "z", value.z, keep, factor));
	}

	static float Axis(Hashtable args, string axis, float value, float keep, float factor)
	{
		return args.ContainsKey(axis) ? keep * value + factor * Convert.ToSingle(args[axis]) : value;
	}

	static void Complete(GameObject target, Hashtable args)
	{
		if(args.ContainsKey("oncomplete"))
		{
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
