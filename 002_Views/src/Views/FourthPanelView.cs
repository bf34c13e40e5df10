namespace Views;
using System;
using System.Windows.Controls;

public partial class FourthPanelView : UserControl, Abb {
  public FourthPanelView() {
    InitializeComponent();
  }

  event EventHandler Abb.Aa {
    add {
    }
    remove {
    }
  }

  /// <summary>
  /// Stored as DataContext, so setting it rebinds every binding in this view's markup.
  /// </summary>
  object Abb.pm {
    get => DataContext;
    set => DataContext = value;
  }
}
