// Small replacement for the NGUI library (UIScrollView): the scroll view moves its own object (the
// clipping panel) sideways. Scroll(delta), NGUI's scroll-wheel step, moves it at once by delta (a
// positive delta moves the content left); ResetPosition brings it back to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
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
		transform.localPosition -= new Vector3(delta, 0f, 0f);
	}

	public void ResetPosition()
	{
		KeepStart();
		transform.localPosition = mStartPosition;
	}
}
