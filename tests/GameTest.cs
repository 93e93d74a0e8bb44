/*
 * Each test gets a fresh game: the constructor clears the host's world, PlayerPrefs, input and
 * log, builds the game through Scenes.StartGame, and runs one frame, which gives new behaviours
 * their Start. Helpers reach objects by slash-separated name paths, send OnClick and OnPress
 * messages, and step frames through Host.Frame. The assembly attribute keeps tests sequential,
 * because the host, World and PlayerPrefs are static state shared by all of them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does, on a cleared world and PlayerPrefs, in the menu.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Clear();
        Scenes.StartGame();
        Host.Frame();
    }

    protected static GameManager Manager { get { return Singleton<GameManager>.Instance; } }
    protected static AdManager Ads { get { return Manager.GetComponent<AdManager>(); } }
    protected static AudioSource Loop { get { return Manager.GetComponent<AudioSource>(); } }

    /// <summary>An active object by name, then its children by name; null where there is none.</summary>
    protected static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject go = GameObject.Find(names[0]);
        // Only the first name goes through GameObject.Find, so it must name an active object;
        // later names are direct children, active or not, and one that is missing makes the rest
        // of the path null.
        foreach (string name in names.Skip(1)) go = go == null ? null : go.transform.Find(name)?.gameObject;
        return go;
    }

    /// <summary>
    /// When Find gives null, Get, Active, Tap and Press throw a NullReferenceException rather than
    /// failing an assertion.
    /// </summary>
    protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
    protected static bool Active(string path) { return Find(path).activeSelf; }
    protected static void Tap(string path) { Find(path).SendMessage("OnClick"); }
    protected static void Press(string path, bool down) { Find(path).SendMessage("OnPress", down); }
    protected static bool Logged(string what) { return Host.Log.Any(l => l.StartsWith(what)); }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    protected static void PlayLevel(int index = Scenes.FirstLevel)
    {
        Manager.LoadLevel(index);
        // Host.Frame ends by loading any pending level and running Start for the new objects, so a
        // level asked for here is in place once this returns.
        Host.Frame();
    }

    protected static WheelCollider Wheel(string which) { return Get<WheelCollider>("Truck/Wheel" + which); }

    protected static void Wheels(float rpm, float slip = 0f)
    {
        // Fakes what physics would report on all four wheels; GetGroundHit hands back the
        // groundHit set here.
        foreach (string w in new[] { "FL", "FR", "BL", "BR" })
        {
            Wheel(w).rpm = rpm;
            Wheel(w).groundHit.sidewaysSlip = slip;
        }
    }
}
