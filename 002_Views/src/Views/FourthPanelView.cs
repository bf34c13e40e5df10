/*
 * WPF user control that maps the IView view model onto DataContext for binding.
 */
namespace Views;
using System;
using System.Windows.Controls;

public partial class FourthPanelView : UserControl, IView {
  public FourthPanelView() {
    InitializeComponent();
  }

  /// <summary>
  /// Added handlers are dropped, so this view never raises Closed.
  /// </summary>
  event EventHandler IView.Closed {
    add {
    }
    remove {
    }
  }

  object IView.ViewModel {
    get => DataContext;
    set => DataContext = value;
  }
}
