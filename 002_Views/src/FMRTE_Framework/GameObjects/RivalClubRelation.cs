/*
 * Rival-club relation. InitalizeProperties writes the Club object type and a constant reason into
 * the record, and the reason byte is read and written at the DetailedType offset.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class RivalClubRelation : Relation, IRelationReason
    {

        internal RivalClubRelation(uint address) : base(address) { }

        internal override void InitalizeProperties()
        {
            base.ObjectType = RelationObjectType.Club;
            Reason = (byte)ConstantAddress.Club.ClubRelationsConstants.RivalClubReason;
        }

        public byte Reason
        {
            get { return ProcessManager.ReadByte(Converter.ToUInt32(Address + RelationOffsets.DetailedType)); }
            set { ProcessManager.WriteByte(value, Converter.ToUInt32(Address + RelationOffsets.DetailedType)); }
        }

        /// <summary>
        /// Ignores its argument and always offers clubs to pick from.
        /// </summary>
        public System.Type GetReasonPickerType(bool isNationMemberRelationForm)
        {
            return typeof(Club);
        }

        internal override RelationSubType SubType { get => RelationSubType.RivalClub; set { } }

        /// <summary>
        /// Writes are dropped, so only the base.ObjectType call in InitalizeProperties sets this
        /// byte.
        /// </summary>
        internal override RelationObjectType ObjectType { get => base.ObjectType; set { } }
    }
}
