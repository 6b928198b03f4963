/*
 * Shows the gear number for MotoControl's current speed, recomputed every physics step, and shows
 * "1" after a crash.
 */
using UnityEngine;

public class GearUI : MonoBehaviour {
    private UILabel gear;
	// Use this for initialization
	void Start () {
        gear = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void FixedUpdate() {
        if (!GlobalVariable.isCrash) {
            // With minSpeed 10 and maxSpeed 50 (range 40): a speed of 10 or less is gear 1, 25 is
            // 2, 35 is 3, 45 is 4 and 50 is 5; a speed that passes no test leaves the label
            // unchanged.
            if (MotoControl.currentSpeed <= MotoControl.minSpeed) {
                gear.text = "1";
            } else if (MotoControl.currentSpeed > MotoControl.minSpeed && MotoControl.currentSpeed-MotoControl.minSpeed <= (MotoControl.maxSpeed-MotoControl.minSpeed) / 2) {
                gear.text = "2";
            }else if (MotoControl.currentSpeed > (MotoControl.maxSpeed - MotoControl.minSpeed) / 2 && MotoControl.currentSpeed - MotoControl.minSpeed <= (MotoControl.maxSpeed - MotoControl.minSpeed) * 3 / 4)
            {
                gear.text = "3";
            }else if (MotoControl.currentSpeed > (MotoControl.maxSpeed - MotoControl.minSpeed) * 3 / 4 && MotoControl.currentSpeed - MotoControl.minSpeed < (MotoControl.maxSpeed - MotoControl.minSpeed))
            {
                gear.text = "4";
            }else if (MotoControl.currentSpeed >= MotoControl.maxSpeed)
            {
                gear.text = "5";
            }
        }
        else {
            gear.text = "1";
        }
    }
}
