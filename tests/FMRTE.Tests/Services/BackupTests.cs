using System.IO;
using FMRTE_Framework.BackupManager;
using FMRTE_Framework.Settings;
using Xunit;

namespace FMRTE.Tests.Services
{
    public class BackupTests
    {
        [Fact]
        public void TheFirstBackupIsCopiedAndRecordedInTheBackupList()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            FMRTESettings.PreferencesFolder = folder;
            string save = Path.Combine(folder, "career.fm");
            File.WriteAllText(save, "save");

            new BackupManager { Active = true }.BackupSaveGame(save, 7);

            SaveGameBackup backup = Assert.Single(BackupSerializer.Deserialize().Files);
            Assert.Equal(7, backup.SaveGameId);
            Assert.Equal("save", File.ReadAllText(backup.FilePath));
        }
    }
}
