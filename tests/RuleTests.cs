/*
 * Checks one rule at a time through the same press-one-pass pattern as the play tests. The rules
 * cover how terminal keys become input flags, how inventory slots fill and empty, and which tiles
 * harvest, clear, build and drop accept or refuse, with which warning. They also cover town range,
 * machine power, readout and edge-arrow drawing, the limits of the town walk, and world generation
 * from a seed. Warnings are compared against ProgramState.text.GetText lookups rather than literal
 * strings. Every test starts from TestWorld.Reset except the two that need none: the
 * angle-and-arrow test resets after its angle checks, and the seed test builds its world with
 * WorldGenerator.Generate.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rules, branches and error paths that play rests on.
    /// </summary>
    public class RuleTests
    {
        private readonly Input input = new Input();
        private readonly Beeper beeper = new Beeper();

        /// <summary>
        /// Builds an overhead processor and presses N once, so callers start with manipulation on
        /// and the marker over the airship's tile at (X, Z).
        /// </summary>
        private OverheadProcessor StartManipulating()
        {
            OverheadProcessor overhead = new OverheadProcessor(input, beeper);
            TestWorld.Press(input, keys => keys.nKey = true, overhead.Process);
            return overhead;
        }

        [Fact]
        public void KeysFromTheTerminalSetTheirFieldsUntilReset()
        {
            // ConsoleKeyInfo takes shift, alt and control in that order. Up with control sets
            // ctrlUpKey and not upKey, plain down sets downKey, shifted OemPlus sets plusKey,
            // shifted 'Q' still sets qKey, and each of them sets anyKey.
            input.Press(new System.ConsoleKeyInfo('\0', System.ConsoleKey.UpArrow, false, false, true));
            input.Press(new System.ConsoleKeyInfo('\0', System.ConsoleKey.DownArrow, false, false, false));
            input.Press(new System.ConsoleKeyInfo('+', System.ConsoleKey.OemPlus, true, false, false));
            input.Press(new System.ConsoleKeyInfo('Q', System.ConsoleKey.Q, true, false, false));
            Assert.True(input.ctrlUpKey && input.downKey && input.plusKey && input.qKey && input.anyKey);
            Assert.False(input.upKey || input.ctrlDownKey);
            input.Reset();
            Assert.False(input.ctrlUpKey || input.downKey || input.plusKey || input.qKey || input.anyKey);
        }

        [Fact]
        public void InventoryAddsToTheSlotHoldingTheItemAndEmptiesSpentSlots()
        {
            TestWorld.Reset();
            // Each row is a slot: column 0 holds the item and column 1 its count.
            short[,] inventory = GameState.inventory;
            InventoryUtil.Give(inventory, Constant.TIL_CERAMIC);
            InventoryUtil.Give(inventory, Constant.TIL_WOOD, 3);
            // The second ceramic gift adds to slot 0 instead of opening a new slot (1 + 2 = 3),
            // and the wood stays in slot 1.
            InventoryUtil.Give(inventory, Constant.TIL_CERAMIC, 2);
            Assert.Equal(new short[] {Constant.TIL_CERAMIC, 3}, new[] {inventory[0, 0], inventory[0, 1]});

            // A second wood stack is placed by hand in slot 5, and GetAmount sums across slots: 3
            // + 2 = 5.
            inventory[5, 0] = Constant.TIL_WOOD;
            inventory[5, 1] = 2;
            Assert.Equal(5, InventoryUtil.GetAmount(inventory, Constant.TIL_WOOD));
            // Taking 4 is expected to empty slot 1 completely, clearing its item, and take the
            // last one from slot 5, leaving 5 − 4 = 1.
            InventoryUtil.Take(inventory, Constant.TIL_WOOD, 4);
            Assert.Equal(0, inventory[1, 0]);
            Assert.Equal(1, InventoryUtil.GetAmount(inventory, Constant.TIL_WOOD));

            // The new item goes to the first empty slot, which is slot 1 now that it has been
            // emptied.
            InventoryUtil.Give(inventory, Constant.TIL_GEMSTONE);
            Assert.Equal(Constant.TIL_GEMSTONE, inventory[1, 0]);
        }

        [Fact]
        public void HarvestAddsToTheSlotHoldingItsItemAndWarnsOnWhatItCannotTake()
        {
            TestWorld.Reset();
            InventoryUtil.Give(GameState.inventory, Constant.TIL_CERAMIC);
            InventoryUtil.Give(GameState.inventory, Constant.TIL_WOOD, 3);
            // The bush goes into slot 1, which already holds 3 wood: 3 + 5 = 8, and the message
            // ends with the amount taken, (x5).
            GameState.onMap[TestWorld.X, TestWorld.Z] = (short)Constant.ON_TILE.BUSH;
            OverheadProcessor overhead = StartManipulating();

            TestWorld.Press(input, keys => keys.hKey = true, overhead.Process);
            Assert.Equal(8, GameState.inventory[1, 1]);
            Assert.EndsWith("(x5)", ProgramState.message);

            // A poison tree is refused: the tile stays and a warning is set.
            GameState.onMap[TestWorld.X, TestWorld.Z] = Constant.TIL_POISON_TREE;
            TestWorld.Press(input, keys => keys.hKey = true, overhead.Process);
            Assert.Equal(Constant.TIL_POISON_TREE, GameState.onMap[TestWorld.X, TestWorld.Z]);
            Assert.NotNull(ProgramState.warning);

            GameState.onMap[TestWorld.X, TestWorld.Z] = Constant.TIL_GEMSTONE;
            TestWorld.Press(input, keys => keys.hKey = true, overhead.Process);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_GEMSTONE));
        }

        [Fact]
        public void ClearRemovesPoisonTreesAndMarkerStonesWithTheirEntity()
        {
            TestWorld.Reset();
            // Clearing a poison tree empties the on-layer tile and leaves soil on the ground.
            GameState.onMap[TestWorld.X, TestWorld.Z] = Constant.TIL_POISON_TREE;
            OverheadProcessor overhead = StartManipulating();
            TestWorld.Press(input, keys => keys.cKey = true, overhead.Process);
            Assert.Equal(0, GameState.onMap[TestWorld.X, TestWorld.Z]);
            Assert.Equal(Constant.TIL_SOIL, GameState.groundMap[TestWorld.X, TestWorld.Z]);

            // Adds two marker stones, the far one first at index 0. Clearing the near one's tile
            // removes only its entity, so the count drops to 1 and the far stone stays at index 0.
            GameUtil.AddEntity("Marker stone", TestWorld.X + 100, TestWorld.Z, Constant.ENTITY_MARKER);
            GameUtil.AddEntity("Marker stone", TestWorld.X, TestWorld.Z, Constant.ENTITY_MARKER);
            GameState.onMap[TestWorld.X, TestWorld.Z] = Constant.TIL_MARKER;
            TestWorld.Press(input, keys => keys.cKey = true, overhead.Process);
            Assert.Equal(1, GameState.entityCount);
            Assert.Equal(TestWorld.X + 100, GameState.entities[0].x);
        }

        [Fact]
        public void BuildNeedsResourcesClearGroundAFoundationOrWaterAndNoTownNearby()
        {
            // The ground is rock, option 5 is chosen and the inventory is empty. The first refusal
            // is for resources, so the cost is checked before whether the ground suits.
            TestWorld.Reset(Constant.TIL_ROCK);
            OverheadProcessor overhead = StartManipulating();
            GameState.buildOption = 5;

            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);
            Assert.Equal(ProgramState.text.GetText("warnResources"), ProgramState.warning);

            // With 40 wood, 2 gemstones and 7 ceramic the cost is met, and the refusal turns to
            // needing water.
            InventoryUtil.Give(GameState.inventory, Constant.TIL_WOOD, 40);
            InventoryUtil.Give(GameState.inventory, Constant.TIL_GEMSTONE, 2);
            InventoryUtil.Give(GameState.inventory, Constant.TIL_CERAMIC, 7);
            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);
            Assert.Equal(ProgramState.text.GetText("warnNeedsWater"), ProgramState.warning);

            // On shallow water option 5 places a watermill and spends 20 of the 40 wood. A second
            // build on the same tile is refused because the on-layer is taken.
            GameState.groundMap[TestWorld.X, TestWorld.Z] = Constant.TIL_SHALLOW_WATER;
            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);
            Assert.Equal(Constant.TIL_WATERMILL, GameState.onMap[TestWorld.X, TestWorld.Z]);
            Assert.Equal(20, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_WOOD));

            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);
            Assert.Equal(ProgramState.text.GetText("warnGroundNotClear"), ProgramState.warning);

            // With option 7, the tile one to the right is still rock and is refused as unsuitable.
            // Once it is sand, a marker stone is placed and a marker entity appears at index 0.
            GameState.buildOption = 7;
            TestWorld.Press(input, keys => keys.rightKey = true, overhead.Process);
            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);
            Assert.Equal(ProgramState.text.GetText("warnGroundNotSuitable"), ProgramState.warning);

            GameState.groundMap[TestWorld.X + 1, TestWorld.Z] = Constant.TIL_SAND;
            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);
            Assert.Equal(Constant.TIL_MARKER, GameState.onMap[TestWorld.X + 1, TestWorld.Z]);
            Assert.Equal(Constant.ENTITY_MARKER, GameState.entities[0].type);

            // The town at (X+9, Z+4) is 8 across and 3 down from the marker's new tile (X+1, Z+1),
            // inside town range. So nothing is placed, and markerOverTown holds 1, the town's
            // index after the marker stone.
            GameUtil.AddEntity("Testton", TestWorld.X + 9, TestWorld.Z + 4, Constant.ENTITY_TOWN_NORMAL);
            GameState.groundMap[TestWorld.X + 1, TestWorld.Z + 1] = Constant.TIL_SAND;
            TestWorld.Press(input, keys => keys.downKey = true, overhead.Process);
            TestWorld.Press(input, keys => keys.spaceKey = true, overhead.Process);
            Assert.Equal(0, GameState.onMap[TestWorld.X + 1, TestWorld.Z + 1]);
            Assert.Equal(1, GameState.markerOverTown);
        }

        [Fact]
        public void TownRangeReachesEightAcrossAndFourDownToTheNearestTown()
        {
            TestWorld.Reset();
            // Entity 0 is a marker stone, which the search passes over even at distance 0. Far is
            // index 1 and Near, a deserted town, is index 2.
            GameUtil.AddEntity("Marker stone", TestWorld.X, TestWorld.Z, Constant.ENTITY_MARKER);
            GameUtil.AddEntity("Far", TestWorld.X + 8, TestWorld.Z + 4, Constant.ENTITY_TOWN_NORMAL);
            GameUtil.AddEntity("Near", TestWorld.X - 3, TestWorld.Z, Constant.ENTITY_TOWN_DESERTED);

            // From (X, Z) both towns are in range, Far at exactly 8 across and 4 down, and the
            // nearer one, Near at 3 across, is chosen.
            Assert.Equal(2, GameUtil.GetNearestTownIndex(TestWorld.X, TestWorld.Z));
            // From (X+16, Z+8), Far is again 8 across and 4 down, while Near is 19 across.
            Assert.Equal(1, GameUtil.GetNearestTownIndex(TestWorld.X + 16, TestWorld.Z + 8));
            // Far is 9 across and Near 20 across, so both are out of range.
            Assert.Equal(-1, GameUtil.GetNearestTownIndex(TestWorld.X + 17, TestWorld.Z));
            // From (X-3, Z+5), Near is 0 across but 5 down and Far is 11 across, so no town
            // counts.
            Assert.Equal(-1, GameUtil.GetNearestTownIndex(TestWorld.X - 3, TestWorld.Z + 5));
        }

        [Fact]
        public void MachinesBlinkUnlessARunningMillIsWithinTwoTiles()
        {
            TestWorld.Reset();
            ProgramState.flash = false;
            // A picker at X+5 has only an off windmill 3 tiles away, and it draws at (45, 20) with
            // background 4 while flash is false.
            GameState.onMap[TestWorld.X + 5, TestWorld.Z] = Constant.TIL_PICKER;
            GameState.onMap[TestWorld.X + 8, TestWorld.Z] = Constant.TIL_OFF_WINDMILL;
            GeneralDrawUtil.Clear();
            new OverheadRenderer().Draw();
            Assert.Equal(4, GeneralDrawUtil.screen[45, 20].BackColour);

            // The watermill is 2 across and 2 down from the picker and powers it, but X+4 is 3
            // across and is not powered. Once powered, the picker no longer gets background 4.
            GameState.onMap[TestWorld.X + 7, TestWorld.Z + 2] = Constant.TIL_WATERMILL;
            Assert.True(GameUtil.TileIsPowered(TestWorld.X + 5, TestWorld.Z));
            Assert.False(GameUtil.TileIsPowered(TestWorld.X + 4, TestWorld.Z));
            GeneralDrawUtil.Clear();
            new OverheadRenderer().Draw();
            Assert.NotEqual(4, GeneralDrawUtil.screen[45, 20].BackColour);
        }

        [Fact]
        public void ReadoutUnfurlsFromTheMiddleOfTheTileName()
        {
            // Every tile is sand, so the readout names Sand. Level 1 shows its middle two letters,
            // an, and level 3 shows six characters, the name with a space on each side, so each
            // level adds one character per side.
            TestWorld.Reset(Constant.TIL_SAND);
            GameState.manipulate = true;
            GameState.showMarkerReadout = true;
            GameState.readoutUnfurlLevel = 1;
            GeneralDrawUtil.Clear();
            new OverheadRenderer().Draw();
            Assert.Contains("│an│", TestWorld.Row(1));

            GameState.readoutUnfurlLevel = 3;
            GeneralDrawUtil.Clear();
            new OverheadRenderer().Draw();
            Assert.Contains("│ Sand │", TestWorld.Row(1));
        }

        [Fact]
        public void MarkerStonesOffTheScreenGetAnArrowAtTheEdgeTowardThem()
        {
            // Offsets (0, -5), (-5, 0), (0, 5) and (5, 0) give 0, 90, 180 and 270 degrees, checked
            // to three decimal places.
            Assert.Equal(0, ProgramUtil.ATanFull(0, -5), 3);
            Assert.Equal(90, ProgramUtil.ATanFull(-5, 0), 3);
            Assert.Equal(180, ProgramUtil.ATanFull(0, 5), 3);
            Assert.Equal(270, ProgramUtil.ATanFull(5, 0), 3);

            TestWorld.Reset();
            // The stone 200 east is off screen and is expected to get an arrow at the right edge,
            // column 79 on the middle row. The stone 200 west and 200 north gets one in the
            // top-left corner, and the stone 10 east is on screen at (50, 20) and gets none.
            GameUtil.AddEntity("Marker stone", TestWorld.X + 200, TestWorld.Z, Constant.ENTITY_MARKER);
            GameUtil.AddEntity("Marker stone", TestWorld.X - 200, TestWorld.Z - 200, Constant.ENTITY_MARKER);
            GameUtil.AddEntity("Marker stone", TestWorld.X + 10, TestWorld.Z, Constant.ENTITY_MARKER);
            GeneralDrawUtil.Clear();
            new OverheadRenderer().Draw();
            Assert.Equal('→', GeneralDrawUtil.screen[79, 20].Character);
            Assert.Equal('↖', GeneralDrawUtil.screen[0, 0].Character);
            Assert.NotEqual('→', GeneralDrawUtil.screen[50, 20].Character);
        }

        [Fact]
        public void DropSinksInWaterBurnsOnLavaAndWarnsWhenItCannot()
        {
            TestWorld.Reset(Constant.TIL_SHALLOW_WATER);
            GameState.perspective = (short)Constant.PERSPECTIVE.DIRIGIBLE;
            GameProcessor game = new GameProcessor(input, beeper);

            // With nothing held, D only warns.
            TestWorld.Press(input, keys => keys.dKey = true, game.Process);
            Assert.Equal(ProgramState.text.GetText("warnNothingToDrop"), ProgramState.warning);

            InventoryUtil.Give(GameState.inventory, Constant.TIL_WOOD, 2);
            // On shallow water the dropped wood sinks and on lava it burns. The two drops take the
            // stack from 2 to 0, which empties slot 0.
            TestWorld.Press(input, keys => keys.dKey = true, game.Process);
            Assert.Equal("Wood sank.", ProgramState.message);

            GameState.groundMap[TestWorld.X, TestWorld.Z] = Constant.TIL_LAVA;
            TestWorld.Press(input, keys => keys.dKey = true, game.Process);
            Assert.Equal("Wood burned.", ProgramState.message);
            Assert.Equal(0, GameState.inventory[0, 0]);

            InventoryUtil.Give(GameState.inventory, Constant.TIL_WOOD);
            // A shell already on the tile blocks the drop with the ground-not-clear warning.
            GameState.onMap[TestWorld.X, TestWorld.Z] = Constant.TIL_SHELL;
            TestWorld.Press(input, keys => keys.dKey = true, game.Process);
            Assert.Equal(ProgramState.text.GetText("warnGroundNotClear"), ProgramState.warning);
        }

        [Fact]
        public void TheAirshipKeepsMovingInTheDirigibleView()
        {
            TestWorld.Reset();
            GameState.perspective = (short)Constant.PERSPECTIVE.DIRIGIBLE;
            GameState.playerVelocityX = 0.4f;
            // A single Process in the dirigible view is expected to add the 0.4 x velocity to
            // playerRealX once.
            new GameProcessor(input, beeper).Process();
            Assert.Equal(TestWorld.X + 0.4f, GameState.playerRealX);
        }

        [Fact]
        public void TownWalkStopsAtItsEndsAndABarrelFindsAtMostOnceInItsWait()
        {
            TestWorld.Reset();
            GameUtil.AddEntity("Testton", TestWorld.X, TestWorld.Z, Constant.ENTITY_TOWN_DESERTED);
            GameState.inTown = 0;
            GameState.perspective = (short)Constant.PERSPECTIVE.TOWN;
            GameProcessor game = new GameProcessor(input, beeper);

            // Four left presses from -158, one step each, would reach -162. The walk is expected
            // to stop at -160 with the avatar facing left.
            GameState.townX = -158;
            for (int i = 0; i < 4; i++)
            {
                TestWorld.Press(input, keys => keys.leftKey = true, game.Process);
            }
            Assert.Equal(-160, GameState.townX);
            Assert.True(GameState.playerAvatar.facingLeft);

            // At -100, space is pressed up to 400 times until findItemTicks is set to
            // FIND_ITEM_TICKS. The 100 presses after that must add nothing: slot 0 holds 1, slot 1
            // stays empty and the message is foundNothing.
            GameState.townX = -100;
            for (int i = 0; i < 400 && GameState.findItemTicks == 0; i++)
            {
                TestWorld.Press(input, keys => keys.spaceKey = true, game.Process);
            }
            Assert.Equal(Constant.FIND_ITEM_TICKS, GameState.findItemTicks);
            for (int i = 0; i < 100; i++)
            {
                TestWorld.Press(input, keys => keys.spaceKey = true, game.Process);
            }
            Assert.Equal(1, GameState.inventory[0, 1]);
            Assert.Equal(0, GameState.inventory[1, 0]);
            Assert.Equal(ProgramState.text.GetText("foundNothing"), ProgramState.message);
        }

        [Fact]
        public void TheTownViewLeavesForTheDirigibleAndMapViews()
        {
            TestWorld.Reset();
            GameUtil.AddEntity("Testton", TestWorld.X, TestWorld.Z, Constant.ENTITY_TOWN_NORMAL);
            GameProcessor game = new GameProcessor(input, beeper);
            GameState.inTown = 0;
            GameState.perspective = (short)Constant.PERSPECTIVE.TOWN;
            TestWorld.Press(input, keys => keys.eKey = true, game.Process);
            Assert.Equal((short)Constant.PERSPECTIVE.DIRIGIBLE, GameState.perspective);

            GameState.inTown = 0;
            GameState.perspective = (short)Constant.PERSPECTIVE.TOWN;
            // P from the town opens the map and also sets inTown back to -1.
            TestWorld.Press(input, keys => keys.pKey = true, game.Process);
            Assert.Equal((short)Constant.PERSPECTIVE.MAP, GameState.perspective);
            Assert.Equal(-1, GameState.inTown);
        }

        [Fact]
        public void PlayMakesAWorldOnlyWhenThereIsNone()
        {
            TestWorld.Reset();
            ProgramState.menuOption = Constant.MENU_PLAY;
            GameProcessor game = new GameProcessor(input, beeper);
            MenuProcessor menu = new MenuProcessor(input, beeper, game);
            TestWorld.Press(input, keys => keys.spaceKey = true, menu.Process);
            Assert.True(GameState.entityCount > 0);

            // A fresh world puts the airship over its first town, as the seed test checks. So
            // playerX still being 3 after choosing play again shows no new world was made.
            GameState.playerX = 3;
            TestWorld.Press(input, keys => keys.upKey = true, menu.Process);
            TestWorld.Press(input, keys => keys.downKey = true, menu.Process);
            TestWorld.Press(input, keys => keys.spaceKey = true, menu.Process);
            Assert.Equal(3, GameState.playerX);
        }

        [Fact]
        public void AWorldFromASeedIsRepeatableWithIslandsTreesCloudsAndTowns()
        {
            // Two worlds from seed 7 must match in ground tiles and number of entities.
            WorldGenerator.Generate(7);
            short[,] firstGround = (short[,])GameState.groundMap.Clone();
            int firstTowns = GameState.entityCount;
            WorldGenerator.Generate(7);
            Assert.Equal(firstGround, GameState.groundMap);
            Assert.Equal(firstTowns, GameState.entityCount);

            int[] grounds = new int[Constant.MAX_GROUND_TILES];
            int trees = 0;
            int clouds = 0;
            int shallowBesideDeep = 0;
            // x runs from 1 to WORLD_WIDTH - 2, so x + 1 in the shallow-beside-deep check stays
            // inside the map.
            for (int x = 1; x < Constant.WORLD_WIDTH - 1; x++)
            {
                for (int z = 0; z < Constant.WORLD_DEPTH; z++)
                {
                    grounds[GameState.groundMap[x, z]]++;
                    // Trees are the on-layer values from TIL_SAPPLING to TIL_POISON_TREE.
                    trees += GameState.onMap[x, z] >= Constant.TIL_SAPPLING && GameState.onMap[x, z] <= Constant.TIL_POISON_TREE ? 1 : 0;
                    clouds += GameState.airMap[x, z] == Constant.TIL_CLOUD ? 1 : 0;
                    if (GameState.groundMap[x, z] == Constant.TIL_SHALLOW_WATER && GameState.groundMap[x + 1, z] == Constant.TIL_DEEP_SEA)
                    {
                        shallowBesideDeep++;
                    }
                }
            }
            Assert.All(new[] {Constant.TIL_DEEP_SEA, Constant.TIL_SAND, Constant.TIL_SOIL, Constant.TIL_ROCK}, tile => Assert.True(grounds[tile] > 0));
            Assert.True(trees > 0 && clouds > 0 && shallowBesideDeep > 0);

            // Entity 0 is expected to be a town on soil with the airship placed over it, at height
            // 2 or more and not moving.
            Entity town = GameState.entities[0];
            Assert.Equal(Constant.TIL_SOIL, GameState.groundMap[town.x, town.z]);
            Assert.Equal((town.x, town.z), (GameState.playerX, GameState.playerZ));
            Assert.True(GameState.playerY >= 2 && !GameUtil.PlayerIsMoving());
        }
    }
}
