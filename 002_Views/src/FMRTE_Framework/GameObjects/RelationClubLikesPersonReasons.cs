/*
 * Byte-sized reasons 0 to 3, with NoReason as zero and the default.
 */
namespace FMRTE_Framework.GameObjects
{
    enum RelationClubLikesPersonReasons : byte
    {
        NoReason = 0,
        Player = 1,
        Manager = 2,
        BackroomStaff = 3,
    }
}
