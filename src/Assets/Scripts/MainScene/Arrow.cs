/*
 * Animates this object's sprite by cycling through three sprite names every 0.15 s, starting at
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Arrow : MonoBehaviour {
    private UISprite arrow;
    private int index;
    string[] arrowAnim = new string[] { "result_jt_1", "result_jt_2", "result_jt_3" };
	// Use this for initialization
	void Start () {
        arrow = GetComponent<UISprite>();
        InvokeRepeating("Light",0,0.15f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void Light() {
        // Wrapping before use keeps index within 0 to 2, so the cycle repeats every 0.45 s.
        if (index > 2) { 
            index = 0; 
        }
        arrow.spriteName = arrowAnim[index];
        index++;
    }
}
