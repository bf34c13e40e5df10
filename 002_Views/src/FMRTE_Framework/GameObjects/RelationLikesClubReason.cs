/*
 * Byte-sized reasons 0 to 4; NoReason is zero and the default.
 */
namespace FMRTE_Framework.GameObjects
{
    enum RelationLikesClubReason : byte
    {
        NoReason = 0,
        Supporter = 1,
        Player = 2,
        Manager = 3,
        BackroomStaff = 4,
    }
}
