/*
 * A TextBox that recolors its text according to the number typed into it. The static constructor
 * registers three dependency properties: a bool IsValid and int MaximumValue and MinimumValue,
 * with defaults and metadata flags taken from ArrayTable. After each text change, OnTextChanged
 * strips two substrings and parses the rest as a decimal. Depending on FlowDirection, it may
 * multiply the value by a factor. It then picks a theme brush by comparing the value against three
 * thresholds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Views {
    class RangeTextBox :TextBox {
        static RangeTextBox(){
     Type propertyType = typeof(bool), ownerType = typeof(RangeTextBox);
     IsValidProperty = DependencyProperty.Register(StringTable.Get(330), propertyType, ownerType, new FrameworkPropertyMetadata(ArrayTable.GetInt(1) != 0) {
      BindsTwoWayByDefault = ArrayTable.GetInt(0) != 0, AffectsRender = ArrayTable.GetInt(0) != 0, Inherits = ArrayTable.GetInt(0) != 0
     });
     // propertyType is reused, so both MaximumValue and MinimumValue are registered as int.
     propertyType = typeof(int);
     MaximumValueProperty = DependencyProperty.Register(StringTable.Get(31543), propertyType, ownerType, new FrameworkPropertyMetadata(ArrayTable.GetInt(11)) {
      BindsTwoWayByDefault = ArrayTable.GetInt(0) != 0, AffectsRender = ArrayTable.GetInt(0) != 0, Inherits = ArrayTable.GetInt(0) != 0
     });
     // Makes the control look up a style keyed by RangeTextBox instead of inheriting the TextBox
     // style key.
     FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeTextBox), new FrameworkPropertyMetadata(typeof(RangeTextBox)));
     MinimumValueProperty = DependencyProperty.Register(StringTable.Get(29921), propertyType, ownerType, new FrameworkPropertyMetadata(ArrayTable.GetInt(1)) {
      BindsTwoWayByDefault = ArrayTable.GetInt(0) != 0, AffectsRender = ArrayTable.GetInt(0) != 0, Inherits = ArrayTable.GetInt(0) != 0
     });
    }
        public bool IsValid {
            get => (bool)GetValue(IsValidProperty);
            set { SetValue(IsValidProperty, value); }
        }
        public static readonly DependencyProperty IsValidProperty;
        public int MaximumValue {
            get => (int)GetValue(MaximumValueProperty);
            set => SetValue(MaximumValueProperty, value);
        }
        public static readonly DependencyProperty MaximumValueProperty;
        public int MinimumValue {
            get => (int)GetValue(MinimumValueProperty);
            set => SetValue(MinimumValueProperty, value);
        }
        public static readonly DependencyProperty MinimumValueProperty;
        protected override void OnTextChanged(System.Windows.Controls.TextChangedEventArgs e) {
            base.OnTextChanged(e);
            // The loaded state, as 0 or 1, is compared with ArrayTable entry 0, and a match ends
            // the method before any parsing.
            if((IsLoaded ? 1 : 0) == ArrayTable.GetInt(0))
                return;
            bool scaled = FlowDirection < (System.Windows.FlowDirection)ArrayTable.GetInt(10);
            string text = Text?.Replace(StringTable.Get(29893), string.Empty)?.Replace(StringTable.Get(29895), string.Empty);
            // A null Text gives a null string here, which TryParse rejects, so the Foreground
            // stays unchanged.
            if(!decimal.TryParse(text, out decimal value))
                return;
            if((scaled ? 1 : 0) == ArrayTable.GetInt(0))
                 value = value * ArrayTable.GetInt(12);
            int lowerThreshold = ArrayTable.GetInt(8), upperThreshold = ArrayTable.GetInt(7), middleThreshold = ArrayTable.GetInt(13);
            System.Windows.Media.Brush brush = ThemeResources.DefaultBrush;
            // Bands are tested from the upper threshold downward with strict comparisons, so a
            // value equal to a threshold falls into the next lower band, and DefaultBrush stays
            // when no band matches.
            bool aboveUpper = (value > upperThreshold);
            if(aboveUpper)
                 brush = ThemeResources.ForegroundBrush;
            else if(value > middleThreshold)
                 brush = ThemeResources.BorderBrush;
            else if(value > lowerThreshold)
                 brush = new SolidColorBrush(ThemeResources.AccentColor);
            // A null brush keeps the current Foreground.
            Foreground = brush ?? Foreground;
        }
    }
}
