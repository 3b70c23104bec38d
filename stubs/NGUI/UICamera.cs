// Small replacement for the NGUI library (UICamera): the component on the UI camera that sends the
// widgets NGUI's events. There is no pointer here: Click (and Notify, as in NGUI) send them when a
// host or a test presses a widget. mainCamera is the first enabled UICamera's camera; currentCamera
// the camera of the last event, which is the UI camera from its Awake on.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static readonly List<UICamera> list = new List<UICamera>();
	public static UICamera current;
	public static Camera currentCamera;
	public static GameObject hoveredObject;
	public static GameObject selectedObject;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera c in list)
				if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c.cachedCamera;
			return null;
		}
	}

	void Awake()
	{
		list.Add(this);
		if (currentCamera == null) currentCamera = cachedCamera;
	}
	void OnDestroy() { list.Remove(this); }

	/// <summary>Sends a message to an active object, as NGUI does for its events.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A tap on the widget go through the first UICamera: OnPress(true), OnPress(false), OnClick.</summary>
	public static void Click(GameObject go)
	{
		current = list.Count > 0 ? list[0] : null;
		if (current != null) currentCamera = current.cachedCamera;
		hoveredObject = selectedObject = go;
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
		current = null;
	}
}
