// Stand-in for the Unity player's loop: the scene's root objects, Unity's lifecycle order
// (Awake and OnEnable when an object becomes active, Start before a component's first Update, Update,
// coroutines, Invoke, LateUpdate, OnGUI, destruction at the end of the frame) and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        static bool _loading;
        static readonly Dictionary<Type, int> _order = new Dictionary<Type, int>();

        // the project's script execution order: a lower number starts and updates first (default 0)
        public static void SetExecutionOrder(Type type, int order) { _order[type] = order; }
        static int Order(MonoBehaviour mb) { int o; return _order.TryGetValue(mb.GetType(), out o) ? o : 0; }

        // exceptions thrown by the game's scripts; logged and counted, the loop goes on as Unity's does
        public static int ExceptionCount;

        // starts an empty scene; objects created until EndScene get their Awake when the scene is loaded
        public static void BeginScene()
        {
            foreach (GameObject root in Roots.ToArray()) DestroyNow(root);
            Roots.Clear();
            _behaviours.Clear();
            _destroyQueue.Clear();
            // The order is cleared with each new scene here, while in Unity it is a project
            // setting that holds across scene loads, so set it again after BeginScene.
            _order.Clear();
            Time.Reset();
            Input.Reset();
            ExceptionCount = 0;
            _loading = true;
        }

        // the scene is loaded: fields no scene assigned get placeholders, then Awake and OnEnable run
        public static void EndScene()
        {
            foreach (Component c in Object.FindAll<Component>()) Placeholders.Fill(c);
            _loading = false;
            foreach (GameObject root in Roots.ToArray())
                if (root.activeInHierarchy) ActivationChanged(root, true);
        }

        public static GameObject[] SceneRoots() { return Roots.ToArray(); }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static void Frame()
        {
            MonoBehaviour[] snapshot = _behaviours.OrderBy(Order).ToArray();
            foreach (MonoBehaviour mb in snapshot)
                if (Runs(mb) && !mb._started)
                {
                    mb._started = true;
                    Send(mb, "Start");
                }
            // FixedUpdate runs exactly once a frame here, whereas Unity runs it on a fixed time
            // step, zero or several times in one frame.
            foreach (MonoBehaviour mb in snapshot) if (Runs(mb) && mb._started) Send(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in snapshot) if (Runs(mb) && mb._started) Send(mb, "Update");
            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                foreach (Coroutine co in mb._coroutines.ToArray())
                    if (!co._done && co._lastFrame < Time.frameCount && Time.time >= co._wakeTime && (co._waitFor == null || co._waitFor._done))
                        Step(co);
                mb._coroutines.RemoveAll(c => c._done);
                RunInvokes(mb);
            }
            foreach (MonoBehaviour mb in snapshot) if (Runs(mb) && mb._started) Send(mb, "LateUpdate");
            // OnGUI gets one call a frame here, while Unity calls it once per GUI event, several
            // times a frame for layout and repaint.
            foreach (MonoBehaviour mb in snapshot) if (Runs(mb) && mb._started) Send(mb, "OnGUI");
            foreach (KeyValuePair<Object, float> d in _destroyQueue.ToArray())
                if (d.Value <= Time.time)
                {
                    _destroyQueue.Remove(d);
                    if (d.Key) DestroyNow(d.Key);
                }
            Time.Advance();
            Input.Advance();
            PlayerPrefs.Flush();
        }

        static bool Runs(MonoBehaviour mb) { return !mb._destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        static void Send(MonoBehaviour mb, string message)
        {
            try { mb.Call(message); }
            catch (Exception e) { Report(e); }
        }

        internal static void Report(Exception e)
        {
            ExceptionCount++;
            Debug.LogException(e);
        }

        static void RunInvokes(MonoBehaviour mb)
        {
            foreach (KeyValuePair<string, float> inv in mb._invokes.ToArray())
            {
                if (inv.Value > Time.time || !Runs(mb)) continue;
                mb._invokes.Remove(inv);
                Send(mb, inv.Key);
            }
        }

        // runs a coroutine up to its next yield
        internal static void Step(Coroutine co)
        {
            co._lastFrame = Time.frameCount;
            co._waitFor = null;
            while (!co._done)
            {
                if (co._stack.Count == 0) { co._done = true; return; }
                IEnumerator top = co._stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); co._done = true; return; }
                if (!moved) { co._stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is IEnumerator) { co._stack.Push((IEnumerator)cur); continue; }
                // Any other yielded value, such as null or a WWW, resumes the coroutine next frame
                // here, while Unity holds it until a WWW has finished.
                if (cur is Coroutine) co._waitFor = (Coroutine)cur;
                else if (cur is WaitForSeconds) co._wakeTime = Time.time + ((WaitForSeconds)cur)._seconds;
                return;
            }
        }

        internal static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb._awake || _loading) return;
            mb._awake = true;
            _behaviours.Add(mb);
            Send(mb, "Awake");
            if (mb.enabled && !mb._destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (_loading) return;
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb._destroyed) continue;
                if (active)
                {
                    if (!mb._awake) Awaken(mb);
                    else if (mb.enabled) Send(mb, "OnEnable");
                }
                else if (mb._awake)
                {
                    if (mb.enabled) Send(mb, "OnDisable");
                    foreach (Coroutine co in mb._coroutines) co._done = true;
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
                if (child.gameObject._activeSelf && !child._destroyed) ActivationChanged(child.gameObject, active);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            _destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                // Destroying a Transform destroys its whole object here, whereas Unity refuses and
                // logs an error.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                // A behaviour destroyed on its own gets OnDestroy but no OnDisable here, though
                // Unity first sends OnDisable when it was enabled on an active object.
                DestroyComponent(c);
                c.gameObject._components.Remove(c);
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (Transform child in go.transform._children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb._awake && mb.enabled && active && !mb._destroyed) Send(mb, "OnDisable");
                DestroyComponent(c);
            }
            Transform parent = go.transform._parent;
            if (parent != null) parent._children.Remove(go.transform);
            else Roots.Remove(go);
            go._destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb._awake && !mb._destroyed)
            {
                Send(mb, "OnDestroy");
                foreach (Coroutine co in mb._coroutines) co._done = true;
                _behaviours.Remove(mb);
            }
            c._destroyed = true;
        }
    }
}
