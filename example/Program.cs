// The start: does Unity's part for the game in src/. It builds the scenes, runs frames, and reads
// a player's taps and the physics' events from standard input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    const string Help = "commands: tap PATH | press PATH | release PATH | call PATH [COMPONENT.]METHOD [INT] | key Escape | axis NAME VALUE | steer VALUE"
        + " | run [FRAMES] | wheels RPM [SLIP] | speed M/S | enter PATH | hit PATH | enable PATH COMPONENT 0|1 | ads on|off | setting KEY VALUE | show PATH | prefs | state | help | quit"
        + "  (PATH: an active object's name, then child names after /; a frame is 1/60 s)";

    public static void Main()
    {
        Scenes.StartGame();
        Console.WriteLine(Help);
        string line;
        // Input ends at end of stream or at a line that is only "quit" once trimmed; every other
        // non-blank line is one command.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] args = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0) continue;
            // A failing command prints its message and the loop goes on. The "call" command's
            // reflection wraps the game's exception, so the inner one is shown.
            try { Run(args); }
            catch (Exception e) { Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message); }
        }
    }

    static void Run(string[] a)
    {
        GameManager manager = Singleton<GameManager>.Instance;
        GameObject truck = GameObject.FindGameObjectWithTag("VEHICLE");
        // Everything after the command is joined with single spaces, so tap, press, release, show
        // and enter take names that contain spaces. The other commands read a[1] and on
        // themselves.
        string path = string.Join(" ", a.Skip(1));
        switch (a[0])
        {
            case "tap": Find(path).SendMessage("OnClick"); break;
            case "press": Find(path).SendMessage("OnPress", true); break;
            case "release": Find(path).SendMessage("OnPress", false); break;
            case "call":
                // "Component.Method" limits the search to behaviours of that type name. A bare
                // method name tries every behaviour, and the first one with a public method of
                // that name is called.
                string[] method = a[2].Split('.');
                // The filter keeps only behaviours on the found object itself, not on its
                // children.
                foreach (MonoBehaviour b in Find(a[1]).GetComponentsInChildren<MonoBehaviour>().Where(b => b.gameObject == Find(a[1]) && (method.Length == 1 || b.GetType().Name == method[0])))
                {
                    MethodInfo m = b.GetType().GetMethod(method.Last());
                    // An optional fourth word is passed as one int argument. Without it the method
                    // is invoked with no arguments.
                    if (m != null) { m.Invoke(b, a.Length > 3 ? new object[] { int.Parse(a[3]) } : null); return; }
                }
                throw new ArgumentException("no public " + a[2] + " on " + a[1]);
            case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); break;
            case "axis": Host.SetAxis(a[1], Number(a[2])); break;
            // Writes the accumulated wheel rotation straight into the manager, bypassing the
            // steering input.
            case "steer": manager.acumWheelRotation = Number(a[1]); break;
            case "run":
                // With no count this runs one frame, and a count of 0 or less runs none. At 1/60 s
                // a frame, "run 60" is one second.
                for (int i = a.Length > 1 ? int.Parse(a[1]) : 1; i > 0; i--) Host.Frame();
                break;
            case "wheels":
                // Outside a level no active object has the VEHICLE tag, so truck is null and
                // wheels, speed, enter and hit end in an error message.
                foreach (WheelCollider w in truck.GetComponentsInChildren<WheelCollider>())
                {
                    w.rpm = Number(a[1]);
                    // Slip is optional and resets to 0 when left out.
                    w.groundHit.sidewaysSlip = a.Length > 2 ? Number(a[2]) : 0f;
                }
                break;
            case "speed": truck.GetComponent<Rigidbody>().velocity = truck.transform.forward * Number(a[1]); break;
            // The trigger gets the truck's collider, as if the truck drove into it.
            case "enter": Find(path).SendMessage("OnTriggerEnter", truck.GetComponent<Collider>()); break;
            case "hit":
                GameObject other = Find(path);
                // One contact point is placed at the other object's position.
                truck.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } });
                break;
            case "enable":
                // First throws when the object has no behaviour of that name. Only "1" enables;
                // any other value disables.
                Find(a[1]).GetComponentsInChildren<Behaviour>().First(b => b.GetType().Name == a[2]).enabled = a[3] == "1";
                break;
            case "ads":
                // One switch sets all four ad networks' availability together.
                UnityEngine.Advertisements.Advertisement.adReady = ChartboostSDK.Chartboost.adAvailable = AppLovin.adAvailable = GoogleMobileAds.Api.InterstitialAd.fill = a[1] == "on";
                break;
            case "setting":
                // Only the two popup texts and the three network ints may be set. Other keys are
                // refused so that progress and purchases cannot be set from here.
                if (a[1] == SharedPreferences.AdsPopUpText || a[1] == SharedPreferences.SBR_text) PlayerPrefs.SetString(a[1], string.Join(" ", a.Skip(2)));
                else if (new[] { SharedPreferences.CB, SharedPreferences.AL, SharedPreferences.AM }.Contains(a[1])) PlayerPrefs.SetInt(a[1], int.Parse(a[2]));
                else Console.WriteLine("! " + a[1] + " is game state, not a setting from outside the game: refused");
                break;
            case "show": Show(Find(path), ""); break;
            case "prefs":
                // Sorted by key so the listing is the same from run to run.
                foreach (var pref in Host.Prefs.OrderBy(p => p.Key)) Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            case "state":
                GameState state = manager.stateManager.GetCurrentState();
                Console.WriteLine("scene " + Application.loadedLevel + ", state " + (state == null ? "none" : state.name) + ", timeScale " + Time.timeScale
                    + ", level " + manager.currentLevelIndex + ", unlocked " + PlayerInfo.currentUnlockedLevel + ", accelerating " + manager.accelerating
                    + ", gear " + manager.currentGear + ", camera " + manager.GetCurrentCameraIndex() + ", colour " + manager.GetVehicleCurrentColor()
                    + ", vehicleID " + ButtonNext.vehicleID + ", sound " + manager.soundVolume + "/" + NGUITools.soundVolume);
                break;
            default: Console.WriteLine(Help); break;
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>An active object by name, then its children by name, active or not.</summary>
    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject go = GameObject.Find(names[0]);
        // A missing step turns go null, and the error below names the whole path.
        foreach (string name in names.Skip(1)) go = go == null ? null : go.transform.Find(name)?.gameObject;
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    static void Show(GameObject go, string indent)
    {
        string line = indent + go.name + (go.activeSelf ? "" : " (inactive)") + " at " + go.transform.position;
        // Only components on go itself. Children get their own lines through the recursion below.
        foreach (Component c in go.GetComponentsInChildren<Component>().Where(c => c.gameObject == go))
        {
            if (c is UnityEngine.UI.Text t) line += ", text \"" + t.text + "\"";
            if (c is UnityEngine.UI.Image i) line += ", fill " + i.fillAmount.ToString("0.00");
            if (c is Renderer r) line += ", renderer " + (r.enabled ? "on" : "off") + " [" + string.Join(", ", r.materials.Select(m => m.name + ":" + (m.mainTexture == null ? "-" : m.mainTexture.name))) + "]";
            if (c is WheelCollider w) line += ", motor " + w.motorTorque + ", brake " + w.brakeTorque + ", steer " + w.steerAngle + ", rpm " + w.rpm;
            if (c is Rigidbody rb) line += ", velocity " + rb.velocity + ", constraints " + rb.constraints;
            if (c is AudioSource s) line += ", audio " + s.clip + (s.isPlaying ? " playing" : " stopped") + (s.loop ? " looped" : "");
            if (c is ParticleSystem p) line += ", particles " + (p.isPlaying ? "playing" : "stopped");
            // Text and Image are already reported above, so they are not listed twice.
            if (c is Behaviour b && !(c is UnityEngine.UI.Text) && !(c is UnityEngine.UI.Image))
                line += ", " + c.GetType().Name + (b.enabled ? "" : " (disabled)") + Fields(c);
        }
        Console.WriteLine(line);
        // Each level of children is indented two more spaces.
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }

    /// <summary>The public number, text and flag fields of a behaviour.</summary>
    static string Fields(Component c)
    {
        // Only primitive, string and float[] fields are listed. A float[] is joined with "/", so
        // GearRatio shows as 4/3/2/1.5/1.
        var values = c.GetType().GetFields().Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType == typeof(float[]))
            .Select(f => f.Name + "=" + (f.GetValue(c) is float[] array ? string.Join("/", array) : f.GetValue(c)));
        // Gives an empty string when the behaviour has no such field.
        return values.Any() ? " {" + string.Join(", ", values) + "}" : "";
    }
}
