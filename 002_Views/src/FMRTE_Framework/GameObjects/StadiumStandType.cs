/*
 * Byte-sized: Standing is 0 and Seated is 3, with 1 and 2 unnamed.
 */
namespace FMRTE_Framework.GameObjects
{
    enum StadiumStandType : byte
    {
        Standing = 0,
        Seated = 3,
    }
}
