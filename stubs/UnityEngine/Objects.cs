// Stands in for Unity: objects, components, behaviours and transforms, with the messages
// (Awake, OnEnable, Start, Update, ...) sent by name as Unity sends them. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : IsNull(this) && o == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects are copied here and any other Object throws, unlike Unity, which
            // can also instantiate a component by copying its GameObject.
            if (original is GameObject go) return (T)(Object)GameObject.Clone(go, null);
            throw new NotSupportedException("the stand-in copies GameObjects only");
        }

        public static void Destroy(Object o) { if (o) Host.pendingDestroy.Add(o); }

        /// <summary>
        /// This marks the root of whatever hierarchy holds o, unlike Unity, which applies
        /// DontDestroyOnLoad only to root objects and warns when given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Host.ActivityChanged(this, !was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            c.OnAdded();
            if (activeInHierarchy && c is MonoBehaviour m) Host.Wake(m);
            return c;
        }

        /// <summary>
        /// Only the whole name is matched, so a name containing '/' is not read as a path through
        /// the hierarchy as Unity reads it.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject o in Host.objects)
                if (!o.destroyed && o.name == name && o.activeInHierarchy) return o;
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m) Host.Send(m, methodName, value);
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { active = false, tag = source.tag };
            copy.transform.localScale = source.transform.localScale;
            copy.transform.angle = source.transform.angle;
            if (parent == null) copy.transform.localPosition = source.transform.position;
            else { copy.transform.localPosition = source.transform.localPosition; copy.transform.SetParentRaw(parent); }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = c.CopyFor(copy);
                copy.components.Add(cc);
            }
            foreach (Transform child in source.transform.children.ToArray()) Clone(child.gameObject, copy.transform);
            copy.active = source.active;
            if (parent == null && copy.activeInHierarchy) Host.ActivityChanged(copy, true);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal virtual void OnAdded() { }

        internal Component CopyFor(GameObject owner)
        {
            // This is a shallow field copy, so the copy's fields still refer to the source's
            // lists, arrays and objects. Unity instead gives the copy its own serialized lists and
            // arrays and remaps references into the cloned hierarchy.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour m) { m.awoken = false; m.started = false; }
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
                    Host.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Host.time + time });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this, routine = routine };
            Host.Advance(co);
            return co;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;
        internal double due;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspectorAttribute : Attribute { }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal float angle;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            // Only the world position is kept across reparenting, while localScale and angle stay
            // as they were, so world scale and rotation can change. Unity's SetParent keeps those
            // by default too.
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            SetParentRaw(newParent);
            position = world;
            if (was != gameObject.activeInHierarchy) Host.ActivityChanged(gameObject, !was);
        }

        internal void SetParentRaw(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        internal float worldAngle { get { return parentTransform == null ? angle : parentTransform.worldAngle + angle; } }

        internal Vector3 lossyScale
        {
            get
            {
                if (parentTransform == null) return localScale;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 turned = Turn(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), worldAngle);
            return position + turned;
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Turn(p - position, -worldAngle);
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
        }

        /// <summary>
        /// Only the z angle is applied, and the x and y rotations are dropped, unlike Unity.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { angle += zAngle; }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? Turn(translation, worldAngle) : translation;
        }
    }
}
