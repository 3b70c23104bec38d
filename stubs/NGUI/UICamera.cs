// Small replacement for the NGUI library (UICamera): the component on the UI camera that sends the
// widgets NGUI's events. There is no pointer here: Click sends them when a
// host or a test presses a widget. mainCamera is the first enabled UICamera's camera; currentCamera
// the camera of the last event, which is the UI camera from its Awake on.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static List<UICamera> list = new List<UICamera>();
	public static Camera currentCamera;

	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera c in list)
				if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c.camera;
			return null;
		}
	}

	void Awake()
	{
		list.Add(this);
		if (currentCamera == null) currentCamera = camera;
	}
	void OnDestroy() { list.Remove(this); }

	/// <summary>A tap on the widget go through the first UICamera: OnPress(true), OnPress(false), OnClick.</summary>
	public static void Click(GameObject go)
	{
		if (list.Count > 0) currentCamera = list[0].camera;
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}
}
