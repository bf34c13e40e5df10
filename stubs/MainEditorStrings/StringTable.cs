// Stand-in, not the program's own table: the main editor hides some of its strings behind StringTable.Get(id) and
// StringTable.dod(id). The hidden text is not decoded here; each id gives a placeholder that names it.
namespace FMRTE_GUI
{
    internal static class StringTable
    {
        internal static string Get(int id)
        {
            return "[" + id + "]";
        }

        internal static string dod(int id)
        {
            return "[" + id + "]";
        }
    }
}
