using System;

namespace Game
{
    /// <summary>
    /// Makes a world from a seed, so the same seed gives the same world: deep sea with islands of
    /// overlapping blobs, shallow water around them, trees and loose items on land, clouds in the
    /// air and towns on soil, with the airship waiting still over the first town.
    /// </summary>
    internal static class WorldGenerator
    {
        private static readonly short[] TREES =
        {
            (short)Constant.ON_TILE.PINE_TREE, (short)Constant.ON_TILE.HIGH_PINE_TREE, (short)Constant.ON_TILE.DECIDUOUS_TREE,
            (short)Constant.ON_TILE.YOUNG_PINE_TREE, (short)Constant.ON_TILE.SAPLING,
        };

        /// <summary>
        /// Wood is listed three times so it is found three times as often.
        /// </summary>
        private static readonly short[] LOOSE_ITEMS =
        {
            Constant.TIL_WOOD, Constant.TIL_WOOD, Constant.TIL_WOOD, Constant.TIL_CERAMIC, Constant.TIL_CERAMIC_PLATE,
            Constant.TIL_GEMSTONE, Constant.TIL_QUILT, Constant.TIL_ORACOT, Constant.TIL_BUBBLE, Constant.TIL_GARLIC,
        };

        /// <summary>
        /// Where the dwellings of a town stand, around its centre.
        /// </summary>
        private static readonly int[,] DWELLING_OFFSETS = {{-4, -1}, {-1, -2}, {3, -2}, {-3, 1}, {1, 1}, {4, 0}};

        public static void Generate(int seed)
        {
            Random random = new Random(seed);
            GameState.Reset();

            // A tile's height is how far it lies inside the deepest blob over it, and its island
            // type is that blob's island's.
            byte[,] heights = new byte[Constant.WORLD_WIDTH, Constant.WORLD_DEPTH];
            byte[,] islandTypes = new byte[Constant.WORLD_WIDTH, Constant.WORLD_DEPTH];
            for (int island = 0; island < Constant.ISLAND_COUNT; island++)
            {
                RaiseIsland(random, heights, islandTypes);
            }

            for (int x = 0; x < Constant.WORLD_WIDTH; x++)
            {
                for (int z = 0; z < Constant.WORLD_DEPTH; z++)
                {
                    FillTile(random, x, z, heights[x, z], islandTypes[x, z]);
                }
            }

            for (int cloud = 0; cloud < Constant.RANDOM_CLOUD_SEEDS; cloud++)
            {
                int x = random.Next(Constant.WORLD_WIDTH);
                int z = random.Next(Constant.WORLD_DEPTH);
                for (int i = 0; i < Constant.RANDOM_CLOUD_ITERATIONS; i++)
                {
                    GameState.airMap[x, z] = Constant.TIL_CLOUD;
                    x = Math.Clamp(x + random.Next(-2, 3), 0, Constant.WORLD_WIDTH - 1);
                    z = Math.Clamp(z + random.Next(-1, 2), 0, Constant.WORLD_DEPTH - 1);
                }
            }

            for (int attempt = 0; attempt < Constant.TOWN_ATTEMPTS; attempt++)
            {
                PlaceTown(random, islandTypes);
            }

            if (GameState.entityCount > 0)
            {
                GameState.playerX = GameState.entities[0].x;
                GameState.playerZ = GameState.entities[0].z;
            }
            else
            {
                GameState.playerX = Constant.WORLD_WIDTH / 2;
                GameState.playerZ = Constant.WORLD_DEPTH / 2;
            }
            GameState.playerY = (int)Constant.MIN_FLIGHT_HEIGHT;
            GameState.playerRealX = GameState.playerX;
            GameState.playerRealY = GameState.playerY;
            GameState.playerRealZ = GameState.playerZ;
        }

