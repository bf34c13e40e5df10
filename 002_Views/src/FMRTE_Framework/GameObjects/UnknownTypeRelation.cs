/*
 * Fallback wrapper for records whose type the factories do not recognise. It reads the target,
 * value and object type from memory but discards any writes to them.
 */
namespace FMRTE_Framework.GameObjects
{
    internal sealed class UnknownTypeRelation : Relation
    {

        internal UnknownTypeRelation(uint address) : base(address) { }

        internal override RelationSubType SubType { get => RelationSubType.Unknown; set { } }

        internal override byte Value { get => base.Value; set { } }

        internal override uint ObjectAddress { get => base.ObjectAddress; set { } }

        internal override RelationObjectType ObjectType { get => base.ObjectType; set { } }
    }
}
