/*
 * Once at start, widens the camera's field of view on screens whose height-to-width ratio exceeds
 * 1024 to 576.
 */
using System;
using UnityEngine;

public class CameraScale : MonoBehaviour {
    void Start()
    {        
        int h = 576;
        int w = 1024;
        int H;
        //为了消除黑边
        if (Convert.ToSingle(Screen.height) / Screen.width > Convert.ToSingle(w) / h) {
            // For example, 1080 wide by 2340 high gives H = round(576 / 1080 * 2340) = 1248, so
            // the field of view is scaled by 1248 / 1024.
            H = (Mathf.RoundToInt(Convert.ToSingle(h) / Screen.width * Screen.height));
        } else {
            H = w;
        }

        GetComponent<Camera>().fieldOfView *= Convert.ToSingle(H) / 1024;
    }

    void Update() {

    }
}
