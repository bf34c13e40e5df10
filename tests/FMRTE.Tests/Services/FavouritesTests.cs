using System.IO;
using FMRTE_Framework.Settings;
using GarsaNia.Managers;
using Xunit;

namespace FMRTE.Tests.Services
{
    public class FavouritesTests
    {
        [Fact]
        public void FavouritesOfTheSaveGameAreSavedAndReadBack()
        {
            string folder = FMRTESettings.PreferencesFolder;
            FMRTESettings.PreferencesFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                FavoritesManager favourites = FavoritesManager.getInstance();
                favourites.AddItem(17, "Player", "A. Striker");
                favourites.AddItem(17, "player", "renamed");
                favourites.Save();

                FavoritesManager loaded = FavoritesManager.Load();

                Assert.NotSame(favourites, loaded);
                FavoriteItem item = Assert.Single(loaded.GetCurrentSaveFavorites().Items);
                Assert.Equal("A. Striker", item.Name);
                Assert.True(loaded.HasItem(17, "PLAYER"));
                Assert.False(loaded.HasItem(17, "Club"));
            }
            finally
            {
                FMRTESettings.PreferencesFolder = folder;
            }
        }
    }
}
