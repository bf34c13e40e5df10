namespace a;

#pragma warning disable

internal partial class Aeq : global::System.Windows.Controls.UserControl, global::Abb
{
    object global::Abb.pm
    {
        get => bth.g(this);
        set => dv.g(this, value);
	}

    event global::System.EventHandler global::Abb.Aa
	{
        // Both adding and removing a handler throw, so no host can subscribe to Aa on this screen.
        add => throw nf.g();
		remove => throw nf.g();
	}

    public Aeq()
	{
        InitializeComponent();
	}
}
