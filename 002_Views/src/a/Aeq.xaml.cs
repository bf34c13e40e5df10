namespace a;

#pragma warning disable

internal partial class Aeq : global::System.Windows.Controls.UserControl, global::IView
{
    object global::IView.ViewModel
    {
        get => bth.g(this);
        set => dv.g(this, value);
	}

    event global::System.EventHandler global::IView.Closed
	{
        // Both adding and removing a handler throw, so no host can subscribe to Closed on this screen.
        add => throw nf.g();
		remove => throw nf.g();
	}

    public Aeq()
	{
        InitializeComponent();
	}
}
