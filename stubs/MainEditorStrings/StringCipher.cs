// Stand-in, not the program's own cipher: the main editor hides some of its strings behind
// StringCipher.Decrypt(id). Nothing is decrypted here; each id gives a placeholder that names it.
namespace FMRTE_GUI
{
    internal static class StringCipher
    {
        internal static string Decrypt(int id)
        {
            return "[" + id + "]";
        }
    }
}
