// Stand-in for iTween, the tweening library: only the members that the scripts call. Each tween is
// an iTween component on its target that moves a value over its time, every frame, and ends on
// the end value; every ease type is approximated as linear.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	float from, to, time, elapsed;
	Action<float> apply;

	static void Tween(GameObject target, float from, float to, float time, Action<float> apply)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = from; tween.to = to; tween.time = time; tween.apply = apply;
	}

	public virtual void Update()
	{
		elapsed += Time.deltaTime;
		float part = time > 0 ? Mathf.Clamp01(elapsed / time + 1e-5f) : 1; // the step adds up to the time only nearly
		apply(from + (to - from) * part);
		if (part >= 1) Destroy(this);
	}

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		string onupdate = (string)args["onupdate"];
		Tween(target, Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]), Convert.ToSingle(args["time"]), v => target.SendMessage(onupdate, v));
	}

	static void Fade(GameObject target, float from, float to, float time)
	{
		var texture = target.GetComponent<GUITexture>();
		if (texture) Tween(target, from, to, time, a => { var c = texture.color; c.a = a; texture.color = c; });
	}

	public static void FadeTo(GameObject target, float alpha, float time) =>
		Fade(target, target.GetComponent<GUITexture>()?.color.a ?? 1, alpha, time);

	public static GameObject CameraFadeAdd()
	{
		var fade = GameObject.Find("iTween Camera Fade");
		if (fade) return fade;
		fade = new GameObject("iTween Camera Fade");
		fade.AddComponent<GUITexture>().color = new Color(0, 0, 0, 0);
		return fade;
	}

	public static void CameraFadeTo(float amount, float time)
	{
		var fade = GameObject.Find("iTween Camera Fade");
		if (fade) FadeTo(fade, amount, time);
	}

	public static void CameraFadeFrom(float amount, float time)
	{
		var fade = GameObject.Find("iTween Camera Fade");
		if (fade) Fade(fade, amount, 0, time);
	}

	public static void ShakeRotation(GameObject target, Vector3 amount, float time)
	{
		var rest = target.transform.eulerAngles;
		Tween(target, 1, 0, time, left => target.transform.eulerAngles = left > 0
			? rest + new Vector3(amount.x * Random.Range(-left, left), amount.y * Random.Range(-left, left), amount.z * Random.Range(-left, left))
			: rest);
	}
}
