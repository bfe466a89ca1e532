/*
 * Handles one input pass of the dirigible view. It moves the selected inventory slot, drops the
 * selected item onto the world tile under the marker, and switches the perspective on the view
 * keys. Inventory work runs before the perspective keys, so a pass that both drops an item and
 * switches view still performs the drop.
 */
namespace Game
{
    internal class DirigibleProcessor
    {
        private Beeper beeper;
        private Input input;

        public DirigibleProcessor(Input input, Beeper beeper)
        {
            this.input = input;
            this.beeper = beeper;
        }

        public void Process()
        {
            ProcessInventory();
            ProcessGeneral();
        }

        /// <summary>
        /// The up and down keys move the selection one slot and wrap at either end. From slot 0, up
        /// gives -1, which becomes INVENTORY_SIZE - 1. From the last slot, down wraps to 0, so the
        /// slot index always stays a valid row of the inventory.
        /// </summary>
        private void ProcessInventory()
        {
            if (input.upKey)
            {
                beeper.BeepMessage();

                GameState.currentInventorySlot--;
                if (GameState.currentInventorySlot < 0)
                {
                    GameState.currentInventorySlot = Constant.INVENTORY_SIZE - 1;
                }
            }
            if (input.downKey)
            {
                beeper.BeepMessage();

                GameState.currentInventorySlot++;
                if (GameState.currentInventorySlot >= Constant.INVENTORY_SIZE)
                {
                    GameState.currentInventorySlot = 0;
                }
            }

            // The drop target uses the same screen-to-world conversion as the overhead view. With
            // playerX 100, markerX 45 and midScreenX 40, the item lands on world column 105.
            if (input.dKey)
            {
                int x = GameState.playerX + GameState.markerX - ProgramState.midScreenX;
                int z = GameState.playerZ + GameState.markerZ - ProgramState.midScreenY;
                DropCurrentItem(x, z);
            }
        }

        private void ProcessGeneral()
        {
            if (input.oKey || input.eKey)
            {
                beeper.BeepAcknowledge();
                GameState.perspective = (short)Constant.PERSPECTIVE.OVERHEAD;
            }
            if (input.pKey)
            {
                beeper.BeepAcknowledge();
                GameState.perspective = (short)Constant.PERSPECTIVE.MAP;
            }
        }

        /// <summary>
        /// Column 0 of an inventory row holds the item code and column 1 its count. A drop is
        /// refused when the code is 0 or the count is not positive, and also when the target tile
        /// already holds something.
        /// </summary>
        private void DropCurrentItem(int x, int z)
        {
            if (GameState.inventory[GameState.currentInventorySlot, 0] == 0 || GameState.inventory[GameState.currentInventorySlot, 1] <= 0)
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("warnNothingToDrop"));
                return;
            }

            if (GameState.onMap[x, z] != 0)
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("warnGroundNotClear"));
                return;
            }

            // Water, deep water and swamp sink the item, and scorch burns it. Only the default
            // case writes the item onto the map, but the later Take still removes one unit in
            // every case.
            switch (GameState.groundMap[x, z])
            {
                case (short)Constant.GROUND_TILE.DEEP_WATER:
                case (short)Constant.GROUND_TILE.WATER:
                case (short)Constant.GROUND_TILE.SWAMP:
                    GameUtil.SetMessage(ProgramState.text.GetOnTileName(GameState.inventory[GameState.currentInventorySlot, 0]) + ProgramState.text.GetText("sank"));
                    break;
                case (short)Constant.GROUND_TILE.SCORCH:
                    GameUtil.SetMessage(ProgramState.text.GetOnTileName(GameState.inventory[GameState.currentInventorySlot, 0]) + ProgramState.text.GetText("burned"));
                    break;
                default:
                    GameUtil.SetMessage(ProgramState.text.GetText("dropped") + ProgramState.text.GetOnTileName(GameState.inventory[GameState.currentInventorySlot, 0]));
                    GameState.onMap[x, z] = GameState.inventory[GameState.currentInventorySlot, 0];
                    break;
            }

            beeper.BeepAcknowledge();

            // This runs only after both refusal checks have passed, so a refused drop leaves the
            // inventory untouched.
            InventoryUtil.Take(GameState.inventory, GameState.inventory[GameState.currentInventorySlot, 0], 1);
        }
    }
}
