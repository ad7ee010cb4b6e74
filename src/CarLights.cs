/*
 * Drives a car's lighting by writing emission colours on shared materials and switching light
 * objects and flares on or off. Start enables emission so the later colour writes show. LowBeam
 * alternates on each call between switching on the low beam and raising it to the high beam, and
 * HighBeam turns the headlights and tail glow off. Brake reads isHeadlightsOn to choose the tail
 * colour on release, and HazardLights starts or stops a half-second blinking coroutine.
 */
using UnityEngine;

public class CarLights : MonoBehaviour
{
	/// <summary>
	/// Main headlight whose intensity, range and pitch the beam methods change.
	/// </summary>
	public Light lights;
	public Light rLight;
	public Light lLight;
	public GameObject lightFlares;
	public GameObject brakeLights;
	public GameObject turnLights;
	public Material lightMaterial;
	public Material brakeLightsMat;
	public Material brakeLightsDubMat;
	public Material backLightsMat;
	public Material turnLightsMat;
	public Flare lowFlare;
	public Flare highFlare;
	[HideInInspector]
	public bool isHeadlightsOn;
	[HideInInspector]
	public bool currState;
	private Color red = new Color(0.25f, 0f, 0f);
	private Color brakeColor = new Color(0.75f, 0f, 0f);
	private Color orange = new Color(0.75f, 0.33f, 0f);
	private void Start()
	{
		// With the Standard shader, _EmissionColor changes stay invisible unless this keyword is
		// enabled.
		lightMaterial.EnableKeyword("_EMISSION");
		brakeLightsMat.EnableKeyword("_EMISSION");
		backLightsMat.EnableKeyword("_EMISSION");
		turnLightsMat.EnableKeyword("_EMISSION");
		// This second brake material is optional, so every use of it is null-checked.
		if (brakeLightsDubMat)
		{
			brakeLightsDubMat.EnableKeyword("_EMISSION");
		}
	}
	public void HighBeam()
	{
		isHeadlightsOn = false;
		lights.intensity = 0f;
		if (lightFlares)
		{
			lightFlares.SetActive(false);
		}
		brakeLightsMat.SetColor("_EmissionColor", Color.black);
		lightMaterial.SetColor("_EmissionColor", Color.black);
		// Tilts the beam 10 degrees down on pitch only, keeping yaw and roll. The high-beam branch
		// of LowBeam sets pitch back to 0.
		lights.transform.localRotation = Quaternion.Euler(10f, lights.transform.localRotation.eulerAngles.y, lights.transform.localRotation.eulerAngles.z);
	}
	public void LowBeam()
	{
		// For example, the first call switches on low beam at intensity 3 and range 100. The
		// second keeps emission and flares, swaps to the high flare, raises intensity to 3.5 and
		// range to 200, and levels the beam.
		if (!currState)
		{
			isHeadlightsOn = true;
			brakeLightsMat.SetColor("_EmissionColor", red);
			lightMaterial.SetColor("_EmissionColor", Color.white);
			if (lightFlares)
			{
				rLight.flare = lowFlare;
				lLight.flare = lowFlare;
				lightFlares.SetActive(true);
			}
			lights.intensity = 3f;
			lights.range = 100f;
		}
		else
		{
			if (lightFlares)
			{
				rLight.flare = highFlare;
				lLight.flare = highFlare;
			}
			lights.intensity = 3.5f;
			lights.range = 200f;
			lights.transform.localRotation = Quaternion.Euler(0f, lights.transform.localRotation.eulerAngles.y, lights.transform.localRotation.eulerAngles.z);
		}
		// Flipped after either branch, so calls alternate low, high, low and so on.
		currState = !currState;
	}
	public void Brake(bool brake)
	{
		if (brake)
		{
			if (brakeLights)
			{
				brakeLights.SetActive(true);
			}
			brakeLightsMat.SetColor("_EmissionColor", brakeColor);
			if (brakeLightsDubMat)
			{
				brakeLightsDubMat.SetColor("_EmissionColor", brakeColor);
				return;
			}
		}
		else
		{
			if (brakeLights)
			{
				brakeLights.SetActive(false);
			}
			// On release, the tail glows dim red only while headlights count as on.
			if (isHeadlightsOn)
			{
				brakeLightsMat.SetColor("_EmissionColor", red);
			}
			else
			{
				brakeLightsMat.SetColor("_EmissionColor", Color.black);
			}
			if (brakeLightsDubMat)
			{
				brakeLightsDubMat.SetColor("_EmissionColor", Color.black);
			}
		}
	}
	public void HazardLights(bool active)
	{
		if (active)
		{
			// Each true call starts another blinking coroutine. A false call stops all coroutines
			// on this component, then clears the lights.
			StartCoroutine(HazardLightsAction());
			return;
		}
		StopAllCoroutines();
		if (turnLights)
		{
			turnLights.SetActive(false);
		}
		turnLightsMat.SetColor("_EmissionColor", Color.black);
	}
	private System.Collections.IEnumerator HazardLightsAction()
	{
		// Flipped before use, so the first step lights orange at once and each later step
		// alternates every 0.5 s.
		bool flash = false;
		while (true)
		{
			flash = !flash;
			if (flash)
			{
				turnLightsMat.SetColor("_EmissionColor", orange);
				if (turnLights)
				{
					turnLights.SetActive(true);
				}
			}
			else
			{
				turnLightsMat.SetColor("_EmissionColor", Color.black);
				if (turnLights)
				{
					turnLights.SetActive(false);
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
