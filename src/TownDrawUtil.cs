namespace Game
{
    /// <summary>
    /// Places town objects on the screen. Depth gives parallax: an object of depth z moves z
    /// columns for each step the character walks.
    /// </summary>
    internal static class TownDrawUtil
    {
        /// <summary>
        /// The screen column of town x at depth z. The character, at townCamX with depth 1,
        /// stands at midScreenX.
        /// </summary>
        public static int CalcPseudo3dX(int x, float z)
        {
            return ProgramState.midScreenX + (int)((x - GameState.townCamX) * z);
        }

        /// <summary>
        /// The screen row of height y. The ground, height 0, lies townCamY rows below the middle
        /// of the screen, and lower heights stand higher.
        /// </summary>
        public static int CalcPseudo3dY(int y)
        {
            return ProgramState.midScreenY + GameState.townCamY + y;
        }
    }
}
