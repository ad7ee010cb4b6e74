/*
 * Xunit tests that drive the built level through the stub player loop and check what the scripts
 * leave in objects, materials and statics. Each test's constructor reloads scene 1 and plays one
 * frame, so every Start has run before the test acts. Press and Drag set one frame of input and
 * play it, because the loop clears input at the end of every frame. Find returns the first
 * matching component on an active object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: one class, so the tests run one at a time, each on a fresh level.
public class JobTests
{
	/// <summary>
	/// A static constructor adds the handler once for the class, not once per test.
	/// </summary>
	static JobTests() => SceneManager.sceneLoaded += Level.OnSceneLoaded;
	/// <summary>
	/// quit is cleared because ExitSavesAndQuits sets it and Run plays no frames while it holds;
	/// PlayerPrefs is not reset, so saved keys outlive a test.
	/// </summary>
	public JobTests()
	{
		(Time.timeScale, Time.time, Player.quit) = (1f, 0f, false);
		SceneManager.LoadScene(1);
		Player.Run(0f);
	}
	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
	static Color Emission(Material material) => material.GetColor("_EmissionColor");
	static float Offset(Material material) => material.GetTextureOffset("_MainTex").y;
	static void Press(KeyCode key, bool down = true)
	{
		(down ? Input.down : Input.up).Add(key);
		Player.Run(0f);
	}
	static void Drag(params Vector2[] deltas)
	{
		Input.touches = deltas.Select(d => new Touch { phase = TouchPhase.Moved, deltaPosition = d }).ToArray();
		Player.Run(0f);
	}

	[Fact]
	public void CameraGlidesToPointAndBack()
	{
		var manager = Find<CameraManager>();
		manager.MoveToPoint();
		// 180 frames cover the glide; positions compare as text, rounded to two decimals.
		Player.Run(3f);
		var copy = Find<Camera>().transform;
		Assert.Equal(manager.transform.position.ToString(), copy.position.ToString());
		Assert.Equal(copy.rotation, Find<InfoText>().transform.rotation);
		manager.MoveBack();
		// The level's camera object is expected to be the first active Camera again.
		Assert.Same(manager.mainCamera, Find<Camera>().gameObject);
	}

	[Fact]
	public void LowBeamThenHighBeamOffAndTheNextLowBeamGoesHigh()
	{
		var carLights = Find<CarLights>();
		var beam = carLights.lights;
		carLights.LowBeam();
		Assert.Equal((3f, 100f, "low", true), (beam.intensity, beam.range, carLights.rLight.flare.name, carLights.lightFlares.activeSelf));
		carLights.HighBeam();
		Assert.Equal((0f, false, 10f, Color.black), (beam.intensity, carLights.lightFlares.activeSelf, beam.transform.eulerAngles.x, Emission(carLights.lightMaterial)));
		carLights.LowBeam();
		Assert.Equal((3.5f, 200f, "high", 0f), (beam.intensity, beam.range, carLights.lLight.flare.name, beam.transform.eulerAngles.x));
	}

	[Fact]
	public void BrakeReleaseDimsToRedOnlyWithHeadlightsOn()
	{
		var carLights = Find<CarLights>();
		carLights.Brake(true);
		Assert.Equal((true, new Color(0.75f, 0f, 0f)), (carLights.brakeLights.activeSelf, Emission(carLights.brakeLightsDubMat)));
		carLights.Brake(false);
		Assert.Equal((false, Color.black), (carLights.brakeLights.activeSelf, Emission(carLights.brakeLightsMat)));
		carLights.LowBeam();
		carLights.Brake(false);
		Assert.Equal(new Color(0.25f, 0f, 0f), Emission(carLights.brakeLightsMat));
	}

	[Fact]
	public void HazardLightsFlashEveryHalfSecondUntilSwitchedOff()
	{
		var carLights = Find<CarLights>();
		carLights.HazardLights(true);
		Assert.True(carLights.turnLights.activeSelf);
		// 30 frames; by then the lights are expected to have flipped off.
		Player.Run(0.5f);
		Assert.False(carLights.turnLights.activeSelf);
		carLights.HazardLights(false);
		// Another 60 frames must leave them off, so the flashing has stopped.
		Player.Run(1f);
		Assert.False(carLights.turnLights.activeSelf);
	}

	[Fact]
	public void CameraViewsCycleAndWrapAfterViewTwo()
	{
		var changeCamera = Find<ChangeCamera>();
		foreach (var (view, color) in new[] { (1, Color.green), (2, Color.blue), (0, Color.white) })
		{
			// Each call moves on one view, to 1, 2 and then back to 0, with that view's rig active
			// and the icon green, blue, then white.
			changeCamera.changeCamera();
			Assert.Same(changeCamera.parents[view], changeCamera.cam.parent);
			Assert.Equal((true, color), (changeCamera.cam.parent.parent.gameObject.activeSelf, changeCamera.icon.color));
		}
	}

	[Fact]
	public void ShadowShownWhenTheLevelStarts() => Assert.True(Find<ComponentLinks>().shadow.activeSelf);

	[Fact]
	public void DayNightFadesAndIgnoresClicksDuringTheFade()
	{
		var cycle = Find<DayNightCycle>();
		cycle.ChangeDayAndNight();
		Player.Run(0.5f);
		// Half a second in, the fade is still running, so this call is expected to change nothing.
		cycle.ChangeDayAndNight();
		Player.Run(1.5f);
		Assert.True(RenderSettings.ambientIntensity <= 0.2f);
		Assert.Equal((cycle.nightSkybox, true, cycle.dayImg), (RenderSettings.skybox, cycle.nightRefl.activeSelf, cycle.dayNightImg.sprite));
		cycle.ChangeDayAndNight();
		Player.Run(1.6f);
		Assert.True(RenderSettings.ambientIntensity >= 1.75f);
		Assert.Equal((cycle.daySkybox, true, false), (RenderSettings.skybox, cycle.dayRefl.activeSelf, cycle.nightRefl.activeSelf));
	}

	[Fact]
	public void KeysHoldDrivingButtonsAndQClicksStartEngineOnce()
	{
		var debug = Find<DebugController>();
		// The count is static and survives reloads, so it is read before pressing.
		int starts = Level.engineStarts;
		Press(KeyCode.W);
		Press(KeyCode.A);
		Player.Run(1f);
		// Releasing W lets go of Accelerate only; Left stays held.
		Press(KeyCode.W, false);
		Assert.Equal((false, true), (debug.accelButton.IsPressed(), debug.leftButton.IsPressed()));
		Press(KeyCode.Q);
		Player.Run(1f);
		Assert.Equal(starts + 1, Level.engineStarts);
	}

	[Fact]
	public void DottedLineScrollsAndWrapsAtOne()
	{
		var material = Find<DottedLine>().material;
		Player.Run(1.5f);
		Assert.InRange(Offset(material), 0.5f, 0.52f);
		// After 3.1 s in all, the offset is expected to have passed 1 and wrapped to between 0 and
		// 0.1.
		Player.Run(1.6f);
		Assert.InRange(Offset(material), 0f, 0.1f);
	}

	[Fact]
	public void EmergencyFlashesTogetherAndASecondActivateStopsOnWhite()
	{
		var emergency = Find<EmergencyEvent>();
		emergency.Activate();
		Assert.Equal((Color.red, true), (emergency.triangle.color, emergency.turnLights.activeSelf));
		Player.Run(1f);
		// A second Activate after a second of flashing is expected to stop on white with the turn
		// lights off.
		emergency.Activate();
		Player.Run(1f);
		Assert.Equal((Color.white, false), (emergency.triangle.color, emergency.turnLights.activeSelf));
	}

	[Fact]
	public void EscapePausesAndEnablePauseFalseResumes()
	{
		var pause = Find<Pause>();
		Press(KeyCode.Escape);
		Assert.Equal((0f, true, true), (Time.timeScale, pause.pauseMenu.activeSelf, AudioListener.pause));
		pause.EnablePause(false);
		Assert.Equal((1f, false, false), (Time.timeScale, pause.pauseMenu.activeSelf, AudioListener.pause));
	}

	[Fact]
	public void RestartUnpausesForgetsTheSaveAndReloads()
	{
		var events = Find<Events>();
		// Saves a position first, so the HasKey check shows that restarting deleted it.
		Find<GameEngine>().OnApplicationQuit();
		Press(KeyCode.Escape);
		events.restartGame();
		Player.Run(0f);
		// A different Events instance shows the level was rebuilt.
		Assert.NotSame(events, Find<Events>());
		Assert.Equal((1f, false, false, false), (Time.timeScale, Find<Pause>().pauseMenu.activeSelf, AudioListener.pause, PlayerPrefs.HasKey("carX")));
	}

	[Fact]
	public void MenuSavesTheCarAndTheLevelPutsItBack()
	{
		Find<GameEngine>().car.position = new Vector3(1f, 2f, 3f);
		Find<Events>().Menu();
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		// The stub's PlayerPrefs live in memory, so the saved position is still there when scene 1
		// loads again.
		SceneManager.LoadScene(1);
		Player.Run(0f);
		Assert.Equal(new Vector3(1f, 2f, 3f), Find<GameEngine>().car.position);
	}

	[Fact]
	public void MenuWithoutGameEngineDoesNothing()
	{
		// Destroy removes the component at once, so Menu finds no GameEngine.
		Object.Destroy(Find<GameEngine>());
		Find<Events>().Menu();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void ExitSavesAndQuits()
	{
		// Clearing first makes HasKey prove that exitGame saved again.
		Find<GameEngine>().ResetData();
		Find<Events>().exitGame();
		Assert.True(Player.quit && PlayerPrefs.HasKey("carX"));
	}

	[Fact]
	public void FreeLookOrbitsThePivotWithPitchClamped()
	{
		var view = Find<FreeLookCamera>().transform;
		Drag(new Vector2(30f, -10f));
		// A drag of (30, -10) gives pitch 10 and yaw 30; the later drags show pitch clamped to
		// between -20 and 80.
		Assert.Equal(Quaternion.Euler(10f, 30f, 0f), view.rotation);
		Drag(new Vector2(0f, -500f));
		Assert.Equal(80f, view.eulerAngles.x);
		Drag(new Vector2(0f, 500f));
		Assert.Equal(-20f, view.eulerAngles.x);
	}

	[Fact]
	public void OneFingerIgnoredWhileUISelectedAndTheWheelBlocksBoth()
	{
		var freeLook = Find<FreeLookCamera>();
		EventSystem.current.currentSelectedGameObject = freeLook.gameObject;
		Drag(new Vector2(30f, 0f));
		Drag(default, new Vector2(20f, 0f));
		freeLook.steeringwheel = true;
		EventSystem.current.currentSelectedGameObject = null;
		Drag(new Vector2(30f, 0f));
		// Only the two-finger drag of 20 has turned the view.
		Assert.Equal(20f, freeLook.transform.eulerAngles.y);
	}

	[Fact]
	public void WaterOffsetPingPongsEveryFiveSeconds()
	{
		var water = Find<WaterAnimation>().water;
		Assert.Equal(-0.01f, Offset(water), 3);
		Player.Run(5f);
		// The offset starts at -0.01 and after 5 s is expected at 0.01, to three decimals.
		Assert.Equal(0.01f, Offset(water), 3);
	}
}
