using System;

namespace Game
{
    internal static class GameUtil
    {
        /// <summary>
        /// Shows a message in place of any message or warning, for MESSAGE_TICKS ticks.
        /// </summary>
        public static void SetMessage(string text)
        {
            ProgramState.message = text;
            ProgramState.warning = null;
            ProgramState.messageTick = Constant.MESSAGE_TICKS;
        }

        /// <summary>
        /// Shows a warning in place of any message or warning, for MESSAGE_TICKS ticks.
        /// </summary>
        public static void SetWarning(string text)
        {
            ProgramState.warning = text;
            ProgramState.message = null;
            ProgramState.messageTick = Constant.MESSAGE_TICKS;
        }

        public static bool PlayerIsMoving()
        {
            return GameState.playerVelocityX != 0 || GameState.playerVelocityY != 0 || GameState.playerVelocityZ != 0;
        }

        /// <summary>
        /// The index of the nearest town entity within TOWN_RANGE_X and TOWN_RANGE_Z of the tile,
        /// or -1 when there is none.
        /// </summary>
        public static int GetNearestTownIndex(int x, int z)
        {
            int nearestIndex = -1;
            int nearestDistance = int.MaxValue;
            for (int i = 0; i < GameState.entityCount; i++)
            {
                Entity entity = GameState.entities[i];
                if (entity.type != Constant.ENTITY_TOWN_NORMAL && entity.type != Constant.ENTITY_TOWN_DESERTED)
                {
                    continue;
                }
                int dx = Math.Abs(entity.x - x);
                int dz = Math.Abs(entity.z - z);
                if (dx <= Constant.TOWN_RANGE_X && dz <= Constant.TOWN_RANGE_Z && dx * dx + dz * dz < nearestDistance)
                {
                    nearestDistance = dx * dx + dz * dz;
                    nearestIndex = i;
                }
            }
            return nearestIndex;
        }

        /// <summary>
        /// The hut's objects while inside one, else the town's, deserted or standard by the type
        /// of the town entity.
        /// </summary>
        public static TownObject[] GetCurrentForegroundObjects()
        {
            if (GameState.inObject > -1)
            {
                return Constant.HUT_FOREGROUND_OBJECTS;
            }
            if (GameState.entities[GameState.inTown].type == Constant.ENTITY_TOWN_DESERTED)
            {
                return Constant.DESERTED_FOREGROUND_OBJECTS;
            }
            return Constant.STANDARD_FOREGROUND_OBJECTS;
        }

        public static void AddEntity(string name, int x, int z, short type)
        {
            if (GameState.entityCount < Constant.MAX_ENTITIES)
            {
                GameState.entities[GameState.entityCount] = new Entity(name, x, z, type);
                GameState.entityCount++;
            }
        }

        /// <summary>
        /// Removes the entity on the tile, moving the ones after it down a place.
        /// </summary>
        public static void RemoveEntity(int x, int z)
        {
            for (int i = 0; i < GameState.entityCount; i++)
            {
                if (GameState.entities[i].x == x && GameState.entities[i].z == z)
                {
                    Array.Copy(GameState.entities, i + 1, GameState.entities, i, GameState.entityCount - i - 1);
                    GameState.entityCount--;
                    GameState.entities[GameState.entityCount] = null;
                    return;
                }
            }
        }

        public static bool TileIsFoundation(short groundTile)
        {
            return groundTile == Constant.TIL_SAND || groundTile == Constant.TIL_SOIL || groundTile == Constant.TIL_YARD || groundTile == Constant.TIL_BOARDS;
        }

        public static bool TileIsResource(short onTile)
        {
            return onTile >= Constant.TIL_BUBBLE && onTile <= Constant.TIL_SEA_FOOD;
        }

        /// <summary>
        /// True when a running windmill or watermill stands within POWER_RANGE_X and
        /// POWER_RANGE_Z of the tile.
        /// </summary>
        public static bool TileIsPowered(int x, int z)
        {
            for (int powerX = Math.Max(x - Constant.POWER_RANGE_X, 0); powerX <= Math.Min(x + Constant.POWER_RANGE_X, Constant.WORLD_WIDTH - 1); powerX++)
            {
                for (int powerZ = Math.Max(z - Constant.POWER_RANGE_Z, 0); powerZ <= Math.Min(z + Constant.POWER_RANGE_Z, Constant.WORLD_DEPTH - 1); powerZ++)
                {
                    if (GameState.onMap[powerX, powerZ] == Constant.TIL_WINDMILL || GameState.onMap[powerX, powerZ] == Constant.TIL_WATERMILL)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
