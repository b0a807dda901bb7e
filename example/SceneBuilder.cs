// Builds what the game's scene would hold: the root objects with the game's scene singletons, the
// references a scene wires and the plainest form of the views and windows (the buttons with their
// scripts and the labels the code finds by name); effects and art stay blank placeholders.
// Tests build the same scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static bool _built;

        public static GameObject[] Roots() { return EngineLoop.SceneRoots(); }

        public static void Build()
        {
            // a second scene in one process starts like a new process: the game's statics are reset
            if (_built) ResetStatics();
            else SaveStatics();
            _built = true;
            EngineLoop.BeginScene();
            // the project's script execution order: the scene's singletons start before UIManager
            // hides the views, and the booster items before the bars that fill them
            EngineLoop.SetExecutionOrder(typeof(KingBoosterItemScript), -10);
            EngineLoop.SetExecutionOrder(typeof(JMBoosterItemScript), -10);
            EngineLoop.SetExecutionOrder(typeof(UIManager), 100);

            GameObject uiRoot = new GameObject("UI2DRoot");
            uiRoot.AddComponent<UIRoot>().manualHeight = Screen.height;
            GameObject camera = Obj(uiRoot, "Camera");
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            UIManager ui = uiRoot.AddComponent<UIManager>();
            uiRoot.AddComponent<MyUIRoot>();

            GameObject engine = new GameObject("GameEngine");
            BuildEngine(engine.AddComponent<GameEngine>(), Obj(engine, "Anchor"));

            ui._splashView = BuildSplash(camera);
            BuildMap(ui, camera);
            BuildOtherViews(ui, camera);
            ui._gameView = BuildGame(camera);
            BuildMessageWindow(Obj(camera, "MessageWindow", 0, 0, -10).AddComponent<MessageWindow>());
            BuildServices(Obj(uiRoot, "Managers"));
            GameObject mask = Obj(camera, "CameraMask", 0, 0, -20);
            Sprite(mask, "black").color = Color.black;
            ui._cameraMask = mask;
            EngineLoop.EndScene();
        }

        // the board's panels under the engine's anchor
        static void BuildEngine(GameEngine engine, GameObject anchor)
        {
            engine._backgroundPanel = Obj(anchor, "BackgroundPanel").AddComponent<UIPanel>();
            engine._backgroundTilePanel = Obj(anchor, "BackgroundTilePanel").AddComponent<UIPanel>();
            engine._gamePanel = Obj(anchor, "GamePanel").AddComponent<UIPanel>();
            engine._powerPanel = Obj(anchor, "PowerPanel").AddComponent<UIPanel>();
            engine._gameParticleObjs = Obj(anchor, "GameParticleObjs");
        }

        static GameObject BuildSplash(GameObject camera)
        {
            GameObject splash = Obj(camera, "SplashView");
            splash.AddComponent<SplashView>();
            Label(splash, "Title", 0, 200, "Match the cubes");
            Button<PlayButtonClickScript>(splash, "Play", 0, -200);
            return splash;
        }

        public static GameObject Obj(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(x, y, z);
            go.transform.localScale = Vector3.one;
            return go;
        }

        // an object outside the scene, as a prefab asset is: built like a scene object, cloned by Instantiate
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = PrefabRoot().transform;
            return go;
        }

        static GameObject PrefabRoot()
        {
            foreach (GameObject root in Roots()) if (root.name == "Prefabs") return root;
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            return prefabs;
        }

        public static UILabel Label(GameObject parent, string name, float x = 0, float y = 0, string text = "")
        {
            UILabel label = Obj(parent, name, x, y).AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        public static UISprite Sprite(GameObject go, string spriteName)
        {
            UISprite sprite = go.AddComponent<UISprite>();
            sprite.spriteName = spriteName;
            return sprite;
        }

        public static UISprite Sprite(GameObject parent, string name, float x, float y, string spriteName = null)
        {
            return Sprite(Obj(parent, name, x, y), spriteName ?? name);
        }

        // a button: its sprite, a collider for the touch and its script
        public static T Button<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component
        {
            GameObject go = Obj(parent, name, x, y);
            Sprite(go, name);
            go.AddComponent<BoxCollider>();
            return go.AddComponent<T>();
        }

        // the game's statics as a new process has them, taken at the first build
        static readonly List<KeyValuePair<FieldInfo, object>> _statics = new List<KeyValuePair<FieldInfo, object>>();

        static void ResetStatics()
        {
            foreach (KeyValuePair<FieldInfo, object> s in _statics)
                s.Key.SetValue(null, s.Value is Array ? ((Array)s.Value).Clone() : s.Value);
        }

        static void SaveStatics()
        {
            foreach (Type t in Assembly.Load("Game").GetTypes())
            {
                if (t.IsGenericTypeDefinition) continue;
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                    {
                        object v = f.GetValue(null);
                        _statics.Add(new KeyValuePair<FieldInfo, object>(f, v is Array ? ((Array)v).Clone() : v));
                    }
            }
        }
    }
}
