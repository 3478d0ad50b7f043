// Stand-in for Unity, not the engine: the object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour) that the game's scripts run on under dotnet.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a?.destroyed == false ? a : null, b?.destroyed == false ? b : null);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(map);
            copy.name = source.name + "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
            {
                Engine.Remap(component, map);
            }
            copy.transform.parentTransform = null;
            foreach (var transform in map.Values.OfType<Transform>())
            {
                transform.parentTransform?.children.Add(transform);
            }
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            Engine.Awaken(copy);
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null)
            {
                go = go.transform.parent.gameObject;
            }
            go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.components.OfType<T>().FirstOrDefault(c => Engine.IsLive(c as Component));
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool prefab;
        internal bool kept;

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag not defined in the
        /// project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = new Transform { gameObject = this, awoken = true };
            components.Add(transform);
            Engine.components.Add(transform);
        }

        /// <summary>In the scene, not destroyed, and active with all its parents.</summary>
        internal bool Live => !destroyed && active && !prefab && (transform.parent == null || transform.parent.gameObject.Live);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            // Only pending Awake calls run here; OnEnable and OnDisable, which Unity calls when
            // activation changes, are not called.
            active = value;
            Engine.Awaken(this);
        }

        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value, true);

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)MemberwiseClone();
            map[this] = copy;
            copy.prefab = copy.kept = false;
            copy.components = new List<Component>();
            Engine.objects.Add(copy);
            foreach (var component in components)
            {
                var clone = component.Clone();
                map[component] = clone;
                copy.components.Add(clone);
                Engine.components.Add(clone);
            }
            copy.transform = (Transform)map[transform];
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(map);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool started;
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal virtual Component Clone()
        {
            // This is a shallow field copy, so arrays and lists stay shared between the original
            // and the clone; Unity's Instantiate gives the copy its own serialized arrays and
            // lists.
            var clone = (Component)MemberwiseClone();
            clone.started = clone.awoken = false;
            return clone;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
