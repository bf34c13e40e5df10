namespace a;

#pragma warning disable

internal partial class Aet : global::System.Windows.Controls.UserControl, global::IView
{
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

    public Aet()
	{
        // Loads the XAML layout and assigns the ContentPanel field, so use ContentPanel only after
        // this call.
        InitializeComponent();
	}
}
