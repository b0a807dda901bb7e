// The game view: the top and bottom banners, the booster items and the labels around the board.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static GameObject BuildGame(GameObject camera)
        {
            GameObject game = Obj(camera, "GameView");
            game.AddComponent<GameView>();
            return game;
        }
    }
}
