/*
 * WPF user control acting as an IView: the constructor loads its markup from a string-table URI,
 * and the view model is reached through bth.g and dv.g with this control passed in.
 */
namespace a;

public partial class Adr : System.Windows.Controls.UserControl, global::IView, global::System.Windows.Markup.IComponentConnector
{
    public Adr()
    {
        InitializeComponent();
    }

    event global::System.EventHandler global::IView.Closed
    {
        // Subscribing or unsubscribing Closed never succeeds; both accessors throw the exception
        // nf.g() returns.
        add
        {
			throw nf.g();
        }
        remove
        {
			throw nf.g();
        }
    }

    object global::IView.ViewModel
    {
        get => bth.g(this);
        set => dv.g(this, value);
    }

    private bool _contentLoaded;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    public void InitializeComponent()
    {
        if (_contentLoaded)
        {
            return;
        }
        _contentLoaded = true;
        global::System.Uri resourceLocater = new global::System.Uri(global::Views.StringTable.Get(55827), global::System.UriKind.Relative);
        global::System.Windows.Application.LoadComponent(this, resourceLocater);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
		_contentLoaded = true;
    }
}
