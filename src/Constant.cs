/*
 * Holds the game's fixed numbers, names and lookup tables in one class whose members are all const
 * or static, so it keeps no instance state. Tile ids for the ground, on and air layers double as
 * indexes into parallel character and colour arrays; the field initializers allocate those arrays
 * at their MAX_* sizes and the static constructor then fills each used slot. Many values are built
 * from others, such as the counts based on MAX_ACTIVE_TILES and the half sizes made by integer
 * division, so changing a base value moves every value built on it. Static field initializers run
 * in declaration order before the static constructor body, and both finish before any static
 * readonly member is first read; const members are inlined and trigger neither.
 */
namespace Game
{
	/// <summary>
	/// Every member is const or static, so an instance of this class carries no data.
	/// </summary>
	class Constant
	{
		public const string VERSION = "v0.05";
		
		/// <summary>
		/// T and F are short aliases for the boolean literals and can be swapped for true and false
		/// without changing behaviour.
		/// </summary>
		public const bool T = true;
		public const bool F = false;
		
		/// <summary>
		/// Fade direction as a boolean: passing FADE_FILL is the same as passing true, and
		/// FADE_CLEAR the same as false.
		/// </summary>
		public const bool FADE_FILL = true;
		public const bool FADE_CLEAR = false;
		
		/// <summary>
		/// Mode codes 0 to 5 as bytes. The MODE enum below takes its values from these, so
		/// (byte)MODE.GAME equals MODE_GAME (5), and either form can stand for the other after a
		/// cast.
		/// </summary>
		public const byte MODE_EXIT = 0;
		public const byte MODE_SAVING = 1;
		public const byte MODE_SPLASH = 2;
		public const byte MODE_INTRO = 3;
		public const byte MODE_MENU = 4;
		public const byte MODE_GAME = 5;
		/// <summary>
		/// Two enum members are named differently from their byte constants: QUIT is MODE_EXIT (0)
		/// and LOAD is MODE_SAVING (1). Renumbering a byte constant renumbers the matching enum
		/// member with it.
		/// </summary>
		public enum MODE {QUIT = MODE_EXIT, LOAD = MODE_SAVING, SPLASH = MODE_SPLASH, INTRO = MODE_INTRO, MENU = MODE_MENU, GAME = MODE_GAME};
		
		/// <summary>
		/// Perspective codes 0 to 4; the PERSPECTIVE enum reuses them one for one, so a cast
		/// between the two keeps the number, e.g. PERSPECTIVE.TOWN is 3.
		/// </summary>
		public const byte PERSPECTIVE_CHARACTER_CREATION = 0;
		public const byte PERSPECTIVE_OVERHEAD = 1;
		public const byte PERSPECTIVE_DIRIGIBLE = 2;
		public const byte PERSPECTIVE_TOWN = 3;
		public const byte PERSPECTIVE_MAP = 4;
		public enum PERSPECTIVE {CHARACTER_CREATION = PERSPECTIVE_CHARACTER_CREATION, OVERHEAD = PERSPECTIVE_OVERHEAD, DIRIGIBLE = PERSPECTIVE_DIRIGIBLE, TOWN = PERSPECTIVE_TOWN, MAP = PERSPECTIVE_MAP};
		
		public const byte MENU_MODE_MAIN = 0;
		public const byte MENU_MODE_CREDITS = 1;
		public const byte MENU_MODE_OPTIONS = 2;
		
		/// <summary>
		/// Main menu entries numbered 0 to 2; they are separate from the submenu codes above even
		/// though both sets start at 0.
		/// </summary>
		public const byte MENU_PLAY = 0;
		public const byte MENU_GENERATE = 1;
		public const byte MENU_QUIT = 2;
		
		/// <summary>
		/// NOTHING and NORTH are both 0, so a stored 0 means either one depending on which table
		/// reads it. Component slots use NOTHING to mark an empty slot, while NO_DIR (8) is the
		/// direction value that lies outside the eight real directions.
		/// </summary>
		public const byte NOTHING = 0;
		/// <summary>
		/// The four cardinal points are 0 to 3, the diagonals 4 to 7 and NO_DIR is 8, nine codes in
		/// all, so any value below 4 is cardinal.
		/// </summary>
		public const byte NORTH = 0;
		public const byte EAST = 1;
		public const byte SOUTH = 2;
		public const byte WEST = 3;
		public const byte NORTH_EAST = 4;
		public const byte NORTH_WEST = 5;
		public const byte SOUTH_EAST = 6;
		public const byte SOUTH_WEST = 7;
		public const byte NO_DIR = 8;
		
		public const byte POWER_RANGE_X = 2;
		public const byte POWER_RANGE_Z = 2;
		
		public const byte INVENTORY_SIZE = 16;
		
		public const byte TOWN_RANGE_X = 8;
		public const byte TOWN_RANGE_Z = 4;
		
		public const byte WAVE_SPAWN_CHANCES = 16;
		
		/// <summary>
		/// MAX_GENERATOR_MESSAGES also sets MAP_PADDING further down, so raising it from 8 widens
		/// that padding too.
		/// </summary>
		public const byte FIND_ITEM_TICKS = 128;
		public const byte MAX_GENERATOR_MESSAGES = 8;
		
		/// <summary>
		/// Island kinds 0 to 3. The three switch thresholds are 4, 6 and 8 in the order tropical,
		/// volcanic, toxic, which is not the order of the kind ids, and all three stay below
		/// ISLAND_SWITCH_TYPES (10).
		/// </summary>
		public const byte ISLAND_TROPICAL = 0;
		public const byte ISLAND_TOXIC = 1;
		public const byte ISLAND_VOLCANIC = 2;
		public const byte ISLAND_ROCKY = 3;
		public const byte ISLAND_SWITCH_TYPES = 10;
		public const byte ISLAND_TROPICAL_SWITCH = 4;
		public const byte ISLAND_VOLCANIC_SWITCH = 6;
		public const byte ISLAND_TOXIC_SWITCH = 8;
		
		public const byte TOWN_NAME_SUFFIXES = 3;
		
		/// <summary>
		/// Entity kinds 0 to 2. MAX_LINE_LENGTH (128) shares this block but is a length, not an
		/// entity kind.
		/// </summary>
		public const byte ENTITY_TOWN_NORMAL = 0;
		public const byte ENTITY_TOWN_DESERTED = 1;
		public const byte ENTITY_MARKER = 2;
		public const byte MAX_LINE_LENGTH = 128;
		
		/// <summary>
		/// Blimp sizes 0 to 2. The slot counts below (5, 8, 12) equal the lengths of the SMALL,
		/// MEDIUM and LARGE initial component arrays set in the static constructor, so changing one
		/// without the other leaves a layout with too few or too many entries.
		/// </summary>
		public const byte BLIMP_SMALL = 0;
		public const byte BLIMP_MEDIUM = 1;
		public const byte BLIMP_LARGE = 2;
		
		/// <summary>
		/// Component ids start at 1 so that 0 (NOTHING) can mark an empty slot in the initial
		/// component arrays.
		/// </summary>
		public const byte COMPONENT_SAIL = 1;
		public const byte COMPONENT_PROPELLER = 2;
		public const byte COMPONENT_HARPOON = 3;
		public const byte COMPONENT_ANCHOR = 4;
		public const byte COMPONENT_ENGINE = 5;
		public const byte COMPONENT_BALLOON = 6;
		
		public const byte SMALL_SLOTS = 5;
		public const byte MEDIUM_SLOTS = 8;
		public const byte LARGE_SLOTS = 12;
		
		/// <summary>
		/// Town object ids 1 to 15, passed as the first argument of each TownObject in the arrays
		/// below. The TOWN_OBJECT enum maps two of them, DOOR to OBJ_HUT (6) and BARREL to
		/// OBJ_BARREL (13).
		/// </summary>
		public const byte OBJ_MOUNTAIN = 1;
		public const byte OBJ_DISTANT_TREE = 2;
		public const byte OBJ_NEAR_TREE = 3;
		public const byte OBJ_DISTANT_POISON_TREE = 4;
		public const byte OBJ_NEAR_POISON_TREE = 5;
		public const byte OBJ_HUT = 6;
		public const byte OBJ_NOTICE_BOARD = 7;
		public const byte OBJ_CATTO = 8;
		public const byte OBJ_SMALL_BLIMP = 9;
		public const byte OBJ_MEDIUM_BLIMP = 10;
		public const byte OBJ_LARGE_BLIMP = 11;
		public const byte OBJ_PERSON = 12;
		public const byte OBJ_BARREL = 13;
		public const byte OBJ_WALL = 14;
		public const byte OBJ_WINDOW = 15;
		/// <summary>
		/// A hut is entered by its door.
		/// </summary>
		public enum TOWN_OBJECT {DOOR = OBJ_HUT, BARREL = OBJ_BARREL};
		
		/// <summary>
		/// Drawn sizes are bytes, so each derived value must be a constant expression from 0 to 255
		/// or the class will not compile. Half sizes use integer division and round down.
		/// </summary>
		public const byte DRAWN_HORIZON_HEIGHT = 10;
		public const byte DRAWN_TREES_DEPTH = 14;
		
		public const byte DRAWN_FLOOR_HEIGHT = 26;
		public const byte DRAWN_FLOOR_DEPTH = 6;
		
		public const byte DRAWN_MOUNTAIN_HEIGHT = 20;
		public const byte DRAWN_SNOW_HEIGHT = 6;
		
		/// <summary>
		/// The hut width of 40 gives a half width of 20; the door is 12 wide and 10 high.
		/// </summary>
		public const byte DRAWN_HUT_WIDTH = 40;
		public const byte DRAWN_HALF_HUT_WIDTH = DRAWN_HUT_WIDTH/2;
		public const byte DRAWN_HUT_HEIGHT = 16;
		public const byte DRAWN_HUT_DOOR_WIDTH = 12;
		public const byte DRAWN_HUT_DOOR_HEIGHT = 10;
		
		/// <summary>
		/// Trunk halves come out as 12/2 = 6 for near trees and 6/2 = 3 for distant ones; an odd
		/// trunk width would lose its remainder.
		/// </summary>
		public const byte DRAWN_NEAR_TREE_BALL_RADIUS = 10;
		public const byte DRAWN_NEAR_TREE_TRUNK_WIDTH = 12;
		public const byte DRAWN_HALF_NEAR_TREE_TRUNK_WIDTH = DRAWN_NEAR_TREE_TRUNK_WIDTH/2;
		
