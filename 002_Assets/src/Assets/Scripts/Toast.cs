/*
 * Shows this object for two real-time seconds after something sets the static show flag, then
 * hides it and clears the flag.
 */
using UnityEngine;

public class Toast : MonoBehaviour
{
	public static GameObject toast;
	public static bool show;

	private float shownAt;

	void Awake()
	{
		toast = gameObject;
		show = false;
		renderer.enabled = false;
	}

	void Update()
	{
		// SHOW FOR ABOUT TWO SECONDS, THEN HIDE
		if(show && !renderer.enabled)
		{
			renderer.enabled = true;
			shownAt = Time.realtimeSinceStartup;
		}
		else if(show && Time.realtimeSinceStartup - shownAt >= 2f)
		{
			renderer.enabled = false;
			show = false;
		}
	}
}
