// Stand-in for the NGUI widgets the scripts use (NGUI can't be had here): labels, sprites, button
// sounds, and the scale and position tweens.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
}

/// <summary>A button's click sound.</summary>
public class UIPlaySound : MonoBehaviour
{
	public float volume = 1;
}

/// <summary>Moves a value from where it stood to the target over the duration, in game time.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration, elapsed;
	public Vector3 from, to;

	protected static T Begin<T>(GameObject go, float duration, Vector3 current, Vector3 target) where T : UITweener, new()
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.elapsed = 0;
		tween.from = current;
		tween.to = target;
		return tween;
	}

	void Update()
	{
		if (elapsed >= duration) return;
		elapsed += Time.deltaTime;
		Apply(Vector3.Lerp(from, to, duration > 0 ? elapsed / duration : 1));
	}

	protected abstract void Apply(Vector3 value);
}

public class TweenScale : UITweener
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, go.transform.localScale, scale); }
	protected override void Apply(Vector3 value) { transform.localScale = value; }
}

public class TweenPosition : UITweener
{
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, go.transform.localPosition, pos); }
	protected override void Apply(Vector3 value) { transform.localPosition = value; }
}
