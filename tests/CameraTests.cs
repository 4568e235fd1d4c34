/*
 * Drives the main game scene through the engine harness to check the cinematic trigger, its fade
 * and camera shake, as well as keys and HUD helpers. Each test starts from a freshly loaded main
 * scene built in the constructor and finds objects by name through the Play helpers. Tests fire
 * Unity messages by hand with SendMessage instead of waiting for physics to produce them. Time
 * moves only through Engine.Step and Engine.Wait, so each assertion is tied to a known amount of
 * simulated time after the event that caused it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraTests : Play
{
	public CameraTests()
	{
		Load("MainGame");
	}

	static ExtraCamera Cinematic => Get<ExtraCamera>("ExtraCameraTrigger");
	static GUITexture Fade => Get<GUITexture>("iTween Camera Fade");
	/// <summary>
	/// Rebuilt on each read from the five fields, so the tests always see the trigger's current
	/// cameras; the "exactly one enabled" check relies on this array holding all five.
	/// </summary>
	static Camera[] Cameras => new[] { Cinematic.Camera01, Cinematic.Camera02, Cinematic.Camera03, Cinematic.Camera04, Cinematic.Camera05 };

	/// <summary>
	/// Delivers the trigger message directly with the named object's collider, so the trigger's own
	/// filtering decides whether that object counts.
	/// </summary>
	static void Enter(string name) => Find("ExtraCameraTrigger").SendMessage("OnTriggerEnter", Get<Collider>(name));

	[Fact]
	public void BallEnteringPicksACinematicCameraAndFadesIn()
	{
		Assert.DoesNotContain(Cameras, c => c.enabled);
		Assert.Equal(16, Find("iTween Camera Fade").layer);
		Enter("Ball");
		Assert.Single(Cameras, c => c.enabled);
		Assert.True(Cinematic.ActiveCamera.enabled);
		Engine.Step();
		// One step in, the fade is fully opaque to one decimal place; a second later it has
		// cleared to zero.
		Assert.Equal(1, Fade.color.a, 1);
		Engine.Wait(1);
		Assert.Equal(0, Fade.color.a);
		// Started by hand with a half-second delay, so all five cameras must be off once that half
		// second has passed.
		Cinematic.StartCoroutine(Cinematic.DisableCamerasForNextShot(0.5f));
		Engine.Wait(0.5f);
		Assert.DoesNotContain(Cameras, c => c.enabled);
	}

	[Fact]
	public void NoCinematicCameraWhenItMayNotShowOrWithoutTheBall()
	{
		// Each of the three Enter calls is blocked by a different condition: respawn disallowed,
		// cinematic cameras switched off, and a collider other than the ball. The flags are
		// restored between calls so that only one condition blocks at a time.
		GameMaster.canRespawn = false;
		Enter("Ball");
		GameMaster.canRespawn = true;
		Cinematic.UseCinematicCameras(false);
		Enter("Ball");
		Cinematic.UseCinematicCameras(true);
		var active = Cinematic.ActiveCamera;
		Enter("Floor");
		Assert.DoesNotContain(Cameras, c => c.enabled);
		// The rejected entries must also leave the choice of active camera untouched.
		Assert.Same(active, Cinematic.ActiveCamera);
	}

	[Fact]
	public void BallHittingTheCameraStopFadesOutAndDisablesIt()
	{
		Enter("Ball");
		Engine.Wait(1);
		// The stop collision starts a fade to dark. One step in, the fade sits near 0.8 alpha
		// while the camera is still on, and half a second later the camera is off.
		Find("CinematicCameraStop").SendMessage("OnCollisionEnter", new Collision { collider = Get<Collider>("Ball") });
		Engine.Step();
		Assert.Equal(0.8f, Fade.color.a, 1);
		Assert.True(Cinematic.ActiveCamera.enabled);
		Engine.Wait(0.5f);
		Assert.False(Cinematic.ActiveCamera.enabled);
	}

	[Fact]
	public void CollisionShakesTheActiveCameraForItsImpact()
	{
		var view = Cinematic.ActiveCamera.transform;
		// The impact strength comes from relativeVelocity. A nonzero rotation appears after one
		// step and must settle back to zero within 0.4 seconds.
		Find("Ball").SendMessage("OnCollisionEnter", new Collision { collider = Get<Collider>("Floor"), relativeVelocity = new Vector3(0, 4, 0) });
		Engine.Step();
		Assert.NotEqual(0, view.eulerAngles.magnitude);
		Engine.Wait(0.4f);
		Assert.Equal(0, view.eulerAngles.magnitude);
	}

	[Fact]
	public void EscapeTogglesThePause()
	{
		Engine.Press("escape");
		Assert.True(GameMaster.isGamePaused);
		Engine.Press("escape");
		Assert.False(GameMaster.isGamePaused);
	}

	[Fact]
	public void KeyEPushesTheChainForward()
	{
		Engine.Press("e");
		Assert.Equal(2, Get<Rigidbody>("Chain").velocity.z, 3);
	}

	[Fact]
	public void HudHelpersFollowTheBallAndTheScreenSize()
	{
		Find("Ball").transform.position = new Vector3(1, 2, 4);
		Get<Renderer>("Ball").material.color = new Color(1, 1, 1, 0.5f);
		Engine.Step();
		Assert.Equal(1.01f, Find("BallShadow").transform.position.y, 3);
		var marker = Get<GUITexture>("BallMarker");
		Assert.Equal(0.5f, marker.color.a);
		Assert.Equal(588.8f, marker.pixelInset.x, 2);
		Assert.Equal(422.4f, marker.pixelInset.y, 2);
		Assert.Equal(38, Get<GUIText>("ScoreHUD").fontSize);
		Assert.Equal(38, GUI.skin.textField.fontSize);
		// Raising both ratios leaves the sizes at 38 until the screen height changes; at height
		// 600 with ratio 10 the expected size is 600 / 10 = 60.
		Get<FontSize>("ScoreHUD").Ratio = 10;
		Get<FontSizeGuiSkin>("Logic").Ratio = 10;
		Engine.Step();
		Assert.Equal(38, Get<GUIText>("ScoreHUD").fontSize);
		Screen.height = 600;
		Engine.Step();
		Assert.Equal(60, Get<GUIText>("ScoreHUD").fontSize);
		Assert.Equal(60, GUI.skin.textField.fontSize);
	}
}
