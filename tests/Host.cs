// Test helpers: a clean engine for each test (the engine stand-in is one static world, so the
// tests run one at a time) and the small pieces of scene the host builds.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		EngineHost.Reset();
		EngineHost.Output = null;
	}
	public void Dispose() { EngineHost.Reset(); }

	protected static T Add<T>(string name) where T : Component
	{
		return (T)new GameObject(name).AddComponent(typeof(T));
	}
	protected static T Add<T>(GameObject go) where T : Component
	{
		return (T)go.AddComponent(typeof(T));
	}
	// a touch-GUI button: the quad and the button's script on one object
	protected static T Button<T>(string name) where T : Component
	{
		var go = new GameObject(name);
		go.AddComponent(typeof(GUIQuadObj));
		return (T)go.AddComponent(typeof(T));
	}
	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}
	protected static int LevelLoaded() { return Application.loadedLevel; }
}
