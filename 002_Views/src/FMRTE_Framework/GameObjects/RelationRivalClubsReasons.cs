/*
 * Byte-sized reasons 0 to 3, with NoReason as zero and the default.
 */
namespace FMRTE_Framework.GameObjects
{
    enum RelationRivalClubsReasons : byte
    {
        NoReason = 0,
        Local = 1,
        Competitive = 2,
        Historic = 3,
    }
}
