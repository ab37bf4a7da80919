// 替身：Unity 引擎（UnityEngine）的簡單替身，不是 Unity 本身。
// 只有 src/ 呼叫的成員，與 example/ 驅動它所需的 Engine（場景、影格、模擬時間、輸出）。
// 裝置會顯示或播放的東西（Debug.Log、print、播放的音效、開啟的網址、Quit）各印成一行。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspectorAttribute : Attribute { }

    /// 引擎迴圈：場景物件、協程、影格
    public static class Engine
    {
        public const float Step = 0.02f;            //每個影格的模擬秒數
        internal static bool Building;               //場景建構中：欄位先設好，之後才 Awake
        public static bool Quit;                    //Application.Quit 之後為真
        public static readonly List<string> Output = new List<string>();
        internal static readonly List<GameObject> m_Objects = new List<GameObject>();
        public static IReadOnlyList<GameObject> Objects { get { return m_Objects; } }
        static readonly List<Routine> m_Routines = new List<Routine>();
        static int m_Frame;
        internal static Action m_OnReset;

        class Routine { public MonoBehaviour Owner; public IEnumerator It; public float Until; public int Frame; }

        public static void Say(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        /// 像重新開啟程式：清空場景、協程、補間與時間
        public static void Reset()
        {
            m_Objects.Clear(); m_Routines.Clear(); Output.Clear();
            LeanTween.m_Tweens.Clear();
            m_Frame = 0; Time.time = 0; Quit = false; Building = false;
            m_OnReset?.Invoke();
        }

        /// Unity 記錄例外後繼續執行
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Say("Exception: " + e.GetType().Name + ": " + e.Message);
            }
        }

        static readonly Dictionary<string, MethodInfo> m_Methods = new Dictionary<string, MethodInfo>();

        static void Call(MonoBehaviour b, string method)
        {
            string key = b.GetType().FullName + "." + method;
            if (!m_Methods.TryGetValue(key, out MethodInfo m))
                m_Methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Guard(() => m.Invoke(b, null));
        }

        /// 依 activeInHierarchy 與 enabled 呼叫 Awake / OnEnable / OnDisable
        internal static void Refresh(GameObject go, bool deep = true)
        {
            if (Building || go.m_Asset) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null) continue;
                if (go.activeInHierarchy && !b.m_Awake) { b.m_Awake = true; Call(b, "Awake"); }
                bool on = go.activeInHierarchy && b.enabled;
                if (on && !b.m_On) { b.m_On = true; Call(b, "OnEnable"); }
                else if (!on && b.m_On)
                {
                    b.m_On = false;
                    if (!go.activeInHierarchy) m_Routines.RemoveAll(r => r.Owner == b);
                    Call(b, "OnDisable");
                }
            }
            if (deep)
                foreach (Transform t in go.transform.m_Children.ToArray()) Refresh(t.gameObject);
        }

        /// 場景建好後，所有作用中的物件 Awake 與 OnEnable
        internal static void Awaken()
        {
            Building = false;
            foreach (GameObject go in m_Objects.ToArray()) Refresh(go, false);
        }

        /// 卸下舊場景：OnDisable，醒過的再 OnDestroy，停止其協程
        internal static void Unload()
        {
            foreach (GameObject go in m_Objects.ToArray()) { go.m_Destroyed = true; Refresh(go, false); }
            foreach (GameObject go in m_Objects.ToArray())
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour b && b.m_Awake) Call(b, "OnDestroy");
            m_Routines.RemoveAll(r => r.Owner != null);
            LeanTween.m_Tweens.Clear();
            m_Objects.Clear();
        }

        internal static GameObject Find(string name)
        {
            return m_Objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        /// 預製物：不在場景裡，只供 Instantiate 複製
        public static GameObject Asset(GameObject go)
        {
            go.m_Asset = true;
            m_Objects.Remove(go);
            foreach (Transform t in go.transform.m_Children) Asset(t.gameObject);
            return go;
        }

        internal static void Start(MonoBehaviour owner, IEnumerator it)
        {
            Routine r = new Routine { Owner = owner, It = it };
            m_Routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            bool more = false;
            Guard(() => more = r.It.MoveNext());
            if (!more) { m_Routines.Remove(r); return; }
            WaitForSeconds w = r.It.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds resumes on the next frame, so a yielded
            // IEnumerator is not run as a nested coroutine as it is in Unity.
            r.Until = w == null ? 0f : Time.time + w.m_Seconds;
            r.Frame = m_Frame;
        }

        /// 一個影格：Start、Update、協程、補間
        public static void Frame()
        {
            m_Frame++;
            // Each frame here advances time by a fixed 0.02 s, whereas Unity's Time.time follows
            // real frame durations.
            Time.time = m_Frame * Step;
            foreach (MonoBehaviour b in Behaviours())
                if (b.m_On && !b.m_Started) { b.m_Started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.m_On) Call(b, "Update");
            foreach (Routine r in m_Routines.ToArray())
                if (m_Routines.Contains(r) && r.Frame < m_Frame && Time.time + 0.0001f >= r.Until) Resume(r);
            LeanTween.Advance(Step);
            Input.m_Down = false;
        }

        /// 跑若干秒的影格
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in m_Objects.ToArray())
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour b) list.Add(b);
            return list;
        }
    }

    public class Object
    {
        string m_Name;
        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        /// 複製物件、元件與子物件；指向原物件內部的欄位改指向複本
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here; Unity also accepts a component and returns
            // that component on the copy.
            GameObject copy = Copy(original as GameObject, null, map);
            foreach (Object o in map.Values)
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object n)) f.SetValue(o, n);
            Engine.Refresh(copy);
            return copy as T;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
            go.m_ActiveSelf = src.activeSelf;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.m_Parent = parent;
            if (parent != null) parent.m_Children.Add(go.transform);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                // MemberwiseClone leaves list and array fields shared between original and copy,
                // whereas Unity's Instantiate gives the copy its own serialized arrays and lists.
                Component n = c.Clone();
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform t in src.transform.m_Children) Copy(t.gameObject, go.transform, map);
            return go;
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true, m_Asset, m_Destroyed;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives a plain Transform to
            // objects created with this constructor.
            transform = new RectTransform();
            Attach(transform);
            Engine.m_Objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_Destroyed && !m_Asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.Refresh(this, false);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t) return t;
            return default(T);
        }

        public static GameObject Find(string name) { return Engine.Find(name); }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awake, m_On, m_Started;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

        internal Component Clone()
        {
            Component c = (Component)MemberwiseClone();
            c.m_Awake = c.m_On = c.m_Started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; if (m_GameObject != null) Engine.Refresh(m_GameObject, false); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// 先跑到第一個 yield；物件未作用時和 Unity 一樣不啟動
        public void StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return;
            }
            // Returns nothing here; Unity's StartCoroutine returns a Coroutine that can be yielded
            // on or stopped.
            Engine.Start(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return m_Parent; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }

        Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }

        public Vector3 position
        {
            // Rotation is not modeled: world position is the parent's position plus the parent's
            // scale times the local position, whereas Unity also applies the parents' rotations.
            get { return m_Parent == null ? localPosition : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, localPosition); }
            set
            {
                if (m_Parent == null) { localPosition = value; return; }
                Vector3 d = value - m_Parent.position, s = m_Parent.lossyScale;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// 和 Unity 一樣保留世界座標
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);
            position = world;
            Engine.Refresh(gameObject);
        }
    }

    /// 錨點在父物件中心
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
    }

    /// 空白的佔位圖，只有名字
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        AudioClip m_Clip;
        float m_End;

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Say("play " + clip.name);
            m_Clip = clip;
            m_End = Time.time + clip.length;
        }

        public void Stop()
        {
            if (m_Clip != null && Time.time < m_End) Engine.Say("stop " + m_Clip.name);
            m_Clip = null;
        }
    }

    public static class Resources
    {
        public const float ClipLength = 2f;     //每個佔位音檔的長度
        /// <summary>
        /// Any path yields a new two-second AudioClip here; Unity returns the stored asset of its
        /// real type, or null when nothing is at the path.
        /// </summary>
        public static Object Load(string path) { return new AudioClip(path, ClipLength); }
        /// <summary>
        /// Does nothing and returns nothing, while Unity starts unloading and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, in memory for the process, and Engine.Reset leaves them; Unity
        /// writes PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return m_Ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { m_Ints[key] = value; }
        public static void DeleteAll() { m_Ints.Clear(); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// 滑鼠左鍵：由 example/ 在某個影格按下
    public static class Input
    {
        internal static bool m_Down;
        static Vector3 m_Position;
        public static bool GetMouseButtonDown(int button) { return button == 0 && m_Down; }
        public static Vector3 mousePosition { get { return m_Position; } }
        public static void Press(Vector3 position) { m_Down = true; m_Position = position; }
    }

    /// 720x1280 的畫面，每單位 100 像素，中心在原點
    public class Camera
    {
        public static Camera main { get; } = new Camera();
        /// <summary>
        /// Uses a fixed screen mapping that ignores camera position and projection, which Unity's
        /// result depends on.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3((p.x - 360f) / 100f, (p.y - 640f) / 100f, p.z); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
    }

    public static class Random
    {
        static readonly System.Random m_Random = new System.Random();
        public static int Range(int min, int max) { return m_Random.Next(min, max); }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer here; Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// Only prints and sets Engine.Quit, whereas Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Engine.Say("quit"); Engine.Quit = true; }
        /// <summary>
        /// Prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Engine.Say("open " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Say("" + message); }
    }
}
