using UnityEngine;

public class InfoText : MonoBehaviour
{
	public Camera cam;
	public void ChangeCamera(Camera camera)
	{
		cam = camera;
	}
	/// <summary>
	/// Turns the text to the camera's rotation, so it reads face-on from the camera in use.
	/// </summary>
	private void LateUpdate()
	{
		transform.rotation = cam.transform.rotation;
	}
}
