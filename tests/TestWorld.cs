using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Puts the static game and program state back to a known start: an 80 by 40 screen, no
    /// message, and a world of one ground tile with the airship still at height 2 over (500, 500).
    /// </summary>
    internal static class TestWorld
    {
        public const int X = 500;
        public const int Z = 500;

        public static void Reset(short groundTile = Constant.TIL_SOIL)
        {
            ProgramState.screenWidth = 80;
            ProgramState.screenHeight = 40;
            ProgramState.midScreenX = 40;
            ProgramState.midScreenY = 20;
            ProgramState.mode = (int)Constant.MODE.GAME;
            ProgramState.message = null;
            ProgramState.warning = null;
            ProgramState.beeperOn = false;
            ProgramState.flash = false;
            GameState.Reset();
            for (int x = 0; x < Constant.WORLD_WIDTH; x++)
            {
                for (int z = 0; z < Constant.WORLD_DEPTH; z++)
                {
                    GameState.groundMap[x, z] = groundTile;
                }
            }
            GameState.playerX = X;
            GameState.playerZ = Z;
            GameState.playerY = 2;
            GameState.playerRealX = X;
            GameState.playerRealY = 2;
            GameState.playerRealZ = Z;
        }

        /// <summary>
        /// Presses the keys that the action sets for one pass of the processor.
        /// </summary>
        public static void Press(Input input, Action<Input> keys, Action process)
        {
            input.Reset();
            keys(input);
            process();
            input.Reset();
        }

        public static string Row(int y)
        {
            char[] row = new char[GeneralDrawUtil.screen.GetLength(0)];
            for (int x = 0; x < row.Length; x++)
            {
                row[x] = GeneralDrawUtil.screen[x, y].Character;
            }
            return new string(row);
        }
    }
}
