/*
 * Handles the save-me panel: SaveMe plays a video ad, Revive restarts the run when the event
 * parameter is the string "Revive", and any other value closes the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SaveMeUI : GameEventBase {
	
	// Use this for initialization
	void Start () {
	}
    protected override void Init()
    {
            GameEventListener.Add(GameEventType.REVIVE, Revive);
    }

	// Update is called once per frame
	void Update () {
	
	}
    void Revive(GameEvent gameEvent) {
        // eventParams must not be null, since ToString is called on it.
        if (gameEvent.eventParams.ToString() == "Revive") {
            SceneManager.LoadScene("GamePlay");
            GlobalVariable.currentScore = 0;
        } else {
            CloseSaveMe();
        }
    }
    public void SaveMe(){
    AdmobInterface.ShowVideoAd();
}
    public void CloseSaveMe() {
        gameObject.SetActive(false);
        // GAME_OVER is dispatched before RESULT, both through the shared dispatcher with this
        // panel as the target.
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.GAME_OVER,null),this);
       
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.RESULT,null),this);
    }
}
