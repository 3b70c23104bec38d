using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	internal static UIStartMenuWindow TitlePrefab()
	{
		GameObject title = Prefab("Prefab/UI/UIStartMenu");
		UIStartMenuWindow window = title.AddComponent<UIStartMenuWindow>();
		window.m_TweenPostionIcon = Child<TweenPosition>(title, "Icon");
		window.m_SecondIcon = Child(title, "SecondIcon");
		window.m_TweenScaleShop = Child<TweenScale>(title, "Shop");
		window.m_TweenScaleBag = Child<TweenScale>(title, "Bag");
		window.m_TweenScaleMap = Child<TweenScale>(title, "Map");
		window.m_TweenScaleTool = Child<TweenScale>(title, "Tool");
		window.m_MannuObj = Child(title, "Manual");
		window.m_ManuTwScale = Child<TweenScale>(window.m_MannuObj, "Scale");
		return window;
	}

	[Fact]
	public void TheMenuSceneOpensTheTitleWithMusicAndPlaysItsTweens()
	{
		TitlePrefab();
		MenuScene();
		Engine.Frame();
		GameObject title = GameObject.Find("UI Root/Camera/UI/UIStartMenu");
		Assert.NotNull(title);
		Assert.True(GameObject.Find("BackgroundMusic").audio.isPlaying);
		Assert.Equal("start", GameObject.Find("BackgroundMusic").audio.clip.name);
		UIStartMenuWindow window = title.GetComponent<UIStartMenuWindow>();
		Assert.True(window.m_TweenScaleShop.enabled);
		Assert.False(window.m_MannuObj.activeSelf);
		Assert.NotNull(DatabaseManager.Instance.GetSqlite());
	}
}
