namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Stand-in for the program's hidden constant table: the program keeps these numbers out of
    /// the reader's sight, and none is decoded here. Each lookup answers with its own id.
    /// </summary>
    internal static class ConstantTable
    {
        public static int Get(int id)
        {
            return id;
        }

        public static int GetInt32(int id)
        {
            return id;
        }
    }
}
