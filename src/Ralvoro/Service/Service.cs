/*
 * Talks to an Android background service through a Java plugin. f_ServiceInit passes the current
 * Unity activity and a game id to the plugin's static registrationServ. f_ServiceStart passes the
 * activity to startServ. Each call looks up the activity afresh through
 * UnityPlayer.currentActivity.
 */
namespace Ralvoro.Service
{
    using UnityEngine;

    //--------------------------------------------------------------------------------
    //---Service----------------------------------------------------------------------

    public class Service
    {
		//---METHODS--------------------
		/** @chinese
		 * 连接
		 * @param (String): ID игры.
		 *  
		 */
		public static void f_ServiceInit(string _ServiceGameID)
		{
			AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jObj = jo.GetStatic<AndroidJavaObject>("currentActivity");

			AndroidJavaClass jc = new AndroidJavaClass("com.ralvoro.service.StartService");
			// The game id is forwarded unchanged as the second argument.
			jc.CallStatic("registrationServ", jObj, _ServiceGameID);
		}
		
		/** @chinese
		 * 开始 
		 *  
		 */
		public static void f_ServiceStart()
		{
			AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jObj = jo.GetStatic<AndroidJavaObject>("currentActivity");
			
			AndroidJavaClass jc = new AndroidJavaClass("com.ralvoro.service.StartService");
			jc.CallStatic("startServ", jObj);
		}
    }
}
