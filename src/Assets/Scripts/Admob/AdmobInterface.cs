/*
 * Forwards banner, interstitial and video ad commands from Unity to the running Android activity.
 * Each method fetches UnityPlayer.currentActivity through JNI and calls a Java method by name on
 * it, and does nothing when Application.internetReachability reports no network. VideoIsShow is
 * the one call that returns data: it asks the activity for a status string, treats only the exact
 * text "true" as true, and returns false when offline. The UI scripts show the banner during play,
 * hide it on the home and garage screens, and show interstitials and video ads at game over and
 * save-me.
 */
using System;
using UnityEngine;
public class AdmobInterface : MonoBehaviour
{
	private static void RequestBanner(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			// com.unity3d.player.UnityPlayer is Unity's Android player class, and its static
			// currentActivity field is the running Activity, which must define the Java method
			// named in each call.
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("showBannerAd");
		}
	}
	public static void HideBanner(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("hideBannerAd");
		}
	}
	public static void ShowBanner(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("showBannerAd");
		}
	}

	public static void RequestInterstitial(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("requestInterAd");
		}
	}

	public static void ShowInterstitial(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("showInterstitialAd");
		}
	}
	private static void InterstitialClosed(object sender,EventArgs args){
		if(Application.internetReachability!=NetworkReachability.NotReachable){

		}
	}

	public static void RequestVideoAd(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("requestVideoAd");
		}
	}
	public static bool VideoIsShow(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Call<string> expects the Java method to return a String, and the comparison below is
			// case-sensitive, so "True" gives false.
			string isShow=jo.Call<string>("GetVideoAdStatus");
			Debug.Log("videoStatus==>"+isShow);
			if(isShow=="true"){
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}

	}


	public static void ShowVideoAd(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("showVideoAd");
		}
	}
}
