/*
 * A user control that loads a XAML resource into itself on construction and exposes it as an
 * IInteractor, forwarding DataContext and rejecting close-request handlers.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FMRTE.Modules;

public class Aeb : UserControl, IInteractor, IComponentConnector {
    /// <summary>
    /// Guards InitializeComponent so it loads the resource only on its first call; later calls do
    /// nothing.
    /// </summary>
    private bool _contentLoaded;

    public Aeb() {
        InitializeComponent();
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    public void InitializeComponent() {
        if (_contentLoaded) {
            return;
        }

        _contentLoaded = true;
        Uri resourceLocater = new Uri("/FMRTE;component/modules/data/densityuc.xaml", UriKind.Relative);
        Application.LoadComponent(this, resourceLocater);
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0"), EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target) {
        _contentLoaded = true;
    }
    
    object IInteractor.DataContext {
        // Reads and writes go straight to the inherited WPF DataContext, so bindings inside the
        // loaded XAML see whatever the host assigns here.
        get => DataContext;
        set => DataContext = value;
    }

    event EventHandler IInteractor.RequestClose {
        // Subscribing throws NotSupportedException, so hosts must close this view by other means.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }
}
