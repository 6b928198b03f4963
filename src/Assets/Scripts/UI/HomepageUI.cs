/*
 * Runs the home menu: background music, the exit dialog, and buttons sorted by GameObject name in
 * BtnClick.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class HomepageUI : MonoBehaviour {
	public Transform garage,exit;
	public AudioSource bgm;
	private bool isExit;
	// Use this for initialization
	void Start () {

		if(!GlobalVariable.isSound){
			bgm.Stop();
		}
		// The game-over Garage button sets returnValue to 1; a new object named "Garage" is enough
		// here because BtnClick reads only the name.
		if(GlobalVariable.returnValue==1){
			BtnClick(new GameObject("Garage"));
		}
		AdmobInterface.HideBanner();

	}
	
	// Update is called once per frame
	void Update () {
		// && binds tighter than ||, so this means Escape on Android or F12 on any platform; each
		// press toggles the exit dialog.
		if(Application.platform==RuntimePlatform.Android&&Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.F12)){
			isExit=!isExit;
			exit.localScale=isExit?new Vector3(0.9f,0.9f,0.9f):Vector3.zero;
		}
	}
	public void BtnClick(GameObject obj){
		switch (obj.name)
		{
		case "Play":
			SceneManager.LoadScene("GamePlay");
			GameDataManger.SetCurrentMoto();
			break;
		case "Garage":
			transform.localScale=Vector3.zero;
			garage.localScale=Vector3.one;
			break;
		case "Rank":
			GameCenterInterface.ShowGameCenter ("YOUR_LEADERBOARD_ID");
			break;
		case "Achievement":
			GameCenterInterface.ShowAchievement ();
			break;
		case "Sound":
            GlobalVariable.isSound=!GlobalVariable.isSound;
			// The choice is applied to both the music and NGUI's sound volume, then saved.
			obj.GetComponent<UIButton>().normalSprite=GlobalVariable.isSound?"sound_1":"sound_2";
			if(GlobalVariable.isSound){
				bgm.Play();
				NGUITools.soundVolume=1;
			}else{
				bgm.Stop();
				NGUITools.soundVolume=0;
			}
			GameDataManger.SetSoundStatus(GlobalVariable.isSound);
			break;
		case "Cancel":
			isExit=!isExit;
			exit.localScale=Vector3.zero;
			break;
		case "OK":
			Application.Quit();
			break;
		}
	}
}
