// Stand-in for the Unity engine, written from the scripts' calls: time, input, logging, scene requests,
// and World, its own host side, which holds the objects and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Space, Escape }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

        internal static void Hold(string[] keys) => (before, held) = (held, new HashSet<string>(keys));

        public static bool GetKey(string name) => held.Contains(name);

        // Down only in the first frame it is held.
        public static bool GetKeyDown(KeyCode key)
        {
            string name = key.ToString().ToLowerInvariant();
            return held.Contains(name) && !before.Contains(name);
        }

        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0) : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Not part of the engine's API: what a host does to play the objects built in code.
    public static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> doomed = new HashSet<Object>();
        internal static readonly List<(MonoBehaviour who, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double now;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Empties the world for the next test.
        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            invokes.Clear();
            touching.Clear();
            now = 0;
            Time.timeScale = 1;
            Input.Hold(new string[0]);
            SceneManager.requestedBuildIndex = null;
        }

        // Runs one frame of fixedDeltaTime with these keys held.
        public static void Frame(params string[] keys)
        {
            Input.Hold(keys);
            var fresh = Live<MonoBehaviour>().Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            fresh.ForEach(b => Send(b, "Awake"));
            fresh.ForEach(b => Send(b, "Start"));
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                foreach (var body in Live<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                Contacts();
            }
            Broadcast("Update");
            now += Time.deltaTime;
            foreach (var due in invokes.Where(i => i.at <= now).ToList())
            {
                invokes.Remove(due);
                Send(due.who, due.method);
            }
            foreach (var o in doomed.Where(o => !ReferenceEquals(o, null))) o.Kill();
            doomed.Clear();
        }

        internal static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

        static void Broadcast(string message)
        {
            foreach (var b in Live<MonoBehaviour>().Where(b => b.started)) Send(b, message);
        }

        // Calls the message by name, private too, on a behaviour whose object is active.
        static void Send(MonoBehaviour b, string message, object argument = null)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }

        // Tells each object of a pair of boxes that began or stopped overlapping about the other.
        static void Contacts()
        {
            var all = Live<Collider2D>();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j].Min, all[j].Max))
                        overlapping.UnionWith(new[] { (all[i], all[j]), (all[j], all[i]) });
            foreach (var (to, other) in overlapping.Except(touching)) Tell(to, other, "Enter");
            foreach (var (to, other) in touching.Except(overlapping)) Tell(to, other, "Exit");
            touching = overlapping;
        }

        // A trigger gets the other collider; a plain collision gets a Collision2D holding the other object.
        static void Tell(Collider2D to, Collider2D other, string phase)
        {
            bool trigger = to.isTrigger || other.isTrigger;
            foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(b, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", trigger ? other : new Collision2D(other.gameObject));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build index last asked for, for the host to read: no scene is written, so nothing loads.
        public static int? requestedBuildIndex { get; internal set; }

        public static void LoadScene(int sceneBuildIndex)
        {
            requestedBuildIndex = sceneBuildIndex;
            Debug.Log("LoadScene(" + sceneBuildIndex + ")");
        }
    }
}
