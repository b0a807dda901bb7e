// Builds what the game's scene would hold: the root objects with the game's scene singletons, the
// references a scene wires and the plainest form of the views and windows. Tests build the same scene.
using System;
using System.Reflection;
using UnityEngine;

namespace Start
{
    public static class SceneBuilder
    {
        static bool _built;

        public static GameObject[] Roots() { return EngineLoop.SceneRoots(); }

        public static void Build()
        {
            // a second scene in one process starts like a new process: the game's statics are reset
            if (_built) ResetStatics();
            _built = true;
            EngineLoop.BeginScene();
            GameObject uiRoot = new GameObject("UI2DRoot");
            GameObject camera = Child(uiRoot, "Camera");
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            EngineLoop.EndScene();
        }

        public static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        static void ResetStatics()
        {
            foreach (Type t in Assembly.Load("Game").GetTypes())
            {
                if (t.IsGenericTypeDefinition) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
            }
        }
    }
}
