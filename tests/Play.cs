using System.Collections.Generic;
using System.Linq;
using FMODUnity;
using UnityEngine;
using Xunit;

// The engine and the I2 core are static, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the stand-in's input and frames, as a player would.
static class Play
{
    static List<GameObject> posters;

    static Play()
    {
        Scenes.Register();
    }

    // Loads a scene and runs its first frame. In a village the hand is dealt from the one poster
    // named by hand (the scripts find posters by name), or from all of them when hand is null.
    public static void Load(string scene, string hand = "Fete_N06")
    {
        Input.keys.Clear();
        Input.mousePosition = default;
        RuntimeManager.Instances.Clear();
        I2.Loc.LocalizationManager.CurrentLanguage = "English";
        Player.Load(scene);
        var creator = Object.FindObjectsOfType<PosterCreator>().FirstOrDefault();
        if (creator != null)
        {
            posters = creator.typeOfPoster.ToList();
            if (hand != null)
                creator.typeOfPoster = posters.Where(p => p.name == hand).ToList();
        }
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

    public static bool Playing(string path)
    {
        return RuntimeManager.Instances.Any(s => s.path == path && s.playing);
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

    public static void Key(string key, bool held)
    {
        if (held)
            Input.keys.Add(key);
        else
            Input.keys.Remove(key);
        Frames(1);
    }

    // Points at the upper half of a card in the hand, which stays under the mouse when lifted.
    public static void Hover(GameObject card)
    {
        Mouse(card.transform.position + new Vector3(0, 0.5f, 0));
        Frames(3);
    }

    // Picks the first card of the hand and places it on the wall.
    public static GameObject PlaceFromHand()
    {
        var card = Get<PosterCreator>().cardsInHand[0];
        Hover(card);
        Button(0, true);
        Mouse(new Vector3(23, 1, -3.05f));
        Button(0, false);
        Frames(1);
        return card;
    }

    // A clone of the named poster's prefab, already placed on the wall.
    public static GameObject Placed(string poster, float x = 23, float y = 1, int number = 1)
    {
        var clone = Object.Instantiate(posters.First(p => p.name == poster));
        clone.transform.position = new Vector3(x, y, -3.09f);
        clone.GetComponent<Place_The_Poster>().onBoard = true;
        clone.GetComponent<Place_The_Poster>().number = number;
        return clone;
    }
}
