namespace Norvatec.Windows.Wpf.Controls
{
    using MaterialDesignThemes.Wpf;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <seealso cref="System.Windows.Controls.GroupBox" />
    public class GroupBoxWithButtons : GroupBox
    {
        /// <summary>
        /// The favourite button enabled property
        /// </summary>
        public static readonly DependencyProperty FavouriteButtonEnabledProperty = DependencyProperty.RegisterAttached("FavouriteButtonEnabled", typeof(bool), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The increase button enabled property
        /// </summary>
        public static readonly DependencyProperty IncreaseButtonEnabledProperty = DependencyProperty.RegisterAttached("IncreaseButtonEnabled", typeof(bool), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The decrease button enabled property
        /// </summary>
        public static readonly DependencyProperty DecreaseButtonEnabledProperty = DependencyProperty.RegisterAttached("DecreaseButtonEnabled", typeof(bool), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom button1 enabled property
        /// </summary>
        public static readonly DependencyProperty CustomButton1EnabledProperty = DependencyProperty.RegisterAttached("CustomButton1Enabled", typeof(bool), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom button2 enabled property
        /// </summary>
        public static readonly DependencyProperty CustomButton2EnabledProperty = DependencyProperty.RegisterAttached("CustomButton2Enabled", typeof(bool), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom button1 icon property
        /// </summary>
        public static readonly DependencyProperty CustomButton1IconProperty = DependencyProperty.RegisterAttached("CustomButton1Icon", typeof(PackIconKind), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom button2 icon property
        /// </summary>
        public static readonly DependencyProperty CustomButton2IconProperty = DependencyProperty.RegisterAttached("CustomButton2Icon", typeof(PackIconKind), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom button1 command property
        /// </summary>
        public static readonly DependencyProperty CustomButton1CommandProperty = DependencyProperty.RegisterAttached("CustomButton1Command", typeof(ICommand), typeof(GroupBoxWithButtons), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The custom button2 command property
        /// </summary>
        public static readonly DependencyProperty CustomButton2CommandProperty = DependencyProperty.RegisterAttached("CustomButton2Command", typeof(ICommand), typeof(GroupBoxWithButtons), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The increase attributes command property
        /// </summary>
        public static readonly DependencyProperty IncreaseAttributesCommandProperty = DependencyProperty.RegisterAttached("IncreaseAttributesCommand", typeof(ICommand), typeof(GroupBoxWithButtons), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The decrease attributes command property
        /// </summary>
        public static readonly DependencyProperty DecreaseAttributesCommandProperty = DependencyProperty.RegisterAttached("DecreaseAttributesCommand", typeof(ICommand), typeof(GroupBoxWithButtons), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The toggle favourites command property
        /// </summary>
        public static readonly DependencyProperty ToggleFavouritesCommandProperty = DependencyProperty.RegisterAttached("ToggleFavouritesCommand", typeof(ICommand), typeof(GroupBoxWithButtons), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The custom toggle1 enabled property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1EnabledProperty = DependencyProperty.RegisterAttached("CustomToggle1Enabled", typeof(bool), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom toggle1 command property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1CommandProperty = DependencyProperty.RegisterAttached("CustomToggle1Command", typeof(ICommand), typeof(GroupBoxWithButtons), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The custom toggle1 checked icon property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1CheckedIconProperty = DependencyProperty.RegisterAttached("CustomToggle1CheckedIcon", typeof(PackIconKind), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom toggle1 unchecked icon property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1UncheckedIconProperty = DependencyProperty.RegisterAttached("CustomToggle1UncheckedIcon", typeof(PackIconKind), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom toggle1 is checked property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1IsCheckedProperty = DependencyProperty.RegisterAttached("CustomToggle1IsChecked", typeof(bool), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom toggle1 checked brush property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1CheckedBrushProperty = DependencyProperty.RegisterAttached("CustomToggle1CheckedBrush", typeof(Brush), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom toggle1 unchecked brush property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1UncheckedBrushProperty = DependencyProperty.RegisterAttached("CustomToggle1UncheckedBrush", typeof(Brush), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom toggle1 checked tool tip property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1CheckedToolTipProperty = DependencyProperty.RegisterAttached("CustomToggle1CheckedToolTip", typeof(object), typeof(GroupBoxWithButtons));

        /// <summary>
        /// The custom toggle1 unchecked tool tip property
        /// </summary>
        public static readonly DependencyProperty CustomToggle1UncheckedToolTipProperty = DependencyProperty.RegisterAttached("CustomToggle1UncheckedToolTip", typeof(object), typeof(GroupBoxWithButtons));

        /// <summary>
        /// Initializes the static members of the <see cref="GroupBoxWithButtons" /> class.
        /// </summary>
        static GroupBoxWithButtons()
        {
            // Without this override the control keeps the plain GroupBox style, and its header
            // shows none of the favourite, increase, decrease, custom or toggle buttons. All the
            // button properties are attached properties registered with no default metadata, or
            // only a null command default. Until they are set, bools read false, icons read the
            // first PackIconKind member, and brushes, tool tips and commands read null.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupBoxWithButtons), new FrameworkPropertyMetadata(typeof(GroupBoxWithButtons)));
        }

        /// <summary>
        /// Sets the customtoggle1 checked brush.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1CheckedBrush(System.Windows.UIElement element, System.Windows.Media.Brush value)
        {
            // The setter accepts any UIElement, not only a GroupBoxWithButtons, so the value can
            // sit on an inner element. A null element throws on this line.
            element.SetValue(GroupBoxWithButtons.CustomToggle1CheckedBrushProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 checked brush.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Media.Brush GetCustomToggle1CheckedBrush(System.Windows.UIElement element)
        {
            // The "as" cast makes this return null when nothing is set or the stored value is not
            // a Brush, instead of throwing.
            return element.GetValue(GroupBoxWithButtons.CustomToggle1CheckedBrushProperty) as System.Windows.Media.Brush;
        }

        /// <summary>
        /// Sets the customtoggle1 checked icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1CheckedIcon(System.Windows.UIElement element, PackIconKind value)
        {
            // Icons are stored boxed as PackIconKind. The matching getter unboxes with a direct
            // cast, so the value must be of that enum type.
            element.SetValue(GroupBoxWithButtons.CustomToggle1CheckedIconProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 checked icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static PackIconKind GetCustomToggle1CheckedIcon(System.Windows.UIElement element)
        {
            // Unboxing here is safe when nothing is set, because the registered default is the
            // enum's zero value, not null.
            return (PackIconKind)element.GetValue(GroupBoxWithButtons.CustomToggle1CheckedIconProperty);
        }

        /// <summary>
        /// Sets the customtoggle1 checked tool tip.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1CheckedToolTip(System.Windows.UIElement element, object value)
        {
            // Tool tips are typed object, so a string or any UI content can be stored here.
            element.SetValue(GroupBoxWithButtons.CustomToggle1CheckedToolTipProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 checked tool tip.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static object GetCustomToggle1CheckedToolTip(System.Windows.UIElement element)
        {
            // This returns null when no checked tool tip was set.
            return element.GetValue(GroupBoxWithButtons.CustomToggle1CheckedToolTipProperty);
        }

        /// <summary>
        /// Sets the customtoggle1 command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1Command(System.Windows.UIElement element, System.Windows.Input.ICommand value)
        {
            // The command property is registered with AffectsRender, so replacing the command
            // invalidates rendering of the element it is set on.
            element.SetValue(GroupBoxWithButtons.CustomToggle1CommandProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Input.ICommand GetCustomToggle1Command(System.Windows.UIElement element)
        {
            // This yields null when no command is bound. Callers must allow for a null command.
            return element.GetValue(GroupBoxWithButtons.CustomToggle1CommandProperty) as System.Windows.Input.ICommand;
        }

        /// <summary>
        /// Sets the customtoggle1 enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1Enabled(System.Windows.UIElement element, bool value)
        {
            // Enabled flags default to false, so this toggle stays off unless it is set
            // explicitly.
            element.SetValue(GroupBoxWithButtons.CustomToggle1EnabledProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetCustomToggle1Enabled(System.Windows.UIElement element)
        {
            // A direct unboxing cast is used here. It is safe because the property is typed bool
            // with a non-null default.
            return (bool)element.GetValue(GroupBoxWithButtons.CustomToggle1EnabledProperty);
        }

        /// <summary>
        /// Sets the customtoggle1 is checked.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1IsChecked(System.Windows.UIElement element, bool value)
        {
            // This flag is stored separately from the toggle command. Setting it does not invoke
            // CustomToggle1Command.
            element.SetValue(GroupBoxWithButtons.CustomToggle1IsCheckedProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 is checked.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetCustomToggle1IsChecked(System.Windows.UIElement element)
        {
            // This reads false when the flag has never been set.
            return (bool)element.GetValue(GroupBoxWithButtons.CustomToggle1IsCheckedProperty);
        }

        /// <summary>
        /// Sets the customtoggle1 unchecked brush.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1UncheckedBrush(System.Windows.UIElement element, System.Windows.Media.Brush value)
        {
            // A null brush is accepted and is also the default.
            element.SetValue(GroupBoxWithButtons.CustomToggle1UncheckedBrushProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 unchecked brush.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Media.Brush GetCustomToggle1UncheckedBrush(System.Windows.UIElement element)
        {
            // This returns null when no unchecked brush was set or the stored value is not a
            // Brush.
            return element.GetValue(GroupBoxWithButtons.CustomToggle1UncheckedBrushProperty) as System.Windows.Media.Brush;
        }

        /// <summary>
        /// Sets the customtoggle1 unchecked icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1UncheckedIcon(System.Windows.UIElement element, PackIconKind value)
        {
            // This pairs with the checked icon. Both default to the first PackIconKind member, so
            // leaving one unset shows that icon.
            element.SetValue(GroupBoxWithButtons.CustomToggle1UncheckedIconProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 unchecked icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static PackIconKind GetCustomToggle1UncheckedIcon(System.Windows.UIElement element)
        {
            // This is safe to unbox when unset, because the default is the enum zero value.
            return (PackIconKind)element.GetValue(GroupBoxWithButtons.CustomToggle1UncheckedIconProperty);
        }

        /// <summary>
        /// Sets the customtoggle1 unchecked tool tip.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomToggle1UncheckedToolTip(System.Windows.UIElement element, object value)
        {
            // The value is stored as given, with no conversion.
            element.SetValue(GroupBoxWithButtons.CustomToggle1UncheckedToolTipProperty, value);
        }

        /// <summary>
        /// Gets the customtoggle1 unchecked tool tip.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static object GetCustomToggle1UncheckedToolTip(System.Windows.UIElement element)
        {
            // This returns null when no unchecked tool tip was set.
            return element.GetValue(GroupBoxWithButtons.CustomToggle1UncheckedToolTipProperty);
        }

        /// <summary>
        /// Sets the favourite button enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetFavouriteButtonEnabled(System.Windows.UIElement element, bool value)
        {
            // The favourite button is off by default, because bool attached properties default to
            // false.
            element.SetValue(GroupBoxWithButtons.FavouriteButtonEnabledProperty, value);
        }

        /// <summary>
        /// Gets the favourite button enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetFavouriteButtonEnabled(System.Windows.UIElement element)
        {
            // This reads false unless the flag was set.
            return (bool)element.GetValue(GroupBoxWithButtons.FavouriteButtonEnabledProperty);
        }

        /// <summary>
        /// Sets the increase button enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetIncreaseButtonEnabled(System.Windows.UIElement element, bool value)
        {
            // The increase button is off until this flag is set to true.
            element.SetValue(GroupBoxWithButtons.IncreaseButtonEnabledProperty, value);
        }

        /// <summary>
        /// Gets the increase button enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetIncreaseButtonEnabled(System.Windows.UIElement element)
        {
            // This reads false unless the flag was set.
            return (bool)element.GetValue(GroupBoxWithButtons.IncreaseButtonEnabledProperty);
        }

        /// <summary>
        /// Sets the decrease button enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetDecreaseButtonEnabled(System.Windows.UIElement element, bool value)
        {
            // The decrease button is off until this flag is set to true.
            element.SetValue(GroupBoxWithButtons.DecreaseButtonEnabledProperty, value);
        }

        /// <summary>
        /// Gets the decrease button enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetDecreaseButtonEnabled(System.Windows.UIElement element)
        {
            // This reads false unless the flag was set.
            return (bool)element.GetValue(GroupBoxWithButtons.DecreaseButtonEnabledProperty);
        }

        /// <summary>
        /// Sets the increase attributes command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetIncreaseAttributesCommand(System.Windows.UIElement element, System.Windows.Input.ICommand value)
        {
            // Setting the command re-renders the element because of AffectsRender.
            element.SetValue(GroupBoxWithButtons.IncreaseAttributesCommandProperty, value);
        }

        /// <summary>
        /// Gets the increase attributes command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Input.ICommand GetIncreaseAttributesCommand(System.Windows.UIElement element)
        {
            // This returns null when no increase command is attached.
            return element.GetValue(GroupBoxWithButtons.IncreaseAttributesCommandProperty) as System.Windows.Input.ICommand;
        }

        /// <summary>
        /// Sets the decrease attributes command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetDecreaseAttributesCommand(System.Windows.UIElement element, System.Windows.Input.ICommand value)
        {
            // Setting the command re-renders the element because of AffectsRender.
            element.SetValue(GroupBoxWithButtons.DecreaseAttributesCommandProperty, value);
        }

        /// <summary>
        /// Gets the decrease attributes command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Input.ICommand GetDecreaseAttributesCommand(System.Windows.UIElement element)
        {
            // This returns null when no decrease command is attached.
            return element.GetValue(GroupBoxWithButtons.DecreaseAttributesCommandProperty) as System.Windows.Input.ICommand;
        }

        /// <summary>
        /// Sets the toggle favourites command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetToggleFavouritesCommand(System.Windows.UIElement element, System.Windows.Input.ICommand value)
        {
            // Setting the command re-renders the element because of AffectsRender.
            element.SetValue(GroupBoxWithButtons.ToggleFavouritesCommandProperty, value);
        }

        /// <summary>
        /// Gets the toggle favourites command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Input.ICommand GetToggleFavouritesCommand(System.Windows.UIElement element)
        {
            // This returns null when no favourites command is attached.
            return element.GetValue(GroupBoxWithButtons.ToggleFavouritesCommandProperty) as System.Windows.Input.ICommand;
        }

        /// <summary>
        /// Sets the custom button1 icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomButton1Icon(System.Windows.UIElement element, PackIconKind value)
        {
            // Leaving the icon unset shows the first PackIconKind member.
            element.SetValue(GroupBoxWithButtons.CustomButton1IconProperty, value);
        }

        /// <summary>
        /// Gets the custom button1 icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static PackIconKind GetCustomButton1Icon(System.Windows.UIElement element)
        {
            // This unboxes directly. The default is the enum zero value, so an unset property does
            // not throw.
            return (PackIconKind)element.GetValue(GroupBoxWithButtons.CustomButton1IconProperty);
        }

        /// <summary>
        /// Sets the custom button2 icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomButton2Icon(System.Windows.UIElement element, PackIconKind value)
        {
            // Leaving the icon unset shows the first PackIconKind member.
            element.SetValue(GroupBoxWithButtons.CustomButton2IconProperty, value);
        }

        /// <summary>
        /// Gets the custom button2 icon.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static PackIconKind GetCustomButton2Icon(System.Windows.UIElement element)
        {
            // This unboxes directly. The default is the enum zero value, so an unset property does
            // not throw.
            return (PackIconKind)element.GetValue(GroupBoxWithButtons.CustomButton2IconProperty);
        }

        /// <summary>
        /// Sets the custom button1 enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomButton1Enabled(System.Windows.UIElement element, bool value)
        {
            // Custom button 1 stays off until this flag is set to true.
            element.SetValue(GroupBoxWithButtons.CustomButton1EnabledProperty, value);
        }

        /// <summary>
        /// Gets the custom button1 enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetCustomButton1Enabled(System.Windows.UIElement element)
        {
            // This reads false unless the flag was set.
            return (bool)element.GetValue(GroupBoxWithButtons.CustomButton1EnabledProperty);
        }

        /// <summary>
        /// Sets the custom button2 enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomButton2Enabled(System.Windows.UIElement element, bool value)
        {
            // Custom button 2 stays off until this flag is set to true.
            element.SetValue(GroupBoxWithButtons.CustomButton2EnabledProperty, value);
        }

        /// <summary>
        /// Gets the custom button2 enabled.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetCustomButton2Enabled(System.Windows.UIElement element)
        {
            // This reads false unless the flag was set.
            return (bool)element.GetValue(GroupBoxWithButtons.CustomButton2EnabledProperty);
        }

        /// <summary>
        /// Sets the custom button1 command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomButton1Command(System.Windows.UIElement element, System.Windows.Input.ICommand value)
        {
            // Setting the command re-renders the element because of AffectsRender.
            element.SetValue(GroupBoxWithButtons.CustomButton1CommandProperty, value);
        }

        /// <summary>
        /// Gets the custom button1 command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Input.ICommand GetCustomButton1Command(System.Windows.UIElement element)
        {
            // This returns null when nothing is bound.
            return element.GetValue(GroupBoxWithButtons.CustomButton1CommandProperty) as System.Windows.Input.ICommand;
        }

        /// <summary>
        /// Sets the custom button2 command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetCustomButton2Command(System.Windows.UIElement element, System.Windows.Input.ICommand value)
        {
            // Setting the command re-renders the element because of AffectsRender.
            element.SetValue(GroupBoxWithButtons.CustomButton2CommandProperty, value);
        }

        /// <summary>
        /// Gets the custom button2 command.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static System.Windows.Input.ICommand GetCustomButton2Command(System.Windows.UIElement element)
        {
            // This returns null when nothing is bound.
            return element.GetValue(GroupBoxWithButtons.CustomButton2CommandProperty) as System.Windows.Input.ICommand;
        }
    }
}
