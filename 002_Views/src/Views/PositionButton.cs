/*
 * A WPF button that steps an integer PositionValue by Increment on each click and keeps the result
 * from passing MaximumValue. The value, the step and both bounds are dependency properties, so
 * they can be bound or set by styles. Two display flags are shared with PlayerPositions through
 * AddOwner. The constructor attaches OnClick to Click, and OnClick reads the current property
 * values when the click happens and writes the new PositionValue back.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Norvatec.Windows.Wpf.Controls;

namespace Views;

public class PositionButton : ButtonBase
{
     public static readonly DependencyProperty PositionValueProperty =
          DependencyProperty.Register(nameof(PositionValue), typeof(int), typeof(PositionButton),
               new FrameworkPropertyMetadata(0));

     public static readonly DependencyProperty IncrementProperty =
          DependencyProperty.Register(nameof(Increment), typeof(int), typeof(PositionButton),
               new FrameworkPropertyMetadata(0));

     /// <summary>
     /// The defaults of 1 and 11 set the range that OnClick clamps to and wraps within.
     /// </summary>
     public static readonly DependencyProperty MinimumValueProperty =
          DependencyProperty.Register(nameof(MinimumValue), typeof(int), typeof(PositionButton),
               new FrameworkPropertyMetadata(1));

     public static readonly DependencyProperty MaximumValueProperty =
          DependencyProperty.Register(nameof(MaximumValue), typeof(int), typeof(PositionButton),
               new FrameworkPropertyMetadata(11));

     /// <summary>
     /// AddOwner reuses the PlayerPositions identifier instead of registering a new one, and gives
     /// this type a default of false.
     /// </summary>
     public static readonly DependencyProperty ShowGrayPositionsProperty =
          PlayerPositions.ShowGrayPositionsProperty.AddOwner(typeof(PositionButton),
               new FrameworkPropertyMetadata(false));

     /// <summary>
     /// Exposed here as ShowCurrentPosition, but backed by the PlayerPositions highlight property
     /// identifier.
     /// </summary>
     public static readonly DependencyProperty ShowCurrentPositionProperty =
          PlayerPositions.HighlightPositionsProperty.AddOwner(typeof(PositionButton),
               new FrameworkPropertyMetadata(false));

     /// <summary>
     /// Points the default style key at this type, so the theme style for PositionButton is
     /// applied.
     /// </summary>
     static PositionButton() =>
          DefaultStyleKeyProperty.OverrideMetadata(typeof(PositionButton), new FrameworkPropertyMetadata(typeof(PositionButton)));

     public PositionButton() =>
          Click += OnClick;

     public bool ShowGrayPositions
     {
          get => (bool)GetValue(ShowGrayPositionsProperty);
          set => SetValue(ShowGrayPositionsProperty, value);
     }

     public bool ShowCurrentPosition
     {
          get => (bool)GetValue(ShowCurrentPositionProperty);
          set => SetValue(ShowCurrentPositionProperty, value);
     }

     public int PositionValue
     {
          get => (int)GetValue(PositionValueProperty);
          set => SetValue(PositionValueProperty, value);
     }

     public int Increment
     {
          get => (int)GetValue(IncrementProperty);
          set => SetValue(IncrementProperty, value);
     }

     public int MinimumValue
     {
          get => (int)GetValue(MinimumValueProperty);
          set => SetValue(MinimumValueProperty, value);
     }

     public int MaximumValue
     {
          get => (int)GetValue(MaximumValueProperty);
          set => SetValue(MaximumValueProperty, value);
     }

     private void OnClick(object sender, RoutedEventArgs e)
     {
          // Nothing changes while the button still holds mouse capture.
          if (!IsMouseCaptured)
          {
               var value = PositionValue + Increment;
               // While disabled, the sum is clamped at MaximumValue. While enabled, a step that
               // overshoots from below lands exactly on MaximumValue, and a step from MaximumValue
               // or above wraps to MinimumValue. For example, with Increment 3 and the default
               // bounds, 10 becomes 11 and 11 becomes 1.
               if (!IsEnabled)
                    value = Math.Min(value, MaximumValue);
               else if (PositionValue < MaximumValue && value > MaximumValue)
                    value = MaximumValue;
               else if (value > MaximumValue)
                    value = MinimumValue;

               PositionValue = value;
          }
     }
}
