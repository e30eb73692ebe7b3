// Small working replacement for the iTween plug-in (outside code): Hash, and FadeTo / FadeFrom on a
// renderer's alpha. As in iTween, each tween is a component on its target, advanced by its Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Material material;
	float from, to, start, duration;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}
	public static void FadeTo(GameObject target, Hashtable args) {
		Fade(target, target.renderer.material.color.a, Convert.ToSingle(args["a"]), args);
	}
	public static void FadeFrom(GameObject target, Hashtable args) {
		Fade(target, Convert.ToSingle(args["a"]), target.renderer.material.color.a, args);
	}
	static void Fade(GameObject target, float from, float to, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.material = target.renderer.material;
		tween.from = from;
		tween.to = to;
		tween.start = Time.time + Convert.ToSingle(args["delay"]);
		tween.duration = Convert.ToSingle(args["time"]);
		tween.Update();
	}
	void Update() {
		float t = Math.Clamp((Time.time - start) / duration, 0, 1);
		material.color.a = from + (to - from) * t;
	}
}
