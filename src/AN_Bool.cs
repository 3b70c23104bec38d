/*
 * Yes/No enum where Yes is 0 and No is 1, unlike bool's numbering.
 */
using UnityEngine;

public enum AN_Bool {

	Yes = 0,
	No = 1
}
