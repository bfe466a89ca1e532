/*
 * Draws GameState.inTown's scene as layers, each covering the last: the backdrop, the background
 * objects, the parked airship, the foreground objects and the walking character. The town's name,
 * the marker and readout for the object in front of the character, and the key hints go on top.
 * Both object lists come from Constant, chosen by whether the character is in a hut and whether
 * the town is deserted. Object positions go through TownDrawUtil and GameState.townCamX and
 * townCamY. GetFloorHeight moves the ground rows with the same middle of the screen, so objects
 * and floor stay lined up.
 */
namespace Game
{
	internal class TownRenderer
	{
		public void Draw()
		{
			// The processor may leave the town or a hut while a frame is drawn, so the frame keeps
			// the values it started with.
			int town = GameState.inTown;
			int inObject = GameState.inObject;
			int inFrontOfObject = GameState.inFrontOfObject;
			// A negative town index draws nothing of the town this frame.
			if (town < 0) {
				return;
			}
			Entity townEntity = GameState.entities[town];
			bool deserted = townEntity.type == Constant.ENTITY_TOWN_DESERTED;
			TownObject[] background;
			TownObject[] foreground;
			// Any inObject above -1 means inside a hut, and the hut's lists apply whether the town
			// is deserted or not.
			if (inObject > -1) {
				background = Constant.HUT_BACKGROUND_OBJECTS;
				foreground = Constant.HUT_FOREGROUND_OBJECTS;
			}
			else {
				background = deserted ? Constant.DESERTED_BACKGROUND_OBJECTS : Constant.STANDARD_BACKGROUND_OBJECTS;
				foreground = deserted ? Constant.DESERTED_FOREGROUND_OBJECTS : Constant.STANDARD_FOREGROUND_OBJECTS;
			}

			DrawBackdrop(inObject > -1, deserted);
			foreach (TownObject townObject in background) {
				DrawObject(townObject);
			}
			// The airship shows only outside, and it is drawn between the layers so foreground
			// objects stand in front of it. Any playerBlimp other than large or medium is shown as
			// the small one.
			if (inObject == -1) {
				DrawObject(GameState.playerBlimp == Constant.BLIMP_LARGE ? Constant.LARGE_BLIMP_TOWN_OBJECT : GameState.playerBlimp == Constant.BLIMP_MEDIUM ? Constant.MEDIUM_BLIMP_TOWN_OBJECT : Constant.SMALL_BLIMP_TOWN_OBJECT);
			}
			foreach (TownObject townObject in foreground) {
				DrawObject(townObject);
			}
			DrawCharacter();

			// The town's name, as a button centred on the top row.
			GeneralDrawUtil.DrawButton(townEntity.name, ProgramState.neutralInterfaceColour, ProgramState.midScreenX - townEntity.name.Length / 2 - 2, 0, 1);
			// inFrontOfObject indexes the foreground list in use. An index outside that list shows
			// no marker instead of throwing.
			if (inFrontOfObject > -1 && inFrontOfObject < foreground.Length) {
				DrawInFrontOfObject(foreground[inFrontOfObject]);
			}
			// The key hints take the screen's last two rows.
			GeneralDrawUtil.DrawText(ProgramState.text.GetText("townKeys"), 1, ProgramState.screenHeight - 2);
			GeneralDrawUtil.DrawText(ProgramState.text.GetText("townLeaveKeys"), 1, ProgramState.screenHeight - 1);
		}

		private void DrawBackdrop(bool inHut, bool deserted)
		{
			// Sky, or the hut's back wall, down to the floor, then the floor, then the panel rows
			// below it stay black.
			int floorHeight = GetFloorHeight();
			// The floor is DRAWN_FLOOR_DEPTH rows deep. floorBottom is the first row below it.
			int floorBottom = floorHeight + Constant.DRAWN_FLOOR_DEPTH;
			if (inHut) {
				GeneralDrawUtil.FillRectangle(6, 0, 0, ProgramState.screenWidth, floorHeight);
				GeneralDrawUtil.FillRectangle(4, 0, floorHeight, ProgramState.screenWidth, floorBottom);
			}
			else {
				// The horizon is placed relative to the floor, so both move together. On a screen
				// five rows taller in the middle than the default, the sky, ground and floor bands
				// all start five rows lower.
				int horizonHeight = floorHeight - Constant.DRAWN_FLOOR_HEIGHT + Constant.DRAWN_HORIZON_HEIGHT;
				GeneralDrawUtil.FillRectangle(deserted ? (short)8 : (short)9, 0, 0, ProgramState.screenWidth, horizonHeight);
				GeneralDrawUtil.FillRectangle(deserted ? (short)7 : (short)11, 0, horizonHeight, ProgramState.screenWidth, floorHeight);
				GeneralDrawUtil.FillRectangle(deserted ? (short)6 : (short)2, 0, floorHeight, ProgramState.screenWidth, floorBottom);
			}
		}

