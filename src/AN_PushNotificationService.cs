/*
 * Selects a push notification provider; values run 0 to 2 in declaration order.
 */
using UnityEngine;

public enum AN_PushNotificationService {
	Google,
	OneSignal,
	Parse,
}
