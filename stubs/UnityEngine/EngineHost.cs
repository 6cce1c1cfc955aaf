// Stand-in for the Unity engine's own loop, which the game never calls by name: the host (and the
// tests) drive it. It keeps the live objects, builds scenes through the builders the host
// registers, runs the MonoBehaviour life (Awake, Start, FixedUpdate, Update, LateUpdate, OnGUI,
// OnDestroy), Invoke and coroutines, deferred Destroy and level loads, one fixed step a frame. An
// exception in a script's callback is reported, as Unity's console shows it, and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private class InvokeEntry { public MonoBehaviour Owner; public string Method; public float At; public float Repeat; }

        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Object> s_resources = new Dictionary<string, Object>();
        private static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Component> s_pendingAwake = new List<Component>();
        private static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        private static int s_deferAwake;
        private static int s_constructing;
        private static string s_pendingLevel;

        /// <summary>Seconds a frame lasts.</summary>
        public static float FrameTime = 0.02f;

        /// <summary>Raised for Debug lines, scene loads, opened addresses and sounds as they start.</summary>
        public static event Action<string> Logged;
        public static event Action<string> SceneLoaded;
        public static event Action<string> UrlOpened;
        public static event Action<string> SoundStarted;

        /// <summary>Raised for an exception thrown in a script's callback; with no listener it is thrown on.</summary>
        public static event Action<Exception> ScriptError;

        /// <summary>Lines that Gizmos drew since the last Reset.</summary>
        public static readonly List<KeyValuePair<Vector3, Vector3>> GizmoLines = new List<KeyValuePair<Vector3, Vector3>>();

        public static void RegisterScene(string sceneName, Action builder) { s_scenes[sceneName] = builder; }
        public static void RegisterResource(string path, Object resource) { s_resources[path] = resource; }
        internal static Object LoadResource(string path) { Object o; return path != null && s_resources.TryGetValue(path, out o) ? o : null; }

        internal static void Log(string line) { if (Logged != null) Logged(line); }
        internal static void OpenURL(string url) { if (UrlOpened != null) UrlOpened(url); }
        internal static void Sound(AudioClip clip) { if (clip != null && SoundStarted != null) SoundStarted(clip.name); }

        /// <summary>Creates a component; as in Unity, its constructor may not use PlayerPrefs.</summary>
        internal static Component Construct(Type type)
        {
            s_constructing++;
            try { return (Component)Activator.CreateInstance(type, true); }
            finally { s_constructing--; }
        }

        internal static void CheckNotConstructing(string method)
        {
            if (s_constructing > 0) throw new InvalidOperationException(method + " is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
        }

        private static void Report(Exception e)
        {
            // With no ScriptError listener the exception is rethrown and the rest of the frame is
            // abandoned, whereas Unity only logs it and carries on.
            if (ScriptError == null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
            ScriptError(e);
        }

        /// <summary>Destroys every object and clears time, input, resources and pending work.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray()) if (go.transform.parent == null) DestroyNow(go, true);
            s_objects.Clear();
            s_destroyQueue.Clear();
            s_invokes.Clear();
            s_coroutines.Clear();
            s_pendingAwake.Clear();
            s_resources.Clear();
            GizmoLines.Clear();
            GUI.Drawn.Clear();
            s_pendingLevel = null;
            s_deferAwake = 0;
            Application.s_loadedLevelName = string.Empty;
            Time.s_time = 0f;
            Input.Clear();
        }

        #region Objects

        internal static void Register(GameObject go) { s_objects.Add(go); }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in s_objects.ToArray()) if (go && !IsPrefab(go)) yield return go;
        }

        /// <summary>An object belongs to a prefab when it or one of its parents was marked as one.</summary>
        internal static bool IsPrefab(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent) if (t.gameObject.m_prefab) return true;
            return false;
        }

        /// <summary>Marks an object and its children as a prefab: it stays out of the scene.</summary>
        public static void MarkPrefab(GameObject go) { go.m_prefab = true; }

        internal static void ComponentAdded(Component c)
        {
            if (s_deferAwake > 0) s_pendingAwake.Add(c);
            else TryAwake(c);
        }

        private static void TryAwake(Component c)
        {
            if (c.m_awoken || !c || IsPrefab(c.gameObject) || !c.gameObject.active) return;
            c.m_awoken = true;
            if (c is MonoBehaviour) CallHook(c, "Awake");
        }

        internal static void Activated(GameObject go)
        {
            if (s_deferAwake > 0) return;
            foreach (Component c in go.m_components.ToArray()) TryAwake(c);
        }

        internal static void Deactivated(GameObject go)
        {
            s_coroutines.RemoveAll(co => co.m_owner.gameObject == go);
        }

        private static void FlushAwake()
        {
            if (s_deferAwake > 0) return;
            Component[] pending = s_pendingAwake.ToArray();
            s_pendingAwake.Clear();
            foreach (Component c in pending) TryAwake(c);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original) return null;
            GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            s_deferAwake++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { s_deferAwake--; }
            FlushAwake();
            return original is GameObject ? (Object)copy : map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_active = source.m_active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.CopyFrom(source.transform);
            copy.transform.SetParentLocal(parent);
            foreach (Component c in source.m_components)
            {
                if (c is Transform || !c) continue;
                Component n = Construct(c.GetType());
                copy.Attach(n);
                s_pendingAwake.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.Children()) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            to.CopyFrom(from);
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference, such as an instance of a serializable class that is not an
            // Object, is shared between the original and the clone; Unity gives the clone its own
            // copy of such a field.
            return value;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void DestroyNow(Object obj, bool callHooks)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.Children()) DestroyNow(child.gameObject, callHooks);
                foreach (Component c in go.m_components.ToArray()) DestroyComponent(c, callHooks);
                go.transform.DetachForDestroy();
                go.m_destroyed = true;
                s_objects.Remove(go);
                return;
            }
            Component comp = obj as Component;
            if (comp == null) { obj.m_destroyed = true; return; }
            // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses and
            // logs an error saying that only the GameObject can be destroyed.
            if (comp is Transform) { DestroyNow(comp.gameObject, callHooks); return; }
            DestroyComponent(comp, callHooks);
            comp.gameObject.m_components.Remove(comp);
        }

        private static void DestroyComponent(Component c, bool callHooks)
        {
            if (c.m_destroyed) return;
            if (callHooks && c.m_awoken && c is MonoBehaviour) CallHook(c, "OnDestroy");
            c.m_destroyed = true;
            s_coroutines.RemoveAll(co => co.m_owner == c);
            s_invokes.RemoveAll(i => i.Owner == c);
        }

        #endregion

        #region Scenes

        /// <summary>Destroys the current scene's objects and builds the named one.</summary>
        public static void LoadScene(string sceneName)
        {
            Action builder;
            if (!s_scenes.TryGetValue(sceneName, out builder))
            {
                Debug.LogError("Level '" + sceneName + "' could not be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in s_objects.ToArray()) if (go.transform.parent == null) DestroyNow(go, true);
            s_destroyQueue.Clear();
            Application.s_loadedLevelName = sceneName;
            if (SceneLoaded != null) SceneLoaded(sceneName);
            s_deferAwake++;
            try { builder(); }
            finally { s_deferAwake--; }
            foreach (GameObject go in s_objects.ToArray())
                foreach (Component c in go.m_components) if (!s_pendingAwake.Contains(c)) s_pendingAwake.Add(c);
            FlushAwake();
        }

        internal static void RequestLoad(string sceneName) { s_pendingLevel = sceneName; }

        #endregion

        #region Frames

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            // Every frame lasts exactly FrameTime, so deltaTime never varies as it does in Unity.
            Time.s_deltaTime = FrameTime;
            Time.s_time += FrameTime;

            // FixedUpdate runs exactly once per frame, whereas Unity runs it zero or more times to
            // keep a fixed timestep.
            ForEachBehaviour("FixedUpdate");
            ResumeCoroutines(typeof(WaitForFixedUpdate));
            Input.FrameStarted();

            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_started || !b.enabled || !b) continue;
                b.m_started = true;
                CallHook(b, "Start");
            }
            ForEachBehaviour("Update");
            RunInvokes();
            ResumeCoroutines(null);
            ForEachBehaviour("LateUpdate");
            foreach (GameObject go in LiveObjects())
                if (go.active) foreach (Component c in go.m_components.ToArray()) if (c is Animation && c) ((Animation)c).Advance(FrameTime);
            GUI.Drawn.Clear();
            // OnGUI is called once per frame, whereas Unity calls it once for each GUI event, at
            // least for layout and repaint.
            ForEachBehaviour("OnGUI");
            ResumeCoroutines(typeof(WaitForEndOfFrame));

            for (int i = 0; i < s_destroyQueue.Count; i++)
            {
                if (s_destroyQueue[i].Value > Time.time + 1e-4f) continue;
                Object o = s_destroyQueue[i].Key;
                s_destroyQueue.RemoveAt(i--);
                DestroyNow(o, true);
            }

            if (s_pendingLevel != null)
            {
                string level = s_pendingLevel;
                s_pendingLevel = null;
                LoadScene(level);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
                if (go.active)
                    foreach (Component c in go.m_components) if (c is MonoBehaviour && c.m_awoken) list.Add((MonoBehaviour)c);
            return list;
        }

        private static void ForEachBehaviour(string hook)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b && b.enabled && b.m_started && b.gameObject.active) CallHook(b, hook);
        }

        #endregion

        #region Reflection

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            string key = type.FullName + "::" + methodName;
            MethodInfo m;
            if (s_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == methodName && candidate.GetParameters().Length <= 1) { m = candidate; break; }
            s_methods[key] = m;
            return m;
        }

        private static void CallHook(Component c, string hook)
        {
            MethodInfo m = FindMethod(c.GetType(), hook);
            if (m != null && m.GetParameters().Length == 0) Call(c, m, null);
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        #endregion

        #region Invoke and coroutines

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_invokes.Add(new InvokeEntry { Owner = owner, Method = method, At = Time.time + time, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e)) continue;
                if (!e.Owner) { s_invokes.Remove(e); continue; }
                if (e.At > Time.time + 1e-4f || !e.Owner.gameObject.active || IsPrefab(e.Owner.gameObject)) continue;
                if (e.Repeat >= 0f) e.At = Math.Max(e.At + e.Repeat, Time.time + 1e-4f); else s_invokes.Remove(e);
                MethodInfo m = FindMethod(e.Owner.GetType(), e.Method);
                if (m != null) Call(e.Owner, m, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
                if (co.m_owner == owner && (methodName == null || co.m_methodName == methodName))
                {
                    co.m_done = true;
                    s_coroutines.Remove(co);
                }
        }

        private static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.m_routine.MoveNext(); }
            catch (Exception e) { more = false; Report(e); }
            if (!more)
            {
                co.m_done = true;
                s_coroutines.Remove(co);
                return;
            }
            co.m_waitFor = co.m_routine.Current;
            WaitForSeconds wait = co.m_waitFor as WaitForSeconds;
            if (wait != null) co.m_resumeAt = Time.time + wait.m_seconds;
        }

        private static void ResumeCoroutines(Type phase)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done || !s_coroutines.Contains(co)) continue;
                if (!co.m_owner || !co.m_owner.gameObject.active) { s_coroutines.Remove(co); continue; }
                object w = co.m_waitFor;
                bool ready;
                if (w is Coroutine) ready = ((Coroutine)w).m_done;
                else if (phase != null) ready = w != null && w.GetType() == phase;
                else if (w is WaitForSeconds) ready = Time.time + 1e-4f >= co.m_resumeAt;
                else ready = w == null || !(w is YieldInstruction);
                if (ready) Advance(co);
            }
        }

        #endregion
    }
}
