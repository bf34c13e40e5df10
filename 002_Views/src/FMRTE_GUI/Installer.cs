namespace FMRTE_GUI
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;

    using Microsoft.Licensing;

    /// <summary>
    /// Sets up the licence storage: -install creates it (run with administrative rights),
    /// -uninstall removes it, and each start verifies it before the GUI opens.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        internal static string StoragePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FMRTE", "Licenses");

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            Directory.CreateDirectory(StoragePath);
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            if (Directory.Exists(StoragePath))
                Directory.Delete(StoragePath, true);
        }

        public bool IsInstalled()
        {
            return Directory.Exists(StoragePath);
        }

        /// <summary>
        /// Throws StorageInaccessibleException when the storage exists but cannot be written.
        /// </summary>
        public void VerifyInstalled()
        {
            if (!IsInstalled())
                return;
            string probe = Path.Combine(StoragePath, ".probe");
            try
            {
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new StorageInaccessibleException("The licence storage " + StoragePath + " cannot be written.", ex);
            }
        }
    }
}
