/*
 * Switches between day and night. The switch swaps reflection objects, fog colour, skybox and the
 * UI sprite, while ambient light is faded by a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayNightCycle : MonoBehaviour
{
	public Image dayNightImg;
	public Sprite dayImg;
	public Sprite nightImg;
	public GameObject dayRefl;
	public GameObject nightRefl;
	public Material daySkybox;
	public Material nightSkybox;
	public Transform mainCamera;
	private bool isRunning;
	private bool isNight;
	public void ChangeDayAndNight()
	{
		// Ignores presses while a fade is still running. The coroutine clears this flag when it
		// finishes.
		if (isRunning)
		{
			return;
		}
		isRunning = true;
		if (!isNight)
		{
			dayRefl.SetActive(false);
			RenderSettings.fogColor = new Color(0.1f, 0.1f, 0.1f);
			StartCoroutine(setNight());
			// Shows the day sprite while switching to night, so the icon offers the opposite mode.
			dayNightImg.sprite = dayImg;
		}
		else
		{
			nightRefl.SetActive(false);
			RenderSettings.fogColor = new Color(0.3f, 0.435f, 0.53f);
			StartCoroutine(setDay());
			dayNightImg.sprite = nightImg;
			// The day skybox is set at once. The night skybox is set only when the fade ends.
			RenderSettings.skybox = daySkybox;
		}
		// Holds this tilt during the fade; each coroutine resets the rotation to identity at its
		// end.
		mainCamera.localRotation = Quaternion.Euler(0.15f, 0f, 0f);
		isNight = !isNight;
	}
	private System.Collections.IEnumerator setNight()
	{
		// Ambient drops one unit per second. For example, a fade from 1.75 to 0.2 takes about 1.55
		// s.
		while (RenderSettings.ambientIntensity > 0.2)
		{
			RenderSettings.ambientIntensity -= Time.deltaTime;
			yield return null;
		}
		dayRefl.SetActive(false);
		nightRefl.SetActive(true);
		RenderSettings.skybox = nightSkybox;
		mainCamera.localRotation = Quaternion.identity;
		isRunning = false;
		yield return null;
	}
	private System.Collections.IEnumerator setDay()
	{
		// Rises one unit per second until it reaches 1.75.
		while (RenderSettings.ambientIntensity < 1.75)
		{
			RenderSettings.ambientIntensity += Time.deltaTime;
			yield return null;
		}
		nightRefl.SetActive(false);
		dayRefl.SetActive(true);
		mainCamera.localRotation = Quaternion.identity;
		isRunning = false;
		yield return null;
	}
}
