// Small replacement for the NGUI library (UIToggle): a check box holding its on/off value.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value { get; set; }
}
