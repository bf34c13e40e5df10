/*
 * A WPF user control that acts as a page through IPage, exposing its DataContext as the page
 * context.
 */
namespace Norvatec.Windows.Wpf.Pages.Backup {
    using System;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// LogPage
    /// </summary>
    internal partial class LogPage : UserControl, IPage {
        
        public LogPage() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Subscribing or unsubscribing throws NotSupportedException, so callers must not attach
        /// handlers through IPage.
        /// </summary>
        event EventHandler IPage.ContextChanged {
            add {
                throw new NotSupportedException();
            }
            remove {
                throw new NotSupportedException();
            }
        }
        
        /// <summary>
        /// Writes go straight to DataContext, so XAML bindings see the new object.
        /// </summary>
        object IPage.Context {
            get {
                return DataContext;
            }
            set {
                DataContext = value;
            }
        }
    }
}
