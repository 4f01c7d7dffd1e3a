/*
 * Runs the game from the console. Main loads scene 0 and prints it, then passes each typed line to
 * Command until input ends or a script sets Engine.quit. Command turns its second word into an
 * object with Find, acts on that object through EventSystem or one of its components, then
 * advances Engine.Frame and reports when the active scene index has changed. Show walks down from
 * each root object and adds what State reads from the components the scripts change, such as
 * captions, materials, sliders and animations. Find and Show both go through Engine.objects, so
 * they see whatever the current scene has built.
 */
using System;
using System.Globalization;
using EVP;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part that Unity would do: loads the scenes, runs the frames and delivers the
/// typed input, one command a line, each followed by one frame:
/// click PATH, hold PATH N, slide PATH VALUE, key escape, wait N, show.
/// PATH is an object's name or the end of its path, such as BuyPanel/YesBtn.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Load(0);
        Show();
        string line;
        // Engine.quit is tested before the read, so no further line is read once a script quits. A
        // null from ReadLine, meaning end of input, ends the loop as well.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // A mistyped command or a script's error is reported, and the game goes on, as in Unity.
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                // Only the exception type and message are printed, and the loop then reads the
                // next line.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
        if (Engine.quit)
        {
            Console.WriteLine("-- the game quit");
        }
    }

    public static void Load(int scene)
    {
        // Both are set before the load, which is given only the index.
        SceneManager.sceneNames = Scenes.names;
        SceneManager.buildScene = Scenes.Build;
        SceneManager.LoadScene(scene);
        // One frame runs the freshly loaded scene before anything prints it.
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so "  click   PlayBtn " gives ["click", "PlayBtn"]. A blank
        // line returns here without running a frame.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        int frames = 1;
        // The second word is looked up for every command, but wait and key use it as a number or a
        // key name, so they do not reject a miss. An unknown command whose second word names
        // nothing reports the missing object, not the command list. A click with no path leaves
        // target null, and the exception goes to Main.
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        if (words.Length > 1 && words[0] != "wait" && words[0] != "key" && target == null)
        {
            Console.WriteLine("no object " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "click":
                Button button = target.GetComponent<Button>();
                // There are three outcomes: the object has no Button, the click went through, or
                // Unusable explains why EventSystem refused it.
                Console.WriteLine(button == null ? words[1] + " is no button" : EventSystem.Click(button) ? "clicked " + words[1] : words[1] + " is " + Unusable(button));
                break;
            case "hold":
                // "hold Gas 3" presses the Selectable, runs three frames with it held down, then
                // releases it.
                frames = int.Parse(words[2]);
                Selectable held = target.GetComponent<Selectable>();
                if (!EventSystem.Press(held, true))
                {
                    Console.WriteLine(words[1] + " is " + Unusable(held));
                    return;
                }
                for (int i = 0; i < frames; i++)
                {
                    Engine.Frame();
                }
                EventSystem.Press(held, false);
                // Returning skips the shared frame loop and the scene check below, so hold runs
                // exactly N frames.
                return;
            case "slide":
                // The value is parsed with the invariant culture, so "0.5" is read the same under
                // any locale. Setting it goes through the Slider's value property.
                target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "key":
                // Only Escape can be delivered, as a key release, whatever the second word is.
                EventSystem.ReleaseKey(KeyCode.Escape);
                break;
            case "wait":
                // "wait 0" runs no frame and does no scene check.
                frames = int.Parse(words[1]);
                break;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("commands: click PATH, hold PATH N, slide PATH VALUE, key escape, wait N, show");
                return;
        }
        // The index is taken before the frames, so a load started by the command or during the
        // frames is caught.
        int scene = SceneManager.activeSceneIndex;
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        // A scene that loaded at the end of these frames runs its first frame, as Unity shows it.
        if (SceneManager.activeSceneIndex != scene)
        {
            Engine.Frame();
            Console.WriteLine("-- loaded " + SceneManager.sceneNames[SceneManager.activeSceneIndex]);
        }
    }

    /// <summary>
    /// The object whose path ends with the given names; one active in the hierarchy first.
    /// </summary>
    public static GameObject Find(string path)
    {
        GameObject found = null;
        foreach (GameObject gameObject in Engine.objects)
        {
            string full = PathOf(gameObject.transform);
            // A match is the whole path, or a tail that starts after a "/": "YesBtn" matches
            // "Canvas/BuyPanel/YesBtn", but "esBtn" does not. A later match replaces the current
            // one only while the current one is inactive in the hierarchy. The result is the first
            // active match, or the last match if none is active.
            if ((full == path || full.EndsWith("/" + path)) && (found == null || !found.activeInHierarchy))
            {
                found = gameObject;
            }
        }
        return found;
    }

    static string PathOf(Transform transform)
    {
        // Recurses up to the root, so the path reads from root to leaf, for example
        // "Canvas/SettingsPanel/BackBtn".
        return transform.parent == null ? transform.gameObject.name : PathOf(transform.parent) + "/" + transform.gameObject.name;
    }

    static string Hex(Color color)
    {
        // Each channel is rounded to the nearest of 0 to 255: 0.5 gives 127.5 + 0.5 = 128, which
        // prints as "80". Alpha is left out, so opaque red prints as #FF0000.
        return "#" + ((int)(color.r * 255f + 0.5f)).ToString("X2") + ((int)(color.g * 255f + 0.5f)).ToString("X2") + ((int)(color.b * 255f + 0.5f)).ToString("X2");
    }

    static string Unusable(Selectable selectable)
    {
        // An object that is active in the hierarchy but was refused is one whose Selectable does
        // not accept input.
        return selectable.gameObject.activeInHierarchy ? "disabled" : "hidden";
    }

    /// <summary>
    /// Prints the loaded scene and each active object with what it shows.
    /// </summary>
    public static void Show()
    {
        Console.WriteLine("scene " + SceneManager.activeSceneIndex + " " + SceneManager.sceneNames[SceneManager.activeSceneIndex] + ", quality level " + QualitySettings.GetQualityLevel());
        foreach (GameObject gameObject in Engine.objects)
        {
            // Only roots start the walk; every other object is reached through its parent.
            if (gameObject.transform.parent == null)
            {
                Show(gameObject.transform, "  ");
            }
        }
    }

    static void Show(Transform transform, string indent)
    {
        // An object that is inactive itself is skipped together with its whole subtree, so closed
        // panels and their buttons do not print.
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        Console.WriteLine(indent + transform.gameObject.name + State(transform.gameObject));
        foreach (Transform child in transform)
        {
            Show(child, indent + "  ");
        }
    }

    static string State(GameObject gameObject)
    {
        string state = "";
        // w is 1 for the identity rotation, so a value below 1 means the object has been turned.
        if (gameObject.transform.localRotation.w < 1f)
        {
            state += " rotation " + gameObject.transform.localRotation;
        }
        Text text = gameObject.GetComponent<Text>();
        if (text != null)
        {
            state += " \"" + text.text + "\" " + Hex(text.color);
        }
        Selectable selectable = gameObject.GetComponent<Selectable>();
        if (selectable != null)
        {
            // The Slider test comes first, so a slider shows its value rather than [on] or [off].
            state += selectable is Slider slider ? " slider " + slider.value.ToString(CultureInfo.InvariantCulture) : selectable.interactable ? " [on]" : " [off]";
        }
        Renderer renderer = gameObject.GetComponent<Renderer>();
        // An empty array stands in for a missing Renderer, so the loop just does nothing.
        foreach (Material material in renderer == null ? new Material[0] : renderer.sharedMaterials)
        {
            Texture texture = material.GetTexture("_DiffuseMap");
            Color color = material.GetColor("_Color");
            // A texture takes precedence over a colour. GetColor returns default(Color) for a
            // property never set, so an unset colour prints nothing after the material name.
            state += " " + material.name + (texture != null ? " " + texture.name : color.Equals(default(Color)) ? "" : " " + Hex(color));
        }
        Animation animation = gameObject.GetComponent<Animation>();
        // isPlaying compares Time.time with the clip length, so "(playing)" disappears once the
        // clip's seconds have passed.
        if (animation != null && animation.isPlaying)
        {
            state += " (playing)";
        }
        VehicleCameraController camera = gameObject.GetComponent<VehicleCameraController>();
        if (camera != null && camera.target != null)
        {
            state += " target " + camera.target.gameObject.name;
        }
        VehicleMenu1 menu = gameObject.GetComponent<VehicleMenu1>();
        if (menu != null && menu.newVehicle != null)
        {
            state += " vehicle " + menu.newVehicle.name;
        }
        GameMusicBox music = gameObject.GetComponent<GameMusicBox>();
        if (music != null)
        {
            // player must be set on this object, or this line throws.
            state += " audioMaxVol " + music.audioMaxVol.ToString(CultureInfo.InvariantCulture) + ", volume " + music.player.volume.ToString(CultureInfo.InvariantCulture);
        }
        return state;
    }
}
