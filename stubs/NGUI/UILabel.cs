// Small replacement for the NGUI library (UILabel): a widget holding its text; null becomes "".
using UnityEngine;

public class UILabel : UIWidget
{
	string shown = "";

	public string text { get { return shown; } set { shown = value ?? ""; } }
}
