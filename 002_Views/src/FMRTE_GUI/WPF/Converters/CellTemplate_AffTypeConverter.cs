/*
 * Provides WPF binding converters for grid cell templates. Four of them turn an enum value into
 * localized text by building a resource key from a fixed prefix, the enum member name and
 * "MainText", then looking it up with mainFrm.getString. The multi-value converter builds a
 * horizontal strip of small styled buttons, one for each set player status flag. All of them are
 * one-way: the single-value converters return null from ConvertBack and the multi-value converter
 * throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace FMRTE_GUI.WPF.Converters {
    [ValueConversion(typeof(Pages.AffType), typeof(string))]
    public class CellTemplate_AffTypeConverter : IValueConverter {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture) {
            // The unboxing cast throws if the binding supplies null or a value of another type, so
            // the bound property must be a Pages.AffType.
            Pages.AffType affType = (Pages.AffType)value;
            // For a member named Foo the key is "UI_GeneralManager_AffTypeFooMainText"; a value
            // with no named member gives its number in the key instead.
            return mainFrm.getString("UI_GeneralManager_AffType" + affType.ToString() + "MainText");
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture) {
            // Returning null means edits cannot flow back, so bindings using this converter only
            // work one way.
            return null;
        }
    }

    #region CellTemplate_kitNumberConverter

    [ValueConversion(typeof(FMRTE_Framework.GameObjects.KitNumber), typeof(string))]
    public class CellTemplate_kitNumberConverter : IValueConverter {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture) {
            FMRTE_Framework.GameObjects.KitNumber kitNumber = (FMRTE_Framework.GameObjects.KitNumber)value;
            // Follows the same key scheme as the AffType converter, with the prefix
            // "UI_GeneralManager_KitNumber".
            return mainFrm.getString("UI_GeneralManager_KitNumber" + kitNumber.ToString() + "MainText");
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture) {
            return null;
        }
    }
    #endregion

    #region CellTemplate_kitTypeConverter

    [ValueConversion(typeof(FMRTE_Framework.GameObjects.KitTypes), typeof(string))]
    public class CellTemplate_kitTypeConverter : IValueConverter {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture) {
            FMRTE_Framework.GameObjects.KitTypes kitType = (FMRTE_Framework.GameObjects.KitTypes)value;
            // The key is built as "UI_GeneralManager_KitType" plus the member name plus
            // "MainText".
            return mainFrm.getString("UI_GeneralManager_KitType" + kitType.ToString() + "MainText");
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture) {
            return null;
        }
    }

    #endregion

    #region CellTemplate_PlayerClauseConverter

    [ValueConversion(typeof(FMRTE_Framework.GameObjects.ClauseType), typeof(string))]
    public class CellTemplate_PlayerClauseConverter : IValueConverter {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture) {
            FMRTE_Framework.GameObjects.ClauseType clauseType = (FMRTE_Framework.GameObjects.ClauseType)value;
            // The key is built as "UI_GeneralManager_PlayerClause" plus the member name plus
            // "MainText".
            return mainFrm.getString("UI_GeneralManager_PlayerClause" + clauseType.ToString() + "MainText");
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture) {
            return null;
        }
    }

    #endregion

    #region CellTemplate_PlayerInfConverter

    [ValueConversion(typeof(object[]), typeof(ContentPresenter))]
    public class CellTemplate_PlayerInfConverter : IMultiValueConverter {
        /// <summary>
        /// values must be in a fixed order: four bools at indices 0 to 3, then a byte at index 4. A
        /// value of any other type, such as an int at index 4, makes the unboxing casts throw.
        /// </summary>
        public object Convert(object[] values, Type targetType,
                              object parameter, CultureInfo culture) {

            StackPanel sp = new StackPanel() { Orientation = Orientation.Horizontal };
            sp.Margin = new Thickness(0);

            // Every badge gets this fixed 25 by 18 size, so the strip's width grows by 27 (25 plus
            // the 2-unit right margin) for each set flag.
            int width = 25;
            int height = 18;

            sp.VerticalAlignment = VerticalAlignment.Stretch;
            sp.HorizontalAlignment = HorizontalAlignment.Stretch;

            Button btn;

            // Flags are tested in a fixed order, so the badges always appear left to right in the
            // order values[0] to values[4]. For example, {true, false, false, false, (byte)3}
            // gives a green badge followed by a red one.
            if ((bool)values[0]) {
                btn = new Button() { Content = mainFrm.getString("UI_PlayerView_InfirmationScorerPlayer", "BTN_Injury_Scorer"), Height=height, Width=width};
                btn.ToolTip = mainFrm.getString("UI_PlayerView_InfirmationScorerPlayer_ToolTip");
                
                // TryFindResource returns null when the style key is missing, and a null Style
                // leaves the button with its default look instead of failing.
                btn.Style = Application.Current.TryFindResource("medSection_Green") as Style;
                btn.Margin = new Thickness(0,0,2,0);
                sp.Children.Add(btn);
            }
            
            if ((bool)values[1]) {
                btn = new Button() { Content = mainFrm.getString("UI_PlayerView_InfirmationFitness", "BTN_Injury_Fitness"), Height = height, Width = width };
                btn.ToolTip = mainFrm.getString("UI_PlayerView_InfirmationFitness_ToolTip");
                btn.Style = Application.Current.TryFindResource("medSection_Blue") as Style;
                btn.Margin = new Thickness(0,0,2,0);
                sp.Children.Add(btn);
            }

            if ((bool)values[2]) {
                btn = new Button() { Content = mainFrm.getString("UI_PlayerView_InfirmationMorality", "BTN_Injury_Morality"), Height = height, Width = width };
                btn.ToolTip = mainFrm.getString("UI_PlayerView_InfirmationMorality_ToolTip");
                // Indices 2 and 3 both use the gold style, so only their content text and tooltips
                // tell them apart.
                btn.Style = Application.Current.TryFindResource("medSection_Gold") as Style;
                btn.Margin = new Thickness(0, 0, 2, 0);
                sp.Children.Add(btn);
            }

            if ((bool)values[3]) {
                btn = new Button() { Content = mainFrm.getString("UI_PlayerView_InfirmationPlayingSurface", "BTN_Injury_PlayingSurface"), Height = height, Width = width };
                btn.ToolTip = mainFrm.getString("UI_PlayerView_InfirmationPlayingSurface_ToolTip");
                btn.Style = Application.Current.TryFindResource("medSection_Gold") as Style;
                btn.Margin = new Thickness(0, 0, 2, 0);
                sp.Children.Add(btn);
            }

            // values[4] is a byte count, not a flag: any value above 0 adds the red badge, and 0
            // adds nothing.
            if ((byte)values[4] > 0) {
                btn = new Button() { Content = mainFrm.getString("UI_PlayerView_InfirmationInjury", "BTN_Injury_Injury"), Height = height, Width = width };
                btn.ToolTip = mainFrm.getString("UI_PlayerView_InfirmationInjury_ToolTip");
                btn.Style = Application.Current.TryFindResource("medSection_Red") as Style;
                btn.Margin = new Thickness(0, 0, 2, 0);
                sp.Children.Add(btn);
            }
            // A new panel with new buttons is built on every conversion; when no flag is set, an
            // empty panel is returned.
            return sp;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            // Throwing here makes any two-way use of this converter fail at once, so bind it one
            // way only.
            throw new NotSupportedException();
        }
    }
    #endregion


}
