namespace a;

#pragma warning disable

internal partial class Aes : global::System.Windows.Controls.UserControl, global::Abb
{
    /// <summary>
    /// Explicit implementation: hp is reachable only through an Abb reference, never through Aes
    /// directly.
    /// </summary>
    object global::Abb.pm 
    {
        get => bth.g(this);
        set => dv.g(this, value);
    }

    event global::System.EventHandler global::Abb.Aa
    {
        add => throw nf.g();
        remove => throw nf.g();
    }

    public Aes()
    {
        InitializeComponent();
    }
}
