using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MessageBoxTests : GameTest
{
	static void Prefabs()
	{
		MessageBoxPrefab();

		Prefab("Prefab/UI/UIShowBox_Crtical").AddComponent<UIShowBox>();
		Prefab("Prefab/UI/UIShowBox_Head Shot").AddComponent<UIShowBox>();
		foreach (string name in new[] { "UIShowBox_Excellent", "UIShowBox_Num" })
		{
			GameObject banner = Prefab("Prefab/UI/" + name);
			banner.AddComponent<UIShowBox>();
			Child<UILabel>(banner, "Label");
		}
		Child<UILabel>(Prefab("Prefab/UI/UIShowAddBlood"), "Label");
	}

	// A fight's view: the UI root, the main camera the banners are placed from, the game data.
	static void FightScene()
	{
		UIRootScene();
		GameObject main = new GameObject("Main Camera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		UIScreenToNGUI.SetScreenAndLimit(1280, 720, 0.75f, 0.75f);
	}

	static List<GameObject> Shown(string name)
	{
		List<GameObject> found = new List<GameObject>();
		foreach (Transform t in GameObject.Find("UI Root/Camera/UI").transform)
			if (t.name == name) found.Add(t.gameObject);
		return found;
	}

	static string Text(GameObject go) { return go.GetComponentInChildren<UILabel>().text; }

	[Fact]
	public void MessagesAndCombatPopUpsShowTheirTextAndGoAfterTheirTime()
	{
		Prefabs();
		FightScene();
		UIMessageBox.Instance.ShowGoldNotEnough();
		UIMessageBox.Instance.AddMoney(50);
		UIMessageBox.Instance.DelDiamond(-20);
		List<GameObject> boxes = Shown("UIMessageBox");
		Assert.Equal(new[] { "Gold is not enough", "+50", "-20" }, boxes.ConvertAll(Text));
		Assert.Equal(Color.yellow, boxes[0].GetComponent<UIMessageBoxWindow>().m_label.color);
		// The diamond counter's pop-up starts above it and sinks by 31 to it.
		Assert.Equal(new Vector3(132, 137, 0), boxes[2].GetComponent<UIMessageBoxWindow>().m_label.transform.localPosition);
		Assert.True(boxes[0].audio.isPlaying);

		UIMessageBox.Instance.ShowText_NumRed(new Vector3(0, 1, 5), 12);
		UIMessageBox.Instance.ShowText_Crtical(new Vector3(0, 1, 5));
		UIMessageBox.Instance.ShowAddBlood(30);
		GameObject num = Shown("UIShowBox_Num")[0];
		Assert.Equal("12", Text(num));
		Assert.Equal(Color.red, num.GetComponentInChildren<UILabel>().color);
		Assert.Equal("+ 30", Text(Shown("UIShowAddBlood")[0]));

		// Numbers last 0.5 s, the right-hand counters 1 s, banners and messages 2 s.
		Engine.RunFor(0.6f);
		Assert.Empty(Shown("UIShowBox_Num"));
		Assert.Equal(3, Shown("UIMessageBox").Count);
		Engine.RunFor(0.5f);
		Assert.Equal(new[] { "Gold is not enough" }, Shown("UIMessageBox").ConvertAll(Text));
		Assert.Single(Shown("UIShowBox_Crtical"));
		Engine.RunFor(1f);
		Assert.Empty(Shown("UIMessageBox"));
		Assert.Empty(Shown("UIShowBox_Crtical"));

		// Gold pops up 0.2 of the screen above the viewport point, in the UI root's centred units.
		GameObject.Find("UI Root/Camera").AddComponent<Camera>();
		GameObject.Find("UI Root/Camera").AddComponent<UICamera>();
		UIMessageBox.Instance.ShowGold(30, new Vector3(0.25f, 0.3f, 0));
		Assert.Equal("30", Text(Shown("UIMessageBox")[0]));
		Assert.Equal(new Vector3(-320, 0, 0), Shown("UIMessageBox")[0].transform.localPosition);
	}

	[Fact]
	public void OneBannerOfAKindAtATimeUntilItClosesOrTheGuardsAreReset()
	{
		Prefabs();
		FightScene();
		Vector3 at = new Vector3(0, 1, 5);
		UIMessageBox.Instance.ShowText_Crtical(at);
		UIMessageBox.Instance.ShowText_Crtical(at);
		// Good, Cool and the rest share one guard: the first rating wins.
		UIMessageBox.Instance.ShowText_Good(at);
		UIMessageBox.Instance.ShowText_Cool(at);
		UIMessageBox.Instance.ShowText_HeadShot(at);
		Assert.Single(Shown("UIShowBox_Crtical"));
		Assert.Equal(new[] { "GOOD !" }, Shown("UIShowBox_Excellent").ConvertAll(Text));
		Assert.Single(Shown("UIShowBox_Head Shot"));

		// The closed banner frees its kind.
		Engine.RunFor(2.1f);
		UIMessageBox.Instance.ShowText_Excellent(at, "EXCELLENT !");
		Assert.Equal(new[] { "EXCELLENT !" }, Shown("UIShowBox_Excellent").ConvertAll(Text));

		// A banner gone without its close (a new scene) keeps its kind blocked until ResetShow.
		Engine.LoadScene("ZombiePlay");
		FightScene();
		UIMessageBox.Instance.ShowText_Great(at);
		Assert.Empty(Shown("UIShowBox_Excellent"));
		UIMessageBox.Instance.ResetShow();
		UIMessageBox.Instance.ShowText_Great(at);
		Assert.Equal(new[] { "GREAT !" }, Shown("UIShowBox_Excellent").ConvertAll(Text));
	}
}
