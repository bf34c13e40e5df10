// Stand-in, not the program's own table: the main editor hides some of its strings behind
// EncryptedStrings.Get(id). Nothing is decoded here; each id gives a placeholder that names it.
namespace FMRTE_GUI
{
    internal static class EncryptedStrings
    {
        internal static string Get(int id)
        {
            return "[" + id + "]";
        }
    }
}
