using UnityEngine;
using Xunit;

// Jobs 12 (map) and 13 (loading): markers per day, a day clicked, ZombiePlay loaded with progress.
public class MapTests : GameTest
{
	// The map window as its prefab holds it: markers named by day under m_parent, each a MapItem
	// with its parts; the lists filled in the inspector.
	static void MapPrefab(int days)
	{
		GameObject map = Prefab("Prefab/UI/UIMapWindow");
		UIMapWindow window = map.AddComponent<UIMapWindow>();
		window.mTextureObj = Child(map, "Texture");
		window.m_parent = Child(window.mTextureObj, "Points").transform;
		for (int day = 1; day <= days; day++)
		{
			MapItem item = Child<MapItem>(window.m_parent.gameObject, day.ToString());
			item.m_star = Child<UISprite>(item.gameObject, "Star").gameObject;
			Wire(item);
			Child(item.m_boss, "Skull");
			window.m_list.Add(item.gameObject);
			window.m_listMapItem.Add(item);
		}
		PlayerBarPrefab();
	}

	static GameObject Marker(int day)
	{
		return GameObject.Find("UI Root/Camera/UI/UIMapWindow/Texture/Points/" + day);
	}

	[Fact]
	public void TheMapShowsEachDaysMarkerAndAClickedDayLoadsZombiePlay()
	{
		MapPrefab(7);
		LoadingWindowPrefab();
		MenuScene();
		Engine.RegisterScene("ZombiePlay", () => new GameObject("Level"));
		Engine.Frame();
		// A past win left day 1 at two stars and opened days 2 and 6 (6 is a boss day).
		DayData.SetStar(1, 2);
		DayData.SetUnLock(2);
		DayData.SetUnLock(6);

		UIMap.Instance.Show();
		Engine.Frame();

		Assert.Equal("map", GameObject.Find("BackgroundMusic").audio.clip.name);
		Assert.NotNull(GameObject.Find("UI Root/Camera/UI/UIPlayerWindow"));
		MapItem one = Marker(1).GetComponent<MapItem>();
		Assert.True(one.m_star.activeSelf);
		Assert.Equal("stars_2", one.m_star.GetComponent<UISprite>().spriteName);
		Assert.True(one.m_Complete.activeSelf);
		Assert.False(one.m_noComplete.activeSelf);
		Assert.False(one.m_boss.activeSelf);
		MapItem two = Marker(2).GetComponent<MapItem>();
		Assert.True(two.m_noComplete.activeSelf);
		Assert.False(two.m_star.activeSelf);
		// The boss day shows its boss mark with the unbeaten skull instead of the open mark.
		MapItem six = Marker(6).GetComponent<MapItem>();
		Assert.True(six.m_boss.activeSelf);
		Assert.True(six.m_boss.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(six.m_noComplete.activeSelf);
		// Locked days are hidden, so they cannot be clicked.
		Assert.Null(Marker(3));
		Assert.Null(Marker(7));

		// A finger drags the map, which stops at its limits (x within 334, y down to -226).
		UIMapWindow window = GameObject.Find("UI Root/Camera/UI/UIMapWindow").GetComponent<UIMapWindow>();
		foreach (Vector2 at in new[] { new Vector2(640, 360), new Vector2(740, 360), new Vector2(1240, 0) })
		{
			Input.SetTouches(new Touch { fingerId = 3, position = at, phase = TouchPhase.Moved });
			Engine.Frame();
			if (at.x == 740) Assert.Equal(100f, window.mTextureObj.transform.localPosition.x, 3);
		}
		Assert.Equal(new Vector3(334, -226, 0), window.mTextureObj.transform.localPosition);
		window.CheckPointClick(Marker(2));
		Engine.Frame();
		Assert.Equal(2, DayData.GetCurrentDay());
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIMapWindow"));
		Assert.Null(GameObject.Find("UI Root/Camera/UI/UIPlayerWindow"));

		// The load advances a quarter a frame; the window shows the progress of the frame before.
		Engine.Frame();
		UILoadingWindow loading = GameObject.Find("UI Root/Camera/UI/UILoadingWindow").GetComponent<UILoadingWindow>();
		Assert.Equal(0.25f, loading.slider.value);
		Assert.Equal("25%", loading.m_label.text);
		Engine.Frame();
		Assert.Equal("50%", loading.m_label.text);
		Engine.Frames(2);
		Assert.Equal("ZombiePlay", Application.loadedLevelName);
	}
}
