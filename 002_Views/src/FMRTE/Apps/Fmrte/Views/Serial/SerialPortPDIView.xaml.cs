/*
 * WPF user control where setting the IView view model replaces its DataContext.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Apps.Fmrte.Views.Serial;

public partial class SerialPortPDIView : UserControl, IView {
   public SerialPortPDIView() => InitializeComponent();

   /// <summary>
   /// Empty accessors drop all subscribers, so Closed never fires.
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
