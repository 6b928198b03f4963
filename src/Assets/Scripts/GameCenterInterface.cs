/*
 * Static wrappers that forward leaderboard and achievement requests to the current Android
 * activity, reached through the UnityPlayer class. Every call except ShowAchievement first checks
 * that the device has some network reachability and does nothing without it; GameCenterInit makes
 * only that check. The activity is looked up again on every call rather than kept.
 */
using UnityEngine;

public class GameCenterInterface : MonoBehaviour {

    public static void GameCenterInit()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable ) {
        }
    }

    public static void LoginGameCenter()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable ) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
            activityContext.Call("LoginGameCenter");
        }
    }

    public static void ShowGameCenter(string id)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable ) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
            activityContext.Call("ShowLeaderboards");
        }
    }
    public static void SubmitScore(long score,string id)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable ) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The score goes to Java as its decimal string, so 1200 becomes "1200".
            activityContext.Call("SumbitScore", score.ToString());
        }
    }

    public static void UnlockAchievement(string id)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable ) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The achievement id is handed to the activity's UnlockAcheveiment exactly as given.
            activityContext.Call("UnlockAcheveiment", id);
        }
    }
    /// <summary>
    /// Unlike the other calls, this one skips the reachability check, so the activity is asked even
    /// when the network is not reachable.
    /// </summary>
    public static void ShowAchievement()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
        activityContext.Call("ShowAchievement");
    }
}
