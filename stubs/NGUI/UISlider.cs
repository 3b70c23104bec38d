// Small replacement for the NGUI library (UISlider): a value kept within 0..1 (1 at first, as in
// NGUI). ForceUpdate redraws the bar in NGUI; nothing is drawn here, so it has nothing to do.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float amount = 1f;

	public float value { get { return amount; } set { amount = Mathf.Clamp01(value); } }
	public void ForceUpdate() { }
}
