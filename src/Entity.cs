namespace Game
{
    /// <summary>
    /// Something on the map with a name: a town (ENTITY_TOWN_NORMAL or ENTITY_TOWN_DESERTED) or a
    /// marker stone (ENTITY_MARKER).
    /// </summary>
    internal class Entity
    {
        public string name;
        public int x;
        public int z;
        public short type;

        public Entity(string name, int x, int z, short type)
        {
            this.name = name;
            this.x = x;
            this.z = z;
            this.type = type;
        }
    }
}