		/// <summary>
		/// At the default height, this is DRAWN_FLOOR_HEIGHT. A 50-row screen has a middle of 25
		/// against the default's 20, so the floor moves five rows down.
		/// </summary>
		private int GetFloorHeight()
		{
			// A screen taller than the default moves the scene down with its middle, by which
			// CalcPseudo3dY places the ground.
			return Constant.DRAWN_FLOOR_HEIGHT + ProgramState.midScreenY - Constant.DEFAULT_WINDOW_HEIGHT / 2;
		}

		private void DrawObject(TownObject townObject)
		{
			// x and base are where the object stands: the middle of its base, at its height on
			// the screen.
			int x = TownDrawUtil.CalcPseudo3dX(townObject.x, townObject.z);
			int baseY = TownDrawUtil.CalcPseudo3dY(townObject.y);
			switch (townObject.type) {
				case Constant.OBJ_MOUNTAIN:
					// Each row down widens by a column on both sides; the top rows are snow.
					for (int row = 0; row < Constant.DRAWN_MOUNTAIN_HEIGHT; row++) {
						// The fill's end corner is exclusive, so row r covers columns x - r to x +
						// r on one screen row, and the last row lands on baseY. With a height of
						// 3, the rows are 1, 3 and 5 cells wide, from baseY - 2 down to baseY.
						GeneralDrawUtil.FillRectangle(row < Constant.DRAWN_SNOW_HEIGHT ? (short)15 : (short)8, x - row, baseY - Constant.DRAWN_MOUNTAIN_HEIGHT + row + 1, x + row + 1, baseY - Constant.DRAWN_MOUNTAIN_HEIGHT + row + 2);
					}
					break;

				case Constant.OBJ_DISTANT_TREE:
				case Constant.OBJ_DISTANT_POISON_TREE:
					// Near and distant trees differ only in crown size, trunk width and colour.
					// The poison kinds differ from ordinary trees only in colour.
					DrawTree(x, baseY, Constant.DRAWN_DISTANT_TREE_BALL_RADIUS, Constant.DRAWN_HALF_DISTANT_TREE_TRUNK_WIDTH, townObject.type == Constant.OBJ_DISTANT_TREE ? (short)2 : (short)5);
					break;

				case Constant.OBJ_NEAR_TREE:
				case Constant.OBJ_NEAR_POISON_TREE:
					DrawTree(x, baseY, Constant.DRAWN_NEAR_TREE_BALL_RADIUS, Constant.DRAWN_HALF_NEAR_TREE_TRUNK_WIDTH, townObject.type == Constant.OBJ_NEAR_TREE ? (short)10 : (short)13);
					break;

				case Constant.OBJ_HUT:
					// The body, then a roof two rows tall directly above it and two columns wider
					// on each side, then a black door centred on x that reaches down to baseY.
					GeneralDrawUtil.FillRectangle(6, x - Constant.DRAWN_HALF_HUT_WIDTH, baseY - Constant.DRAWN_HUT_HEIGHT + 1, x + Constant.DRAWN_HALF_HUT_WIDTH, baseY + 1);
					GeneralDrawUtil.FillRectangle(4, x - Constant.DRAWN_HALF_HUT_WIDTH - 2, baseY - Constant.DRAWN_HUT_HEIGHT - 1, x + Constant.DRAWN_HALF_HUT_WIDTH + 2, baseY - Constant.DRAWN_HUT_HEIGHT + 1);
					GeneralDrawUtil.FillRectangle(0, x - Constant.DRAWN_HUT_DOOR_WIDTH / 2, baseY - Constant.DRAWN_HUT_DOOR_HEIGHT + 1, x + Constant.DRAWN_HUT_DOOR_WIDTH / 2, baseY + 1);
					break;

				case Constant.OBJ_PERSON:
					// Hair, face, clothes and shoes, from the top at the DRAWN_PERSON_ offsets.
					int top = baseY - Constant.DRAWN_PERSON_SHOE_HEIGHT;
					GeneralDrawUtil.FillRectangle(6, x - 2, top + Constant.DRAWN_PERSON_HAIR_HEIGHT, x + 3, top + Constant.DRAWN_PERSON_FACE_HEIGHT);
					GeneralDrawUtil.FillRectangle(12, x - 2, top + Constant.DRAWN_PERSON_FACE_HEIGHT, x + 3, top + Constant.DRAWN_PERSON_BELT_HEIGHT);
					GeneralDrawUtil.FillRectangle(1, x - 3, top + Constant.DRAWN_PERSON_BELT_HEIGHT, x + 4, top + Constant.DRAWN_PERSON_SHOE_HEIGHT);
					// top is baseY minus the shoe height, so the shoes take just the row baseY.
					// The clothes are one column wider on each side than the rest.
					GeneralDrawUtil.FillRectangle(0, x - 2, top + Constant.DRAWN_PERSON_SHOE_HEIGHT, x + 3, baseY + 1);
					break;

				case Constant.OBJ_BARREL:
					GeneralDrawUtil.FillRectangle(6, x - Constant.DRAWN_HALF_BARREL_WIDTH, baseY - Constant.DRAWN_BARREL_HEIGHT + 1, x + Constant.DRAWN_HALF_BARREL_WIDTH, baseY + 1);
					// A band of '═' across the barrel's middle row.
					GeneralDrawUtil.DrawColouredText(new string('═', Constant.DRAWN_BARREL_WIDTH), 0, x - Constant.DRAWN_HALF_BARREL_WIDTH, baseY - Constant.DRAWN_BARREL_HEIGHT / 2);
					break;

				case Constant.OBJ_CATTO:
					// Five characters starting at x - 2, so the middle one sits on x.
					GeneralDrawUtil.DrawColouredText("=^.^=", 0, x - 2, baseY);
					break;

				case Constant.OBJ_SMALL_BLIMP:
				case Constant.OBJ_MEDIUM_BLIMP:
				case Constant.OBJ_LARGE_BLIMP:
					// The body is an ellipse around its middle, with a lighter nose at the front
					// and the gondola hanging below.
					DrawEllipse(7, x, baseY, Constant.DRAWN_HALF_SMALL_BLIMP_WIDTH, Constant.DRAWN_SMALL_BLIMP_HEIGHT / 2);
					// The nose's radius is half its width, and its centre is set in by that much,
					// so its front edge meets the body's front edge at x +
					// DRAWN_HALF_SMALL_BLIMP_WIDTH.
					DrawEllipse(15, x + Constant.DRAWN_HALF_SMALL_BLIMP_WIDTH - Constant.DRAWN_SMALL_BLIMP_NOSE_WIDTH / 2, baseY, Constant.DRAWN_SMALL_BLIMP_NOSE_WIDTH / 2, Constant.DRAWN_SMALL_BLIMP_NOSE_HEIGHT / 2);
					// The gondola is eight columns wide and two rows tall, starting just under the
					// body's lowest row.
					GeneralDrawUtil.FillRectangle(4, x - 4, baseY + Constant.DRAWN_SMALL_BLIMP_HEIGHT / 2 + 1, x + 4, baseY + Constant.DRAWN_SMALL_BLIMP_HEIGHT / 2 + 3);
					break;

				case Constant.OBJ_WALL:
					// The wall reaches from DRAWN_WALL_HEIGHT plus the floor depth above baseY
					// down to the row below baseY.
					GeneralDrawUtil.FillRectangle(6, x - Constant.DRAWN_HALF_WALL_WIDTH, baseY - Constant.DRAWN_WALL_HEIGHT - Constant.DRAWN_FLOOR_DEPTH, x + Constant.DRAWN_HALF_WALL_WIDTH, baseY + 2);
					break;

				case Constant.OBJ_WINDOW:
					// The window is centred on (x, baseY).
					GeneralDrawUtil.DrawBox(11, x - Constant.DRAWN_HALF_WINDOW_WIDTH, baseY - Constant.DRAWN_HALF_WINDOW_HEIGHT, x + Constant.DRAWN_HALF_WINDOW_WIDTH, baseY + Constant.DRAWN_HALF_WINDOW_HEIGHT + 1);
					break;
			}
		}

