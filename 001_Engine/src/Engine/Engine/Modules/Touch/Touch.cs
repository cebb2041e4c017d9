/*
 * Casts one ray from the mouse position into TouchController.hit, then hands each current touch to
 * a handler chosen by its phase.
 */
using UnityEngine;

namespace PowerEngine {
	public class Touch {
		public static void MultiTouch() {
			Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out TouchController.hit);
			
			// Visits every touch reported this frame. Only the Moved case passes data, which is
			// that touch's deltaPosition.
			for(int i = 0; i < Input.touchCount; ++i) {
				UnityEngine.Touch touch = Input.GetTouch(i);
				switch(touch.phase) {
				case TouchPhase.Began:
					BeganTouch();
					break;
				case TouchPhase.Moved:
					MovedTouch(Input.GetTouch(i).deltaPosition);
					break;
				case TouchPhase.Stationary:
					StationaryTouch();
					break;
				case TouchPhase.Ended:
					EndedTouch();
					break;
				case TouchPhase.Canceled:
					CanceledTouch();
					break;
				}
			}
		}
		
		static void BeganTouch() {
		}

		static void MovedTouch(Vector2 orientation) {
		}
		static void StationaryTouch() {
		}
		static void EndedTouch() {
		}
		static void CanceledTouch() {
		}
	}
}
