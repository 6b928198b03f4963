/*
 * Fills the tachometer sprite by where the speed sits between min and max: min 10, max 50 and
 * speed 30 fill half of it, and values outside the range are clamped to 0 or 1.
 */
using UnityEngine;

public class TachometerUI : MonoBehaviour {

    private UISprite tachometer;
    private float speedProgress;
	// Use this for initialization
	void Start () {
        tachometer = gameObject.GetComponent<UISprite>();
        tachometer.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void FixedUpdate() {
        speedProgress = (MotoControl.currentSpeed - MotoControl.minSpeed) / (MotoControl.maxSpeed - MotoControl.minSpeed);
        if (speedProgress>1) {
            speedProgress = 1;
        }
        if (speedProgress < 0)
        {
            speedProgress = 0;
        }
        tachometer.fillAmount = speedProgress;
    }
}
