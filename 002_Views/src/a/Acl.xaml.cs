using System;
using System.Windows.Controls;

namespace a {
  public partial class Acl : UserControl, Abb {
    public Acl() {
      InitializeComponent();
    }
    /// <summary>
    /// Subscribing or unsubscribing Aa always throws; this view never raises it.
    /// </summary>
    event EventHandler Abb.Aa {
      add => throw new NotSupportedException();
      remove => throw new NotSupportedException();
    }
    object Abb.pm { get => DataContext; set => DataContext = value; }
  }
}
