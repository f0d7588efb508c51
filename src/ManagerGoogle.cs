using UnityEngine;

/// <summary>
/// Google ads and the store, on the Java side. Ads are set up, loaded and shown only while the
/// saved "admob" flag is 1.
/// </summary>
public static class ManagerGoogle
{
	public static void f_BannerInit()
	{
		f_CallAd("bannerInit");
	}

	public static void f_BannerHide()
	{
		f_CallStatic("bannerHide");
	}

	public static void f_InterInit()
	{
		f_CallAd("interInit");
	}

	public static void f_InterLoad()
	{
		f_CallAd("interLoad");
	}

	public static void f_InterLoadAndShow()
	{
		f_CallAd("interLoadAndShow");
	}

	/// <summary>
	/// Shows an interstitial when _admob is 1, then quits.
	/// </summary>
	public static void f_InterQuit(int _admob)
	{
		if(_admob == 1)
		{
			f_CallStatic("interShow");
		}
		Application.Quit();
	}

	public static void f_AssessGoogle()
	{
		f_CallStatic("assessGoogle");
	}

	public static void f_AssessMyGames()
	{
		f_CallStatic("assessMyGames");
	}

	static void f_CallAd(string _method)
	{
		if(PlayerPrefs.GetInt("admob") == 1)
		{
			f_CallStatic(_method);
		}
	}

	static void f_CallStatic(string _method)
	{
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jObj = jo.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaClass jc = new AndroidJavaClass("com.ralvoro.google.ManagerGoogle");
		jc.CallStatic(_method, jObj);
	}
}
