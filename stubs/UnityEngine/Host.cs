// A plain stand-in for the Unity engine (not Unity's code): the player loop that Unity runs
// (Awake/OnEnable/Start/Update, Invoke, coroutines, triggers, Destroy, LoadLevel, Instantiate)
// and the host calls that example/ and tests/ use to build scenes and drive frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int deferWake, frame;
        internal static string level = "", pendingLevel;

        class Timer
        {
            public float due, repeat;
            public Object owner;
            public Action action;
        }

        /// <summary>Logged errors and caught exceptions since the start (or the last Reset).</summary>
        public static int Errors { get; internal set; }

        // ---- host calls ----

        /// <summary>The scene's live objects, in the order they were made.</summary>
        public static GameObject[] Objects { get { return objects.ToArray(); } }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Registers an asset for Resources.Load; a GameObject so registered leaves the scene (a prefab).</summary>
        public static void AddAsset(string name, Object asset)
        {
            assets[name] = asset;
            if (asset is GameObject go)
            {
                go.isAsset = true;
                Forget(go);
            }
        }

        /// <summary>Runs build with Awake and OnEnable held until it ends, as Unity loads a scene file.</summary>
        public static void Build(Action build)
        {
            int start = behaviours.Count;
            deferWake++;
            try { build(); }
            finally { deferWake--; }
            WakeFrom(start);
        }

        /// <summary>Loads a scene at once (the first scene; Application.LoadLevel waits for the frame's end).</summary>
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it has no builder.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.transform.parent && !go.kept) DestroyNow(go);
            level = name;
            Build(build);
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly 1/60 s, so Run(1) advances Time.time by one second over 60
            // frames. In Unity, deltaTime follows the real time each frame takes.
            Time.deltaTime = 1f / 60f;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Live(mb) && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            Triggers();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Live(mb) && mb.started) Call(mb, "Update", null);
            foreach (Timer t in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToArray())
            {
                if (t.repeat >= 0 && t.owner) t.due += t.repeat;
                else timers.Remove(t);
                if (t.owner) t.action();
            }
            RunCoroutines(false);
            RunCoroutines(true);
            foreach (var d in destroys.Where(d => d.Key <= Time.time).ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d.Value);
            }
            behaviours.RemoveAll(b => b.destroyed);
            if (pendingLevel != null)
            {
                string name = pendingLevel;
                pendingLevel = null;
                Load(name);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60f); i < n; i++) Frame();
        }

        public static void Press(Vector3 screenPoint)
        {
            Move(screenPoint);
            Input.held = true;
            Input.downPending = true;
        }

        /// <summary>The pointer's z is always 0, as in Unity.</summary>
        public static void Move(Vector3 screenPoint) { Input.mousePosition = new Vector3(screenPoint.x, screenPoint.y, 0f); }

        public static void Release()
        {
            Input.held = false;
            Input.upPending = true;
        }

        /// <summary>Ends every object and clears all state, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) MarkDestroyed(go);
            objects.Clear();
            behaviours.Clear();
            timers.Clear();
            destroys.Clear();
            assets.Clear();
            touching.Clear();
            PlayerPrefs.DeleteAll();
            Input.held = Input.downPending = Input.upPending = false;
            Input.NextFrame();
            Time.time = Time.deltaTime = 0f;
            Screen.width = 1280;
            Screen.height = 720;
            level = "";
            pendingLevel = null;
            Errors = 0;
        }

        // ---- the player loop ----

        static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            if (deferWake == 0 && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void WakeFrom(int start)
        {
            foreach (MonoBehaviour mb in behaviours.GetRange(start, behaviours.Count - start))
                if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake", null);
            if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
        }

        internal static void ActivationChanged(GameObject go, bool on)
        {
            if (deferWake > 0) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (on && !mb.awoken) Wake(mb);
                else if (mb.awoken && mb.enabled) Call(mb, on ? "OnEnable" : "OnDisable", null);
                if (!on) mb.coroutines.Clear();
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, on);
        }

        static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[key] = found;
        }

        /// <summary>Calls a script's method by name, private ones too, with or without its one parameter.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return false;
            Guard(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }));
            return true;
        }

        /// <summary>Runs a script call; an exception is logged and counted, and play goes on.</summary>
        public static void Guard(Action call)
        {
            try { call(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogException(e);
            }
        }

        internal static void Send(GameObject go, string name, object arg, bool needsReceiver)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && Call(mb, name, arg)) received = true;
            if (!received && needsReceiver) Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
        }

        internal static void Schedule(MonoBehaviour mb, string name, float time, float repeat)
        {
            After(mb, time, repeat, () =>
            {
                if (!Call(mb, name, null))
                    Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
            });
        }

        internal static void After(Object owner, float time, float repeat, Action action)
        {
            timers.Add(new Timer { due = Time.time + time, repeat = repeat, owner = owner, action = action });
        }

        internal static void Resume(MonoBehaviour mb, Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more)
            {
                mb.coroutines.Remove(co);
                return;
            }
            object current = co.routine.Current;
            co.atEndOfFrame = current is WaitForEndOfFrame;
            // Any other yielded value, such as a nested coroutine, waits only one frame here.
            // Unity instead waits until that coroutine has finished.
            co.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : 0f;
            co.resumeFrame = frame + 1;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                foreach (Coroutine co in mb.coroutines.ToArray())
                    if (!mb.destroyed && mb.coroutines.Contains(co) && co.atEndOfFrame == endOfFrame
                        && (endOfFrame || (frame >= co.resumeFrame && Time.time >= co.resumeAt)))
                        Resume(mb, co);
        }

        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy) colliders.AddRange(go.components.OfType<Collider>());
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two colliders on different objects count as touching. Unity sends
                    // trigger messages only when one collider is a trigger and at least one of the
                    // two objects has a Rigidbody.
                    if (a.gameObject != b.gameObject
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                if (a) Send(a.gameObject, message, b, false);
                if (b) Send(b.gameObject, message, a, false);
            }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)))
                {
                    if (a) Send(a.gameObject, "OnTriggerExit", b, false);
                    if (b) Send(b.gameObject, "OnTriggerExit", a, false);
                }
            touching = now;
        }

        // ---- Destroy, Instantiate ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            // Neither branch sends OnDestroy, unlike Unity, which calls it on each awoken script
            // that is destroyed.
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
                Forget(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy)
                    Call(mb, "OnDisable", null);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        static void Forget(GameObject go)
        {
            objects.Remove(go);
            behaviours.RemoveAll(b => b.gameObject == go);
            foreach (Transform child in go.transform.children) Forget(child.gameObject);
        }

        /// <summary>Copies a GameObject with its children and components; references into the copied tree point at the copies.</summary>
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            int start = behaviours.Count;
            deferWake++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, null, map);
                copy.transform.position = source.transform.position;
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            }
            finally { deferWake--; }
            WakeFrom(start);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.active = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent) go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.eulerAngles = source.transform.eulerAngles;
            foreach (Component c in source.components.Skip(1)) map[c] = go.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (value is Object[] array)
                    {
                        Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++)
                            copy.SetValue(array[i] != null && map.TryGetValue(array[i], out Object m) ? m : array[i], i);
                        value = copy;
                    }
                    else if (value is UnityEventBase) value = Activator.CreateInstance(value.GetType());
                    // Other reference values, such as a List or a plain class, end up shared by
                    // both components. Unity's Instantiate gives the copy its own serialized copy
                    // of them.
                    f.SetValue(to, value);
                }
        }
    }
}
