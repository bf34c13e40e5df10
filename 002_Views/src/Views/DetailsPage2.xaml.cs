/*
 * Shows a XAML-built user control for an IHostedView host, which passes its data in as the
 * control's DataContext for binding.
 */
namespace Views {
    using System;
    using System.Windows.Controls;

    public partial class DetailsPage2 : UserControl, IHostedView {

        public DetailsPage2() {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribing or unsubscribing through IHostedView throws NotSupportedException, while
        /// UserControl's own Loaded event still works.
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
