namespace Game
{
    /// <summary>
    /// Inventory rows are {item id, count}. A row is empty when its id is 0 or its count is not
    /// positive.
    /// </summary>
    internal static class InventoryUtil
    {
        /// <summary>
        /// Adds to the slot that already holds the item, else to the first empty slot. With no
        /// such slot the items are lost.
        /// </summary>
        public static void Give(short[,] inventory, short id, int count = 1)
        {
            int emptySlot = -1;
            for (int slot = 0; slot < inventory.GetLength(0); slot++)
            {
                if (IsEmpty(inventory, slot))
                {
                    if (emptySlot == -1)
                    {
                        emptySlot = slot;
                    }
                }
                else if (inventory[slot, 0] == id)
                {
                    inventory[slot, 1] += (short)count;
                    return;
                }
            }
            if (emptySlot > -1)
            {
                inventory[emptySlot, 0] = id;
                inventory[emptySlot, 1] = (short)count;
            }
        }

        /// <summary>
        /// Takes up to count of the item from the slots that hold it. A slot left with none
        /// becomes empty.
        /// </summary>
        public static void Take(short[,] inventory, short id, int count)
        {
            for (int slot = 0; slot < inventory.GetLength(0) && count > 0; slot++)
            {
                if (!IsEmpty(inventory, slot) && inventory[slot, 0] == id)
                {
                    int taken = System.Math.Min(count, inventory[slot, 1]);
                    inventory[slot, 1] -= (short)taken;
                    count -= taken;
                    if (inventory[slot, 1] == 0)
                    {
                        inventory[slot, 0] = 0;
                    }
                }
            }
        }

        public static int GetAmount(short[,] inventory, short id)
        {
            int amount = 0;
            for (int slot = 0; slot < inventory.GetLength(0); slot++)
            {
                if (!IsEmpty(inventory, slot) && inventory[slot, 0] == id)
                {
                    amount += inventory[slot, 1];
                }
            }
            return amount;
        }

        private static bool IsEmpty(short[,] inventory, int slot)
        {
            return inventory[slot, 0] == 0 || inventory[slot, 1] <= 0;
        }
    }
}
