/*
 * Bridges the game and the Android activity. Pay calls the activity's doPay, and the public
 * handlers take result strings: a successful purchase goes to the Garage's GarageUI, and a
 * video-ad reward is sent on as a revive event. The activity reference is fetched in Awake, so Pay
 * works only after that.
 */
using UnityEngine;
using LitJson;

public class EventListener : MonoBehaviour {
    static bool _IsClone = false;
    AndroidJavaObject activityContext;
    AndroidJavaObject toastExample;

    void Awake()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    /// <summary>
    /// The static flag means only the first instance to start persists across scene loads; later
    /// instances are not marked.
    /// </summary>
    void Start () {
        if (!_IsClone)
        {
            DontDestroyOnLoad(this);
            _IsClone = true;
        }
    }
    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus == false) {
        }
    }
    public void Pay(string id)
    {
        activityContext.Call("doPay",id);
    }
    public void PurchaseSuccessEvent(string info)
    {
       // Needs a GameObject named Garage with a GarageUI in the loaded scene, and passes the info
       // string to it unchanged.
       GameObject.Find("Garage").GetComponent<GarageUI>().MoneyReStore(info);
    }
    public void PurchaseFailedEvent(string info)
    {
        Debug.Log("Failed==>"+info);
    }
    public void PurchaseCancelEvent(string info)
    {
        Debug.Log("Cancel==>"+info);
    }
    public void PurchaseReStoreEvent(string info)
    {

    }
    public void VideoAdReward(string info)
    {
        // The reward info becomes the payload of a "revive" event, with this listener as the
        // sender.
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("revive", info), this);
    }
}
