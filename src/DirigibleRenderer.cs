namespace Game
{
	internal class DirigibleRenderer
	{
		private OverheadRenderer overheadRenderer = new OverheadRenderer();

		public void Draw()
		{
			// The world is drawn as from overhead, which leaves out the overhead panels in this
			// perspective.
			overheadRenderer.Draw();
			GeneralDrawUtil.DrawCharacter(13, ProgramState.flash ? '╬' : '┼', GameState.markerX, GameState.markerZ);
			DrawInventory();
		}

		private void DrawInventory()
		{
			// The panel lists the slots one a row, then two rows of keys, on the right of the
			// screen.
			int left = ProgramState.screenWidth - 26;
			GeneralDrawUtil.DrawRoundedBox(ProgramState.neutralInterfaceColour, left, 0, ProgramState.screenWidth, Constant.INVENTORY_SIZE + 5);
			int selectedSlot = GameState.currentInventorySlot;
			for (int slot = 0; slot < Constant.INVENTORY_SIZE; slot++) {
				short id = GameState.inventory[slot, 0];
				short count = GameState.inventory[slot, 1];
				short colour = slot == selectedSlot ? (short)14 : (short)15;
				if (id == 0 || count <= 0) {
					GeneralDrawUtil.DrawColouredText(ProgramState.text.GetText("emptySlot"), slot == selectedSlot ? (short)14 : (short)8, left + 3, slot + 1);
				}
				else {
					GeneralDrawUtil.DrawColouredText(ProgramState.text.GetOnTileName(id), colour, left + 3, slot + 1);
					string countText = "x" + count.ToString();
					GeneralDrawUtil.DrawColouredText(countText, colour, ProgramState.screenWidth - countText.Length - 2, slot + 1);
				}
				if (slot == selectedSlot) {
					GeneralDrawUtil.DrawCharacter(14, '►', left + 1, slot + 1);
				}
			}
			GeneralDrawUtil.DrawText(ProgramState.text.GetText("dirigibleKeys"), left + 2, Constant.INVENTORY_SIZE + 2);
			GeneralDrawUtil.DrawText(ProgramState.text.GetText("dirigibleBackKeys"), left + 2, Constant.INVENTORY_SIZE + 3);
		}
	}
}
