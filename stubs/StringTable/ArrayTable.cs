// Stand-in, not the program's own table: the newer editor hides its numbers behind ArrayTable. The
// hidden values are not decoded here; each id stands for itself as a placeholder.
namespace Views
{
    internal static class ArrayTable
    {
        internal static int GetInt(int id) => id;

        internal static double GetDouble(int id) => id;
    }
}
