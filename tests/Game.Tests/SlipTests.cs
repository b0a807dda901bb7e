// The plain slips mended in the board engine stay mended.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SlipTests
    {
        // the cell one past the board (index == row or colum) is off the board: a cube that comes
        // from there (it was born above the top row) wears its own cell when it goes
        [Fact]
        public void GuardsRefuseTheCellPastTheBoard()
        {
            Play play = new Play().Do("frames 2");
            Random.InitState(1);
            GameView.GetInstance().GameStartFromStage(35);
            play.Do("frames 40");
            GameEngine e = GameEngine.GetInstance();
            StageManager sm = StageManager.GetInstance();
            int top = e.row - 1, y = 0;
            Assert.True(e.row > 10);
            Assert.False(e.IsEmptyCube(e.row, 0));
            Assert.False(e.IsEmptyCube(0, e.colum));
            while (y < e.colum && (e.GetCubeScriptWithTarget(top, y) == null || sm.GetBackgroundBlockType(top, y) != 0)) y++;
            GameCube cube = e.GetCubeScriptWithTarget(top, y);
            e.NotifyCubeChangeToMushroom(e.row, y, cube.gameObject);
            e.NotifyCubeDestroyed(top, y, cube.gameObject, e.row, y);
            Assert.True(sm.BackgroundBlockGold(top, y));
            play.Do("frames 30");
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // the victory particles are put up once under the game view, however often they are asked for
        [Fact]
        public void VictoryParticlesShowOnce()
        {
            Play play = new Play().Do("frames 2");
            GameEngine.GetInstance().ShowGameBackgroundParticle();
            int n = Particles();
            GameEngine.GetInstance().ShowGameBackgroundParticle();
            Assert.True(n > 0);
            Assert.Equal(n, Particles());
            GameEngine.GetInstance().HideGameBackgroundParticle();
            play.Do("frames 1");
            Assert.Equal(0, Particles());
        }

        // five in a line on a tall board, its window scrolled up: every cube of that colour in the
        // window's nine rows is hit, whatever its column
        [Fact]
        public void FiveInALineHitsTheWholeWindow()
        {
            Play play = new Play().Do("frames 2");
            Random.InitState(1);
            GameView.GetInstance().GameStartFromStage(35);
            play.Do("frames 400");
            GameEngine e = GameEngine.GetInstance();
            int w = e.CurrentWindowStartRow, x = w, y = 0;
            Assert.True(w > 0);
            while (x < w + 9 && !Enumerable.Range(y, 5).All(j => Board.Plain(x, j))) if (++y > e.colum - 5) { y = 0; x++; }
            Assert.True(x < w + 9);
            int colour = e.GetCubeTypeEx(x, y);
            for (int j = y; j < y + 5; j++)
            {
                e.GetCubeScriptWithTarget(x, j).SetCubeType(colour);
                e.NotifyCubeTypeChangedNoCheck(x, j, colour, e.GetCubeScriptWithTarget(x, j));
            }
            GameCube[] hit = Object.FindObjectsOfType<GameCube>().Where(c => c.GetCubeType() == colour && Board.Plain(c.GetCOX(), c.GetCOY()) && c.GetCOX() >= w && c.GetCOX() < w + 9 && c.GetCOX() != x).ToArray();
            Assert.Contains(hit, c => c.GetCOY() < w);
            e.CheckDisappearAll();
            play.Do("frames 300");
            Assert.All(hit, c => Assert.True(c == null));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        static int Particles()
        {
            int n = 0;
            foreach (Transform t in GameView.GetInstance().transform) if (t.name == "vParticle") n++;
            return n;
        }
    }
}
