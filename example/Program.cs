// The start: plays the part of Unity, the host, for the scripts in src/. It builds the scenes in code (Unity
// would load them from scene files), registers them as levels, runs the frames and turns typed commands into
// input. Art is blank: textures and clips are named objects with no pixels or samples.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Builds level 0 first, so the main menu exists before the first typed command is run.
        Start();
        string line;
        // The loop ends when Application.Quit sets Frame.HasQuit or when standard input ends,
        // since ReadLine then returns null.
        while (!Frame.HasQuit && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    public static void Start()
    {
        // Clears every object, coroutine, input value and the clock, so calling Start again begins
        // a fresh game instead of adding to the old one.
        Frame.Reset();
        Frame.RegisterLevel(0, "MainMenu", BuildMainMenu);
        Frame.RegisterLevel(1, "PauseMenu", BuildPauseMenu);
        Frame.RegisterLevel(2, "Game", BuildGame);
        // LoadLevel only records PendingLevel; the Flush below builds the level at once, so it
        // does not wait until the first Step.
        Application.LoadLevel(0);
        Frame.Flush();
    }

    public static void Execute(string line)
    {
        // A limit of two pieces keeps everything after the first space as one argument, so "click
        // 10 20" gives the argument "10 20" and control text containing spaces stays whole. An
        // empty line gives the word "" and falls through to the help text.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Converts seconds to frames at 60 a second, so "wait 1.5" runs 90 Steps. The
                // invariant culture makes "1.5" parse the same way in every locale.
                Frames(float.Parse(arg, CultureInfo.InvariantCulture) * 60);
                break;
            case "click":
                if (!PointAt(arg))
                    break;
                // The mouse is held down for exactly one Step, so GUI controls and
                // Input.GetMouseButtonDown see the click in one OnGUI/Update pass only. The Step
                // after it has the mouse up, so Frame.Drawn ends up showing the controls after the
                // click, including any level the click loaded.
                Frame.MouseDown = true;
                Frames(1);
                Frame.MouseDown = false;
                Frames(1);
                break;
            case "hover":
                // One Step lets OnGUI run with the mouse over the control, which sets GUI.tooltip.
                if (PointAt(arg))
                    Frames(1);
                break;
            case "press":
                // The named button is down for one Step only, so Input.GetButtonDown("Pause") in
                // MenuManager fires once per "press Pause".
                Frame.Button = arg;
                Frames(1);
                Frame.Button = null;
                Frames(1);
                break;
            case "mic":
                // The level stays set until the next mic command; the microphone clip hands it
                // back as every sample.
                Frame.MicLevel = float.Parse(arg, CultureInfo.InvariantCulture);
                break;
            case "throw":
                // Only the Game level builds objects named Wall and Stone, so in the menus this
                // command does nothing. The typed speed becomes the x of the vector passed to
                // Collision.
                GameObject wall = GameObject.Find("Wall");
                GameObject stone = GameObject.Find("Stone");
                if (wall && stone)
                    Frame.Collide(wall,
                        new Collision(stone, new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0), wall.transform.position));
                break;
            case "show":
                // Lists the controls of the last OnGUI pass, then each GUI texture whose alpha is
                // above zero. Alpha is printed to at most two decimals, so 0.5 prints as "0.5".
                foreach (var control in Frame.Drawn)
                    Console.WriteLine(control.Text + " " + control.Rect);
                foreach (GameObject go in Frame.Objects)
                {
                    GUITexture texture = go.GetComponent<GUITexture>();
                    if (texture && texture.color.a > 0)
                        Console.WriteLine(go.name + " " + texture.color.a.ToString("0.##", CultureInfo.InvariantCulture));
                }
                break;
            default:
                Console.WriteLine("Commands: wait S, click TEXT, click X Y, hover TEXT, press NAME, mic LEVEL, throw SPEED, show");
                break;
        }
    }

    static void Frames(float count)
    {
        // The frame count is rounded, so "wait 0.01" gives 0.6 and runs one Step. The loop also
        // stops early once a Step has quit the game.
        for (int i = 0; i < Math.Round(count) && !Frame.HasQuit; i++)
            Frame.Step();
    }

    /// <summary>Puts the mouse on a point, or on the middle of the control last drawn with that text or style.</summary>
    static bool PointAt(string target)
    {
        string[] xy = target.Split(' ');
        if (xy.Length == 2 && float.TryParse(xy[0], out Frame.MouseX) && float.TryParse(xy[1], out Frame.MouseY))
            return true;
        // The last matching entry is the control drawn latest in the pass, so it wins when two
        // controls share a text. Controls without text are recorded under their style name and can
        // be matched by that name.
        int i = Frame.Drawn.FindLastIndex(c => c.Text == target);
        if (i < 0)
        {
            Console.WriteLine("No control " + target);
            return false;
        }
        Rect r = Frame.Drawn[i].Rect;
        // Aims at the centre of the rect; a rect at (10, 20) sized 200 by 30 gives the point (110,
        // 35).
        Frame.MouseX = r.x + r.width / 2;
        Frame.MouseY = r.y + r.height / 2;
        return true;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // Parenting matters: a level load kills only root objects without DontDestroyOnLoad, and
        // killing an object kills its children. A child therefore goes with its root.
        go.transform.parent = parent.transform;
        return go;
    }

    static GUITexture Texture(string name, GameObject parent)
    {
        return Child(name, parent).AddComponent<GUITexture>();
    }

    /// <summary>The menu, its textures and its collection panel, as the main menu and the pause menu share them.</summary>
    static MainMenu Menu(GameObject root)
    {
        MainMenu menu = root.AddComponent<MainMenu>();
        GameObject panel = Child("CollectionPanel", root);
        // The AudioSource must share the panel's object, because CollectionMenu plays its logs
        // through that object's audio.
        panel.AddComponent<AudioSource>();
        CollectionMenu logs = panel.AddComponent<CollectionMenu>();
        logs.AudioLogs = new AudioClip[8];
        // Eight 30-second clips named Log1 to Log8, so ActivateLog accepts ids 0 to 7.
        for (int i = 0; i < 8; i++)
            logs.AudioLogs[i] = new AudioClip("Log" + (i + 1), 30);
        menu.splashArray = new[] { Texture("Splash1", root), Texture("Splash2", root), Texture("MenuLogo", root), Texture("PauseLogo", root) };
        menu.imgArray = new[] { Texture("HowToPlay", root), Texture("Credits", root), Texture("Collection", panel) };
        menu.collectionArray = new[] { Texture("CollectionFrame", root) };
        menu.blackOverlay = Texture("BlackOverlay", root);
        // Starts fully transparent, unlike a new GUITexture's 0.5 alpha, so "show" lists the
        // overlay only once something raises its alpha.
        menu.blackOverlay.color = new Color(0, 0, 0, 0);
        menu.HoverClip = new AudioClip("Hover", 0.5f);
        menu.ClickClip = new AudioClip("Click", 0.5f);
        menu.widthPlay = menu.widthResume = menu.widthRestart = menu.widthReturn = menu.widthCalib = 200;
        menu.widthAudioLogs = menu.widthHowTo = menu.widthOptions = menu.widthCredits = menu.widthQuit = 200;
        menu.buttonHeight = 30;
        menu.widthOffset = 20;
        menu.heightOffset = 220;
        return menu;
    }

    static void BuildMainMenu()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 1, -10);
        camera.AddComponent<Camera>();
        MainMenu menu = Menu(camera);
        menu.RotateValToCalib = 90;
        // The looping lights sound sits on an object of its own. SoundEffectPlayer starts it from
        // its Start, so it plays on the first Step.
        AudioSource lights = new GameObject("Lights").AddComponent<AudioSource>();
        lights.clip = new AudioClip("Lights", 10);
        lights.volume = 0.8f;
        menu.lightsPlayer = lights.gameObject.AddComponent<SoundEffectPlayer>();
        GameObject calibrate = new GameObject("CalibrateMic");
        calibrate.AddComponent<CalibrateMic>();
        // A Renderer on a child of CalibrateMic's object, which SetVisibleState switches through
        // GetComponentsInChildren.
        Child("MicDisplay", calibrate).AddComponent<Renderer>();
        new GameObject("CalibUI").AddComponent<CalibMainMenuUI>();
        // CalibrateMic finds this controller with FindObjectOfType in its Start. That runs on the
        // first Step, after the whole level is built, so the order of creation here does not
        // matter.
        new GameObject("Microphone").AddComponent<MicrophoneController>();
        MainMenuSceneScript scene = new GameObject("MenuScene").AddComponent<MainMenuSceneScript>();
        scene.Enemy1 = Child("Enemy1", scene.gameObject);
        scene.Enemy2 = Child("Enemy2", scene.gameObject);
        Child("Enemy1Mesh", scene.Enemy1).AddComponent<SkinnedMeshRenderer>();
        Child("Enemy2Mesh", scene.Enemy2).AddComponent<SkinnedMeshRenderer>();
    }

    static void BuildPauseMenu()
    {
        // MenuManager.DeactivatePauseMenu finds this root by the name "PauseMenu" and destroys it,
        // and its children go with it.
        GameObject root = new GameObject("PauseMenu");
        Menu(root).isMainMenu = false;
        Child("CalibrateMic", root).AddComponent<CalibrateMic>();
        Child("RawMicAnalyse", root).AddComponent<RawMicAnalyse>().enabled = false;
        Child("CalibUI", root).AddComponent<CalibMainMenuUI>();
    }

    static void BuildGame()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        // Awake runs inside AddComponent, so the player is already Instance and kept across loads
        // before its position is set. Reloading Game makes a second player, which destroys itself.
        new GameObject("_GamePlayer").AddComponent<PlayerLogic>().transform.position = new Vector3(3, 1, 4);
        new GameObject("MenuManager").AddComponent<MenuManager>();
        // The clips follow the MaterialType order Wood, Metal, Stone, because PlaySoundOfTypeAtPos
        // indexes the array by (int)type.
        new GameObject("_ContactManager").AddComponent<ContactSoundManager>().ContactSounds =
            new[] { new AudioClip("Wood", 1), new AudioClip("Metal", 1), new AudioClip("Stone", 1) };
        MaterialTypeObject wall = new GameObject("Wall").AddComponent<MaterialTypeObject>();
        // Metal is index 1, so a hit on the wall plays the clip named "Metal".
        wall.ObjectMaterial = MaterialType.Metal;
        wall.transform.position = new Vector3(0, 1, 5);
        new GameObject("Stone").AddComponent<EchoThrown>();
    }
}
