/*
 * Handles scene-level actions such as pausing on the Escape key, restarting, returning to the menu
 * and quitting. It relies on Pause and GameEngine components on the same GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Events : MonoBehaviour
{
	public string rateText = "If you enjoy playing Off-Road: Forest, please take a moment to rate it. Thanks for your support!";
	public string confirmTitle = "Confirm Exit";
	public string confirmDescr = "Do you want to quit the game?";
	public string yes = "Yes";
	public string no = "No";
	public string rateUs = "Rate Us";
	public string rateApp = "Rate app";
	public string later = "Later";
	public string never = "No, thanks";
	private string rateUrl = "market://details?id=com.alrinor.offroadwinterforest";
	private Pause pause;
	private void Start()
	{
		pause = GetComponent<Pause>();
		// Resumes global audio when the scene starts.
		AudioListener.pause = false;
	}
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			pause.EnablePause(true);
		}
	}
	public void restartGame()
	{
		// Time.timeScale persists across scene loads, so it is set back to 1 before the reload.
		Time.timeScale = 1f;
		pause.EnablePause(false);
		GetComponent<GameEngine>().ResetData();
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void Menu()
	{
		Time.timeScale = 1f;
		GameEngine gameEngine = GetComponent<GameEngine>();
		// Leaves the scene only when a GameEngine is found here; otherwise only timeScale changes.
		if (gameEngine != null)
		{
			gameEngine.OnApplicationQuit();
			SceneManager.LoadScene(0);
		}
	}
	public void exitGame()
	{
		Application.Quit();
	}
}
