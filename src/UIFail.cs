/// <summary>
/// Singleton wrapper around the failure window, created on first access to Instance. The Ui
/// property first looks for an existing UIFailWindow under the UI root. If none is found it
/// instantiates the prefab there, then caches the component. Show delegates to the window; Close
/// hides it and then loads the menu scene.
/// </summary>
public class UIFail
{
    public UIFail()
    {

    }

    UIFailWindow _ui;
    public UIFailWindow Ui
    {
        get
        {
            if (_ui == null)
            {
                var window = UnityEngine.GameObject.Find("UI Root/Camera/UI/UIFailWindow");
                if (window == null)
                {
                    window = AssetManager.Instantiate("Prefab/UI/UIFailWindow", UnityEngine.GameObject.Find("UI Root/Camera/UI").transform);
                }
                _ui = window.GetComponent<UIFailWindow>();
            }
            return _ui;
        }
        set
        {
            _ui = value;
        }
    }

    static UIFail _instance;

    public static UIFail Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIFail();
            }
            return _instance;
        }
    }

    public void Show()
    {
        Ui.Show();
    }
	public void Close() {
		Ui.Close();
		UnityEngine.Application.LoadLevel("MenuSence");
	}
}
