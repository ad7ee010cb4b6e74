using UnityEngine;

public class GameEngine : MonoBehaviour
{
	public Transform car;
	/// <summary>
	/// A position saved on quit puts the car back where it was left.
	/// </summary>
	private void Start()
	{
		if (PlayerPrefs.HasKey("carX"))
		{
			car.position = new Vector3(PlayerPrefs.GetFloat("carX"), PlayerPrefs.GetFloat("carY"), PlayerPrefs.GetFloat("carZ"));
		}
	}
	/// <summary>
	/// Forgets the saved position, so the level starts anew.
	/// </summary>
	public void ResetData()
	{
		PlayerPrefs.DeleteKey("carX");
		PlayerPrefs.DeleteKey("carY");
		PlayerPrefs.DeleteKey("carZ");
	}
	public void OnApplicationQuit()
	{
		PlayerPrefs.SetFloat("carX", car.position.x);
		PlayerPrefs.SetFloat("carY", car.position.y);
		PlayerPrefs.SetFloat("carZ", car.position.z);
		PlayerPrefs.Save();
	}
}
