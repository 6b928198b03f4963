// The scenes, built in code as the editor's scene files would hold them: the object names, tags, components
// and public references that the scripts use, nothing more. Prefabs stay under one inactive object.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    // What each button of the current scene is wired to.
    public static readonly Dictionary<GameObject, (MonoBehaviour target, string method)> buttons = new Dictionary<GameObject, (MonoBehaviour, string)>();

    /// <summary>
    /// The button table is cleared first, so Click can reach only buttons of the scene being built;
    /// any other scene name builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        buttons.Clear();
        if (scene == "Homepage") Homepage();
        if (scene == "GamePlay") GamePlay();
    }

    static void Homepage()
    {
        // The name must stay "EventListener": the Android stub sends purchase and video-ad results
        // to the object found by that name.
        Go("EventListener", null).AddComponent<EventListener>();
        var garage = Add<GarageUI>("Garage", null);
        var home = Add<HomepageUI>("Homepage", null);
        home.garage = garage.transform;
        home.bgm = Add<AudioSource>("Bgm", home.transform);
        home.bgm.playOnAwake = home.bgm.loop = true;
        home.bgm.clip = new AudioClip { name = "bgm" };
        // Each of these buttons calls the same home.BtnClick, which receives the pressed button's
        // own object.
        foreach (var name in new[] { "Play", "Garage", "Rank", "Achievement", "Sound" })
            Button(name, home.transform, home);
        // The exit dialog starts at zero scale, so Visible hides it, and Cancel and OK cannot be
        // clicked until it is scaled up.
        home.exit = Hidden("Exit", home.transform);
        Button("Cancel", home.exit, home);
        Button("OK", home.exit, home);

        var g = garage.transform;
        // The garage starts at zero scale and stays unclickable until something scales it up.
        g.localScale = Vector3.zero;
        garage.menu = home.transform;
        garage.moto = Add<UISprite>("Moto", g);
        garage.left = Button("Left", g, garage).transform;
        garage.right = Button("Right", g, garage).transform;
        garage.name = Label("Name", g);
        garage.speed = Add<UIProgressBar>("SpeedBar", g);
        garage.speedValue = Label("Speed", g);
        garage.acceleration = Add<UIProgressBar>("AccelerationBar", g);
        garage.accelerationValue = Label("Acceleration", g);
        garage.scoreAdditon = Label("ScoreAddition", g);
        garage.unlock = Go("Unlock", g).transform;
        garage.unlockAttr = Go("UnlockAttr", garage.unlock).transform;
        garage.km = Label("Km", garage.unlockAttr, "Ride %%% km");
        garage.overTake = Label("OverTake", garage.unlockAttr, "Close overtakes %%%");
        garage.unlockMoney = Go("UnlockMoney", garage.unlock).transform;
        garage.money = Label("Money", garage.unlockMoney);
        // Buy is wired to BuyMoto instead of the default BtnClick.
        Button("Buy", garage.unlockMoney, garage, "BuyMoto");
        garage.start = Button("Start", g, garage);
        Button("Back", g, garage);
    }

    static void GamePlay()
    {
        var prefabs = Go("Prefabs", null);
        prefabs.SetActive(false);
        var p = prefabs.transform;

        var motoManger = Add<MotoManger>("MotoManger", null);
        // One moto prefab is built per MotoConfig entry, Moto1 to Moto6, so a moto index selects
        // both its stats and its prefab.
        motoManger.moto = new GameObject[MotoConfig.motoPropertys.Count];
        for (int i = 0; i < motoManger.moto.Length; i++)
        {
            var moto = Go("Moto" + (i + 1), p, "Player");
            // x 0.1 is the middle lane's x in ObstacleCarAI's lane table.
            moto.transform.localPosition = new Vector3(0.1f, 0, 0);
            Box(moto, new Vector3(0.5f, 1.5f, 2));
            moto.AddComponent<MotoControl>();
            motoManger.moto[i] = moto;
        }

        var roadManger = Add<RoadManger>("RoadManger", null);
        roadManger.gameObject.tag = "RoadManger";
        // Two road sets of five segments each, RoadA to RoadE, with RoadMove.index 0 to 4 inside
        // each set.
        roadManger.roadObject = new GameObject[2];
        for (int i = 0; i < roadManger.roadObject.Length; i++)
        {
            roadManger.roadObject[i] = Go("Road" + (i + 1), p);
            for (int j = 0; j < 5; j++)
            {
                var segment = Go("Road" + (char)('A' + j), roadManger.roadObject[i].transform);
                segment.AddComponent<RoadMove>().index = j;
                // at the end of the segment: the moto has just left it
                var trigger = Box(segment, new Vector3(20, 100, 2));
                // The trigger is 20 wide and 100 high, which covers every lane between x -2.4 and
                // 2.6 at any height.
                trigger.center = new Vector3(0, 0, 1210.8f);
                trigger.isTrigger = true;
            }
        }

        var obstruct = Add<ObstructManger>("ObstructManger", null);
        // All five cars share the same three textures.
        var colors = new[] { new Texture { name = "red" }, new Texture { name = "blue" }, new Texture { name = "white" } };
        // Car sizes are width, height and length; for example, the bus is 2.4 by 3 by 9.
        obstruct.smallCar = Car("SmallCar", p, new Vector3(1.6f, 1.5f, 4), colors);
        obstruct.smallCar2 = Car("SmallCar2", p, new Vector3(1.6f, 1.5f, 4), colors);
        obstruct.middleCar = Car("MiddleCar", p, new Vector3(1.8f, 1.8f, 5), colors);
        obstruct.middleCar2 = Car("MiddleCar2", p, new Vector3(1.8f, 1.8f, 5), colors);
        obstruct.bus = Car("Bus", p, new Vector3(2.4f, 3, 9), colors);

        var camera = Go("Main Camera", null);
        // Sits 7 behind and 3 above the origin, the 7 metres that ObstacleCarAI's restoreDistance
        // is measured against.
        camera.transform.localPosition = new Vector3(0, 3, -7);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>();
        camera.AddComponent<CameraScale>();
        camera.AddComponent<CameraSnake>();

        var sound = Add<EffectSound>("Sound", null);
        // MotoControl.Start finds EffectSound through the "Sound" tag, so this tag is required.
        sound.gameObject.tag = "Sound";
        sound.engineSource = Add<AudioSource>("Engine", sound.transform);
        sound.engineSource.clip = new AudioClip { name = "engine" };
        sound.engineSource.loop = true;
        sound.eventSource = new[] { Add<AudioSource>("Event1", sound.transform), Add<AudioSource>("Event2", sound.transform), Add<AudioSource>("Event3", sound.transform) };
        sound.addScore = new AudioClip { name = "add_score" };
        sound.limtOverTake = new AudioClip { name = "limit_overtake" };
        sound.crash = new AudioClip { name = "crash" };

        var ui = Add<GamePlayUI>("GamePlayUI", null);
        ui.info = Go("Info", ui.transform);
        var info = ui.info.transform;
        // Three floating score labels, each moving up 60 and fading to 0.
        var score = Label("Score", info).gameObject.AddComponent<ScoreUI>();
        score.scoreAnim = new GameObject[3];
        for (int i = 0; i < score.scoreAnim.Length; i++)
        {
            score.scoreAnim[i] = Label("ScoreAnim" + (i + 1), score.transform).gameObject;
            score.scoreAnim[i].AddComponent<TweenPosition>().to = new Vector3(0, 60, 0);
            score.scoreAnim[i].AddComponent<TweenAlpha>().to = 0;
        }
        Label("Distance", info).gameObject.AddComponent<DistanceUI>();
        Label("Speed", info).gameObject.AddComponent<SpeedUI>();
        Label("Gear", info).gameObject.AddComponent<GearUI>();
        var tachometer = Add<UISprite>("Tachometer", info);
        tachometer.spriteName = "tachometer";
        tachometer.gameObject.AddComponent<TachometerUI>();
        Label("Level", info).gameObject.AddComponent<LevelUI>();
        var tips = Add<TipsUI>("Tips", info);
        tips.limit = Hidden("Limit", tips.transform);
        Label("Num", tips.limit);
        tips.speedUp = Add<TweenPosition>("SpeedUp", tips.transform);
        tips.speedUp.gameObject.AddComponent<UISprite>().spriteName = "speed_up";
        tips.readyGo = Add<UISprite>("ReadyGo", tips.transform);
        // Disabled, so Visible hides ReadyGo until it is enabled again.
        tips.readyGo.enabled = false;
        Button("Pause", info, ui);

        ui.pause = Go("PausePanel", ui.transform);
        var pause = ui.pause.AddComponent<PauseUI>();
        // The pause buttons call ResumeGame, ReplayGame and Menu, each with a 0.3 second slide.
        pause.resume = Button("Resume", pause.transform, pause, "ResumeGame").gameObject.AddComponent<TweenPosition>();
        pause.replay = Button("PauseReplay", pause.transform, pause, "ReplayGame").gameObject.AddComponent<TweenPosition>();
        pause.menu = Button("PauseMenu", pause.transform, pause, "Menu").gameObject.AddComponent<TweenPosition>();
        pause.resume.duration = pause.replay.duration = pause.menu.duration = 0.3f;
        // The panel is deactivated only after its children are built.
        ui.pause.SetActive(false);

        // The save-me and game-over panels stay active but start at zero scale.
        var saveMe = Hidden("SaveMePanel", ui.transform);
        ui.saveMePlane = saveMe.gameObject;
        var saveMeUI = saveMe.gameObject.AddComponent<SaveMeUI>();
        Button("SaveMe", saveMe, saveMeUI, "SaveMe");
        Button("Close", saveMe, saveMeUI, "CloseSaveMe");

        var over = Hidden("GameOverPanel", ui.transform);
        ui.gameOver = over.gameObject;
        var gameOver = over.gameObject.AddComponent<GameOverUI>();
        gameOver.resultScore = Label("ResultScore", over);
        gameOver.bestScore = Label("BestScore", over);
        gameOver.totalMileage = Label("TotalMileage", over);
        gameOver.overTake = Label("OverTake", over);
        Add<UISprite>("Arrow", over).gameObject.AddComponent<Arrow>();
        Button("Replay", over, gameOver, "ReplayGame");
        Button("Menu", over, gameOver, "Menu");
        Button("Garage", over, gameOver, "Garage");
    }

    static Transform Car(string name, Transform parent, Vector3 size, Texture[] colors)
    {
        // The ObstacleCar tag is how MotoControl finds cars to score and crash into, and how Show
        // lists them.
        var car = Go(name, parent, "ObstacleCar");
        Box(car, size);
        var ai = car.AddComponent<ObstacleCarAI>();
        // The renderer added here is the one the car's AI holds as carMaterColor.
        ai.carMaterColor = car.AddComponent<Renderer>();
        ai.carColor = colors;
        return car.transform;
    }

    /// <summary>
    /// A null parent leaves the object at the root; the tag defaults to "Untagged".
    /// </summary>
    static GameObject Go(string name, Transform parent, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() => Go(name, parent).AddComponent<T>();

    /// <summary>
    /// A zero scale hides the object and all its children from Visible without deactivating them.
    /// </summary>
    static Transform Hidden(string name, Transform parent)
    {
        var t = Go(name, parent).transform;
        t.localScale = Vector3.zero;
        return t;
    }

    static UILabel Label(string name, Transform parent, string text = "")
    {
        var label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Registering another button for the same object replaces the earlier wiring; the default
    /// method is BtnClick.
    /// </summary>
    static UIButton Button(string name, Transform parent, MonoBehaviour target, string method = "BtnClick")
    {
        var button = Add<UIButton>(name, parent);
        buttons[button.gameObject] = (target, method);
        return button;
    }

    /// <summary>
    /// Only the size is set; the center stays at the object's own position.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 size)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }
}
