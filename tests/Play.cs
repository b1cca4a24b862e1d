using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the I2 core are static, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the stand-in's input and frames, as a player would.
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    public static void Load(string scene)
    {
        Input.keys.Clear();
        Player.Load(scene);
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Player.Frame();
    }

    public static T Get<T>()
    {
        return Object.FindObjectsOfType<T>().First();
    }

    // Puts the mouse over a world point and runs a frame.
    public static void Mouse(Vector3 world)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        Frames(1);
    }

    public static void Button(int button, bool pressed)
    {
        Input.SetMouseButton(button, pressed);
        Frames(1);
    }

    // A clone of the named poster's prefab, already placed on the wall.
    public static GameObject Placed(string poster, float x = 23, float y = 1, int number = 1)
    {
        var clone = Object.Instantiate(Get<PosterCreator>().typeOfPoster.First(p => p.name == poster));
        clone.transform.position = new Vector3(x, y, -3.09f);
        clone.GetComponent<Place_The_Poster>().onBoard = true;
        clone.GetComponent<Place_The_Poster>().number = number;
        return clone;
    }
}
