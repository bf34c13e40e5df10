/*
 * WPF user control that exposes its DataContext as the IView view model used by its bindings.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Apps.Fmrte.Views.Serial;

public partial class SerialPortPDISessionView : UserControl, IView {
   public SerialPortPDISessionView() => InitializeComponent();

   /// <summary>
   /// The accessors discard every handler, so Closed is never raised.
   /// </summary>
   event EventHandler IView.Closed {
      add { }
      remove { }
   }

   object IView.ViewModel {
      get => DataContext;
      set => DataContext = value;
   }
}
