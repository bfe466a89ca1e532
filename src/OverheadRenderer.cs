/*
 * Draws the overhead view into the shared screen buffer once per call: the visible slice of the
 * tile maps centred on the player, then the blimp's shadow, the air layer and the blimp, so each
 * later layer overwrites the cells of the earlier ones. It reads everything from the static
 * GameState and ProgramState and keeps no state of its own. When the interface is shown, it then
 * draws either the manipulation panels (build menu, costs, marker readout) or the flight console
 * and off-screen marker arrows, followed by the general buttons. Screen cell (x, y) always maps to
 * tile (playerX + x - midScreenX, playerZ + y - midScreenY), and the marker code uses the inverse
 * of that mapping.
 */
using System;

namespace Game
{
	internal class OverheadRenderer
	{
		public void Draw()
		{
			// The world is drawn even when the interface is hidden. The interface is drawn last so
			// that it sits on top of the map.
			DrawWorld();
			if (ProgramState.showUi && GameState.perspective == Constant.PERSPECTIVE_OVERHEAD) {
				DrawUi();
			}
		}

		private void DrawWorld()
		{
			// The order matters because each step draws over the last: the shadow lands on the
			// map, the lifted clouds cover the shadow, and the blimp covers the clouds.
			DrawMap();
			DrawBlimpShadow();
			DrawNpcs();
			DrawAir();
			DrawBlimp();
		}

		private void DrawMap()
		{
			for (short x = 0; x < ProgramState.screenWidth; x++) {
				for (short y = 0; y < ProgramState.screenHeight; y++) {
					// The player's tile lands on the middle cell: when x equals midScreenX, tileX
					// equals playerX, and screen column 0 shows the tile midScreenX columns to the
					// west.
					int tileX = GameState.playerX + x - ProgramState.midScreenX;
					int tileZ = GameState.playerZ + y - ProgramState.midScreenY;
					// Anything outside the maps goes to the border drawing in the else branch.
					if (tileX >= 0 && tileX < Constant.WORLD_WIDTH && tileZ >= 0 && tileZ < Constant.WORLD_DEPTH) {
						short groundTile = GameState.groundMap[tileX, tileZ];
						short onTile = GameState.onMap[tileX, tileZ];
						short airTile = GameState.airMap[tileX, tileZ];
						// These are the defaults for cells whose layers are all zero: white on
						// colour 9 with a blank character.
						short foregroundColour = 15;
						short backgroundColour = 9;
						char drawCharacter = ' ';
						if (groundTile > 0) {
							backgroundColour = Constant.GROUND_BACK_COLOURS[groundTile];
						}
						if (onTile > 0) {
							short tileColour = Constant.ON_BACK_COLOURS[onTile];
							// In ON_BACK_COLOURS the value 16 keeps the ground's background, so
							// objects can sit on whatever terrain is below them.
							if (tileColour != 16) {
								backgroundColour = tileColour;
							}
						}
						// A cloud is drawn later in its lifted position, so here it must not hide
						// what is underneath.
						if (airTile > 0 && airTile != Constant.TIL_CLOUD) {
							drawCharacter = Constant.AIR_CHARACTERS[airTile];
							foregroundColour = Constant.AIR_COLOURS[airTile];
						}
						else if (onTile > 0) {
							drawCharacter = Constant.ON_CHARACTERS[onTile];
							foregroundColour = Constant.ON_FRONT_COLOURS[onTile];
						}
						else if (groundTile > 0) {
							drawCharacter = Constant.GROUND_CHARACTERS[groundTile];
							foregroundColour = Constant.GROUND_FRONT_COLOURS[groundTile];
							// A ground front colour of 16 makes the cell a flat block of the
							// background colour with no character.
							if (foregroundColour == 16) {
								drawCharacter = ' ';
								foregroundColour = backgroundColour;
							}
							else {
								int gridX;
								int gridZ;
								switch (groundTile) {
									// Deep sea, rock and snow keep their character only at grid
									// points (0,0) and (2,2) of a repeating 7 by 4 grid. For
									// example, tile (14, 8) gives (0,0) and tile (9, 6) gives
									// (2,2), so both show it, while tile (3, 1) is blanked.
									case Constant.TIL_DEEP_SEA:
									case Constant.TIL_ROCK:
									case Constant.TIL_SNOW:
										gridX = tileX % 7;
										gridZ = tileZ % 4;
										if (gridX != 0 || gridZ != 0) {
											if (gridX != 2 || gridZ != 2) {
												drawCharacter = ' ';
											}
										}
										break;

									// Soil keeps its own character at (0,0) and (1,1) of a 4 by 3
									// grid and fills every other cell with a light shade. Sand
									// below does the same with a medium shade.
									case Constant.TIL_SOIL:
										gridX = tileX % 4;
										gridZ = tileZ % 3;
										if (gridX != 0 || gridZ != 0) {
											if (gridX != 1 || gridZ != 1) {
												drawCharacter = '░';
											}
										}
										break;

									case Constant.TIL_SAND:
										gridX = tileX % 4;
										gridZ = tileZ % 3;
										if (gridX != 0 || gridZ != 0) {
											if (gridX != 1 || gridZ != 1) {
												drawCharacter = '▒';
											}
										}
										break;

									case Constant.TIL_METAL_PLATE:
										// Metal plate shows its character only where both
										// coordinates are even, which is one cell in four.
										gridX = tileX % 2;
										gridZ = tileZ % 2;
										if (gridX != 0 || gridZ != 0) {
											drawCharacter = ' ';
										}
										break;
								}
								// A wave overrides any pattern chosen above with a white shade,
								// but only on ground whose front colour is not 16.
								if (GameState.waveMap[tileX, tileZ] > 0) {
									drawCharacter = '▒';
									foregroundColour = 15;
								}
							}
						}

						// Clouds count as "no air" here because they are drawn later in DrawAir.
						// In that case the on-map object decides any animation or tint.
						if (airTile == 0 || airTile == Constant.TIL_CLOUD) {
							switch (onTile) {
								case Constant.TIL_OAK:
									// The 48 by 24 test runs first, so a tile matching both grids,
									// such as (0, 0), gets colour 4. Tile (34, 18) matches only
									// the second test and gets colour 6.
									if (tileX % 48 == 0 && tileZ % 24 == 0) {
										foregroundColour = 4;
									}
									else if (tileX % 34 == 0 && tileZ % 18 == 0) {
										foregroundColour = 6;
									}
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, drawCharacter, x, y);
									break;

								case Constant.TIL_POISON_TREE:
									if (tileX % 48 == 0 && tileZ % 24 == 0) {
										drawCharacter = 'δ';
									}
									else if (tileX % 34 == 0 && tileZ % 18 == 0) {
										drawCharacter = 'ß';
									}
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, drawCharacter, x, y);
									break;

								case Constant.TIL_WINDMILL:
									// Mills ignore the table character and switch between two
									// glyphs on the flash flag, which makes them look like they
									// are turning.
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, ProgramState.flash ? 'X' : '┼', x, y);
									break;

								case Constant.TIL_WATERMILL:
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, ProgramState.flash ? 'Φ' : 'Θ', x, y);
									break;

								case Constant.TIL_WATER_LIFT:
								case Constant.TIL_PICKER:
								case Constant.TIL_AUGER:
									// An unpowered lift, picker or auger blinks its background
									// between its normal colour and colour 4 on the flash flag.
									if (GameUtil.TileIsPowered(tileX, tileZ)) {
										GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, drawCharacter, x, y);
									}
									else {
										GeneralDrawUtil.DrawCharacter(foregroundColour, ProgramState.flash ? backgroundColour : (short)4, drawCharacter, x, y);
									}
									break;

								// Water uses the same sparse 7 by 4 pattern as deep sea, but keyed
								// on the on-map layer.
								case Constant.TIL_WATER:
									int gridX = tileX % 7;
									int gridZ = tileZ % 4;
									if (gridX != 0 || gridZ != 0) {
										if (gridX != 2 || gridZ != 2) {
											drawCharacter = ' ';
										}
									}
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, drawCharacter, x, y);
									break;

