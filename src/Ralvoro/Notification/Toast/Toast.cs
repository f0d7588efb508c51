/*
 * Shows Android toast messages through a Java plugin. The one-argument overload uses LENGTH_SHORT.
 * The full overload fetches the current Unity activity and calls the plugin's static show with the
 * message and the duration cast to int, 0 for short and 1 for long. The using declarations dispose
 * each Java handle when the method returns.
 */
namespace Ralvoro.Notification.Toast
{
	using UnityEngine;
	
	//--------------------------------------------------------------------------------
	//---Toast------------------------------------------------------------------------
	
	public class Toast
	{
		//---DurationShow---------------
		/** @enum */
		public enum DurationShow 
		{
			LENGTH_SHORT = 0,
			
			LENGTH_LONG = 1,
		}
		
		//---f_ToastShow----------------
		/** @english
		 * Toast.LENGTH_SHORT
		 * @param message
		 */
		public static void f_ToastShow( string _message )
		{
			Toast.f_ToastShow(_message, 
			                  DurationShow.LENGTH_SHORT);
		}
		
		/** @english
		 * @param message
		 * @param 设置提示框显示的时间长短 duration
		 */
		public static void f_ToastShow(string _message, DurationShow _duration)
		{
			using AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using AndroidJavaObject jObj = jo.GetStatic<AndroidJavaObject>("currentActivity");

			using AndroidJavaClass jc = new AndroidJavaClass("com.ralvoro.notifications.Notifications");
			jc.CallStatic("show", jObj, _message, (int)_duration);
		}
	}
}
