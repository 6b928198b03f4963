using UnityEngine;

public class DistanceUI : MonoBehaviour {
  private UILabel distance;
	// Use this for initialization
	void  Start () {
		distance =  GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
	}
  void FixedUpdate(){
    // Stops updating after a crash; position 1234 shows "1.23km".
    if(!GlobalVariable.isCrash)
      distance.text=(MotoControl.currentPosition/1000.0f).ToString("0.00")+"km";
    
  }
}
