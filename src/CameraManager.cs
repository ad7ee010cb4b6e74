/*
 * Swaps the view from the main camera to a temporary copy that glides over 3 seconds to this
 * object's position and rotation, and points the info text at whichever camera is shown. MoveBack
 * undoes the latest MoveToPoint.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public GameObject mainCamera;
    public InfoText infoText;
    GameObject dubCamera;

    public void MoveToPoint()
    {
        mainCamera.SetActive(false);
        // The main camera is turned off first, so the clone also starts inactive and only appears
        // after its pose is copied.
        dubCamera = Instantiate(mainCamera);

        dubCamera.transform.position = mainCamera.transform.position;
        dubCamera.transform.rotation = mainCamera.transform.rotation;

        dubCamera.SetActive(true);
        infoText.ChangeCamera(dubCamera.GetComponent<Camera>());

        iTween.MoveTo(dubCamera, transform.position, 3f);
        iTween.RotateTo(dubCamera, transform.eulerAngles, 3f);
    }

    public void MoveBack()
    {
        Destroy(dubCamera);

        mainCamera.SetActive(true);

        infoText.ChangeCamera(mainCamera.GetComponent<Camera>());
    }
}
