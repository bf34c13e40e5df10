/*
 * Defines a WPF user control that also serves as an IView. The constructor loads its markup once,
 * from a relative URI read from the string table. The view model getter passes this control to
 * bth.g, and the setter passes it with the value to dv.g. Attaching or detaching a Closed handler
 * throws.
 */
namespace a;

public partial class Adl : System.Windows.Controls.UserControl, global::IView, global::System.Windows.Markup.IComponentConnector
{
    public Adl()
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

    /// <summary>
    /// This flag is set before loading, so a repeat InitializeComponent call, or one after Connect,
    /// returns without reloading, and a load that throws is not retried.
    /// </summary>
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
        global::System.Uri resourceLocater = new global::System.Uri(global::Views.StringTable.Get(56597), global::System.UriKind.Relative);
        global::System.Windows.Application.LoadComponent(this, resourceLocater);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    internal global::System.Delegate Aas(global::System.Type delegateType, string handler)
    {
        return global::System.Delegate.CreateDelegate(delegateType, this, handler);
    }

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
	void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
	{
		_contentLoaded = true;
	}
}