		public const byte DRAWN_DISTANT_TREE_BALL_RADIUS = 4;
		public const byte DRAWN_DISTANT_TREE_TRUNK_WIDTH = 6;
		public const byte DRAWN_HALF_DISTANT_TREE_TRUNK_WIDTH = DRAWN_DISTANT_TREE_TRUNK_WIDTH/2;

		/// <summary>
		/// Person row offsets add up in sequence: hair 0, face 0+3 = 3, belt 3+4 = 7, shoe 7+4 =
		/// 11. Moving the hair row shifts every row below it by the same amount.
		/// </summary>
		public const byte DRAWN_PERSON_HAIR_HEIGHT = 0;
		public const byte DRAWN_PERSON_FACE_HEIGHT = DRAWN_PERSON_HAIR_HEIGHT+3;
		public const byte DRAWN_PERSON_BELT_HEIGHT = DRAWN_PERSON_FACE_HEIGHT+4;
		public const byte DRAWN_PERSON_SHOE_HEIGHT = DRAWN_PERSON_BELT_HEIGHT+4;
		
		/// <summary>
		/// Small blimp: half width 40/2 = 20, a nose as wide as that half, and nose height 10/2 =
		/// 5.
		/// </summary>
		public const byte DRAWN_SMALL_BLIMP_WIDTH = 40;
		public const byte DRAWN_HALF_SMALL_BLIMP_WIDTH = DRAWN_SMALL_BLIMP_WIDTH/2;
		public const byte DRAWN_SMALL_BLIMP_HEIGHT = 10;
		public const byte DRAWN_SMALL_BLIMP_NOSE_WIDTH = DRAWN_HALF_SMALL_BLIMP_WIDTH;
		public const byte DRAWN_SMALL_BLIMP_NOSE_HEIGHT = DRAWN_SMALL_BLIMP_HEIGHT/2;
		
		public const byte DRAWN_BARREL_WIDTH = 10;
		public const byte DRAWN_HALF_BARREL_WIDTH = DRAWN_BARREL_WIDTH/2;
		public const byte DRAWN_BARREL_HEIGHT = 6;
		
		public const byte DRAWN_WALL_WIDTH = 100;
		public const byte DRAWN_HALF_WALL_WIDTH = DRAWN_WALL_WIDTH/2;
		public const byte DRAWN_WALL_HEIGHT = 20;
		
		/// <summary>
		/// The window height of 5 halves to 2, not 2.5, because the division is done on integers.
		/// </summary>
		public const byte DRAWN_WINDOW_WIDTH = 10;
		public const byte DRAWN_HALF_WINDOW_WIDTH = DRAWN_WINDOW_WIDTH/2;
		public const byte DRAWN_WINDOW_HEIGHT = 5;
		public const byte DRAWN_HALF_WINDOW_HEIGHT = DRAWN_WINDOW_HEIGHT/2;
		
		/// <summary>
		/// The circle buffer is 32 by 64 with its middle at (16, 32). The cell codes below run from
		/// 0 to 2.
		/// </summary>
		public const byte MAX_CIRCLE_BUFFER_WIDTH = 32;
		public const byte MAX_CIRCLE_BUFFER_HEIGHT = 64;
		
		public const byte MID_CIRCLE_BUFFER_X = MAX_CIRCLE_BUFFER_WIDTH/2;
		public const byte MID_CIRCLE_BUFFER_Y = MAX_CIRCLE_BUFFER_HEIGHT/2;
		
		public const byte EMPTY_CELL = 0;
		public const byte BACK_COLOURED_CELL = 1;
		public const byte FRONT_COLOURED_CELL = 2;
		
		/// <summary>
		/// The face buffer is 8 by 10, the same as PORTRAIT_WIDTH and PORTRAIT_HEIGHT below, whose
		/// halves are 4 and 5.
		/// </summary>
		public const byte MAX_FACE_BUFFER_WIDTH = 8;
		public const byte MAX_FACE_BUFFER_HEIGHT = 10;
		
		/// <summary>
		/// Feature variants are numbered from 0: two hair styles, two eye styles and five mouth
		/// styles.
		/// </summary>
		public const byte HAIR_1 = 0;
		public const byte HAIR_2 = 1;
		
		public const byte EYE_1 = 0;
		public const byte EYE_2 = 1;
		
		public const byte MOUTH_1 = 0;
		public const byte MOUTH_2 = 1;
		public const byte MOUTH_3 = 2;
		public const byte MOUTH_4 = 3;
		public const byte MOUTH_5 = 4;
		
		public const byte PORTRAIT_WIDTH = 8;
		public const byte HALF_PORTRAIT_WIDTH = PORTRAIT_WIDTH/2;
		public const byte PORTRAIT_HEIGHT = 10;
		public const byte HALF_PORTRAIT_HEIGHT = PORTRAIT_HEIGHT/2;
		
		/// <summary>
		/// Wave codes 0 to 4. The WAVE_TILE enum renames them by the side a wave comes in from: UP
		/// is NORTH_IN (1), DOWN is SOUTH_IN (2), LEFT is WEST_IN (3) and RIGHT is EAST_IN (4).
		/// </summary>
		public const byte WAVE_NONE = 0;
		public const byte WAVE_UP = 1;
		public const byte WAVE_DOWN = 2;
		public const byte WAVE_LEFT = 3;
		public const byte WAVE_RIGHT = 4;
		public enum WAVE_TILE {NONE = WAVE_NONE, NORTH_IN = WAVE_UP, SOUTH_IN = WAVE_DOWN, WEST_IN = WAVE_LEFT, EAST_IN = WAVE_RIGHT};
		
		public const byte INTRO_TEXT_UNFURL_COUNT = 3;
		
		/// <summary>
		/// The dev image is 32 by 32; only the half height (16) is derived.
		/// </summary>
		public const byte DEV_IMAGE_WIDTH = 32;
		public const byte DEV_IMAGE_HEIGHT = 32;
		public const byte DEV_HALF_IMAGE_HEIGHT = DEV_IMAGE_HEIGHT/2;
		
		//Set in static constructor.
		public static readonly byte[] SMALL_INITIAL_COMPONENTS;
		/// <summary>
		/// These three arrays are assigned once in the static constructor. readonly stops the field
		/// from being pointed at another array but does not stop writes to its elements, so any
		/// code that changes an element changes the one shared array.
		/// </summary>
		public static readonly byte[] MEDIUM_INITIAL_COMPONENTS;
		public static readonly byte[] LARGE_INITIAL_COMPONENTS;
		
		public const short DEFAULT_WINDOW_WIDTH = 80;
		public const short DEFAULT_WINDOW_HEIGHT = 40;
		
		public const short HIGHLIGHT = 4;
		
		/// <summary>
		/// FLASH_TICK (200) equals four LOADING_SPINNER_TICK periods (50).
		/// </summary>
		public const short FLASH_TICK = 200;
		public const short LOADING_SPINNER_TICK = 50;
		public const short LINUX_WINDOW_UPDATE_TICK = 1000;
		
		public const short MAX_MARQUEE_LENGTH = 1023;
		
		public const short LOADING_SPINNER_STATES = 11;
		
		public const short INTRO_FRAME_SPEED = 10;
		
		public const short FADE_ITERATIONS = 300;
		
		public const short MENU_ANIMATION_TICK = 30;
		
		/// <summary>
		/// Eight character creation options numbered 0 to 7: the name, then three feature types,
		/// then four colours.
		/// </summary>
		public const short CHARACTER_CREATION_OPTION_NAME = 0;
		public const short CHARACTER_CREATION_OPTION_HAIR_TYPE = 1;
		public const short CHARACTER_CREATION_OPTION_EYE_TYPE = 2;
		public const short CHARACTER_CREATION_OPTION_MOUTH_TYPE = 3;
		public const short CHARACTER_CREATION_OPTION_SKIN_COLOUR = 4;
		public const short CHARACTER_CREATION_OPTION_EYE_COLOUR = 5;
		public const short CHARACTER_CREATION_OPTION_HAIR_COLOUR = 6;
		public const short CHARACTER_CREATION_OPTION_MOUTH_COLOUR = 7;
		
		/// <summary>
		/// INVALID (-1) marks an absent tile in BUILD_MENU, where each template names either a
		/// ground id or an on id and passes INVALID for the other. Real tile ids start at 1, so -1
		/// cannot collide with one.
		/// </summary>
		public const short INVALID = -1;
		
		/// <summary>
		/// MAX_ACTIVE_TILES is 8 × 1024 = 8192. It is the base for RANDOM_FLOCK_CHANCE (8192/4 =
		/// 2048), RANDOM_EVENTS (8192/16 = 512), MAX_ENTITIES (8192/32 = 256) and
		/// RANDOM_CERAMIC_LIFT_CHANCE (8192/400 = 20, remainder dropped). Because it is a short, it
		/// must stay at or below 32767.
		/// </summary>
		public const short MAX_ACTIVE_TILES = 8*1024;
		
		public const short RANDOM_FLOCK_CHANCE = MAX_ACTIVE_TILES/4;
		
		public const short BLIMP_CATCHMENT_X = 2;
		public const short BLIMP_CATCHMENT_Z = 2;
		
		public const short RANDOM_EVENTS = MAX_ACTIVE_TILES/16;
		public const short RANDOM_SAPPLING_CHANCE = 6;
		public const short RANDOM_SEED_CHANCE = 4;
		public const short RANDOM_SPORE_CHANCE = 16;
		
		public const short MAX_ENTITIES = MAX_ACTIVE_TILES/32;
		
		/// <summary>
		/// Town x bounds are -160 to 160; the hut x bounds of -50 to 50 lie inside them.
		/// </summary>
		public const short MIN_TOWN_X = -160;
		public const short MAX_TOWN_X = 160;
		public const short MIN_HUT_X = -50;
		public const short MAX_HUT_X = 50;
		
		public const short PLAYER_TOWN_OBJECT_CATCHMENT_X = 12;
		
		/// <summary>
		/// The world is 1024 wide, 20 high and 1024 deep, so one horizontal layer holds 1024 × 1024
		/// = 1,048,576 cells.
		/// </summary>
		public const short WORLD_WIDTH = 1024;
		public const short WORLD_HEIGHT = 20;
		public const short WORLD_DEPTH = 1024;
		
