// Small replacement for the NGUI library (UIGrid): the game calls Reposition after changing a
// grid's rows. Nothing is drawn here and no caller reads where the rows sit, so it lays nothing out.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public void Reposition() { }
}