								default:
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, drawCharacter, x, y);
									break;
							}
						}
						else {
							switch (airTile) {
								case Constant.TIL_FLOCK:
									// A flock switches between 'v' and '^', and a swarm switches
									// its colour to 5 on alternate flash states.
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, ProgramState.flash ? 'v' : '^', x, y);
									break;

								case Constant.TIL_SWARM:
									GeneralDrawUtil.DrawCharacter(ProgramState.flash ? foregroundColour : (short)5, backgroundColour, drawCharacter, x, y);
									break;

								default:
									GeneralDrawUtil.DrawCharacter(foregroundColour, backgroundColour, drawCharacter, x, y);
									break;
							}
						}
					}
					else {
						// Beyond the north or south edge the whole row is drawn as snow with the
						// same 7 by 4 sparse pattern.
						if (tileZ < 0 || tileZ >= Constant.WORLD_DEPTH) {
							// tileX and tileZ can be negative here. In C#, % keeps the sign of the
							// dividend (-5 % 7 is -5), so without Math.Abs negative cells would
							// never hit 0 or 2 and the pattern would not line up across the edge.
							int gridX = Math.Abs(tileX) % 7;
							int gridZ = Math.Abs(tileZ) % 4;
							if (gridX != 0 || gridZ != 0) {
								if (gridX != 2 || gridZ != 2) {
									GeneralDrawUtil.DrawCharacter(Constant.GROUND_FRONT_COLOURS[Constant.TIL_SNOW], Constant.GROUND_BACK_COLOURS[Constant.TIL_SNOW], ' ', x, y);
									// continue moves straight on to the next row, which skips the
									// patterned snow character drawn below.
									continue;
								}
							}
							GeneralDrawUtil.DrawCharacter(Constant.GROUND_FRONT_COLOURS[Constant.TIL_SNOW], Constant.GROUND_BACK_COLOURS[Constant.TIL_SNOW], Constant.GROUND_CHARACTERS[Constant.TIL_SNOW], x, y);
						}
						else if (tileX < 0 || tileX >= Constant.WORLD_WIDTH) {
							int gridX = Math.Abs(tileX) % 7;
							int gridZ = Math.Abs(tileZ) % 4;
							if (gridX != 0 || gridZ != 0) {
								if (gridX != 2 || gridZ != 2) {
									// Past the east or west edge, the two rows at each end of the
									// map continue the snow border; every other row is deep sea.
									if (tileZ == 0 || tileZ == 1 || tileZ == Constant.WORLD_DEPTH - 1 || tileZ == Constant.WORLD_DEPTH - 2) {
										GeneralDrawUtil.DrawCharacter(Constant.GROUND_FRONT_COLOURS[Constant.TIL_SNOW], Constant.GROUND_BACK_COLOURS[Constant.TIL_SNOW], ' ', x, y);
									}
									else {
										GeneralDrawUtil.DrawCharacter(Constant.GROUND_FRONT_COLOURS[Constant.TIL_DEEP_SEA], Constant.GROUND_BACK_COLOURS[Constant.TIL_DEEP_SEA], ' ', x, y);
									}
									continue;
								}
							}
							if (tileZ == 0 || tileZ == 1 || tileZ == Constant.WORLD_DEPTH - 1 || tileZ == Constant.WORLD_DEPTH - 2) {
								GeneralDrawUtil.DrawCharacter(Constant.GROUND_FRONT_COLOURS[Constant.TIL_SNOW], Constant.GROUND_BACK_COLOURS[Constant.TIL_SNOW], Constant.GROUND_CHARACTERS[Constant.TIL_SNOW], x, y);
							}
							else {
								GeneralDrawUtil.DrawCharacter(Constant.GROUND_FRONT_COLOURS[Constant.TIL_DEEP_SEA], Constant.GROUND_BACK_COLOURS[Constant.TIL_DEEP_SEA], Constant.GROUND_CHARACTERS[Constant.TIL_DEEP_SEA], x, y);
							}
						}
					}
				}
			}
		}

		private void DrawBlimpShadow()
		{
			// The shadow is always drawn at the screen centre, whatever the altitude, and the
			// blimp faces west when the last horizontal move was negative.
			BlimpDrawUtil.DrawBlimpShadow(GameState.playerBlimp, GameState.lastMovementX < 0, ProgramState.midScreenX, ProgramState.midScreenY);
		}

		private void DrawNpcs()
		{
		}

		private void DrawAir()
		{
			// The loop runs 10 rows past the bottom of the screen because clouds are drawn 10 rows
			// above their tile. Without the extra rows, clouds just south of the view would not
			// appear at its lower edge.
			int midScreenYOffset = 10;
			for (short x = 0; x < ProgramState.screenWidth; x++) {
				for (int y = 0; y < ProgramState.screenHeight + midScreenYOffset; y++) {
					int tileX = GameState.playerX + x - ProgramState.midScreenX;
					int tileZ = GameState.playerZ + y - ProgramState.midScreenY;
					if (tileX >= 0 && tileX < Constant.WORLD_WIDTH && tileZ >= 0 && tileZ < Constant.WORLD_DEPTH) {
						short airTile = GameState.airMap[tileX, tileZ];
						if (airTile > 0) {
							char drawCharacter = Constant.AIR_CHARACTERS[airTile];
							short foregroundColour = Constant.AIR_COLOURS[airTile];
							switch (airTile) {
								case Constant.TIL_FLOCK:
									// These DrawCharacter calls pass no background colour, unlike
									// those in DrawMap.
									GeneralDrawUtil.DrawCharacter(foregroundColour, ProgramState.flash ? 'v' : '^', x, y);
									break;

								case Constant.TIL_SWARM:
									GeneralDrawUtil.DrawCharacter(ProgramState.flash ? foregroundColour : (short)5, drawCharacter, x, y);
									break;

								case Constant.TIL_CLOUD:
									// The neighbour test is limited to inner tiles so that tileX ±
									// 1 and tileZ ± 1 stay inside airMap.
									if (tileX > 0 && tileX < Constant.WORLD_WIDTH - 1 && tileZ > 0 && tileZ < Constant.WORLD_DEPTH - 1) {
										// A cloud whose four neighbours are all cloud is drawn
										// dense. Edge cells keep the lighter table character,
										// which gives each cloud an outline.
										if (
											GameState.airMap[tileX - 1, tileZ] == Constant.TIL_CLOUD
											&& GameState.airMap[tileX + 1, tileZ] == Constant.TIL_CLOUD
											&& GameState.airMap[tileX, tileZ - 1] == Constant.TIL_CLOUD
											&& GameState.airMap[tileX, tileZ + 1] == Constant.TIL_CLOUD
										) {
											drawCharacter = '▓';
										}
									}
									GeneralDrawUtil.DrawCharacter(foregroundColour, drawCharacter, x, y - midScreenYOffset);
									if (y < ProgramState.screenHeight) {
										// The shadow goes on the cloud's own ground cell, not on
										// the lifted one. The y test keeps the index inside the
										// screen array for the extra rows.
										GeneralDrawUtil.screen[x, y].BackColour = GeneralDrawUtil.GetShadowColour(x, y);
									}
									break;

								default:
									GeneralDrawUtil.DrawCharacter(foregroundColour, drawCharacter, x, y);
									break;
							}
						}
					}
				}
			}
		}

		private void DrawBlimp()
		{
			// Altitude becomes a whole number of screen rows. The cast truncates, so a product of
			// 3.9 lifts the blimp 3 rows.
			int offsetY = (int)(GameState.playerY * Constant.WORLD_HEIGHT_RENDER_MODIFIER);
			if (GameState.manipulate) {
				if (offsetY > 0) {
					// This line runs from the row just below the raised blimp down to the centre,
					// joining the blimp to its shadow cell. It is skipped at zero height.
					GeneralDrawUtil.DrawLine(0, ProgramState.midScreenX, ProgramState.midScreenY + 1 - offsetY, ProgramState.midScreenX, ProgramState.midScreenY);
				}
				// The second line links the centre to the marker's screen position.
				GeneralDrawUtil.DrawLine(0, ProgramState.midScreenX, ProgramState.midScreenY, GameState.markerX, GameState.markerZ);
			}
			BlimpDrawUtil.DrawBlimp(GameState.playerBlimp, GameState.lastMovementX < 0, ProgramState.midScreenX, ProgramState.midScreenY - offsetY);
			if (GameState.manipulate) {
				// The marker cursor is drawn after the blimp, so it stays visible when it is over
				// the blimp.
				GeneralDrawUtil.DrawCharacter(13, ProgramState.flash ? '╬' : '┼', GameState.markerX, GameState.markerZ);
				// This converts the marker's screen cell to a tile with the same mapping DrawMap
				// uses.
				int markerTileX = GameState.playerX + GameState.markerX - ProgramState.midScreenX;
				int markerTileZ = GameState.playerZ + GameState.markerZ - ProgramState.midScreenY;
				// The highlight shows only on flash frames, so it blinks. The upper bound stops one
				// short of the map's size, so the last row and column are never highlighted.
				if (markerTileX >= 0 && markerTileX < Constant.WORLD_WIDTH - 1 && markerTileZ >= 0 && markerTileZ < Constant.WORLD_DEPTH - 1 && ProgramState.flash) {
					short onTile = GameState.onMap[markerTileX, markerTileZ];
					if (onTile == Constant.TIL_WINDMILL || onTile == Constant.TIL_WATERMILL) {
						// Running windmills and watermills get a 5 by 5 highlight of the ground they
						// power, centred on the marker and clipped to the screen.
						for (int affectedTileX = GameState.markerX - Constant.POWER_RANGE_X; affectedTileX <= GameState.markerX + Constant.POWER_RANGE_X; affectedTileX++) {
							for (int affectedTileZ = GameState.markerZ - Constant.POWER_RANGE_Z; affectedTileZ <= GameState.markerZ + Constant.POWER_RANGE_Z; affectedTileZ++) {
								if (affectedTileX >= 0 && affectedTileX < ProgramState.screenWidth && affectedTileZ >= 0 && affectedTileZ < ProgramState.screenHeight) {
									GeneralDrawUtil.screen[affectedTileX, affectedTileZ].BackColour = 5;
								}
							}
						}
					}
					// A value of -1 means the marker is over no town. Any other value indexes
					// GameState.entities.
					int markerTownIndex = GameState.markerOverTown;
					if (markerTownIndex != -1) {
						Entity town = GameState.entities[markerTownIndex];
						// This is the inverse of the tile mapping: a town at the player's own tile
						// lands on (midScreenX, midScreenY).
						int townTileX = ProgramState.midScreenX + town.x - GameState.playerX;
						int townTileZ = ProgramState.midScreenY + town.z - GameState.playerZ;
						for (int affectedTileX = townTileX - Constant.TOWN_RANGE_X; affectedTileX <= townTileX + Constant.TOWN_RANGE_X; affectedTileX++) {
							for (int affectedTileZ = townTileZ - Constant.TOWN_RANGE_Z; affectedTileZ <= townTileZ + Constant.TOWN_RANGE_Z; affectedTileZ++) {
								if (affectedTileX >= 0 && affectedTileX < ProgramState.screenWidth && affectedTileZ >= 0 && affectedTileZ < ProgramState.screenHeight) {
									GeneralDrawUtil.screen[affectedTileX, affectedTileZ].BackColour = 5;
								}
							}
						}
					}
				}
			}
		}

		private void DrawUi()
		{
			// Manipulation mode and flight mode each show their own panels, and the general
			// buttons appear in both.
			if (GameState.manipulate) {
				DrawManipulationUi();
			}
			else {
				DrawFlightControlsUi();
				DrawMarkersUi();
			}
			DrawGeneralUi();
		}

		private void DrawManipulationUi()
		{
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("flying"), ProgramState.actionInterfaceColour, 0, ProgramState.screenHeight - 6, 0, 'n');
			int markerTileX = GameState.playerX + GameState.markerX - ProgramState.midScreenX;
			int markerTileZ = GameState.playerZ + GameState.markerZ - ProgramState.midScreenY;
			// The readout uses the same bounds as the highlight in DrawBlimp, one short of the
			// map's size, and can be turned off with showMarkerReadout.
			if (GameState.showMarkerReadout && markerTileX >= 0 && markerTileX < Constant.WORLD_WIDTH - 1 && markerTileZ >= 0 && markerTileZ < Constant.WORLD_DEPTH - 1) {
				DrawMarkerReadout(markerTileX, markerTileZ);
			}
			DrawBuildMenuUi();
			// buildOption is used directly as an index into BUILD_MENU, so it has to stay within
			// the menu's length.
			DrawResourceListingUi(Constant.BUILD_MENU[GameState.buildOption]);
			DrawManipulationControlsUi();
		}

		/// <summary>
		/// Names the topmost thing under the marker, with air over objects and objects over ground,
		/// and reveals the name from its middle outwards as readoutUnfurlLevel grows.
		/// </summary>
		private void DrawMarkerReadout(int markerTileX, int markerTileZ)
		{
			short groundTile = GameState.groundMap[markerTileX, markerTileZ];
			short onTile = GameState.onMap[markerTileX, markerTileZ];
			short airTile = GameState.airMap[markerTileX, markerTileZ];
			string readoutText;
			if (airTile == 0) {
				if (onTile == 0) {
					readoutText = ProgramState.text.GetGroundTileName(groundTile);
				}
				else {
					switch (onTile) {
						// All four seed tiles share one generic name instead of their own tile
						// names.
						case Constant.TIL_BUBBLE_SEED:
						case Constant.TIL_ORACOT_SEED:
						case Constant.TIL_COTTON_SEED:
						case Constant.TIL_GARLIC_SEED:
							readoutText = ProgramState.text.GetText("plantSeed");
							break;

						default:
							readoutText = ProgramState.text.GetOnTileName(onTile);
							break;
					}
				}
			}
			else {
				readoutText = ProgramState.text.GetAirTileName(airTile);
			}
			int readoutTextHalfLength = readoutText.Length / 2;
			if (GameState.readoutUnfurlLevel < readoutTextHalfLength) {
				// This takes a centred substring of 2 × level characters. For "Windmill" (length
				// 8, half 4) at level 2, it is Substring(2, 4), which is "ndmi". At level 0 the
				// text is empty.
				readoutText = readoutText.Substring(readoutTextHalfLength - GameState.readoutUnfurlLevel, GameState.readoutUnfurlLevel * 2);
			}
			// Once the level passes half the length, the full text is shown with the last button
			// argument set to 1 and one more column of left shift. For a three-letter name, level
			// 1 uses the first call and level 2 the second.
			if (GameState.readoutUnfurlLevel <= readoutTextHalfLength) {
				GeneralDrawUtil.DrawButton(readoutText, ProgramState.neutralInterfaceColour, ProgramState.midScreenX - readoutText.Length / 2 - 1, 0, 0);
			}
			else {
				GeneralDrawUtil.DrawButton(readoutText, ProgramState.neutralInterfaceColour, ProgramState.midScreenX - readoutText.Length / 2 - 2, 0, 1);
			}
		}

		private void DrawBuildMenuUi()
		{
			// The box is two rows taller than the menu, so entry b sits on row b + 1, and the two
			// arrows frame the selected row at columns 1 and 22.
			GeneralDrawUtil.DrawRoundedBox(ProgramState.neutralInterfaceColour, 0, 0, 24, Constant.BUILD_MENU.Length + 2);
			for (int b = 0; b < Constant.BUILD_MENU.Length; b++) {
				GeneralDrawUtil.DrawText(ProgramState.text.GetText(Constant.BUILD_MENU[b].listing), 2, b + 1);
			}
			GeneralDrawUtil.DrawCharacter(15, '►', 1, GameState.buildOption + 1);
			GeneralDrawUtil.DrawCharacter(15, '◄', 22, GameState.buildOption + 1);
		}

		private void DrawResourceListingUi(BuildTemplate buildTemplate)
		{
			// resources is an n by 2 table: column 0 is an item id looked up in the inventory and
			// named as an on-map tile, and column 1 is the amount needed.
			GeneralDrawUtil.DrawRoundedBox(ProgramState.neutralInterfaceColour, ProgramState.screenWidth - 25, 0, ProgramState.screenWidth, buildTemplate.resources.GetLength(0) + 4);
			bool enoughResources = true;
			for (int resourceIndex = 0; resourceIndex < buildTemplate.resources.GetLength(0); resourceIndex++) {
				int amount = InventoryUtil.GetAmount(GameState.inventory, buildTemplate.resources[resourceIndex, 0]);
				int requiredAmount = buildTemplate.resources[resourceIndex, 1];
				string resourceString = ProgramState.text.GetOnTileName(buildTemplate.resources[resourceIndex, 0]) + " (" + amount.ToString() + "/" + requiredAmount.ToString() + ")";
				// Each line is right-aligned one column in from the edge: a 10-character line on
				// an 80-column screen starts at column 69. The line turns colour 4 when the stock
				// falls short.
				GeneralDrawUtil.DrawColouredText(resourceString, amount >= requiredAmount ? (short)15 : (short)4, ProgramState.screenWidth - resourceString.Length - 1, resourceIndex + 1);
				if (amount < requiredAmount) {
					enoughResources = false;
				}
			}
			// The place label is greyed out with colour 8 if any single resource falls short, and
			// stays white only when every line is met.
			GeneralDrawUtil.DrawColouredText(ProgramState.text.GetText("place"), enoughResources ? (short)15 : (short)8, ProgramState.screenWidth - 24, buildTemplate.resources.GetLength(0) + 2);
		}

		private void DrawManipulationControlsUi()
		{
			int markerTileX = GameState.playerX + GameState.markerX - ProgramState.midScreenX;
			int markerTileZ = GameState.playerZ + GameState.markerZ - ProgramState.midScreenY;
			GeneralDrawUtil.DrawRoundedBox(ProgramState.neutralInterfaceColour, ProgramState.screenWidth - 10, ProgramState.screenHeight - 5, ProgramState.screenWidth, ProgramState.screenHeight);
			// Unlike the readout, this test allows the map's last row and column. Turn off and
			// turn on share the 'o' key, and only the one that matches the mill's current state is
			// shown.
			if (markerTileX >= 0 && markerTileX < Constant.WORLD_WIDTH && markerTileZ >= 0 && markerTileZ < Constant.WORLD_DEPTH) {
				if (GameState.onMap[markerTileX, markerTileZ] == Constant.TIL_WINDMILL || GameState.onMap[markerTileX, markerTileZ] == Constant.TIL_WATERMILL) {
					GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("turnOff"), ProgramState.screenWidth - 1, ProgramState.screenHeight - 4, 'o');
				}
				if (GameState.onMap[markerTileX, markerTileZ] == Constant.TIL_OFF_WINDMILL || GameState.onMap[markerTileX, markerTileZ] == Constant.TIL_OFF_WATERMILL) {
					GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("turnOn"), ProgramState.screenWidth - 1, ProgramState.screenHeight - 4, 'o');
				}
			}
			GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("harvest"), ProgramState.screenWidth - 1, ProgramState.screenHeight - 3, 'h');
			GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("clear"), ProgramState.screenWidth - 1, ProgramState.screenHeight - 2, 'c');
		}

		private void DrawFlightControlsUi()
		{
			short barColour;
			// Each blimp size gets its own console frame and a bar colour that the velocity and
			// altitude indicators below reuse.
			switch (GameState.playerBlimp) {
				// Any unknown blimp value falls through to the style of the small blimp.
				default:
				case Constant.BLIMP_SMALL:
					short playerConsoleColour = 4;
					barColour = 6;
					GeneralDrawUtil.DrawRoundedBox(playerConsoleColour, 16, ProgramState.screenHeight - 8, ProgramState.screenWidth - 16, ProgramState.screenHeight);
					break;

				case Constant.BLIMP_MEDIUM:
					short consoleColour = 6;
					barColour = 1;
					GeneralDrawUtil.DrawBox(consoleColour, 16, ProgramState.screenHeight - 8, ProgramState.screenWidth - 16, ProgramState.screenHeight);
					break;

				case Constant.BLIMP_LARGE:
					short fuelConsoleColour = 7;
					barColour = 4;
					GeneralDrawUtil.DrawBox(fuelConsoleColour, 16, ProgramState.screenHeight - 8, ProgramState.screenWidth - 16, ProgramState.screenHeight);
					GeneralDrawUtil.DrawCharacter(fuelConsoleColour, fuelConsoleColour, '█', 15, ProgramState.screenHeight - 7);
					GeneralDrawUtil.DrawCharacter(fuelConsoleColour, fuelConsoleColour, '█', ProgramState.screenWidth - 16, ProgramState.screenHeight - 7);
					// The large blimp adds a wider lower box starting at column 14, with solid
					// blocks at columns 15 and screenWidth - 16 joining it to the upper box.
					GeneralDrawUtil.DrawBox(fuelConsoleColour, 14, ProgramState.screenHeight - 6, ProgramState.screenWidth - 14, ProgramState.screenHeight);
					break;
			}
			// A value above -1 indexes a town entity. Its name is shown centred at the top only
			// when the entity slot is not null.
			if (GameState.hoveringOverTown > -1) {
				Entity hoverOverEntity = GameState.entities[GameState.hoveringOverTown];
				if (hoverOverEntity != null) {
					GeneralDrawUtil.DrawButton(hoverOverEntity.name, ProgramState.neutralInterfaceColour, ProgramState.midScreenX - hoverOverEntity.name.Length / 2 - 2, 0, 1);
				}
			}
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("manipulation"), ProgramState.actionInterfaceColour, 0, ProgramState.screenHeight - 6, 0, 'n');
			// The east-west gauge is nine characters wide and starts at midScreenX - 2, so its
			// centre is midScreenX + 2. The marker sits there at zero velocity and reaches the
			// right end cap at a velocity of 0.4.
			GeneralDrawUtil.DrawColouredText("╠═══════╣", 0, ProgramState.midScreenX - 2, ProgramState.screenHeight - 7);
			GeneralDrawUtil.DrawCharacter(barColour, '█', (int)(ProgramState.midScreenX + GameState.playerVelocityX * 10) + 2, ProgramState.screenHeight - 7);
			GeneralDrawUtil.DrawCharacter(0, '╦', ProgramState.midScreenX - 6, ProgramState.screenHeight - 6);
			GeneralDrawUtil.DrawCharacter(0, '║', ProgramState.midScreenX - 6, ProgramState.screenHeight - 5);
			GeneralDrawUtil.DrawCharacter(0, '║', ProgramState.midScreenX - 6, ProgramState.screenHeight - 4);
			GeneralDrawUtil.DrawCharacter(0, '║', ProgramState.midScreenX - 6, ProgramState.screenHeight - 3);
			GeneralDrawUtil.DrawCharacter(0, '╩', ProgramState.midScreenX - 6, ProgramState.screenHeight - 2);
			// The north-south gauge runs from screenHeight - 6 to - 2. Zero velocity puts the
			// square at - 4, in the middle, and ±0.2 moves it to the ends.
			GeneralDrawUtil.DrawCharacter(barColour, '■', ProgramState.midScreenX - 6, (int)(ProgramState.screenHeight + GameState.playerVelocityZ * 10 - 4));
			GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX + 12, ProgramState.screenHeight - 4, ProgramState.midScreenX + 15, ProgramState.screenHeight - 1);
			if (GameState.playerVelocityY > 0) {
				// While climbing, the up arrow alternates between rows - 4 and - 3, and while
				// sinking the down arrow alternates between - 3 and - 2, so it seems to move in
				// its direction. At level flight it holds still on - 3.
				GeneralDrawUtil.DrawCharacter(barColour, '▲', ProgramState.midScreenX + 13, ProgramState.screenHeight - (ProgramState.flash ? 4 : 3));
			}
			else if (GameState.playerVelocityY < 0) {
				GeneralDrawUtil.DrawCharacter(barColour, '▼', ProgramState.midScreenX + 13, ProgramState.screenHeight - (ProgramState.flash ? 3 : 2));
			}
			else {
				GeneralDrawUtil.DrawCharacter(barColour, '=', ProgramState.midScreenX + 13, ProgramState.screenHeight - 3);
			}
			GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX - 23, ProgramState.screenHeight - 4, ProgramState.midScreenX - 20, ProgramState.screenHeight - 1);
			// Docking is offered only while over a town and not moving. Otherwise the icon and
			// label are greyed and the button gets no key character.
			if (GameState.hoveringOverTown > -1 && !GameUtil.PlayerIsMoving()) {
				GeneralDrawUtil.DrawCharacter(barColour, 0, '¿', ProgramState.midScreenX - 22, ProgramState.screenHeight - 3);
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("dock"), ProgramState.actionInterfaceColour, ProgramState.midScreenX - 20, ProgramState.screenHeight - 4, 0, 'c');
			}
			else {
				GeneralDrawUtil.DrawCharacter(7, 0, '¿', ProgramState.midScreenX - 22, ProgramState.screenHeight - 3);
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("dock"), 8, ProgramState.midScreenX - 20, ProgramState.screenHeight - 4, 0);
			}
			// The four horizontal trim buttons are greyed below MIN_FLIGHT_HEIGHT. Up and down are
			// drawn active at every height.
			if (GameState.playerY >= Constant.MIN_FLIGHT_HEIGHT) {
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimNorth"), ProgramState.actionInterfaceColour, ProgramState.midScreenX - 12, ProgramState.screenHeight - 7, 0, '↑');
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimSouth"), ProgramState.actionInterfaceColour, ProgramState.midScreenX - 12, ProgramState.screenHeight - 3, 0, '↓');
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimEast"), ProgramState.actionInterfaceColour, ProgramState.midScreenX + 3, ProgramState.screenHeight - 6, 0, '→');
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimWest"), ProgramState.actionInterfaceColour, ProgramState.midScreenX - 3, ProgramState.screenHeight - 6, 0, '←');
			}
			else {
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimNorth"), 8, ProgramState.midScreenX - 12, ProgramState.screenHeight - 7, 0, '↑');
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimSouth"), 8, ProgramState.midScreenX - 12, ProgramState.screenHeight - 3, 0, '↓');
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimEast"), 8, ProgramState.midScreenX + 3, ProgramState.screenHeight - 6, 0, '→');
				GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimWest"), 8, ProgramState.midScreenX - 3, ProgramState.screenHeight - 6, 0, '←');
			}
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimUp"), ProgramState.actionInterfaceColour, ProgramState.midScreenX + 16, ProgramState.screenHeight - 6, 0, '+');
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("trimDown"), ProgramState.actionInterfaceColour, ProgramState.midScreenX + 16, ProgramState.screenHeight - 3, 0, '-');
		}

		private void DrawMarkersUi()
		{
			// Only markers off the visible area get an arrow. Visible means within midScreenX and
			// midScreenY of the player, with the lower bound included and the upper excluded.
			for (int markerIndex = 0; markerIndex < GameState.entityCount; markerIndex++) {
				Entity marker = GameState.entities[markerIndex];
				if (marker != null && marker.type == Constant.ENTITY_MARKER) {
					if (marker.x < GameState.playerX - ProgramState.midScreenX || marker.x >= GameState.playerX + ProgramState.midScreenX || marker.z < GameState.playerZ - ProgramState.midScreenY || marker.z >= GameState.playerZ + ProgramState.midScreenY) {
						double deltaAngle = ProgramUtil.ATanFull(marker.x - GameState.playerX, marker.z - GameState.playerZ);
						// The angle is in degrees, so RAD_VALD (π/180) converts it to radians.
						// The screen-sized offset is then clamped to the edge, so the arrow sits
						// where the marker's direction leaves the screen.
						int markerDirectionX = (int)(ProgramState.midScreenX + -Math.Sin(deltaAngle * Constant.RAD_VALD) * ProgramState.screenWidth);
						// The offset is scaled by the full screen size so it overshoots the edge
						// and the clamps below pin it there. For an angle of 0, sin is 0 and cos
						// is 1, so y = midScreenY - screenHeight is clamped to 0 and the arrow
						// sits at the top centre. At 90 degrees it goes to column 0.
						int markerDirectionY = (int)(ProgramState.midScreenY + -Math.Cos(deltaAngle * Constant.RAD_VALD) * ProgramState.screenHeight);
						if (markerDirectionX < 0) {
							markerDirectionX = 0;
						}
						if (markerDirectionY < 0) {
							markerDirectionY = 0;
						}
						if (markerDirectionX > ProgramState.screenWidth - 1) {
							markerDirectionX = ProgramState.screenWidth - 1;
						}
						if (markerDirectionY > ProgramState.screenHeight - 1) {
							markerDirectionY = ProgramState.screenHeight - 1;
						}
						// The arrow glyph comes from the truncated angle, and its colour blinks
						// between 13 and 15 on the flash flag.
						GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short)13 : (short)15, GeneralDrawUtil.GetArrowDirection((int)deltaAngle), markerDirectionX, markerDirectionY);
					}
				}
			}
		}

		private void DrawGeneralUi()
		{
			// These three buttons sit on the left edge, at rows that do not overlap the button at
			// screenHeight - 6 drawn by either mode.
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("map"), ProgramState.actionInterfaceColour, 0, ProgramState.screenHeight - 12, 0, 'p');
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("dirigible"), ProgramState.actionInterfaceColour, 0, ProgramState.screenHeight - 9, 0, 'e');
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("quit"), ProgramState.actionInterfaceColour, 0, ProgramState.screenHeight - 3, 0, 'q');
		}
	}
}