		/// <summary>
		/// MAP_PADDING takes the byte MAX_GENERATOR_MESSAGES (8) as a short, and HALF_MAP_PADDING
		/// is 8/2 = 4.
		/// </summary>
		public const short MAP_PADDING = Constant.MAX_GENERATOR_MESSAGES;
		public const short HALF_MAP_PADDING = MAP_PADDING/2;
		
		public const short ISLAND_COUNT = 64;
		
		public const short TOWN_ATTEMPTS = 256;
		
		public const short ROCK_ATTEMPTS = 256;
		public const short RANDOM_ROCK_CLUSTER_SIZE = 7;
		public const short SEA_ROCK_GEMSTONE_CHANCE = 100;
		
		public const short RESOURCE_ATTEMPTS = 512;
		
		/// <summary>
		/// Island limits: width 8 to 64, depth 4 to 32, 16 to 128 blobs and blob radius 14 to 42,
		/// with HALF_MAX_ISLAND_BLOB_RADIUS at 42/2 = 21.
		/// </summary>
		public const short MIN_ISLAND_WIDTH = 8;
		public const short MAX_ISLAND_WIDTH = 64;
		public const short MIN_ISLAND_DEPTH = 4;
		public const short MAX_ISLAND_DEPTH = 32;
		public const short MIN_ISLAND_BLOBS = 16;
		public const short MAX_ISLAND_BLOBS = 128;
		public const short MIN_ISLAND_BLOB_RADIUS = 14;
		public const short MAX_ISLAND_BLOB_RADIUS = 42;
		public const short HALF_MAX_ISLAND_BLOB_RADIUS = MAX_ISLAND_BLOB_RADIUS/2;
		public const short BLOB_RADIUS_VARIANCE = 5;
		/// <summary>
		/// Sand is fixed at 10, while the other boundaries follow MIN_ISLAND_BLOB_RADIUS (14): soil
		/// 12, tree 14, rock 30, lava 32 and snow 36. Raising the minimum radius to 16 would move
		/// soil to 14 and snow to 38 but leave sand at 10. Lava lies between rock and snow in value
		/// even though it is declared last.
		/// </summary>
		public const short BLOB_SAND_BOUNDARY = 10;
		public const short BLOB_SOIL_BOUNDARY = MIN_ISLAND_BLOB_RADIUS-2;
		public const short BLOB_TREE_BOUNDARY = MIN_ISLAND_BLOB_RADIUS;
		public const short BLOB_ROCK_BOUNDARY = MIN_ISLAND_BLOB_RADIUS+16;
		public const short BLOB_SNOW_BOUNDARY = MIN_ISLAND_BLOB_RADIUS+22;
		public const short BLOB_LAVA_BOUNDARY = MIN_ISLAND_BLOB_RADIUS+18;
		
		public const short RANDOM_STREAM_CHANCE = 5;
		public const short RANDOM_STREAM_DIRECTION_CHANCE = 5;

		/// <summary>
		/// CLOUD_GENERATOR_MIDPOINT is 20/2 = 10.
		/// </summary>
		public const short CLOUD_DIRECTIONS = 20;
		public const short CLOUD_GENERATOR_MIDPOINT = Constant.CLOUD_DIRECTIONS/2;
		
		public const short RANDOM_TREE_CHANCE = 10;
		
		/// <summary>
		/// RANDOM_SPORES reuses RANDOM_CLOUD_SEEDS (512), so changing the seed count changes the
		/// spore count as well.
		/// </summary>
		public const short RANDOM_CLOUD_ITERATIONS = 128;
		public const short RANDOM_CLOUD_SEEDS = 512;
		public const short RANDOM_FLOCKS = 512;
		public const short RANDOM_SWARMS = 64;
		public const short RANDOM_SPORES = RANDOM_CLOUD_SEEDS;
		
		public const short RANDOM_TROPICAL_GEMSTONE_GENERATE_CHANCE = 256;
		public const short RANDOM_VOLCANIC_GEMSTONE_GENERATE_CHANCE = 64;
		public const short RANDOM_CERAMIC_GENERATE_CHANCE = 64;
		public const short RANDOM_CERAMIC_PLATE_GENERATE_CHANCE = 32;
		public const short RANDOM_ORACOT_GENERATE_CHANCE = 32;
		public const short RANDOM_BUBBLE_GENERATE_CHANCE = 32;
		public const short RANDOM_COTTON_GENERATE_CHANCE = 48;
		public const short RANDOM_GARLIC_GENERATE_CHANCE = 6;
		
		public const short RANDOM_POLE_SNOW = 10;
		
		/// <summary>
		/// 16 × 16 × 16 = 4096.
		/// </summary>
		public const short RANDOM_SCENERY_CHANCE = 16*16*16;
		
		public const short RANDOM_ITEM_CHANCE = 16;
		
		/// <summary>
		/// Three rigs. The width of 8 and the depth of 4 halve to 4 and 2.
		/// </summary>
		public const short TOTAL_RIGS = 3;
		public const short RIG_HORIZONTAL_RANGE = 32;
		public const short RIG_VERTICAL_RANGE = 16;
		public const short RIG_WIDTH = 8;
		public const short HALF_RIG_WIDTH = RIG_WIDTH/2;
		public const short RIG_DEPTH = 4;
		public const short HALF_RIG_DEPTH = RIG_DEPTH/2;
		
		public const short DRAWN_TREE_LIGHT_ANGLE = 135;
		public const short DRAWN_TREE_SHADOW_STRENGTH = 5;
		
		/// <summary>
		/// Ground ids run from 1 to 12 for terrain and built floors, with 13 for the shadow used in
		/// drawing; id 0 has no table entry.
		/// </summary>
		public const short TIL_DEEP_SEA = 1;
		public const short TIL_SHALLOW_WATER = 2;
		public const short TIL_SAND = 3;
		public const short TIL_SOIL = 4;
		public const short TIL_ROCK = 5;
		public const short TIL_SNOW = 6;
		public const short TIL_LAVA = 7;
		
		public const short TIL_YARD = 8;
		public const short TIL_BOARDS = 9;
		
		public const short TIL_YOUTH_WATER = 10;
		public const short TIL_METAL_PLATE = 11;
		public const short TIL_CONCRETE = 12;
		
		public const short TIL_FAKE_SEA_SHADOW = 13; //For draws.
		/// <summary>
		/// MAX_GROUND_TILES is one past the highest ground id. A new id of 14 or more needs this
		/// raised first, or the static constructor indexes past the ground arrays and the type
		/// fails to initialise with a TypeInitializationException.
		/// </summary>
		public const short MAX_GROUND_TILES = 14;
		
		/// <summary>
		/// What is dropped on scorch burns and what is dropped in a swamp sinks. The two paths are
		/// built floors that Clear takes back a step at a time: boards, yard, then soil.
		/// </summary>
		public enum GROUND_TILE {DEEP_WATER = TIL_DEEP_SEA, WATER = TIL_SHALLOW_WATER, SAND = TIL_SAND, DIRT = TIL_SOIL, SCORCH = TIL_LAVA, SWAMP = TIL_YOUTH_WATER, DIRT_PATH = TIL_YARD, SAND_PATH = TIL_BOARDS, LEAVES = TIL_SNOW};
		
		/// <summary>
		/// Sized by MAX_GROUND_TILES, because each ground tile id from 1 to 13 indexes
		/// this array directly. Index 0 is never assigned in the static constructor and keeps its
		/// default of 0.
		/// </summary>
		public static readonly short[] GROUND_BACK_COLOURS = new short[MAX_GROUND_TILES];
		/// <summary>
		/// Parallel to GROUND_BACK_COLOURS and GROUND_CHARACTERS. The static constructor sets all
		/// three for each ground id, so the three arrays must keep the same length.
		/// </summary>
		public static readonly short[] GROUND_FRONT_COLOURS = new short[MAX_GROUND_TILES];
		
		/// <summary>
		/// On-tile ids: six tree stages from 1 to 6, then four crops whose seed, sprout and plant
		/// take three consecutive ids each: bubble 7 to 9, oracot 10 to 12, cotton 13 to 15 and
		/// garlic 16 to 18.
		/// </summary>
		public const short TIL_SAPPLING = 1;
		public const short TIL_WOODY_SAPPLING = 2;
		public const short TIL_SPRUCE = 3;
		public const short TIL_OAK = 4;
		public const short TIL_YEW = 5;
		public const short TIL_POISON_TREE = 6;
		
		public const short TIL_BUBBLE_SEED = 7;
		public const short TIL_BUBBLE_SPROUT = 8;
		public const short TIL_BUBBLE_PLANT = 9;
		
		public const short TIL_ORACOT_SEED = 10;
		public const short TIL_ORACOT_SPROUT = 11;
		public const short TIL_ORACOT_PLANT = 12;
		
		public const short TIL_COTTON_SEED = 13;
		public const short TIL_COTTON_SPROUT = 14;
		public const short TIL_COTTON_PLANT = 15;
		
		public const short TIL_GARLIC_SEED = 16;
		public const short TIL_GARLIC_SPROUT = 17;
		public const short TIL_GARLIC_PLANT = 18;
		
		/// <summary>
		/// Ids 19 to 26 are the ON_TILE kinds that no island grows. Ids 27 to 31, 43 to 47 and 67
		/// to 250 are unused. Their table slots stay at default values.
		/// </summary>
		public const short TIL_DWELLING = 32;
		/// <summary>
		/// Building ids 32 to 42. The windmill and the watermill each have an off state on the next
		/// id (33 and 34, 35 and 36).
		/// </summary>
		public const short TIL_WINDMILL = 33;
		public const short TIL_OFF_WINDMILL = 34;
		public const short TIL_WATERMILL = 35;
		public const short TIL_OFF_WATERMILL = 36;
		public const short TIL_WATER_LIFT = 37;
		public const short TIL_PICKER = 38;
		public const short TIL_AUGER = 39;
		public const short TIL_DIVINER = 40;
		public const short TIL_TRADE_POST = 41; //Purchase/sell.
		public const short TIL_MARKER = 42;
		
