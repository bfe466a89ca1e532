namespace Game
{
    /// <summary>
    /// A thing drawn in a town: its OBJ_ type, x along the street, y its height on the screen and
    /// z its depth, which scales how far it moves as the character walks.
    /// </summary>
    internal class TownObject
    {
        public short type;
        public int x;
        public int y;
        public float z;

        public TownObject(short type, int x, int y, float z)
        {
            this.type = type;
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
