// The host's part: the game's scenes, never in the repository, built in code with the objects and fields its scripts use.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public static class Scenes
{
    /// <summary>
    /// Default build: 0 splash, 1 menu, 2 loading, 3 dinosaur level
    /// </summary>
    public static readonly Action[] Default = { Splash, Menu, Loading, Dino };

    /// <summary>
    /// Pony build: 0 pony level
    /// </summary>
    public static readonly Action[] Pony = { PonyLevel };

    static void Splash()
    {
        // Canvas returns a Transform, so .gameObject reaches the object that holds the script;
        // passing the script as parent then puts each element under that canvas.
        var loading = Canvas("splash").gameObject.AddComponent<StartLoading>();
        loading.backGround = Ui<Image>("background", loading);
        loading.loadingText = Text("loadingText", loading, "Loading...");
        loading.animSpeed = 0.005f;
        Make("uiResizer").AddComponent<UIResizer>();
        Make("ads").AddComponent<AdsManager>();
        Make("flurry").AddComponent<FlurryManager>();
    }

    static void Menu()
    {
        // Each button's listener is a method of this same Menu_1 instance, so clicks call back
        // into the script holding these references.
        var menu = Canvas("menu").gameObject.AddComponent<Menu_1>();
        menu.musicPlayer = Make("musicPlayer").AddComponent<AudioSource>();
        menu.logo = Ui<Image>("logo", menu);
        menu.start = Button("start", menu, menu.StartGame);
        menu.options = Button("options", menu, menu.Options);
        menu.quit = Button("quit", menu, menu.Quit);
        menu.optionPanel = Ui<Image>("optionPanel", menu);
        menu.musicLevel = Ui<Slider>("musicLevel", menu.optionPanel);
        menu.volumeText = Text("volumeText", menu.optionPanel, "Volume");
        menu.graphic = Ui<Toggle>("graphic", menu.optionPanel);
        menu.blur = Ui<Toggle>("blur", menu.optionPanel);
        menu.mute = Ui<Toggle>("mute", menu.optionPanel);
    }

    static void Loading()
    {
        var loading = Canvas("loading").gameObject.AddComponent<LoadGameScene>();
        loading.loadingText = Text("loadingText", loading, "Loading...");
        loading.loadBar = Ui<Slider>("loadBar", loading);
        loading.animSpeed = 0.005f;
        loading.clip = new AudioClip { name = "gameMusic" };
        loading.checkConnection = Ui<Image>("checkConnection", loading);
        Text("connectionText", loading.checkConnection, "No connection");
        // An Image has no click handling, so a Button is added to make the whole connection panel
        // call DisableCheckConnect when clicked.
        loading.checkConnection.gameObject.AddComponent<Button>().onClick.AddListener(loading.DisableCheckConnect);
    }

    static void Dino()
    {
        // Centred at y -0.5 with height 1, the box's top is at y 0 and it spans 0..100 in x and z,
        // the ground that the player at (50, 0, 50) stands on.
        var terrain = Make("terrain", null, 50, -0.5f, 50);
        Box(terrain, 100, 1, 100);
        terrain.AddComponent<TerrainPointer>();
        var player = Make("player", null, 50, 0, 50, "Player");
        var hero = player.AddComponent<CharController>();
        hero._health = 100;
        hero.introText = "Find mushrooms and survive!";
        player.AddComponent<Animator>();
        player.AddComponent<NavMeshAgent>().speed = 4;
        player.AddComponent<AICharacterControl>();
        // Lifting the 2-unit-tall box's centre by 1 makes it span y 0..2, from the player's feet
        // upward.
        Box(player, 1, 2, 1).center = new Vector3(0, 1, 0);
        Make("playerTarget");

        var dino = Make("dino", null, 80, 0, 80);
        var rex = dino.AddComponent<DinoCOntroller>();
        rex.speed = 3;
        rex.idleValue = rex.stateValue = rex.attackValue = 1;
        dino.AddComponent<EnemySight>();
        // Sphere always makes a trigger, so this 15-unit radius is an overlap zone around the
        // dinosaur, not a solid body.
        Sphere(dino, 15);
        dino.AddComponent<Animator>();
        dino.AddComponent<NavMeshAgent>();
        // Child coordinates are local: with the dinosaur unrotated at (80, 0, 80), bite sits at
        // (80, 1, 81.5), and it moves and turns with its parent.
        var bite = Make("bite", dino.transform, 0, 1, 1.5f);
        bite.AddComponent<HealthMinus>();
        Sphere(bite, 1);
        var brachio = Make("brachio", null, 20, 0, 20);
        brachio.AddComponent<BrachDinoCon>().speed = 1;
        brachio.AddComponent<Animator>();
        brachio.AddComponent<NavMeshAgent>();

        // Trigger boxes let the player walk into the mushrooms (tag Mush) and the bush (tag Hide);
        // the untagged rock below stays solid.
        Box(Make("mushroom1", null, 55, 1, 50, "Mush"), 2, 2, 2).isTrigger = true;
        Box(Make("mushroom2", null, 40, 1, 45, "Mush"), 2, 2, 2).isTrigger = true;
        Box(Make("bush", null, 60, 2, 40, "Hide"), 4, 4, 4).isTrigger = true;
        Box(Make("rock", null, 65, 3.5f, 36), 2, 4, 6);

        var rig = Make("cameraPivot").AddComponent<CameraController>();
        rig._target = player.transform;
        rig.minVerticalAngle = 5;
        rig.maxVerticalAngle = 60;
        // A child 20 units back along the pivot's local z, so turning the pivot swings the camera
        // around it.
        var camera = Make("camera", rig.transform, 0, 0, -20, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<OnCamera>();
        // Sphere makes triggers, so isTrigger is reset to give the camera a solid collider of
        // radius 0.5.
        Sphere(camera, 0.5f).isTrigger = false;

        var hud = Canvas("hud");
        hero._slider = Ui<Slider>("health", hud);
        var gameOver = Ui<Image>("gameOver", hud);
        Text("gameOverText", gameOver, "Game over");
        Button("mainMenu", gameOver, hero.MainMenu);
        Text("mushCounter", hud, "0");
        Text("findMush", hud, "You found a mushroom!");
        Button("collectMushrooms", hud, hero.CollectMushrooms);
        Text("pauseText", Ui<Image>("pausePanel", hud), "Paused");
        Button("pause", hud, hero.Pause);
        Text("startText", Ui<Image>("startPanel", hud), "");
        Ui<HealthAdd>("eat", hud);
        Ui<Toggle>("zoomIn", hud).onValueChanged.AddListener(rig.SetZoomIn);
        Ui<Toggle>("zoomOut", hud).onValueChanged.AddListener(rig.SetZoomOut);
    }

    static void PonyLevel()
    {
        var camera = Make("camera", null, 15, 20, 15, "MainCamera");
        // Placed 20 above the field centre and pitched 90 degrees, the camera looks straight down;
        // an orthographic size of 10 is half the view height, so 20 units are seen from top to
        // bottom.
        camera.transform.eulerAngles = new Vector3(90, 0, 0);
        var view = camera.AddComponent<Camera>();
        view.orthographic = true;
        view.orthographicSize = 10;
        // The 60 by 60 ground centred at (15, -0.5, 15) spans -15..45 in x and z, with its top at
        // y 0.
        Box(Make("ground", null, 15, -0.5f, 15), 60, 1, 60);
        Make("Farm", null, 15, 0, 6);
        Make("controller").AddComponent<GlobalController>();
        Dog("dog1", 10);
        Dog("dog2", 20);

        var hud = Canvas("hud");
        var ui = Text("counter", hud, "Pony: 0").gameObject.AddComponent<UI>();
        Text("timer", hud, "Time: 0").gameObject.AddComponent<Timer>();
        var bonus = Make("bonus");
        bonus.AddComponent<SpriteRenderer>();
        Box(bonus, 1.5f, 1, 1.5f).isTrigger = true;
        bonus.AddComponent<Bonus>().bonusesUI = Text("bonuses", hud, "Bonuses: 0").gameObject.AddComponent<BonusesUI>();

        // Instantiate copies the components and children the original has when it runs, including
        // the ponyModel child with its Animator.
        var pony = Make("pony");
        pony.AddComponent<NavMeshAgent>().speed = 1;
        Sphere(pony, 0.7f);
        Make("ponyModel", pony.transform).AddComponent<Animator>();
        pony.AddComponent<Pony>();
        var generator = Make("generator").AddComponent<PonyGenerator>();
        generator.ponyPrefab = Engine.Prefab(pony);
        generator.ponyNumbers = 8;
        generator._ui = ui;
        var restart = generator.gameObject.AddComponent<Restart>();
        var panel = Ui<Image>("restartPanel", hud);
        // The panel's GameObject is passed rather than its Image, so the script holds the object
        // that carries the panel and its children.
        restart.restartPanel = panel.gameObject;
        restart.score = Text("score", panel, "");
        Button("restart", panel, restart.RestartLevel);
    }

    /// <summary>
    /// A dog the player steers, with its marker and a grid of six points that its ponies follow
    /// </summary>
    static void Dog(string name, float x)
    {
        // Both dogs carry the Player tag, so FindGameObjectWithTag returns whichever active one
        // comes first.
        var dog = Make(name, null, x, 0, 8, "Player");
        dog.AddComponent<NavMeshAgent>().speed = 4;
        Box(dog, 1, 2, 1).center = new Vector3(0, 1, 0);
        var item = dog.AddComponent<ControlledItem>();
        item._cMarker = Make(name + "Marker", dog.transform, 0, 2, 0);
        // The grid has no parent, so it sits at the origin in world space and does not follow the
        // dog on its own.
        item._grid = Make(name + "Grid").transform;
        for (var i = 0; i < 6; i++)
        {
            // The points form two rows of three: i % 3 gives an x of -1.5, 0 or 1.5, and integer i
            // / 3 gives a z of -1.5 or -3; for example, i = 4 lands at (0, 0, -3).
            item.gridPoints.Add(Make(name + "Point" + i, item._grid, i % 3 * 1.5f - 1.5f, 0, -1.5f - i / 3 * 1.5f).transform);
        }
    }

    /// <summary>
    /// SetParent runs before localPosition is set, so x, y and z are relative to the parent, or
    /// world coordinates when parent is null.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent);
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    static BoxCollider Box(GameObject gameObject, float x, float y, float z)
    {
        var box = gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    static SphereCollider Sphere(GameObject gameObject, float radius)
    {
        var sphere = gameObject.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = true;
        return sphere;
    }

    static Transform Canvas(string name) => new GameObject(name, typeof(RectTransform)).transform;

    static T Ui<T>(string name, Component parent) where T : Component
    {
        // The RectTransform is asked for explicitly, which makes Show report these elements by
        // anchored position and size.
        var element = new GameObject(name, typeof(RectTransform), typeof(T));
        element.transform.SetParent(parent.transform);
        return element.GetComponent<T>();
    }

    static Text Text(string name, Component parent, string text)
    {
        var element = Ui<Text>(name, parent);
        element.text = text;
        return element;
    }

    static Button Button(string name, Component parent, UnityAction action)
    {
        var button = Ui<Button>(name, parent);
        button.onClick.AddListener(action);
        return button;
    }
}
