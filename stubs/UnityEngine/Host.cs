// The host's part, for which Unity has no API: runs frames, loads scenes by index, takes input
// and keeps assets out of the scene. It stands in for the engine's player loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int frameCount;
        static float fixedTimeOwed;

        /// <summary>What the stand-ins were asked to do that shows nowhere else (URLs, sounds, ads).</summary>
        public static readonly List<string> Log = new List<string>();

        internal static void Record(string what)
        {
            Log.Add(what);
            Console.WriteLine("[" + what + "]");
        }

        /// <summary>What PlayerPrefs holds, for printing.</summary>
        public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        public static void RegisterScene(int index, Action builder) { scenes[index] = builder; }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

        /// <summary>Takes a prefab out of the scene: it is neither updated nor found, and lasts across loads.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            foreach (GameObject g in new[] { prefab }.Concat(prefab.GetComponentsInChildren<Transform>().Select(t => t.gameObject)))
                World.objects.Remove(g);
            return prefab;
        }

        public static void LoadLevelNow(int index)
        {
            Application.pendingLevel = -1;
            foreach (GameObject g in World.objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Object.Destroy(g);
            Application.loadedLevel = index;
            if (scenes.TryGetValue(index, out Action build)) build();
            StartNew();
        }

        /// <summary>Start, once, for each behaviour that has not had it; before any Update or physics message.</summary>
        static void StartNew()
        {
            foreach (MonoBehaviour b in Running())
                if (!b.started) { b.started = true; b.Call("Start"); }
        }

        public static void Frame(float step = 1f / 60f)
        {
            frameCount++;
            Time.deltaTime = step * Time.timeScale;
            StartNew();
            foreach (MonoBehaviour b in Running()) b.Call("Update");
            foreach (MonoBehaviour b in Running())
                foreach (Coroutine c in b.coroutines.ToList())
                {
                    if (c.frame == frameCount || (c.wait -= Time.deltaTime) > 0) continue;
                    if (!c.Step()) b.coroutines.Remove(c);
                }
            foreach (MonoBehaviour b in Running()) b.Call("LateUpdate");
            // Physics steps at Time.fixedDeltaTime, as often as the frame's time holds one.
            for (fixedTimeOwed += Time.deltaTime; fixedTimeOwed >= Time.fixedDeltaTime; fixedTimeOwed -= Time.fixedDeltaTime)
                foreach (MonoBehaviour b in Running()) b.Call("FixedUpdate");
            for (int i = World.delayedDestroys.Count - 1; i >= 0; i--)
            {
                var d = World.delayedDestroys[i];
                World.delayedDestroys[i] = new KeyValuePair<Object, float>(d.Key, d.Value - Time.deltaTime);
                if (d.Value - Time.deltaTime <= 0) { World.delayedDestroys.RemoveAt(i); Object.Destroy(d.Key); }
            }
            Input.keysDown.Clear();
            if (Application.pendingLevel >= 0) LoadLevelNow(Application.pendingLevel);
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return World.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(b => b.enabled).ToList().Where(b => !b.destroyed && b.gameObject.activeInHierarchy);
        }

        /// <summary>Empties the world, PlayerPrefs, input, time and every stand-in's state.</summary>
        public static void Clear()
        {
            foreach (GameObject g in World.objects.ToList()) Object.Destroy(g);
            World.delayedDestroys.Clear();
            PlayerPrefs.DeleteAll();
            Input.axes.Clear();
            Input.keysDown.Clear();
            Time.timeScale = 1f;
            fixedTimeOwed = 0f;
            Application.pendingLevel = -1;
            Application.loadedLevel = 0;
            Log.Clear();
            Advertisements.Advertisement.adReady = false;
            GoogleMobileAds.Api.InterstitialAd.fill = false;
            ChartboostSDK.Chartboost.Reset();
            AppLovin.Reset();
            Billing.Store.AnswerPaidInTests(false);
            NGUITools.soundVolume = 1f;
        }
    }
}
