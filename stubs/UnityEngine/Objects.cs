// Stands in for Unity's engine: objects, components, the scripts' messages and the frame loop.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components)
            {
                // Components are copied field by field, so a copy's references point where the
                // original's do, unlike Unity, which redirects references inside the copied object
                // to the copy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Engine.Wake(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects leave the scene at frame end; a destroyed component stays and keeps
            // getting Update, unlike Unity, which removes it.
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        /// <summary>
        /// An object outside the live scene, such as a prefab: it does not update and is neither
        /// found nor shown, but its copies are.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            Engine.objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Objects have no parents here, so this is only the object's own flag; in Unity an
        /// inactive parent also makes it false.
        /// </summary>
        public bool activeInHierarchy { get { return activeSelf; } }

        /// <summary>
        /// Hiding an object stops its sounds, as the engine does.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (Component component in components)
            {
                if (!value && component is AudioSource source) source.isPlaying = source.paused = false;
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method of that name, private or public, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                // Components that lack the method are skipped silently; Unity by default logs an
                // error when no component receives the message.
                Engine.Call(component, methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(found => found.activeSelf && found.tag == tag);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(found => found.activeSelf && found.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    /// <summary>
    /// The player's loop: the live scene's objects, and the frames that the start and the tests run.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static List<Object> destroyed = new List<Object>();
        public static Queue<MonoBehaviour> starting = new Queue<MonoBehaviour>();
        public static List<KeyCode> pressed = new List<KeyCode>();

        public static void Call(Component target, string message, params object[] arguments)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(target, arguments);
        }

        public static void Wake(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Call(script, "Awake");
                    starting.Enqueue(script);
                }
                else if (component is AudioSource source && source.playOnAwake)
                {
                    source.Play();
                }
            }
        }

        public static void Frame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            while (starting.Count > 0)
            {
                Call(starting.Dequeue(), "Start");
            }
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.activeSelf) continue;
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour) Call(component, "Update");
                }
            }
            foreach (GameObject gameObject in objects.ToArray())
            {
                Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
                if (body == null || !gameObject.activeSelf) continue;
                body.velocity.y -= 9.81f * Time.deltaTime;
                gameObject.transform.position = gameObject.transform.position + new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
            }
            foreach (Object gone in destroyed)
            {
                objects.Remove(gone as GameObject);
            }
            destroyed.Clear();
            pressed.Clear();
        }
    }
}
