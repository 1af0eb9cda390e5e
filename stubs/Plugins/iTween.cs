// Stand-in for the iTween plugin: each call adds a tween component to the target that changes its
// transform over the given seconds of scaled time.
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three ease types, unlike iTween, which also has others such as easeInQuad and
	/// easeInOutSine.
	/// </summary>
	public enum EaseType { linear, spring, easeOutExpo }

	public static class Defaults
	{
		public static EaseType easeType = EaseType.easeOutExpo;
	}

	enum Kind { Move, Scale, Rotate, Punch }

	Kind kind;
	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;

	/// <summary>
	/// Each call adds a new component and leaves running tweens alone, so two tweens of one kind on
	/// one object both write the transform; iTween itself first stops a running tween of the same
	/// kind.
	/// </summary>
	static void Add(GameObject target, Kind kind, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.duration = time;
		tween.ease = Defaults.easeType;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Add(target, Kind.Move, target.transform.position, position, time);
	}

	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		Add(target, Kind.Move, target.transform.position, target.transform.position + amount, time);
	}

	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Add(target, Kind.Move, position, target.transform.position, time);
		target.transform.position = position;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Add(target, Kind.Scale, target.transform.localScale, scale, time);
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		Add(target, Kind.Rotate, target.transform.localEulerAngles, target.transform.localEulerAngles + amount, time);
	}

	/// <summary>Shakes the scale by the amount, dying away, and ends at the start scale.</summary>
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Add(target, Kind.Punch, target.transform.localScale, amount, time);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	float Eased(float t)
	{
		if (ease == EaseType.easeOutExpo)
			return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
		if (ease == EaseType.spring)
			return 1 - Mathf.Cos(t * Mathf.PI * 4.5f) * Mathf.Pow(1 - t, 2);
		return t;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Min(1, elapsed / duration) : 1;
		if (kind == Kind.Punch)
			transform.localScale = from + to * (Mathf.Sin(t * Mathf.PI * 4) * (1 - t));
		else
		{
			Vector3 value = Vector3.Lerp(from, to, Eased(t));
			if (kind == Kind.Move)
				transform.position = value;
			else if (kind == Kind.Scale)
				transform.localScale = value;
			else
				transform.localEulerAngles = value;
		}
		if (t >= 1)
			Destroy(this);
	}
}
