/*
 * Holds the game as static fields that processors and renderers read and write directly: four tile
 * layers of WORLD_WIDTH by WORLD_DEPTH indexed [x, z], the inventory, the entity list, and player,
 * marker and town-view state. The static constructor calls Reset, so the fields are set before
 * first use.
 */
using System;

namespace Game
{
    /// <summary>
    /// The world and the player in it. Reset() empties it for a new world.
    /// </summary>
    internal static class GameState
    {
        /// <summary>
        /// Reset zeroes these in place rather than making new arrays.
        /// </summary>
        public static short[,] groundMap = new short[Constant.WORLD_WIDTH, Constant.WORLD_DEPTH];
        public static short[,] onMap = new short[Constant.WORLD_WIDTH, Constant.WORLD_DEPTH];
        public static short[,] airMap = new short[Constant.WORLD_WIDTH, Constant.WORLD_DEPTH];
        public static short[,] waveMap = new short[Constant.WORLD_WIDTH, Constant.WORLD_DEPTH];

        /// <summary>
        /// Each slot holds {item id, count}.
        /// </summary>
        public static short[,] inventory = new short[Constant.INVENTORY_SIZE, 2];
        /// <summary>
        /// Index of the selected inventory row, which DirigibleRenderer marks.
        /// </summary>
        public static int currentInventorySlot;

        /// <summary>
        /// Only the first entityCount slots hold entities. Indices such as inTown point into this
        /// array, and RemoveEntity shifts the entities after a removed one down a place, changing
        /// their indices.
        /// </summary>
        public static Entity[] entities;
        public static int entityCount;

        public static short perspective;
        public static Avatar playerAvatar;
        public static int playerBlimp;

        public static int playerX;
        public static int playerY;
        public static int playerZ;
        public static float playerRealX;
        public static float playerRealY;
        public static float playerRealZ;
        public static float playerVelocityX;
        public static float playerVelocityY;
        public static float playerVelocityZ;
        public static int lastMovementX;

        public static bool manipulate;
        public static int markerX;
        public static int markerZ;
        public static bool showMarkerReadout;
        public static int readoutUnfurlLevel;
        public static short buildOption;

        public static int hoveringOverTown;
        public static int markerOverTown;
        public static int inTown;
        public static int inObject;
        public static int inFrontOfObject;

        public static int townX;
        public static int townCamX;
        public static int townCamY;
        public static int characterFrame;
        public static int characterDrawX;
        public static int characterDrawY;
        public static int findItemTicks;

        static GameState()
        {
            Reset();
        }

        public static void Reset()
        {
            // Clearing leaves every inventory row {0, 0}, which InventoryUtil treats as empty.
            Array.Clear(groundMap);
            Array.Clear(onMap);
            Array.Clear(airMap);
            Array.Clear(waveMap);
            Array.Clear(inventory);
            currentInventorySlot = 0;
            // Replaced rather than cleared, unlike the maps.
            entities = new Entity[Constant.MAX_ENTITIES];
            entityCount = 0;
            perspective = Constant.PERSPECTIVE_OVERHEAD;
            playerAvatar = new Avatar();
            playerBlimp = Constant.BLIMP_SMALL;
            playerX = playerY = playerZ = 0;
            playerRealX = playerRealY = playerRealZ = 0;
            playerVelocityX = playerVelocityY = playerVelocityZ = 0;
            lastMovementX = 0;
            manipulate = false;
            // Uses the screen middle as ProgramState holds it when Reset runs.
            markerX = ProgramState.midScreenX;
            markerZ = ProgramState.midScreenY;
            showMarkerReadout = false;
            readoutUnfurlLevel = 0;
            buildOption = 0;
            // -1 means none, matching what GetNearestTownIndex returns when no town is in range.
            hoveringOverTown = markerOverTown = inTown = inObject = inFrontOfObject = -1;
            townX = townCamX = townCamY = 0;
            characterFrame = characterDrawX = characterDrawY = 0;
            findItemTicks = 0;
        }
    }
}
