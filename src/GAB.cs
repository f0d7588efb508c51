using UnityEngine;

/// <summary>
/// Google analytics, on the Java side: the session and the main screen.
/// </summary>
public static class GAB
{
	public static void f_Track_Session(bool _start)
	{
		f_CallStatic("trackSession", _start);
	}

	public static void f_Track_ScreenMain()
	{
		f_CallStatic("trackScreen", "Main");
	}

	static void f_CallStatic(string _method, object _value)
	{
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jObj = jo.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaClass jc = new AndroidJavaClass("com.ralvoro.google.Analytics");
		jc.CallStatic(_method, jObj, _value);
	}
}
