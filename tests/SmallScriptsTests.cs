// The small scripts (G21): what each one's code says, run through the engine stand-in.
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallScriptsTests : EngineTest
{
	static GameObject Child(string name, Transform parent, Vector3 at)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = at;
		return g;
	}

	static void Turned(Quaternion expected, Quaternion actual)
	{
		Near(expected * Vector3.forward, actual * Vector3.forward);
		Near(expected * Vector3.up, actual * Vector3.up);
	}

	// shadow keeps under its owner at height 0.8 with its own rotation, SimpleRotate turns by
	// total time, Rotate by each frame's step, an Item below its parent spins 2 degrees a frame
	[Fact]
	public void TheTurningAndFollowingScriptsMoveTheirObjects()
	{
		var owner = new GameObject("owner");
		owner.transform.position = new Vector3(3, 5, 4);
		shadow s = null; SimpleRotate simple = null; Rotate rotate = null; Item low = null, high = null;
		EngineHost.BuildScene(() =>
		{
			s = Add<shadow>(Child("shadow", owner.transform, Vector3.zero));
			simple = Add<SimpleRotate>("simple");
			rotate = Add<Rotate>("rotate");
			low = Add<Item>(Child("low", owner.transform, new Vector3(0, -1, 0)));
			high = Add<Item>(Child("high", owner.transform, new Vector3(0, 1, 0)));
		});
		EngineHost.Run(0.1f);
		owner.transform.position = new Vector3(10, 2, -1);
		owner.transform.rotation = Quaternion.Euler(0, 45, 0);
		EngineHost.Run(0.9f);
		Assert.Null(s.transform.parent);
		Near(new Vector3(10, 0.8f, -1), s.transform.position);
		Turned(Quaternion.Euler(270, 270, 0), s.transform.rotation);
		Turned(Quaternion.Euler(20, 15, 5), simple.transform.localRotation);
		var step = Quaternion.Euler(new Vector3(10, 20, 30) * (1f / 30));
		var turned = Quaternion.identity;
		for (int i = 0; i < 30; i++) turned = turned * step;
		Turned(turned, rotate.transform.rotation);
		Turned(Quaternion.Euler(0, 0, 60), low.transform.localRotation);
		Assert.Equal(Quaternion.identity, high.transform.localRotation);
	}

	// CombineChildren: one mesh on the parent for one shared material, a child per material for two
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void CombineChildrenMergesTheChildMeshesByMaterial(int materials)
	{
		var mats = new[] { new Material(), new Material() };
		var parent = new GameObject("buildings");
		parent.transform.position = new Vector3(100, 0, 0);
		var parts = new MeshRenderer[3];
		EngineHost.BuildScene(() =>
		{
			for (int i = 0; i < 3; i++)
			{
				var g = Child("part" + i, parent.transform, new Vector3(i * 10, 0, 0));
				Add<MeshFilter>(g).sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.right }, triangles = new[] { 0, 1, 2 } };
				parts[i] = Add<MeshRenderer>(g);
				parts[i].material = mats[i % materials];
			}
			Add<CombineChildren>(parent);
		});
		EngineHost.Frame();
		Assert.All(parts, r => Assert.False(r.enabled));
		var combined = materials == 1 ? new[] { parent.transform } : parent.transform.Cast<Transform>().Where(t => t.name == "Combined mesh").ToArray();
		Assert.Equal(materials, combined.Length);
		foreach (var c in combined)  // in the material table's order
		{
			var mesh = ((MeshFilter)c.GetComponent(typeof(MeshFilter))).mesh;
			int m = System.Array.IndexOf(mats, c.renderer.material);
			Assert.True(c.renderer.enabled);
			var xs = Enumerable.Range(0, 3).Where(i => i % materials == m).Select(i => i * 10f);
			Assert.Equal(xs.SelectMany(x => new[] { x, x, x + 1 }), mesh.vertices.Select(v => v.x));
			Assert.Equal(3 * xs.Count(), mesh.triangles.Length);
		}
	}

	[Fact]
	public void ConveyorBeltPlaysALoopedScrollClipOnItsBelt()
	{
		var belt = new GameObject("belt");
		Add<MeshRenderer>(belt);
		EngineHost.BuildScene(() => Add<conveyorBelt>("conveyor").ct = belt);
		EngineHost.Frame();
		Assert.True(belt.animation.IsPlaying("test"));
		Assert.Equal(WrapMode.Loop, belt.animation.wrapMode);
	}

	// AnimationMixingCrossfade: run or idle by the Vertical axis; Fire1 shoots the upper body only
	// while running; Jump plays the jump
	[Fact]
	public void AnimationMixingRunsIdlesAndShootsTheUpperBodyWhileRunning()
	{
		var g = new GameObject("soldier");
		Child("gun", Child("mover", g.transform, Vector3.zero).transform, Vector3.zero);
		Child("spine1", Child("roothandle", g.transform.Find("mover"), Vector3.zero).transform, Vector3.zero);
		var anim = Add<Animation>(g);
		EngineHost.BuildScene(() => Add<AnimationMixingCrossfade>(g));
		EngineHost.SetAxis("Vertical", 1);
		EngineHost.PressButton("Fire1");
		Assert.True(anim.IsPlaying("run") && anim.IsPlaying("shootUpperBody"));
		Assert.False(anim.IsPlaying("shoot"));
		EngineHost.SetAxis("Vertical", 0);
		EngineHost.Run(1);
		EngineHost.PressButton("Fire1");
		Assert.True(anim.IsPlaying("idle") && anim.IsPlaying("shoot"));
		Assert.False(anim.IsPlaying("run"));
		EngineHost.PressButton("Jump");
		Assert.True(anim.IsPlaying("jump"));
	}

	// gravity: forward along its facing by the Vertical axis, a jump that falls back to the ground
	[Fact]
	public void GravityWalksForwardAndJumpsBackToTheGround()
	{
		var g = new GameObject("walker");
		g.transform.rotation = Quaternion.Euler(0, 90, 0);
		Add<CharacterController>(g);
		EngineHost.BuildScene(() => Add<gravity>(g));
		EngineHost.SetAxis("Vertical", 1);
		EngineHost.Run(1);
		Assert.InRange(g.transform.position.x, 0.9f, 1.1f);
		EngineHost.SetButton("Jump", true);
		EngineHost.Frame();
		EngineHost.SetButton("Jump", false);
		Assert.True(EngineHost.RunUntil(() => g.transform.position.y > 1.5f, 0.5f));
		Assert.True(EngineHost.RunUntil(() => g.transform.position.y == 0, 1));
	}

	[Fact]
	public void OnlyDisplayOnMobileHidesEachRendererAndText()
	{
		var g = new GameObject("hud");
		var r = Add<MeshRenderer>(Child("pad", g.transform, Vector3.zero));
		var t = Add<GUIText>(Child("label", g.transform, Vector3.zero));
		EngineHost.BuildScene(() => Add<OnlyDisplayOnMobile>(g));
		EngineHost.Frame();
		Assert.Equal(new[] { "ENABLED:False", "   Disabled", "   Disabled" }, EngineHost.Log);
		Assert.False(r.enabled || t.enabled);
	}

	// the pad hides its quad; the 180 button shows its press through the tint alpha; the stick's
	// knob follows the finger within 53 of its rest point and snaps back on release
	[Fact]
	public void TheStickPadAnd180ButtonsShowTheirState()
	{
		ButtonStatesBPad pad = null; ButtonStatesB180 b180 = null; ButtonStatesStick stick = null;
		EngineHost.BuildScene(() =>
		{
			pad = Button<ButtonStatesBPad>("bPad");
			b180 = Button<ButtonStatesB180>("b180");
			stick = Button<ButtonStatesStick>("bPadStick");
		});
		EngineHost.Frame();
		GUIQuadObj Quad(Component c) { return (GUIQuadObj)c.GetComponent(typeof(GUIQuadObj)); }
		Assert.False(Quad(pad).Visible || Quad(b180).Visible || Quad(stick).Visible);
		Assert.Equal(0.5f, Quad(b180).Tint.a);
		GUIQuadTouch.Down(b180.gameObject);
		b180.SetButtonVisible(true);
		Assert.True(b180.GetIsPressed());
		Assert.Equal(1f, Quad(b180).Tint.a);
		GUIQuadTouch.Up(b180.gameObject);
		b180.SetButtonVisible(false);
		Assert.False(b180.GetIsPressed());
		Assert.Equal(0f, Quad(b180).Tint.a);

		stick.CustomUpdate(true, 100, 50);
		Assert.Equal(new Vector2(100, 255), Quad(stick).Location);
		Assert.Equal(1f, Quad(stick).Tint.a);
		stick.CustomUpdate(true, 181, 60);  // 106 right of the rest point: held at the rim
		Assert.Equal(new Vector2(128, 245), Quad(stick).Location);
		stick.CustomUpdate(false, 0, 0);
		Assert.Equal(new Vector2(75, 245), Quad(stick).Location);
		Assert.Equal(0.5f, Quad(stick).Tint.a);
		Assert.Equal(new[] { "bPadStick Begin", "bPadStick Ended" }, EngineHost.Log);
	}
}
