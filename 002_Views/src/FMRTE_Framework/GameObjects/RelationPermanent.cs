/*
 * Byte-sized: None is 0 and Permanent is 0x4f (79), the same number as RelationType2.Legend.
 */
namespace FMRTE_Framework.GameObjects
{
    enum RelationPermanent : byte
    {
        None = 0,
        Permanent = 0x4f,
    }
}
