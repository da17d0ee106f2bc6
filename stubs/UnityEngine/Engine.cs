// Stand-in for the Unity engine's player loop, driven by the host program (the example or a test) in place
// of Unity: it keeps the scene's objects, calls each MonoBehaviour's messages in Unity's order, steps
// coroutines and Invoke, applies Rigidbody2D velocities, delivers the contacts the host reports (there is
// no collision detection), destroys what was destroyed at the end of the frame and loads scenes.
// Prefabs are asset objects made with Prefab(path): components added to them (and to children parented
// under them) get no messages until Instantiate copies them into the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly List<Action> later = new List<Action>();
        static string sceneToLoad;
        static int frame;

        public static void Reset()
        {
            foreach (var go in scene.ToArray())
                go.destroyed = true;
            scene.Clear();
            running.Clear();
            invokes.Clear();
            doomed.Clear();
            sceneToLoad = null;
            frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.Reset();
            Application.systemLanguage = SystemLanguage.English;
            PlayerPrefs.Open(null);
            Resources.Clear();
            SceneManager.Reset();
            later.Clear();
            PhotonNetwork.Reset();
            CnControls.CnInputManager.Reset();
        }

        public static GameObject Prefab(string path)
        {
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
            Resources.Register(path, go);
            return go;
        }

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0f; t < seconds - dt / 2f; t += dt)
                Frame(dt);
        }

        public static void Frame(float dt = 1f / 60f)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            var due = later.ToArray();
            later.Clear();
            foreach (var action in due)
                action();
            // Bodies move at the start of the frame, before FixedUpdate, whereas Unity's physics
            // step follows FixedUpdate; a velocity set in FixedUpdate here moves the body only in
            // the next frame.
            foreach (var body in Live<Rigidbody2D>())
                body.Step(dt);
            var behaviours = Live<MonoBehaviour>();
            foreach (var b in behaviours)
                if (!b.started && Alive(b))
                {
                    b.started = true;
                    Send(b, "Start", new object[0]);
                }
            foreach (var b in behaviours)
                if (Alive(b))
                {
                    // FixedUpdate runs exactly once per frame, just before Update and with the
                    // frame's deltaTime, whereas Unity calls it on its own fixed timestep, zero or
                    // more times per frame.
                    Send(b, "FixedUpdate", new object[0]);
                    Send(b, "Update", new object[0]);
                }
            foreach (var call in invokes.Where(i => i.at <= Time.time).ToArray())
            {
                invokes.Remove(call);
                if (call.target)
                    Send(call.target, call.method, new object[0]);
            }
            foreach (var c in running.ToArray())
                if (!c.endOfFrame && Ready(c))
                    Step(c);
            foreach (var b in behaviours)
                if (Alive(b))
                    Send(b, "LateUpdate", new object[0]);
            foreach (var c in running.ToArray())
                if (c.endOfFrame)
                {
                    c.endOfFrame = false;
                    Step(c);
                }
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToArray())
            {
                doomed.Remove(d);
                DestroyNow(d.target);
            }
            // A requested load completes at the end of the same frame, whereas Unity's LoadScene
            // completes in the next frame.
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                foreach (var go in scene.Where(g => g.transform.parent == null && !g.keptOnLoad).ToArray())
                    DestroyNow(go);
                SceneManager.Loaded(name);
            }
            Input.EndFrame();
        }

        public static void TriggerEnter(Collider2D a, Collider2D b)
        {
            Contact("OnTriggerEnter2D", a, b, b, a);
        }

        public static void TriggerExit(Collider2D a, Collider2D b)
        {
            Contact("OnTriggerExit2D", a, b, b, a);
        }

        public static void CollisionEnter(Collider2D a, Collider2D b)
        {
            Contact("OnCollisionEnter2D", a, b, new Collision2D(b), new Collision2D(a));
        }

        public static void CollisionExit(Collider2D a, Collider2D b)
        {
            Contact("OnCollisionExit2D", a, b, new Collision2D(b), new Collision2D(a));
        }

        static void Contact(string message, Collider2D a, Collider2D b, object toA, object toB)
        {
            if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                return;
            foreach (var m in a.gameObject.GetComponents<MonoBehaviour>())
                Send(m, message, new[] { toA });
            foreach (var m in b.gameObject.GetComponents<MonoBehaviour>())
                Send(m, message, new[] { toB });
        }

        internal static List<T> Live<T>() where T : Component
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        }

        static bool Alive(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return scene.Where(g => !g.destroyed).ToArray();
        }

        internal static void Register(GameObject go)
        {
            scene.Add(go);
        }

        internal static void MakeAsset(GameObject go)
        {
            go.isAsset = true;
            scene.Remove(go);
            foreach (Transform child in go.transform)
                MakeAsset(child.gameObject);
        }

        internal static void Added(Component c)
        {
            var b = c as MonoBehaviour;
            if (b != null && c.gameObject.activeInHierarchy)
                Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake", new object[0]);
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                Send(b, "OnEnable", new object[0]);
        }

        static void Sleep(MonoBehaviour b)
        {
            if (b.enabled && b.awoken)
                Send(b, "OnDisable", new object[0]);
            foreach (var c in b.coroutines.ToArray())
                Stop(c);
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (go.activeInHierarchy == was)
                return;
            foreach (var b in Tree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
                if (was)
                    Sleep(b);
                else
                    Wake(b);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var m = b as MonoBehaviour;
            if (m == null || !m.gameObject.activeInHierarchy || !m.awoken)
                return;
            Send(m, m.enabled ? "OnEnable" : "OnDisable", new object[0]);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
                if (child.gameObject.active)
                    foreach (var g in Tree(child.gameObject))
                        yield return g;
        }

        internal static void DestroyLater(Object obj, float t)
        {
            doomed.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            var go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform)
                    DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray())
                    Remove(c);
                go.destroyed = true;
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                scene.Remove(go);
            }
            else if (obj is Component)
            {
                var c = (Component)obj;
                Remove(c);
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
            obj.OnDestroyed();
        }

        static void Remove(Component c)
        {
            var b = c as MonoBehaviour;
            if (b != null && b.gameObject.activeInHierarchy)
                Sleep(b);
            if (b != null && b.awoken)
                Send(b, "OnDestroy", new object[0]);
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            if (routine == null)
                return null;
            var c = new Coroutine { owner = owner, methodName = methodName };
            c.stack.Push(routine);
            owner.coroutines.Add(c);
            running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(Coroutine c)
        {
            c.done = true;
            running.Remove(c);
            c.owner.coroutines.Remove(c);
        }

        static bool Ready(Coroutine c)
        {
            if (c.done || c.steppedFrame == frame)
                return false;
            if (c.waitFor != null)
                return c.waitFor.done;
            return Time.time >= c.resumeAt;
        }

        static void Step(Coroutine c)
        {
            c.steppedFrame = frame;
            c.waitFor = null;
            c.resumeAt = 0f;
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    c.stack.Clear();
                    c.stack.Push(top);
                }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                        Stop(c);
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    c.stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds)
                    c.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
                else if (current is Coroutine && !((Coroutine)current).done)
                    c.waitFor = (Coroutine)current;
                else if (current is Coroutine)
                    continue;
                return;
            }
        }

        // Instantiate: a deep copy of the original's hierarchy. Serialized fields (public or [SerializeField])
        // are copied, and those pointing at an object inside the copied hierarchy point at its copy.
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
                return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            var map = new Dictionary<object, object>();
            var root = CopyTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map);
            if (parent != null)
                root.transform.SetParent(parent, false);
            if (position.HasValue)
                root.transform.position = position.Value;
            if (rotation.HasValue)
                root.transform.rotation = rotation.Value;
            if (root.activeInHierarchy)
                foreach (var b in Tree(root).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
                    Wake(b);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static readonly Type[] internals = { typeof(Object), typeof(Component), typeof(MonoBehaviour) };

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null && !internals.Contains(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    if (engine || (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute))) && !typeof(Delegate).IsAssignableFrom(f.FieldType)))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value == null || value is string || value.GetType().IsValueType || value is Object)
                return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
            if (map.TryGetValue(value, out mapped))
                return mapped;
            if (value is Array)
            {
                var array = (Array)((Array)value).Clone();
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(CopyValue(array.GetValue(i), map), i);
                return array;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in (IList)value)
                    list.Add(CopyValue(item, map));
                return list;
            }
            if (value is IDictionary)
                return Activator.CreateInstance(value.GetType(), value);
            if (!value.GetType().IsDefined(typeof(SerializableAttribute), false))
                return value;
            var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
            map[value] = copy;
            CopyFields(value, copy, map);
            return copy;
        }

        internal static void Invoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add((target, method, Time.time + time));
        }

        internal static void Later(Action action)
        {
            later.Add(action);
        }

        internal static void LoadScene(string name)
        {
            sceneToLoad = name;
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            MethodInfo[] found;
            if (!methods.TryGetValue((type, name), out found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && list.All(o => o.GetBaseDefinition() != m.GetBaseDefinition())));
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        // Sends a message or named call to one script as Unity does: a missing method is no error, a method
        // that returns IEnumerator runs as a coroutine, and an exception is logged, not thrown.
        internal static object Send(MonoBehaviour target, string method, object[] args)
        {
            object result = Call(target, method, args);
            // Any message whose method returns IEnumerator becomes a coroutine here, Update and
            // LateUpdate included, which Unity refuses with an error.
            if (result is IEnumerator)
                return StartCoroutine(target, (IEnumerator)result, method);
            return result;
        }

        internal static object Call(MonoBehaviour target, string method, object[] args)
        {
            var m = Methods(target.GetType(), method).FirstOrDefault(x => x.GetParameters().Length == args.Length)
                ?? Methods(target.GetType(), method).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null)
                return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? new object[0] : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }
    }
}
