using UnityEngine;
using UnityEngine.SceneManagement;
public class SpeedUI : MonoBehaviour {
    private UILabel speed;
	// Use this for initialization
	void Start () {
        speed=GetComponent<UILabel>();
        speed.text = "0";
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void FixedUpdate() {
        // Speed times 4, truncated, so 45.9 shows as 183. GarageUI uses the same factor.
        speed.text = (int)(MotoControl.currentSpeed*4)+"";
    }
}
