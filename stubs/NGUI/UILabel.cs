// Small replacement for the NGUI library (UILabel): a widget holding its text; null becomes "".
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}
