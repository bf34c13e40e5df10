namespace Views;
using System;
using System.Windows.Controls;

public partial class SecondPanelView : UserControl, Abb {
  public SecondPanelView() {
    InitializeComponent();
  }

  event EventHandler Abb.Aa {
    add {
    }
    remove {
    }
  }

  object Abb.pm {
    get => DataContext;
    set => DataContext = value;
  }
}
