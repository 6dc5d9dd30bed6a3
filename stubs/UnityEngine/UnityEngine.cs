// Stand-in for the Unity engine, which is the game's host and is not rebuilt here: only the members
// that the scripts in src/ call, and the few that the host (example/, tests) sets or reads to drive
// them. No physics simulation, rendering, audio output or scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        // False for null, for a destroyed object and for a component of a destroyed object.
        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed && (obj is not Component component || component.gameObject);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Every object made, in order: the scene that the host sends its messages to and that
        /// Physics2D looks in.
        /// </summary>
        public static readonly List<GameObject> all = new List<GameObject>();

        public string tag;
        public int layer;
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string tag = "Untagged")
        {
            this.tag = tag;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each script of the object, as the
        /// engine calls Start, Update or OnTriggerEnter2D.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector2 position;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// The collider is a box of this size centred on the object's position.
        /// </summary>
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 left => new Vector2(-1f, 0f);
        public static Vector2 right => new Vector2(1f, 0f);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public enum KeyCode { Space }

    public static class Input
    {
        /// <summary>
        /// The keys that went down this frame, set by the host.
        /// </summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds since the last frame, set by the host.
        /// </summary>
        public static float deltaTime;
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// The first live collider on a layer in the mask that the circle reaches, else null.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return GameObject.all
                .Where(o => o && (layerMask & (1 << o.layer)) != 0)
                .Select(o => o.GetComponent<Collider2D>())
                .FirstOrDefault(c => c && Reaches(c, point, radius));
        }

        static bool Reaches(Collider2D box, Vector2 point, float radius)
        {
            var centre = box.gameObject.transform.position;
            var dx = Math.Max(Math.Abs(point.x - centre.x) - box.size.x / 2, 0f);
            var dy = Math.Max(Math.Abs(point.y - centre.y) - box.size.y / 2, 0f);
            return dx * dx + dy * dy <= radius * radius;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene last asked for; scenes themselves are not loaded.
        /// </summary>
        public static string loadedScene;

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Behaviour
    {
        public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        /// <summary>
        /// Playback time in seconds, moved on by the host.
        /// </summary>
        public double time;
    }
}
