/*
 * Fills the result screen and records a run's outcome. GameOver, which Init hands to
 * GameEventListener.Add under the RESULT type, rounds the score, compares it with the stored best,
 * adds this run's distance to the lifetime mileage, then calls the GameDataManger setters and
 * checks achievement tiers against the updated totals. The three buttons leave the scene; Menu and
 * Garage both load Homepage and differ only in GlobalVariable.returnValue, which HomepageUI.Start
 * reads to decide whether to open the garage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameOverUI : GameEventBase
{
    public UILabel totalMileage;
    public UILabel resultScore;
    public UILabel bestScore;
    public UILabel overTake;

    // Use this for initialization
    protected override void Init()
    {
        GameEventListener.Add(GameEventType.RESULT, GameOver);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    //游戏结束
    private void GameOver(GameEvent gameEvent)
    {
        int best=GameDataManger.GetBestScore();

        resultScore.text = GlobalVariable.currentScore.ToString("0");
        // Parsing the shown text yields the rounded whole score: currentScore 1234.6 shows "1235",
        // so score is 1235.
        int score = int.Parse(resultScore.text);
        // A score equal to the best is not a new record, so nothing is saved or submitted.
        if (score >best) {
            bestScore.text = score.ToString("0");
            GameDataManger.SetBestScore(score);
            GameCenterInterface.SubmitScore(score,"YOUR_LEADERBOARD_ID");
		}else{
            bestScore.text=best.ToString("0");
        }
        GlobalVariable.totalMileage += MotoControl.currentPosition / 1000;
        totalMileage.text = GlobalVariable.totalMileage.ToString("0.00");
        overTake.text = "x" + GlobalVariable.overTake;

        GameDataManger.SetOverTake();
        GameDataManger.SetTotalMileage();
        // Both checks scale by 100: total mileage 42.5 becomes 4250, which falls in the first
        // tier, from 3000 up to 50000; an overtake total of 500 becomes 50000, also the first
        // tier.
        UnlockAchievementMileage (GlobalVariable.totalMileage*100);
        UnlockAchievementOverTake (GlobalVariable.overTake*100);
    }
    //重玩
    public void ReplayGame()
    {
        SceneManager.LoadScene("GamePlay");
        // LoadScene completes on the next frame, so this reset still happens before the new scene
        // starts.
        GlobalVariable.currentScore = 0;
    }
    //返回菜单
    public void Menu()
    {
		GlobalVariable.returnValue = 0;
        SceneManager.LoadScene("Homepage");
    }
    //返回车库
    public void Garage()
    {
		GlobalVariable.returnValue = 1;
        SceneManager.LoadScene("Homepage");
    }
    //解锁英里成就
    void UnlockAchievementMileage(double mileage)
    {
        // Each call unlocks at most one tier ID; a scaled value under 3000 unlocks nothing.
        if (mileage>=3000 && mileage < 50000)
        {
            GameCenterInterface.UnlockAchievement("YOUR_ACHIEVEMENT_ID_MILEAGE_1");
        }
        else if (mileage>=50000 && mileage <=300000)
        {
            GameCenterInterface.UnlockAchievement("YOUR_ACHIEVEMENT_ID_MILEAGE_2");
        }
        else if (mileage>300000)
        {
            GameCenterInterface.UnlockAchievement("YOUR_ACHIEVEMENT_ID_MILEAGE_3");
        }
        
    }
    //解锁超车成就
    void UnlockAchievementOverTake(double overTake)
    {
        if (overTake >= 30000 && overTake < 120000)
        {
            GameCenterInterface.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKE_1");
        }
        else if (overTake >=120000 && overTake <= 600000)
        {
            GameCenterInterface.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKE_2");
        }
        else if (overTake>600000)
        {
            GameCenterInterface.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKE_3");
        }
    }
}
