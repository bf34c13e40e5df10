/*
 * Defines a GroupBox-derived control that gets its own default style and exposes a set of attached
 * dependency properties: boolean flags, Material Design icon kinds, command slots, brushes and two
 * untyped content slots. Each property is registered with AttributesGroupBox as its owner, but any
 * UIElement can hold it. Values are written through a static Set method and read back with the
 * matching Get method or a binding. Only the command properties are registered to inherit, so a
 * command set on an ancestor is visible to elements beneath it; every other value stays on the
 * element where it is set. No property has a change callback or validation, so the class only
 * stores values and never reacts to them itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;

namespace Views;

/// <summary>
/// Instances behave as a GroupBox. The attached properties below are static, so they can be set on
/// any element, not only inside this control.
/// </summary>
public class AttributesGroupBox : GroupBox
{
    /// <summary>
    /// The static constructor runs once before the type is first used, so the metadata override is
    /// in place before any instance resolves its style.
    /// </summary>
    static AttributesGroupBox()
    {
        // Overriding the default style key makes WPF look for a theme style keyed by
        // typeof(AttributesGroupBox) instead of reusing GroupBox's. If no such style is found, the
        // control has no template and renders nothing.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(typeof(AttributesGroupBox)));
    }

    #region Services enabled flags

    /// <summary>
    /// Stored as a bool with a default of false. Each name passed to RegisterAttached must be
    /// unique for this owner type; registering the same name twice throws during type
    /// initialization, and the whole class becomes unusable.
    /// </summary>
    public static readonly DependencyProperty IsHighlightedProperty =
        DependencyProperty.RegisterAttached("IncreaseAttributesEnabled",
            typeof(bool), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(bool)));

    /// <summary>
    /// Writing false still stores a local value, which is not the same as never setting it. A local
    /// value takes precedence over styles and triggers that target the same property.
    /// </summary>
    public static void SetIsHighlighted(UIElement element, bool value) => element.SetValue(IsHighlightedProperty, value);

    /// <summary>
    /// The cast unboxes the stored bool. It cannot fail on an element where nothing was set,
    /// because the registered default is a boxed false.
    /// </summary>
    public static bool GetIsHighlighted(UIElement element) => (bool)element.GetValue(IsHighlightedProperty);


    /// <summary>
    /// Like the other flags, it holds no value until set, and SetValue rejects anything that is not
    /// a bool.
    /// </summary>
    public static readonly DependencyProperty DecreaseAttributesEnabledProperty =
        DependencyProperty.RegisterAttached("DecreaseAttributesEnabled",
            typeof(bool), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(bool)));

    public static void SetDecreaseAttributesEnabled(UIElement element, bool value) => element.SetValue(DecreaseAttributesEnabledProperty, value);

    public static bool GetDecreaseAttributesEnabled(UIElement element) => (bool)element.GetValue(DecreaseAttributesEnabledProperty);


    /// <summary>
    /// Works on its own: nothing in this class ties it to the other flags.
    /// </summary>
    public static readonly DependencyProperty AttributesValueEnabledProperty =
        DependencyProperty.RegisterAttached("AttributesValueEnabled",
            typeof(bool), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(bool)));

    public static void SetAttributesValueEnabled(UIElement element, bool value) => element.SetValue(AttributesValueEnabledProperty, value);

    public static bool GetAttributesValueEnabled(UIElement element) => (bool)element.GetValue(AttributesValueEnabledProperty);


    #endregion

    #region Button icons

    /// <summary>
    /// Stored as bool, not as a Visibility value, so a binding that targets a Visibility property
    /// needs a converter such as BooleanToVisibilityConverter.
    /// </summary>
    public static readonly DependencyProperty AttributesOriginalValueIconVisibilityProperty =
        DependencyProperty.RegisterAttached("AttributesOriginalValueIconVisibility",
            typeof(bool), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(bool)));

    public static void SetAttributesOriginalValueIconVisibility(UIElement element, bool value) => element.SetValue(AttributesOriginalValueIconVisibilityProperty, value);

    public static bool GetAttributesOriginalValueIconVisibility(UIElement element) => (bool)element.GetValue(AttributesOriginalValueIconVisibilityProperty);


    public static readonly DependencyProperty ToggleFavouritesEnabledProperty =
        DependencyProperty.RegisterAttached("ToggleFavouritesEnabled",
            typeof(bool), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(bool)));

    public static void SetToggleFavouritesEnabled(UIElement element, bool value) => element.SetValue(ToggleFavouritesEnabledProperty, value);

    public static bool GetToggleFavouritesEnabled(UIElement element) => (bool)element.GetValue(ToggleFavouritesEnabledProperty);


    /// <summary>
    /// default(PackIconKind) is the enum's zero-valued member, so an element with no value set
    /// reports that member rather than null.
    /// </summary>
    public static readonly DependencyProperty IncreaseAttributesIconKindProperty =
        DependencyProperty.RegisterAttached("IncreaseAttributesIconKind",
            typeof(PackIconKind), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(PackIconKind)));

    /// <summary>
    /// SetValue checks the value's type, so an integer must be cast to PackIconKind first;
    /// otherwise the call throws instead of storing it.
    /// </summary>
    public static void SetIncreaseAttributesIconKind(UIElement element, PackIconKind value) => element.SetValue(IncreaseAttributesIconKindProperty, value);

    public static PackIconKind GetIncreaseAttributesIconKind(UIElement element) => (PackIconKind)element.GetValue(IncreaseAttributesIconKindProperty);


    public static readonly DependencyProperty SecondaryIconKindProperty =
        DependencyProperty.RegisterAttached("DecreaseAttributesIconKind",
            typeof(PackIconKind), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(PackIconKind)));

    public static void SetSecondaryIconKind(UIElement element, PackIconKind value) => element.SetValue(SecondaryIconKindProperty, value);

    public static PackIconKind GetSecondaryIconKind(UIElement element) => (PackIconKind)element.GetValue(SecondaryIconKindProperty);


    #endregion

    #region Button commands

    /// <summary>
    /// Registered with Inherits: setting the command on an outer element makes it readable on
    /// descendants in the element tree, unless a nearer element sets its own value.
    /// </summary>
    public static readonly DependencyProperty CustomButton1CommandProperty =
        DependencyProperty.RegisterAttached("CustomButton1Command",
            typeof(ICommand), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(ICommand), FrameworkPropertyMetadataOptions.Inherits));

    public static void SetCustomButton1Command(UIElement element, ICommand value) =>
        element.SetValue(CustomButton1CommandProperty, value);

    /// <summary>
    /// Returns null when neither the element nor any inheriting ancestor holds a value, because the
    /// registered default is null. Callers that invoke the result must check for that case.
    /// </summary>
    public static ICommand GetCustomButton1Command(UIElement element) =>
        (ICommand)element.GetValue(CustomButton1CommandProperty);


    public static readonly DependencyProperty CustomButton2CommandProperty =
        DependencyProperty.RegisterAttached("CustomButton2Command",
            typeof(ICommand), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(ICommand), FrameworkPropertyMetadataOptions.Inherits));

    public static void SetCustomButton2Command(UIElement element, ICommand value) =>
        element.SetValue(CustomButton2CommandProperty, value);

    public static ICommand GetCustomButton2Command(UIElement element) =>
        (ICommand)element.GetValue(CustomButton2CommandProperty);


    /// <summary>
    /// A bool with a false default and no Inherits option, unlike the command slots around it, so
    /// it must be set on the same element it is read from.
    /// </summary>
    public static readonly DependencyProperty IsActiveProperty =
        DependencyProperty.RegisterAttached("CustomButton1Visibility",
            typeof(bool), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(bool)));

    public static void SetIsActive(UIElement element, bool value) => element.SetValue(IsActiveProperty, value);

    public static bool GetIsActive(UIElement element) => (bool)element.GetValue(IsActiveProperty);


    /// <summary>
    /// Inherits in the same way as the other command slots, so a value set on the group box reaches
    /// nested elements.
    /// </summary>
    public static readonly DependencyProperty FavouritesCommandProperty =
        DependencyProperty.RegisterAttached("FavouritesCommand",
            typeof(ICommand), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(ICommand), FrameworkPropertyMetadataOptions.Inherits));

    public static void SetFavouritesCommand(UIElement element, ICommand value) => element.SetValue(FavouritesCommandProperty, value);

    public static ICommand GetFavouritesCommand(UIElement element) => (ICommand)element.GetValue(FavouritesCommandProperty);


    /// <summary>
    /// Icon kinds are not inherited. Each one has to be set on the element that is read, or it
    /// falls back to the enum's zero member.
    /// </summary>
    public static readonly DependencyProperty CustomButton1IconKindProperty =
        DependencyProperty.RegisterAttached("CustomButton1IconKind",
            typeof(PackIconKind), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(PackIconKind)));

    public static void SetCustomButton1IconKind(UIElement element, PackIconKind value) => element.SetValue(CustomButton1IconKindProperty, value);

    public static PackIconKind GetCustomButton1IconKind(UIElement element) => (PackIconKind)element.GetValue(CustomButton1IconKindProperty);


    public static readonly DependencyProperty CustomButton2IconKindProperty =
        DependencyProperty.RegisterAttached("CustomButton2IconKind",
            typeof(PackIconKind), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(PackIconKind)));

    public static void SetCustomButton2IconKind(UIElement element, PackIconKind value) => element.SetValue(CustomButton2IconKindProperty, value);

    public static PackIconKind GetCustomButton2IconKind(UIElement element) => (PackIconKind)element.GetValue(CustomButton2IconKindProperty);


    public static readonly DependencyProperty IncreaseAttributesCommandProperty =
        DependencyProperty.RegisterAttached("IncreaseAttributesCommand",
            typeof(ICommand), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(ICommand), FrameworkPropertyMetadataOptions.Inherits));

    public static void SetIncreaseAttributesCommand(UIElement element, ICommand value) =>
        element.SetValue(IncreaseAttributesCommandProperty, value);

    public static ICommand GetIncreaseAttributesCommand(UIElement element) =>
        (ICommand)element.GetValue(IncreaseAttributesCommandProperty);


    public static readonly DependencyProperty DecreaseAttributesCommandProperty =
        DependencyProperty.RegisterAttached("DecreaseAttributesCommand",
            typeof(ICommand), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(ICommand), FrameworkPropertyMetadataOptions.Inherits));

    public static void SetDecreaseAttributesCommand(UIElement element, ICommand value) =>
        element.SetValue(DecreaseAttributesCommandProperty, value);

    public static ICommand GetDecreaseAttributesCommand(UIElement element) =>
        (ICommand)element.GetValue(DecreaseAttributesCommandProperty);


    /// <summary>
    /// The last of the six command slots, all registered with Inherits. Changing the option here
    /// would stop nested elements from seeing a command set on an ancestor.
    /// </summary>
    public static readonly DependencyProperty ToggleFavouritesCommandProperty =
        DependencyProperty.RegisterAttached("ToggleFavouritesCommand",
            typeof(ICommand), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(ICommand), FrameworkPropertyMetadataOptions.Inherits));

    public static void SetToggleFavouritesCommand(UIElement element, ICommand value) =>
        element.SetValue(ToggleFavouritesCommandProperty, value);

    public static ICommand GetToggleFavouritesCommand(UIElement element) =>
        (ICommand)element.GetValue(ToggleFavouritesCommandProperty);


    #endregion

    #region Other

    /// <summary>
    /// Stored as bool, so it needs the same converter as the other visibility-named flags if bound
    /// to Visibility.
    /// </summary>
    public static readonly DependencyProperty FavouritesButtonVisibilityProperty =
        DependencyProperty.RegisterAttached("FavouritesButtonVisibility",
            typeof(bool), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(bool)));

    public static void SetFavouritesButtonVisibility(UIElement element, bool value) => element.SetValue(FavouritesButtonVisibilityProperty, value);

    public static bool GetFavouritesButtonVisibility(UIElement element) => (bool)element.GetValue(FavouritesButtonVisibilityProperty);


    /// <summary>
    /// The default is null. A null Brush paints nothing in WPF, so any element bound to an unset
    /// value draws nothing where the brush is used.
    /// </summary>
    public static readonly DependencyProperty AccentBrushProperty =
        DependencyProperty.RegisterAttached("FavouriteBrush",
            typeof(Brush), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(Brush)));

    public static void SetAccentBrush(UIElement element, Brush value) => element.SetValue(AccentBrushProperty, value);

    public static Brush GetAccentBrush(UIElement element) => (Brush)element.GetValue(AccentBrushProperty);


    /// <summary>
    /// Brushes are stored by reference. A brush that is not frozen and is changed later will affect
    /// every element it was set on.
    /// </summary>
    public static readonly DependencyProperty HeaderBrushProperty =
        DependencyProperty.RegisterAttached("FavouriteNoneBrush",
            typeof(Brush), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(Brush)));

    public static void SetHeaderBrush(UIElement element, Brush value) => element.SetValue(HeaderBrushProperty, value);

    public static Brush GetHeaderBrush(UIElement element) => (Brush)element.GetValue(HeaderBrushProperty);


    /// <summary>
    /// Typed as object, so SetValue accepts any value, including null.
    /// </summary>
    public static readonly DependencyProperty ContextDataProperty =
        DependencyProperty.RegisterAttached("CustomControlContent",
            typeof(object), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(object)));

    public static void SetContextData(UIElement element, object value) => element.SetValue(ContextDataProperty, value);

    /// <summary>
    /// Returns the stored value uncast, so callers must check its actual type themselves.
    /// </summary>
    public static object GetContextData(UIElement element) => element.GetValue(ContextDataProperty);


    /// <summary>
    /// Also typed as object rather than DataTemplate, so any value is accepted. If a non-template
    /// is stored and bound to a DataTemplate-typed property, that binding fails to convert.
    /// </summary>
    public static readonly DependencyProperty CustomControlContentTemplateProperty =
        DependencyProperty.RegisterAttached("CustomControlContentTemplate",
            typeof(object), typeof(AttributesGroupBox),
            new FrameworkPropertyMetadata(default(object)));

    /// <summary>
    /// No validation happens here. What is stored is exactly what a later
    /// GetCustomControlContentTemplate call returns.
    /// </summary>
    public static void SetCustomControlContentTemplate(UIElement element, object value) => element.SetValue(CustomControlContentTemplateProperty, value);

    public static object GetCustomControlContentTemplate(UIElement element) => element.GetValue(CustomControlContentTemplateProperty);


    #endregion
}
