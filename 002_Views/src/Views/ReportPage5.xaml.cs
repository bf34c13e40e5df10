/*
 * Shows a XAML-built user control for an IHostedView host, with the host's data stored as the
 * DataContext that bindings read.
 */
namespace Views {
    using System;
    using System.Windows.Controls;

    public partial class ReportPage5 : UserControl, IHostedView {

        public ReportPage5() {
            InitializeComponent();
        }

        /// <summary>
        /// Adding or removing a handler through IHostedView throws NotSupportedException; the
        /// inherited UserControl Loaded event is separate.
        /// </summary>
        event EventHandler IHostedView.Loaded {
            add {
                throw new NotSupportedException();
            }
            remove {
                throw new NotSupportedException();
            }
        }

        object IHostedView.HostData {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
