/*
 * Slides the pause buttons in and out, and unpauses the game only once the slide-out has played.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseUI : MonoBehaviour {
    public TweenPosition replay,resume,menu;
    private float resetTime;
    private bool isHide;
	// Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// This runs each time GamePlayUI activates the panel, replaying the slide-in and clearing any
    /// pending hide.
    /// </summary>
    void OnEnable() {
        replay.PlayForward();
        resume.PlayForward();
        menu.PlayForward();
        resetTime = replay.duration;
        isHide = false;
    }
	// Update is called once per frame
	void Update () {
	    if(isHide)
        {
            // Unscaled time is used because timeScale is 0 while paused, so scaled time would
            // never run the countdown; timeScale returns to 1 after the replay tween's duration.
            resetTime -= Time.unscaledDeltaTime;
            if (resetTime <= 0)
            {
                gameObject.SetActive(false);
                isHide = false;
                Time.timeScale = 1;
            }
        }
	}
    public void ReplayGame() {
        SceneManager.LoadScene("GamePlay");
    }
    public void ResumeGame() {
        replay.PlayReverse();
        resume.PlayReverse();
        menu.PlayReverse();
        isHide = true;
    }
    public void Menu() {
        GlobalVariable.returnValue = 0;
        SceneManager.LoadScene("Homepage");
    }
}
