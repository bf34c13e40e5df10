using System.IO;
using GarsaNia.LicenseManager;
using Xunit;

namespace FMRTE.Tests.Services
{
    public class LicenceTests
    {
        [Fact]
        public void NoKeyOrFileActivatesTheLicence()
        {
            LicenseManager manager = LicenseManager.getInstance();
            string file = Path.GetTempFileName();
            File.WriteAllText(file, manager.createRegistrationRequest("ABCD-EFGH"));

            Assert.ThrowsAny<System.Exception>(() => manager.activateLicenseFile(file));
            Assert.Null(manager.GetLicense(true));
            Assert.False(manager.CheckIfHasPermission(true, true));
            File.Delete(file);
        }
    }
}
