/*
 * Boots the program and, after one frame, checks that the title menu window is there, its shop
 * tween runs, the "start" music plays and the database has its Sqlite handle.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void TheMenuSceneOpensTheTitleWithMusicAndPlaysItsTweens()
	{
		Program.Start();
		// The checks below expect the menu scene to be up after this single frame.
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
