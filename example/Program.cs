// The start: it does the engine's part. It builds the game's scenes in build order on the stand-in
// engine, with the scripts' public fields set as an inspector would and blank objects where art
// would be, starts at scene 0 and takes commands from standard input, one a line:
// wait SECONDS, tap NAME, key Escape, load SCENE, level NAME, tag NAME TAG, show.
using System;
using System.Globalization;
using MadLevelManager;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// X of the last Placed object: each Placed adds 2 first, so spots run 2, 4, 6 across all
    /// scenes, and with the half-unit hit square of Physics2D.Holds no two placed objects share a
    /// tap point.
    /// </summary>
    static float slot;

    public static void Main()
    {
        // Scene 0 is built before the first command; the loop ends when standard input ends and
        // ReadLine gives null.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line.Trim());
    }

    public static void Start()
    {
        // Reset must come first, as it makes the scene and object lists that AddScene and the
        // scene builders fill.
        Engine.Reset(typeof(logo).Assembly);
        MadLevel.levelNames = new[] { "Level 1", "Level 2", "Level 3", "Level 4" };
        MadLevel.currentLevelName = MadLevel.levelNames[0];
        // The order of AddScene is the build order: logo 0, SplashScene 1, Store 2, MENU 3, Help
        // 4, levelScene 5, found again by name in Engine.Load.
        Engine.AddScene("logo", Logo);
        Engine.AddScene("SplashScene", Splash);
        Engine.AddScene("Store", () => { Camera(); Store(true); });
        Engine.AddScene("MENU", Menu);
        Engine.AddScene("Help", Help);
        Engine.AddScene("levelScene", Level);
        // Load builds the objects at once; their Awake and Start run only on the first frame a
        // later command drives.
        Engine.Load("logo");
    }

    public static void Command(string line)
    {
        // At most two parts, so the rest keeps its spaces: "tag clock freeze store_buy" gives
        // "tag" and "clock freeze store_buy".
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            // Invariant culture so "0.5" reads the same under any locale; Engine.Wait turns "wait
            // 1" into 10 frames of 0.1 s.
            case "wait": Engine.Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "tap": Engine.Tap(rest); break;
            // Parsed by enum name, so "key Escape" is the only accepted form here.
            case "key": Engine.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
            case "load": Engine.Load(rest); break;
            // The level name is set before the load because Level reads it while building, to
            // choose the fourth level's tutorial.
            case "level": MadLevel.currentLevelName = rest; Engine.Load("levelScene"); break;
            case "tag":
                // The last space splits, so the object name may hold spaces and the tag may not;
                // the rest must contain a space and name an active object.
                int space = rest.LastIndexOf(' ');
                GameObject.Find(rest.Substring(0, space)).tag = rest.Substring(space + 1);
                break;
            case "show": Show(); break;
            case "": break;
            default: Console.WriteLine("Unknown command: " + line); break;
        }
    }

    /// <summary>
    /// Lists active objects in creation order, with a TextMesh text taking precedence over a
    /// GUIText text.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("-- " + Application.loadedLevelName);
        foreach (GameObject o in Engine.objects)
        {
            if (!o.activeSelf) continue;
            TextMesh mesh = o.GetComponent<TextMesh>();
            GUIText text = o.GetComponent<GUIText>();
            Console.WriteLine(o.name + (mesh != null ? ": " + mesh.text : text != null ? ": " + text.text : ""));
        }
    }

    static void Logo()
    {
        Camera();
        Blank("logo").AddComponent<logo>();
    }

    static void Splash()
    {
        Camera();
        GameObject audio = Blank("Audio");
        SfxPlayer sfx = audio.AddComponent<SfxPlayer>();
        sfx.AudioSourceCacheSize = 4;
        sfx.buttonTap = Clip("buttonTap");
        MusicPlayer music = audio.AddComponent<MusicPlayer>();
        music.size = 2;
        music.GameBG = Clip("GameBG");
        audio.AddComponent<Prefences>();

        splashScrren splash = Blank("Splash").AddComponent<splashScrren>();
        splash.char_0 = Blank("char_0");
        splash.char_1 = Blank("char_1");
        splash.main3 = Blank("main3");
        splash.Title = Blank("Title");
    }

    static void Menu()
    {
        Camera();
        menuTest menu = Blank("Menu").AddComponent<menuTest>();
        menu.userFeedBack_Text = Blank("userFeedBack_Text").AddComponent<GUIText>();
        // These are Placed without a collider, since GUITexture.HitTest checks only the object's
        // position square.
        menu.signned_in = Placed("signned_in").AddComponent<GUITexture>();
        menu.signned_out = Placed("signned_out").AddComponent<GUITexture>();
        menu.showLeaderBoard = Placed("showLeaderBoard").AddComponent<GUITexture>();
        menu.showAchivments = Placed("showAchivments").AddComponent<GUITexture>();
        menu.playButton = Placed("playButton").AddComponent<GUITexture>();
    }

    static void Help()
    {
        Camera();
        helpManager help = Blank("Help").AddComponent<helpManager>();
        help.First = Blank("First");
        // Only the first help page starts active; the later ones are built hidden.
        help.Second = Blank("Second", false);
        help.Third = Blank("Third", false);
        help.Fourth = Blank("Fourth", false);
        help.Fifth = Blank("Fifth", false);
        Button("Help_Next");
        Button("Help_Back");
        Button("Help_Finish");
    }

    /// <summary>The store: its own scene with the first page shown, or hidden over a level.</summary>
    static StoreManager Store(bool shown)
    {
        // With shown false every page is hidden; the store is returned so Level can reuse its
        // clock freeze page.
        StoreManager store = Blank("Store").AddComponent<StoreManager>();
        store.clockFreeze = Blank("clock freeze", shown);
        store.EnemiesFreeze = Blank("enemies freeze", false);
        store.superPower = Blank("super power", false);
        store.lifeGain = Blank("life gain", false);
        // Fills lifeGain_Health_0 to lifeGain_Health_5 by reflection.
        Icons(store, "lifeGain_Health_");
        store.clockText = Blank("clockText").AddComponent<GUIText>();
        store.FaceBook = Blank("FaceBook");
        store.FaceBook.AddComponent<FaceBookManager>();
        foreach (string tag in new[] { "store_left", "store_right", "store_buy", "store_back", "store_fb" })
            Button(tag);
        return store;
    }

    static void Level()
    {
        Camera();
        UIRootManger ui = Blank("UI Root").AddComponent<UIRootManger>();
        // The level carries a hidden store whose clock freeze page doubles as the pause screen.
        ui.PauseScreen = Store(false).clockFreeze;
        ui.VictroyScreen = Blank("VictroyScreen", false);
        ui.DefeatScreen = Blank("DefeatScreen", false);
        ui.WinOneStar = Blank("WinOneStar", false);
        ui.WinTwoStar = Blank("WinTwoStar", false);
        ui.WinThreeStar = Blank("WinThreeStar", false);
        Icons(ui, "Win_Health_");
        Icons(ui, "lose_Health_");
        // TimeUpdate parses this "60" in its Start, so the clock runs 600 frames of 0.1 s at time
        // scale 1.
        ui.TimeTextMesh = Label("Clock", "60");
        ui.TimeTextMesh.gameObject.AddComponent<TimeUpdate>();
        Button("Pause_Button");
        Button("Restart_Button");
        ui.enemy_freeze = Button("other_freeze");
        ui.time_freeze = Button("time_freeze");
        ui.Super_Power = Button("superPower");

        Icons(Blank("Lives").AddComponent<levelHealthManager>(), "Health_");
        GameObject viruses = Blank("Viruses");
        viruses.AddComponent<OtherAI>();
        viruses.AddComponent<SpecialPower>();
        viruses.AddComponent<VirusPackage>();

        Circle("player", "10").AddComponent<spriteChanger>();
        Circle("other", "5");
        Circle("sec_other", "5");
        Circle("the_other", "5");
        Circle("free", "3");

        // Only the fourth name, "Level 4", gets the tutorial objects.
        if (MadLevel.currentLevelName == MadLevel.levelNames[3])
        {
            level4Tutorial hint = Blank("Tutorial").AddComponent<level4Tutorial>();
            hint.handMovement = Blank("handMovement");
            hint.textTutorial = Blank("textTutorial");
        }
    }

    static GameObject Circle(string tag, string number)
    {
        // The object is both labelled and tagged with the same string, so tag lookups and Show
        // both find it by that name.
        GameObject circle = Label(tag, number).gameObject;
        circle.tag = tag;
        numberSet numbers = circle.AddComponent<numberSet>();
        // All three numberSet fields point at the one circle object.
        numbers.GUIGameObject = numbers.Num_Circle = numbers.Circle = circle;
        return circle;
    }

    static void Camera()
    {
        // Camera.main takes the first active object with a Camera, so each scene makes its own.
        Blank("Main Camera").AddComponent<Camera>();
    }

    static GameObject Blank(string name, bool active = true)
    {
        // The constructor registers the object in Engine.objects, so a scene load can remove it.
        GameObject o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    /// <summary>An object at a spot of its own, so that a tap on it hits it alone.</summary>
    static GameObject Placed(string name)
    {
        GameObject o = Blank(name);
        // y of -10 keeps placed objects away from the blank ones, which stay at the origin.
        o.transform.position = new Vector3(slot += 2, -10, 0);
        return o;
    }

    static GameObject Button(string tag)
    {
        GameObject button = Placed(tag);
        button.tag = tag;
        // The collider is what Physics2D.Raycast returns for a tap on this spot.
        button.AddComponent<Collider2D>();
        return button;
    }

    static TextMesh Label(string name, string text)
    {
        TextMesh label = Blank(name).AddComponent<TextMesh>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name)
    {
        // The name only appears in the audio log lines.
        return new AudioClip { name = name };
    }

    /// <summary>Six hidden life icons, set on the script's fields PREFIX0 to PREFIX5.</summary>
    static void Icons(Component script, string prefix)
    {
        // The script must have public fields prefix0 to prefix5; a missing one leaves GetField
        // returning null.
        for (int i = 0; i < 6; i++)
            script.GetType().GetField(prefix + i).SetValue(script, Blank(prefix + i, false));
    }
}
