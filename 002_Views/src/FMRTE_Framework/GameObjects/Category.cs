/*
 * Body areas are numbered 0 to 12 without gaps, with Internal as zero and the default, then Any as
 * 13.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum Category
    {
        Internal = 0,
        Foot = 1,
        Shin = 2,
        Knee = 3,
        Thigh = 4,
        Groin = 5,
        UpperBody = 6,
        Hand = 7,
        Arm = 8,
        Shoulder = 9,
        Neck = 10,
        Head = 11,
        Rehabilitation = 12,
        Any = 13,
    }
}
