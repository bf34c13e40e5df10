// STAND-IN, not the project's code: the program hides its own strings behind gj.cig(id), decoded
// at run time by the obfuscator's runtime, which is not in the tree. This stand-in decodes nothing:
// it returns a placeholder that names the id, never the hidden text.
public static class gj
{
    public static string cig(int id)
    {
        return "gj:" + id;
    }
}
