using System;
using System.Windows.Controls;

namespace a {
  public partial class Acl : UserControl, IView {
    public Acl() {
      InitializeComponent();
    }
    /// <summary>
    /// Subscribing or unsubscribing Closed always throws; this view never raises it.
    /// </summary>
    event EventHandler IView.Closed {
      add => throw new NotSupportedException();
      remove => throw new NotSupportedException();
    }
    object IView.ViewModel { get => DataContext; set => DataContext = value; }
  }
}
