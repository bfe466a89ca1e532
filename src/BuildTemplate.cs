namespace Game
{
    /// <summary>
    /// One entry of the build menu: its text key, the ground or on tile it places (INVALID for
    /// neither) and its cost as rows of {item tile id, count}.
    /// </summary>
    internal class BuildTemplate
    {
        public string listing;
        public short groundTile;
        public short onTile;
        public short[,] resources;

        public BuildTemplate(string listing, short groundTile, short onTile, short[,] resources)
        {
            this.listing = listing;
            this.groundTile = groundTile;
            this.onTile = onTile;
            this.resources = resources;
        }
    }
}
