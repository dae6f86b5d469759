using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
///     Does the host's part: builds "Main Scene" and "Test Scene" as Unity would load them, with their serialized
///     fields set as the scene files would set them, and plays standard input on the stand-in's player loop.
/// </summary>
public static class Scenes
{
    public static void Main(string[] args)
    {
        Register();
        Player.Run(args.Length > 0 ? args[0] : "Main Scene", Console.In);
    }

    public static void Register()
    {
        Player.scenes["Main Scene"] = MainScene;
        Player.scenes["Test Scene"] = TestScene;
    }

    static void MainScene()
    {
        Make("Main Camera", 0f, 0f, -10f).AddComponent<Camera>();
        GameObject manager = Make("GameManager");
        manager.AddComponent<GameManager>();
        EndGameFade fade = manager.AddComponent<EndGameFade>();
        MoveAfterUse move = manager.AddComponent<MoveAfterUse>();

        SpriteRenderer lid = Sprite("Lid", 0f, 0f, "Default");
        SpriteRenderer face = Sprite("Face", 0f, 0f, "Default");
        SpriteRenderer plate = Sprite("Plate", 0f, 0f, "Default");
        SpriteRenderer crackedGlass = Sprite("Cracked Glass", 0f, 0f, "Default");
        SpriteRenderer newGlass = Sprite("New Glass", 0f, 0f, "Default");
        newGlass.color = new Color(1f, 1f, 1f, 0f);
        Set(fade, "lid", lid.gameObject);
        Set(fade, "lidRenderer", lid);
        Set(fade, "clockGlassSprites", new[] { crackedGlass, newGlass });
        Set(fade, "face", face.gameObject);
        Set(fade, "plate", plate.gameObject);
        Set(fade, "fadeTime", 1f);
        Set(fade, "textFadeTime", 1f);
        Set(move, "pieces", new[] { lid.transform, face.transform, plate.transform });
        Set(move, "targets", new[] { Make("Lid Target", 6f, 3f).transform, Make("Face Target", 6f, 0f).transform, Make("Plate Target", 6f, -3f).transform });

        Clock(true);
        Set(Make("Cog").AddComponent<CogSpin>(), "spinSpeed", 45f);
        TickClicker pendulum = Make("Pendulum").AddComponent<TickClicker>();
        pendulum.period = 2f;
        pendulum.targetAngle = 30f;

        List<Parts> screws = new List<Parts>
        {
            Screw("Screw 1", -2f, 2f, "Layer1"),
            Screw("Screw 2", 2f, 2f, "Layer1"),
            Screw("Screw 3", -2f, -2f, "Layer2"),
            Screw("Screw 4", 2f, -2f, "Layer2"),
            Screw("Screw 5", 0f, 3f, "Layer3")
        };

        Screwdriver screwdriver = Sprite("Screwdriver", 0f, 0f, "Layer1").gameObject.AddComponent<Screwdriver>();
        Set(screwdriver, "layers", new[] { "Layer1", "Layer2", "Layer3", "Layer4" });
        Set(screwdriver, "currentLayer", 0);
        Set(screwdriver, "m_maxHorizontalSpeed", 5f);
        Set(screwdriver, "m_maxVerticalSpeed", 5f);
        Set(screwdriver, "m_accelerationTimeFromRest", 0.5f);
        Set(screwdriver, "m_decelerationTimeToRest", 0.25f);
        Set(screwdriver, "distanceFromPoint", 0.5f);
        screwdriver.m_parts = screws;
    }

    static void TestScene()
    {
        Make("Main Camera", 0f, 0f, -10f).AddComponent<Camera>();
        Make("GameManager").AddComponent<GameManager>();
        Clock(false).gameObject.AddComponent<MovingClockTest>();
        GameObject stick = Make("Stick", 3f, 0f);
        stick.AddComponent<RotateTest>();
        stick.AddComponent<RotationTest>();
    }

    static ClockTime Clock(bool isBroken)
    {
        ClockTime clock = Make("Clock").AddComponent<ClockTime>();
        clock.isBroken = isBroken;
        clock.hourPointer = Make("Hour Pointer");
        clock.minutePointer = Make("Minute Pointer");
        clock.secondPointer = Make("Second Pointer");
        return clock;
    }

    static Screw Screw(string name, float x, float y, string layer)
    {
        Screw screw = Sprite(name, x, y, layer).gameObject.AddComponent<Screw>();
        Set(screw, "rotationSpeed", 180f);
        return screw;
    }

    static SpriteRenderer Sprite(string name, float x, float y, string layer)
    {
        SpriteRenderer renderer = Make(name, x, y).AddComponent<SpriteRenderer>();
        renderer.sortingLayerName = layer;
        return renderer;
    }

    static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    /// Sets a serialized field, private ones and those of a base class too, as Unity's scene loader does.
    static void Set(object component, string field, object value)
    {
        FieldInfo info = null;
        for (Type type = component.GetType(); info == null; type = type.BaseType)
        {
            info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        info.SetValue(component, value);
    }
}
