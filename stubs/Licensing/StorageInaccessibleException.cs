// Stand-in for the licensing runtime (not served by any registry): only the members the editor calls.
using System;

namespace Microsoft.Licensing
{
    /// <summary>Thrown when the licence storage exists but cannot be read or written.</summary>
    public class StorageInaccessibleException : Exception
    {
        public StorageInaccessibleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
