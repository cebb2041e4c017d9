using UnityEngine;

public class TouchController : MonoBehaviour 
{
	public static RaycastHit hit;//where the touch meets the game world, PowerEngine.Touch.MultiTouch() fills it in

	private void Update()
	{
		PowerEngine.Touch.MultiTouch();
	}
}
