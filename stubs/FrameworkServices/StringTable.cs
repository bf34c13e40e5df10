// STAND-IN, not the project's code: the framework hides its own strings behind StringTable.get(id),
// decoded at run time by a runtime that is not in the tree. This stand-in decodes nothing: it
// returns a placeholder that names the id, never the hidden text.
namespace FMRTE_Framework.StringManipulators
{
    public static class StringTable
    {
        public static string get(int id)
        {
            return "StringTable_" + id;
        }
    }
}
