// Small replacement for the NGUI library (UITexture): a widget showing a texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
}
