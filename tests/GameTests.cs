using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Loads a scene of the example and runs its first frame.
    static void Load(string scene)
    {
        Example.Register();
        SceneManager.LoadScene(scene);
        Example.Frames(2);
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Scene => SceneManager.GetActiveScene().name;
    static Vector3 At(float x, float z) => new Vector3(x, 0, z);

    [Fact]
    public void SplashLoadsTheLevelScreenAfterSixSeconds()
    {
        Load("Splash");
        Example.Frames(280);
        Assert.Equal("Splash", Scene);
        Example.Frames(30);
        Assert.Equal("LevelScreen", Scene);
    }

    [Fact]
    public void LevelSelectLoadsEachScene()
    {
        Load("Level1");
        var buttons = new (string, Action<GameManager>)[] { ("Level1", g => g.GoLevel1()), ("Level2", g => g.GoLevel2()), ("Level3", g => g.GoLevel3()), ("Level4", g => g.GoLevel4()), ("LevelScreen", g => g.GoLevelMenu()) };
        foreach ((string scene, Action<GameManager> press) in buttons)
        {
            press(Find<GameManager>("Result"));
            Example.Frames(1);
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void LevelButtonLoadsAtTheEndOfTheFrameAndSetsGoLevel()
    {
        Load("LevelScreen");
        NewBehaviourScript buttons = Find<NewBehaviourScript>("LevelButtons");
        buttons.GoLevel3();
        Assert.Equal("LevelScreen", Scene);
        Assert.True(buttons.animator.GetBool("GoLevel"));
        Example.Frames(1);
        Assert.Equal("Level3", Scene);
    }

    [Fact]
    public void MenuShowsOnlyTheScreenOfItsStateInCameraSpace()
    {
        Load("LevelScreen");
        Assert.Equal(new[] { true, false, false, false, false, false }, Array.ConvertAll(Example.Screens, s => GameObject.Find(s).activeSelf));
        var clicks = new (string, Action)[]
        {
            ("Menu", () => Find<StateMenu>("Menu").OnClickGoMenu()), ("Settings", () => Find<StateSettings>("Settings").OnClickGoSettings()),
            ("Credits", () => Find<StateCredits>("Credits").OnClickGoCredits()), ("Level", () => Find<StateLevel>("Level").OnClickGoLevel()),
            ("Play", () => Find<StatePlay>("Play").OnClickGoPLay()), ("Init", () => Find<StateInit>("Init").OnClickGoInit()),
        };
        foreach ((string screen, Action click) in clicks)
        {
            Find<Canvas>(screen).renderMode = RenderMode.ScreenSpaceOverlay;
            click();
            Assert.Equal(new[] { screen }, Array.FindAll(Example.Screens, s => GameObject.Find(s).activeSelf));
            Assert.Equal(RenderMode.ScreenSpaceCamera, Find<Canvas>(screen).renderMode);
        }
    }

    [Fact]
    public void DragMovesTheRingInsideTheBoxAndAims()
    {
        Load("Level1");
        Example.Hold(1, -4, 3);
        LineRenderer aim = Find<LineRenderer>("AimLine");
        Assert.Equal(At(1, -4), GameObject.Find("Ring").transform.position);
        Assert.True(aim.enabled);
        Assert.Equal(2, aim.positionCount);
        Assert.Equal(At(1, -4), aim.GetPosition(0));
        Assert.Equal(At(0, -1), aim.GetPosition(1));
        Example.Hold(3, -4, 3);
        Example.Hold(0, -7, 3);
        Assert.Equal(At(1, -4), GameObject.Find("Ring").transform.position);
    }

    [Fact]
    public void ReleaseInsideTheBoxLaunchesTheClampedImpulse()
    {
        Load("Level1");
        Example.Hold(1, -5, 3);
        Engine.MouseHeld = false;
        Example.Frames(1);
        Assert.Equal(new Vector3(-4, 0, 12), Find<Rigidbody>("Ring").velocity);
        Assert.Equal(1, Find<RingBehaviour>("Ring").LaunchCount);
        Assert.False(Find<LineRenderer>("AimLine").enabled);
    }

    [Fact]
    public void ReleaseOutsideTheBoxLaunchesNothing()
    {
        Load("Level1");
        Example.Hold(1, -5, 3);
        Assert.False(Example.Drag(3, -4));
        Assert.Equal(0, Find<RingBehaviour>("Ring").LaunchCount);
        Assert.Equal(At(1, -5), GameObject.Find("Ring").transform.position);
    }

    [Fact]
    public void LaunchedRingReturnsToOrigin()
    {
        Load("Level1");
        Assert.True(Example.Drag(0, -5));
        Assert.True(Find<RingBehaviour>("Ring").isReset);
        Assert.Equal(At(0, -3), GameObject.Find("Ring").transform.position);
    }

    [Fact]
    public void ScoreShowsLaunchesLeftOnAPortraitFullScreen()
    {
        Load("Level1");
        Assert.Equal("3", Find<TextMeshProUGUI>("Score").text);
        Example.Drag(0, -5);
        Assert.Equal("2", Find<TextMeshProUGUI>("Score").text);
        Assert.Equal((1080, 1920, true), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void ZonesSetTheColourAndTouchingPiecesFlip()
    {
        Load("Level1");
        Transform ring = GameObject.Find("Ring").transform;
        var steps = new (string, string, string, string)[] { ("BlackZone", "Black", "", ""), ("WhiteZone", "White", "", ""), ("Piece1", "Black", "Piece1", "Black"), ("Piece2", "White", "Piece2", "White") };
        foreach ((string place, string ringColour, string piece, string pieceColour) in steps)
        {
            ring.position = GameObject.Find(place).transform.position;
            Example.Frames(1);
            Assert.Equal(ringColour, Example.Colour("Ring"));
            if (piece != "")
                Assert.Equal(pieceColour, Example.Colour(piece));
        }
    }

    [Fact]
    public void EveryPieceInTheFirstColourWins()
    {
        Load("Level1");
        Animator result = Find<Animator>("Result");
        Example.Drag(1, -5);
        Assert.False(result.GetBool("IsWinning"));
        Assert.False(Find<CanvasGroup>("Result").interactable);
        Example.Drag(-1, -5);
        Assert.True(result.GetBool("IsWinning"));
        Assert.True(Find<CanvasGroup>("Result").interactable);
        Assert.Equal(new[] { "White", "White", "White" }, new[] { Example.Colour("Piece1"), Example.Colour("Piece2"), Example.Colour("Piece3") });

        // Won with the last launch: no defeat.
        Load("Level1");
        result = Find<Animator>("Result");
        Example.Drag(1.9f, -5.9f);
        Example.Drag(1, -5);
        Example.Drag(-1, -5);
        Assert.Equal("0", Find<TextMeshProUGUI>("Score").text);
        Assert.True(result.GetBool("IsWinning"));
        Assert.False(result.GetBool("IsDefeat"));

        // A single piece is one colour.
        Load("Level1");
        Find<ResultScreen>("Result").PlayablesList.RemoveRange(1, 2);
        Example.Frames(1);
        Assert.True(Find<Animator>("Result").GetBool("IsWinning"));
    }

    [Fact]
    public void DefeatWaitsForTheLastLaunchToReturn()
    {
        Load("Level1");
        Animator result = Find<Animator>("Result");
        Example.Drag(0, -5);
        Example.Drag(0, -5);
        Example.Hold(0, -5, 3);
        Engine.MouseHeld = false;
        Example.Frames(2);
        Assert.Equal(3, Find<RingBehaviour>("Ring").LaunchCount);
        Assert.False(result.GetBool("IsDefeat"));
        for (int i = 0; i < 500 && !Find<RingBehaviour>("Ring").isReset; i++)
            Example.Frames(1);
        Assert.True(result.GetBool("IsDefeat"));
        Assert.False(result.GetBool("IsWinning"));
    }

    [Fact]
    public void BandRunsThroughItsVerticesAndStraightensPastLimitMax()
    {
        Load("Level1");
        LineRenderer band = Find<LineRenderer>("Band");
        Assert.Equal(new[] { At(-2.5f, -2), At(0, -3), At(2.5f, -2) }, new[] { band.GetPosition(0), band.GetPosition(1), band.GetPosition(2) });
        GameObject.Find("Ring").transform.position = At(0.3f, 1);
        Example.Frames(1);
        Assert.Equal(At(0.3f, -2), band.GetPosition(1));
    }

    [Fact]
    public void TitlesFollowTheirFormulas()
    {
        Load("LevelScreen");
        Example.Frames(20);
        float t = Time.time;
        Assert.Equal(Mathf.Sin(t), GameObject.Find("TitleMove").transform.localPosition.y, 4);
        Assert.Equal(Mathf.Sin(t * 2) * 0.05 + 0.7, GameObject.Find("TitleScale").transform.localScale.x, 4);
        Assert.Equal(Quaternion.Euler(0, 0, Mathf.Sin(t * 2) * 0.05F), GameObject.Find("TitleShake").transform.localRotation);
        Quaternion spin = GameObject.Find("TitleRotate").transform.rotation;
        double speed = 2 * Math.Atan2(spin.y, spin.w) * 180 / Math.PI / (21 * Example.FrameTime);
        Assert.InRange(speed, 20, 40);
    }

    [Fact]
    public void PunchMePunchesAtOnceThenAfterDelayToDelayPlusOne()
    {
        Load("LevelScreen");
        float start = Time.time;
        List<float> moving = new List<float>();
        for (int i = 0; i < 160; i++)
        {
            Example.Frames(1);
            if (!GameObject.Find("TitlePunch").transform.rotation.Equals(Quaternion.identity))
                moving.Add(Time.time - start);
        }
        Assert.Contains(moving, m => m < 1);
        Assert.DoesNotContain(moving, m => m > 1.01 && m < 2);
        Assert.Contains(moving, m => m > 2 && m < 3.03);
    }
}
