// Stand-in for the Unity engine (UnityEngine.dll), which does not run here: only the members the
// game's scripts use, plus Engine, through which a host program plays Unity's part (sending
// messages, running frames, clicking). GUI draws by writing what it draws to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine {
    public class Object {
        internal bool destroyed;
        private string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b) {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static implicit operator bool(Object o) {
            return o != null;
        }

        /// <summary>Copies the object with its children and components; references inside the copied
        /// tree point at the copies.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, and the copy gets no Awake; Unity also copies
            // a component's object and wakes active copies at once.
            GameObject copy = ((GameObject)original).CloneInto(null, map);
            foreach (Component c in map.Values.OfType<Component>()) {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        Object value = f.GetValue(c) as Object;
                        if (!ReferenceEquals(value, null) && map.ContainsKey(value)) {
                            f.SetValue(c, map[value]);
                        }
                    }
                }
            }
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0) {
            // Entries are cast to GameObject when due, so only whole objects can be destroyed
            // here; Unity also destroys a single component or an asset.
            Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static Object[] FindObjectsOfType(Type type) {
            return Engine.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
        }

        public static Object FindObjectOfType(Type type) {
            return FindObjectsOfType(type).FirstOrDefault();
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; }

        public GameObject(string name) {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            // No Awake is sent here; Unity calls a new behaviour's Awake during AddComponent when
            // its object is active.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method of that name, private ones included, on each component that has one.</summary>
        public void SendMessage(string methodName) {
            // A message that no component answers is dropped silently here, whereas Unity's
            // default option logs an error; only parameterless methods are found.
            foreach (Component c in components.ToArray()) {
                MethodInfo m = c.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null && !c.destroyed) {
                    m.Invoke(c, null);
                }
            }
        }

        internal GameObject CloneInto(Transform parent, Dictionary<Object, Object> map) {
            var copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component c in components.Where(c => !(c is Transform))) {
                Component cc = c.Copy();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform) {
                child.gameObject.CloneInto(copy.transform, map);
            }
            return copy;
        }

        internal void MarkDestroyed() {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components) {
                c.destroyed = true;
            }
            foreach (Transform child in transform) {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy() {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component {
    }

    public class Transform : Component, IEnumerable {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent {
            get { return parentTransform; }
            set {
                // The local position is kept, so the world position moves with the new parent;
                // Unity's parent setter keeps the world position instead.
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position {
            // Only positions are added here; in Unity a parent's rotation and scale also apply to
            // a child's world position.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Follows an "a/b" path through the children by name; null when there is none.</summary>
        public Transform Find(string path) {
            Transform t = this;
            foreach (string part in path.Split('/')) {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() {
            return children.ToArray().GetEnumerator();
        }
    }

    public class Material : Object {
        public Color color = Color.white;
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class AudioClip : Object {
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public override string ToString() {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() {
            return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
        }
    }

    public static class Random {
        private static readonly System.Random generator = new System.Random();

        /// <summary>The integer form excludes its maximum.</summary>
        public static int Range(int min, int max) {
            return generator.Next(min, max);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Values live only in memory for this run and only ints are held; Unity saves them to
        /// disk.
        /// </summary>
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static int GetInt(string key) {
            return values.ContainsKey(key) ? values[key] : 0;
        }

        public static bool HasKey(string key) {
            return values.ContainsKey(key);
        }

        public static void DeleteAll() {
            values.Clear();
        }
    }

    public static class Screen {
        /// <summary>
        /// Fixed here; Unity reports the actual screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Application {
        /// <summary>The level last asked for; -1 before any.</summary>
        public static int loadedLevel = -1;

        public static void LoadLevel(int index) {
            // Only records the index; Unity actually replaces the scene.
            loadedLevel = index;
        }
    }

    public enum TextAnchor {
        UpperLeft,
        MiddleCenter
    }

    public class GUIStyle {
        public TextAnchor alignment;
        public int fontSize;
    }

    public class GUISkin {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI {
        public static GUISkin skin = new GUISkin();
        internal static float[] click;

        public static void Label(Rect position, string text) {
            Console.WriteLine("GUI label \"" + text + "\" at " + position + " size " + skin.label.fontSize + " " + skin.label.alignment);
        }

        /// <summary>True when the current click falls in the button's rect.</summary>
        public static bool Button(Rect position, string text) {
            Console.WriteLine("GUI button \"" + text + "\" at " + position);
            // Unity reports a click on mouse release during its own GUI events; here the single
            // OnGUI pass of a Click broadcast sees it at once.
            return click != null && click[0] >= position.x && click[0] < position.x + position.width
                && click[1] >= position.y && click[1] < position.y + position.height;
        }
    }

    /// <summary>The host's side of the engine: what a scene holds, and the messages, frames and
    /// clicks Unity would send to it.</summary>
    public static class Engine {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();

        /// <summary>Unloads the scene and restarts the clock, as loading a new scene does.</summary>
        public static void Reset() {
            foreach (GameObject go in objects.ToArray()) go.MarkDestroyed();
            pendingDestroys.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            Time.deltaTime = 0;
            Application.loadedLevel = -1;
        }

        /// <summary>Sends the message to every active object, as Unity sends Awake, Start and OnGUI.</summary>
        public static void Broadcast(string methodName) {
            foreach (GameObject go in objects.ToArray()) {
                if (!go.destroyed && go.activeInHierarchy) go.SendMessage(methodName);
            }
        }

        /// <summary>Sends OnGUI with a click at (x, y), in screen pixels from the top left.</summary>
        public static void Click(float x, float y) {
            GUI.click = new[] { x, y };
            try {
                Broadcast("OnGUI");
            } finally {
                GUI.click = null;
            }
        }

        /// <summary>One frame of that many real seconds: game time advances by it times timeScale,
        /// then Update, then the end of the frame.</summary>
        public static void Frame(float seconds) {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Broadcast("Update");
            EndFrame();
        }

        /// <summary>Carries out the Destroy calls that are due.</summary>
        public static void EndFrame() {
            foreach (var pending in pendingDestroys.Where(p => p.Value <= Time.time).ToArray()) {
                pendingDestroys.Remove(pending);
                GameObject go = (GameObject)pending.Key;
                if (!go.destroyed) {
                    go.transform.parent = null;
                    go.MarkDestroyed();
                }
            }
        }
    }
}
