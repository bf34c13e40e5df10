/*
 * User control with no code-behind logic; InitializeComponent builds its content from markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views;

public partial class SearchListView : UserControl
{
    public SearchListView()
    : base()
    {
        InitializeComponent();
    }
}
