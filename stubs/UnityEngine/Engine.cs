// Stand-in for Unity's player loop (not Unity's code): the scene's objects, the lifecycle messages
// called by reflection, Invoke, end-of-frame Destroy, Instantiate's copy and scene changes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Pending { public Object target; public string method; public float time; }

        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Pending> destroyQueue = new List<Pending>(), invokes = new List<Pending>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static int prefabDepth, loadDepth;
        internal static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static List<GameObject> Active() { return all.FindAll(go => go.live && go.activeInHierarchy); }

        internal static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in Active())
                foreach (Component c in go.components) if (c is Behaviour b && !b.destroyed) list.Add(b);
            return list;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name) { m = mi; break; }
            return methods[(type, name)] = m;
        }

        // Calls a message on a component, as Unity does; an exception is logged and the frame goes on.
        internal static bool Send(Component c, string name, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return false;
            object[] pass = m.GetParameters().Length == 0 ? null : args;
            try { m.Invoke(c, pass); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void Awake(Behaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        static void Subtree(GameObject go, List<GameObject> into, bool activeOnly)
        {
            into.Add(go);
            foreach (Transform t in go.transform.children.ToArray())
                if (!activeOnly || t.gameObject.activeSelfField) Subtree(t.gameObject, into, activeOnly);
        }

        internal static void Activate(GameObject go, bool on)
        {
            if (loadDepth > 0) return;
            List<GameObject> list = new List<GameObject>();
            Subtree(go, list, true);
            foreach (GameObject g in list)
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is Behaviour b) || b.destroyed) continue;
                    if (on) { Awake(b); if (b._enabled) Send(b, "OnEnable"); }
                    else if (b._enabled && b.awoken) Send(b, "OnDisable");
                }
        }

        // After a scene or a copy is built, its behaviours wake as Unity's loading does.
        internal static void Wake(IEnumerable<GameObject> objects)
        {
            foreach (GameObject go in new List<GameObject>(objects))
            {
                if (!go.live || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour b && !b.awoken && !b.destroyed) { Awake(b); if (b._enabled) Send(b, "OnEnable"); }
            }
        }

        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> sources = new List<GameObject>();
            Subtree(source, sources, false);
            int savedPrefabDepth = prefabDepth;
            loadDepth++;
            prefabDepth = 0;
            try
            {
                foreach (GameObject s in sources)
                {
                    GameObject g = new GameObject(s.name) { tag = s.tag, activeSelfField = s.activeSelfField };
                    if (s.transform is RectTransform) new RectTransform { go = g }.Replace(g.transform);
                    map[s] = g;
                    map[s.transform] = g.transform;
                    foreach (Component c in s.components)
                        if (!(c is Transform) && !c.destroyed)
                        {
                            Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                            n.go = g;
                            g.components.Add(n);
                            map[c] = n;
                        }
                }
                foreach (GameObject s in sources)
                {
                    Transform t = ((GameObject)map[s]).transform;
                    t.localPos = s.transform.localPos;
                    t.localRot = s.transform.localRot;
                    t.localScale = s.transform.localScale;
                    if (s != source) t.SetParent((Transform)map[s.transform.parent], false);
                    foreach (Component c in s.components)
                        if (!(c is Transform) && !c.destroyed) CopyFields(c, (Component)map[c], map);
                }
            }
            finally { loadDepth--; prefabDepth = savedPrefabDepth; }
            GameObject root = (GameObject)map[source];
            root.name = source.name + "(Clone)";
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            List<GameObject> made = new List<GameObject>();
            Subtree(root, made, false);
            Wake(made);
            return map[original];
        }

        static readonly HashSet<string> bookkeeping = new HashSet<string> { "go", "destroyed", "awoken", "started" };

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!bookkeeping.Contains(f.Name) && !f.IsInitOnly) f.SetValue(to, MapValue(f.GetValue(from), map));
        }

        static object MapValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : v;
            if (v is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && !(v is Array))
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) copy.Add(MapValue(item, map));
                return copy;
            }
            if (v is IDictionary dict)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(v.GetType());
                foreach (DictionaryEntry e in dict) copy[e.Key] = MapValue(e.Value, map);
                return copy;
            }
            return v;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                List<GameObject> list = new List<GameObject>();
                Subtree(go, list, false);
                bool wasActive = go.live && go.activeInHierarchy;
                foreach (GameObject g in list)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && b.awoken)
                        {
                            if (wasActive && g.activeInHierarchy && b._enabled) Send(b, "OnDisable");
                            Send(b, "OnDestroy");
                        }
                if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
                foreach (GameObject g in list)
                {
                    foreach (Component c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    all.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                // Destroying a Transform silently does nothing in this stub, while Unity refuses
                // it with an error message.
                if (c is Transform) return;
                if (c is Behaviour b && b.awoken)
                {
                    if (c.go.live && c.go.activeInHierarchy && b._enabled) Send(b, "OnDisable");
                    Send(b, "OnDestroy");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void LoadNow(string name)
        {
            foreach (GameObject go in all.ToArray())
                if (go.transform.parentField == null && !go.keep && go.inScene) DestroyNow(go);
            SceneManager.active = new Scene(name);
            if (scenes.TryGetValue(name, out Action build)) Build(build);
            DestroyDue();
        }

        // What was destroyed while loading goes with the load, before any Start.
        static void DestroyDue()
        {
            foreach (Pending p in destroyQueue.ToArray())
                if (p.time <= Time.time) { destroyQueue.Remove(p); DestroyNow(p.target); }
        }

        internal static void Build(Action build)
        {
            loadDepth++;
            try { build(); }
            finally { loadDepth--; }
            Wake(all.ToArray());
        }

        internal static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            // FixedUpdate and the Rigidbody2D step run exactly once per frame here, using the
            // frame's own delta, unlike Unity, which runs them zero or more times per frame at a
            // fixed step.
            Time.fixedDeltaTime = Time.deltaTime;
            Time.time += Time.deltaTime;
            Time.unscaledTime += seconds;
            Input.BeginFrame();
            foreach (Behaviour b in Behaviours())
                if (b.awoken && !b.started && b._enabled && !b.destroyed) { b.started = true; Send(b, "Start"); }
            Each("FixedUpdate");
            foreach (GameObject go in Active())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && body.simulated) body.Step(Time.deltaTime);
            }
            Each("Update");
            RunInvokes();
            Each("LateUpdate");
            DestroyDue();
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
            Input.EndFrame();
        }

        static void Each(string message)
        {
            foreach (Behaviour b in Behaviours())
                if (b.started && b._enabled && !b.destroyed && b.go.live && b.go.activeInHierarchy) Send(b, message);
        }

        static void RunInvokes()
        {
            foreach (Pending p in invokes.ToArray())
            {
                if (p.time > Time.time || !invokes.Remove(p) || p.target == null) continue;
                if (Method(p.target.GetType(), p.method) == null) Debug.LogError("Trying to Invoke method: " + p.method + " couldn't be called.");
                else Send((Component)p.target, p.method);
            }
        }
    }
}
