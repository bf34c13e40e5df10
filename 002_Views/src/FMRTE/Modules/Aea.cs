/*
 * A user control that loads its content from a XAML resource at construction and acts as an
 * IInteractor whose data context maps onto the WPF DataContext and which never raises close
 * requests.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FMRTE.Modules;

public class Aea : UserControl, IInteractor, IComponentConnector {
    private bool _contentLoaded;

    public Aea() {
        InitializeComponent();
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
    public void InitializeComponent() {
        if (_contentLoaded) {
            return;
        }

        _contentLoaded = true;
        Uri resourceLocater = new Uri("/FMRTE;component/modules/data/bli.xaml", UriKind.Relative);
        Application.LoadComponent(this, resourceLocater);
    }
    
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "6.0.8.0"), EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target) {
        // Every connection id and target is ignored; the call only marks content as loaded, so no
        // named elements or events are wired here.
        _contentLoaded = true;
    }
    
    object IInteractor.DataContext {
        get => DataContext;
        set => DataContext = value;
    }

    event EventHandler IInteractor.RequestClose {
        // Both accessors throw NotSupportedException, so any host that subscribes to close this
        // view fails.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }
}
