/*
 * WPF user control whose IView view model reads and writes its DataContext directly.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Apps.Fmrte.Views.Serial;

public partial class SerialPortView : UserControl, IView {
   public SerialPortView() => InitializeComponent();

   /// <summary>
   /// Handlers added here are ignored, so Closed is never raised.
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
