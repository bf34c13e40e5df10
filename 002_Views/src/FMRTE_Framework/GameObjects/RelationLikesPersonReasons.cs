/*
 * Byte-sized reasons are numbered 0 to 10 without gaps; NoReason is zero, the default, and Friend
 * is 10.
 */
namespace FMRTE_Framework.GameObjects
{
    enum RelationLikesPersonReasons : byte
    {
        NoReason = 0,
        Father = 1,
        Brother = 2,
        Son = 3,
        Relation = 4,
        Teammate = 5,
        Manager = 6,
        Player = 7,
        BackroomStaff = 8,
        Idol = 9,
        Friend = 10,
    }
}
