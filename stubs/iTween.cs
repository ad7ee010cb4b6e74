// Stand-in for the iTween animation plug-in, not iTween itself: MoveTo and RotateTo glide an object
// evenly to the given pose over the given seconds, a step each frame of the player loop.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float elapsed, time;
	bool rotate;
	public static void MoveTo(GameObject target, Vector3 position, float time) => Glide(target, target.transform.position, position, time, false);
	public static void RotateTo(GameObject target, Vector3 rotation, float time) => Glide(target, target.transform.eulerAngles, rotation, time, true);
	static void Glide(GameObject target, Vector3 from, Vector3 to, float time, bool rotate)
	{
		var tween = target.AddComponent<iTween>();
		(tween.from, tween.to, tween.time, tween.rotate) = (from, to, time, rotate);
	}
	void Update()
	{
		elapsed += Time.deltaTime;
		var now = Vector3.Lerp(from, to, Mathf.Clamp(elapsed / time, 0f, 1f));
		if (rotate)
			transform.rotation = Quaternion.Euler(now.x, now.y, now.z);
		else
			transform.position = now;
		if (elapsed >= time)
			Destroy(this);
	}
}
