// The start: builds in code what each scene would hold, registers it by name with the engine's
// stand-in, and plays the game from the splash as the engine and a player would. Its arguments are
// the player's drags in the level, each the ground point "x,z" where the mouse is held and let go.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Example
{
    public const float FrameTime = 0.02f;
    public static readonly string[] Screens = { "Init", "Menu", "Level", "Play", "Settings", "Credits" };
    public static readonly string[] Titles = { "TitleMove", "TitleRotate", "TitleScale", "TitleShake", "TitlePunch" };
    static string scene;

    public static void Register()
    {
        Engine.Scenes["Splash"] = () => new GameObject("Splash").AddComponent<SplashScreen>();
        Engine.Scenes["LevelScreen"] = LevelScreen;
        foreach (string level in new[] { "Level1", "Level2", "Level3", "Level4" })
            Engine.Scenes[level] = Level;
    }

    static void LevelScreen()
    {
        new GameObject("StateMachine").AddComponent<StateMachine>().ProcessList = new List<Process>
        {
            Menu<StateInit>(Screens[0], StateMachine.STATE.INIT),
            Menu<StateMenu>(Screens[1], StateMachine.STATE.MENU),
            Menu<StateLevel>(Screens[2], StateMachine.STATE.LEVEL),
            Menu<StatePlay>(Screens[3], StateMachine.STATE.PLAY),
            Menu<StateSettings>(Screens[4], StateMachine.STATE.SETTINGS),
            Menu<StateCredits>(Screens[5], StateMachine.STATE.CREDITS),
        };
        new GameObject("LevelButtons").AddComponent<NewBehaviourScript>().animator = new GameObject("Transition").AddComponent<Animator>();
        new GameObject(Titles[0]).AddComponent<MoveMe>();
        new GameObject(Titles[1]).AddComponent<RotateMe>();
        new GameObject(Titles[2]).AddComponent<ScaleMe>();
        new GameObject(Titles[3]).AddComponent<ShakeMe>();
        new GameObject(Titles[4]).AddComponent<PunchMe>();
    }

    static T Menu<T>(string name, StateMachine.STATE state) where T : Process, new()
    {
        GameObject screen = new GameObject(name);
        screen.AddComponent<Canvas>();
        T process = screen.AddComponent<T>();
        process.State = state;
        return process;
    }

    // The drag box runs from BorneMax (-2, -2) to BorneMin (2, -6); the ring waits at Origin (0, -3)
    // and the white first piece stands between two black ones at z = 4.
    static void Level()
    {
        Material black = new Material { name = "Black" }, white = new Material { name = "White" };
        GameObject manager = Place("LevelManager", 0, 0), ring = Sphere("Ring", 0, -3, "Pawn", white);
        LevelManager level = manager.AddComponent<LevelManager>();
        level.MainCamera = Place("Main Camera", 0, 0).AddComponent<Camera>();
        level.MainCamera.transform.position = new Vector3(0, 10, 0);
        level.GroundCollider = Place("Ground", 0, 0).AddComponent<Collider>();
        level.BorneMin = Place("BorneMin", 2, -6);
        level.BorneMax = Place("BorneMax", -2, -2);
        level.RingBehaviourGO = ring;
        level.Score = Place("Score", 0, 0).AddComponent<TextMeshProUGUI>();
        level.LaunchMaxAmount = 3;

        ring.AddComponent<Rigidbody>().drag = 1;
        RingBehaviour behaviour = ring.AddComponent<RingBehaviour>();
        behaviour.GameManagerGO = manager;
        behaviour.LaunchPivot = Place("LaunchPivot", 0, -1);
        behaviour.Origin = Place("Origin", 0, -3);
        behaviour.BlackMT = black;
        behaviour.WhiteMT = white;
        behaviour.lineRenderer = Place("AimLine", 0, 0).AddComponent<LineRenderer>();
        behaviour.LinePoints = 2;
        behaviour.RingVelocity = 4;
        behaviour.ClampMin = -3;
        behaviour.ClampMax = 3;
        behaviour.MinResetSpeed = 0.5f;

        List<GameObject> pieces = new List<GameObject> { Piece("Piece1", 0, white, black, white), Piece("Piece2", -2, black, black, white), Piece("Piece3", 2, black, black, white) };
        Sphere("BlackZone", -1.5f, 1, "BlackZone", null).GetComponent<SphereCollider>().isTrigger = true;
        Sphere("WhiteZone", 1.5f, 1, "WhiteZone", null).GetComponent<SphereCollider>().isTrigger = true;

        GameObject band = Place("Band", 0, -2);
        band.AddComponent<LineRenderer>();
        ElasticScript elastic = band.AddComponent<ElasticScript>();
        elastic.VertexPosition = new List<GameObject> { Place("LeftPost", -2.5f, -2), ring, Place("RightPost", 2.5f, -2) };
        elastic.LimitMax = Place("LimitMax", 0, 0);

        GameObject result = Place("Result", 0, 0);
        result.AddComponent<Animator>();
        ResultScreen screen = result.AddComponent<ResultScreen>();
        screen.canvasGroup = result.AddComponent<CanvasGroup>();
        screen.canvasGroup.interactable = false;
        screen.PlayablesList = pieces;
        screen.gameManagerGO = manager;
        screen.LaunchRing = ring;
        result.AddComponent<GameManager>();
    }

    static GameObject Place(string name, float x, float z)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, 0, z);
        return placed;
    }

    static GameObject Sphere(string name, float x, float z, string tag, Material material)
    {
        GameObject sphere = Place(name, x, z);
        sphere.tag = tag;
        sphere.AddComponent<SphereCollider>();
        if (material != null)
            sphere.AddComponent<Renderer>().material = material;
        return sphere;
    }

    static GameObject Piece(string name, float x, Material material, Material black, Material white)
    {
        GameObject piece = Sphere(name, x, 4, "Pawn", material);
        PawnBehaviour pawn = piece.AddComponent<PawnBehaviour>();
        pawn.BlackMT = black;
        pawn.WhiteMT = white;
        return piece;
    }

    // Runs frames, and says so when the scene changes.
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameTime);
            if (SceneManager.GetActiveScene().name != scene)
                Console.WriteLine("Scene: " + (scene = SceneManager.GetActiveScene().name));
        }
    }

    // Holds the mouse button over the ground point (x, z) for the given frames.
    public static void Hold(float x, float z, int frames)
    {
        Engine.MousePosition = new Vector3(x, z, 0);
        Engine.MouseHeld = true;
        Frames(frames);
    }

    // One drag: hold, let go, then, when the ring launched, frames until it is back at Origin or
    // ten seconds pass. Tells whether it launched.
    public static bool Drag(float x, float z)
    {
        RingBehaviour ring = GameObject.Find("Ring").GetComponent<RingBehaviour>();
        int launches = ring.LaunchCount;
        Hold(x, z, 5);
        Engine.MouseHeld = false;
        Frames(1);
        for (int i = 0; i < 500 && ring.LaunchCount > launches && !ring.isReset; i++)
            Frames(1);
        return ring.LaunchCount > launches;
    }

    public static string Colour(string name) => GameObject.Find(name).GetComponent<Renderer>().sharedMaterial.name;

    static void Main(string[] args)
    {
        Register();
        SceneManager.LoadScene("Splash");
        while (scene != "LevelScreen")
            Frames(1);
        Frames(1);
        Console.WriteLine("Shown: " + Shown());
        foreach (string click in new[] { "Menu", "Settings", "Credits", "Menu", "Level" })
        {
            Process process = GameObject.Find(click).GetComponent<Process>();
            process.GetType().GetMethod("OnClickGo" + click).Invoke(process, null);
            Console.WriteLine("OnClickGo" + click + " -> shown: " + Shown());
        }
        for (int step = 1; step <= 4; step++)
        {
            Frames(12);
            Console.WriteLine($"{Time.time:0.00}s " + string.Join(", ", Titles.Select(t => t + " " + Title(GameObject.Find(t).transform, t))));
        }

        NewBehaviourScript buttons = GameObject.Find("LevelButtons").GetComponent<NewBehaviourScript>();
        buttons.GoLevel1();
        Console.WriteLine("Level 1 pressed, GoLevel: " + buttons.animator.GetBool("GoLevel"));
        Frames(2);

        Animator result = GameObject.Find("Result").GetComponent<Animator>();
        foreach (string drag in args)
        {
            float[] point = drag.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            string launched = Drag(point[0], point[1]) ? "launched" : "nothing launched: outside the box";
            Console.WriteLine($"Drag {drag}: {launched}; launches left {GameObject.Find("Score").GetComponent<TextMeshProUGUI>().text}; ring {Colour("Ring")}; pieces {Colour("Piece1")} {Colour("Piece2")} {Colour("Piece3")}; IsWinning {result.GetBool("IsWinning")}; IsDefeat {result.GetBool("IsDefeat")}");
        }
        GameObject.Find("Result").GetComponent<GameManager>().GoLevelMenu();
        Frames(1);
    }

    static string Shown() => string.Join(", ", Screens.Where(s => GameObject.Find(s).activeSelf));

    static string Title(Transform title, string name) => name == "TitleMove" ? "position " + title.localPosition : name == "TitleScale" ? "scale " + title.localScale : "rotation " + title.localRotation;
}
