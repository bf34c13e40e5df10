/*
 * A WPF control that stores a set of integer and boolean dependency properties and, when most of
 * them change, passes the control and the new value to a separate static helper chosen for that
 * property. Each property is registered once, during static initialization. Its registered name
 * comes from Views.StringTable, and its default value and metadata options come from
 * Views.ArrayTable. OnPositionChanged is the single change callback. It identifies the changed
 * property by reference and picks a helper from the new value's runtime type. The only state is
 * the property values stored on each instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Controls
{
    /// <summary>
    /// The control's own logic is limited to the property registrations and the change handler. Any
    /// visual output therefore depends on the style applied to it and on the helpers called from
    /// OnPositionChanged.
    /// </summary>
    public class PlayerPositions : global::System.Windows.Controls.Control
    {
        /// <summary>
        /// The metadata options arrive as a table integer and are cast directly to
        /// FrameworkPropertyMetadataOptions, so that entry must hold a valid flag combination.
        /// Because OnPositionChanged is passed here, WPF calls it whenever the effective value
        /// changes. WPF does not call it for the default value alone, so a freshly created control
        /// reaches no helper until a property is actually set.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty MinimumValueProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(780), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        /// <summary>
        /// MaximumValue shares the change callback. Like MinimumValue, it matches none of the
        /// handler's branches, so changing it calls no helper.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty MaximumValueProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(28495), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(11), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        /// <summary>
        /// The boolean default is derived by comparing a table entry with zero, so it is true only
        /// when that entry is nonzero. HighlightPositions gets its default the same way.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty ShowGrayPositionsProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(31579), typeof(bool), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(0) != 0, (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        /// <summary>
        /// This registration differs from the others in three ways: it uses nameof for its name, it
        /// has a literal false default, and it has no change callback. Setting RotatePositionValue
        /// therefore never reaches OnPositionChanged.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty RotatePositionValueProperty = global::System.Windows.DependencyProperty.Register(nameof(RotatePositionValue), typeof(bool), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(false, (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65)));

        public static readonly global::System.Windows.DependencyProperty HighlightPositionsProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(31538), typeof(bool), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(0) != 0, (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        /// <summary>
        /// CurrentPosition and every position property from here down to MidfieldPosition use the
        /// same default entry and options entry. Each of them has its own branch in
        /// OnPositionChanged.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty CurrentPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7206), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty TopPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7197), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty BackPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7187), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty LeftPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7209), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty RightPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7201), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty CenterPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7833), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty ReservePositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7214), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty HoldingPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(29934), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty SubPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7228), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty AttackingPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(31599), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty ForwardPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7170), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty WingPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7406), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty StrikerPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(7192), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        public static readonly global::System.Windows.DependencyProperty MidfieldPositionProperty = global::System.Windows.DependencyProperty.Register(global::Views.StringTable.Get(31565), typeof(int), typeof(PlayerPositions), new global::System.Windows.FrameworkPropertyMetadata(global::Views.ArrayTable.GetInt(1), (global::System.Windows.FrameworkPropertyMetadataOptions)global::Views.ArrayTable.GetInt(65), OnPositionChanged));

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. Bindings, styles and animations
        /// write through the property system without calling the setters, so any work on change
        /// belongs in OnPositionChanged. The unboxing casts rely on each property being registered
        /// with the matching value type.
        /// </summary>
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

        /// <summary>
        /// ShowGrayPositions is one of only two boolean properties that reach a helper when they
        /// change.
        /// </summary>
        public bool ShowGrayPositions
        {
            get => (bool)GetValue(ShowGrayPositionsProperty);
            set => SetValue(ShowGrayPositionsProperty, value);
        }

        public bool RotatePositionValue
        {
            get => (bool)GetValue(RotatePositionValueProperty);
            set => SetValue(RotatePositionValueProperty, value);
        }

        public bool HighlightPositions
        {
            get => (bool)GetValue(HighlightPositionsProperty);
            set => SetValue(HighlightPositionsProperty, value);
        }

        public int CurrentPosition
        {
            get => (int)GetValue(CurrentPositionProperty);
            set => SetValue(CurrentPositionProperty, value);
        }

        public int TopPosition
        {
            get => (int)GetValue(TopPositionProperty);
            set => SetValue(TopPositionProperty, value);
        }

        public int BackPosition
        {
            get => (int)GetValue(BackPositionProperty);
            set => SetValue(BackPositionProperty, value);
        }

        public int LeftPosition
        {
            get => (int)GetValue(LeftPositionProperty);
            set => SetValue(LeftPositionProperty, value);
        }

        public int RightPosition
        {
            get => (int)GetValue(RightPositionProperty);
            set => SetValue(RightPositionProperty, value);
        }

        public int CenterPosition
        {
            get => (int)GetValue(CenterPositionProperty);
            set => SetValue(CenterPositionProperty, value);
        }

        public int ReservePosition
        {
            get => (int)GetValue(ReservePositionProperty);
            set => SetValue(ReservePositionProperty, value);
        }

        public int HoldingPosition
        {
            get => (int)GetValue(HoldingPositionProperty);
            set => SetValue(HoldingPositionProperty, value);
        }

        public int SubPosition
        {
            get => (int)GetValue(SubPositionProperty);
            set => SetValue(SubPositionProperty, value);
        }

        public int AttackingPosition
        {
            get => (int)GetValue(AttackingPositionProperty);
            set => SetValue(AttackingPositionProperty, value);
        }

        public int ForwardPosition
        {
            get => (int)GetValue(ForwardPositionProperty);
            set => SetValue(ForwardPositionProperty, value);
        }

        public int WingPosition
        {
            get => (int)GetValue(WingPositionProperty);
            set => SetValue(WingPositionProperty, value);
        }

        public int StrikerPosition
        {
            get => (int)GetValue(StrikerPositionProperty);
            set => SetValue(StrikerPositionProperty, value);
        }

        public int MidfieldPosition
        {
            get => (int)GetValue(MidfieldPositionProperty);
            set => SetValue(MidfieldPositionProperty, value);
        }

        /// <summary>
        /// Serves as the shared static callback for every registration that passes it. The handler
        /// checks the new value's runtime type first: boolean values go to one small dispatch,
        /// integer values go to a longer chain, and any other value is ignored.
        /// </summary>
        private static void OnPositionChanged(global::System.Windows.DependencyObject d,
            global::System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The cast fails only if this callback were attached to some other owner type.
            // Returning early keeps the helpers from ever receiving a null control.
            PlayerPositions playerPositions = d as PlayerPositions;
            if (playerPositions == null)
            {
                return;
            }

            // Only ShowGrayPositions and HighlightPositions can arrive here. RotatePositionValue
            // is also boolean but has no callback.
            if (e.NewValue is bool boolValue)
            {
                // ReferenceEquals is enough because each DependencyProperty exists as one
                // registered instance held in the static fields above. For example, setting
                // HighlightPositions to true calls HighlightPositionsRedraw.p with the control and
                // true.
                if (ReferenceEquals(e.Property, HighlightPositionsProperty))
                {
                    HighlightPositionsRedraw.p(playerPositions, boolValue);
                }
                else if (ReferenceEquals(e.Property, ShowGrayPositionsProperty))
                {
                    ShowGrayPositionsRedraw.p(playerPositions, boolValue);
                }

                // Returning here ensures a boolean change is handled by at most one helper and
                // never reaches the integer chain.
                return;
            }

            // The property system constrains these values to the registered int type, so this
            // check mainly binds intValue. Any non-int value returns without calling anything.
            if (!(e.NewValue is int intValue))
            {
                return;
            }

            // The branches are in a different order from the declarations, but each property
            // matches exactly one branch, so the order does not matter. For example, setting
            // CurrentPosition to 3 calls CurrentPositionRedraw.p with the control and 3. Setting
            // it to 3 again changes nothing, so WPF makes no second call.
            if (ReferenceEquals(e.Property, CurrentPositionProperty))
            {
                CurrentPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, BackPositionProperty))
            {
                BackPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, TopPositionProperty))
            {
                TopPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, LeftPositionProperty))
            {
                LeftPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, CenterPositionProperty))
            {
                CenterPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, ReservePositionProperty))
            {
                ReservePositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, RightPositionProperty))
            {
                RightPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, SubPositionProperty))
            {
                SubPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, HoldingPositionProperty))
            {
                HoldingPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, AttackingPositionProperty))
            {
                AttackingPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, WingPositionProperty))
            {
                WingPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, ForwardPositionProperty))
            {
                ForwardPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, StrikerPositionProperty))
            {
                StrikerPositionRedraw.p(playerPositions, intValue);
            }
            else if (ReferenceEquals(e.Property, MidfieldPositionProperty))
            {
                // MinimumValue and MaximumValue changes also pass through this chain, but they
                // match no branch and exit silently. A new integer property needs both a
                // registration that passes OnPositionChanged and its own branch here before any
                // helper is called for it.
                MidfieldPositionRedraw.p(playerPositions, intValue);
            }
        }
    }
}
