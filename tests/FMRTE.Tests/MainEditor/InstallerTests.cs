using System.Collections;
using System.IO;
using FMRTE_GUI;
using Microsoft.Licensing;
using Xunit;

namespace FMRTE.Tests.MainEditor
{
    public class InstallerTests
    {
        [Fact]
        public void InstallCreatesTheLicenceStorageThatTheStartVerifies()
        {
            string storage = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Installer.StoragePath = storage;
            using (var installer = new Installer())
            {
                Assert.False(installer.IsInstalled());
                installer.Install(new Hashtable());
                Assert.True(installer.IsInstalled());
                installer.VerifyInstalled();
                installer.Uninstall(new Hashtable());
                Assert.False(Directory.Exists(storage));
            }
        }

        [Fact]
        public void StorageThatCannotBeWrittenStopsTheStart()
        {
            // A folder of the process table: it exists, and no file can be created in it.
            Installer.StoragePath = "/proc/self";
            using (var installer = new Installer())
                Assert.Throws<StorageInaccessibleException>(() => installer.VerifyInstalled());
        }
    }
}
