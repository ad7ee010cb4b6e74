/*
 * Creates the level's objects each time scene 1 loads: OnSceneLoaded calls Build, which makes
 * every object through Add or Hidden and fills each script's public fields. Some objects are
 * shared, so two scripts act on one thing: the turn lights and their material go to both CarLights
 * and EmergencyEvent, the day skybox to RenderSettings and DayNightCycle, and view 1 to both
 * ChangeCamera and ComponentLinks. LoadScene empties the scene first, so only the static
 * engineStarts survives a reload.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: the level as its scene would load it, each script's fields wired as in the inspector.
public static class Level
{
	/// <summary>
	/// Static, so reloading the level leaves it counting; readers compare it with a value they took
	/// earlier.
	/// </summary>
	public static int engineStarts;
	/// <summary>
	/// Scene 1 is the level; scene 0, the menu, is no part of this project and stays empty.
	/// </summary>
	public static void OnSceneLoaded(Scene scene)
	{
		if (scene.buildIndex == 1)
			Build();
	}
	public static void Build()
	{
		EventSystem.current = Add<EventSystem>("EventSystem");
		var daySkybox = new Material { name = "day" };
		RenderSettings.ambientIntensity = 1.75f;
		RenderSettings.skybox = daySkybox;
		var car = new GameObject("Car").transform;
		// Three rigs each hold one view; only rig 0 starts active, and the camera starts under
		// view 0.
		var views = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			var rig = new GameObject("Rig " + i);
			rig.SetActive(i == 0);
			views[i] = new GameObject("View " + i).transform;
			views[i].parent = rig.transform;
		}
		var mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		mainCamera.transform.parent = views[0];
		// Transform has no hierarchy maths, so this is the camera's world position, not an offset
		// from view 0.
		mainCamera.transform.position = new Vector3(0f, 0f, -9f);
		// Build keeps no reference to this pivot, only its FreeCamPivot tag.
		new GameObject("Free Cam Pivot") { tag = "FreeCamPivot" }.transform.position = new Vector3(0f, 1.5f, 0f);
		var turnLights = Hidden("Turn Lights");
		var turnLightsMat = new Material { name = "turn" };

		var changeCamera = Add<ChangeCamera>("ChangeCamera");
		changeCamera.cam = mainCamera.transform;
		changeCamera.parents = views;
		changeCamera.icon = Add<Image>("View Icon");
		changeCamera.car = car;

		var carLights = Add<CarLights>("CarLights");
		carLights.lights = Add<Light>("Headlights");
		carLights.lights.transform.rotation = Quaternion.Euler(10f, 0f, 0f);
		carLights.rLight = Add<Light>("Right Flare");
		carLights.lLight = Add<Light>("Left Flare");
		carLights.lightFlares = Hidden("Light Flares");
		carLights.brakeLights = Hidden("Brake Lights");
		carLights.turnLights = turnLights;
		carLights.lightMaterial = new Material { name = "head" };
		carLights.brakeLightsMat = new Material { name = "brake" };
		carLights.brakeLightsDubMat = new Material { name = "brake dub" };
		carLights.backLightsMat = new Material { name = "back" };
		carLights.turnLightsMat = turnLightsMat;
		carLights.lowFlare = new Flare { name = "low" };
		carLights.highFlare = new Flare { name = "high" };

		var componentLinks = Add<ComponentLinks>("ComponentLinks");
		componentLinks.towHitch = Add<TowHitch>("TowHitch");
		// The same transform that ChangeCamera uses as its second view.
		componentLinks.driverPivot = views[1];
		componentLinks.pivot = car;
		// Created hidden; the first frame is expected to show it.
		componentLinks.shadow = Hidden("Shadow");

		var dayNightCycle = Add<DayNightCycle>("DayNightCycle");
		dayNightCycle.dayNightImg = Add<Image>("Day Night Icon");
		dayNightCycle.dayImg = new Sprite { name = "day" };
		dayNightCycle.nightImg = new Sprite { name = "night" };
		// The icon starts on the night sprite by day; the fade test expects the day sprite at
		// night.
		dayNightCycle.dayNightImg.sprite = dayNightCycle.nightImg;
		dayNightCycle.dayRefl = new GameObject("Day Reflections");
		dayNightCycle.nightRefl = Hidden("Night Reflections");
		dayNightCycle.daySkybox = daySkybox;
		dayNightCycle.nightSkybox = new Material { name = "night" };
		dayNightCycle.mainCamera = mainCamera.transform;

		var debugController = Add<DebugController>("DebugController");
		debugController.StartEngineButton = Add<Button>("Start Engine");
		// onClick is a plain Action here, so this counter is added as a listener and each submit
		// of the button adds one.
		debugController.StartEngineButton.onClick += () => engineStarts++;
		debugController.accelButton = Add<Button>("Accelerate");
		debugController.brakeButton = Add<Button>("Brake");
		debugController.rightButton = Add<Button>("Right");
		debugController.leftButton = Add<Button>("Left");

		Add<DottedLine>("DottedLine").material = new Material { name = "dotted line" };
		Add<WaterAnimation>("Water").water = new Material { name = "water" };

		var emergencyEvent = Add<EmergencyEvent>("EmergencyEvent");
		emergencyEvent.triangle = Add<Image>("Emergency Triangle");
		emergencyEvent.turnLights = turnLights;
		emergencyEvent.turnLightsMat = turnLightsMat;

		// Pause and GameEngine sit beside Events on one object instead of getting objects of their
		// own.
		var events = Add<Events>("Events").gameObject;
		events.AddComponent<Pause>().pauseMenu = Hidden("Pause Menu");
		events.AddComponent<GameEngine>().car = car;

		var freeLookCamera = Add<FreeLookCamera>("FreeLookCamera");
		freeLookCamera.gameObject.AddComponent<Rigidbody>();
		freeLookCamera.eventSystem = EventSystem.current;

		var infoText = Add<InfoText>("InfoText");
		infoText.cam = mainCamera.GetComponent<Camera>();
		var cameraManager = Add<CameraManager>("CameraManager");
		cameraManager.mainCamera = mainCamera;
		cameraManager.infoText = infoText;
		// This transform is the pose the camera glides to; the glide test expects the camera to
		// end at this position.
		cameraManager.transform.position = new Vector3(4f, 2f, 6f);
		cameraManager.transform.rotation = Quaternion.Euler(10f, 200f, 0f);
	}
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
	/// <summary>
	/// Inactive objects are skipped by FindObjectOfType and by the player loop until something
	/// activates them.
	/// </summary>
	static GameObject Hidden(string name)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}
}
