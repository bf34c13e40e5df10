/*
 * Code-behind for a search result list item. Apart from loading its XAML, it only exposes two
 * public int-char pairs, indexLblName and indexLblClub.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI;
using System.Windows.Media.Effects;
using FMRTE_GUI.Pages;
using System.Windows.Threading;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for searchListBoxItem.xaml
    /// </summary>
    partial class searchListBoxItem : UserControl
    {
        public KeyValuePair<int, char> indexLblName;
        public KeyValuePair<int, char> indexLblClub;

        public searchListBoxItem() { InitializeComponent(); }
    }
}
