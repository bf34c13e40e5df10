/*
 * A page that forwards its ribbon tab menu to its content, which must implement the same container
 * interface.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Pages;

/// <summary>
/// Interaction logic for Aid.xaml
/// </summary>
public partial class Aid : UserControl, IRibbonMenuButtonContainer
{
    public Aid()
    {
        InitializeComponent();
    }

    object IRibbonMenuButtonContainer.TabMenu { get => ((IRibbonMenuButtonContainer)Content).TabMenu; set => ((IRibbonMenuButtonContainer)Content).TabMenu = value; }

    /// <summary>
    /// Handlers are discarded, so this event never fires.
    /// </summary>
    event EventHandler IRibbonMenuButtonContainer.TabMenuChanged { add { } remove { } }
}
