// MessageWindow's window prefabs in their plainest form: the buttons (with their scripts) and the
// labels that the code finds by name or the player clicks.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static void BuildMessageWindow(MessageWindow window)
        {
            BuildShopWindows(window);
        }
    }
}
