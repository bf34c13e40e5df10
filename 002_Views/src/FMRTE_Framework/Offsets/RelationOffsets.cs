using System;

namespace FMRTE_Framework.Offsets {
    /// <summary>
    /// Byte offsets within one relation entry. A byte is enough because every offset is below
    /// RelationSize.
    /// </summary>
    public sealed class RelationOffsets {
        public RelationOffsets() {
        }
        /// <summary>
        /// Index of address containing relation
        /// </summary>
		public static byte ObjectAddress = 0;
        /// <summary>
        /// Index of relation Object type
        /// </summary>
		public static byte ObjectType = 4;
        /// <summary>
        /// Indexer of relation Object second type
        /// </summary>
		public static byte RelationType2 = 5;
        /// <summary>
        /// Index of relation type
        /// </summary>
		public static byte RelationInfoType = 6;
        /// <summary>
        /// Index of level
        /// </summary>
		public static byte Value = 7;

        /// <summary>
        /// Size of one relation entry in bytes. Every field offset above falls inside it, the last
        /// one at 7.
        /// </summary>
        public static byte RelationSize = 12;

        /// <summary>
        /// The relation type and its second type under the names the relation classes use.
        /// </summary>
        public static byte Type { get { return RelationInfoType; } }
        public static byte DetailedType { get { return RelationType2; } }
    }
}
