using UnityEngine;
using Xunit;

// The engine stand-in keeps one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The shared helper every test builds its scene through: each test starts on an empty world
/// (Host.Reset) and adds GameObjects with the project's components, as a scene file would.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest() { Host.Reset(); }

	protected static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>Registers a scene builder and loads it, as the game loads its scenes.</summary>
	protected static void Load(string scene, System.Action build)
	{
		Host.Scenes[scene] = build;
		Application.LoadLevel(scene);
	}

	protected static TextMesh Text(string name, GameObject parent = null, string text = "")
	{
		TextMesh t = Add<TextMesh>(name, parent);
		t.text = text;
		return t;
	}
}
