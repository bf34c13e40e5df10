/*
 * A properties page that passes ribbon tab menu reads and writes straight through to its content
 * element.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Pages;

/// <summary>
/// Interaction logic for AidProperties.xaml
/// </summary>
public partial class AidProperties : UserControl, IRibbonMenuButtonContainer
{
    public AidProperties()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Throws if Content is null or does not implement the container interface.
    /// </summary>
    object IRibbonMenuButtonContainer.TabMenu { get => ((IRibbonMenuButtonContainer)Content).TabMenu; set => ((IRibbonMenuButtonContainer)Content).TabMenu = value; }

    event EventHandler IRibbonMenuButtonContainer.TabMenuChanged { add { } remove { } }
}
