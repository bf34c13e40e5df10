/*
 * Three WPF user controls that act as IView implementations by storing the view model in their
 * DataContext and refusing any subscription to the Closed event. The first control also measures
 * how long it takes from construction until WPF raises Loaded, then logs that time and other
 * layout and binding events through the singleton logger.
 */
using System;
using System.Diagnostics;
using Norvatec.Framework.Logging;

#pragma warning disable 1591

namespace Norvatec.Views.Connections {
    
    
    /// <summary>
    /// Rte2000ConnectionView
    /// </summary>
    internal partial class Rte2000ConnectionView : System.Windows.Controls.UserControl, IView {
        /// <summary>
        /// Started in the constructor before InitializeComponent, so the measured time includes
        /// building the control's content.
        /// </summary>
        private Stopwatch loadStopwatch;

        public Rte2000ConnectionView() {
            loadStopwatch = Stopwatch.StartNew();
            this.InitializeComponent();
            // The stopwatch keeps running until this handler fires.
            this.Loaded += new System.Windows.RoutedEventHandler(OnLoaded);
        }
        private void OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e) {
            Singleton<INorvatecLogger>.Instance.Debug("Connection view size changed");
        }
        private void OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e) {
            Singleton<INorvatecLogger>.Instance.Debug("Connection view source updated");
        }
        private void OnTargetUpdated(object sender, System.EventArgs e) {
            Singleton<INorvatecLogger>.Instance.Debug("Connection view target updated");
        }
        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e) {
            INorvatecLogger logger = Singleton<INorvatecLogger>.Instance;
            logger.Debug($"Connection view loaded, elapsed milliseconds: {loadStopwatch.ElapsedMilliseconds}");
            // Once stopped, ElapsedMilliseconds stays frozen, so a repeated Loaded event logs the
            // same value again.
            loadStopwatch.Stop();
        }
        /// <summary>
        /// Both adding and removing a handler throw NotSupportedException, so code using IView must
        /// not attach to Closed on these views.
        /// </summary>
        event System.EventHandler IView.Closed {
            add {
                throw new NotSupportedException();
            }
            remove {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Bindings in the control's markup resolve against whatever object is assigned here, with
        /// no type check.
        /// </summary>
        object IView.ViewModel {
            get => DataContext;
            set => DataContext = value;
        }
    }
    
    /// <summary>
    /// RteLinuxConnectionView
    /// </summary>
    internal partial class RteLinuxConnectionView : System.Windows.Controls.UserControl, IView
    {
        public RteLinuxConnectionView() {
            this.InitializeComponent();
        }
        /// <summary>
        /// Throws on add and remove, like the other views.
        /// </summary>
        event System.EventHandler IView.Closed {
            add {
                throw new NotSupportedException();
            }
            remove {
                throw new NotSupportedException();
            }
        }
        object IView.ViewModel {
            get => DataContext;
            set => DataContext = value;
        }
    }
    
    /// <summary>
    /// RteSolLinux64ConnectionView
    /// </summary>
    internal partial class RteSolLinux64ConnectionView : System.Windows.Controls.UserControl, IView
    {
        public RteSolLinux64ConnectionView() {
            this.InitializeComponent();
        }
        event System.EventHandler IView.Closed {
            add {
                throw new NotSupportedException();
            }
            remove {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Reads and writes DataContext directly, as in the other views.
        /// </summary>
        object IView.ViewModel {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
