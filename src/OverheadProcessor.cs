/*
 * Runs one input and simulation pass of the overhead view. The n key toggles between flying the
 * dirigible and manipulating tiles with an on-screen marker. In manipulation mode the marker's
 * world tile can be harvested, cleared, built on or toggled. A set of millisecond timestamps,
 * compared against the current time each pass, paces player movement, the marker readout
 * animation, and the spawning and drifting of waves. Every world position is derived from the
 * player position plus a screen offset from mid-screen, and all map state lives in the shared
 * GameState arrays.
 */
namespace Game
{
    internal class OverheadProcessor
    {
        /// <summary>
        /// A single generator shared by all instances drives harvest bonus drops and random wave
        /// spawn positions.
        /// </summary>
        private static readonly System.Random random;

        /// <summary>
        /// Each timestamp records when its action last ran. An action runs again once the current
        /// time reaches the timestamp plus its tick constant.
        /// </summary>
        private long lastPlayerMovementTime;
        private long lastMarkerMovementTime;
        private long lastMarkerReadoutUnfurlTime;
        private long lastWaveCheckTime;
        private long lastWaveProcessTime;
        private Beeper beeper;
        private Input input;

        static OverheadProcessor()
        {
            random = new System.Random();
        }

        public OverheadProcessor(Input input, Beeper beeper)
        {
            this.input = input;
            this.beeper = beeper;
        }

        public void Process()
        {
            // One time reading is taken per pass and passed down, so every timer in this pass
            // compares against the same instant.
            long currentTime = ProgramUtil.GetMillis();
            // Toggling mode hides the readout, restarts the idle timer and recentres the marker.
            // The beep reflects the state being left: the message beep when leaving manipulation,
            // the acknowledge beep when entering it.
            if (input.nKey)
            {
                if (GameState.manipulate)
                {
                    beeper.BeepMessage();
                }
                else
                {
                    beeper.BeepAcknowledge();
                }
                GameState.manipulate = !GameState.manipulate;
                GameState.showMarkerReadout = false;
                this.lastMarkerMovementTime = currentTime;

                GameState.markerX = ProgramState.midScreenX;
                GameState.markerZ = ProgramState.midScreenY;
            }
            // Flying input and manipulation input are exclusive, so the arrow keys either steer
            // the dirigible or move the marker, never both.
            if (GameState.manipulate)
            {
                ProcessManipulation(currentTime);
            }
            else
            {
                ProcessFlying();
            }
            // General keys and timers run in both modes, so movement, readout and waves keep
            // updating while tiles are being manipulated.
            ProcessGeneral();
            ProcessTimers(currentTime);
        }