		private void DrawTree(int x, int y, int radius, int halfTrunkWidth, short colour)
		{
			// The trunk reaches from the middle of the crown down to the floor.
			GeneralDrawUtil.FillRectangle(6, x - halfTrunkWidth / 2, y, x + halfTrunkWidth / 2 + 1, GetFloorHeight());
			// The crown is half as tall in cells as it is wide.
			DrawEllipse(colour, x, y, radius, radius / 2);
		}

		private void DrawEllipse(short colour, int centreX, int centreY, int radiusX, int radiusY)
		{
			for (int x = -radiusX; x <= radiusX; x++) {
				for (int y = -radiusY; y <= radiusY; y++) {
					// Each offset is kept if it falls within the ellipse, computed in double so
					// the fractions are not cut to zero. With radii 4 and 2, offset (2, 1) gives
					// 0.25 + 0.25, so it is kept. Offset (4, 1) gives 1.25, so it is dropped.
					if ((double)x * x / (radiusX * radiusX) + (double)y * y / (radiusY * radiusY) <= 1) {
						// Each cell is a space with foreground and background the same colour,
						// which makes a solid block.
						GeneralDrawUtil.DrawCharacter(colour, colour, ' ', centreX + x, centreY + y);
					}
				}
			}
		}

		private void DrawCharacter()
		{
			// The frame's bottom row stands on characterDrawY, its middle column on
			// characterDrawX.
			string[] frame = Constant.CHARACTER_FRAMES[GameState.characterFrame];
			// The first row's length sets the frame's width: a five-wide frame at characterDrawX
			// 40 starts at column 38.
			int left = GameState.characterDrawX - frame[0].Length / 2;
			int top = GameState.characterDrawY - frame.Length + 1;
			for (int row = 0; row < frame.Length; row++) {
				for (int column = 0; column < frame[row].Length; column++) {
					// Cells holding TRANSPARENT_CHARACTER are skipped, so the scene shows through
					// around the figure.
					if (frame[row][column] != Constant.TRANSPARENT_CHARACTER) {
						GeneralDrawUtil.DrawCharacter(14, frame[row][column], left + column, top + row);
					}
				}
			}
		}

