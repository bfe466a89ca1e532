namespace Game
{
	internal class MapRenderer
	{
		public void Draw()
		{
			// Each cell shows two tiles of the scaled world, the upper one as the half block's
			// colour and the lower one as the back colour.
			int width = ProgramState.screenWidth;
			int height = ProgramState.screenHeight;
			for (int x = 0; x < width; x++) {
				int tileX = x * Constant.WORLD_WIDTH / width;
				for (int y = 0; y < height; y++) {
					short upperTile = GameState.groundMap[tileX, y * 2 * Constant.WORLD_DEPTH / (height * 2)];
					short lowerTile = GameState.groundMap[tileX, (y * 2 + 1) * Constant.WORLD_DEPTH / (height * 2)];
					GeneralDrawUtil.DrawCharacter(Constant.GROUND_BACK_COLOURS[upperTile], Constant.GROUND_BACK_COLOURS[lowerTile], '▀', x, y);
				}
			}
			int entityCount = GameState.entityCount;
			for (int i = 0; i < entityCount; i++) {
				Entity entity = GameState.entities[i];
				if (entity != null && entity.type != Constant.ENTITY_MARKER) {
					GeneralDrawUtil.DrawCharacter(entity.type == Constant.ENTITY_TOWN_DESERTED ? (short)5 : (short)0, '⌂', entity.x * width / Constant.WORLD_WIDTH, entity.z * height / Constant.WORLD_DEPTH);
				}
			}
			// The airship's mark blinks between red and white.
			GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short)12 : (short)15, '@', GameState.playerX * width / Constant.WORLD_WIDTH, GameState.playerZ * height / Constant.WORLD_DEPTH);
			GeneralDrawUtil.DrawButton(ProgramState.text.GetText("back"), ProgramState.actionInterfaceColour, 0, height - 3, 0, 'o');
		}
	}
}
