namespace FMRTE_GUI.windows
{
    using System;
    using System.IO;

    /// <summary>
    /// The saved filters of the filter window live in the searchProjects folder beside the program.
    /// </summary>
    internal static class FilterManager
    {
        public static void Initialize()
        {
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "searchProjects");
        }
    }
}
