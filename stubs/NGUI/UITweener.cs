// Small replacement for the NGUI library (UITweener): the base of the tweens. While enabled, its
// factor runs from 0 to 1 (back to 0 when played in reverse) over duration seconds of real time
// (as NGUI's tweens by default: a timeScale of 0 does not hold it), and the tween is set at that
// factor. Once stops at the end and
// disables itself; Loop starts over; PingPong turns round at each end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;

	float factor;
	bool reverse;

	void Update()
	{
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 2f;
		factor += reverse ? -step : step;
		if (factor > 1f || factor < 0f)
		{
			if (style == Style.Once)
			{
				factor = Mathf.Clamp01(factor);
				OnUpdate(factor, true);
				enabled = false;
				return;
			}
			if (style == Style.Loop) factor = Mathf.Repeat(factor, 1f);
			else { factor = factor > 1f ? 2f - factor : -factor; reverse = !reverse; }
		}
		OnUpdate(factor, false);
	}

	/// <summary>Plays on from the current factor, towards to (forward) or from (reverse).</summary>
	public void Play(bool forward)
	{
		reverse = !forward;
		enabled = true;
		OnUpdate(factor, false);
	}
	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Back to the start of the current direction (from, or to in reverse), set at once.</summary>
	public void ResetToBeginning()
	{
		factor = reverse ? 1f : 0f;
		OnUpdate(factor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
