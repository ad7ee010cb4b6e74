/*
 * Scrolls a material's texture vertically to animate a moving dotted line.
 */
using UnityEngine;

public class DottedLine : MonoBehaviour
{
	public Material material;
	private float y;
	private void Update()
	{
		// Reset happens before the increment, so y can pass 1 by one frame's step. A full scroll
		// takes 3 seconds.
		if (y >= 1f)
		{
			y = 0f;
		}
		material.SetTextureOffset("_MainTex", new Vector2(0f, y += Time.deltaTime / 3f));
	}
}