		/// <summary>
		/// Item ids 48 to 66. RANDOM_BARREL_ITEMS and the BUILD_MENU costs draw from this range.
		/// </summary>
		public const short TIL_BUBBLE = 48;
		public const short TIL_ORACOT = 49;
		public const short TIL_QUILT = 50;
		public const short TIL_GARLIC = 51;
		public const short TIL_WOOD = 52;
		public const short TIL_CERAMIC = 53;
		public const short TIL_CERAMIC_PLATE = 54;
		public const short TIL_GEMSTONE = 55;
		public const short TIL_WATER = 56; //An item that sits on a tile, if on divrsing stage, 'empty bottle' if not.
		public const short TIL_SPORE = 57;
		public const short TIL_YELLOW_ORB = 58;
		public const short TIL_GREEN_ORB = 59;
		public const short TIL_PURPLE_ORB = 60;
		public const short TIL_RED_ORB = 61;
		public const short TIL_BLUE_ORB = 62;
		public const short TIL_GREY_ORB = 63;
		public const short TIL_SEAWEED = 64;
		public const short TIL_ROASTED_SEAWEED = 65;
		public const short TIL_SEA_FOOD = 66;
		
		/// <summary>
		/// Trees that islands grow, what harvesting gives, and the buildings in the states that
		/// BUILD_MENU places. The kinds that no island grows take the unused ids 19 to 26.
		/// </summary>
		public enum ON_TILE {
			/// <summary>
			/// Several names share one value here. TREE, WOOD, LOG, STICK, BRANCH and STRAW are all
			/// TIL_WOOD (52), and PINE_CONE, ACORN and SEED are all TIL_SAPPLING (1). A value
			/// therefore maps back to only one name, and Enum.ToString on such a value may return
			/// any of its names.
			/// </summary>
			PINE_TREE = TIL_SPRUCE, HIGH_PINE_TREE = TIL_YEW, DECIDUOUS_TREE = TIL_OAK, YOUNG_PINE_TREE = TIL_WOODY_SAPPLING, SAPLING = TIL_SAPPLING,
			TREE = TIL_WOOD, WOOD = TIL_WOOD, LOG = TIL_WOOD, STICK = TIL_WOOD, BRANCH = TIL_WOOD, STRAW = TIL_WOOD,
			APPLE = TIL_ORACOT, BERRIES = TIL_ORACOT, PINE_CONE = TIL_SAPPLING, ACORN = TIL_SAPPLING, SEED = TIL_SAPPLING, OAK = TIL_OAK,
			LAMP_OFF = TIL_WINDMILL, LAMP_ON = TIL_OFF_WINDMILL, BUOY_OFF = TIL_WATERMILL, BUOY_ON = TIL_OFF_WATERMILL, MARKER_STONE = TIL_MARKER,
			/// <summary>
			/// TALL_PINE_TREE is set to 19 and each later member counts up by one:
			/// YOUNG_DECIDUOUS_TREE 20, YOUNG_TREE 21, SMALL_TREE 22, BUSH 23, YOUNG_OAK 24,
			/// SEEDLING 25, TREE_STUMP_SMALL 26. Inserting a member shifts every member after it.
			/// </summary>
			TALL_PINE_TREE = 19, YOUNG_DECIDUOUS_TREE, YOUNG_TREE, SMALL_TREE, BUSH, YOUNG_OAK, SEEDLING, TREE_STUMP_SMALL
		};
		
		/// <summary>
		/// Decorative ids run from 251 to 255 and technical ids from 256 to 258. The technical ids
		/// exceed 255, so they and MAX_ON_TILES need more than a byte.
		/// </summary>
		public const short TIL_SHELL = 251;
		public const short TIL_FOUNTAIN = 252;
		public const short TIL_CAIRN = 253;
		public const short TIL_SAND_CASTLE = 254;
		public const short TIL_SNOWMAN = 255;
		
		public const short TIL_TECHNICAL_ROCK = 256;
		public const short TIL_TECHNICAL_SNOW = 257;
		public const short TIL_TECHNICAL_LAVA = 258;
		
		/// <summary>
		/// MAX_ON_TILES (259) is one past TIL_TECHNICAL_LAVA. A new on id at or above it needs this
		/// raised before the static constructor can set its slot.
		/// </summary>
		public const short MAX_ON_TILES = 259;
		
		/// <summary>
		/// Sized by MAX_ON_TILES; the highest on-tile id, TIL_TECHNICAL_LAVA, is 258.
		/// Ids with no entry in the static constructor keep colour 0.
		/// </summary>
		public static readonly short[] ON_BACK_COLOURS = new short[MAX_ON_TILES];
		/// <summary>
		/// Parallel to ON_BACK_COLOURS and ON_CHARACTERS; all three are sized by MAX_ON_TILES.
		/// </summary>
		public static readonly short[] ON_FRONT_COLOURS = new short[MAX_ON_TILES];
		
		/// <summary>
		/// Air ids run from 1 to 6. MAX_AIR_TILES (7) is one past the last and sizes AIR_COLOURS
		/// and AIR_CHARACTERS.
		/// </summary>
		public const short TIL_CLOUD = 1;
		public const short TIL_SWARM = 2;
		public const short TIL_FLOCK = 3;
		public const short TIL_SPORES = 4;
		public const short TIL_SMOKE = 5;
		public const short TIL_DENSE_CLOUD = 6;
		public const short MAX_AIR_TILES = 7;
		
		/// <summary>
		/// Sized by MAX_AIR_TILES; air ids run from 1 to 6 and index 0 is left at its
		/// default.
		/// </summary>
		public static readonly short[] AIR_COLOURS = new short[MAX_AIR_TILES];
		
		/// <summary>
		/// Face colours are limited to five values (4, 6, 8, 12, 13), while the eye, hair and mouth
		/// lists each allow all sixteen values from 0 to 15.
		/// </summary>
		public static readonly short[] PERMITTED_FACE_COLOURS = {4, 6, 8, 12, 13};
		public static readonly short[] PERMITTED_EYE_COLOURS = {0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15};
		public static readonly short[] PERMITTED_HAIR_COLOURS = {0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15};
		public static readonly short[] PERMITTED_MOUTH_COLOURS = {0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15};

		/// <summary>
		/// Eleven ids: items, the four crop seeds and the decorative TIL_SHELL (251). A pick from
		/// this list can therefore be an item, a seed or a shell.
		/// </summary>
		public static readonly short[] RANDOM_BARREL_ITEMS = {TIL_BUBBLE, TIL_ORACOT, TIL_GARLIC, TIL_CERAMIC, TIL_GEMSTONE, TIL_SEAWEED, TIL_BUBBLE_SEED, TIL_ORACOT_SEED, TIL_COTTON_SEED, TIL_GARLIC_SEED, TIL_SHELL};
		
		/// <summary>
		/// The default window position is 400, 40. These are ints, while the default size above is
		/// short.
		/// </summary>
		public const int DEFAULT_WINDOW_X = 400;
		public const int DEFAULT_WINDOW_Y = 40;
		
		public const int BACK_OFFSET = 4;
		
		/// <summary>
		/// The default is 600 × 1000 = 600,000 and the minimum 10 × 1000 = 10,000. Both are ints
		/// because 600,000 exceeds the short range.
		/// </summary>
		public const int DEFAULT_AUTOSAVE_TICK = 600*1000;
		public const int MINIMUM_AUTOSAVE_TICK = 10*1000;
		
		public const int PROCESS_TICK = 15;
		public const int RENDER_TICK = 50;
		public const int MESSAGE_TICKS = 40;
		public const int MESSAGE_TICK = 100;
		
		public const int BEEP_TIME = 50;
		
		/// <summary>
		/// Equal-temperament note frequencies in hertz, rounded to whole numbers, from A (440/2 =
		/// 220) up to G sharp (415). The octave runs A, A sharp and B, then C through G sharp.
		/// </summary>
		public const int NOTE_A = (440/2);
		public const int NOTE_A_S = 233;
		public const int NOTE_B = 247;
		
		public const int NOTE_C = 262;
		public const int NOTE_C_S = 277;

		public const int NOTE_D = 294;
		public const int NOTE_D_S = 311;
		
		public const int NOTE_E = 330;
		public const int NOTE_F = 349;
		public const int NOTE_F_S = 370;
		
		public const int NOTE_G = 392;
		public const int NOTE_G_S = 415;
		
		/// <summary>
		/// Interface sounds reuse the notes: acknowledge is G (392), message is F (349) and error
		/// is C (262).
		/// </summary>
		public const int NOTE_ACKNOWLEDGE = NOTE_G;
		public const int NOTE_MESSAGE = NOTE_F;
		public const int NOTE_ERROR = NOTE_C;
		
		/// <summary>
		/// RANDOM_CERAMIC_LIFT_CHANCE is 8192/400 in integer arithmetic, so it is 20 rather than
		/// 20.48, and it follows any change to MAX_ACTIVE_TILES.
		/// </summary>
		public const int RANDOM_GEMSTONE_LIFT_CHANCE = 100;
		public const int RANDOM_CERAMIC_LIFT_CHANCE = Constant.MAX_ACTIVE_TILES/400;
		
		/// <summary>
		/// Tick intervals as longs. The general, player movement, screen check, random, generation
		/// and walk ticks share 100; the active tile, air movement and movement ticks share 1000.
		/// </summary>
		public const long GENERAL_PROCESS_TICK = 100;
		public const long PLAYER_MOVEMENT_TICK = 100;
		public const long SCREEN_CHECK_TICK = 100;
		
		public const long ACTIVE_TILE_CHECK_TICK = 1000;
		public const long AIR_MOVEMENT_TICK = 1000;
		
		public const long RANDOM_TICK = 100;
		
		/// <summary>
		/// WINDOWS_SAVING_COOLDOWN_TICK takes the int PROCESS_TICK (15) as a long, so changing
		/// PROCESS_TICK changes it too; the Linux cooldown is fixed at 40.
		/// </summary>
		public const long WINDOWS_SAVING_COOLDOWN_TICK = PROCESS_TICK;
		public const long LINUX_SAVING_COOLDOWN_TICK = 40;
		
		public const long GENERATION_TICK = 100;
		
		public const long WALK_TICK = 100;
		
		public const long MOVEMENT_TICK = 1000;
		
		/// <summary>
		/// The marker readout period of 500 equals ten unfurl steps of 50.
		/// </summary>
		public const long MARKER_READOUT_TICK = 500;
		public const long MARKER_READOUT_UNFURL_TICK = 50;
		
