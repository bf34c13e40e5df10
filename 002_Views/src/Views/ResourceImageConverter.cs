/*
 * Holds six shared portrait images, an edit form and a default form for each of players, persons
 * and trainers. The static constructor loads them once from resource paths through
 * ResourceFinder.p. ScaleToPercent rescales a value measured against a maximum to a per-hundred
 * value using integer arithmetic.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Views
{
    internal partial class ResourceImageConverter : IMultiValueConverter
    {
        private static BitmapImage playerPortraitEdit;

        private static BitmapImage playerPortraitDefault;

        private static BitmapImage personPortraitDefault;

        private static BitmapImage personPortraitEdit;

        private static BitmapImage trainerPortraitEdit;

        private static BitmapImage trainerPortraitDefault;

        public object[] ConvertBack(object a, Type[] b, object c, System.Globalization.CultureInfo d)
        {
            // This is a one-way binding; we don't need to implement ConvertBack.
            return null;
        }

        static ResourceImageConverter()
        {
            // Each lookup result must be a BitmapImage, or the cast throws and the type fails to
            // initialize.
            playerPortraitEdit = (BitmapImage)ResourceFinder.p(AppResources.p(), "/FMRTE;component/Assets/Media/player_portrait_edit.png");
            personPortraitEdit = (BitmapImage)ResourceFinder.p(AppResources.p(), "/FMRTE;component/Assets/Media/person_portrait_edit.png");
            trainerPortraitEdit = (BitmapImage)ResourceFinder.p(AppResources.p(), "/FMRTE;component/Assets/Media/trainer_portrait_edit.png");
            playerPortraitDefault = (BitmapImage)ResourceFinder.p(AppResources.p(), "/FMRTE;component/Assets/Media/player_portrait_default.png");
            trainerPortraitDefault = (BitmapImage)ResourceFinder.p(AppResources.p(), "/FMRTE;component/Assets/Media/trainer_portrait_default.png");
            personPortraitDefault = (BitmapImage)ResourceFinder.p(AppResources.p(), "/FMRTE;component/Assets/Media/person_portrait_default.png");
        }

        private int ScaleToPercent(int value, int minimum, int maximum)
        {
            if (maximum != 100)
            {
                // Both steps use integer division: a maximum of 200 gives num 2, so a value of 150
                // becomes 75. A maximum under 100 gives num 0, and the next division throws.
                int num = maximum / 100;
                return value / num;
            }
            return value;
        }
    }
}
