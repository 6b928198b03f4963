/*
 * Shows in-game tips chosen by the TIPS event parameter: "Limit" pops up the overtake count,
 * "SpeedUp" plays a tween, and "ReadyGo" starts a sprite countdown that Update drives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TipsUI : GameEventBase
{
    public Transform limit;
    public TweenPosition speedUp;
    public UISprite readyGo;

    private int readyIndex;
    private bool isReady;
    private string[] readyGoSprite = { "ready_1", "ready_2", "ready_3", "go_1", "go_2", "go_3" };
    private float realTime = 0.05f;

    protected override void Init()
    {
        GameEventListener.Add(GameEventType.TIPS, DisplayTips);
    }
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (isReady)
        {
            // Unscaled time keeps the countdown running even when timeScale is 0.
            realTime -= Time.unscaledDeltaTime;
            if (realTime < 0)
            {
                readyIndex++;
                if (readyIndex < 7)
                {
                    // Trace: indices 1 and 2 show ready_1 and ready_2 for 0.1 s each, 3 shows
                    // ready_3 for 1 s, 4 to 6 repeat this with the go sprites, and 7 hides the
                    // sprite.
                    realTime = readyIndex % 3 == 0 ? 1f : 0.1f;
                    readyGo.spriteName = readyGoSprite[readyIndex - 1];
                }
                else
                {
                    isReady = false;
                    readyGo.enabled = isReady;
                }
            }

        }
    }
    private void DisplayTips(GameEvent gameEvent)
    {
        switch (gameEvent.eventParams.ToString())
        {
            case "Limit":
                StartCoroutine(ShowLimit());
                break;
            case "SpeedUp":
                StartCoroutine(SpeedUp());
                break;
            case "ReadyGo":
               readyIndex = 0;
                isReady = true;
                readyGo.enabled = isReady;
                break;
        }
    }
    IEnumerator ShowLimit()
    {
        limit.FindChild("Num").GetComponent<UILabel>().text = "x" + GlobalVariable.overTake;
        // The panel scales up over 0.25 s, then snaps back to zero 0.5 s after the start.
        TweenScale.Begin(limit.gameObject, 0.25f, Vector3.one);
        yield return new WaitForSeconds(0.5f);
        limit.localScale = Vector3.zero;
    }
    IEnumerator SpeedUp()
    {
        speedUp.PlayForward();
        yield return new WaitForSeconds(speedUp.duration);
        // Resetting lets the next PlayForward replay the tween from the start.
        speedUp.ResetToBeginning();
    }


}
