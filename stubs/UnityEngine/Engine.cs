// Stand-in for Unity's player: the frame loop, time, input, resources, logging and attributes.
// The host (example/) sets the mouse and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// One frame: time moves on a fixed step, active behaviours get Start then Update, and waiting
        /// coroutines resume.
        /// </summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            MonoBehaviour[] behaviours = GameObject.all.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.stopped || !coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(coroutine);
                else if (Time.frameCount >= coroutine.wakeFrame && Time.time >= coroutine.wakeTime - 1e-6 && !coroutine.Advance())
                    coroutines.Remove(coroutine);
            }
            Input.EndFrame();
        }

        /// <summary>
        /// A fresh world: every object is destroyed and time, input and resources start over.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.all.ToArray()) gameObject.Discard();
            coroutines.Clear();
            Time.frameCount = 0;
            Time.time = 0;
            Input.mousePosition = Vector3.zero;
            Input.mouseDown = false;
            Input.EndFrame();
            Resources.assets.Clear();
            Random.source = new System.Random(1);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal int wakeFrame;
        internal double wakeTime;

        internal bool Advance()
        {
            if (stopped || !routine.MoveNext()) return false;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            wakeFrame = Time.frameCount + 1;
            wakeTime = wait == null ? 0 : Time.time + wait.seconds;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static int frameCount;
        internal static double time;

        public static float deltaTime { get { return 0.02f; } }
    }

    /// <summary>
    /// Mouse button 0 and the pointer, in screen pixels, as the host sets them before each frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        static bool wasDown;

        public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown && !wasDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseDown && wasDown; }

        internal static void EndFrame() { wasDown = mouseDown; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// Lets the host register a prefab or asset under a path; a game object becomes a template
        /// outside the scene.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject gameObject) gameObject.asset = true;
            assets[path] = asset;
        }

        /// <summary>
        /// What the host registered under the path, else a blank placeholder named after it.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!assets.TryGetValue(path, out Object asset))
            {
                if (typeof(Component).IsAssignableFrom(typeof(T)) || typeof(T) == typeof(GameObject))
                {
                    GameObject blank = new GameObject(path) { asset = true };
                    if (typeof(T) != typeof(GameObject)) blank.AddComponent(typeof(T));
                    asset = blank;
                }
                else
                {
                    asset = (Object)Activator.CreateInstance(typeof(T));
                    asset.name = path;
                }
                assets[path] = asset;
            }
            return asset as T ?? (asset as GameObject)?.GetComponent<T>();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// Editor drawing: nothing is shown here.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Unity's scene handle; the game switches rooms with Core.UI.SceneManager instead.
    /// </summary>
    public struct Scene
    {
    }
}
