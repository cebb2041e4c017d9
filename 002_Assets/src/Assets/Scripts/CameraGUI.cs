/*
 * Publishes its own camera and the object named Mask as statics on waking.
 */
using UnityEngine;

public class CameraGUI : MonoBehaviour
{
	public static Camera guiCamera;
	public static RaycastHit hit;
	public static GameObject mask;

	void Awake()
	{
		guiCamera = gameObject.GetComponent<Camera>();
		// THE FULL SCREEN FADE MASK
		mask = GameObject.Find("Mask");
	}
}
