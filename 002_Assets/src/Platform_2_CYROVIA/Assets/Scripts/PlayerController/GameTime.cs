using UnityEngine;

public class GameTime : MonoBehaviour 
{
	public static float deltaTime;//real seconds since the last frame, not scaled, so the pause panel moves while the time is stopped
	private static float lastFrame;

	private void Awake()
	{
		lastFrame = Time.realtimeSinceStartup;
	}

	private void Update()
	{
		deltaTime = Time.realtimeSinceStartup - lastFrame;
		lastFrame = Time.realtimeSinceStartup;
	}
}
