// Stand-in for the Unity engine (not Unity itself): objects, components and behaviours, only the
// members that the game's scripts call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>A deep copy of the object, its children and components, under parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Copy(parent);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>Carried out at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.DestroyLater(obj, 0);

        public static void Destroy(Object obj, float t) => Engine.DestroyLater(obj, t);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the method of that name on this instance once time seconds have passed.</summary>
        public void Invoke(string methodName, float time) => Engine.InvokeLater(this, methodName, time);

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub. In Unity, a new GameObject gets a
            // plain Transform, and only UI objects carry a RectTransform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(transform);
        }

        /// <summary>An active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Active(Engine.roots))
            {
                // Only a whole name matches here. Unity's GameObject.Find instead treats a name
                // containing '/' as a path through the hierarchy.
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Only the flag changes in this stub. Unity also calls OnEnable or OnDisable on the
        /// object's behaviours when its active state in the hierarchy changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.parent = parent;
            ((RectTransform)copy.transform).offsetMin = ((RectTransform)transform).offsetMin;
            ((RectTransform)copy.transform).offsetMax = ((RectTransform)transform).offsetMax;
            foreach (Component c in components)
            {
                if (c != transform)
                {
                    copy.components.Add(c.CopyTo(copy));
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;

        public readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                (parentTransform?.children ?? Engine.roots).Remove(this);
                parentTransform = value;
                (value?.children ?? Engine.roots).Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }
}
