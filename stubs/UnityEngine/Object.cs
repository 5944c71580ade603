// A stand-in for Unity's engine: objects, components and the scene's game objects.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.all)
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Any string is taken as a tag in this stub; Unity throws when a tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // This stub only creates and attaches the component, while Unity's AddComponent also
            // calls its Awake at once.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Calls the named method, public or not, on each component that has it, as animation
        /// events reach their scripts.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                // A name that no component has is passed over silently here; Unity's default
                // SendMessage logs an error when nothing receives it.
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
            }
        }

        /// <summary>
        /// An active object by name; "a/b" is an object named b under a parent named a.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return all.Find(go => go.activeInHierarchy && go.Matches(path, path.Length - 1));
        }

        bool Matches(string[] path, int i)
        {
            return name == path[i] && (i == 0 || (transform.parent != null && transform.parent.gameObject.Matches(path, i - 1)));
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.Find(go => go.activeInHierarchy && go.tag == tag);
        }
    }
}
