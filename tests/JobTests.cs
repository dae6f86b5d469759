using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// One test a job of the game, each loading the example's scenes and playing input lines through the player loop.
/// The stand-in's state is shared, so the tests stay in this one class and run one at a time.
public class JobTests
{
    static readonly string[] CounterClockwise = { "2 RightTrigger=1 RightAnalogX=1", "2 RightTrigger=1 RightAnalogY=1", "2 RightTrigger=1 RightAnalogX=-1", "2 RightTrigger=1 RightAnalogY=-1" };
    static readonly string[] Clockwise = { "2 RightAnalogX=1", "2 RightAnalogY=-1", "2 RightAnalogX=-1", "2 RightAnalogY=1" };
    const string ToScrew1 = "40 Horizontal=-1 Vertical=1 RightTrigger=1";

    static void Load(string scene)
    {
        Scenes.Register();
        Player.Load(scene);
    }

    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Player.Play(line);
        }
    }

    /// Snaps onto each screw of a layer in turn and gives it three counter-clockwise turns.
    static void Unscrew(params string[] moves)
    {
        foreach (string move in moves)
        {
            Play(move);
            Play(CounterClockwise);
            Play(CounterClockwise);
            Play(CounterClockwise);
        }
        Play("60");
    }

    static GameObject Find(string name) => Player.objects.First(o => o.name == name);
    static Vector3 Position(string name) => Find(name).transform.position;
    static float Angle(string name) => Find(name).transform.eulerAngles.z;
    static float Alpha(string name) => Find(name).GetComponent<SpriteRenderer>().color.a;
    static float Degrees(Vector3 v) => (Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg + 360f) % 360f;
    static object Field(object component, System.Type type, string name) => type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component);
    static float Speed() => ((Vector3)Field(Find("Screwdriver").GetComponent<Screwdriver>(), typeof(Tool), "velocity")).x;

    [Fact]
    public void LeftStickSpeedsUpOverAccelerationTimeAndSlowsOverDecelerationTime()
    {
        Load("Main Scene");
        Play("10 Horizontal=1");
        float first = Position("Screwdriver").x;
        Assert.Equal(2f, Speed(), 3);
        Play("10 Horizontal=1");
        Assert.True(first > 0f && Position("Screwdriver").x - first > first);
        Assert.Equal(0f, Position("Screwdriver").y);
        Play("30 Horizontal=1");
        Assert.Equal(5f, Speed(), 3);
        float released = Position("Screwdriver").x;
        Play("5");
        Assert.Equal(3f, Speed(), 3);
        Play("10");
        Assert.Equal(0f, Speed());
        Assert.Equal(released, Position("Screwdriver").x);
    }

    [Fact]
    public void PointsAtTheNearestScrewOfItsOwnLayer()
    {
        Load("Main Scene");
        Play("1");
        Assert.Equal(135f, Angle("Screwdriver"), 3);
        Play("40 Horizontal=-1 Vertical=-1");
        Assert.Equal(Degrees(Position("Screw 1") - Position("Screwdriver")), Angle("Screwdriver"), 3);
        Find("Screw 1").GetComponent<SpriteRenderer>().sortingLayerName = "Layer2";
        Play("1");
        Assert.Equal(Degrees(Position("Screw 2") - Position("Screwdriver")), Angle("Screwdriver"), 3);
    }

    [Fact]
    public void TriggerSnapsOntoTheScrewOnlyWithinReach()
    {
        Load("Main Scene");
        Screwdriver screwdriver = Find("Screwdriver").GetComponent<Screwdriver>();
        Play("RightTrigger=1");
        Assert.False(screwdriver.connectedToPart);
        Assert.Equal(new Vector3(0f, 0f, 0f), Position("Screwdriver"));
        Play(ToScrew1);
        Assert.True(screwdriver.connectedToPart);
        Assert.Same(Find("Screw 1").GetComponent<Screw>(), screwdriver.currentScrew);
        Assert.Equal(Position("Screw 1"), Position("Screwdriver"));
    }

    [Fact]
    public void CounterClockwiseTurnsUnscrewTheScrewUntilItIsDone()
    {
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        Load("Main Scene");
        Play(ToScrew1);
        Play(CounterClockwise);
        Assert.Equal(2, Field(Find("Screw 1").GetComponent<Screw>(), typeof(Screw), "turnsRemaining"));
        Assert.NotEqual(0f, Angle("Screw 1"));
        Play(CounterClockwise);
        Assert.Equal(1, Field(Find("Screw 1").GetComponent<Screw>(), typeof(Screw), "turnsRemaining"));
        Assert.True(Find("Screw 1").activeSelf);
        Play(CounterClockwise);
        Assert.False(Find("Screw 1").activeSelf);
        Assert.False(Find("Screw 1").GetComponent<Screw>().usable);
        Assert.Contains("I am done", log.ToString());
        Assert.Equal(0f, Angle("Screwdriver"), 3);
    }

    [Fact]
    public void ClockwiseTurnScrewsTheScrewBackIn()
    {
        Load("Main Scene");
        Play(ToScrew1);
        Play(Clockwise.Select(line => line + " RightTrigger=1").ToArray());
        Assert.Equal(4, Field(Find("Screw 1").GetComponent<Screw>(), typeof(Screw), "turnsRemaining"));
        Assert.True(Find("Screw 1").activeSelf);
    }

    [Fact]
    public void EmptyLayerSendsItsPieceAwayAndTheScrewdriverToTheNextLayer()
    {
        Load("Main Scene");
        Unscrew(ToScrew1, "60 Horizontal=1 RightTrigger=1");
        Assert.Equal(new Vector3(6f, 3f, 0f), Position("Lid"));
        Assert.Equal(new Vector3(0f, 0f, 0f), Position("Face"));
        Assert.Equal("Layer2", Find("Screwdriver").GetComponent<SpriteRenderer>().sortingLayerName);
    }

    [Fact]
    public void LastLayerPlaysTheEnding()
    {
        Load("Main Scene");
        Unscrew(ToScrew1, "60 Horizontal=1 RightTrigger=1");
        Unscrew("60 Vertical=-1 RightTrigger=1", "60 Horizontal=-1 RightTrigger=1");
        Play("30 Horizontal=1 Vertical=1", "3 Horizontal=1 Vertical=1");
        Unscrew("40 Vertical=1 RightTrigger=1");
        Play("300");
        AssertEnded();
    }

    [Fact]
    public void EPlaysTheEnding()
    {
        Load("Main Scene");
        Play("E=1", "300");
        AssertEnded();
    }

    static void AssertEnded()
    {
        foreach (string piece in new[] { "Lid", "Face", "Plate" })
        {
            Assert.Equal(new Vector3(0f, 0f, 0f), Position(piece));
        }
        Assert.Equal(0f, Alpha("Cracked Glass"), 3);
        Assert.Equal(1f, Alpha("New Glass"), 3);
        Assert.Equal(0f, Alpha("Lid"), 3);
    }

    [Fact]
    public void BrokenClockSpinsItsHandsAndAWorkingOneShowsTheTime()
    {
        Load("Main Scene");
        Play("1");
        string[] hands = { "Hour Pointer", "Minute Pointer", "Second Pointer" };
        float[] before = hands.Select(Angle).ToArray();
        Play("1");
        float[] after = hands.Select(Angle).ToArray();
        for (int i = 0; i < 3; i++)
        {
            Assert.InRange((before[i] - after[i] + 360f) % 360f, 80f * 0.02f - 0.001f, 380f * 0.02f);
        }

        Load("Test Scene");
        System.DateTime now;
        do
        {
            now = System.DateTime.Now;
            Play("1");
        } while (System.DateTime.Now.Second != now.Second);
        Assert.Equal((360f - (now.Hour % 12 * 30f + now.Minute * 0.5f)) % 360f, Angle("Hour Pointer"), 3);
        Assert.Equal((360f - (now.Minute * 6f + now.Second * 0.1f)) % 360f, Angle("Minute Pointer"), 3);
        Assert.Equal((360f - now.Second * 6f) % 360f, Angle("Second Pointer"), 3);
    }

    [Fact]
    public void CogSpinsAndPendulumSwings()
    {
        Load("Main Scene");
        Play("1");
        float cog = Angle("Cog");
        Play("1");
        Assert.Equal((cog + 45f * 0.02f) % 360f, Angle("Cog"), 2);
        Assert.Equal((Mathf.Sin(Time.time * 2f) * 30f + 360f) % 360f, Angle("Pendulum"), 2);
    }

    [Fact]
    public void JumpReloadsTheMainSceneAndCancelQuits()
    {
        Load("Main Scene");
        Play("40 Horizontal=1");
        GameObject moved = Find("Screwdriver");
        Play("Jump=1");
        Assert.NotSame(moved, Find("Screwdriver"));
        Assert.Equal(new Vector3(0f, 0f, 0f), Position("Screwdriver"));
        Play("Cancel=1");
        Assert.True(Player.quit);
    }

    [Fact]
    public void MouseDragsTheTestClockUntilReleased()
    {
        Load("Test Scene");
        Play("MouseX=960 MouseY=540 Mouse0=1", "MouseX=1068 MouseY=540 Mouse0=1");
        Assert.Equal(new Vector3(1f, 0f, 0f), Position("Clock"));
        Play("MouseX=1176 MouseY=540");
        Assert.Equal(new Vector3(1f, 0f, 0f), Position("Clock"));
    }

    [Fact]
    public void TestStickPointsWithTheRightStickAndCountsClockwiseTurns()
    {
        Load("Test Scene");
        Play("RightAnalogY=1");
        Assert.Equal(90f, Angle("Stick"), 3);
        Play(Clockwise);
        Assert.Equal(1, Find("Stick").GetComponent<RotationTest>().counter);
    }
}