        /// <summary>
        /// Reads the marker keys, cycles the build menu selection, and then applies the tile
        /// actions at the marker's world position.
        /// </summary>
        private void ProcessManipulation(long currentTime)
        {
            // Each arrow key moves the marker one cell and is clamped to the screen, so markerX
            // stays in 0..screenWidth-1 and markerZ in 0..screenHeight-1. Any actual move restarts
            // the readout idle timer and hides the readout.
            if (input.leftKey)
            {
                if (GameState.markerX > 0)
                {
                    GameState.markerX--;
                    lastMarkerMovementTime = currentTime;
                    GameState.showMarkerReadout = false;
                }
            }

            if (input.rightKey)
            {
                if (GameState.markerX < ProgramState.screenWidth - 1)
                {
                    GameState.markerX++;
                    lastMarkerMovementTime = currentTime;
                    GameState.showMarkerReadout = false;
                }
            }

            if (input.upKey)
            {
                if (GameState.markerZ > 0)
                {
                    GameState.markerZ--;
                    lastMarkerMovementTime = currentTime;
                    GameState.showMarkerReadout = false;
                }
            }

            if (input.downKey)
            {
                if (GameState.markerZ < ProgramState.screenHeight - 1)
                {
                    GameState.markerZ++;
                    lastMarkerMovementTime = currentTime;
                    GameState.showMarkerReadout = false;
                }
            }

            // Ctrl+down and Ctrl+up step through BUILD_MENU with wraparound. Stepping down from
            // the last entry gives 0, and stepping up from 0 gives Length - 1, so buildOption
            // always indexes BUILD_MENU safely.
            if (input.ctrlDownKey)
            {
                if (GameState.buildOption < Constant.BUILD_MENU.Length - 1)
                {
                    GameState.buildOption++;
                }
                else
                {
                    GameState.buildOption = 0;
                }
            }

            if (input.ctrlUpKey)
            {
                if (GameState.buildOption > 0)
                {
                    GameState.buildOption--;
                }
                else
                {
                    GameState.buildOption = (short)(Constant.BUILD_MENU.Length - 1);
                }
            }

            // The marker's screen offset from mid-screen is added to the player position. With
            // playerX 100, markerX 42 and midScreenX 40, overheadX is 102.
            int overheadX = GameState.playerX + GameState.markerX - ProgramState.midScreenX;
            int overheadZ = GameState.playerZ + GameState.markerZ - ProgramState.midScreenY;

            // The nearest town is looked up before the range check, so markerOverTown is refreshed
            // even when the marker points past the map edge.
            GameState.markerOverTown = GameUtil.GetNearestTownIndex(overheadX, overheadZ);

            // Marker positions past the edge of the map are ignored so the map arrays are never
            // indexed out of range.
            if (overheadX < 0 || overheadX >= Constant.WORLD_WIDTH || overheadZ < 0 || overheadZ >= Constant.WORLD_DEPTH)
            {
                return;
            }

            // Harvest, clear and build are only possible away from towns, where the index is -1.
            // Toggling lamps and buoys is allowed anywhere inside the map.
            if (GameState.markerOverTown == -1)
            {
                if (input.hKey)
                {
                    Harvest(overheadX, overheadZ);
                }
                if (input.cKey)
                {
                    Clear(overheadX, overheadZ);
                }
                if (input.spaceKey)
                {
                    Build(overheadX, overheadZ, Constant.BUILD_MENU[GameState.buildOption]);
                }
            }

            if (input.oKey)
            {
                ToggleTile(overheadX, overheadZ);
            }
        }