		public const long WAVE_SPAWN_TICK = 100;
		public const long WAVE_PROCESS_TICK = 250;
		
		public const float WORLD_HEIGHT_RENDER_MODIFIER = 0.5f;
		
		/// <summary>
		/// All three velocity trims are 0.1. The maximums are multiples of them: horizontal 0.1 × 4
		/// = 0.4, vertical 0.1 and longitudinal 0.1 × 2 = 0.2.
		/// </summary>
		public const float BLIMP_VELOCITY_HORIZONTAL_TRIM = 0.1f;
		public const float BLIMP_VELOCITY_VERTICAL_TRIM = 0.1f;
		public const float BLIMP_VELOCITY_LONGITUDINAL_TRIM = 0.1f;
		
		/// <summary>
		/// MAX_LONGITUDINAL_VELOCITY and MAX_HORIZONTAL_VELOCITY also serve as the fourth
		/// TownObject argument for one mountain row and one distant tree row in each background
		/// array, so changing a speed limit moves those values too.
		/// </summary>
		public const float MAX_HORIZONTAL_VELOCITY = BLIMP_VELOCITY_HORIZONTAL_TRIM*4;
		public const float MAX_VERTICAL_VELOCITY = BLIMP_VELOCITY_VERTICAL_TRIM;
		public const float MAX_LONGITUDINAL_VELOCITY = BLIMP_VELOCITY_LONGITUDINAL_TRIM*2;
		
		public const float MIN_FLIGHT_HEIGHT = 2f;
		
		public const float MIN_MOVEMENT_THRESHOLD = 0.01f;
		
		/// <summary>
		/// RAD_VALD is π/180 and turns degrees into radians by multiplication, so 180 × RAD_VALD =
		/// π; INVERSE_RAD_VALD is 180/π for the reverse conversion.
		/// </summary>
		public const double RAD_VALD = 0.017453292519943295;
		public const double INVERSE_RAD_VALD = 57.29577951308232;
		
		/// <summary>
		/// Character tables indexed by tile id like the colour tables and sized by the same MAX_*
		/// counts; slots the static constructor does not set hold '\0'.
		/// </summary>
		public static readonly char[] GROUND_CHARACTERS = new char[MAX_GROUND_TILES];
		/// <summary>
		/// The CHARACTER_FRAMES rows, eleven frames of twelve rows that are nine characters wide,
		/// pad the figure with this character.
		/// </summary>
		public const char TRANSPARENT_CHARACTER = '₧';
		public static readonly char[] ON_CHARACTERS = new char[MAX_ON_TILES];
		public static readonly char[] AIR_CHARACTERS = new char[MAX_AIR_TILES];
		
		public const string FILE_EXTENSION_CONFIG = ".cfg";
		
		public const string FILE_EXTENSION_IMAGE = ".img";
		public const string FILE_EXTENSION_MUSIC = ".mp3";
		public const string FILE_EXTENSION_SAVE = ".sav";
		public const string RESOURCE_PATH = "res/";
		/// <summary>
		/// SAVE_FILE_NAME and CONFIG_FILE_NAME hold the same text; only FILE_EXTENSION_SAVE and
		/// FILE_EXTENSION_CONFIG differ.
		/// </summary>
		public const string SAVE_FILE_NAME = "blimdom";
		public const string MUSIC_INTRO_NAME = "music/intro";
		public const string MUSIC_GAME_NAME = "music/game";
		public const string CONFIG_FILE_NAME = "blimdom";
		
		/// <summary>
		/// Key strings. The language key, the autosave key and the two interface colour keys are
		/// reused in WINDOWS_OPTIONS and LINUX_OPTIONS.
		/// </summary>
		public const string LANGUAGE_DELIMITER = "language";
		public const string MUSIC_DELIMITER = "music";
		public const string REFRESH_LINUX_TERMINAL_ON_DRAW_DELIMITER = "refreshLinuxWindowOnDraw";
		public const string AUTOSAVE_DELIMITER = "autosave";
		public const string WINDOW_X_DELIMITER = "windowX";
		public const string WINDOW_Y_DELIMITER = "windowY";
		public const string OBFUSCATE_PLAYER_DATA_DELIMITER = "obfuscatePlayerData";
		public const string BEEPER_DELIMITER = "beeper";
		public const string NEUTRAL_INTERFACE_COLOUR_DELIMITER = "neutralInterfaceColour";
		public const string ACTION_INTERFACE_COLOUR_DELIMITER = "actionInterfaceColour";
		public const string VERSION_DELIMITER = "version";
		public const string PLAYER_DATA_OBFUSCATED_DELIMITER = "playerDataObfuscated";
		public const string GROUND_MAP_DELIMITER = "ground";
		public const string ON_MAP_DELIMITER = "on";
		public const string AIR_MAP_DELIMITER = "air";
		public const string ENTITY_DELIMITER = "entity";
		public const string PERSPECTIVE_DELIMITER = "perspective";
		public const string PLAYER_X_DELIMITER = "playerX";
		public const string PLAYER_Y_DELIMITER = "playerY";
		public const string PLAYER_Z_DELIMITER = "playerZ";
		public const string PLAYER_BLIMP_DELIMITER = "playerBlimp";
		public const string IN_TOWN_DELIMITER = "inTown";
		public const string IN_OBJECT_DELIMITER = "inObject";
		public const string INVENTORY_DELIMITER = "inventory";
		public const string AVATAR_DELIMITER = "avatar";
		
		/// <summary>
		/// The Linux list is the Windows list with "linuxWindowRefresh" inserted at index 5, so
		/// from that point the indexes differ by one: NEUTRAL_INTERFACE_COLOUR_DELIMITER is at 5 on
		/// Windows and at 6 on Linux. Code that indexes these lists must use the list for the
		/// running platform.
		/// </summary>
		public static readonly string[] WINDOWS_OPTIONS = {LANGUAGE_DELIMITER, AUTOSAVE_DELIMITER, "obfuscateSave", "transitionCinematics", "interfaceBeep", NEUTRAL_INTERFACE_COLOUR_DELIMITER, ACTION_INTERFACE_COLOUR_DELIMITER};
		public static readonly string[] LINUX_OPTIONS = {LANGUAGE_DELIMITER, AUTOSAVE_DELIMITER, "obfuscateSave", "transitionCinematics", "interfaceBeep", "linuxWindowRefresh", NEUTRAL_INTERFACE_COLOUR_DELIMITER, ACTION_INTERFACE_COLOUR_DELIMITER};
		public static readonly string[] LANGUAGES = {"en-gb", "en-us"};
		
		public const string DRAMATIC_PAUSE = "                                    ";
		
		/// <summary>
		/// Sixteen prefixes and fifteen suffixes, so pairing one of each gives 16 × 15 = 240
		/// combinations.
		/// </summary>
		public static readonly string[] PREFIXES = {"Eni", "Fuma", "Li", "Tre", "Woo", "Wo", "Mere", "Lo", "Lum", "Sne", "Yun", "Dac", "Kir", "O", "Iko", "Gi"};
		public static readonly string[] SUFFIXES = {"ton", "ta", "hox", "det", "hu", "ler", "brep", "ya", "wen", "qui", "ga", "hat", "mu", "sche", "dae"};

		//Animation
		public static readonly string[][] CHARACTER_FRAMES = {new string[]{"₧₧▄███▄₧₧", "₧₧█ █ █₧₧", "₧₧█▀▀▀█₧₧", "₧₧₧███₧₧₧", "▄███████▄", "██▀███▀██", "██₧███₧██", "▀█₧███₧█▀", "₧₧██₧██₧₧", "₧₧██₧██₧₧", "₧₧₧█₧█₧₧₧", "₧₧██₧██₧₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧███ █₧₧", "₧₧███▀▀₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧████₧₧₧", "₧₧₧████₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧₧₧██₧₧₧", "₧₧₧██₧₧₧₧", "₧₧₧███₧₧₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧███ █₧₧", "₧₧███▀▀₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧████▄₧₧", "₧₧██████₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧█████₧₧", "₧██▀₧██▄₧", "₧▀██₧██▀₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧███ █₧₧", "₧₧███▀▀₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧████▄₧₧", "₧₧██████₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧▄█████₧₧", "███▀₧▀██₧", "▀██₧₧₧███"},
															new string[]{"₧₧▄███▄₧₧", "₧₧███ █₧₧", "₧₧███▀▀₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧████₧₧₧", "₧₧█████₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧▄▄████₧₧", "₧██▀₧██₧₧", "₧▀▀₧₧███₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧███ █₧₧", "₧₧███▀▀₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧████₧₧₧", "₧₧█████₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧▄████₧₧", "₧₧████▀₧₧", "₧₧▀▀███₧₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧█ ███₧₧", "₧₧▀▀███₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧₧████₧₧", "₧₧████₧₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧₧██₧₧₧₧", "₧₧₧₧██₧₧₧", "₧₧₧███₧₧₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧█ ███₧₧", "₧₧▀▀███₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧▄████₧₧", "₧██████₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧█████₧₧", "₧▄██₧▀██₧", "₧▀██₧██▀₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧█ ███₧₧", "₧₧▀▀███₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧▄████₧₧", "₧██████₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧█████▄₧", "₧██▀₧▀███", "███₧₧₧██▀"},
															new string[]{"₧₧▄███▄₧₧", "₧₧█ ███₧₧", "₧₧▀▀███₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧₧████₧₧", "₧₧█████₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧████▄▄₧", "₧₧██₧▀██₧", "₧███₧₧▀▀₧"},
															new string[]{"₧₧▄███▄₧₧", "₧₧█ ███₧₧", "₧₧▀▀███₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧₧████₧₧", "₧₧█████₧₧", "₧₧₧███₧₧₧", "₧₧₧███₧₧₧", "₧₧████▄₧₧", "₧₧▀████₧₧", "₧₧███▀▀₧₧"}};
		
