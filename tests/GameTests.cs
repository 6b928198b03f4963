using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from its start, through the scenes as example/ builds them, with its commands.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        GlobalVariable.isSound = true;
        GlobalVariable.motoIndex = 0;
        GlobalVariable.totalMileage = 0;
        GlobalVariable.overTake = 0;
        GlobalVariable.reviveModel = null;
        GlobalVariable.returnValue = 0;
        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode))) Engine.Release(key);
        Program.Start();
    }

    static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands) Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static Transform Moto => GameObject.FindGameObjectWithTag("Player").transform;

    static void StopTraffic() => GameObject.Find("ObstructManger").GetComponent<ObstructManger>().enabled = false;

    // Rides past 70 m, where the first cars are placed ahead, then stops the traffic.
    static ObstacleCarAI[] RideToTraffic(string button = "Play")
    {
        Run("click " + button, "down UpArrow", "wait 8", "up UpArrow");
        StopTraffic();
        return GameObject.FindGameObjectsWithTag("ObstacleCar").Select(c => c.GetComponent<ObstacleCarAI>()).ToArray();
    }

    // Puts one car dz ahead of the moto at x, going straight, as a car just placed; parks the others.
    static void Place(ObstacleCarAI car, float x, float dz)
    {
        foreach (var other in GameObject.FindGameObjectsWithTag("ObstacleCar"))
        {
            other.GetComponent<ObstacleCarAI>().isEnable = false;
            other.transform.position = new Vector3(0, 0, -50);
        }
        car.isTurn = car.startToRestore = false;
        car.isEnable = true;
        car.Run();
        car.transform.position = new Vector3(x, 0, MotoControl.currentPosition + dz);
    }

    [Fact]
    public void MenuSavesSoundOpensExitDialogAndGameCenterAndPlaysTheSavedMoto()
    {
        Run("click Sound");
        Program.Start();
        Assert.False(GameDataManger.GetSoundStatus());
        Assert.DoesNotContain("playing Bgm", Run("show"));
        Assert.Contains("[OK]", Run("key F12", "show"));
        Assert.DoesNotContain("[OK]", Run("click Cancel", "show"));
        Run("key F12", "click OK");
        Assert.True(Engine.quit);
        Engine.quit = false;
        Assert.Contains("activity: ShowLeaderboards()", Run("click Rank"));
        Assert.Contains("activity: ShowAchievement()", Run("click Achievement"));

        GlobalVariable.motoIndex = 2;
        Assert.Contains("activity: showBannerAd()", Run("click Play", "wait 0.1"));
        Assert.Equal("GamePlay", Engine.scene);
        Assert.Equal("Moto3", Moto.gameObject.name);
        Assert.Equal(2, GameDataManger.GetCurrentMoto());
    }

    [Fact]
    public void GarageShowsStatsUnlocksByProgressOrPurchaseAndStartsTheChosenMoto()
    {
        var show = Run("click Garage", "click Right", "show");
        Assert.Contains("Name: Hornet\n  SpeedBar: 0.67\n  Speed: 160", show);
        Assert.Contains("Acceleration: 30\n  ScoreAddition: 10%", show);
        Assert.Contains("Km: Ride [FF0000](0.00/5)[-] km", show);
        Assert.Contains("[Start] disabled", show);
        Run("click Start");
        Assert.Equal("Homepage", Engine.scene);

        GlobalVariable.totalMileage = 5;
        GlobalVariable.overTake = 10;
        Assert.DoesNotContain("[Start] disabled", Run("click Left", "click Right", "show"));
        Assert.Equal(1, GameDataManger.GetCurrentMotoModel(1).status);

        show = Run("click Right", "click Right", "click Right", "click Buy", "show");
        Assert.Contains("Money: $0.99", show);
        Assert.Contains("activity: doPay(moto_5)", show);
        Assert.Contains("[Start] disabled", show);
        GameObject.Find("EventListener").GetComponent<EventListener>().PurchaseSuccessEvent("moto_5");
        Assert.DoesNotContain("[Start] disabled", Run("show"));
        Assert.Equal(1, GameDataManger.GetCurrentMotoModel(4).status);
        Assert.Contains("[Play]", Run("click Back", "show"));
        Run("click Garage", "click Start", "wait 0.1");
        Assert.Equal("Moto5", Moto.gameObject.name);
    }

    [Fact]
    public void RideCountsDownThenSpeedsUpSteersWithinTheRoadAndMovesTheRoadAhead()
    {
        var show = Run("click Play", "wait 2", "show");
        Assert.Contains("ReadyGo: ", show);
        Assert.Equal(0, MotoControl.currentPosition);
        StopTraffic();
        show = Run("down UpArrow", "down LeftArrow", "wait 7", "up LeftArrow", "up UpArrow", "show");
        Assert.True(MotoControl.currentPosition > 50);
        Assert.Contains("Speed: 140\n  Gear: 5\n  Tachometer: tachometer\n", show);
        Assert.Contains("playing Engine", show);
        Assert.Equal(-2.4f, Moto.position.x);
        Run("down RightArrow", "wait 2", "up RightArrow");
        Assert.Equal(2.6f, Moto.position.x);

        MotoControl.currentPosition = 1200;
        show = Run("wait 1", "show");
        Assert.Contains("Distance: 1.2", show);
        Assert.Contains("road 6054.0 1210.8 2421.6", show);
    }

    [Fact]
    public void OvertakingScoresEachCarOnceAndCountsCloseOnes()
    {
        var cars = RideToTraffic();
        Assert.NotEmpty(cars);
        Assert.All(cars, car => Assert.True(car.transform.position.z > MotoControl.currentPosition + 30));
        Assert.All(cars, car => Assert.Contains(car.transform.position.x, new[] { -2.4f, 0.1f, 2.6f }));

        int passes = 0;
        GameEventListener.EventListenerDelegate count = e => passes++;
        GameEventHelper.dispatcher.addEventListener(GameEventType.SCORE_ANIM, count);
        var car = cars[0];
        Place(car, 2.6f, 10);
        var show = Run("wait 4", "show");
        Assert.Equal(1, passes);
        Assert.Contains(": +10\n", show);
        Assert.Equal(0, GlobalVariable.overTake);

        Place(car, 1.6f, 10);
        show = Run("wait 4", "show");
        GameEventHelper.dispatcher.removeEventListener(GameEventType.SCORE_ANIM, count);
        Assert.Equal(2, passes);
        Assert.Contains(": +10 [00FFF4]+20[-]", show);
        Assert.Equal("x1", GameObject.Find("Num").GetComponent<UILabel>().text);
        Assert.Equal(1, GlobalVariable.overTake);
        Assert.False(GlobalVariable.isCrash);
    }

    [Fact]
    public void AKilometreBringsTheNextLevelAndAFasterPace()
    {
        Run("click Play", "wait 4");
        StopTraffic();
        MotoControl.currentPosition = 995;
        var show = Run("wait 0.5", "show");
        Assert.Contains("Level: Level-2", show);
        Assert.Contains("SpeedUp: speed_up", show);
        Assert.Equal(22, MotoControl.minSpeed);
    }

    [Fact]
    public void CrashThenCloseShowsTheResultKeepsTheBestScoreAndReturnsToTheGarage()
    {
        var car = RideToTraffic()[0];
        Run("wait 2");
        Place(car, 0.1f, 5);
        var show = Run("wait 0.5", "show");
        Assert.True(GlobalVariable.isCrash);
        Assert.True(GameObject.Find("Main Camera").GetComponent<iTween>().enabled);
        Assert.Contains(" crash\n", show);
        Assert.Contains("[SaveMe]", Run("wait 3.5", "show"));

        int best = (int)Math.Round(GlobalVariable.currentScore);
        show = Run("click Close", "wait 2.5", "show");
        Assert.Contains("ResultScore: " + best + "\n  BestScore: " + best, show);
        Assert.Contains("activity: SumbitScore(" + best + ")", show);
        Assert.Contains("activity: showInterstitialAd()", show);
        Assert.Equal(best, GameDataManger.GetBestScore());

        Place(RideToTraffic("Replay")[0], 0.1f, 5);
        show = Run("wait 4", "click Close", "wait 2.5", "show");
        Assert.Contains("BestScore: " + best, show);
        Assert.DoesNotContain("SumbitScore", show);

        show = Run("click Garage", "wait 0.1", "show");
        Assert.Contains("activity: hideBannerAd()", show);
        Assert.Contains("Name: Scout", show);
        Assert.DoesNotContain("[Play]", show);
    }

    [Fact]
    public void SaveMeRevivesTheRideWhereItEndedAndASecondCrashEndsIt()
    {
        Place(RideToTraffic()[0], 0.1f, 5);
        Run("wait 4");
        float position = MotoControl.currentPosition, score = GlobalVariable.currentScore;
        Assert.Contains("activity: showVideoAd()", Run("click SaveMe", "wait 0.1"));
        Assert.Equal(position, MotoControl.currentPosition);
        Assert.Equal(score, GlobalVariable.currentScore);
        Assert.Equal(position, Moto.position.z);

        Run("wait 3");
        Assert.True(MotoControl.currentPosition > position);
        StopTraffic();
        Place(GameObject.FindGameObjectsWithTag("ObstacleCar")[0].GetComponent<ObstacleCarAI>(), Moto.position.x, 0);
        var show = Run("wait 4", "show");
        Assert.True(GlobalVariable.isCrash);
        Assert.DoesNotContain("[SaveMe]", show);
        Assert.Contains("[Replay]", show);
    }

    [Fact]
    public void PauseStopsTimeAndEngineResumeRidesOnAndReplayStartsAfresh()
    {
        Run("click Play", "wait 4", "click Pause");
        float position = MotoControl.currentPosition;
        Assert.DoesNotContain("playing Engine", Run("wait 1", "show"));
        Assert.Equal(position, MotoControl.currentPosition);
        Assert.Equal(0, Time.timeScale);
        Run("click Resume", "wait 1");
        Assert.True(MotoControl.currentPosition > position);

        position = MotoControl.currentPosition;
        Run("click Pause", "wait 0.5", "click PauseReplay", "wait 4");
        Assert.True(MotoControl.currentPosition > 0 && MotoControl.currentPosition < position);
    }

    [Fact]
    public void EventsReachTheirListenersUntilRemovedOrTheirSceneIsUnloaded()
    {
        int received = 0;
        GameEventListener.EventListenerDelegate count = e => received++;
        GameEventHelper.dispatcher.addEventListener("test", count);
        Assert.True(GameEventHelper.dispatcher.hasListener("test"));
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("test", null), this);
        GameEventHelper.dispatcher.removeEventListener("test", count);
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("test", null), this);
        Assert.Equal(1, received);

        Run("click Play", "wait 4", "click Pause", "click PauseMenu", "wait 0.1");
        Assert.True(GlobalVariable.currentScore > 0);
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.RESULT, null), this);
        Assert.Equal(0, GameDataManger.GetBestScore());
    }
}
