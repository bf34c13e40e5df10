/*
 * A WPF user control that implements IPage by forwarding its context to the control's DataContext.
 */
namespace Norvatec.Windows.Wpf.Pages.Backup {
    using System;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// OperationsPage
    /// </summary>
    internal partial class OperationsPage : UserControl, IPage {
        
        public OperationsPage() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Any attempt through IPage to add or remove a handler raises NotSupportedException, so
        /// this page gives no change notification.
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
        /// Maps directly onto DataContext, which XAML bindings use as their source.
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
