// Stand-in for the Unity engine: the player loop (lifecycle messages, frames, coroutines, destroys,
// scene loads, Instantiate) and the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// What the host (the editor and player in Unity) drives: prefabs, frames, keys, quitting.
    /// </summary>
    public static class Host
    {
        /// <summary>While set, new GameObjects are prefabs: outside the scene, with no messages.</summary>
        public static bool BuildingPrefabs;

        /// <summary>Exceptions the scripts threw; Unity logs them and goes on with the frame.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static bool HasQuit { get; internal set; }

        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        public static void Frame(float seconds) { Engine.Frame(seconds); }

        /// <summary>Ends every object, scene and timer, as a fresh start of the player.</summary>
        public static void Reset() { Engine.Reset(); }
    }

    internal static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<Component> deferred;
        internal static int frameCount;
        internal static int activeScene = -1;
        internal static int pendingScene = -1;

        internal static List<GameObject> Objects() { return new List<GameObject>(objects); }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Reset()
        {
            foreach (GameObject go in Objects())
            {
                if (go.transform.parent == null) DestroyNow(go);
            }
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            delayedDestroys.Clear();
            deferred = null;
            Physics2D.contacts.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            SceneManager.ClearHandlers();
            Host.Errors.Clear();
            Host.HasQuit = false;
            Host.BuildingPrefabs = false;
            activeScene = -1;
            pendingScene = -1;
            frameCount = 0;
            Time.Reset();
        }

        // ---- messages ----

        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo method = FindMethod(target.GetType(), message, args.Length);
            if (method == null) return;
            try
            {
                object result = method.Invoke(target, args);
                if (result is IEnumerator routine) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
            }
        }

        internal static void Fail(Exception e)
        {
            Host.Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        static MethodInfo FindMethod(Type type, string message, int argCount)
        {
            string key = type.FullName + "." + message + "/" + argCount;
            if (methods.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message && m.GetParameters().Length == argCount) found = m;
                }
            }
            methods[key] = found;
            return found;
        }

        // ---- lifecycle ----

        internal static void OnComponentAdded(Component c)
        {
            if (c.gameObject.isPrefab) return;
            if (deferred != null) deferred.Add(c);
            else if (c.gameObject.activeInHierarchy) Activate(c);
        }

        static void Activate(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (c is MonoBehaviour mb)
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Send(mb, "Awake");
                }
                Enable(mb);
            }
            else
            {
                c.OnEngineEnable();
            }
        }

        static void Enable(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.enabled || mb.isEnabledActive || !mb.gameObject.activeInHierarchy) return;
            mb.isEnabledActive = true;
            Send(mb, "OnEnable");
        }

        static void Disable(Behaviour b)
        {
            if (!b.isEnabledActive) return;
            b.isEnabledActive = false;
            if (b is MonoBehaviour mb) Send(mb, "OnDisable");
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            if (b.gameObject.isPrefab || !(b is MonoBehaviour mb) || !mb.awoken) return;
            if (b.enabled) Enable(mb);
            else Disable(b);
        }

        static List<Component> Subtree(GameObject go)
        {
            var result = new List<Component>(go.components);
            foreach (Transform child in go.transform.children) result.AddRange(Subtree(child.gameObject));
            return result;
        }

        internal static void OnActiveChanged(GameObject go, bool wasActive)
        {
            if (go.isPrefab || deferred != null) return;
            bool now = go.activeInHierarchy;
            if (!wasActive && now)
            {
                foreach (Component c in Subtree(go)) Activate(c);
            }
            else if (wasActive && !now)
            {
                foreach (Component c in Subtree(go))
                {
                    if (c is Behaviour b) Disable(b);
                }
                coroutines.RemoveAll(co => co.owner.gameObject != null && !co.owner.gameObject.activeInHierarchy);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co.frame = frameCount;
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Fail(e);
                return;
            }
            // Only WaitForSeconds delays a coroutine in this stub. Any other yielded value,
            // including a nested Coroutine, WaitUntil or WaitForEndOfFrame, resumes on the next
            // frame. Unity instead holds the caller until the nested coroutine ends or the
            // condition becomes true.
            var wait = co.routine.Current as WaitForSeconds;
            co.waitUntil = wait == null ? float.MinValue : Time.time + wait.seconds;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed || co.owner.gameObject.pendingDestroy) co.done = true;
                if (co.done || co.frame == frameCount || Time.time < co.waitUntil) continue;
                Advance(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        // ---- destroying ----

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t > 0)
            {
                delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
                return;
            }
            if (obj is GameObject go) go.pendingDestroy = true;
            toDestroy.Add(obj);
        }

        static void FlushDestroys()
        {
            foreach (var pair in delayedDestroys.ToArray())
            {
                if (Time.time < pair.Value) continue;
                delayedDestroys.Remove(pair);
                Destroy(pair.Key, 0);
            }
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c && !c.destroyed) DestroyComponent(c);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b) Disable(b);
            if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            List<Component> all = Subtree(go);
            foreach (Component c in all)
            {
                if (c is Behaviour b) Disable(b);
            }
            foreach (Component c in all)
            {
                if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
            }
            foreach (Component c in all)
            {
                c.destroyed = true;
                c.gameObject.destroyed = true;
                objects.Remove(c.gameObject);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        // ---- scenes ----

        static void LoadPendingScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            FlushDestroys();
            foreach (GameObject go in Objects())
            {
                if (go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
            }
            coroutines.RemoveAll(co => co.owner.destroyed);
            activeScene = index;
            deferred = new List<Component>();
            try
            {
                SceneManager.RaiseSceneLoaded(index);
            }
            finally
            {
                List<Component> built = deferred;
                deferred = null;
                foreach (Component c in built) Activate(c);
            }
            foreach (MonoBehaviour mb in Behaviours(false)) Send(mb, "OnLevelWasLoaded", index);
        }

        // ---- frames ----

        static List<MonoBehaviour> Behaviours(bool startedOnly)
        {
            var result = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                if (go.pendingDestroy || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb && mb.awoken && mb.enabled && (!startedOnly || mb.started)) result.Add(mb);
                }
            }
            return result;
        }

        static bool IsLive(MonoBehaviour mb)
        {
            return !mb.destroyed && !mb.gameObject.pendingDestroy && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static void Frame(float seconds)
        {
            if (pendingScene >= 0) LoadPendingScene();
            Input.down = new HashSet<KeyCode>(Input.pressed);
            Input.pressed.Clear();
            frameCount++;
            Time.Advance(seconds);
            foreach (MonoBehaviour mb in Behaviours(false))
            {
                if (mb.started || !IsLive(mb)) continue;
                mb.started = true;
                Send(mb, "Start");
            }
            // Physics is stepped exactly once per frame here, just before Update. Unity steps
            // physics on its fixed timestep, which can run zero, one or several times within one
            // frame.
            Physics2D.Step();
            foreach (MonoBehaviour mb in Behaviours(true))
            {
                if (IsLive(mb)) Send(mb, "Update");
            }
            RunCoroutines();
            FlushDestroys();
            Input.down.Clear();
        }

        // ---- Instantiate ----

        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            bool outerLoad = deferred != null;
            if (!outerLoad) deferred = new List<Component>();
            bool building = Host.BuildingPrefabs;
            Host.BuildingPrefabs = false;
            GameObject copy;
            List<Component> added;
            try
            {
                copy = CloneTree(original, null, map);
                foreach (var pair in map)
                {
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map);
                }
                copy.name = original.name + "(Clone)";
                copy.transform.position = position ?? original.transform.position;
                copy.transform.rotation = rotation ?? original.transform.rotation;
            }
            finally
            {
                Host.BuildingPrefabs = building;
                added = deferred;
                if (!outerLoad) deferred = null;
            }
            if (!outerLoad)
            {
                foreach (Component c in added) Activate(c);
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            if (!original.activeSelf) copy.SetActive(false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.gameObject = copy;
                if (c is Behaviour b && !b.enabled) ((Behaviour)clone).enabled = false;
                copy.components.Add(clone);
                map[c] = clone;
                deferred.Add(clone);
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Copies what Unity serializes: public or [SerializeField] fields of the scripts, the state of
        // the built-in components, deep copies of lists, arrays and [Serializable] classes, with
        // references into the original hierarchy pointed at the copy's own objects.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool builtIn = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!builtIn && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type type = value.GetType();
            if (type.IsValueType || value is string) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // Here a public field whose class is not [Serializable] ends up null in the clone,
            // because CopyFields still writes the null returned here. Unity does not serialize
            // such a field, so it keeps the value the new object's constructor gave it.
            if ((type.Attributes & TypeAttributes.Serializable) == 0 || typeof(Delegate).IsAssignableFrom(type)) return null;
            object result = Activator.CreateInstance(type, true);
            CopyFields(value, result, map);
            return result;
        }
    }
}
