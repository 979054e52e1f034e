// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement).
// It is not the engine: no renderer, no physics, no editor. It holds only the members that the
// scripts call, and a host (Engine) that steps frames, sends trigger messages and resets the world
// in place of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        public static void Destroy(Object obj) {
            // Removal is immediate here, while Unity destroys at the end of the frame; and only a
            // GameObject can be passed, since a component fails the cast, where Unity would remove
            // just that component.
            Engine.Remove((GameObject)obj);
        }

        // A copy of the object and its components (the children stay behind), at the given place.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            // Unity also copies the children and points references among the copied objects at the
            // copies; here each component is a shallow copy whose fields still refer to the
            // original's objects.
            foreach (var component in source.components.Skip(1)) {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The first component of that type on an active object.
        public static Object FindObjectOfType(Type type) {
            return Engine.Active().SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object {
        /// <summary>
        /// Any string is taken here; Unity throws when the tag is not defined in its tag manager.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            // No OnEnable or OnDisable is sent here, as Unity does on a change of state.
            active = value;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones too, on every MonoBehaviour of the object.
        public void SendMessage(string methodName) {
            // This stub calls the method even on an inactive object; Unity sends messages to
            // active objects only.
            Engine.Send(this, methodName, null, true);
        }

        public void SendMessage(string methodName, object value) {
            Engine.Send(this, methodName, value, true);
        }

        public static GameObject Find(string name) {
            return Engine.Active().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return Engine.Active().FirstOrDefault(go => go.tag == tag);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        // Runs the coroutine to its first yield at once; the host resumes it in later frames.
        public void StartCoroutine(IEnumerator routine) {
            Engine.Start(this, routine);
        }

        public void StartCoroutine(string methodName) {
            StartCoroutine((IEnumerator)Engine.Call(this, methodName, null, out _));
        }
    }

    public sealed class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class Transform : Component {
        /// <summary>
        /// Positions are kept apart per transform: moving an object leaves its children where they
        /// are, unlike Unity, where children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public void Translate(float x, float y, float z) {
            Translate(new Vector3(x, y, z));
        }

        // Moves in the object's own space, as Unity does by default.
        public void Translate(Vector3 translation) {
            position += rotation * translation;
        }

        public void LookAt(Transform target) {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition) {
            Vector3 forward = worldPosition - position;
            if (forward.magnitude > 1e-5f) {
                rotation = Quaternion.LookRotation(forward);
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle) {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// A zero vector gives NaN components here; Unity returns a zero vector when the length is
        /// too small.
        /// </summary>
        public Vector3 normalized => this / magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis) {
            Vector3 n = axis.normalized;
            double half = angle * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        // The rotation whose forward (z) axis points along forward, with y kept as near up as it can.
        public static Quaternion LookRotation(Vector3 forward) {
            Vector3 f = forward.normalized;
            Vector3 side = Vector3.Cross(Vector3.up, f);
            Vector3 r = side.magnitude > 1e-5f ? side.normalized : new Vector3(1, 0, 0);
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0) {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z) {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z) {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v) {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
    }

    public static class Mathf {
        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
    }

    public enum WrapMode { Default, Loop, ClampForever }

    public class AnimationClip : Object { }

    public class AudioClip : Object { }

    public class Animation : Behaviour {
        public AnimationClip clip;
        public WrapMode wrapMode;
        public bool isPlaying { get; private set; }

        public void Play() {
            // isPlaying stays true until Stop here; in Unity it turns false when a clip that does
            // not loop has finished.
            isPlaying = clip != null;
        }

        public void Stop() {
            isPlaying = false;
        }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() {
            // As for Animation, isPlaying holds until Stop; Unity clears it when a clip that does
            // not loop ends.
            isPlaying = clip != null;
        }

        public void Stop() {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class Collider : Component { }

    public class Rigidbody : Component {
        public bool useGravity = true;
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Values live in memory and Engine.Reset clears them; Unity saves them on disk across
        /// runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) => values.TryGetValue(key, out var value) ? (string)value : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? (int)value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum ScreenOrientation { AutoRotation, LandscapeLeft }

    public static class Screen {
        public static ScreenOrientation orientation;
        /// <summary>
        /// A fixed size here; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class GUISkin : Object { }

    public static class GUI {
        public static GUISkin skin;
        internal static readonly HashSet<string> clicks = new HashSet<string>();

        // Host hook: the button with this text counts as clicked in the next OnGUI.
        public static void Click(string text) {
            clicks.Add(text);
        }

        public static void Label(Rect position, string text, string style) { }

        public static bool Button(Rect position, string text, string style) {
            return clicks.Remove(text);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application {
        // The host may set Android.
        public static RuntimePlatform platform;
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    // The host: it plays the part of Unity's player loop and physics for the scripts.
    public static class Engine {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject, GameObject)> contacts = new List<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        static int frame;

        sealed class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        // Clears the scene and every stand-in's state, as a fresh start of the player does.
        public static void Reset() {
            Clear();
            SceneManagement.SceneManager.active = 0;
            now = 0;
            frame = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            PlayerPrefs.values.Clear();
            GUI.clicks.Clear();
            GUI.skin = null;
            Screen.orientation = ScreenOrientation.AutoRotation;
            Application.platform = RuntimePlatform.LinuxPlayer;
            CFInput.Reset();
            MadLevelManager.MadLevelProfile.Reset();
            UnityEngine.Advertisements.Advertisement.Reset();
            GoogleMobileAd.Reset();
            AppLovin.Reset();
            AppTrackerUnitySDK.AppTrackerAndroid.Reset();
            ChartboostSDK.Chartboost.Reset();
        }

        internal static void Clear() {
            foreach (var go in objects) {
                go.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            contacts.Clear();
        }

        // Plays frames of the given length for the given real time: Start before a behaviour's
        // first Update, trigger stays, Update, the coroutines that are due, then OnGUI.
        public static void Step(float seconds, float frameLength = 0.05f) {
            int count = Math.Max(1, (int)Math.Round(seconds / frameLength));
            for (int i = 0; i < count; i++) {
                Time.deltaTime = frameLength * Time.timeScale;
                now += Time.deltaTime;
                frame++;
                foreach (var behaviour in Behaviours()) {
                    // Start runs here even for a disabled behaviour; Unity calls it only once the
                    // script is enabled, and calls Awake and OnEnable first, which this stub never
                    // does.
                    if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
                        behaviour.started = true;
                        Call(behaviour, "Start", null, out _);
                    }
                }
                foreach (var (a, b) in contacts.ToArray()) {
                    if (a.activeInHierarchy && b.activeInHierarchy) {
                        Trigger("OnTriggerStay", a, b);
                    }
                }
                Each("Update");
                foreach (var routine in routines.ToArray()) {
                    if (!routine.owner.gameObject.activeInHierarchy) {
                        routines.Remove(routine);
                    } else if (routine.frame < frame && now + 1e-4 >= routine.resumeAt) {
                        routines.Remove(routine);
                        Advance(routine);
                    }
                }
                Each("OnGUI");
                GUI.clicks.Clear();
            }
        }

        // Host hook for the physics engine: the two objects' triggers meet or part.
        public static void Touch(GameObject a, GameObject b) {
            contacts.Add((a, b));
            Trigger("OnTriggerEnter", a, b);
        }

        public static void Leave(GameObject a, GameObject b) {
            contacts.Remove((a, b));
            Trigger("OnTriggerExit", a, b);
        }

        static void Trigger(string message, GameObject a, GameObject b) {
            Send(a, message, b.GetComponent<Collider>(), false);
            Send(b, message, a.GetComponent<Collider>(), false);
        }

        internal static IEnumerable<GameObject> Active() {
            return objects.Where(go => go.activeInHierarchy);
        }

        static MonoBehaviour[] Behaviours() {
            return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void Each(string message) {
            foreach (var behaviour in Behaviours()) {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
                    Call(behaviour, message, null, out _);
                }
            }
        }

        internal static void Remove(GameObject go) {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var child in objects.Where(o => o.transform.parent == go.transform).ToArray()) {
                Remove(child);
            }
        }

        internal static void Send(GameObject go, string methodName, object value, bool required) {
            bool received = false;
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray()) {
                Call(behaviour, methodName, value, out bool found);
                received |= found;
            }
            if (required && !received) {
                Console.WriteLine($"SendMessage {methodName} has no receiver!");
            }
        }

        internal static object Call(MonoBehaviour behaviour, string methodName, object value, out bool found) {
            var key = (behaviour.GetType(), methodName);
            if (!methods.TryGetValue(key, out var method)) {
                method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            found = method != null;
            if (method == null) {
                return null;
            }
            try {
                return method.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { value } : null);
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body) {
            Advance(new Routine { owner = owner, body = body });
        }

        static void Advance(Routine routine) {
            if (!routine.body.MoveNext()) {
                return;
            }
            routine.frame = frame;
            routine.resumeAt = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }
    }
}

namespace UnityEngine.UI {
    public class Scrollbar : Behaviour {
        float value;

        // Kept within 0..1, as Unity's scrollbar does.
        public float size {
            get => value;
            set => this.value = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : Behaviour {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public int buildIndex { get; internal set; }
    }

    // No scene files here: loading clears the scene's objects and makes that build index the
    // active scene's; the host builds the scene anew.
    public static class SceneManager {
        internal static int active;

        public static Scene GetActiveScene() {
            return new Scene { buildIndex = active };
        }

        public static void LoadScene(int sceneBuildIndex) {
            // Unity completes the load in the next frame, so the old scene's objects stay until
            // then; here they are gone at once, during the calling script's frame.
            Engine.Clear();
            active = sceneBuildIndex;
        }
    }
}
