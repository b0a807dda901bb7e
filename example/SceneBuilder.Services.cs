// The managers that are scene objects.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static void BuildServices(GameObject managers)
        {
        }
    }
}
