// The street level's scenery (G17-G19): the no-go-back wall, the follow camera and its street
// triggers, the compass, the weather, the day/night lighting.
using UnityEngine;
using Xunit;

public class SceneryTests : EngineTest
{
	static Collider Box(GameObject g, float x, float extentX)
	{
		g.transform.position = new Vector3(x, 0, 0);
		var box = Add<BoxCollider>(g);
		box.center = new Vector3(0, 5, 0); box.extents = new Vector3(extentX, 5, 20); box.isTrigger = true;
		return box;
	}
	[Fact]
	public void TheNoGoBackWallMovesToTheStreetStartAndShowsItsTextWhileThePlayerIsInside()
	{
		noGoBackWall wall = null;
		Level.NewGame();
		Level.Start(l =>
		{
			wall = Add<noGoBackWall>("noGoBackWall");
			Box(wall.gameObject, -50, 2);
			wall.textObject = Add<GUIText>("noGoBackText").gameObject;
		});
		Assert.False(wall.textObject.active);
		EngineHost.Run(0.4f);
		var mark = GameObject.Find("Street").transform.Find("carPos1").position;
		Near(mark, wall.transform.position);
		Assert.True(mark.x > 8);  // ahead of the player's start
		EngineHost.SetAxis("Vertical", 1);
		Assert.True(EngineHost.RunUntil(() => wall.textObject.active, 2));
		Assert.True(EngineHost.RunUntil(() => !wall.textObject.active, 2));
		Assert.True(GameObject.Find("player").transform.position.x > mark.x + 2);
	}

	// StreetCam marks the camera helper while the player is in its street; the helper follows the
	// player's target 10 behind at height 1 as the player turns; the compass points at the exit;
	// the weather stays 6 above the camera, shifted along x as the camera turns from it.
	[Fact]
	public void TheCameraCompassAndWeatherFollowThePlayer()
	{
		StreetCam street = null;
		WorldCompass compass = null;
		weather rain = null;
		Level.NewGame();
		var lv = Level.Start(l =>
		{
			street = Add<StreetCam>("streetCam");
			Box(street.gameObject, 25, 3);
			compass = Add<WorldCompass>("compass");
			compass.objectToPointAt = l.Exit.transform;
			rain = Add<weather>("weather");
			rain.myCamTrans = l.Cam.transform;
		});
		var helper = lv.CamHelper;
		Assert.False(helper.playerInsideTrigger);
		EngineHost.SetAxis("Vertical", 1);
		Assert.True(EngineHost.RunUntil(() => helper.playerInsideTrigger, 2));
		Assert.True(EngineHost.RunUntil(() => !helper.playerInsideTrigger, 2));
		EngineHost.SetAxis("Vertical", 0);
		EngineHost.SetAxis("Mouse X", 1);
		EngineHost.Run(0.5f);
		EngineHost.SetAxis("Mouse X", 0);
		EngineHost.Run(1);
		var target = lv.Player.transform.Find("thirdPersonCamTarget");
		Assert.True(Vector3.Angle(target.forward, Vector3.right) > 20);  // the player turned
		var back = target.forward; back.y = 0;
		Near(target.position - back.normalized * 10 + Vector3.up, helper.transform.position);
		Assert.True(Vector3.Angle(helper.transform.forward, target.position - helper.transform.position) < 0.1f);
		Assert.True(Vector3.Angle(compass.transform.forward, lv.Exit.transform.position - compass.transform.position) < 0.1f);
		var cam = lv.Cam.transform;
		Near(cam.position + new Vector3(Vector3.Angle(cam.forward, rain.transform.forward) / 3, 6, 0), rain.transform.position);
	}

	// dayNight lights the scene by its name: day (the light only on 3), dawn (also any unknown
	// name), night
	[Theory]
	[InlineData("levelb2", 0.31f, 0.41f, 1f)]
	[InlineData("levelb3", 0.31f, 0.41f, 0.95f)]
	[InlineData("streets", 0.074f, 0.3f, 0.95f)]
	[InlineData("levelb4", 0f, 0f, 0.75f)]
	public void DayNightSetsFogBackgroundAndLightByTheScene(string scene, float fog, float background, float light)
	{
		Camera cam = null;
		Light sun = null;
		EngineHost.SetLevelName(3, scene);
		EngineHost.SetSceneLoader(n =>
		{
			cam = Add<Camera>("camera");
			cam.tag = "MainCamera";
			sun = Add<Light>("directionalLight");
			Add<dayNight>("dayNight");
		});
		EngineHost.LoadLevelNow(3);
		EngineHost.Run(0.1f);
		Assert.Equal(fog, RenderSettings.fogColor.r, 3);
		Assert.Equal(0.004f, RenderSettings.fogDensity, 4);
		Assert.Equal(background, cam.backgroundColor.r, 3);
		Assert.Equal(light, sun.color.r, 3);
	}
}
