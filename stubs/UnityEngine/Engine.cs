// Stand-in for Unity, not the engine: the frame loop that plays Unity's part (Engine, host-side
// only), with Time, Input, Screen, Debug and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host side: the tests and the example step frames and build scenes with it.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;
        internal static string activeScene = "";
        static int frameCount;

        /// <summary>One frame: Start, physics, Update, coroutines, then Destroy and scene loads.</summary>
        public static void Step(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.started && IsLive(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
            if (Time.deltaTime > 0)
            {
                // Physics moves once per frame by the whole frame time, whereas Unity steps it on
                // a fixed timestep that may run zero or several times in a frame.
                Physics2D.Simulate(Time.deltaTime);
            }
            // Only Start and Update are called here; FixedUpdate and LateUpdate, which Unity calls
            // every frame, are never called.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.started && IsLive(behaviour))
                {
                    Call(behaviour, "Update", null);
                }
            }
            foreach (var routine in routines.ToList())
            {
                if (routine.frame < frameCount)
                {
                    Resume(routine);
                }
            }
            foreach (var obj in destroyQueue.ToList())
            {
                Kill(obj);
            }
            destroyQueue.Clear();
            if (sceneToLoad != null)
            {
                foreach (var go in objects.ToList())
                {
                    if (go.transform.parent == null && !go.kept && !go.prefab)
                    {
                        Kill(go);
                    }
                }
                // Loading only changes the active scene's name and creates no objects, whereas
                // Unity builds the new scene's saved contents.
                activeScene = sceneToLoad;
                sceneToLoad = null;
            }
            Input.Clear();
        }

        /// <summary>A GameObject kept out of the scene, as a prefab asset is.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>Destroys every object at once, prefabs and kept ones included.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList())
            {
                Kill(go);
            }
            routines.Clear();
            destroyQueue.Clear();
            sceneToLoad = null;
            activeScene = "";
            Time.timeScale = 1f;
            Input.Clear();
        }

        internal static bool IsLive(Component component) => component != null && !component.destroyed && component.gameObject.Live;

        /// <summary>Awake for every component not yet awoken in the live part of the hierarchy.</summary>
        internal static void Awaken(GameObject go)
        {
            var hierarchy = new List<GameObject> { go };
            for (int i = 0; i < hierarchy.Count; i++)
            {
                hierarchy.AddRange(hierarchy[i].transform.children.Select(child => child.gameObject));
            }
            foreach (var component in hierarchy.Where(o => o.Live).SelectMany(o => o.components).ToList())
            {
                if (!component.awoken)
                {
                    component.awoken = true;
                    Call(component, "Awake", null);
                }
            }
        }

        internal static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object copy))
                    {
                        field.SetValue(component, copy);
                    }
                }
            }
        }

        static void Kill(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                components.Remove(component);
                return;
            }
            var go = (GameObject)obj;
            go.transform.parentTransform?.children.Remove(go.transform);
            foreach (var child in go.transform.children.ToList())
            {
                child.parentTransform = null;
                Kill(child.gameObject);
            }
            foreach (var part in go.components)
            {
                part.destroyed = true;
                components.Remove(part);
            }
            objects.Remove(go);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            routines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            if (!IsLive(coroutine.owner))
            {
                routines.Remove(coroutine);
                return;
            }
            coroutine.wait -= Time.deltaTime;
            if (coroutine.wait <= 1e-5f)
            {
                try
                {
                    Advance(coroutine);
                }
                catch (Exception e)
                {
                    routines.Remove(coroutine);
                    Console.WriteLine(e);
                }
            }
        }

        static void Advance(Coroutine coroutine)
        {
            coroutine.frame = frameCount;
            if (coroutine.routine.MoveNext())
            {
                coroutine.wait = coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0f;
            }
            else
            {
                routines.Remove(coroutine);
            }
        }

        /// <summary>Calls the method of that name (any access, zero or one parameter) on every
        /// MonoBehaviour of the object; an error is logged when none has it.</summary>
        internal static void Send(GameObject go, string method, object value, bool requireReceiver)
        {
            bool received = false;
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                received |= Call(behaviour, method, value);
            }
            if (!received && requireReceiver)
            {
                Console.WriteLine($"SendMessage {method} has no receiver!");
            }
        }

        static bool Call(Component target, string method, object value)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; info == null && t != null; t = t.BaseType)
                {
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
                }
                methods[(type, method)] = info;
            }
            if (info == null)
            {
                return false;
            }
            ParameterInfo[] parameters = info.GetParameters();
            try
            {
                info.Invoke(target, parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return true;
        }

        /// <summary>A number arrives as the parameter's type; a float sent to an int is truncated.</summary>
        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
            }
            if (type == typeof(int) || type == typeof(long) || type == typeof(short))
            {
                value = Math.Truncate(System.Convert.ToDouble(value));
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1920 by 1080 and settable here; in Unity, Screen.width and
        /// Screen.height are read-only and report the current window size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Input for the next frame, set by the host and cleared after the frame.</summary>
    public static class Input
    {
        static readonly HashSet<int> pressed = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);

        public static void PressMouseButton(int button)
        {
            pressed.Add(button);
        }

        internal static void Clear()
        {
            pressed.Clear();
            touches = new Touch[0];
            // The mouse position returns to zero and touches are emptied after every frame. Unity
            // keeps reporting the pointer's current position and any fingers still held down.
            mousePosition = default;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Kept in one small text file in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, float> values;

        static Dictionary<string, float> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();

        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out float value) ? value : defaultValue;

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
            // Every change writes the file at once; Unity's PlayerPrefs writes to disk on
            // PlayerPrefs.Save or when the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
        }
    }
}
