// Small replacement for the NGUI library (UIScrollView): the scroll view moves its own object (the
// clipping panel) along its movement axis. Scroll(delta), NGUI's scroll-wheel step, moves it at
// once by delta the way the wheel pushes it (a positive delta moves the content left, or down for a
// vertical view); ResetPosition brings it back to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;
	bool mStartKept;
	Vector3 mStartPosition;

	void Awake() { KeepStart(); }

	void KeepStart()
	{
		if (mStartKept) return;
		mStartKept = true;
		mStartPosition = transform.localPosition;
	}

	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || delta == 0f) return;
		KeepStart();
		Vector3 p = transform.localPosition;
		if (movement != Movement.Vertical) p.x -= delta;
		if (movement != Movement.Horizontal) p.y -= delta;
		transform.localPosition = p;
	}

	public void ResetPosition()
	{
		KeepStart();
		transform.localPosition = mStartPosition;
	}
}
