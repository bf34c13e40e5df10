using Fmrte.Mvvm.ViewModels.MassEdit.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Views;

/// <summary>
///     Control for editing a numeric value within a range.
/// </summary>
public class RangeEditor : Control
{
    /// <summary>
    ///     Represents the Minimum property of a RangeEditor.
    /// </summary>
    public static readonly DependencyProperty MinimumProperty = DependencyProperty
        .Register(nameof(Minimum), typeof(double), typeof(RangeEditor),
            new FrameworkPropertyMetadata(0D, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    ///     Represents the Maximum property of a RangeEditor.
    /// </summary>
    public static readonly DependencyProperty MaximumProperty = DependencyProperty
        .Register(nameof(Maximum), typeof(double), typeof(RangeEditor),
            new FrameworkPropertyMetadata(double.MaxValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    ///     Represents the Interval property of a RangeEditor.
    /// </summary>
    public static readonly DependencyProperty IntervalProperty = DependencyProperty
        .Register(nameof(Interval), typeof(double), typeof(RangeEditor),
            new FrameworkPropertyMetadata(1D, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    ///     Represents the Value property of a RangeEditor.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty
        .Register(nameof(Value), typeof(double), typeof(RangeEditor),
            new FrameworkPropertyMetadata(0D, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    ///     Represents the <see cref="ValueType" /> property of a RangeEditor.
    /// </summary>
    public static readonly DependencyProperty ValueTypeProperty = DependencyProperty
        .Register(nameof(ValueType), typeof(SetValueType), typeof(RangeEditor),
            new FrameworkPropertyMetadata(default(SetValueType), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


    /// <summary>
    ///     Collection of possible <see cref="SetValueType" /> elements.
    /// </summary>
    public static IEnumerable<SetValueType> Types =
        Enum.GetValues(typeof(SetValueType)).Cast<SetValueType>().OrderBy(b => b);

    /// <summary>
    ///     Static constructor of the <see cref="RangeEditor" /> class.
    /// </summary>
    static RangeEditor() => FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeEditor),
        new FrameworkPropertyMetadata(typeof(RangeEditor)));

    /// <summary>
    ///     Represents a RangeEditor control.
    /// </summary>
    public RangeEditor()
    {
        // These three are set as local values, which in WPF take precedence over style setters, so
        // the default style cannot change Minimum, Maximum or Interval. Only a binding or explicit
        // assignment can replace them.
        Minimum = 0D;
        // double.MaxValue leaves the range with effectively no upper limit until a caller supplies
        // one.
        Maximum = double.MaxValue;
        Interval = 1D;
        // The control itself takes no keyboard focus and is skipped when tabbing.
        Focusable = false;
    }

    /// <summary>
    ///     Gets or sets the minimum value of a RangeEditor.
    ///     This is synonymous with the <see cref="MinimumProperty" /> dependency property.
    ///     Related members:
    ///     <see cref="Maximum" />
    /// </summary>
    public double Minimum
    {
        // The unboxing cast holds because the property is registered as double with a double
        // default.
        get => (double)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    /// <summary>
    ///     Gets or sets the maximum value of a RangeEditor.
    ///     This is synonymous with the <see cref="MaximumProperty" /> dependency property.
    ///     Related members:
    ///     <see cref="Minimum" />
    /// </summary>
    public double Maximum
    {
        get => (double)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }

    /// <summary>
    ///     Gets or sets the changing increment of a RangeEditor's Value.
    /// </summary>
    public double Interval
    {
        get => (double)GetValue(IntervalProperty);
        set => SetValue(IntervalProperty, value);
    }

    /// <summary>
    ///     Gets or sets the value of a RangeEditor.
    ///     This is synonymous with the <see cref="ValueProperty" /> dependency property.
    ///     Related members:
    ///     <see cref="Minimum" />
    ///     <see cref="Maximum" />
    /// </summary>
    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }


    /// <summary>
    ///     Gets or sets The <see cref="ValueType" />.
    /// </summary>
    public SetValueType ValueType
    {
        // Starts at default(SetValueType), the enum member whose underlying value is zero, until
        // set.
        get => (SetValueType)GetValue(ValueTypeProperty);
        set => SetValue(ValueTypeProperty, value);
    }

    /// <summary>
    ///     Gets or sets The Label.
    /// </summary>
    public string Label
    {
        // The default is string.Empty, but a caller may still set null, so readers should not
        // assume a non-null result.
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    /// <summary>
    ///     Represents the Label property of a RangeEditor.
    /// </summary>
    public static readonly DependencyProperty LabelProperty = DependencyProperty
        .Register(nameof(Label), typeof(string), typeof(RangeEditor),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    /// Copies a changed dependency property value back onto the same property of the editor.
    /// Doubles are routed by property identity; any other value type goes to Label or ValueType.
    /// </summary>
    private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
    {
        var editor = sender as RangeEditor;
        // Any sender that is not a RangeEditor is ignored rather than raising an error.
        var hasEditor = (object)editor != null;
        if (!hasEditor)
        {
            return;
        }

        object newValue = args.NewValue;
        // Value, Minimum, Maximum and Interval are all registered as double, so this test
        // separates them from Label and ValueType.
        var isNumber = newValue is double;
        if (isNumber)
        {
            var number = (double)newValue;
            var isValue = args.Property == ValueProperty;
            if (isValue)
            {
                // Re-assigning the value that was just set raises no further change, because WPF
                // only reports a change when the effective value differs.
                editor!.Value = number;
            }
            else if (args.Property == MinimumProperty)
            {
                editor!.Minimum = number;
            }
            else if (args.Property == MaximumProperty)
            {
                editor!.Maximum = number;
            }
            else if (args.Property == IntervalProperty)
            {
                editor!.Interval = number;
            }
        }
        else if (args.Property == LabelProperty)
        {
            // The cast accepts null, since Label is a reference type.
            editor!.Label = (string)args.NewValue;
        }
        else if (args.Property == ValueTypeProperty)
        {
            // This unboxing cast holds because ValueTypeProperty is registered as SetValueType.
            editor!.ValueType = (SetValueType)args.NewValue;
        }
    }
}
