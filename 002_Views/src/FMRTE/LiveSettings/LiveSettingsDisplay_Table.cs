/*
 * A WPF user control initialised from its markup that implements ICefObj by keeping Value in the
 * inherited Tag property.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace FMRTE.LiveSettings
{
    public partial class LiveSettingsDisplay_Table : UserControl, ICefObj
    {
        public LiveSettingsDisplay_Table()
        {
            InitializeComponent();
        }

        event EventHandler ICefObj.Minimize
        {
            // Add and remove are empty, so Minimize handlers are dropped and cannot be called from
            // this control.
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
