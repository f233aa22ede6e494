/*
 * Starts ad actions chosen by loadtype. On Start it initializes the AdmobAd singleton. Values 0
 * and 3 destroy the banner, 1 loads a bottom-centred banner sized by the device's natural
 * orientation, and any other value loads an interstitial. While loadtype is 0 on a device whose
 * natural orientation is portrait, Update starts MyLoadLevel, which destroys the banner after
 * eight seconds. GetDeviceDefaultOrientation reads Android's display rotation and configuration
 * orientation through JNI and caches the Java objects it needs in two fields.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;


public class advertisement : MonoBehaviour {
	public int loadtype;
	/// <summary>
	/// Left unassigned, so 0. These match Android's Configuration orientation values.
	/// </summary>
	public static int ORIENTATION_UNDEFINED ;
	public static int ORIENTATION_PORTRAIT = 1;
	public static int ORIENTATION_LANDSCAPE = 2;
	
	/// <summary>
	/// Unassigned, so 0. These match Android's Surface rotation constants.
	/// </summary>
	public static int ROTATION_0 ;
	public static int ROTATION_180 = 2;
	public static int ROTATION_270 = 3;
	public static int ROTATION_90  = 1;
	
	/// <summary>
	/// Unassigned, so 0. GetDeviceDefaultOrientation returns only PORTRAIT or LANDSCAPE.
	/// </summary>
	public static int PORTRAIT  ;
	public static int PORTRAIT_UPSIDEDOWN = 1;
	public static int LANDSCAPE = 2;
	public static int LANDSCAPE_LEFT  = 3;
	
	private AndroidJavaObject mConfig;
	private AndroidJavaObject mWindowManager;
	/// <summary>
	/// Start increments this and then sets it to 0 before it returns.
	/// </summary>
	public static int loadagain = -1;
	// Use this for initialization
	void Start () {
		print ("ad counted");
		loadagain++;
		print ("ad loaded");
		AdmobAd.Instance ().Init ("YOUR_ADMOB_AD_UNIT_ID");
		if (loadtype == 0) {
			AdmobAd.Instance ().DestroyBannerAd ();
		} else if (loadtype == 1) {
			//LOAD BANNER
			if(GetDeviceDefaultOrientation()==LANDSCAPE){
				// Devices whose natural orientation is landscape get the 300x250 banner type. All
				// others get the standard banner.
				AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.PORTRAIT_300X250, AdmobAd.AdLayout.BottomCenter, false);
			}else{
				AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER,AdmobAd.AdLayout.BottomCenter, false);
			}
		} else if(loadtype==3){

            AdmobAd.Instance().DestroyBannerAd();
        }
        else {
            AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
            AdmobAd.Instance().LoadInterstitialAd();
        }
		loadagain = 0;
	}

	void Update(){
		if (loadtype == 0) {

			if(GetDeviceDefaultOrientation()==PORTRAIT){
				StartCoroutine(MyLoadLevel(8)); 
			}
				
		}
	}

    /// <summary>
    /// Waits delay seconds, then initializes again and requests an interstitial.
    /// </summary>
    IEnumerator loadsecad(float delay)
    {
        yield return new WaitForSeconds(delay);
        AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
        AdmobAd.Instance().LoadInterstitialAd();
    }

    IEnumerator MyLoadLevel(float delay)
    {
       yield return new WaitForSeconds(delay);
	 	 AdmobAd.Instance().DestroyBannerAd();
    }



	public int GetDeviceDefaultOrientation() {

		// The window manager and configuration are fetched from the current activity only once and
		// then reused.
		if (mWindowManager == null || mConfig == null) {
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using(AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				mWindowManager = activity.Call<AndroidJavaObject>("getSystemService", "window");

				mConfig = activity.Call<AndroidJavaObject>("getResources")
					.Call<AndroidJavaObject>("getConfiguration");
			}
		}

		int rotation = mWindowManager.Call<AndroidJavaObject>("getDefaultDisplay")
			.Call<int>("getRotation");
		int orientation = mConfig.Get<int>("orientation");

		// A rotation that is upright or flipped combined with a landscape configuration, or a
		// quarter turn combined with a portrait configuration, means the device's natural
		// orientation is landscape. For example, a tablet at rotation 0 reports orientation 2 and
		// gets LANDSCAPE. A phone held upright reports rotation 0 and orientation 1 and gets
		// PORTRAIT.
		if (((rotation == ROTATION_0 || rotation == ROTATION_180) &&
		     orientation == ORIENTATION_LANDSCAPE) ||
		    ((rotation == ROTATION_90 || rotation == ROTATION_270) &&
		     orientation == ORIENTATION_PORTRAIT)) {
			return LANDSCAPE;
		} else {
			return PORTRAIT;
		}
	}
}
