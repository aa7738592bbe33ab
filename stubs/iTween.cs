// Stand-in for iTween, the tweening library: MoveTo puts the object at its end point at once; the
// others end where the object began, so they leave it as it is; Stop has nothing to stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutSine, easeInOutSine, easeOutElastic, easeInOutElastic }
	public enum LoopType { pingPong }

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		p.x = args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : p.x;
		p.y = args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : p.y;
		p.z = args.ContainsKey("z") ? Convert.ToSingle(args["z"]) : p.z;
		target.transform.position = p;
	}

	public static void ScaleFrom(GameObject target, Hashtable args) { }
	public static void PunchScale(GameObject target, Hashtable args) { }
	public static void PunchRotation(GameObject target, Hashtable args) { }
	public static void Stop(GameObject target) { }
}
