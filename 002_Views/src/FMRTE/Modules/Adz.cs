/*
 * A user control that builds its visual tree from a XAML resource when constructed and serves as
 * an IInteractor, passing its data context straight through and refusing close-request
 * subscriptions.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FMRTE.Modules;

public class Adz : UserControl, IInteractor, IComponentConnector {
    /// <summary>
    /// Set before the resource loads, so a second InitializeComponent call returns early and the
    /// XAML is never loaded twice into the same instance.
    /// </summary>
    private bool _contentLoaded;

    public Adz() {
        InitializeComponent();
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    public void InitializeComponent() {
        if (_contentLoaded) {
            return;
        }

        _contentLoaded = true;
        Uri resourceLocater = new Uri("/FMRTE;component/modules/drawing/adz.xaml", UriKind.Relative);
        Application.LoadComponent(this, resourceLocater);
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0"), EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target) {
        _contentLoaded = true;
    }
    
    object IInteractor.DataContext {
        get => DataContext;
        set => DataContext = value;
    }

    event EventHandler IInteractor.RequestClose {
        // Attaching or removing a handler throws, so a host must not subscribe to RequestClose on
        // this control.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }
}
