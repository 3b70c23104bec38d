// Small replacement for the NGUI library (UIButtonMessage): a click (UICamera sends OnClick) sends
// functionName to target, or to the button's own object when there is none, with the button's
// gameObject as the argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
