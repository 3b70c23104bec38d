// Small replacement for the NGUI library (UIToggle): a check box holding its on/off value.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	[SerializeField] bool mIsActive;

	public bool value { get { return mIsActive; } set { mIsActive = value; } }
}
