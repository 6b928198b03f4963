/*
 * Keeps the running score: it adds speed-based points every physics step until a crash, and shows
 * a score popup in the lane of each scoring car.
 */
using UnityEngine;

public class ScoreUI : GameEventBase {
    public GameObject[] scoreAnim;
    private UILabel score;
    protected override void Init()
    {
        GameEventListener.Add(GameEventType.SCORE_ANIM, ScoreDisplay);
    }
	// Use this for initialization
	void Start () {
        score = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
    void FixedUpdate() {
        if (!GlobalVariable.isCrash)
        {
            // In FixedUpdate, Time.deltaTime is the fixed step, so at speed 30 and a 0.02 s step
            // the score gains 0.6 a step; "00000000" pads it to eight digits.
            GlobalVariable.currentScore += Time.deltaTime * MotoControl.currentSpeed;
            score.text = GlobalVariable.currentScore.ToString("00000000");
        }
    }
    private void ScoreDisplay(GameEvent gameEvent) {
        ObstacleCarAI carAI = (gameEvent.target as Transform).GetComponent<ObstacleCarAI>();
        // eventParams reads "score/overtake": "50/1" shows "+50 +1" with the bonus in colour and
        // adds 51, while "50/0" shows only "+50".
        string[] scoreParam = gameEvent.eventParams.ToString().Split('/');
        int score = int.Parse(scoreParam[0]), overTake = int.Parse(scoreParam[1]);
        // roadway is 1-based, so lane 1 uses scoreAnim[0].
        scoreAnim[carAI.roadway - 1].GetComponent<UILabel>().text = overTake > 0 ? "+" + score + " [00FFF4]+" + overTake + "[-]" : "+" + score;
        scoreAnim[carAI.roadway - 1].GetComponent<TweenPosition>().PlayForward();
        scoreAnim[carAI.roadway - 1].GetComponent<TweenAlpha>().PlayForward();
        GlobalVariable.currentScore += score + overTake;
    }
}
