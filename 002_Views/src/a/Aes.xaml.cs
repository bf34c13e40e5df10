namespace a;

#pragma warning disable

internal partial class Aes : global::System.Windows.Controls.UserControl, global::IView
{
    /// <summary>
    /// Explicit implementation: ViewModel is reachable only through an IView reference, never through Aes
    /// directly.
    /// </summary>
    object global::IView.ViewModel 
    {
        get => bth.g(this);
        set => dv.g(this, value);
    }

    event global::System.EventHandler global::IView.Closed
    {
        add => throw nf.g();
        remove => throw nf.g();
    }

    public Aes()
    {
        InitializeComponent();
    }
}
