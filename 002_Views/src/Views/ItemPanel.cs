/*
 * User control whose content comes entirely from its markup, loaded by InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views;

public partial class ItemPanel : UserControl
{
    public ItemPanel()
    : base()
    {
        InitializeComponent();
    }
}
