using System;
using System.Windows.Controls;
using System.Windows.Markup;

namespace a;

internal partial class Aez : UserControl, IComponentConnector, Abb
{
    public Aez()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Adding or removing a handler always throws, so never subscribe through Abb.
    /// </summary>
    event EventHandler Abb.Aa
    {
        add => throw nf.g();
        remove => throw nf.g();
    }

    object Abb.pm
    {
        get => bth.g(this);
        set => dv.g(this, value);
    }
}
