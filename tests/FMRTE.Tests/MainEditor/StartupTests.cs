using FMRTE_GUI;
using Xunit;

namespace FMRTE.Tests.MainEditor
{
    public class StartupTests
    {
        [Fact]
        public void InstallSwitchIsReadWhateverItsCase()
        {
            bool silent, miniHook;
            Assert.Equal(Startup.CmdParams.Install, Startup.ParseArgs(new[] { "-INSTALL", "-Silent" }, out silent, out miniHook));
            Assert.True(silent);
            Assert.False(miniHook);
        }

        [Fact]
        public void LaterInstallSwitchWinsAndUnknownArgumentsAreIgnored()
        {
            bool silent, miniHook;
            Assert.Equal(Startup.CmdParams.Uninstall, Startup.ParseArgs(new[] { "-install", "/notrans", "-uninstall", "-minihook" }, out silent, out miniHook));
            Assert.False(silent);
            Assert.True(miniHook);
        }
    }
}
