/*
 * Picks one AdmobAd action when the component starts, based on loadtype. Values 0 and 3 remove the
 * banner, 1 loads a bottom-centred banner whose type follows the device's natural orientation, and
 * any other value loads an interstitial. While loadtype is 0, Update starts a coroutine that
 * removes the banner after 8 seconds on every frame in which the natural orientation is portrait.
 * GetDeviceDefaultOrientation reads rotation and orientation from Android and keeps the window
 * manager and configuration objects in fields between calls.
 */
using System.Collections;
using UnityEngine;

public class advertisement : MonoBehaviour
{
	/// <summary>
	/// These match Android's Configuration orientation and Surface rotation codes; the unassigned
	/// ones are 0. PORTRAIT and LANDSCAPE are this class's own return values.
	/// </summary>
	public static int ORIENTATION_UNDEFINED;
	public static int ORIENTATION_PORTRAIT = 1;
    public static int ORIENTATION_LANDSCAPE = 2;
    public static int ROTATION_0;
	public static int ROTATION_180 = 2;
    public static int ROTATION_270 = 3;
    public static int ROTATION_90 = 1;
    public static int PORTRAIT;
    public static int PORTRAIT_UPSIDEDOWN = 1;
    public static int LANDSCAPE = 2;
    public static int LANDSCAPE_LEFT = 3;

	public int loadtype;
	/// <summary>
	/// Static, so it is shared by every instance; Start raises it and then sets it to 0.
	/// </summary>
	public static int loadagain = -1;

    AndroidJavaObject mConfig;
    AndroidJavaObject mWindowManager;

	private void Start()
	{
		print("ad counted");
		loadagain ++;

		print("ad loaded");
		AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
		if (loadtype == 0) {
			AdmobAd.Instance().DestroyBannerAd();
		} else if (loadtype == 1) {
			if (GetDeviceDefaultOrientation() == LANDSCAPE) {
				AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER_LANDSCAPE, AdmobAd.AdLayout.ADLAYOUT_BOTTOM_CENTER,false);
			} else {
				AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER, AdmobAd.AdLayout.ADLAYOUT_BOTTOM_CENTER,false);
			}
		} else if (loadtype == 3) {
			AdmobAd.Instance().DestroyBannerAd();
		} else {
			AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
			AdmobAd.Instance().LoadInterstitialAd();
		}
		loadagain = 0;
	}

	private void Update()
	{
		if (loadtype == 0) {
			if (GetDeviceDefaultOrientation() == PORTRAIT) {
				StartCoroutine(DestroyBannerAfter(8f));
			}
		}
	}
		
	/// <summary>
	/// Waits the given number of seconds, then initialises again and requests an interstitial.
	/// </summary>
	private IEnumerator loadsecad(float delay)
	{
		yield return new WaitForSeconds(delay);
		AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
		AdmobAd.Instance().LoadInterstitialAd();
	}

	private IEnumerator DestroyBannerAfter(float delay)
	{
		yield return new WaitForSeconds(delay);
		AdmobAd.Instance().DestroyBannerAd();
	}

    /// <summary>
    /// A landscape-first tablet at rotation 0 reports orientation 2, so LANDSCAPE is returned. A
    /// phone turned to rotation 1 also reports 2, which gives PORTRAIT.
    /// </summary>
    public int GetDeviceDefaultOrientation()
    {
        // Get current activity
        if (mWindowManager == null || mConfig == null)
        {
            // Only the activity reference is disposed here; the window manager and configuration
            // stay cached.
            using (AndroidJavaObject objActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Get WindowManager object
                mWindowManager = objActivity.Call<AndroidJavaObject>("getSystemService", "window");

                // Get device configuration object
                mConfig = objActivity.Call<AndroidJavaObject>("getResources").Call<AndroidJavaObject>("getConfiguration");
            }
        }

        // Get device rotation
        using AndroidJavaObject display = mWindowManager.Call<AndroidJavaObject>("getDefaultDisplay");
        // Display rotation is measured from the device's natural orientation, which is why
        // combining it with orientation reveals that natural orientation.
        int rotation = display.Call<int>("getRotation");

        // Get device orientation
        int orientation = mConfig.Get<int>("orientation");

        // Check device default orientation
        if (((rotation == ROTATION_0 || rotation == ROTATION_180) && (orientation == ORIENTATION_LANDSCAPE)) ||
            ((rotation == ROTATION_90 || rotation == ROTATION_270) && (orientation == ORIENTATION_PORTRAIT)))
            return LANDSCAPE;
        else
            return PORTRAIT;
    }
}
