// Small replacement for the NGUI library (UIWidget): the base of labels, sprites and textures,
// keeping a colour whose alpha is the widget's alpha. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public float alpha { set { Color c = color; c.a = value; color = c; } }
}
