/*
 * Orbits the camera around a target pivot from touch drags. Yaw is free and pitch is clamped
 * between the two limits.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FreeLookCamera : MonoBehaviour
{
	public Transform target;
	public EventSystem eventSystem;
	public int yMinLimit = -20;
	public int yMaxLimit = 80;
	[HideInInspector]
	public bool steeringwheel;
	private Touch touch;
	private float x;
	private float y;
	private void Start()
	{
		if (target == null)
		{
			// Falls back to the object tagged FreeCamPivot when no target is assigned.
			target = GameObject.FindGameObjectWithTag("FreeCamPivot").transform;
		}
		Vector3 eulerAngles = transform.eulerAngles;
		x = eulerAngles.y;
		y = eulerAngles.x;
		// Stops physics from rotating the camera so only the touch input below turns it.
		GetComponent<Rigidbody>().freezeRotation = true;
	}
	private void LateUpdate()
	{
		// Accepts a one-finger drag when no UI element is selected, or a moving second finger
		// during a two-finger touch. The steeringwheel flag blocks both.
		if ((Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved && eventSystem.currentSelectedGameObject == null && !steeringwheel) || (Input.touchCount == 2 && Input.GetTouch(1).phase == TouchPhase.Moved && !steeringwheel))
		{
			// Takes the last touch, so with two fingers the second one steers.
			touch = Input.GetTouch(Input.touchCount - 1);
			// One pixel of drag turns the view one degree.
			x += touch.deltaPosition.x;
			y -= touch.deltaPosition.y;
		}
		y = Mathf.Clamp(y, yMinLimit, yMaxLimit);
		transform.position = target.position;
		transform.rotation = Quaternion.Euler(y, x, 0f);
	}
}
