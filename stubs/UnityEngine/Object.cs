// Stand-in for the Unity engine's object model: Object, GameObject, Component and Transform.
// No drawing and no physics; the scene graph, components, activation and Unity's clone and destroy
// rules are done for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        // a destroyed object compares equal to null, as in Unity
        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o._destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object o) { return this == (o as Object); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            // Only a GameObject or a Component can be cloned here. Any other Object, such as a
            // TextAsset, fails this cast with an InvalidCastException, while Unity's Instantiate
            // also copies other objects such as assets.
            GameObject go = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = go.Clone();
            if (original is GameObject) return clone;
            return clone.GetComponentAt(go.IndexOf((Component)original));
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            EngineLoop.QueueDestroy(obj, t);
        }
        /// <summary>
        /// The body is empty, so the call has no effect in this stub; in Unity it keeps the object
        /// from being destroyed when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        // every live component of type T in the scene, active or not
        internal static List<T> FindAll<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject root in EngineLoop.Roots.ToArray())
                foreach (T c in root.GetComponentsInChildren<T>()) found.Add(c);
            return found;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        // live components of the active objects in the scene, in hierarchy order
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject root in EngineLoop.Roots.ToArray())
                root.Collect(found);
            return found.ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        // a blank stand-in for a prefab or scene object that no scene assigned (see Placeholders)
        internal bool _placeholder;
        internal bool _inScene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _inScene = inScene;
            AddComponentInternal(typeof(Transform));
            if (inScene) EngineLoop.Roots.Add(this);
        }

        public Transform transform { get { return (Transform)_components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t._parent)
                    if (!t.gameObject._activeSelf) return false;
                return _inScene;
            }
        }
        // the old property: reads the object's own flag, writes like SetActive
        public bool active { get { return _activeSelf; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool before = activeInHierarchy;
            _activeSelf = value;
            bool after = activeInHierarchy;
            if (before != after) EngineLoop.ActivationChanged(this, after);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = AddComponentInternal(type);
            if (_placeholder) Placeholders.Fill(c);
            if (activeInHierarchy) EngineLoop.Awaken(c);
            return c;
        }
        internal Component AddComponentInternal(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = this;
            _components.Add(c);
            return c;
        }

        internal Component GetComponentAt(int i) { return _components[i]; }
        internal int IndexOf(Component c) { return _components.IndexOf(c); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
                if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            // the missing prefab would have held it
            if (_placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
            return null;
        }
        public T[] GetComponents<T>() { return _components.Where(c => !c._destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public Component GetComponentInChildren(Type type)
        {
            foreach (Component c in _components)
                if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            foreach (Transform child in transform._children)
                if (child.gameObject.activeSelf)
                {
                    Component c = child.gameObject.GetComponentInChildren(type);
                    if (c != null) return c;
                }
            return null;
        }
        /// <summary>
        /// Components of inactive objects are included here as well. Unity's
        /// GetComponentsInChildren leaves out inactive objects unless includeInactive is set to
        /// true.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            CollectAll(list);
            return list.ToArray();
        }
        void CollectAll<T>(List<T> list)
        {
            list.AddRange(_components.Where(c => !c._destroyed).OfType<T>());
            foreach (Transform child in transform._children) child.gameObject.CollectAll(list);
        }
        internal void Collect<T>(List<T> list)
        {
            if (_destroyed || !_activeSelf) return;
            list.AddRange(_components.Where(c => !c._destroyed).OfType<T>());
            foreach (Transform child in transform._children.ToArray()) child.gameObject.Collect(list);
        }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            // No active check is made, so an inactive object still receives the message; Unity
            // does not send messages to inactive objects.
            foreach (Component c in _components.ToArray())
                if (c is MonoBehaviour && !c._destroyed)
                    received |= ((MonoBehaviour)c).Receive(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // finds an active object in the scene by name, or by a "a/b" path from a root
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                string rootName = path.Substring(0, path.IndexOf('/'));
                foreach (GameObject root in EngineLoop.Roots)
                    if (root.name == rootName && root.activeInHierarchy)
                    {
                        Transform t = root.transform.FindExisting(path.Substring(rootName.Length + 1));
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (GameObject root in EngineLoop.Roots.ToArray())
            {
                GameObject found = root.FindInTree(name);
                if (found != null) return found;
            }
            return null;
        }
        GameObject FindInTree(string n)
        {
            if (_destroyed || !_activeSelf) return null;
            if (name == n) return this;
            foreach (Transform child in transform._children)
            {
                GameObject found = child.gameObject.FindInTree(n);
                if (found != null) return found;
            }
            return null;
        }

        // Instantiate: copies the tree and the serialized fields of its components; references to
        // objects inside the copied tree point at their copies
        internal GameObject Clone()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(map, null);
            clone.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform))
                    Placeholders.CopyFields((Component)pair.Key, (Component)pair.Value, map);
            clone.transform.CopyLocal(transform);
            if (clone._placeholder)
                foreach (Component c in clone.GetComponentsInChildren<Component>()) Placeholders.Fill(c);
            if (clone.activeInHierarchy) EngineLoop.ActivationChanged(clone, true);
            return clone;
        }
        GameObject CloneTree(Dictionary<Object, Object> map, Transform parent)
        {
            GameObject copy = new GameObject(name, parent == null);
            copy._activeSelf = _activeSelf;
            copy._placeholder = _placeholder;
            map[this] = copy;
            map[transform] = copy.transform;
            for (int i = 1; i < _components.Count; i++)
                if (!_components[i]._destroyed)
                    map[_components[i]] = copy.AddComponentInternal(_components[i].GetType());
            if (parent != null)
            {
                copy.transform._parent = parent;
                parent._children.Add(copy.transform);
                copy._inScene = parent.gameObject._inScene;
            }
            copy.transform.CopyLocal(transform);
            foreach (Transform child in transform._children)
                if (!child.gameObject._destroyed) child.gameObject.CloneTree(map, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = Vector3.one;

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        // setting the parent keeps the world position, rotation and scale, as in Unity
        public Transform parent { get { return _parent; } set { SetParent(value, true); } }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool before = gameObject.activeInHierarchy;
            if (_parent != null) _parent._children.Remove(this);
            else EngineLoop.Roots.Remove(gameObject);
            _parent = p;
            if (p != null) p._children.Add(this);
            else EngineLoop.Roots.Add(gameObject);
            SetInScene(gameObject, p == null || p.gameObject._inScene);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            }
            bool after = gameObject.activeInHierarchy;
            if (before != after) EngineLoop.ActivationChanged(gameObject, after);
        }
        static void SetInScene(GameObject go, bool inScene)
        {
            go._inScene = inScene;
            foreach (Transform c in go.transform._children) SetInScene(c.gameObject, inScene);
        }

        public int childCount { get { return _children.Count; } }
        public Transform GetChild(int i) { return _children[i]; }
        public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }

        // a name or a "a/b" path below this transform; on a placeholder the missing child is made
        public Transform Find(string n)
        {
            Transform t = FindExisting(n);
            if (t == null && gameObject._placeholder)
            {
                t = this;
                foreach (string part in n.Split('/'))
                {
                    Transform next = t.FindExisting(part);
                    if (next == null)
                    {
                        GameObject child = new GameObject(part, false);
                        child._placeholder = true;
                        child.transform.SetParent(t, false);
                        next = child.transform;
                    }
                    t = next;
                }
            }
            return t;
        }
        internal Transform FindExisting(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t._children)
                    if (c.name == part && !c._destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public void Rotate(Vector3 eulers) { _localRotation = _localRotation * Quaternion.Euler(eulers); }
        public void Rotate(Vector3 axis, float angle) { _localRotation = _localRotation * Quaternion.AngleAxis(angle, axis); }

        internal void CopyLocal(Transform from)
        {
            _localPosition = from._localPosition;
            _localRotation = from._localRotation;
            _localScale = from._localScale;
        }
    }
}
