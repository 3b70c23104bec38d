/*
 * Permission state with granted as 0 and denied as -1, the same values as Android's PackageManager
 * constants.
 */
using UnityEngine;

public enum AN_PermissionState {
	PERMISSION_GRANTED 	= 0,
	PERMISSION_DENIED 	= -1
}
