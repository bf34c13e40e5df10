/*
 * A WPF user control, loaded from its markup in the constructor, that satisfies ICefObj with an
 * empty Minimize event and a Value backed by Tag.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace FMRTE.LiveSettings
{
    public partial class LiveSettingsDisplay_Tabel : UserControl, ICefObj
    {
        public LiveSettingsDisplay_Tabel()
        {
            InitializeComponent();
        }

        event EventHandler ICefObj.Minimize
        {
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

            // Any object, null included, is stored in Tag unchanged, with no validation.
            set
            {
                Tag = value;
            }
        }
    }
}
