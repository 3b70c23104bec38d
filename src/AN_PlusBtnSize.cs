/*
 * Plus button sizes with fixed values 0 to 3; Standard is last, not first.
 */
using UnityEngine;

public enum AN_PlusBtnSize {
	SIZE_SMALL 		= 0,
	SIZE_MEDIUM 	= 1,
	SIZE_TALL 		= 2,
	SIZE_STANDARD 	= 3
}
