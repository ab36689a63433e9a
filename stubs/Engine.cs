// Stand-in for Unity's player loop, driven by the host: scenes in build order, each built by a
// function the host registers; frames with Awake, Start, Update, Invoke timers, coroutines and trigger
// stays; scene loads at the end of a frame. Not Unity: no physics, the host says what touches what.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Stubs
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> ads = new List<string>();
        public static readonly List<string> lines = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int sceneIndex = -1, pending = -1;
        internal static double clock;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<(GameObject, GameObject)> touching = new List<(GameObject, GameObject)>();

        class Timer
        {
            public double due;
            public float repeat;
            public Action action;
            public MonoBehaviour owner;
            public string method;
        }

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }
        public static string SceneName { get { return sceneIndex < 0 ? "" : scenes[sceneIndex].name; } }
        public static GameObject Find(string name) { return objects.FirstOrDefault(o => o.name == name); }
        public static IEnumerable<Component> Components(GameObject gameObject) { return gameObject.components; }
        public static IReadOnlyDictionary<string, int> Prefs { get { return PlayerPrefs.ints; } }
        public static void SetInput(string name, float value) { Input.values[name] = value; }

        // Forgets every scene, object, timer, preference and setting: a fresh start of the game.
        public static void Reset()
        {
            scenes.Clear(); objects.Clear(); timers.Clear(); touching.Clear(); ads.Clear(); lines.Clear();
            PlayerPrefs.ints.Clear(); Input.values.Clear();
            sceneIndex = pending = -1; clock = 0; Time.timeScale = 1;
            AudioListener.volume = 1; AudioListener.pause = false;
            admob.Admob.Instance().interstitialReady = false;
            UnityEngine.Advertisements.Advertisement.ready = false;
            Heyzap.HZInterstitialAd.available = false;
        }

        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

        internal static int IndexOf(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) throw new ArgumentException("no scene named " + name);
            return index;
        }

        // One frame; returns true when it ended by swapping in another scene.
        public static bool Step()
        {
            // deltaTime is a fixed 0.02 s times the time scale in this stub, unlike Unity, where
            // it is the measured frame time.
            Time.deltaTime = FrameTime * Time.timeScale;
            // Awake waits for the next frame and for the object to be active, while Unity calls it
            // as soon as an active object's script is created.
            foreach (MonoBehaviour b in Live()) if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in Live()) if (b.enabled && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Live()) if (b.enabled && b.started) Call(b, "Update");
            clock += Time.deltaTime;
            foreach (Timer timer in timers.ToArray())
            {
                if (timer.due > clock + 1e-6 || !timers.Contains(timer)) continue;
                if (timer.repeat < 0) timers.Remove(timer); else timer.due += timer.repeat;
                timer.action();
            }
            foreach ((GameObject a, GameObject b) in touching.ToArray())
                if (a.activeInHierarchy && b.activeInHierarchy) Touch(a, b, "OnTriggerStay");
            if (pending < 0) return false;
            objects.Clear(); timers.Clear(); touching.Clear();
            sceneIndex = pending;
            pending = -1;
            scenes[sceneIndex].build();
            return true;
        }

        static MonoBehaviour[] Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        // OBJECT's collider enters or leaves TARGET's trigger; both sides hear of it.
        public static void Trigger(GameObject obj, GameObject target, bool enter)
        {
            if (enter) touching.Add((obj, target)); else touching.Remove((obj, target));
            Touch(obj, target, enter ? "OnTriggerEnter" : "OnTriggerExit");
        }

        static void Touch(GameObject obj, GameObject target, string message)
        {
            target.SendMessage(message, ColliderOf(obj));
            obj.SendMessage(message, ColliderOf(target));
        }

        /// <summary>
        /// An object without a collider gets one here, so trigger messages always arrive, whereas
        /// Unity sends them only between colliders.
        /// </summary>
        static Collider ColliderOf(GameObject gameObject) { return gameObject.GetComponent<Collider>() ?? gameObject.AddComponent<Collider>(); }

        public static void Collide(GameObject obj, GameObject target)
        {
            target.SendMessage("OnCollisionEnter", new Collision(obj));
            obj.SendMessage("OnCollisionEnter", new Collision(target));
        }

        public static void DrawGizmos()
        {
            lines.Clear();
            foreach (GameObject gameObject in objects.ToArray()) gameObject.SendMessage("OnDrawGizmos", null);
        }

        internal static void Schedule(float delay, float repeat, Action action, MonoBehaviour owner = null, string method = null)
        {
            timers.Add(new Timer { due = clock + delay, repeat = repeat, action = action, owner = owner, method = method });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && t.method == method);
        }

        // Runs a coroutine to its next yield, then again once its wait is over.
        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // The coroutine's timer is not tied to its object, so the coroutine keeps running
            // after the object is deactivated until a scene load clears the timers, while Unity
            // stops coroutines when their object is deactivated.
            Schedule(wait == null ? 0 : wait.seconds, -1, () => Resume(routine));
        }

        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) Call(behaviour, method, null);
        }

        internal static void Call(object target, MethodInfo method, object[] args)
        {
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
