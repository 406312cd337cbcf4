using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using uTools;

/// <summary>
/// The game's scenes, in build order, and its prefabs: objects made and wired field by field as the
/// engine's scene files would be; the engine stand-in sends Awake only once a scene is built.
/// </summary>
public static class Scenes
{
    public static void Setup()
    {
        EngineHost.AddScene("Main", MainScene);
        EngineHost.AddScene("Game", GameScene);
        EngineHost.AddScene("Multi", MultiScene);
        EngineHost.AddPrefab("Prefub/AudioManager", () => Add<AudioManager>("AudioManager").gameObject);
        EngineHost.AddPrefab("Prefub/ADStore", () => {
            GameObject store = Make("ADStore");
            store.AddComponent<IAPController>();
            store.AddComponent<IntertitialADController>();
            store.AddComponent<IADBannerController>();
            store.AddComponent<IGPlayController>();
            store.AddComponent<ITapJoyController>();
            return store;
        });
    }

    static void MainScene()
    {
        Sound("music", SoundType.Music);
        var ui = Add<UIMainController>("UI");
        ui.MainAnimationController = Animated(Make("Menu"));
        ui.BodyAnimationController = Animated(Make("Body"));

        GameObject loader = Make("Loader", null, false);
        ui.Loader = loader.AddComponent<UILoader>();
        ui.LoaderAnimationController = Animated(loader);
        ui.Loader.MainAnimationController = ui.MainAnimationController;
        ui.Loader.LoaderFillImage = Add<Image>("LoaderFill", loader);

        GameObject panel = Make("Settings", null, false);
        UIAnimationController panelAnimation = Animated(panel);
        var settings = panel.AddComponent<UISettingController>();
        settings.MusicToggle = Add<Toggle>("MusicToggle", panel);
        settings.MusicToggle.onValueChanged.AddListener(isOn => settings.OnChangeMusic());
        settings.SoundToggle = Add<Toggle>("SoundToggle", panel);
        settings.SoundToggle.onValueChanged.AddListener(isOn => settings.OnChangeSFX());
        settings.GameCounts = Add<Text>("Games", panel);
        settings.TotalLoops = Add<Text>("TotalLoops", panel);
        settings.AvarageScore = Add<Text>("Average", panel);
        settings.BestScore = Add<Text>("Best", panel);
        Button("Restore", settings.Restore, panel);
        Button("SettingsBack", ui.Back, panel);

        Button("Single", ui.SinglePlay);
        Button("VS", ui.VSPlay);
        Button("Setting", () => ui.OnChangeWindow(panelAnimation));
        Button("LeaderBoard", ui.OnLeaderBoard);
        Button("Heart", ui.OnHeart);
        Button("NoAds", ui.PrchaseADRemoval);
    }

    static void GameScene()
    {
        Image background = Add<Image>("Background");
        var ring = Add<UICircle>("Ring");
        ring.fill = false;
        ring.fillPercent = 100;
        ring.rectTransform.sizeDelta = new Vector2(600f, 600f);

        var main = Add<MainGameController>("Main");
        main.EvilCircle = Make("Evils");
        GameController controller = Side("", main, true, false);

        UIGameController ui = SideUI("", controller);
        ui.BackgroundImage = background;
        ui.BestScore = Add<Text>("BestLabel");
        Animated(ui.BestScore.gameObject);
        ui.BestScoreValue = Add<Text>("Best");
        Animated(ui.BestScoreValue.gameObject);
        ui.FadeController = Animated(Make("Fade"));

        Sound("flag", SoundType.Sound);
        Button("Back", ui.Back);
    }

    static void MultiScene()
    {
        var main = Add<MainGameController>("Main");
        main.EvilCircle = Make("Evils");
        var multi = Add<MultiController>("Multi");
        multi.controller1 = Side("First", main, false, false);
        multi.controller2 = Side("Second", main, false, true);
        multi.ui1 = SideUI("First", multi.controller1);
        multi.ui1.NoInit = true;
        multi.ui2 = SideUI("Second", multi.controller2);
        Button("Back", main.Back);
    }

    // One player's side of the ring: its GameController, the placed player (turned 180 degrees on
    // the reversed side) and the inactive prototypes that new pluckies are copied from.
    static GameController Side(string name, MainGameController main, bool single, bool reverse)
    {
        var controller = Add<GameController>(name + "Controller");
        controller.mainController = main;
        controller.Single = single;
        controller.Reverse = reverse;
        controller.RootForEvil = main.EvilCircle;
        controller.RootForPlucky = Make(name + "Pluckies");
        controller.PrototypePlucky = Plucky(name + "PluckyPrototype", null, controller, false).gameObject;
        controller.PrototypePlucky.SetActive(false);
        controller.PrototypeEvilPlucky = Plucky(name + "EvilPrototype", null, controller, true).gameObject;
        controller.PrototypeEvilPlucky.SetActive(false);

        RootPluckyController player = Plucky(name + "Plucky", controller.RootForPlucky, controller, false);
        player.controller.Reversed = reverse;
        player.controller.ReverseAnimation = reverse;
        player.transform.eulerAngles = new Vector3(0f, 0f, reverse ? 180f : 0f);
        controller._plController = player.controller;
        return controller;
    }

    static UIGameController SideUI(string name, GameController controller)
    {
        var ui = Add<UIGameController>(name + "UI");
        ui.Controller = controller;
        ui.Notify = Add<Text>(name + "Notify");
        ui.NotificationText = Add<Text>(name + "Score");
        return ui;
    }

    // A plucky's root turns round the ring's centre and holds the runner and the art.
    static RootPluckyController Plucky(string name, GameObject parent, GameController controller, bool evil)
    {
        var root = Add<RootPluckyController>(name, parent);
        root.controller = root.gameObject.AddComponent<PluckyController>();
        root.controller.controller = controller;
        root.controller.IsEvil = evil;
        root.PluckySource = Add<Image>(name + "Art", root.gameObject).gameObject;
        return root;
    }

    // A UI element played in and out by a scale tween.
    static UIAnimationController Animated(GameObject go)
    {
        var tween = go.AddComponent<uTweenScale>();
        tween.duration = 0.3f;
        var animation = go.AddComponent<UIAnimationController>();
        animation.TweenerComponent = tween;
        return animation;
    }

    static void Sound(string name, SoundType type)
    {
        var entity = Add<AudioSourceEntity>(name);
        entity.gameObject.AddComponent<AudioSource>();
        entity.AudioName = name;
        entity.CurrentType = type;
    }

    static void Button(string name, UnityAction onClick, GameObject parent = null)
    {
        Add<Button>(name, parent).onClick.AddListener(onClick);
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.SetActive(active);
        return go;
    }
}
