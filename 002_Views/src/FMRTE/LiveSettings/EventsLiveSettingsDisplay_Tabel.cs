/*
 * A WPF user control built from its markup by InitializeComponent and exposed through ICefObj,
 * whose Value is stored in the control's Tag.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace FMRTE.LiveSettings
{
    public partial class EventsLiveSettingsDisplay_Tabel : UserControl, ICefObj
    {
        public EventsLiveSettingsDisplay_Tabel()
        {
            InitializeComponent();
        }

        event EventHandler ICefObj.Minimize
        {
            // Handlers are not stored, so subscribing to Minimize has no effect.
            add
            {
            }

            remove
            {
            }
        }

        object ICefObj.Value
        {
            get
            {
                return Tag;
            }

            set
            {
                Tag = value;
            }
        }
    }
}
