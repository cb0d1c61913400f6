// Tween library stand-in: a small replacement for the iTween calls the game makes (Hash, ScaleTo,
// MoveTo, FadeTo). Each tween is a component on its target that eases the scale, the position or
// the TextMesh alpha to the given values over "time" seconds, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack }

	string kind;
	Hashtable args;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "position", args);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "alpha", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Value(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Start()
	{
		from = kind == "scale" ? transform.localScale : kind == "position" ? transform.position : new Vector3(GetComponent<TextMesh>().color.a, 0, 0);
	}

	void Update()
	{
		float time = Value("time", 1f);
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / time);
		if (args["easetype"] is EaseType && (EaseType)args["easetype"] == EaseType.easeOutBack)
		{
			t -= 1;
			t = t * t * (2.70158f * t + 1.70158f) + 1;
		}
		Vector3 to = kind == "alpha" ? new Vector3(Value("alpha", from.x), 0, 0) : new Vector3(Value("x", from.x), Value("y", from.y), Value("z", from.z));
		Vector3 now = from + (to - from) * t;
		if (kind == "scale")
			transform.localScale = now;
		else if (kind == "position")
			transform.position = now;
		else
		{
			TextMesh text = GetComponent<TextMesh>();
			text.color = new Color(text.color.r, text.color.g, text.color.b, now.x);
		}
		if (elapsed >= time)
			enabled = false;
	}
}
