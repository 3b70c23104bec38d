/*
 * Builds the node list under the UI root from its prefabs, then checks paging and starting a day.
 * Paging between nodes swaps the 25 day rows in the grid. Starting a locked day leaves the list
 * open. Starting day 1 removes the list, makes day 1 current and opens the loading window.
 */
using UnityEngine;
using Xunit;

public class NodeListTests : GameTest
{
	// The node list as its prefab would hold it, with the day item it fills 25 of.
	static UINodeWindow NodeWindow()
	{
		// The day row prefab must exist before the window is instantiated, because the window
		// copies it into the grid.
		Wire(Prefab("Prefab/UI/Item").AddComponent<UINodeItem>());
		UINodeWindow window = Prefab("Prefab/UI/UINodeWindow").AddComponent<UINodeWindow>();
		Wire(window);
		// The rows go under mParent, and the checks below count and find them there by day name.
		window.mParent = window.mGrid.gameObject;
		// Starting the open day at the end brings up this loading window.
		LoadingWindowPrefab();
		return AssetManager.Instantiate("Prefab/UI/UINodeWindow", GameObject.Find("UI Root/Camera/UI")).GetComponent<UINodeWindow>();
	}

	[Fact]
	public void ALockedDayKeepsTheNodeListOpenAnUnlockedOneClosesItAndLoadsTheDay()
	{
		UIRootScene();
		MessageBoxPrefab();
		UINodeWindow window = NodeWindow();
		Engine.Frame();
		Assert.Equal("stage1", window.mTopIcon.spriteName);
		Assert.Equal(25, window.mParent.transform.childCount);

		// The second node holds the next 25 days.
		window.ChangeNodeIndex(2);
		Engine.Frame();
		Assert.Equal(25, window.mParent.transform.childCount);
		Assert.NotNull(window.mParent.transform.FindChild("26"));
		Assert.NotNull(window.mParent.transform.FindChild("50"));
		// Back on node 1, so rows 1 and 2 can be found below.
		window.ChangeNodeIndex(1);
		Engine.Frame();

		// Only day 1 is open on a new game.
		UINodeItem day2 = window.mParent.transform.FindChild("2").GetComponent<UINodeItem>();
		Assert.True(day2.mLock.activeSelf);
		// A locked day's start changes nothing, and the list is still there a frame later.
		day2.StartGame();
		Engine.Frame();
		Assert.NotNull(GameObject.Find("UI Root/Camera/UI/UINodeWindow"));

		window.mParent.transform.FindChild("1").GetComponent<UINodeItem>().StartGame();
		Engine.Frame();
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UINodeWindow"));
		Assert.Equal(1, DayData.GetCurrentDay());
		Assert.NotNull(GameObject.Find("UI Root/Camera/UI/UILoadingWindow"));
	}
}
