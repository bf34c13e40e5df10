using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Extensions.Logging;

namespace Views;

// The short helper names the editor pages call: each does the one thing its callers and their
// comments say.

internal static class SelfHolder108 { internal static object p(ContentControl page) => page.Content; }
internal static class SelfHolder109 { internal static void p(ContentControl page, object content) => page.Content = content; }
internal static class SelfHolder110 { internal static void p(FrameworkElement page, object dataContext) => page.DataContext = dataContext; }

internal static class ErrorRouter { internal static void p(ILogger logger, Exception exception) => logger.LogError(exception); internal static void Report(ILogger logger, Exception exception, string message = null) => logger.Error(exception, message); }
internal static class ErrorLogger { internal static void p(Exception exception) => Trace.WriteLine(exception); }

internal static class Converter { internal static bool p(string text, ref int value) => int.TryParse(text, out value); }
internal static class TextBoxHelper { internal static void p(TextBox box, string text) => box.Text = text; }
internal static class SelfHolder081 { internal static string p(ref int value) => value.ToString(); }
internal static class SelfHolder128 { internal static int p(RangeTextBox box) => box.MaximumValue; }
internal static class SelfHolder129 { internal static int p(RangeTextBox box) => box.MinimumValue; }

/// <summary>
/// Runs the action on every element under the page whose name is one of the keys, or on every
/// element when no keys are given.
/// </summary>
internal static class SelfHolder119
{
    internal static void p(DependencyObject parent, Action<DependencyObject, int> action, int argument, IEnumerable<string> keys)
    {
        var names = keys == null ? null : new HashSet<string>(keys);
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(parent, i);
            if (names == null || (child is FrameworkElement element && names.Contains(element.Name)))
            {
                action(child, argument);
            }
            p(child, action, argument, keys);
        }
    }
}

// The injury page: the injury's fields, its check boxes and lists.
internal static class SelfHolder228 { internal static void p(InjuryEditPage page) => page.InitializeComponent(); }
internal static class SelfHolder229 { internal static void p(InjuryEditPage page) => page.PopulateComboBoxes(); }
internal static class SelfHolder086 { internal static int p(FMRTE_Framework.GameObjects.Injury injury) => injury.ID; internal static int p(FMRTE_Framework.GameObjects.BaseObject record) => record.ID; }
internal static class SelfHolder231 { internal static bool p(FMRTE_Framework.GameObjects.Injury injury) => injury.Contagious; }
internal static class SelfHolder233 { internal static bool p(FMRTE_Framework.GameObjects.Injury injury) => injury.Recurring; }
internal static class SelfHolder234 { internal static bool p(FMRTE_Framework.GameObjects.Injury injury) => injury.TreatmentByPhysio; }
internal static class SelfHolder235 { internal static bool p(FMRTE_Framework.GameObjects.Injury injury) => injury.TreatmentBySpecialist; }
internal static class SelfHolder236 { internal static bool p(FMRTE_Framework.GameObjects.Injury injury) => injury.TreatmentByInjection; }
internal static class SelfHolder237 { internal static bool p(FMRTE_Framework.GameObjects.Injury injury) => injury.TreatmentByIsolation; }
internal static class SelfHolder238 { internal static object p(FMRTE_Framework.GameObjects.Injury injury) => injury.AgeRule; }
internal static class SelfHolder239 { internal static object p(FMRTE_Framework.GameObjects.Injury injury) => injury.Cause; }
internal static class SelfHolder240 { internal static object p(FMRTE_Framework.GameObjects.Injury injury) => injury.InjurySeason; }
internal static class SelfHolder241 { internal static object p(FMRTE_Framework.GameObjects.Injury injury) => injury.Seriousness; }
internal static class SelfHolder243 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, bool value) => injury.Contagious = value; }
internal static class SelfHolder244 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, bool value) => injury.Recurring = value; }
internal static class SelfHolder245 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, bool value) => injury.TreatmentByPhysio = value; }
internal static class SelfHolder246 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, bool value) => injury.TreatmentBySpecialist = value; }
internal static class SelfHolder247 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, bool value) => injury.TreatmentByInjection = value; }
internal static class SelfHolder248 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, bool value) => injury.TreatmentByIsolation = value; }
internal static class SelfHolder249 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, FMRTE_Framework.GameObjects.AgeRule value) => injury.AgeRule = value; }
internal static class SelfHolder250 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, FMRTE_Framework.GameObjects.Cause value) => injury.Cause = value; }
internal static class SelfHolder252 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, FMRTE_Framework.GameObjects.InjurySeason value) => injury.InjurySeason = value; }
internal static class SelfHolder253 { internal static void p(FMRTE_Framework.GameObjects.Injury injury, FMRTE_Framework.GameObjects.Seriousness value) => injury.Seriousness = value; }

