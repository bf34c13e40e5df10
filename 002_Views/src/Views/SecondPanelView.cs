/*
 * WPF user control that exposes DataContext as its IView view model.
 */
namespace Views;
using System;
using System.Windows.Controls;

public partial class SecondPanelView : UserControl, IView {
  public SecondPanelView() {
    InitializeComponent();
  }

  event EventHandler IView.Closed {
    add {
    }
    remove {
    }
  }

  /// <summary>
  /// Setting this replaces DataContext, so bindings see the new view model.
  /// </summary>
  object IView.ViewModel {
    get => DataContext;
    set => DataContext = value;
  }
}
