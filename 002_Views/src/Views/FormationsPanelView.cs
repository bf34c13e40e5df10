namespace Views;
using System;
using System.Windows.Controls;

public partial class FormationsPanelView : UserControl, Abb {
  public FormationsPanelView() {
    // Loads the markup. grpFormations stays null until this call has run.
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
