// The map view: the main view with its bars, the stage description and pass panels, and the map
// panel with its stage nodes.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static void BuildMap(UIManager ui, GameObject camera)
        {
        }
    }
}
