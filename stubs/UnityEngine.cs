// Plain stand-in for the Unity engine, which does not run here: only the members this project
// calls, with one scene, its lifecycle calls, a fixed-step player loop and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and AddComponent never adds a required component, unlike Unity,
        /// which adds the components that RequireComponent names when the script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Object
    {
        public string name;
        internal bool destroyed, kept;

        public static Object FindObjectOfType(Type type) =>
            Scene.objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Takes effect at once in this stub, whereas Unity delays destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                Scene.objects.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        public static void DontDestroyOnLoad(Object o) => o.kept = true;

        // As in the engine, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => !(Alive(a) || Alive(b)) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives a new GameObject a plain
            // Transform, so GetComponent<RectTransform>() finds one where Unity would give null.
            transform = AddComponent<RectTransform>();
            Scene.objects.Add(this);
        }

        public static GameObject Find(string name) => Scene.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf) Scene.Wake(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Deactivating calls no OnDisable in this stub, unlike Unity, which calls OnDisable on
            // each enabled component.
            if (value) components.ToList().ForEach(Scene.Wake);
        }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Scene.Step(new Scene.Routine { owner = this, body = routine });
    }

    /// <summary>
    /// What the engine does and the project's code does not call: loading a scene, setting
    /// serialized fields, and running the player loop at a fixed step.
    /// </summary>
    public static class Scene
    {
        internal class Routine { internal MonoBehaviour owner; internal IEnumerator body; internal double wake; }

        const double FrameTime = 0.01;
        internal const double Slack = 1e-4;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static double time;

        /// <summary>Destroys every object not kept by DontDestroyOnLoad; a fresh load destroys all and restarts time.</summary>
        public static void Load(bool fresh = false)
        {
            objects.Where(g => fresh || !g.kept).ToList().ForEach(Object.Destroy);
            if (!fresh) return;
            routines.Clear();
            LeanTween.tweens.Clear();
            time = 0;
        }

        /// <summary>A new object that stays inactive until the scene has set it up.</summary>
        public static GameObject Add(string name)
        {
            var g = new GameObject(name);
            g.SetActive(false);
            return g;
        }

        /// <summary>Sets a serialized field, private ones too.</summary>
        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        public static void Run(float seconds)
        {
            for (var n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
            {
                time += FrameTime;
                foreach (var c in objects.Where(g => g.activeSelf).SelectMany(g => g.components).ToList())
                {
                    if (c.destroyed || !c.gameObject.activeSelf) continue;
                    if (!c.started) Call(c, "Start");
                    c.started = true;
                    Call(c, "Update");
                }
                routines.Where(r => time + Slack >= r.wake).ToList().ForEach(r => { routines.Remove(r); if (!r.owner.destroyed) Step(r); });
                LeanTween.Update();
            }
        }

        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext()) return;
            r.wake = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        internal static void Wake(Component c)
        {
            if (!c.awake) Call(c, "Awake");
            c.awake = true;
            Call(c, "OnEnable");
        }

        static void Call(Component c, string method) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// There are no parents here, so localPosition is the same field as position; in Unity it
        /// is relative to the parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// In Unity anchoredPosition is measured from the anchors, but this stub makes it the same
        /// as position.
        /// </summary>
        public Vector2 anchoredPosition { get => position; set => position = value; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static void SetResolution(int width, int height, bool fullScreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Sprite : Object { }
    public class SpriteRenderer : Component { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class TextAsset : Object
    {
        public readonly string text;
        public TextAsset(string text) => this.text = text;
    }

    public static class Resources
    {
        /// <summary>The text of the file named path, of any extension, under Resources beside the program; null if none.</summary>
        public static Object Load(string path)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset(File.ReadAllText(file));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color;
        public Sprite sprite;
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which resizes the RectTransform to the sprite's
        /// pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class CanvasScaler : Component
    {
        public float matchWidthOrHeight;
        public Vector2 referenceResolution;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position, pressPosition;
        public GameObject pointerDrag;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}
