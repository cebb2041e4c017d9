/*
 * Maps Unity's Application.platform to a short platform name, folding several player variants into
 * one name, and nests a CrossPromotion type that captures the screen size.
 */
using UnityEngine;

namespace PowerEngine {
	public class AdService {
		private string platform;
		
		/// <summary>
		/// The editor, player and web-player variants of Windows and Mac each share one name. Any
		/// platform not listed returns an empty string.
		/// </summary>
		private string GetPlatform() {
			switch (Application.platform) {
			case RuntimePlatform.Android:
				return "Android";
			case RuntimePlatform.IPhonePlayer:
				return "iOS";
			case RuntimePlatform.FlashPlayer:
				return "Flash";
			case RuntimePlatform.XBOX360:
				return "X-Box";
			case RuntimePlatform.PS3:
				return "PS3";
			case RuntimePlatform.WiiPlayer:
				return "Wii";
			case RuntimePlatform.WindowsWebPlayer:
				return "Windows";
			case RuntimePlatform.WindowsPlayer:
				return "Windows";
			case RuntimePlatform.WindowsEditor:
				return "Windows";
			case RuntimePlatform.OSXDashboardPlayer:
				return "Mac";
			case RuntimePlatform.OSXWebPlayer:
				return "Mac";
			case RuntimePlatform.OSXPlayer:
				return "Mac";
			case RuntimePlatform.OSXEditor:
				return "Mac";
			case RuntimePlatform.LinuxPlayer:
				return "Linux";
			case RuntimePlatform.NaCl:
				return "WTF?";
			default:
				return "";
			}
		}

		public class CrossPromotion {
			public int width = Screen.width;
			public int height = Screen.height;
			
			public static void ShowBanner() {
			}
			
			public static void ShowFullScreenAd() {
			}
		}
	}
}
