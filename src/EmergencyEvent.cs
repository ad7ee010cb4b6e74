/*
 * Toggles hazard flashing, blinking turn lights and a warning triangle icon every half second
 * until the next call.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmergencyEvent : MonoBehaviour
{
	public Image triangle;
	public GameObject turnLights;
	public Material turnLightsMat;
	private bool active;
	private bool flash;
	private Color orange = new Color(1f, 0.33f, 0f);
	public void Activate()
	{
		// Each call flips the state, so the same button starts and stops the flashing.
		active = !active;
		if (active)
		{
			StartCoroutine(Flashing());
			return;
		}
		StopAllCoroutines();
		triangle.color = Color.white;
		turnLights.SetActive(false);
		turnLightsMat.SetColor("_EmissionColor", Color.black);
	}
	private System.Collections.IEnumerator Flashing()
	{
		while (true)
		{
			// This is a field, not a local, so it keeps its value across runs. A restarted run may
			// begin on either phase.
			flash = !flash;
			if (flash)
			{
				turnLightsMat.SetColor("_EmissionColor", orange);
				turnLights.SetActive(true);
				triangle.color = Color.red;
			}
			else
			{
				turnLightsMat.SetColor("_EmissionColor", Color.black);
				turnLights.SetActive(false);
				triangle.color = Color.white;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
