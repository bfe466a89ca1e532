/*
 * Tests that set the game's static state, call the renderer, and check the screen buffer or
 * console output it produces. Each test sets ProgramState or GameState, draws, and then reads
 * cells from GeneralDrawUtil.screen or row strings from TestWorld.Row. The state is static and
 * shared across tests, so most tests start with TestWorld.Reset. The buffer test instead sets a
 * 2×1 screen and clears it itself.
 */
using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// What the render thread draws for each mode and view, read back from the screen buffer.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these objects are fresh each time; static
        /// game state is not.
        /// </summary>
        private readonly Input input = new Input();
        private readonly Beeper beeper = new Beeper();
        private readonly Renderer renderer = new Renderer();

        [Fact]
        public void MenuMarksTheChosenItemAndTheGameShowsWarningsInRed()
        {
            TestWorld.Reset();
            ProgramState.mode = (int)Constant.MODE.MENU;
            ProgramState.menuOption = Constant.MENU_GENERATE;
            renderer.Draw();
            Assert.Contains("│ Generate a new world │", TestWorld.Row(22));

            ProgramState.mode = (int)Constant.MODE.GAME;
            GameUtil.SetWarning("Careful");
            renderer.Draw();
            Assert.Contains(" Careful ", TestWorld.Row(31));
            // Column 40 of row 31 falls inside the drawn warning, and its foreground colour must
            // be 12.
            Assert.Equal(12, GeneralDrawUtil.screen[40, 31].ForeColour);
        }

        [Fact]
        public void TheBufferIsWrittenInOneGoWithTerminalColours()
        {
            ProgramState.screenWidth = 2;
            ProgramState.screenHeight = 1;
            // Clear has to follow the size change so that the buffer matches the 2×1 screen before
            // a cell is written.
            GeneralDrawUtil.Clear();
            GeneralDrawUtil.DrawCharacter(14, 1, 'A', 0, 0);
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is redirected so that the escape sequences from Write can be compared
            // as one string.
            Console.SetOut(output);
            try
            {
                renderer.Write();
            }
            finally
            {
                // Restoring in finally puts the real console back even if Write throws.
                Console.SetOut(console);
            }
            // The string moves the cursor to row 1, column 1, then writes A in colours 93 on 44,
            // then the cleared cell in 97 on 40.
            Assert.Equal("\x1b[1;1H\x1b[93;44mA\x1b[97;40m ", output.ToString());
        }

        [Fact]
        public void DirigibleViewListsTheInventoryWithTheSelectedSlotAndTheMarker()
        {
            TestWorld.Reset();
            GameState.perspective = (short)Constant.PERSPECTIVE.DIRIGIBLE;
            GameState.inventory[3, 0] = Constant.TIL_WOOD;
            GameState.inventory[3, 1] = 5;
            GameState.currentInventorySlot = 3;
            GameState.markerX = 30;
            renderer.Draw();
            Assert.Contains("► Wood", TestWorld.Row(4));
            Assert.Contains("x5 │", TestWorld.Row(4));
            Assert.Equal('┼', GeneralDrawUtil.screen[30, 20].Character);
        }

        [Fact]
        public void TownViewDrawsTheCharacterAndNamesTheObjectInFront()
        {
            TestWorld.Reset();
            GameUtil.AddEntity("Testton", TestWorld.X, TestWorld.Z, Constant.ENTITY_TOWN_NORMAL);
            GameProcessor game = new GameProcessor(input, beeper);
            TestWorld.Press(input, keys => keys.cKey = true, game.Process);
            GameState.townX = -46;
            TestWorld.Press(input, keys => keys.rightKey = true, game.Process);
            GameState.showMarkerReadout = true;
            GameState.readoutUnfurlLevel = 10;

            renderer.Draw();

            string[] frame = Constant.CHARACTER_FRAMES[GameState.characterFrame];
            Assert.Equal(1, GameState.characterFrame);
            // Frame row 0, column 2 lands at (drawX−2, drawY−11), and row 1, column 5 at (drawX+1,
            // drawY−10), so the frame's top-left corner is at (drawX−4, drawY−11).
            Assert.Equal(frame[0][2], GeneralDrawUtil.screen[GameState.characterDrawX - 2, GameState.characterDrawY - 11].Character);
            Assert.Equal(frame[1][5], GeneralDrawUtil.screen[GameState.characterDrawX + 1, GameState.characterDrawY - 10].Character);
            Assert.Contains("Testton", TestWorld.Row(1));
            Assert.Contains("│Hut│", TestWorld.Row(34));
        }

        [Fact]
        public void MapViewScalesTheWorldAndMarksTheAirshipAndTowns()
        {
            TestWorld.Reset(Constant.TIL_DEEP_SEA);
            GameState.perspective = (short)Constant.PERSPECTIVE.MAP;
            GameState.groundMap[512, 1011] = Constant.TIL_SAND;
            GameUtil.AddEntity("Testton", 128, 256, Constant.ENTITY_TOWN_NORMAL);
            renderer.Draw();
            Assert.Equal('@', GeneralDrawUtil.screen[39, 19].Character);
            Assert.Equal('⌂', GeneralDrawUtil.screen[10, 10].Character);
            // The same cell must carry the sand tile's colour as its background and the deep sea
            // colour as its foreground.
            Assert.Equal(Constant.GROUND_BACK_COLOURS[Constant.TIL_SAND], GeneralDrawUtil.screen[40, 39].BackColour);
            Assert.Equal(Constant.GROUND_BACK_COLOURS[Constant.TIL_DEEP_SEA], GeneralDrawUtil.screen[40, 39].ForeColour);
        }
    }
}
