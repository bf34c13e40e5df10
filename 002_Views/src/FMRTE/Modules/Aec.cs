/*
 * A user control that loads its XAML resource on construction, can build event-handler delegates
 * bound to itself by method name, and acts as an IInteractor with a forwarded data context and no
 * close-request support.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FMRTE.Modules;

public class Aec : UserControl, IInteractor, IComponentConnector {
    private bool _contentLoaded;

    public Aec() {
        InitializeComponent();
    }

    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    public void InitializeComponent() {
        if (_contentLoaded) {
            return;
        }

        _contentLoaded = true;
        Uri resourceLocater = new Uri("/FMRTE;component/modules/drawing/drawsettingsuc.xaml", UriKind.Relative);
        Application.LoadComponent(this, resourceLocater);
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    internal Delegate CreateHandlerDelegate(Type delegateType, string handler) {
        // Binds the instance method with the given name to the requested delegate type;
        // Delegate.CreateDelegate throws if no method of that name has a compatible signature.
        return Delegate.CreateDelegate(delegateType, this, handler);
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0"), EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target) {
        // Ignores the id and target and only flags the content as loaded, so no elements or events
        // are connected here.
        _contentLoaded = true;
    }
    
    object IInteractor.DataContext {
        get => DataContext;
        set => DataContext = value;
    }

    event EventHandler IInteractor.RequestClose {
        add => throw new NotSupportedException();
        // Removing a handler throws just as adding does.
        remove => throw new NotSupportedException();
    }
}
