/*
 * Plays the level from console lines: after scene 1 loads and one frame runs, each line goes to
 * Play, which runs frames, sets one frame of input or calls a script method by name, and then
 * Status prints a one-line snapshot of the level. Reading stops when input ends or
 * Application.Quit sets Player.quit.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host: loads the level and plays it from the player's lines.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Must be hooked before LoadScene, which raises sceneLoaded immediately; otherwise Build never
// runs.
SceneManager.sceneLoaded += Level.OnSceneLoaded;
SceneManager.LoadScene(1);
// Zero seconds still plays one frame, so every Start runs before the first status.
Player.Run(0f);
Console.WriteLine(Status());
string line;
while (!Player.quit && (line = Console.ReadLine()) != null)
{
	try
	{
		Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		Console.WriteLine(Status());
	}
	catch (Exception e)
	{
		Console.WriteLine($"'{line}': {e.Message}");
	}
}

// A number plays that many seconds; anything else plays one frame after it.
static void Play(string[] words)
{
	if (words.Length == 0)
		throw new Exception("the line is empty");
	// For example "1.5" plays 90 frames at 60 a second.
	if (float.TryParse(words[0], out float seconds))
	{
		Player.Run(seconds);
		return;
	}
	// "touch 30 -10 20 0" makes two moved touches for one frame; an odd count fails on the missing
	// number.
	if (words[0] == "touch")
		Input.touches = words.Skip(1).Chunk(2).Select(d => new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(d[0]), float.Parse(d[1])) }).ToArray();
	else if (Enum.TryParse(words[0].TrimStart('-'), out KeyCode key))
		(words[0][0] == '-' ? Input.up : Input.down).Add(key);
	else
	{
		// "Pause.EnablePause true" finds the type by the first part and the method by the last;
		// any further words must be true or false.
		var name = words[0].Split('.');
		var type = typeof(Events).Assembly.GetType(name[0]) ?? throw new Exception("no script " + name[0]);
		// Only active objects are searched, so a script on a hidden object is reported as absent.
		var target = UnityEngine.Object.FindObjectOfType(type) ?? throw new Exception($"no {name[0]} in this scene");
		var method = type.GetMethod(name.Last()) ?? throw new Exception("no " + words[0]);
		// DoNotWrapExceptions lets the script's own exception message reach the catch.
		method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, words.Skip(1).Select(w => (object)bool.Parse(w)).ToArray(), null);
	}
	// One frame follows so scripts see the input before the loop clears it.
	Player.Run(0f);
}

static string Status()
{
	int scene = SceneManager.GetActiveScene().buildIndex;
	if (scene != 1)
		return $"scene {scene}";
	var camera = Find<Camera>();
	var changeCamera = Find<ChangeCamera>();
	var carLights = Find<CarLights>();
	var debug = Find<DebugController>();
	var held = new[] { debug.accelButton, debug.brakeButton, debug.leftButton, debug.rightButton }.Where(b => b.IsPressed()).Select(b => b.gameObject.name);
	// The flare is read from the right flare only while the flares object is active.
	var flare = carLights.lightFlares.activeSelf ? carLights.rLight.flare.name : "off";
	var icon = Find<DayNightCycle>().dayNightImg.sprite.name;
	return $"scene 1 | {camera.gameObject.name} {camera.transform.position} {camera.transform.eulerAngles}"
		+ $" | {changeCamera.cam.parent.gameObject.name} icon {changeCamera.icon.color}"
		+ $" | headlights {carLights.lights.intensity}/{carLights.lights.range} flare {flare} tilt {carLights.lights.transform.eulerAngles.x}"
		+ $" | emission head {Emission(carLights.lightMaterial)} brake {Emission(carLights.brakeLightsMat)} turn {Emission(carLights.turnLightsMat)}"
		+ $" | turn lights {(carLights.turnLights.activeSelf ? "on" : "off")} triangle {Find<EmergencyEvent>().triangle.color}"
		+ $" | ambient {RenderSettings.ambientIntensity:0.##} sky {RenderSettings.skybox.name} icon {icon}"
		+ $" | timeScale {Time.timeScale} pause menu {(Find<Pause>().pauseMenu.activeSelf ? "shown" : "hidden")} audio {(AudioListener.pause ? "paused" : "on")}"
		+ $" | held [{string.Join(",", held)}] engine starts {Level.engineStarts} | free look {Find<FreeLookCamera>().transform.eulerAngles}"
		+ $" | water {Find<WaterAnimation>().water.GetTextureOffset("_MainTex").y:0.####} dotted {Find<DottedLine>().material.GetTextureOffset("_MainTex").y:0.##}";
}

static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
static Color Emission(Material material) => material.GetColor("_EmissionColor");
