/*
 * WPF user control implementing IView, whose markup is loaded once from a relative URI in the
 * string table, with its view model read by bth.g and written by dv.g.
 */
namespace a;

public partial class Ads : System.Windows.Controls.UserControl, global::IView, global::System.Windows.Markup.IComponentConnector
{
    public Ads()
    {
        InitializeComponent();
    }

    event global::System.EventHandler global::IView.Closed
    {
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

    /// <summary>
    /// Returns at once when _contentLoaded is set, and otherwise sets it before calling
    /// Application.LoadComponent, so a load that throws is not tried again.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    public void InitializeComponent()
    {
        if (_contentLoaded)
        {
            return;
        }
        _contentLoaded = true;
        global::System.Uri resourceLocater = new global::System.Uri(global::Views.StringTable.Get(60651), global::System.UriKind.Relative);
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
