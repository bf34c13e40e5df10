namespace a;

#pragma warning disable

internal partial class Aet : global::System.Windows.Controls.UserControl, global::Abb
{
    object global::Abb.pm 
	{
        get => btk.j(this);
        set => dy.j(this, value);
    }

    event global::System.EventHandler global::Abb.Aa
	{
        add => throw ni.j();
        remove => throw ni.j();
    }

    public Aet()
	{
        // Loads the XAML layout and assigns the ContentPanel field, so use ContentPanel only after
        // this call.
        InitializeComponent();
	}
}
