// The map's menu buttons and the shop, lives, offer, bonus, settings and sharing windows.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static void BuildMapMenu(GameObject top, GameObject bottom)
        {
        }

        static void BuildShopWindows(MessageWindow window)
        {
        }
    }
}
