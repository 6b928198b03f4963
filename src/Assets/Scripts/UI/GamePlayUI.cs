/*
 * Runs the in-game overlay. It shows the banner ad on start and freezes the game when the Pause
 * button is pressed. For the GAME_OVER and SAVE_ME handlers passed to GameEventListener.Add, it
 * hides the info panel and, after a fixed delay, reveals the game-over or save-me panel by scaling
 * it to 0.9.
 */
using UnityEngine;
using System.Collections;

public class GamePlayUI : GameEventBase {
	public GameObject info,gameOver,pause,saveMePlane;
    protected override void Init()
    {
        GameEventListener.Add(GameEventType.GAME_OVER, GameOver);
        GameEventListener.Add(GameEventType.SAVE_ME, SaveMe);
    }

	// Use this for initialization
	void Start () {
		AdmobInterface.ShowBanner();
	}
	
	// Update is called once per frame
	void Update () {
        	
	}

    public void BtnClick(GameObject obj) {
        switch (obj.name) {
            case "Pause":
                Pause();
                break;
        }

    }
    void Pause() {
        // A timeScale of 0 stops scaled time; the guard stops a second press from reopening the
        // panel, and PauseUI sets the scale back to 1.
        if (Time.timeScale != 0)
        {
            Time.timeScale = 0;
            pause.SetActive(true);
            GameObject.FindGameObjectWithTag("Sound").GetComponent<EffectSound>().StopEngine();
        }
    }
    private void GameOver(GameEvent gameEvent) {
            StartCoroutine(ShowGameOver());
    }
    private void SaveMe(GameEvent gameEvent){
        StartCoroutine(ShowSaveMe());
    }
    IEnumerator ShowSaveMe() {
        info.SetActive(false);
        yield return new WaitForSeconds(3);
        saveMePlane.transform.localScale = new Vector3(0.9f,0.9f,1);
    }
    IEnumerator ShowGameOver() {
        info.SetActive(false);
        yield return new WaitForSeconds(2);
        gameOver.transform.localScale = new Vector3(0.9f,0.9f,1);
        // The interstitial is requested only after the game-over panel has been revealed.
        AdmobInterface.ShowInterstitial();
    }
}
