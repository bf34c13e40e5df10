using System;
using System.Windows.Controls;
using System.Windows.Markup;

namespace a;

public partial class Afc : UserControl, IComponentConnector, IView
{
    public Afc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Adding or removing a handler always throws, so never subscribe through IView.
    /// </summary>
    event EventHandler IView.Closed
    {
        add => throw nf.g();
        remove => throw nf.g();
    }

    object IView.ViewModel
    {
        get => bth.g(this);
        set => dv.g(this, value);
    }
}
