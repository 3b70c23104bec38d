using UnityEngine;
using Xunit;

public class AssetTests : GameTest
{
	static GameObject BoxPrefab(string path)
	{
		GameObject box = Prefab(path);
		box.transform.localPosition = new Vector3(5, 6, 0);
		box.transform.localScale = new Vector3(2, 2, 2);
		return box;
	}

	[Fact]
	public void PrefabsLoadOnceAndTheOverloadsPlaceTheirCopies()
	{
		GameObject prefab = BoxPrefab("Prefab/UI/Box");
		GameObject ui = new GameObject("UI");
		ui.transform.position = new Vector3(100, 0, 0);

		// Under a parent object: name trimmed, placed at the parent, unit scale.
		GameObject a = AssetManager.Instantiate("Prefab/UI/Box", ui);
		Assert.Equal("Box", a.name);
		Assert.Same(ui.transform, a.transform.parent);
		Assert.Equal(Vector3.zero, a.transform.localPosition);
		Assert.Equal(Vector3.one, a.transform.localScale);

		// Later loads come from the cache, not from what Resources holds now.
		BoxPrefab("Prefab/UI/Box").name = "Other";
		Assert.Same(prefab, AssetManager.InstantiateObject("Prefab/UI/Box"));
		GameObject b = AssetManager.Instantiate("Prefab/UI/Box", ui.transform);
		Assert.Equal("Box(Clone)", b.name);
		// The prefab's own local place and scale are kept under the parent.
		Assert.Equal(new Vector3(105, 6, 0), b.transform.position);
		Assert.Equal(new Vector3(2, 2, 2), b.transform.localScale);

		GameObject c = AssetManager.Instantiate("Prefab/UI/Box", new Vector3(1, 2, 3), ui);
		Assert.Same(ui.transform, c.transform.parent);
		Assert.Equal(new Vector3(1, 2, 3), c.transform.position);
		GameObject d = AssetManager.InstantiateHaveParent("Prefab/UI/Box", ui);
		Assert.Equal(new Vector3(5, 6, 0), d.transform.localPosition);

		// Released: the next load reads Resources again.
		AssetManager.ReleaseAsset("Prefab/UI/Box");
		Assert.Equal("Other", AssetManager.Instantiate("Prefab/UI/Box", ui).name);
		// An audio path is not an object: nothing is made.
		Assert.Null(AssetManager.Instantiate("Audio/gun/reload", ui.transform));
	}
}
