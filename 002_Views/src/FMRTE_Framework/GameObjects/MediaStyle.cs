/*
 * NotSet is zero, the default; Tabloid is 1 and Broadsheet is 2.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum MediaStyle
    {
        NotSet = 0,
        Tabloid = 1,
        Broadsheet = 2
    }
}
