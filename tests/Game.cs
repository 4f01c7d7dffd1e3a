using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes through the engine stand-in as a player does. The stand-in's state
/// is static, so the tests run one at a time, each from cleared PlayerPrefs.
/// </summary>
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Engine.quit = false;
    }

    protected static string Run(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (string command in commands)
            {
                Host.Command(command);
            }
        });
    }

    protected static string Open(int scene)
    {
        return Capture(() => Host.Load(scene));
    }

    static string Capture(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// As an earlier run leaves it: the car bought and selected.
    /// </summary>
    protected static void Owned(int car)
    {
        PlayerPrefs.SetInt("Car" + car + "Price", 0);
        PlayerPrefs.SetInt("selectedCar", car);
        PlayerPrefs.SetInt("currentCar", car);
    }

    protected static int Scene
    {
        get { return SceneManager.activeSceneIndex; }
    }

    protected static GameObject At(string path)
    {
        return Host.Find(path);
    }

    protected static bool Shown(string path)
    {
        return At(path).activeInHierarchy;
    }

    protected static string TextOf(string path)
    {
        return At(path).GetComponent<Text>().text;
    }

    protected static bool On(string path)
    {
        return At(path).GetComponent<Selectable>().interactable;
    }

    protected static float Value(string path)
    {
        return At(path).GetComponent<Slider>().value;
    }

    protected static Vehicle Car(int index)
    {
        return At("Managers").GetComponent<VehicleManager>().vehicles[index];
    }

    protected static Material Material(string path, int slot)
    {
        return At(path).GetComponent<Renderer>().sharedMaterials[slot];
    }
}
