// The map view: the main view with its bars, the stage description and pass panels, and the map
// panel with its stage nodes.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static void BuildMap(UIManager ui, GameObject camera)
        {
            GameObject main = Obj(camera, "MainView");
            ui._mainView = main.AddComponent<UIPanel>();
            MainView view = main.AddComponent<MainView>();
            view.topObjs = Obj(main, "Top", 0, 400);
            view.bottomObjs = Obj(main, "Bottom", 0, -400);
            BuildMapMenu(view.topObjs, view.bottomObjs);
        }
    }
}
