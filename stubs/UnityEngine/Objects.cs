// Stand-in for the Unity engine, written from the scripts' calls: objects, components, transforms and behaviours.
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS0660, CS0661 // == is the engine's null check; Equals stays reference equality

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        // A destroyed object compares equal to null from the end of the frame that destroyed it.
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);

        // Takes effect at the end of the frame; repeating it is harmless.
        public static void Destroy(Object obj) => World.doomed.Add(obj);

        internal virtual void Kill() => destroyed = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            World.objects.Add(this);
        }

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once when adding to an active object; here nothing runs until
            // the next World.Frame.
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        internal override void Kill()
        {
            base.Kill();
            World.objects.Remove(this);
            foreach (var component in components) component.destroyed = true;
            foreach (var child in transform.children) child.gameObject.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Only stored here: it scales neither the children nor the box, unlike Unity.
        /// </summary>
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // World position; the children move with it.
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                var step = value - worldPosition;
                worldPosition = value;
                foreach (var child in children) child.position += step;
            }
        }

        // Setting it keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls the method named, private too, once the seconds have passed in scaled time.
        public void Invoke(string methodName, float time) => World.invokes.Add((this, methodName, World.now + time));
    }
}
