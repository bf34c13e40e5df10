/*
 * A WPF user control that serves as an IPage, with its page context stored directly in
 * DataContext.
 */
namespace Norvatec.Windows.Wpf.Pages.Backup {
    using System;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// NoSelectionPage
    /// </summary>
    internal partial class NoSelectionPage : UserControl, IPage {
        
        public NoSelectionPage() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Both add and remove throw NotSupportedException, so code holding the control as IPage
        /// cannot listen for context changes.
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
        /// Reads and writes DataContext directly, with no copy.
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
