/*
 * Drives the game through its processors one key press at a time, and every test first puts the
 * shared static ProgramState and GameState back to a known start with TestWorld.Reset. Keys are
 * set on a shared Input through TestWorld.Press, which clears them before and after a single
 * Process call, so each press lasts exactly one pass. The first test instead runs the whole
 * Processor loop on a background task and ends it by setting the mode to QUIT. The other tests
 * call one processor's Process or timer method directly and then read the maps, inventory,
 * perspective or screen buffer. Since all of this state is static, the tests rely on the
 * assembly-wide setting that stops them running in parallel.
 */
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One test for each thing the game does, through the processors as Processor joins them.
    /// </summary>
    public class PlayTests
    {
        /// <summary>
        /// xUnit builds a new PlayTests object for each test, so each test gets its own Input and
        /// Beeper. Every processor a test builds shares that one Input, which is how
        /// TestWorld.Press reaches whichever Process it calls.
        /// </summary>
        private readonly Input input = new Input();
        private readonly Beeper beeper = new Beeper();

        [Fact]
        public async Task StartGoesFromSplashThroughIntroToMenuWhileTheTimersRun()
        {
            TestWorld.Reset();
            // Starts in splash mode with a message and a messageTick of 1; the loop below waits
            // for the running program to clear that message.
            ProgramState.mode = (int)Constant.MODE.SPLASH;
            ProgramState.message = "hello";
            ProgramState.messageTick = 1;
            // On every poll flash is compared with this first value, so flashed records whether
            // the running loop toggled it at least once.
            bool firstFlash = ProgramState.flash;
            bool flashed = false;
            // Start blocks until the mode becomes QUIT, so it runs on a pool thread while this
            // thread reads and writes the same static state.
            Task run = Task.Run(() => new Processor(input, beeper).Start());
            // Polls every 5 ms for at most 400 rounds, about two seconds. It stops early only when
            // all three hold: mode is MENU, the message is null and flash has changed.
            for (int i = 0; i < 400 && (ProgramState.mode != (int)Constant.MODE.MENU || ProgramState.message != null || !flashed); i++)
            {
                // anyKey is held on every poll until the menu appears, which carries the program
                // past splash and intro; once in MENU it is released, so no key press reaches the
                // menu.
                input.anyKey = ProgramState.mode != (int)Constant.MODE.MENU;
                Thread.Sleep(5);
                flashed |= ProgramState.flash != firstFlash;
            }
            // Setting QUIT lets Start return. WaitAsync throws a TimeoutException after two
            // seconds, so a loop that never ends fails the test instead of hanging it.
            ProgramState.mode = (int)Constant.MODE.QUIT;
            await run.WaitAsync(System.TimeSpan.FromSeconds(2));
            Assert.Null(ProgramState.message);
            Assert.True(flashed);
        }

        [Fact]
        public void MenuGeneratesAWorldGoesInAndQuits()
        {
            TestWorld.Reset();
            ProgramState.mode = (int)Constant.MODE.MENU;
            // From the play option, one press down and then space must land in game mode. The
            // later presses rely on menuOption staying where this down press left it, so one more
            // down and space reaches quit.
            ProgramState.menuOption = Constant.MENU_PLAY;
            GameProcessor game = new GameProcessor(input, beeper);
            MenuProcessor menu = new MenuProcessor(input, beeper, game);

            TestWorld.Press(input, keys => keys.downKey = true, menu.Process);
            TestWorld.Press(input, keys => keys.spaceKey = true, menu.Process);
            Assert.Equal((int)Constant.MODE.GAME, ProgramState.mode);
            // An index of 0 rather than -1 shows the airship starts within town range of entity 0
            // in the world the menu just made.
            Assert.Equal(0, GameUtil.GetNearestTownIndex(GameState.playerX, GameState.playerZ));

            TestWorld.Press(input, keys => keys.qKey = true, game.Process);
            Assert.Equal((int)Constant.MODE.MENU, ProgramState.mode);

            TestWorld.Press(input, keys => keys.downKey = true, menu.Process);
            TestWorld.Press(input, keys => keys.spaceKey = true, menu.Process);
            Assert.Equal((int)Constant.MODE.QUIT, ProgramState.mode);
        }

        [Fact]
        public void OverheadViewDrawsTheWorldAroundTheAirship()
        {
            TestWorld.Reset();
            // The 80 by 40 screen is centred on the airship at (40, 20), with one world tile per
            // cell. So (X+5, Z+5) lands at column 45, row 25, where the wood is expected to draw
            // as '═'.
            GameState.onMap[TestWorld.X + 5, TestWorld.Z + 5] = Constant.TIL_WOOD;
            // The cloud at (X+10, Z+10) is expected at (50, 20), ten rows above where the ground
            // grid would place it, while (50, 30) keeps background colour 0.
            GameState.airMap[TestWorld.X + 10, TestWorld.Z + 10] = Constant.TIL_CLOUD;
            // Shallow water with a westward wave at (X-5, Z-5) maps to cell (35, 15).
            GameState.groundMap[TestWorld.X - 5, TestWorld.Z - 5] = Constant.TIL_SHALLOW_WATER;
            GameState.waveMap[TestWorld.X - 5, TestWorld.Z - 5] = (short)Constant.WAVE_TILE.WEST_IN;
            GameUtil.AddEntity("Testton", TestWorld.X, TestWorld.Z, Constant.ENTITY_TOWN_NORMAL);
            // Only the renderer runs here, so the index of the town under the airship is set by
            // hand to 0, Testton, whose name is expected in row 1.
            GameState.hoveringOverTown = 0;

            // GeneralDrawUtil.screen is static, so it is cleared before drawing to keep cells from
            // an earlier test out of the asserts.
            GeneralDrawUtil.Clear();
            new OverheadRenderer().Draw();

            Assert.Equal('═', GeneralDrawUtil.screen[45, 25].Character);
            Assert.Equal('▒', GeneralDrawUtil.screen[50, 20].Character);
            Assert.Equal(0, GeneralDrawUtil.screen[50, 30].BackColour);
            Assert.Equal('▒', GeneralDrawUtil.screen[35, 15].Character);
            Assert.Equal('█', GeneralDrawUtil.screen[40, 19].Character);
            Assert.Equal(0, GeneralDrawUtil.screen[38, 20].BackColour);
            Assert.Contains("Testton", TestWorld.Row(1));
            Assert.Contains("manipulation", TestWorld.Row(35));
        }

        [Fact]
        public void FlyingTrimsSpeedAndMovesUntilTheMapsEdge()
        {
            TestWorld.Reset();
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);
            // Each of the six presses holds right, up and plus together. The asserts expect the
            // speed to be trimmed to 0.4 on x, -0.2 on z (up makes z negative) and 0.1 on y.
            for (int i = 0; i < 6; i++)
            {
                TestWorld.Press(input, keys => keys.rightKey = keys.upKey = keys.plusKey = true, overhead.Process);
            }
            Assert.Equal(0.4f, GameState.playerVelocityX);
            Assert.Equal(-0.2f, GameState.playerVelocityZ, 0.001f);
            Assert.Equal(0.1f, GameState.playerVelocityY, 0.001f);

            // If each tick moved the airship by its 0.4 x velocity, ten ticks would carry it 10 ×
            // 0.4 = 4 tiles east. So x is accepted anywhere from X+3 to X+5, and z only has to
            // have fallen below Z.
            for (int tick = 1; tick <= 10; tick++)
            {
                // Each call is given a time tick × 100 ms ahead of the current clock, so
                // successive calls see later and later times.
                overhead.ProcessMovementTimer(ProgramUtil.GetMillis() + tick * 100);
            }
            Assert.InRange(GameState.playerX, TestWorld.X + 3, TestWorld.X + 5);
            Assert.True(GameState.playerZ < TestWorld.Z);

            // Places the airship 0.1 short of x 1024 while it still has 0.4 of x velocity. The
            // next step would cross that line, and the test expects x to stay at 1023 with the x
            // velocity set to zero.
            GameState.playerRealX = 1023.9f;
            GameState.playerX = 1023;
            overhead.ProcessMovementTimer(ProgramUtil.GetMillis() + 10000);
            Assert.Equal(1023, GameState.playerX);
            Assert.Equal(0, GameState.playerVelocityX);
        }

        [Fact]
        public void DockingOverATownWhileStillOpensTheTown()
        {
            TestWorld.Reset();
            // The town sits 8 across and 4 up from the airship, at the edge of the eight-by-four
            // town range. C while the airship is still is expected to open it as town 0.
            GameUtil.AddEntity("Testton", TestWorld.X + 8, TestWorld.Z - 4, Constant.ENTITY_TOWN_NORMAL);
            GameProcessor game = new GameProcessor(input, beeper);

            TestWorld.Press(input, keys => keys.cKey = true, game.Process);

            Assert.Equal((short)Constant.PERSPECTIVE.TOWN, GameState.perspective);
            Assert.Equal(0, GameState.inTown);
        }

        [Fact]
        public void ManipulationMovesTheMarkerUnfurlsItsReadoutAndPicksABuild()
        {
            TestWorld.Reset();
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);

            // N turns on manipulation with the marker on the centre cell (40, 20). The next single
            // press moves it left and down to (39, 21), and with ctrl-up the build option is
            // expected to end on the last BUILD_MENU entry.
            TestWorld.Press(input, keys => keys.nKey = true, overhead.Process);
            TestWorld.Press(input, keys => keys.leftKey = keys.downKey = keys.ctrlUpKey = true, overhead.Process);

            Assert.True(GameState.manipulate);
            Assert.Equal(39, GameState.markerX);
            Assert.Equal(21, GameState.markerZ);
            Assert.Equal((short)(Constant.BUILD_MENU.Length - 1), GameState.buildOption);
            Assert.False(GameState.showMarkerReadout);

            // After 520 ms without a move, one pass is expected to show the readout. A second pass
            // 60 ms later should have unfurled it to level 2.
            Thread.Sleep(520);
            overhead.Process();
            Thread.Sleep(60);
            overhead.Process();
            Assert.True(GameState.showMarkerReadout);
            Assert.Equal(2, GameState.readoutUnfurlLevel);
        }

        [Fact]
        public void HarvestTakesATreeIntoTheInventory()
        {
            TestWorld.Reset();
            // A pine tree on the airship's tile, where N leaves the marker, is expected to yield 2
            // wood and leave the on-layer tile at 0.
            GameState.onMap[TestWorld.X, TestWorld.Z] = (short)Constant.ON_TILE.PINE_TREE;
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);

            TestWorld.Press(input, keys => keys.nKey = true, overhead.Process);
            TestWorld.Press(input, keys => keys.hKey = true, overhead.Process);

            Assert.Equal(2, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_WOOD));
            Assert.Equal(0, GameState.onMap[TestWorld.X, TestWorld.Z]);
        }

        [Fact]
        public void ClearTakesBoardsBackToSoilAStepAtATime()
        {
            // The ground starts as boards everywhere. Each C steps the marked tile down one stage:
            // boards to yard, then yard to soil.
            TestWorld.Reset(Constant.TIL_BOARDS);
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);
            TestWorld.Press(input, keys => keys.nKey = true, overhead.Process);

            TestWorld.Press(input, keys => keys.cKey = true, overhead.Process);
            Assert.Equal(Constant.TIL_YARD, GameState.groundMap[TestWorld.X, TestWorld.Z]);
            TestWorld.Press(input, keys => keys.cKey = true, overhead.Process);
            Assert.Equal(Constant.TIL_SOIL, GameState.groundMap[TestWorld.X, TestWorld.Z]);
        }

        [Fact]
        public void BuildPlacesWhatTheMenuPicksForItsResources()
        {
            TestWorld.Reset();
            // The inventory starts with three wood, and ctrl-down is expected to select boards.
            // One wood is left afterwards, so boards cost 2 wood (3 − 2 = 1).
            InventoryUtil.Give(GameState.inventory, Constant.TIL_WOOD, 3);
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);
            TestWorld.Press(input, keys => keys.nKey = true, overhead.Process);
            TestWorld.Press(input, keys => keys.ctrlDownKey = true, overhead.Process);

            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);

            Assert.Equal(Constant.TIL_BOARDS, GameState.groundMap[TestWorld.X, TestWorld.Z]);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_WOOD));
            Assert.Equal("Placed Boards", ProgramState.message);
        }

        [Fact]
        public void ToggleTurnsAWindmillOffAndOn()
        {
            TestWorld.Reset();
            GameState.onMap[TestWorld.X, TestWorld.Z] = Constant.TIL_WINDMILL;
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);
            TestWorld.Press(input, keys => keys.nKey = true, overhead.Process);

            // O flips the windmill on the marked tile to its off tile and back, so two presses
            // restore the start.
            TestWorld.Press(input, keys => keys.oKey = true, overhead.Process);
            Assert.Equal(Constant.TIL_OFF_WINDMILL, GameState.onMap[TestWorld.X, TestWorld.Z]);
            TestWorld.Press(input, keys => keys.oKey = true, overhead.Process);
            Assert.Equal(Constant.TIL_WINDMILL, GameState.onMap[TestWorld.X, TestWorld.Z]);
        }

        [Fact]
        public void WavesFormWhereShallowWaterMeetsTheDeepSeaAndRollToShore()
        {
            // The map is deep sea everywhere except a full-depth strip of shallow water from X-10
            // to X. The water edge therefore runs along x = X, next to deep sea at X+1.
            TestWorld.Reset(Constant.TIL_DEEP_SEA);
            for (int x = TestWorld.X - 10; x <= TestWorld.X; x++)
            {
                for (int z = 0; z < Constant.WORLD_DEPTH; z++)
                {
                    GameState.groundMap[x, z] = Constant.TIL_SHALLOW_WATER;
                }
            }
            // A 3 by 3 screen centred on the airship covers x from X-1 to X+1. That takes in both
            // the water edge at X and the watched cell at X-1.
            ProgramState.screenWidth = ProgramState.screenHeight = 3;
            ProgramState.midScreenX = ProgramState.midScreenY = 1;
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);

            // Runs up to 20 passes 110 ms apart, about 2.2 seconds, and stops once a wave reaches
            // X-1. The wave there is expected to be WEST_IN.
            for (int i = 0; i < 20 && GameState.waveMap[TestWorld.X - 1, TestWorld.Z] == 0; i++)
            {
                overhead.Process();
                Thread.Sleep(110);
            }

            Assert.Equal((short)Constant.WAVE_TILE.WEST_IN, GameState.waveMap[TestWorld.X - 1, TestWorld.Z]);
        }

        [Fact]
        public void DirigibleViewPicksASlotAndDropsItsItemAtTheMarker()
        {
            TestWorld.Reset();
            InventoryUtil.Give(GameState.inventory, Constant.TIL_CERAMIC, 2);
            GameProcessor game = new GameProcessor(input, beeper);

            // E switches to the dirigible view. Up from slot 0 is expected to wrap to slot 15, and
            // down wraps back to slot 0, which holds the ceramic.
            TestWorld.Press(input, keys => keys.eKey = true, game.Process);
            TestWorld.Press(input, keys => keys.upKey = true, game.Process);
            Assert.Equal(15, GameState.currentInventorySlot);
            TestWorld.Press(input, keys => keys.downKey = true, game.Process);
            // D drops one ceramic at the marker over the airship's own tile, leaving 2 − 1 = 1.
            TestWorld.Press(input, keys => keys.dKey = true, game.Process);

            Assert.Equal((short)Constant.PERSPECTIVE.DIRIGIBLE, GameState.perspective);
            Assert.Equal(Constant.TIL_CERAMIC, GameState.onMap[TestWorld.X, TestWorld.Z]);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_CERAMIC));
        }

        [Fact]
        public void TownWalksIntoAHutAndOutAndLeaves()
        {
            TestWorld.Reset();
            GameUtil.AddEntity("Testton", TestWorld.X, TestWorld.Z, Constant.ENTITY_TOWN_NORMAL);
            GameProcessor game = new GameProcessor(input, beeper);
            TestWorld.Press(input, keys => keys.cKey = true, game.Process);

            // From -89, one left step reaches -90, where up enters object 0 and sets townX to 0
            // inside it. Down leaves again, restoring -90 and setting inObject back to -1.
            GameState.townX = -89;
            TestWorld.Press(input, keys => keys.leftKey = true, game.Process);
            TestWorld.Press(input, keys => keys.upKey = true, game.Process);
            Assert.Equal(0, GameState.inObject);
            Assert.Equal(0, GameState.townX);

            TestWorld.Press(input, keys => keys.downKey = true, game.Process);
            Assert.Equal(-1, GameState.inObject);
            Assert.Equal(-90, GameState.townX);

            // B leaves the town for the overhead view and sets inTown back to -1.
            TestWorld.Press(input, keys => keys.bKey = true, game.Process);
            Assert.Equal((short)Constant.PERSPECTIVE.OVERHEAD, GameState.perspective);
            Assert.Equal(-1, GameState.inTown);
        }

        [Fact]
        public void MapViewOpensWithPAndClosesWithO()
        {
            TestWorld.Reset();
            GameProcessor game = new GameProcessor(input, beeper);

            TestWorld.Press(input, keys => keys.pKey = true, game.Process);
            Assert.Equal((short)Constant.PERSPECTIVE.MAP, GameState.perspective);
            TestWorld.Press(input, keys => keys.oKey = true, game.Process);
            Assert.Equal((short)Constant.PERSPECTIVE.OVERHEAD, GameState.perspective);
        }
    }
}
