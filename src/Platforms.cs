/*
 * Maps Unity's runtime platform to the game's own Platform enum. The result is computed once and
 * cached in static fields that every caller shares.
 */
using UnityEngine;

using RuntimePlatform = UnityEngine.RuntimePlatform;

 
public enum Platform {
	Windows,
	Mac,
	Linux,
	iOS,
	Android,
	Flash,
	Web,
}


public class Platforms : MonoBehaviour {
	
	private static bool platformCalculated = false;
	private static Platform calculatedPlatform;
	
	/// <summary>
	/// The value is computed lazily on first access, and later reads return the cached value.
	/// </summary>
	public static Platform platform {
		get {
			if(!platformCalculated) {
				// In the editor nothing is assigned, so calculatedPlatform keeps the enum default,
				// Windows, whatever the host machine is.
				if(Application.isEditor) {
				}
				else {
					switch(Application.platform) {
						case RuntimePlatform.IPhonePlayer: calculatedPlatform = Platform.iOS; break;
						case RuntimePlatform.Android: calculatedPlatform = Platform.Android; break;
						case RuntimePlatform.WindowsEditor : calculatedPlatform = Platform.Windows; break;
						case RuntimePlatform.WindowsPlayer: calculatedPlatform = Platform.Windows; break;
						case RuntimePlatform.LinuxPlayer: calculatedPlatform = Platform.Linux; break;
						case RuntimePlatform.OSXPlayer: calculatedPlatform = Platform.Mac; break;
						case RuntimePlatform.OSXDashboardPlayer: calculatedPlatform = Platform.Mac; break;
						case RuntimePlatform.OSXEditor : calculatedPlatform = Platform.Mac; break;
						case RuntimePlatform.OSXWebPlayer: calculatedPlatform = Platform.Web; break;
						case RuntimePlatform.WindowsWebPlayer: calculatedPlatform = Platform.Web; break;
						case RuntimePlatform.FlashPlayer: calculatedPlatform = Platform.Flash; break;
						// Any runtime platform not listed falls back to Windows.
						default: calculatedPlatform = Platform.Windows; break;
					}
				}
				platformCalculated=true;
			}	
			return calculatedPlatform;
		}		
	}
}
