// Small replacement for the NGUI library (UIGrid): Reposition lays the active children out in name
// order, in cells of cellWidth x cellHeight, maxPerLine to a row (0: all in one row). Start lays
// them out too.
using System;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void Start() { Reposition(); }

	public void Reposition()
	{
		int index = 0;
		foreach (Transform t in transform.Cast<Transform>().Where(c => c.gameObject.activeSelf).OrderBy(c => c.name, StringComparer.Ordinal))
		{
			int column = maxPerLine > 0 ? index % maxPerLine : index, row = maxPerLine > 0 ? index / maxPerLine : 0;
			t.localPosition = new Vector3(cellWidth * column, -cellHeight * row, t.localPosition.z);
			index++;
		}
	}
}
