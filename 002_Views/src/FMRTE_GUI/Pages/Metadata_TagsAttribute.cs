using System;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// The words a settings page is tagged with (settings_general), one comma-separated string; nothing reads them yet.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class Metadata_TagsAttribute : Attribute
    {
        public Metadata_TagsAttribute(string tags)
        {
        }
    }
}
