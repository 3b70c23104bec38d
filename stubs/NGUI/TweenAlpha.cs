// Small replacement for the NGUI library (TweenAlpha): tweens the alpha of the widget on its object
// (or, with none there, of the first widget below it) from -> to.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	/// <summary>Sets the widget's alpha; with no widget there is nothing to set.</summary>
	public float value
	{
		set { UIWidget w = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>(); if (w != null) w.alpha = value; }
	}

	protected override void OnUpdate(float factor) { value = Mathf.Lerp(from, to, factor); }
}
