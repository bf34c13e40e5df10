/*
 * Relation whose target address and value live in private fields instead of process memory, so
 * only the object-type byte written in InitalizeProperties reaches the record.
 */
namespace FMRTE_Framework.GameObjects
{
    internal sealed class RetiredFromInternationalFootballRelation : Relation
    {

        #region fields

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte youthTrophyID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private uint trophyObjectAddress;

        #endregion

        internal RetiredFromInternationalFootballRelation(uint address) : base(address) { }

        /// <summary>
        /// Uses base.ObjectType because this class's own ObjectType setter drops writes. Overriding
        /// this method also means the base Initialise is never called.
        /// </summary>
        internal override void InitalizeProperties()
        {
            base.ObjectType = RelationObjectType.YouthClub;
            ObjectAddress = (uint)ConstantAddress.Person.RetiredFromIFlistRelation.ClubID;
            Value = (byte)ConstantAddress.Person.RetiredFromIFlistRelation.Value;
        }

        /// <summary>
        /// Reads and writes stay in the field, so the record's value byte in memory is left
        /// unchanged.
        /// </summary>
        internal override byte Value { get => youthTrophyID; set => youthTrophyID = value; }

        internal override uint ObjectAddress { get => trophyObjectAddress; set => trophyObjectAddress = value; }

        internal override RelationSubType SubType { get => RelationSubType.RetiredFromInternationalFootball; set { } }

        internal override RelationObjectType ObjectType { get => base.ObjectType; set { } }
    }

}
