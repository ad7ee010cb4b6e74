using UnityEngine;

public class Pause : MonoBehaviour
{
	public GameObject pauseMenu;
	/// <summary>
	/// Shows or hides the pause menu; time and sound stop while it is shown.
	/// </summary>
	public void EnablePause(bool val)
	{
		pauseMenu.SetActive(val);
		Time.timeScale = val ? 0f : 1f;
		AudioListener.pause = val;
	}
}
