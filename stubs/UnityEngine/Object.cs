// Stands in for the Unity engine: objects, components and behaviours of the active scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool destroyed => false;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Clones the object and its components field by field; each renderer gets its own material.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                // The copy is shallow: lists and references to other objects stay shared with the
                // original. Unity instead copies serialized lists and points references within the
                // copied object at the copy.
                Component clone = (Component)component.MemberwiseCloneOf();
                if (clone is SpriteRenderer renderer) renderer.material = new Material(renderer.material);
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.Attach(clone);
            }
            foreach (MonoBehaviour behaviour in copy.components.OfType<MonoBehaviour>().ToList()) behaviour.Send("Awake");
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();

        internal object MemberwiseCloneOf() => MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isDestroyed;
        internal override bool destroyed => isDestroyed;

        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene) Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// As the engine's serializer does, null public strings start as "" and null public lists
        /// as empty lists; Awake runs at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null) continue;
                if (field.FieldType == typeof(string)) field.SetValue(component, "");
                else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            }
            Attach(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool destroyed => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the named coroutine at once up to its first yield, then in the frames after.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            var coroutine = new Coroutine { owner = this };
            coroutine.routines.Push(routine);
            if (coroutine.Advance()) Engine.coroutines.Add(coroutine);
        }

        /// <summary>
        /// Calls the message's method where the behaviour has one; an exception is logged, as the
        /// engine does, and the frame goes on.
        /// </summary>
        internal void Send(string message, params object[] arguments)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(this, method.GetParameters().Length == 0 ? null : arguments); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    internal class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        internal int resumeFrame;

        /// <summary>
        /// Runs up to the next wait; a yielded IEnumerator runs to its end first. False once done.
        /// </summary>
        internal bool Advance()
        {
            try
            {
                while (routines.Count > 0)
                {
                    IEnumerator top = routines.Peek();
                    if (!top.MoveNext()) routines.Pop();
                    else if (top.Current is IEnumerator inner) routines.Push(inner);
                    else
                    {
                        resumeFrame = Time.frameCount + ((top.Current as WaitForSeconds)?.frames ?? 1);
                        return true;
                    }
                }
            }
            catch (Exception e) { Debug.LogError(e); }
            return false;
        }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// Time is counted in frames of fixedDeltaTime, so WaitForSeconds(1) waits ceil(1 / 0.02 -
        /// 0.001) = 50 frames, unlike Unity, which waits on scaled game time.
        /// </summary>
        internal readonly int frames;

        // At least a frame.
        public WaitForSeconds(float seconds) => frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.fixedDeltaTime - 0.001));
    }
}
