namespace Game
{
    /// <summary>
    /// The player's character as it walks in a town.
    /// </summary>
    internal class Avatar
    {
        public bool facingLeft;
    }
}
