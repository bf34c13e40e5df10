/*
 * WPF user control whose IView view model is just its DataContext, read and written directly.
 */
namespace Views;
using System;
using System.Windows.Controls;

public partial class FormationsPanelView : UserControl, IView {
  public FormationsPanelView() {
    InitializeComponent();
  }

  /// <summary>
  /// Empty accessors store nothing, so Closed never notifies anyone.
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
