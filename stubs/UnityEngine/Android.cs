// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). UnityPlayer's currentActivity
// stands in for the Android app's activity, which holds the ad, game-center and billing services; those
// services are not rebuilt. Each Call prints one line. Billing answers unpaid: doPay sends
// PurchaseFailedEvent to the object named EventListener. showVideoAd ends with the reward
// VideoAdReward("Revive"); GetVideoAdStatus answers "true" once requestVideoAd was called.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        static bool videoRequested;

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("activity: " + methodName + "(" + string.Join(", ", args) + ")");
            switch (methodName)
            {
                case "doPay":
                    GameObject.Find("EventListener").SendMessage("PurchaseFailedEvent", args[0]);
                    break;
                case "showVideoAd":
                    GameObject.Find("EventListener").SendMessage("VideoAdReward", "Revive");
                    break;
                case "requestVideoAd":
                    videoRequested = true;
                    break;
            }
        }

        // GetVideoAdStatus
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)(videoRequested ? "true" : "false");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        // currentActivity
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
    }
}
