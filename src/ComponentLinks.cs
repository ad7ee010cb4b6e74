/*
 * Holds references to a car's hitch and pivots, and activates its shadow object on start.
 */
using UnityEngine;

public class ComponentLinks : MonoBehaviour
{
	public TowHitch towHitch;
	public Transform driverPivot;
	public Transform pivot;
	public GameObject shadow;
	[HideInInspector]
	public bool isDone;
	private void Start()
	{
		if (shadow)
		{
			shadow.SetActive(true);
		}
	}
}
