// Small replacement for the NGUI library (UISprite): a widget naming its atlas sprite, with the
// fill amount of a filled sprite kept within 0..1.
using UnityEngine;

public class UISprite : UIWidget
{
	float fill = 1f;

	public string spriteName { get; set; }
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}
