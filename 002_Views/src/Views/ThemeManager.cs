/*
 * Switches the application's look by swapping merged resource dictionaries and then retuning the
 * Material Design palette. The internal SetTheme takes the current application's merged
 * dictionaries and passes them to the private overload. That overload removes any of the four
 * Norvatec theme dictionaries it finds and adds one Material Design dictionary and one Norvatec
 * mode dictionary. It then calls ModifyTheme, which sets the light or dark base theme and
 * overrides the primary and secondary colors after the dictionaries have changed.
 */
using Norvatec.Framework.Settings;
using MaterialDesignColors;
using MaterialDesignThemes.Wpf;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Views {
    internal class ThemeManager {
        internal void SetTheme(NorvatecTheme norvatecTheme) {
            // Needs a running WPF Application, because Application.Current is null without one.
            SetTheme(norvatecTheme, Application.Current.Resources.MergedDictionaries);
        }

        private void SetTheme(NorvatecTheme norvatecTheme, System.Collections.ObjectModel.Collection<ResourceDictionary> themes) {
            // Dark mode covers both the Dark and the DarkMaterialDesign choices. Every other value
            // is treated as light.
            var darkMode = norvatecTheme == NorvatecTheme.Dark || norvatecTheme == NorvatecTheme.DarkMaterialDesign;

            // Dictionaries without a Source are skipped before comparing. SingleOrDefault yields
            // null when a dictionary is absent and throws InvalidOperationException if the same
            // source is merged more than once.
            var norvatecDarkTheme = themes
                .Where(x => x.Source != null)
                .SingleOrDefault(f => f.Source == new Uri("pack://application:,,,/Norvatec;component/Themes/DarkMode.xaml", UriKind.RelativeOrAbsolute));
            var norvatecLightTheme = themes
                .Where(x => x.Source != null)
                .SingleOrDefault(f => f.Source == new Uri("pack://application:,,,/Norvatec;component/Themes/LightMode.xaml", UriKind.RelativeOrAbsolute));
            var norvatecLightMaterialDesignTheme = themes
                .Where(x => x.Source != null)
                .SingleOrDefault(f => f.Source == new Uri("pack://application:,,,/Norvatec;component/Themes/LightModeMaterialDesign.xaml", UriKind.RelativeOrAbsolute));
            var norvatecDarkMaterialDesignTheme = themes
                .Where(x => x.Source != null)
                .SingleOrDefault(f => f.Source == new Uri("pack://application:,,,/Norvatec;component/Themes/DarkModeMaterialDesign.xaml", UriKind.RelativeOrAbsolute));

            // Removing first keeps repeated calls from stacking dictionaries. A null from a
            // missing dictionary only makes Remove return false.
            themes.Remove(norvatecDarkTheme);
            themes.Remove(norvatecLightTheme);
            themes.Remove(norvatecLightMaterialDesignTheme);
            themes.Remove(norvatecDarkMaterialDesignTheme);

            var materialDesign = norvatecTheme == NorvatecTheme.LightMaterialDesign || norvatecTheme == NorvatecTheme.DarkMaterialDesign;

            // Whichever branch runs, exactly one Material Design dictionary is added before the
            // Norvatec mode dictionary. The mode dictionary therefore sits later in the merged
            // list, and its keys win on lookup.
            if (materialDesign)
            {
                var materialDesignTheme = new ResourceDictionary { Source = new Uri("pack://application:,,,/Norvatec;component/Themes/LightModeMaterialDesign.xaml", UriKind.RelativeOrAbsolute) };
                themes.Add(materialDesignTheme);
            }
            else
            {
                var defaultTheme = new ResourceDictionary { Source = new Uri("pack://application:,,,/Norvatec;component/Themes/DarkModeMaterialDesign.xaml", UriKind.RelativeOrAbsolute) };
                themes.Add(defaultTheme);
            }

            if (darkMode)
            {
                norvatecDarkTheme = new ResourceDictionary { Source = new Uri("pack://application:,,,/Norvatec;component/Themes/DarkMode.xaml", UriKind.RelativeOrAbsolute) };
                themes.Add(norvatecDarkTheme);
            }
            else
            {
                norvatecLightTheme = new ResourceDictionary { Source = new Uri("pack://application:,,,/Norvatec;component/Themes/LightMode.xaml", UriKind.RelativeOrAbsolute) };
                themes.Add(norvatecLightTheme);
            }

            ModifyTheme(darkMode);
        }

        private void ModifyTheme(bool darkTheme) {
            PaletteHelper paletteHelper = new PaletteHelper();
            ITheme theme = paletteHelper.GetTheme();

            // The base theme follows the same dark-mode flag worked out in SetTheme.
            IBaseTheme baseTheme = darkTheme ? new MaterialDesignDarkTheme() : new MaterialDesignLightTheme();
            theme.SetBaseTheme(baseTheme);
            var primaryColor = SwatchHelper.Lookup[MaterialDesignColor.Yellow];
            var secondaryColor = SwatchHelper.Lookup[MaterialDesignColor.Lime];
            theme.SetPrimaryColor(primaryColor);
            theme.SetSecondaryColor(secondaryColor);
            // The swatch colors set just above are partly overridden. Primary light, mid and dark
            // and secondary mid take ThemeResources colors, each with black as its foreground.
            theme.PrimaryLight = new ColorPair(ThemeResources.HighlightColor, Colors.Black);
            theme.PrimaryMid = new ColorPair(ThemeResources.BorderColor, Colors.Black);
            theme.SecondaryMid = new ColorPair(ThemeResources.AccentColor, Colors.Black);
            theme.PrimaryDark = new ColorPair(ThemeResources.BorderColor, Colors.Black);
            // None of the edits show on screen until the changed theme is written back here.
            paletteHelper.SetTheme(theme);
        }
    }
}
