/*
 * Ten values run 0 to 9 without gaps; Northern_European is zero and so what a fresh field holds.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum Ethnicity
    {
        Northern_European = 0,
        Mediterranean_Hispanic = 1,
        North_African__Middle_Eastern = 2,
        African_Caribbean = 3,
        Asian = 4,
        South_East_Asian = 5,
        Pacific_Islander = 6,
        Native_American = 7,
        Native_Australian = 8,
        Mixed_Race = 9
    }
}
