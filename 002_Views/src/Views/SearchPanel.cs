/*
 * User control with no behaviour of its own; its markup supplies all content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views;

public partial class SearchPanel : UserControl
{
    public SearchPanel()
    : base()
    {
        InitializeComponent();
    }
}
