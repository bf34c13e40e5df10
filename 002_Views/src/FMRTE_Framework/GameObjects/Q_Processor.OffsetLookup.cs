using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework
{
    internal static partial class Q_Processor
    {
        /// <summary>
        /// The supporters profile's field offsets by key: the program keeps them in its hidden
        /// constant table, which ConstantTable stands in for (none is decoded).
        /// </summary>
        internal static class OffsetLookup
        {
            public static int GetOffset(int id)
            {
                return ConstantTable.GetInt32(id);
            }
        }
    }
}
