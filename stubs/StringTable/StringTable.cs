// Stand-in, not the program's own table: the newer editor hides its own strings behind
// StringTable.Get(id). The hidden text is not decoded here; each id gives a placeholder that names it.
namespace Views
{
    internal static class StringTable
    {
        internal static string Get(int id) => "[" + id + "]";
    }
}
