// Stand-in for the MaterialDesignThemes and MaterialDesignColors packages (not served): the palette the
// newer editor's theme manager sets, with only the members it calls. SetTheme writes the theme's
// colours into the application's resources under the brush keys the package's styles read.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MaterialDesignColors
{
    public enum MaterialDesignColor
    {
        Yellow,
        Lime
    }

    public static class SwatchHelper
    {
        public static IDictionary<MaterialDesignColor, Color> Lookup { get; } = new Dictionary<MaterialDesignColor, Color>
        {
            { MaterialDesignColor.Yellow, Color.FromRgb(0xFF, 0xEB, 0x3B) },
            { MaterialDesignColor.Lime, Color.FromRgb(0xCD, 0xDC, 0x39) }
        };
    }
}

namespace MaterialDesignThemes.Wpf
{
    public struct ColorPair
    {
        public ColorPair(Color color, Color foreground)
        {
            Color = color;
            ForegroundColor = foreground;
        }

        public Color Color { get; }

        public Color ForegroundColor { get; }
    }

    public interface IBaseTheme
    {
        Color Background { get; }

        Color Foreground { get; }
    }

    public sealed class MaterialDesignLightTheme : IBaseTheme
    {
        public Color Background => Colors.White;

        public Color Foreground => Colors.Black;
    }

    public sealed class MaterialDesignDarkTheme : IBaseTheme
    {
        public Color Background => Color.FromRgb(0x30, 0x30, 0x30);

        public Color Foreground => Colors.White;
    }

    public interface ITheme
    {
        ColorPair PrimaryLight { get; set; }

        ColorPair PrimaryMid { get; set; }

        ColorPair PrimaryDark { get; set; }

        ColorPair SecondaryMid { get; set; }

        void SetBaseTheme(IBaseTheme baseTheme);

        void SetPrimaryColor(Color color);

        void SetSecondaryColor(Color color);
    }

    public sealed class PaletteHelper
    {
        private static readonly Theme current = new Theme();

        public ITheme GetTheme() => current;

        public void SetTheme(ITheme theme)
        {
            var resources = Application.Current.Resources;
            var palette = (Theme)theme;
            resources["MaterialDesignPaper"] = new SolidColorBrush(palette.BaseTheme.Background);
            resources["MaterialDesignBody"] = new SolidColorBrush(palette.BaseTheme.Foreground);
            resources["PrimaryHueLightBrush"] = new SolidColorBrush(palette.PrimaryLight.Color);
            resources["PrimaryHueMidBrush"] = new SolidColorBrush(palette.PrimaryMid.Color);
            resources["PrimaryHueDarkBrush"] = new SolidColorBrush(palette.PrimaryDark.Color);
            resources["SecondaryHueMidBrush"] = new SolidColorBrush(palette.SecondaryMid.Color);
        }

        private sealed class Theme : ITheme
        {
            public IBaseTheme BaseTheme { get; private set; } = new MaterialDesignLightTheme();

            public ColorPair PrimaryLight { get; set; }

            public ColorPair PrimaryMid { get; set; }

            public ColorPair PrimaryDark { get; set; }

            public ColorPair SecondaryMid { get; set; }

            public void SetBaseTheme(IBaseTheme baseTheme) => BaseTheme = baseTheme;

            public void SetPrimaryColor(Color color) => PrimaryLight = PrimaryMid = PrimaryDark = new ColorPair(color, Colors.Black);

            public void SetSecondaryColor(Color color) => SecondaryMid = new ColorPair(color, Colors.Black);
        }
    }
}
