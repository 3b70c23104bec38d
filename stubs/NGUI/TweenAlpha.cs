// Small replacement for the NGUI library (TweenAlpha): tweens the alpha of the widget on its object
// (or, with none there, of the first widget below it) from -> to.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	float mAlpha = 1f;

	UIWidget Widget() { return GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>(); }

	public float value
	{
		get { UIWidget w = Widget(); return w != null ? w.alpha : mAlpha; }
		set { UIWidget w = Widget(); if (w != null) w.alpha = value; else mAlpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}