        /// <summary>
        /// Harvesting gives fixed yields per tile type, with a bonus drop on a random roll.
        /// random.Next(n) == 0 succeeds with chance 1 in n, so pines roll 1 in 6, deciduous trees 1
        /// in 16, and young trees and small trees 1 in 4.
        /// </summary>
        private void Harvest(int x, int z)
        {
            switch (GameState.onMap[x, z])
            {
                case (short)Constant.ON_TILE.HIGH_PINE_TREE:
                case (short)Constant.ON_TILE.PINE_TREE:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.TREE) + " (x2)");
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.TREE, 2);
                    if (random.Next(6) == 0)
                    {
                        GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.APPLE));
                        InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.APPLE, 1);
                    }
                    // Mature trees and bushes are removed entirely. The young trees and the small
                    // tree below are replaced by a smaller growth stage or a stump instead.
                    GameState.onMap[x, z] = 0;
                    break;
                case (short)Constant.ON_TILE.TALL_PINE_TREE:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.TREE) + " (x3)");
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.TREE, 3);
                    if (random.Next(6) == 0)
                    {
                        GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.APPLE));
                        InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.APPLE, 2);
                    }
                    GameState.onMap[x, z] = 0;
                    break;
                case (short)Constant.ON_TILE.DECIDUOUS_TREE:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.TREE));
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.TREE, 1);
                    if (random.Next(16) == 0)
                    {
                        GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.BERRIES));
                        InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.BERRIES, 1);
                    }
                    GameState.onMap[x, z] = 0;
                    break;
                case (short)Constant.ON_TILE.YOUNG_PINE_TREE:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.PINE_CONE));
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.PINE_CONE, 1);
                    if (random.Next(4) == 0)
                    {
                        GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.LOG));
                        InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.LOG, 1);
                    }
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.SAPLING;
                    break;
                case (short)Constant.ON_TILE.YOUNG_DECIDUOUS_TREE:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.ACORN));
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.ACORN, 1);
                    if (random.Next(4) == 0)
                    {
                        GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.OAK));
                        InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.OAK, 1);
                    }
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.YOUNG_OAK;
                    break;
                case (short)Constant.ON_TILE.YOUNG_TREE:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.SEED));
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.SEED, 1);
                    if (random.Next(4) == 0)
                    {
                        GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.STICK));
                        InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.STICK, 1);
                    }
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.SEEDLING;
                    break;
                case (short)Constant.ON_TILE.SMALL_TREE:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.WOOD));
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.WOOD, 4);
                    if (random.Next(4) == 0)
                    {
                        GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.STRAW));
                        InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.STRAW, 1);
                    }
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.TREE_STUMP_SMALL;
                    break;
                // A bush always yields five branches and has no bonus roll.
                case (short)Constant.ON_TILE.BUSH:
                    beeper.BeepAcknowledge();
                    GameUtil.SetMessage(ProgramState.text.GetText("harvested") + ProgramState.text.GetOnTileName((short)Constant.ON_TILE.BRANCH) + " (x5)");
                    InventoryUtil.Give(GameState.inventory, (short)Constant.ON_TILE.BRANCH, 5);
                    GameState.onMap[x, z] = 0;
                    break;
                // Any other tile counts as a loose resource if GameUtil says so; it is picked up
                // as exactly one unit and the tile is emptied. Anything else is refused with a
                // warning and left unchanged.
                default:
                    if (GameUtil.TileIsResource(GameState.onMap[x, z]))
                    {
                        beeper.BeepAcknowledge();

                        GameUtil.SetMessage(ProgramState.text.GetText("pickedUp") + ProgramState.text.GetOnTileName(GameState.onMap[x, z]));

                        InventoryUtil.Give(GameState.inventory, GameState.onMap[x, z], 1);

                        GameState.onMap[x, z] = 0;
                    }
                    else
                    {
                        beeper.BeepError();
                        GameUtil.SetWarning(ProgramState.text.GetText("warnHarvest"));
                    }
                    break;                
            }
        }

        /// <summary>
        /// Clearing an empty tile wears the ground down one step. Dirt path becomes dirt, sand path
        /// becomes dirt path, and leaves and sand become dirt. Scorch and any ground type not
        /// listed stay as they are, with no beep.
        /// </summary>
        private void Clear(int x, int z)
        {
            if (GameState.onMap[x, z] == 0)
            {
                switch (GameState.groundMap[x, z])
                {
                    case (short)Constant.GROUND_TILE.SCORCH:
                        break;
                    case (short)Constant.GROUND_TILE.DIRT_PATH:
                        beeper.BeepAcknowledge();
                        GameState.groundMap[x, z] = (short)Constant.GROUND_TILE.DIRT;
                        break;
                    case (short)Constant.GROUND_TILE.SAND_PATH:
                        beeper.BeepAcknowledge();
                        GameState.groundMap[x, z] = (short)Constant.GROUND_TILE.DIRT_PATH;
                        break;
                    case (short)Constant.GROUND_TILE.LEAVES:
                        beeper.BeepAcknowledge();
                        GameState.groundMap[x, z] = (short)Constant.GROUND_TILE.DIRT;
                        break;
                    case (short)Constant.GROUND_TILE.SAND:
                        beeper.BeepAcknowledge();
                        GameState.groundMap[x, z] = (short)Constant.GROUND_TILE.DIRT;
                        break;
                }
            }
            else
            {
                // Clearing an occupied tile removes whatever is on it. A marker stone also has a
                // linked entity, which is removed first so no entity is left at an empty tile.
                if (GameState.onMap[x, z] == (short)Constant.ON_TILE.MARKER_STONE)
                {
                    GameUtil.RemoveEntity(x, z);
                }
                beeper.BeepAcknowledge();
                GameState.onMap[x, z] = 0;
            }
        }

        /// <summary>
        /// Outside dev mode, every required resource is checked before any is taken, so a build
        /// that fails on a later resource consumes nothing. The placement checks also run before
        /// the Take loop, so a refused site keeps the resources too.
        /// </summary>
        private void Build(int x, int z, BuildTemplate buildTemplate)
        {
            if (!ProgramState.devMode)
            {
                for (int i = 0; i < buildTemplate.resources.GetLength(0); i++)
                {
                    int resourceAmount = InventoryUtil.GetAmount(GameState.inventory, buildTemplate.resources[i, 0]);
                    int resourceAmountRequired = buildTemplate.resources[i, 1];
                    if (resourceAmount < resourceAmountRequired)
                    {
                        beeper.BeepError();
                        GameUtil.SetWarning(ProgramState.text.GetText("warnResources"));
                        return;
                    }
                }
            }

            if (GameState.onMap[x, z] != 0)
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("warnGroundNotClear"));
                return;
            }
            // A buoy needs plain water, so deep water is rejected. Every other template needs
            // ground that GameUtil reports as a foundation.
            if (buildTemplate.onTile == (short)Constant.ON_TILE.BUOY_OFF)
            {
                if (GameState.groundMap[x, z] != (short)Constant.GROUND_TILE.WATER)
                {
                    beeper.BeepError();
                    GameUtil.SetWarning(ProgramState.text.GetText("warnNeedsWater"));
                    return;
                }
            }
            else if (!GameUtil.TileIsFoundation(GameState.groundMap[x, z]))
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("warnGroundNotSuitable"));
                return;
            }

            // Resources are taken only after every check has passed, using the amounts listed in
            // column 1 of the template's resource table.
            for (int i = 0; i < buildTemplate.resources.GetLength(0); i++)
            {
                InventoryUtil.Take(GameState.inventory, buildTemplate.resources[i, 0], buildTemplate.resources[i, 1]);
            }

            // A template value of INVALID means that layer is left unchanged. A template can set
            // the ground, the on-tile, or both.
            if (buildTemplate.groundTile != Constant.INVALID)
            {
                beeper.BeepAcknowledge();

                GameUtil.SetMessage(ProgramState.text.GetText("placed") + ProgramState.text.GetGroundTileName(buildTemplate.groundTile));

                GameState.groundMap[x, z] = buildTemplate.groundTile;
            }

            if (buildTemplate.onTile != Constant.INVALID)
            {
                beeper.BeepAcknowledge();

                GameUtil.SetMessage(ProgramState.text.GetText("placed") + ProgramState.text.GetOnTileName(buildTemplate.onTile));

                GameState.onMap[x, z] = buildTemplate.onTile;
            }

            // A marker stone gets an entity at the same coordinates, and Clear removes that entity
            // again when the stone is cleared.
            if (buildTemplate.onTile == (short)Constant.ON_TILE.MARKER_STONE)
            {
                GameUtil.AddEntity("Marker stone", x, z, Constant.ENTITY_MARKER);
            }
        }

        /// <summary>
        /// Only lamps and buoys switch between their on and off tiles. Switching on gives the
        /// message beep, switching off the acknowledge beep, and any other tile is ignored
        /// silently.
        /// </summary>
        private void ToggleTile(int x, int z)
        {
            switch (GameState.onMap[x, z])
            {
                case (short)Constant.ON_TILE.LAMP_OFF:
                    beeper.BeepMessage();
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.LAMP_ON;
                    break;
                case (short)Constant.ON_TILE.LAMP_ON:
                    beeper.BeepAcknowledge();
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.LAMP_OFF;
                    break;
                case (short)Constant.ON_TILE.BUOY_OFF:
                    beeper.BeepMessage();
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.BUOY_ON;
                    break;
                case (short)Constant.ON_TILE.BUOY_ON:
                    beeper.BeepAcknowledge();
                    GameState.onMap[x, z] = (short)Constant.ON_TILE.BUOY_OFF;
                    break;
            }
        }

        /// <summary>
        /// Arrow keys and plus/minus change velocity rather than position. The actual move happens
        /// in ProcessPlayerMovement on the movement timer.
        /// </summary>
        private void ProcessFlying()
        {
            // Horizontal steering only works at or above MIN_FLIGHT_HEIGHT, while vertical trim is
            // always available so the dirigible can climb from the ground.
            if (GameState.playerY >= Constant.MIN_FLIGHT_HEIGHT)
            {
                // A trim step is applied only if the result stays within the maximum. A step that
                // would overshoot is refused rather than clamped, so velocity can stop just short
                // of the limit.
                if (input.leftKey && (GameState.playerVelocityX - Constant.BLIMP_VELOCITY_HORIZONTAL_TRIM >= -Constant.MAX_HORIZONTAL_VELOCITY))
                {
                    GameState.playerVelocityX -= Constant.BLIMP_VELOCITY_HORIZONTAL_TRIM;
                }
                if (input.rightKey && (GameState.playerVelocityX + Constant.BLIMP_VELOCITY_HORIZONTAL_TRIM <= Constant.MAX_HORIZONTAL_VELOCITY))
                {
                    GameState.playerVelocityX += Constant.BLIMP_VELOCITY_HORIZONTAL_TRIM;
                }

                if (input.upKey && (GameState.playerVelocityZ - Constant.BLIMP_VELOCITY_LONGITUDINAL_TRIM >= -Constant.MAX_LONGITUDINAL_VELOCITY))
                {
                    GameState.playerVelocityZ -= Constant.BLIMP_VELOCITY_LONGITUDINAL_TRIM;
                }
                if (input.downKey && (GameState.playerVelocityZ + Constant.BLIMP_VELOCITY_LONGITUDINAL_TRIM <= Constant.MAX_LONGITUDINAL_VELOCITY))
                {
                    GameState.playerVelocityZ += Constant.BLIMP_VELOCITY_LONGITUDINAL_TRIM;
                }

            }
            if (input.plusKey && (GameState.playerVelocityY + Constant.BLIMP_VELOCITY_VERTICAL_TRIM <= Constant.MAX_VERTICAL_VELOCITY))
            {
                GameState.playerVelocityY += Constant.BLIMP_VELOCITY_VERTICAL_TRIM;
            }
            if (input.minusKey && (GameState.playerVelocityY - Constant.BLIMP_VELOCITY_VERTICAL_TRIM >= -Constant.MAX_VERTICAL_VELOCITY))
            {
                GameState.playerVelocityY -= Constant.BLIMP_VELOCITY_VERTICAL_TRIM;
            }

            // Entering a town needs a town under the dirigible, as hoveringOverTown > -1, and the
            // dirigible must be stationary. The town index is copied to inTown before the
            // perspective changes.
            if (input.cKey && GameState.hoveringOverTown > -1 && !GameUtil.PlayerIsMoving())
            {
                beeper.BeepAcknowledge();
                GameState.inTown = GameState.hoveringOverTown;
                GameState.perspective = (short)Constant.PERSPECTIVE.TOWN;
            }
        }

        /// <summary>
        /// These keys only change the perspective value. The o key re-selects the overhead view
        /// this processor already serves.
        /// </summary>
        private void ProcessGeneral()
        {
            if (input.oKey)
            {
                beeper.BeepAcknowledge();
                GameState.perspective = (short)Constant.PERSPECTIVE.OVERHEAD;
            }
            if (input.eKey)
            {
                beeper.BeepAcknowledge();
                GameState.perspective = (short)Constant.PERSPECTIVE.DIRIGIBLE;
            }
            if (input.pKey)
            {
                beeper.BeepAcknowledge();
                GameState.perspective = (short)Constant.PERSPECTIVE.MAP;
            }
        }

        /// <summary>
        /// Movement runs first, so the readout check sees whether this pass's move left the player
        /// still moving.
        /// </summary>
        private void ProcessTimers(long currentTime)
        {
            ProcessMovementTimer(currentTime);
            // The readout appears once the marker has been idle for MARKER_READOUT_TICK and the
            // player is stationary. It then unfurls one level per MARKER_READOUT_UNFURL_TICK up to
            // 255, and any movement resets the level to 0.
            if (currentTime >= lastMarkerMovementTime + Constant.MARKER_READOUT_TICK && !GameUtil.PlayerIsMoving())
            {
                GameState.showMarkerReadout = true;
                if (currentTime > lastMarkerReadoutUnfurlTime + Constant.MARKER_READOUT_UNFURL_TICK)
                {
                    if (GameState.readoutUnfurlLevel < 255)
                    {
                        GameState.readoutUnfurlLevel++;
                    }

                    lastMarkerReadoutUnfurlTime = currentTime;
                }
            }
            else
            {
                GameState.readoutUnfurlLevel = 0;
            }

            // Every WAVE_SPAWN_TICK, WAVE_SPAWN_CHANCES random on-screen cells are tried as wave
            // origins, and most fail the shore pattern test and do nothing.
            if (currentTime >= this.lastWaveCheckTime + Constant.WAVE_SPAWN_TICK)
            {
                for (int i = 0; i < Constant.WAVE_SPAWN_CHANCES; i++)
                {
                    int randomX = random.Next(ProgramState.screenWidth);
                    int randomY = random.Next(ProgramState.screenHeight);
                    SpawnWave(randomX, randomY);
                }
                lastWaveCheckTime = currentTime;
            }
            // Waves advance one cell per WAVE_PROCESS_TICK, on a separate timer from spawning.
            if (currentTime >= this.lastWaveProcessTime + Constant.WAVE_PROCESS_TICK)
            {
                ProcessWaves();
                lastWaveProcessTime = currentTime;
            }
        }

        /// <summary>
        /// Moves the player only when PLAYER_MOVEMENT_TICK has passed since the last move, so
        /// movement speed does not depend on how often Process is called.
        /// </summary>
        public void ProcessMovementTimer(long currentTime)
        {
            if (currentTime >= lastPlayerMovementTime + Constant.PLAYER_MOVEMENT_TICK)
            {
                ProcessPlayerMovement();
                lastPlayerMovementTime = currentTime;
            }
        }

        /// <summary>
        /// Takes screen coordinates, not world ones, so the recursive calls below can shift by one
        /// screen cell and be converted again.
        /// </summary>
        private void SpawnWave(int x, int z)
        {
            int originX = GameState.playerX + x - ProgramState.midScreenX;
            int originZ = GameState.playerZ + z - ProgramState.midScreenY;
            // Border cells are rejected with <= and >=, so the ±1 neighbour reads below are always
            // inside the map arrays.
            if (originX <= 0 || originX >= Constant.WORLD_WIDTH - 1 || originZ <= 0 || originZ >= Constant.WORLD_DEPTH - 1)
            {
                return;
            }

            // A wave starts on a water tile whose two neighbours along one axis are also water,
            // with a full row of three deep-water tiles beside it. Deep water at x+1 gives
            // WEST_IN, at x-1 EAST_IN, at z+1 NORTH_IN, and at z-1 SOUTH_IN.
            if (GameState.groundMap[originX, originZ] == (short)Constant.GROUND_TILE.WATER
                && GameState.groundMap[originX, originZ - 1] == (short)Constant.GROUND_TILE.WATER
                && GameState.groundMap[originX, originZ + 1] == (short)Constant.GROUND_TILE.WATER)
            {
                if (GameState.groundMap[originX + 1, originZ] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX + 1, originZ - 1] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX + 1, originZ + 1] == (short)Constant.GROUND_TILE.DEEP_WATER)
                {
                    GameState.waveMap[originX, originZ] = (short)Constant.WAVE_TILE.WEST_IN;
                    // The adjacent cell is tested with the same rules, so a matching stretch of
                    // shoreline gets a wave front wider than one tile.
                    SpawnWave(x, z - 1); // Spawn adjacent wave for large wave side.
                    return;
                }
                else if (GameState.groundMap[originX - 1, originZ] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX - 1, originZ - 1] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX - 1, originZ + 1] == (short)Constant.GROUND_TILE.DEEP_WATER)
                {
                    GameState.waveMap[originX, originZ] = (short)Constant.WAVE_TILE.EAST_IN;
                    SpawnWave(x, z + 1); // Spawn adjacent wave for large wave side.
                    return;
                }
            }
            else if (GameState.groundMap[originX, originZ] == (short)Constant.GROUND_TILE.WATER
                && GameState.groundMap[originX - 1, originZ] == (short)Constant.GROUND_TILE.WATER
                && GameState.groundMap[originX + 1, originZ] == (short)Constant.GROUND_TILE.WATER)
            {
                if (GameState.groundMap[originX, originZ + 1] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX - 1, originZ + 1] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX + 1, originZ + 1] == (short)Constant.GROUND_TILE.DEEP_WATER)
                {
                    GameState.waveMap[originX, originZ] = (short)Constant.WAVE_TILE.NORTH_IN;
                    SpawnWave(x + 1, z); // Spawn adjacent wave for large wave side.
                    return;
                }
                else if (GameState.groundMap[originX, originZ - 1] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX - 1, originZ - 1] == (short)Constant.GROUND_TILE.DEEP_WATER
                    && GameState.groundMap[originX + 1, originZ - 1] == (short)Constant.GROUND_TILE.DEEP_WATER)
                {
                    GameState.waveMap[originX, originZ] = (short)Constant.WAVE_TILE.SOUTH_IN;
                    SpawnWave(x - 1, z); // Spawn adjacent wave for large wave side.
                    return;
                }
            }
        }

        /// <summary>
        /// Moves every on-screen wave one cell in its direction and erases waves that are no longer
        /// on water. Waves moving toward lower coordinates are handled in a forward pass, and waves
        /// moving toward higher ones in a reverse pass.
        /// </summary>
        private void ProcessWaves()
        {
            // The forward pass moves north and west waves to z-1 or x-1, cells this pass has
            // already visited, so a wave moves only once per call. Moving them in the reverse pass
            // would let the same wave be picked up again and carried to the screen edge in one
            // call.
            for (int x = 0; x < ProgramState.screenWidth; x++)
            {
                for (int z = 0; z < ProgramState.screenHeight; z++)
                {
                    int thisX = GameState.playerX + x - ProgramState.midScreenX;
                    int thisZ = GameState.playerZ + z - ProgramState.midScreenY;
                    if (thisX < 0 || thisX >= Constant.WORLD_WIDTH || thisZ < 0 || thisZ >= Constant.WORLD_DEPTH)
                    {
                        continue;
                    }

                    if (GameState.groundMap[thisX, thisZ] == (short)Constant.GROUND_TILE.WATER)
                    {
                        switch (GameState.waveMap[thisX, thisZ])
                        {
                            case (short)Constant.WAVE_TILE.NONE:
                                // Here continue skips to the next cell of the loop. East and south
                                // waves are not matched in this pass and stay for the reverse
                                // pass.
                                continue;
                            case (short)Constant.WAVE_TILE.NORTH_IN:
                                // At row 0 there is no cell to move into, so the wave is simply
                                // removed.
                                if (thisZ > 0)
                                {
                                    GameState.waveMap[thisX, thisZ - 1] = GameState.waveMap[thisX, thisZ];
                                }
                                GameState.waveMap[thisX, thisZ] = (short)Constant.WAVE_TILE.NONE;
                                break;
                            case (short)Constant.WAVE_TILE.WEST_IN:
                                if (thisX > 0)
                                {
                                    GameState.waveMap[thisX - 1, thisZ] = GameState.waveMap[thisX, thisZ];
                                }
                                GameState.waveMap[thisX, thisZ] = (short)Constant.WAVE_TILE.NONE;
                                break;
                        }
                    }
                    else
                    {
                        // Clearing wave tiles on land removes waves that have drifted out of the
                        // water. A wave moved onto land is erased when its cell is visited.
                        GameState.waveMap[thisX, thisZ] = (short)Constant.WAVE_TILE.NONE;
                    }
                }
            }

            // The reverse pass moves south and east waves to z+1 or x+1, again into cells already
            // visited, for the same single-step reason.
            for (int x = ProgramState.screenWidth - 1; x >= 0; x--)
            {
                for (int z = ProgramState.screenHeight - 1; z >= 0; z--)
                {
                    int thisX = GameState.playerX + x - ProgramState.midScreenX;
                    int thisZ = GameState.playerZ + z - ProgramState.midScreenY;
                    if (thisX < 0 || thisX >= Constant.WORLD_WIDTH || thisZ < 0 || thisZ >= Constant.WORLD_DEPTH)
                    {
                        continue;
                    }

                    if (GameState.groundMap[thisX, thisZ] == (short)Constant.GROUND_TILE.WATER)
                    {
                        switch (GameState.waveMap[thisX, thisZ])
                        {
                            case (short)Constant.WAVE_TILE.NONE:
                                continue;
                            case (short)Constant.WAVE_TILE.SOUTH_IN:
                                if (thisZ < Constant.WORLD_DEPTH - 1)
                                {
                                    GameState.waveMap[thisX, thisZ + 1] = GameState.waveMap[thisX, thisZ];
                                }
                                GameState.waveMap[thisX, thisZ] = (short)Constant.WAVE_TILE.NONE;
                                break;
                            case (short)Constant.WAVE_TILE.EAST_IN:
                                if (thisX < Constant.WORLD_WIDTH - 1)
                                {
                                    GameState.waveMap[thisX + 1, thisZ] = GameState.waveMap[thisX, thisZ];
                                }
                                GameState.waveMap[thisX, thisZ] = (short)Constant.WAVE_TILE.NONE;
                                break;
                        }
                    }
                    else
                    {
                        GameState.waveMap[thisX, thisZ] = (short)Constant.WAVE_TILE.NONE;
                    }
                }
            }
        }

        /// <summary>
        /// Applies velocity to the real-valued position and keeps each axis inside the world. The
        /// integer tile position is the truncated real position.
        /// </summary>
        private void ProcessPlayerMovement()
        {
            // Velocities between -0.1 and 0.1 are snapped to zero, so tiny leftover values stop
            // the player instead of drifting. With playerVelocityX 0.05, it becomes 0.
            if (GameState.playerVelocityX < 0.1f && GameState.playerVelocityX > -0.1f)
            {
                GameState.playerVelocityX = 0;
            }
            if (GameState.playerVelocityY < 0.1f && GameState.playerVelocityY > -0.1f)
            {
                GameState.playerVelocityY = 0;
            }
            if (GameState.playerVelocityZ < 0.1f && GameState.playerVelocityZ > -0.1f)
            {
                GameState.playerVelocityZ = 0;
            }

            float thisRealX = GameState.playerRealX;
            float thisRealY = GameState.playerRealY + GameState.playerVelocityY;
            float thisRealZ = GameState.playerRealZ;

            // This uses playerY from before the update, so the height check reflects where the
            // player started this step.
            if (GameState.playerY >= Constant.MIN_FLIGHT_HEIGHT)
            {
                thisRealX += GameState.playerVelocityX;
                thisRealZ += GameState.playerVelocityZ;
            }

            // The (int) cast truncates toward zero, so a real coordinate between -1 and 0 gives 0
            // and passes the range checks below.
            int thisX = (int)thisRealX;
            int thisY = (int)thisRealY;
            int thisZ = (int)thisRealZ;

            // Each axis is bounded separately. An out-of-range axis keeps its old position and has
            // its velocity zeroed, while the other axes still move.
            if (thisX >= 0 && thisX < Constant.WORLD_WIDTH)
            {
                GameState.playerRealX = thisRealX;
                GameState.playerX = thisX;
            }
            else
            {
                GameState.playerVelocityX = 0;
            }

            if (thisY >= 0 && thisY < Constant.WORLD_HEIGHT)
            {
                GameState.playerRealY = thisRealY;
                GameState.playerY = thisY;
            }
            else
            {
                GameState.playerVelocityY = 0;
            }

            if (thisZ >= 0 && thisZ < Constant.WORLD_DEPTH)
            {
                GameState.playerRealZ = thisRealZ;
                GameState.playerZ = thisZ;
            }
            else
            {
                GameState.playerVelocityZ = 0;
            }

            // lastMovementX keeps the last clear horizontal direction. It is unchanged while
            // velocity is inside the ±0.1 band, so stopping does not reset it.
            if (GameState.playerVelocityX >= 0.1f)
            {
                GameState.lastMovementX = 1;
            }
            if (GameState.playerVelocityX <= -0.1f)
            {
                GameState.lastMovementX = -1;
            }
        }
    }
}
