// Stand-in for the Unity engine's scripting runtime: Behaviour and MonoBehaviour with Unity's message
// methods found by name (private ones too), coroutines, Invoke and SendMessage receivers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && mb._awake && gameObject.activeInHierarchy)
                    mb.Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    /// <summary>
    /// Collider derives from Behaviour in this stub, so it takes the enabled flag from there; in
    /// Unity, Collider derives straight from Component and declares its own enabled property.
    /// </summary>
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal MonoBehaviour _owner;
        internal float _wakeTime;
        internal Coroutine _waitFor;
        internal bool _done;
        internal int _lastFrame = -1;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awake, _started;
        internal readonly List<Coroutine> _coroutines = new List<Coroutine>();
        internal readonly List<KeyValuePair<string, float>> _invokes = new List<KeyValuePair<string, float>>();

        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> _methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static MethodInfo[] Methods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!_methods.TryGetValue(type, out byName)) _methods[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (!byName.TryGetValue(name, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(ALL | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                            list.Add(m);
                byName[name] = found = list.ToArray();
            }
            return found;
        }

        // calls a message method such as Start or OnClick; a coroutine method is started
        internal bool Call(string name, object arg = null, bool withArg = false)
        {
            foreach (MethodInfo m in Methods(GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args;
                if (ps.Length == 0) args = null;
                else if (withArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) args = new object[] { arg };
                else continue;
                object r;
                try { r = m.Invoke(this, args); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                if (r is IEnumerator) StartCoroutine((IEnumerator)r);
                return true;
            }
            return false;
        }
        internal bool Receive(string name, object arg) { return Call(name, arg, true); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            Coroutine co = new Coroutine { _owner = this };
            co._stack.Push(routine);
            _coroutines.Add(co);
            EngineLoop.Step(co);
            return co;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            foreach (MethodInfo m in Methods(GetType(), methodName))
            {
                if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
                object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
                return StartCoroutine((IEnumerator)m.Invoke(this, args));
            }
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        public void Invoke(string methodName, float time) { _invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
    }
}
