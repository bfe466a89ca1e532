namespace Game
{
    /// <summary>
    /// Draws the airship as seen from above, in the BLIMP_SMALL, BLIMP_MEDIUM or BLIMP_LARGE
    /// size, centred on a point. TRANSPARENT_CHARACTER marks the cells that are not drawn.
    /// </summary>
    internal static class BlimpDrawUtil
    {
        /// <summary>
        /// Each sprite faces right; facing left draws it mirrored.
        /// </summary>
        private static readonly string[][] SPRITES =
        {
            new string[] {"₧▄▄▄▄₧", "▐████►", "₧₧▀▀₧₧"},
            new string[] {"₧▄▄▄▄▄▄₧", "▐██████►", "₧₧₧▀▀₧₧₧"},
            new string[] {"₧₧▄▄▄▄▄▄₧₧", "▐████████►", "▐████████►", "₧₧₧▀▀▀▀₧₧₧"},
        };

        private const short BLIMP_COLOUR = 7;

        public static void DrawBlimp(int blimp, bool facingLeft, int x, int y)
        {
            string[] sprite = SPRITES[blimp];
            for (int row = 0; row < sprite.Length; row++)
            {
                for (int column = 0; column < sprite[row].Length; column++)
                {
                    char character = GetCharacter(sprite, facingLeft, column, row);
                    if (character != Constant.TRANSPARENT_CHARACTER)
                    {
                        GeneralDrawUtil.DrawCharacter(BLIMP_COLOUR, character, x - sprite[row].Length / 2 + column, y - sprite.Length / 2 + row);
                    }
                }
            }
        }

        /// <summary>
        /// Darkens the back colour of every cell that the sprite would cover.
        /// </summary>
        public static void DrawBlimpShadow(int blimp, bool facingLeft, int x, int y)
        {
            string[] sprite = SPRITES[blimp];
            for (int row = 0; row < sprite.Length; row++)
            {
                for (int column = 0; column < sprite[row].Length; column++)
                {
                    int shadowX = x - sprite[row].Length / 2 + column;
                    int shadowY = y - sprite.Length / 2 + row;
                    if (GetCharacter(sprite, facingLeft, column, row) != Constant.TRANSPARENT_CHARACTER && GeneralDrawUtil.IsOnScreen(shadowX, shadowY))
                    {
                        GeneralDrawUtil.screen[shadowX, shadowY].BackColour = GeneralDrawUtil.GetShadowColour(shadowX, shadowY);
                    }
                }
            }
        }

        private static char GetCharacter(string[] sprite, bool facingLeft, int column, int row)
        {
            if (!facingLeft)
            {
                return sprite[row][column];
            }
            char character = sprite[row][sprite[row].Length - 1 - column];
            switch (character)
            {
                case '▐':
                    return '▌';
                case '►':
                    return '◄';
                default:
                    return character;
            }
        }
    }
}