		//Town entities.
		public static readonly TownObject SMALL_BLIMP_TOWN_OBJECT = new(OBJ_SMALL_BLIMP, -10, -20, 0.9f);
		/// <summary>
		/// The in-town blimps share x -10 and a fourth argument of 0.9, with y stepping -20, -21
		/// and -22 from small to large. The DERIGIBLE versions below sit at 0, 0 with 1; the medium
		/// one passes the int 1, which converts to the same float as 1f.
		/// </summary>
		public static readonly TownObject MEDIUM_BLIMP_TOWN_OBJECT = new(OBJ_MEDIUM_BLIMP, -10, -21, 0.9f);
		public static readonly TownObject LARGE_BLIMP_TOWN_OBJECT = new(OBJ_LARGE_BLIMP, -10, -22, 0.9f);
		
		public static readonly TownObject SMALL_BLIMP_DERIGIBLE_OBJECT = new(OBJ_SMALL_BLIMP, 0, 0, 1f);
		public static readonly TownObject MEDIUM_BLIMP_DERIGIBLE_OBJECT = new(OBJ_MEDIUM_BLIMP, 0, 0, 1);
		public static readonly TownObject LARGE_BLIMP_DERIGIBLE_OBJECT = new(OBJ_LARGE_BLIMP, 0, 0, 1f);
		