		private void DrawInFrontOfObject(TownObject townObject)
		{
			// A mark under the object, and its name unfurling from the middle as the overhead
			// readout does.
			int x = TownDrawUtil.CalcPseudo3dX(townObject.x, townObject.z);
			// The mark goes on floorBottom, the first row below the floor.
			int markY = GetFloorHeight() + Constant.DRAWN_FLOOR_DEPTH;
			// The mark's colour alternates with ProgramState.flash.
			GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short)13 : (short)15, '▲', x, markY);
			if (GameState.showMarkerReadout) {
				// The name's key is "obj" followed by the type number, such as "obj5" for type 5.
				string readoutText = ProgramState.text.GetText("obj" + townObject.type);
				int readoutTextHalfLength = readoutText.Length / 2;
				if (GameState.readoutUnfurlLevel < readoutTextHalfLength) {
					// Shows the middle readoutUnfurlLevel * 2 characters. For a 12-character name
					// (half 6) at level 2, this is the four characters from index 4. At level 6 or
					// more, the whole name shows.
					readoutText = readoutText.Substring(readoutTextHalfLength - GameState.readoutUnfurlLevel, GameState.readoutUnfurlLevel * 2);
				}
				// The readout is centred on the screen, not on the object, and sits on the row
				// under the mark.
				GeneralDrawUtil.DrawButton(readoutText, ProgramState.neutralInterfaceColour, ProgramState.midScreenX - readoutText.Length / 2 - 1, markY + 1, 0);
			}
		}
	}
}