        /// <summary>
        /// Scatters MIN_ISLAND_BLOBS to MAX_ISLAND_BLOBS blobs over an area of the island's width
        /// and depth, far enough from the map's edges for the largest blob.
        /// </summary>
        private static void RaiseIsland(Random random, byte[,] heights, byte[,] islandTypes)
        {
            int switchType = random.Next(Constant.ISLAND_SWITCH_TYPES);
            byte islandType = Constant.ISLAND_ROCKY;
            if (switchType < Constant.ISLAND_TROPICAL_SWITCH)
            {
                islandType = Constant.ISLAND_TROPICAL;
            }
            else if (switchType < Constant.ISLAND_VOLCANIC_SWITCH)
            {
                islandType = Constant.ISLAND_VOLCANIC;
            }
            else if (switchType < Constant.ISLAND_TOXIC_SWITCH)
            {
                islandType = Constant.ISLAND_TOXIC;
            }

            int width = random.Next(Constant.MIN_ISLAND_WIDTH, Constant.MAX_ISLAND_WIDTH + 1);
            int depth = random.Next(Constant.MIN_ISLAND_DEPTH, Constant.MAX_ISLAND_DEPTH + 1);
            int margin = Constant.MAP_PADDING + Constant.MAX_ISLAND_BLOB_RADIUS + Constant.MAX_ISLAND_WIDTH / 2;
            int centreX = random.Next(margin, Constant.WORLD_WIDTH - margin);
            int centreZ = random.Next(margin, Constant.WORLD_DEPTH - margin);
            int blobs = random.Next(Constant.MIN_ISLAND_BLOBS, Constant.MAX_ISLAND_BLOBS + 1);
            for (int blob = 0; blob < blobs; blob++)
            {
                int blobX = centreX + random.Next(-width / 2, width / 2 + 1);
                int blobZ = centreZ + random.Next(-depth / 2, depth / 2 + 1);
                int radius = random.Next(Constant.MIN_ISLAND_BLOB_RADIUS, Constant.MAX_ISLAND_BLOB_RADIUS + 1);
                for (int x = blobX - radius; x <= blobX + radius; x++)
                {
                    for (int z = blobZ - radius; z <= blobZ + radius; z++)
                    {
                        int height = radius - (int)Math.Sqrt((x - blobX) * (x - blobX) + (z - blobZ) * (z - blobZ));
                        if (height > heights[x, z])
                        {
                            heights[x, z] = (byte)height;
                            islandTypes[x, z] = islandType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The BLOB_ boundaries band a blob from its edge inwards: shallow water, sand, soil with
        /// trees past BLOB_TREE_BOUNDARY, rock, and snow at the top, where volcanic islands have
        /// lava from BLOB_LAVA_BOUNDARY. Toxic islands grow poison trees.
        /// </summary>
        private static void FillTile(Random random, int x, int z, byte height, byte islandType)
        {
            short groundTile = Constant.TIL_SNOW;
            if (height == 0)
            {
                groundTile = Constant.TIL_DEEP_SEA;
            }
            else if (height < Constant.BLOB_SAND_BOUNDARY)
            {
                groundTile = Constant.TIL_SHALLOW_WATER;
            }
            else if (height < Constant.BLOB_SOIL_BOUNDARY)
            {
                groundTile = Constant.TIL_SAND;
            }
            else if (height < Constant.BLOB_ROCK_BOUNDARY)
            {
                groundTile = Constant.TIL_SOIL;
            }
            else if (islandType == Constant.ISLAND_VOLCANIC && height >= Constant.BLOB_LAVA_BOUNDARY)
            {
                groundTile = Constant.TIL_LAVA;
            }
            else if (height < Constant.BLOB_SNOW_BOUNDARY)
            {
                groundTile = Constant.TIL_ROCK;
            }
            GameState.groundMap[x, z] = groundTile;

            if (groundTile == Constant.TIL_SOIL && height >= Constant.BLOB_TREE_BOUNDARY && random.Next(Constant.RANDOM_TREE_CHANCE) == 0)
            {
                GameState.onMap[x, z] = islandType == Constant.ISLAND_TOXIC ? Constant.TIL_POISON_TREE : TREES[random.Next(TREES.Length)];
            }
            else if (GameUtil.TileIsFoundation(groundTile) && random.Next(Constant.RANDOM_ITEM_CHANCE * Constant.RANDOM_ITEM_CHANCE) == 0)
            {
                GameState.onMap[x, z] = LOOSE_ITEMS[random.Next(LOOSE_ITEMS.Length)];
            }
        }

        /// <summary>
        /// A town goes on a soil tile at least twice its range from any other town, is deserted
        /// on a toxic island, and gets dwellings on the land around it.
        /// </summary>
        private static void PlaceTown(Random random, byte[,] islandTypes)
        {
            int x = random.Next(Constant.WORLD_WIDTH);
            int z = random.Next(Constant.WORLD_DEPTH);
            if (GameState.groundMap[x, z] != Constant.TIL_SOIL)
            {
                return;
            }
            for (int i = 0; i < GameState.entityCount; i++)
            {
                if (Math.Abs(GameState.entities[i].x - x) <= 2 * Constant.TOWN_RANGE_X && Math.Abs(GameState.entities[i].z - z) <= 2 * Constant.TOWN_RANGE_Z)
                {
                    return;
                }
            }

            string name = Constant.PREFIXES[random.Next(Constant.PREFIXES.Length)] + Constant.SUFFIXES[random.Next(Constant.SUFFIXES.Length)];
            GameUtil.AddEntity(name, x, z, islandTypes[x, z] == Constant.ISLAND_TOXIC ? Constant.ENTITY_TOWN_DESERTED : Constant.ENTITY_TOWN_NORMAL);
            for (int i = 0; i < DWELLING_OFFSETS.GetLength(0); i++)
            {
                int dwellingX = x + DWELLING_OFFSETS[i, 0];
                int dwellingZ = z + DWELLING_OFFSETS[i, 1];
                if (GameUtil.TileIsFoundation(GameState.groundMap[dwellingX, dwellingZ]))
                {
                    GameState.onMap[dwellingX, dwellingZ] = Constant.TIL_DWELLING;
                }
            }
        }
    }
}