		/// <summary>
		/// Forty entries: eight mountains, then three rows of nine distant trees, then five near
		/// trees, ordered by the fourth argument from 0.1 up to 0.8. Two of the rows take
		/// MAX_LONGITUDINAL_VELOCITY (0.2) and MAX_HORIZONTAL_VELOCITY (0.4) as that argument.
		/// </summary>
		public static readonly TownObject[] STANDARD_BACKGROUND_OBJECTS = 
		{
			//Mountains
			new(OBJ_MOUNTAIN, -40, -9, 0.1f),
			new(OBJ_MOUNTAIN, -20, -9, 0.1f),
			new(OBJ_MOUNTAIN, 20, -9, 0.1f),
			
			new(OBJ_MOUNTAIN, -60, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, -10, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, 30, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, 50, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, 60, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			
			//Distant trees.
			new(OBJ_DISTANT_TREE, -90, -10, 0.3f),
			new(OBJ_DISTANT_TREE, -60, -10, 0.3f),
			new(OBJ_DISTANT_TREE, -30, -10, 0.3f),
			new(OBJ_DISTANT_TREE, -25, -10, 0.3f),
			new(OBJ_DISTANT_TREE, -15, -10, 0.3f),
			new(OBJ_DISTANT_TREE, 5, -10, 0.3f),
			new(OBJ_DISTANT_TREE, 40, -10, 0.3f),
			new(OBJ_DISTANT_TREE, 70, -10, 0.3f),
			new(OBJ_DISTANT_TREE, 100, -10, 0.3f),
			
			//Furthest plants.
			new(OBJ_DISTANT_TREE, -110, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, -80, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, -50, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, -20, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, -10, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, 10, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, 60, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, 30, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_TREE, 120, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			
			//Middle distance plants.
			new(OBJ_DISTANT_TREE, -120, -4, 0.6f),
			new(OBJ_DISTANT_TREE, -60, -4, 0.6f),
			new(OBJ_DISTANT_TREE, -30, -4, 0.6f),
			new(OBJ_DISTANT_TREE, -10, -4, 0.6f),
			new(OBJ_DISTANT_TREE, 10, -4, 0.6f),
			new(OBJ_DISTANT_TREE, 20, -4, 0.6f),
			new(OBJ_DISTANT_TREE, 50, -4, 0.6f),
			new(OBJ_DISTANT_TREE, 80, -4, 0.6f),
			new(OBJ_DISTANT_TREE, 100, -4, 0.6f),
			
			//Near trees.
			new(OBJ_NEAR_TREE, -70, -16, 0.7f),
			new(OBJ_NEAR_TREE, 80, -16, 0.7f),
			
			new(OBJ_NEAR_TREE, -20, -16, 0.8f),
			new(OBJ_NEAR_TREE, 60, -16, 0.8f),
			new(OBJ_NEAR_TREE, 120, -16, 0.8f),
		};
		/// <summary>
		/// Same forty positions and fourth arguments as STANDARD_BACKGROUND_OBJECTS, with the
		/// poison tree ids in place of the tree ids. The two arrays are separate literals, so a
		/// change to one does not carry to the other.
		/// </summary>
		public static readonly TownObject[] DESERTED_BACKGROUND_OBJECTS = 
		{
			//Mountains
			new(OBJ_MOUNTAIN, -40, -9, 0.1f),
			new(OBJ_MOUNTAIN, -20, -9, 0.1f),
			new(OBJ_MOUNTAIN, 20, -9, 0.1f),
			
			new(OBJ_MOUNTAIN, -60, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, -10, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, 30, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, 50, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			new(OBJ_MOUNTAIN, 60, -10, Constant.MAX_LONGITUDINAL_VELOCITY),
			
			//Distant poison trees.
			new(OBJ_DISTANT_POISON_TREE, -90, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, -60, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, -30, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, -25, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, -15, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, 5, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, 40, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, 70, -10, 0.3f),
			new(OBJ_DISTANT_POISON_TREE, 100, -10, 0.3f),
			
			//Furthest plants.
			new(OBJ_DISTANT_POISON_TREE, -110, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, -80, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, -50, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, -20, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, -10, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, 10, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, 60, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, 30, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			new(OBJ_DISTANT_POISON_TREE, 120, -8, Constant.MAX_HORIZONTAL_VELOCITY),
			
			//Middle distance plants.
			new(OBJ_DISTANT_POISON_TREE, -120, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, -60, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, -30, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, -10, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, 10, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, 20, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, 50, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, 80, -4, 0.6f),
			new(OBJ_DISTANT_POISON_TREE, 100, -4, 0.6f),
			
			//Poison trees.
			new(OBJ_NEAR_POISON_TREE, -70, -16, 0.7f),
			new(OBJ_NEAR_POISON_TREE, 80, -16, 0.7f),
			
			new(OBJ_NEAR_POISON_TREE, -20, -16, 0.8f),
			new(OBJ_NEAR_POISON_TREE, 60, -16, 0.8f),
			new(OBJ_NEAR_POISON_TREE, 120, -16, 0.8f),
		};
		/// <summary>
		/// A single window entry.
		/// </summary>
		public static readonly TownObject[] HUT_BACKGROUND_OBJECTS = 
		{
			//Hut back being behind characters.
			new(OBJ_WINDOW, -10, -8, 0.9f),
		};
		/// <summary>
		/// Nine entries: three huts at x -90, -40 and 40, then three people, two barrels and the
		/// cat, each with a fourth argument of 1 or 1.1.
		/// </summary>
		public static readonly TownObject[] STANDARD_FOREGROUND_OBJECTS = 
		{
			//Huts.
			new(OBJ_HUT, -90, -3, 1f),
			new(OBJ_HUT, -40, -3, 1f),
			new(OBJ_HUT, 40, -3, 1f),
			
			//People.
			new(OBJ_PERSON, -140, -1, 1.1f),
			new(OBJ_PERSON, -30, -1, 1.1f),
			new(OBJ_PERSON, 80, -1, 1.1f),
			
			//Barrels.
			new(OBJ_BARREL, -70, -1, 1.1f),
			new(OBJ_BARREL, 50, -1, 1.1f),
			
			//Cat.
			new(OBJ_CATTO, 44, -12, 1.1f),
		};
		/// <summary>
		/// Keeps the three huts at the same x as the standard town but has no people or cat, and
		/// places its two barrels at -100 and 60 instead of -70 and 50.
		/// </summary>
		public static readonly TownObject[] DESERTED_FOREGROUND_OBJECTS = 
		{
			//Huts.
			new(OBJ_HUT, -90, -3, 1f),
			new(OBJ_HUT, -40, -3, 1f),
			new(OBJ_HUT, 40, -3, 1f),
			
			//Barrels.
			new(OBJ_BARREL, -100, -1, 1.1f),
			new(OBJ_BARREL, 60, -1, 1.1f),
		};
		/// <summary>
		/// Four entries: two walls at x -100 and 100, then one barrel and one person.
		/// </summary>
		public static readonly TownObject[] HUT_FOREGROUND_OBJECTS = 
		{
			//Hut front walls.
			new(OBJ_WALL, -100, 0, 1f),
			new(OBJ_WALL, 100, 0, 1f),
			
			//Hut front barrel and person.
			new(OBJ_BARREL, 10, -1, 1.1f),
			new(OBJ_PERSON, -30, -1, 1.1f),
		};
		
		/// <summary>
		/// Thirteen templates, each with a text key, a ground id, an on id and rows of pairs made
		/// of an on-tile id and a number. In every entry exactly one of the two ids is INVALID:
		/// yard and boards give a ground id, and all the others give an on id. buildPicker, for
		/// example, has four rows: wood 8, ceramic 4, gemstone 1 and quilt 3. The seed and sapling
		/// entries place the same id they list, at 1.
		/// </summary>
		public static readonly BuildTemplate[] BUILD_MENU = 
		{
			new("buildYard", TIL_YARD, INVALID, new short[,]{{TIL_WOOD, 4}}),
			new("buildBoards", TIL_BOARDS, INVALID, new short[,]{{TIL_WOOD, 2}}),
			new("buildWaterLift", INVALID, TIL_WATER_LIFT, new short[,]{{TIL_WOOD, 10}, {TIL_CERAMIC, 2}}),
			new("buildPicker", INVALID, TIL_PICKER, new short[,]{{TIL_WOOD, 8}, {TIL_CERAMIC, 4}, {TIL_GEMSTONE, 1}, {TIL_QUILT, 3}}),
			new("buildAuger", INVALID, TIL_AUGER, new short[,]{{TIL_WOOD, 5}, {TIL_CERAMIC_PLATE, 1}, {TIL_GEMSTONE, 1}, {TIL_QUILT, 2}}),
			new("buildWatermill", INVALID, TIL_WATERMILL, new short[,]{{TIL_WOOD, 20}, {TIL_GEMSTONE, 1}, {TIL_CERAMIC, 1}}),
			new("buildWindmill", INVALID, TIL_WINDMILL, new short[,]{{TIL_WOOD, 10}, {TIL_GEMSTONE, 1}, {TIL_QUILT, 10}}),
			new("buildMarker", INVALID, TIL_MARKER, new short[,]{{TIL_GEMSTONE, 1}, {TIL_CERAMIC, 5}}),
			new("buildBubble", INVALID, TIL_BUBBLE_SEED, new short[,]{{TIL_BUBBLE_SEED, 1}}),
			new("buildOracot", INVALID, TIL_ORACOT_SEED, new short[,]{{TIL_ORACOT_SEED, 1}}),
			new("buildCotton", INVALID, TIL_COTTON_SEED, new short[,]{{TIL_COTTON_SEED, 1}}),
			new("buildGarlic", INVALID, TIL_GARLIC_SEED, new short[,]{{TIL_GARLIC_SEED, 1}}),
			new("buildSappling", INVALID, TIL_SAPPLING, new short[,]{{TIL_SAPPLING, 1}}),
		};

		/// <summary>
		/// Runs once, after the field initializers and before any static readonly member is used.
		/// It fills tables the initializers have already allocated. An index past an array's length
		/// here throws, and the type then fails to initialise and stays unusable for the rest of
		/// the process.
		/// </summary>
		static Constant()
		{
			// Slot layouts by blimp size, with lengths 5, 8 and 12 matching SMALL_SLOTS,
			// MEDIUM_SLOTS and LARGE_SLOTS; NOTHING (0) marks an empty slot. The large layout
			// holds two balloons.
			SMALL_INITIAL_COMPONENTS = new byte[]{NOTHING, COMPONENT_HARPOON, COMPONENT_SAIL, COMPONENT_BALLOON, NOTHING};
			MEDIUM_INITIAL_COMPONENTS = new byte[]{NOTHING, COMPONENT_HARPOON, NOTHING, COMPONENT_SAIL, NOTHING, COMPONENT_BALLOON, NOTHING, NOTHING};
			LARGE_INITIAL_COMPONENTS = new byte[]{NOTHING, NOTHING, COMPONENT_ANCHOR, NOTHING, COMPONENT_PROPELLER, COMPONENT_ENGINE, NOTHING, COMPONENT_BALLOON, COMPONENT_BALLOON, NOTHING, NOTHING, NOTHING};
			
			// Each ground id sets its character, front colour and back colour together. A new id
			// needs all three, or the missing ones stay at '\0' or 0.
			GROUND_CHARACTERS[TIL_DEEP_SEA] = '≈';
			GROUND_FRONT_COLOURS[TIL_DEEP_SEA] = 11;
			GROUND_BACK_COLOURS[TIL_DEEP_SEA] = 9;
			
			GROUND_CHARACTERS[TIL_SHALLOW_WATER] = ' '; //Colour only desired.
			GROUND_FRONT_COLOURS[TIL_SHALLOW_WATER] = 1;
			GROUND_BACK_COLOURS[TIL_SHALLOW_WATER] = 11;
			
			GROUND_CHARACTERS[TIL_SAND] = '░';
			GROUND_FRONT_COLOURS[TIL_SAND] = 6;
			GROUND_BACK_COLOURS[TIL_SAND] = 14;
			
			GROUND_CHARACTERS[TIL_SOIL] = '▒';
			GROUND_FRONT_COLOURS[TIL_SOIL] = 0;
			GROUND_BACK_COLOURS[TIL_SOIL] = 2;
			
			GROUND_CHARACTERS[TIL_ROCK] = '^';
			GROUND_FRONT_COLOURS[TIL_ROCK] = 7;
			GROUND_BACK_COLOURS[TIL_ROCK] = 8;
			
			GROUND_CHARACTERS[TIL_SNOW] = '^';
			GROUND_FRONT_COLOURS[TIL_SNOW] = 7;
			GROUND_BACK_COLOURS[TIL_SNOW] = 15;
			
			GROUND_CHARACTERS[TIL_LAVA] = 'æ';
			GROUND_FRONT_COLOURS[TIL_LAVA] = 0;
			GROUND_BACK_COLOURS[TIL_LAVA] = 12;
			
			GROUND_CHARACTERS[TIL_YARD] = '▒';
			GROUND_FRONT_COLOURS[TIL_YARD] = 2;
			GROUND_BACK_COLOURS[TIL_YARD] = 6;
			
			GROUND_CHARACTERS[TIL_BOARDS] = '=';
			GROUND_FRONT_COLOURS[TIL_BOARDS] = 6;
			GROUND_BACK_COLOURS[TIL_BOARDS] = 4;
			
			// YOUTH_WATER keeps the shallow water colours (1 on 11) but takes the deep sea
			// character.
			GROUND_CHARACTERS[TIL_YOUTH_WATER] = '≈';
			GROUND_FRONT_COLOURS[TIL_YOUTH_WATER] = 1;
			GROUND_BACK_COLOURS[TIL_YOUTH_WATER] = 11;
			
			// Metal plate and concrete share the rock colours (7 on 8) and differ from rock only
			// by character.
			GROUND_CHARACTERS[TIL_METAL_PLATE] = '■';
			GROUND_FRONT_COLOURS[TIL_METAL_PLATE] = 7;
			GROUND_BACK_COLOURS[TIL_METAL_PLATE] = 8;
			
			GROUND_CHARACTERS[TIL_CONCRETE] = '▒';
			GROUND_FRONT_COLOURS[TIL_CONCRETE] = 7;
			GROUND_BACK_COLOURS[TIL_CONCRETE] = 8;
			
			GROUND_CHARACTERS[TIL_FAKE_SEA_SHADOW] = '█';
			GROUND_FRONT_COLOURS[TIL_FAKE_SEA_SHADOW] = 1;
			GROUND_BACK_COLOURS[TIL_FAKE_SEA_SHADOW] = 9;
			
			// Most on-tile entries set back colour 16, one past the 0 to 15 found in the PERMITTED
			// lists. The ones with a back colour inside that range are the mills, the diviner, the
			// trade post, the marker, water, the fountain and the technical tiles.
			ON_CHARACTERS[TIL_SAPPLING] = 'Y';
			ON_FRONT_COLOURS[TIL_SAPPLING] = 10;
			ON_BACK_COLOURS[TIL_SAPPLING] = 16;
			
			ON_CHARACTERS[TIL_WOODY_SAPPLING] = '¥';
			ON_FRONT_COLOURS[TIL_WOODY_SAPPLING] = 10;
			ON_BACK_COLOURS[TIL_WOODY_SAPPLING] = 16;
			
			ON_CHARACTERS[TIL_SPRUCE] = '▲';
			ON_FRONT_COLOURS[TIL_SPRUCE] = 10;
			ON_BACK_COLOURS[TIL_SPRUCE] = 16;
			
			ON_CHARACTERS[TIL_OAK] = '♣';
			ON_FRONT_COLOURS[TIL_OAK] = 10;
			ON_BACK_COLOURS[TIL_OAK] = 16;
			
			ON_CHARACTERS[TIL_YEW] = '♠';
			ON_FRONT_COLOURS[TIL_YEW] = 10;
			ON_BACK_COLOURS[TIL_YEW] = 16;
			
			ON_CHARACTERS[TIL_POISON_TREE] = 'Ω';
			ON_FRONT_COLOURS[TIL_POISON_TREE] = 5;
			ON_BACK_COLOURS[TIL_POISON_TREE] = 16;
			
			// All four crop seeds share '∙' with front colour 6, so seeds of different crops look
			// the same; only the sprout and plant stages differ.
			ON_CHARACTERS[TIL_BUBBLE_SEED] = '∙';
			ON_FRONT_COLOURS[TIL_BUBBLE_SEED] = 6;
			ON_BACK_COLOURS[TIL_BUBBLE_SEED] = 16;
			
			ON_CHARACTERS[TIL_BUBBLE_SPROUT] = 'ç';
			ON_FRONT_COLOURS[TIL_BUBBLE_SPROUT] = 5;
			ON_BACK_COLOURS[TIL_BUBBLE_SPROUT] = 16;
			
			ON_CHARACTERS[TIL_BUBBLE_PLANT] = 'Ç';
			ON_FRONT_COLOURS[TIL_BUBBLE_PLANT] = 13;
			ON_BACK_COLOURS[TIL_BUBBLE_PLANT] = 16;
			
			ON_CHARACTERS[TIL_ORACOT_SEED] = '∙';
			ON_FRONT_COLOURS[TIL_ORACOT_SEED] = 6;
			ON_BACK_COLOURS[TIL_ORACOT_SEED] = 16;
			
			ON_CHARACTERS[TIL_ORACOT_SPROUT] = 'δ';
			ON_FRONT_COLOURS[TIL_ORACOT_SPROUT] = 12;
			ON_BACK_COLOURS[TIL_ORACOT_SPROUT] = 16;
			
			ON_CHARACTERS[TIL_ORACOT_PLANT] = 'ß';
			ON_FRONT_COLOURS[TIL_ORACOT_PLANT] = 4;
			ON_BACK_COLOURS[TIL_ORACOT_PLANT] = 16;
			
			ON_CHARACTERS[TIL_COTTON_SEED] = '∙';
			ON_FRONT_COLOURS[TIL_COTTON_SEED] = 6;
			ON_BACK_COLOURS[TIL_COTTON_SEED] = 16;
			
			ON_CHARACTERS[TIL_COTTON_SPROUT] = 'V';
			ON_FRONT_COLOURS[TIL_COTTON_SPROUT] = 10;
			ON_BACK_COLOURS[TIL_COTTON_SPROUT] = 16;
			
			ON_CHARACTERS[TIL_COTTON_PLANT] = '▼';
			ON_FRONT_COLOURS[TIL_COTTON_PLANT] = 15;
			ON_BACK_COLOURS[TIL_COTTON_PLANT] = 16;
			
			ON_CHARACTERS[TIL_GARLIC_SEED] = '∙';
			ON_FRONT_COLOURS[TIL_GARLIC_SEED] = 6;
			ON_BACK_COLOURS[TIL_GARLIC_SEED] = 16;
			
			ON_CHARACTERS[TIL_GARLIC_SPROUT] = '┬';
			ON_FRONT_COLOURS[TIL_GARLIC_SPROUT] = 15;
			ON_BACK_COLOURS[TIL_GARLIC_SPROUT] = 16;
			
			ON_CHARACTERS[TIL_GARLIC_PLANT] = '╪';
			ON_FRONT_COLOURS[TIL_GARLIC_PLANT] = 7;
			ON_BACK_COLOURS[TIL_GARLIC_PLANT] = 16;
			
			// Dwelling and diviner share '⌂' and differ only in colours: 7 on 16 for the dwelling
			// against 5 on 6 for the diviner.
			ON_CHARACTERS[TIL_DWELLING] = '⌂';
			ON_FRONT_COLOURS[TIL_DWELLING] = 7;
			ON_BACK_COLOURS[TIL_DWELLING] = 16;
			
			// The on and off states of the windmill, and below of the watermill, have identical
			// entries, so these tables alone do not show which state a tile is in.
			ON_CHARACTERS[TIL_WINDMILL] = 'X';
			ON_FRONT_COLOURS[TIL_WINDMILL] = 4;
			ON_BACK_COLOURS[TIL_WINDMILL] = 6;
			
			ON_CHARACTERS[TIL_OFF_WINDMILL] = 'X';
			ON_FRONT_COLOURS[TIL_OFF_WINDMILL] = 4;
			ON_BACK_COLOURS[TIL_OFF_WINDMILL] = 6;
			
			ON_CHARACTERS[TIL_WATERMILL] = 'Φ';
			ON_FRONT_COLOURS[TIL_WATERMILL] = 4;
			ON_BACK_COLOURS[TIL_WATERMILL] = 11;
			
			ON_CHARACTERS[TIL_OFF_WATERMILL] = 'Φ';
			ON_FRONT_COLOURS[TIL_OFF_WATERMILL] = 4;
			ON_BACK_COLOURS[TIL_OFF_WATERMILL] = 11;
			
			ON_CHARACTERS[TIL_WATER_LIFT] = 'π';
			ON_FRONT_COLOURS[TIL_WATER_LIFT] = 7;
			ON_BACK_COLOURS[TIL_WATER_LIFT] = 16;
			
			ON_CHARACTERS[TIL_PICKER] = '₧';
			ON_FRONT_COLOURS[TIL_PICKER] = 7;
			ON_BACK_COLOURS[TIL_PICKER] = 16;
			
			ON_CHARACTERS[TIL_AUGER] = 'Æ';
			ON_FRONT_COLOURS[TIL_AUGER] = 7;
			ON_BACK_COLOURS[TIL_AUGER] = 16;
			
			ON_CHARACTERS[TIL_DIVINER] = '⌂';
			ON_FRONT_COLOURS[TIL_DIVINER] = 5;
			ON_BACK_COLOURS[TIL_DIVINER] = 6;
			
			ON_CHARACTERS[TIL_TRADE_POST] = '¶';
			ON_FRONT_COLOURS[TIL_TRADE_POST] = 5;
			ON_BACK_COLOURS[TIL_TRADE_POST] = 6;
			
			ON_CHARACTERS[TIL_MARKER] = '◙';
			ON_FRONT_COLOURS[TIL_MARKER] = 5;
			ON_BACK_COLOURS[TIL_MARKER] = 7;
			
			// TIL_BUBBLE and the six orbs below share '○' and are told apart only by front colour:
			// bubble 13, yellow 6, green 10, purple 13, red 4, blue 1 and grey 8. Bubble and
			// purple orb both use 13.
			ON_CHARACTERS[TIL_BUBBLE] = '○';
			ON_FRONT_COLOURS[TIL_BUBBLE] = 13;
			ON_BACK_COLOURS[TIL_BUBBLE] = 16;
			
			ON_CHARACTERS[TIL_ORACOT] = 'σ';
			ON_FRONT_COLOURS[TIL_ORACOT] = 4;
			ON_BACK_COLOURS[TIL_ORACOT] = 16;
			
			ON_CHARACTERS[TIL_QUILT] = '■';
			ON_FRONT_COLOURS[TIL_QUILT] = 15;
			ON_BACK_COLOURS[TIL_QUILT] = 16;
			
			ON_CHARACTERS[TIL_GARLIC] = '∞';
			ON_FRONT_COLOURS[TIL_GARLIC] = 14;
			ON_BACK_COLOURS[TIL_GARLIC] = 16;
			
			ON_CHARACTERS[TIL_WOOD] = '═';
			ON_FRONT_COLOURS[TIL_WOOD] = 6;
			ON_BACK_COLOURS[TIL_WOOD] = 16;
			
			ON_CHARACTERS[TIL_CERAMIC] = '»';
			ON_FRONT_COLOURS[TIL_CERAMIC] = 7;
			ON_BACK_COLOURS[TIL_CERAMIC] = 16;
			
			ON_CHARACTERS[TIL_CERAMIC_PLATE] = '≡';
			ON_FRONT_COLOURS[TIL_CERAMIC_PLATE] = 7;
			ON_BACK_COLOURS[TIL_CERAMIC_PLATE] = 16;
			
			ON_CHARACTERS[TIL_GEMSTONE] = '☼';
			ON_FRONT_COLOURS[TIL_GEMSTONE] = 1;
			ON_BACK_COLOURS[TIL_GEMSTONE] = 16;
			
			ON_CHARACTERS[TIL_WATER] = '≈';
			ON_FRONT_COLOURS[TIL_WATER] = 9;
			ON_BACK_COLOURS[TIL_WATER] = 11;
			
			ON_CHARACTERS[TIL_SPORE] = '•';
			ON_FRONT_COLOURS[TIL_SPORE] = 5;
			ON_BACK_COLOURS[TIL_SPORE] = 16;
			
			ON_CHARACTERS[TIL_YELLOW_ORB] = '○';
			ON_FRONT_COLOURS[TIL_YELLOW_ORB] = 6;
			ON_BACK_COLOURS[TIL_YELLOW_ORB] = 16;
			
			ON_CHARACTERS[TIL_GREEN_ORB] = '○';
			ON_FRONT_COLOURS[TIL_GREEN_ORB] = 10;
			ON_BACK_COLOURS[TIL_GREEN_ORB] = 16;
			
			ON_CHARACTERS[TIL_PURPLE_ORB] = '○';
			ON_FRONT_COLOURS[TIL_PURPLE_ORB] = 13;
			ON_BACK_COLOURS[TIL_PURPLE_ORB] = 16;
			
			ON_CHARACTERS[TIL_RED_ORB] = '○';
			ON_FRONT_COLOURS[TIL_RED_ORB] = 4;
			ON_BACK_COLOURS[TIL_RED_ORB] = 16;
			
			ON_CHARACTERS[TIL_BLUE_ORB] = '○';
			ON_FRONT_COLOURS[TIL_BLUE_ORB] = 1;
			ON_BACK_COLOURS[TIL_BLUE_ORB] = 16;
			
			ON_CHARACTERS[TIL_GREY_ORB] = '○';
			ON_FRONT_COLOURS[TIL_GREY_ORB] = 8;
			ON_BACK_COLOURS[TIL_GREY_ORB] = 16;

			ON_CHARACTERS[TIL_SEAWEED] = '&';
			ON_FRONT_COLOURS[TIL_SEAWEED] = 6;
			ON_BACK_COLOURS[TIL_SEAWEED] = 16;
			
			ON_CHARACTERS[TIL_ROASTED_SEAWEED] = '$';
			ON_FRONT_COLOURS[TIL_ROASTED_SEAWEED] = 2;
			ON_BACK_COLOURS[TIL_ROASTED_SEAWEED] = 16;
			
			ON_CHARACTERS[TIL_SEA_FOOD] = ';';
			ON_FRONT_COLOURS[TIL_SEA_FOOD] = 0;
			ON_BACK_COLOURS[TIL_SEA_FOOD] = 16;
			
			ON_CHARACTERS[TIL_SHELL] = '╟';
			ON_FRONT_COLOURS[TIL_SHELL] = 0;
			ON_BACK_COLOURS[TIL_SHELL] = 16;
			
			ON_CHARACTERS[TIL_FOUNTAIN] = '╧';
			ON_FRONT_COLOURS[TIL_FOUNTAIN] = 9;
			ON_BACK_COLOURS[TIL_FOUNTAIN] = 8;
			
			ON_CHARACTERS[TIL_CAIRN] = '▲';
			ON_FRONT_COLOURS[TIL_CAIRN] = 7;
			ON_BACK_COLOURS[TIL_CAIRN] = 16;
			
			ON_CHARACTERS[TIL_SAND_CASTLE] = 'M';
			ON_FRONT_COLOURS[TIL_SAND_CASTLE] = 14;
			ON_BACK_COLOURS[TIL_SAND_CASTLE] = 16;
			
			ON_CHARACTERS[TIL_SNOWMAN] = '☻';
			ON_FRONT_COLOURS[TIL_SNOWMAN] = 7;
			ON_BACK_COLOURS[TIL_SNOWMAN] = 16;
			
			// The three technical tiles share 'X' with front colour 0 on back colour 13.
			ON_CHARACTERS[TIL_TECHNICAL_ROCK] = 'X';
			ON_FRONT_COLOURS[TIL_TECHNICAL_ROCK] = 0;
			ON_BACK_COLOURS[TIL_TECHNICAL_ROCK] = 13;

			ON_CHARACTERS[TIL_TECHNICAL_SNOW] = 'X';
			ON_FRONT_COLOURS[TIL_TECHNICAL_SNOW] = 0;
			ON_BACK_COLOURS[TIL_TECHNICAL_SNOW] = 13;

			ON_CHARACTERS[TIL_TECHNICAL_LAVA] = 'X';
			ON_FRONT_COLOURS[TIL_TECHNICAL_LAVA] = 0;
			ON_BACK_COLOURS[TIL_TECHNICAL_LAVA] = 13;

			// Each air tile has a single colour in AIR_COLOURS; there is no back colour table for
			// air.
			AIR_CHARACTERS[TIL_CLOUD] = '▒';
			AIR_COLOURS[TIL_CLOUD] = 15;
			
			AIR_CHARACTERS[TIL_SWARM] = '±';
			AIR_COLOURS[TIL_SWARM] = 4;
			
			AIR_CHARACTERS[TIL_FLOCK] = 'v';
			AIR_COLOURS[TIL_FLOCK] = 15;
			
			// Spores and dense cloud share '▓' and are told apart by colour, 13 against 7.
			AIR_CHARACTERS[TIL_SPORES] = '▓';
			AIR_COLOURS[TIL_SPORES] = 13;
			
			AIR_CHARACTERS[TIL_SMOKE] = '░';
			AIR_COLOURS[TIL_SMOKE] = 0;
			
			AIR_CHARACTERS[TIL_DENSE_CLOUD] = '▓';
			AIR_COLOURS[TIL_DENSE_CLOUD] = 7;
		}
	}
}
