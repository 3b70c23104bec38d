// Small replacement for the NGUI library (UITweener): the base of the tweens. While enabled, its
// factor runs from 0 to 1 (back to 0 when played in reverse) over duration seconds of real time
// (as NGUI's tweens by default: a timeScale of 0 does not hold it), and the tween is set at that
// factor. The game only plays tweens once (Style.Once): at the end a tween stops and disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once }

	public Style style;
	public float duration = 1f;

	float factor;
	bool reverse;

	void Update()
	{
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 2f;
		factor += reverse ? -step : step;
		bool end = factor > 1f || factor < 0f;
		factor = Mathf.Clamp01(factor);
		OnUpdate(factor);
		if (end) enabled = false;
	}

	/// <summary>Plays on from the current factor, towards to (forward) or from (reverse).</summary>
	public void Play(bool forward)
	{
		reverse = !forward;
		enabled = true;
		OnUpdate(factor);
	}
	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Back to the start of the current direction (from, or to in reverse), set at once.</summary>
	public void ResetToBeginning()
	{
		factor = reverse ? 1f : 0f;
		OnUpdate(factor);
	}

	protected abstract void OnUpdate(float factor);
}