internal static class SelfHolder232 { internal static void p(CheckBox box, bool value) => box.IsChecked = value; }
internal static class SelfHolder242 { internal static bool? p(CheckBox box) => box.IsChecked; }
internal static class NullableChecker { internal static bool p(ref bool? value) => value.HasValue; }
internal static class SelfHolder481 { internal static bool p(ref bool? value) => value.Value; }
internal static class SelfHolder087 { internal static void p(ComboBox box, object value) => box.SelectedValue = value; }
internal static class ComboSelectionReader2 { internal static object p(ComboBox box) => box.SelectedValue; }
internal static class ComboBoxClearer { internal static void p(ItemCollection items) => items.Clear(); }
internal static class ComboBoxDisplayBinder { internal static void p(ComboBox box, string path) => box.DisplayMemberPath = path; }
internal static class ComboBoxBinder { internal static void p(ComboBox box, string path) => box.SelectedValuePath = path; }
internal static class SelfHolder082 { internal static System.Windows.Data.Binding p(string path) => new System.Windows.Data.Binding(path); }
internal static class SelfHolder083 { internal static void p(System.Windows.Data.Binding binding, System.Windows.Data.UpdateSourceTrigger trigger) => binding.UpdateSourceTrigger = trigger; }
internal static class SelfHolder084 { internal static void p(FrameworkElement element, DependencyProperty property, System.Windows.Data.BindingBase binding) => element.SetBinding(property, binding); }

/// <summary>
/// Moves the focus on from the field being edited, so its binding writes the value before the
/// page saves.
/// </summary>
internal static class PageNavigator { internal static void p(int direction, FrameworkElement page) => (Keyboard.FocusedElement as UIElement)?.MoveFocus(new System.Windows.Input.TraversalRequest((System.Windows.Input.FocusNavigationDirection)direction)); }

internal static class MediaMethodsExtension { internal static string GetDescription(string key) => CategoryNameResolver.p(key); }

internal static class WageContributionUi
{
    /// <summary>
    /// The editor row of a wage contribution, as the club's page shows it.
    /// </summary>
    internal static WageContributionEditor ToClubWithUi(this FMRTE_Framework.GameObjects.WageContribution contribution, FMRTE_Framework.GameObjects.Club club)
    {
        var editor = new WageContributionEditor(contribution, club);
        editor.Populate();
        return editor;
    }
}

/// <summary>
/// The messages the pages return when they have saved.
/// </summary>
internal static class MessagesStore
{
    public static string FinancesSavedSuccessfully => Localizer.Get(nameof(FinancesSavedSuccessfully));
}

/// <summary>
/// How a wage contribution is given: a share of the wage or a fixed amount.
/// </summary>
internal enum ContributionType
{
    Percentage,
    Amount
}

/// <summary>
/// The period a contribution amount is paid for, as the editor row names it.
/// </summary>
internal sealed class ContributionPeriodConverter : System.Windows.Data.IValueConverter
{
    public static ContributionPeriodConverter Instance { get; } = new ContributionPeriodConverter();

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Localizer.Get("ContributionPeriod");

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
}

/// <summary>
/// Marks a picked row by its background, or clears the mark.
/// </summary>
internal static class RowHighlighter
{
    internal static void Toggle(Panel row, bool selected, Brush highlight)
    {
        if (row != null)
        {
            row.Background = selected ? null : highlight ?? SystemColors.HighlightBrush;
        }
    }
}
