/*
 * Quit confirmation popup: Show replays its scale tween from the start, Yes exits the application,
 * and NO closes through UIQuit's shared instance.
 */
using UnityEngine;

public class UIQuitWindow : MonoBehaviour
{
    public TweenScale m_twScale;

    public void Show()
    {
        m_twScale.ResetToBeginning();
        m_twScale.PlayForward();
    }

    public void Close()
    {
        GameObject.Destroy(gameObject);
    }

    public void CloseWindow()
    {
        UIQuit.Instance.Close();
    }

    public void Yes()
    {
        Application.Quit();
    }

    public void NO()
    {
        CloseWindow();
    }

}
