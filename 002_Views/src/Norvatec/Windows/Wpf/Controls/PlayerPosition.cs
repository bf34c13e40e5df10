/*
 * Provides a button that steps an integer position on each click. PositionValue moves up by
 * IncrementValue within MinimumValue and MaximumValue, and ShowGrayPositions selects whether it
 * stops at the maximum or wraps back to the minimum. ShowGrayPositions and RotatePositionValue are
 * the PlayerPositions properties added to this type, so both types share those property
 * identities.
 */
namespace Norvatec.Windows.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls.Primitives;

    public class PlayerPosition : ButtonBase
    {
        public static readonly DependencyProperty PositionValueProperty = DependencyProperty.Register("PositionValue", typeof(int), typeof(PlayerPosition), new FrameworkPropertyMetadata(0));
        public static readonly DependencyProperty IncrementValueProperty = DependencyProperty.Register("IncrementValue", typeof(int), typeof(PlayerPosition), new FrameworkPropertyMetadata(0));
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register("MinimumValue", typeof(int), typeof(PlayerPosition), new FrameworkPropertyMetadata(0));
        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register("MaximumValue", typeof(int), typeof(PlayerPosition), new FrameworkPropertyMetadata(int.MaxValue));
        /// <summary>
        /// AddOwner reuses the PlayerPositions property rather than registering a new one, while
        /// giving this type its own defaults: true here and false for RotatePositionValue.
        /// </summary>
        public static readonly DependencyProperty ShowGrayPositionsProperty = PlayerPositions.ShowGrayPositionsProperty.AddOwner(typeof(PlayerPosition), new PropertyMetadata(true));
        public static readonly DependencyProperty RotatePositionValueProperty = PlayerPositions.RotatePositionValueProperty.AddOwner(typeof(PlayerPosition), new PropertyMetadata(false));


        static PlayerPosition()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PlayerPosition), new FrameworkPropertyMetadata(typeof(PlayerPosition)));
        }

        public PlayerPosition()
        {
            this.Click += this.PlayerPosition_Click;
        }

        public bool ShowGrayPositions { get => (bool)this.GetValue(ShowGrayPositionsProperty); set => this.SetValue(ShowGrayPositionsProperty, value); }

        public bool RotatePositionValue { get => (bool)this.GetValue(RotatePositionValueProperty); set => this.SetValue(RotatePositionValueProperty, value); }

        public int PositionValue { get => (int)this.GetValue(PositionValueProperty); set => this.SetValue(PositionValueProperty, value); }

        public int IncrementValue { get => (int)this.GetValue(IncrementValueProperty); set => this.SetValue(IncrementValueProperty, value); }

        public int MinimumValue { get => (int)this.GetValue(MinimumValueProperty); set => this.SetValue(MinimumValueProperty, value); }

        public int MaximumValue { get => (int)this.GetValue(MaximumValueProperty); set => this.SetValue(MaximumValueProperty, value); }

        private void PlayerPosition_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsEnabled)
            {
                int result = 0;
                // With ShowGrayPositions set, the value saturates: position 3, increment 2 and
                // maximum 4 give min(5, 4) = 4, and further clicks stay at 4.
                if (this.ShowGrayPositions)
                {
                    result = System.Math.Min(this.PositionValue + this.IncrementValue, this.MaximumValue);
                }
                else
                {
                    result = this.PositionValue + this.IncrementValue;

                    // Without it, the value wraps: position 3, increment 2 and maximum 4 give 5,
                    // which exceeds 4, so it resets to MinimumValue; a position of 4, already at
                    // the maximum, also resets; position 2 with increment 1 gives 3, which is
                    // kept.
                    if ((this.PositionValue >= this.MaximumValue) || (result > this.MaximumValue))
                    {
                        result = this.MinimumValue;
                    }
                    else if (result > this.MaximumValue)
                    {
                        result = this.IncrementValue;
                    }
                }

                // This sets a local value, and the property does not bind two-way by default, so a
                // binding on PositionValue needs Mode=TwoWay for the click's result to reach its
                // source.
                this.SetValue(PositionValueProperty, result);
            }
        }
    }
}
