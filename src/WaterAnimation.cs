/*
 * Sways a water texture vertically between offsets of -0.01 and 0.01 with eased motion, one full
 * cycle every 10 seconds.
 */
using UnityEngine;

public class WaterAnimation : MonoBehaviour
{
	public Material water;
	private void Update()
	{
		water.SetTextureOffset("_MainTex", new Vector2(0f, Mathf.SmoothStep(-0.01f, 0.01f, Mathf.PingPong(Time.time / 5f, 1f))));
	}
}
