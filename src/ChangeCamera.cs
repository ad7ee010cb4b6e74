/*
 * Cycles the camera through three rigs in order, wrapping from the last back to the first, and
 * tints an icon to show which rig is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeCamera : MonoBehaviour
{
	public Transform cam;
	public Transform[] parents;
	public Image icon;
	public Transform car;
	private Color[] colors = new Color[3]
	{
		Color.white,
		Color.green,
		Color.blue
	};
	private float[] camDist = new float[3]
	{
		-9f,
		0f,
		-10f
	};
	private Vector3 camPos;
	private int currCam;
	public void changeCamera()
	{
		// Hides the rig object, which is the grandparent of the current pivot, before moving to
		// the next one.
		parents[currCam].parent.gameObject.SetActive(false);
		// Wraps after index 2, so parents must hold at least three pivots to match colors and
		// camDist.
		if (currCam == 2)
		{
			currCam = 0;
		}
		else
		{
			currCam++;
		}
		cam.parent = parents[currCam].transform;
		// The distance is placed on local z; index 1 with 0 puts the camera right on its pivot.
		cam.localPosition = new Vector3(0f, 0f, camDist[currCam]);
		cam.localRotation = Quaternion.identity;
		// Aligns the new rig with the car's current heading.
		cam.parent.parent.rotation = car.rotation;
		parents[currCam].parent.gameObject.SetActive(true);
		icon.color = colors[currCam];
	}
}
