/*
 * Shows the progress of an IProgressOperation in a WPF window. Each constructor subscribes to the
 * operation's events, and the operation is started only once the window has loaded. Each progress
 * event raises PropertyChanged so bindings re-read Current, CurrentText or Total from the
 * operation, and Complete closes the window, which ends a blocking setShowDialog call. Handlers
 * that touch controls marshal through the Dispatcher when raised off the UI thread.
 * wndProgressBarEmpty offers the same interface with no window: setShowDialog just starts the
 * operation on the calling thread.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FMRTE_GUI.Core.Exporters;

namespace FMRTE_GUI.windows
{
    internal partial class wndProgressBar : System.Windows.Window, wndProgressBarInterface, INotifyPropertyChanged
    {
        /// <summary>
        /// Source of every displayed value; the properties below read straight through to it rather
        /// than caching.
        /// </summary>
        private IProgressOperation _operation;

        /// <summary>
        /// Handlers are attached before InitializeComponent, but Start is deferred to Loaded, so
        /// progress events only arrive once the controls exist.
        /// </summary>
        public wndProgressBar(IProgressOperation operation)
        {
            _operation = operation;
            _operation.ProgressIndeterminateChanged += new EventHandler(_operation_ProgressIndeterminateChanged);
            _operation.ProgressChanged += new EventHandler(_operation_ProgressChanged);
            _operation.ProgressTotalChanged += new EventHandler(_operation_TotalChanged);
            _operation.Complete += new EventHandler(_operation_Complete);
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ProgressWindow_Loaded);            
            lblTitle.Content = _operation.Title;            
        }

        public wndProgressBar(IProgressOperation operation, bool cancelEnable)
        {
            _operation = operation;
            _operation.ProgressIndeterminateChanged += new EventHandler(_operation_ProgressIndeterminateChanged);
            _operation.ProgressChanged += new EventHandler(_operation_ProgressChanged);
            _operation.ProgressTotalChanged += new EventHandler(_operation_TotalChanged);
            _operation.Complete += new EventHandler(_operation_Complete);
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ProgressWindow_Loaded);
            lblTitle.Content = _operation.Title;
            // Hidden, unlike Collapsed, keeps the button's layout space, so the window keeps its
            // size.
            if (!cancelEnable)
            {
                btnCancel.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Only attaches the handlers; the title label keeps its current content and the operation
        /// still starts on Loaded.
        /// </summary>
        public void setIProgressOperation(IProgressOperation operation)
        {
            _operation = operation;
            _operation.ProgressIndeterminateChanged += new EventHandler(_operation_ProgressIndeterminateChanged);
            _operation.ProgressChanged += new EventHandler(_operation_ProgressChanged);
            _operation.ProgressTotalChanged += new EventHandler(_operation_TotalChanged);
            _operation.Complete += new EventHandler(_operation_Complete);
        }

        /// <summary>
        /// ShowDialog blocks until the window closes on Complete; when called from another thread,
        /// Dispatcher.Invoke runs it on the window's thread and blocks the caller as well.
        /// </summary>
        public void setShowDialog()
        {
            if (this.Dispatcher.CheckAccess())
            {
                this.ShowDialog();
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() => this.ShowDialog()));                
            }            
        }

        /// <summary>
        /// The numeric readout is meaningless without a known position, so it is hidden while the
        /// bar is indeterminate and shown again otherwise.
        /// </summary>
        private void _operation_ProgressIndeterminateChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Indeterminate");
            if (stackProgValues.Dispatcher.CheckAccess())
            {
                progressBar.IsIndeterminate = Indeterminate;
                if (progressBar.IsIndeterminate)
                {
                    stackProgValues.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    stackProgValues.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                stackProgValues.Dispatcher.Invoke(new Action(() =>
                {
                    progressBar.IsIndeterminate = Indeterminate;
                    if (progressBar.IsIndeterminate)
                    {
                        stackProgValues.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        stackProgValues.Visibility = System.Windows.Visibility.Visible;
                    }
                }));
                
            }
        }

        public void setTitle(string str)
        {
            if (lblTitle.Dispatcher.CheckAccess())
            {
                lblTitle.Content = str;
            }
            else
            {
                lblTitle.Dispatcher.Invoke(new Action(() => lblTitle.Content = str));
            }

        }

        private void ProgressWindow_Loaded(object sender, RoutedEventArgs e)
        {           
            // Starting here rather than in the constructor guarantees the window is visible before
            // the first progress event.
            _operation.Start();
        }

        private void _operation_Complete(object sender, EventArgs e)
        {
            // Closing ends the modal loop, so setShowDialog returns to its caller.
            Close();
        }

        private void _operation_ProgressChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("CurrentText");
            OnPropertyChanged("Current");
        }

        private void _operation_TotalChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Total");
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only requests cancellation; the window stays open until the operation raises
            // Complete.
            _operation.CancelAsync();
        }

        private bool Indeterminate
        {
            get
            {
                return _operation.Indeterminate;
            }
        }

        public string CurrentText
        {
            get
            {
                return _operation.CurrentText;
            }
        }

        public int Current
        {
            get
            {
                return _operation.Current;
            }
        }

        public int Total
        {
            get
            {
                // Guards against reads before InitializeComponent has assigned the named controls.
                if (stackProgValues != null)
                {
                    if (stackProgValues.Dispatcher.CheckAccess())
                    {
                        // Side effect of each read: with Total 0 the value panel is hidden; with
                        // Total 250 it is shown.
                        if (_operation.Total == 0)
                        {
                            stackProgValues.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            stackProgValues.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else
                    {                        
                        stackProgValues.Dispatcher.Invoke(new Action(() =>
                        {
                            if (_operation.Total == 0)
                            {
                                stackProgValues.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                stackProgValues.Visibility = System.Windows.Visibility.Visible;
                            }
                        }));
                    }
                }
                return _operation.Total;
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Raised only when a binding or other listener has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    internal class wndProgressBarEmpty : wndProgressBarInterface
    {
        private IProgressOperation _operation;
        public void setTitle(string str)
        {

        }

        public void setShowDialog()
        {
            // Runs the operation directly on the calling thread; setIProgressOperation must be
            // called first so _operation is set.
            _operation.Start();            
        }

        public void setIProgressOperation(IProgressOperation operation)
        {
            _operation = operation;
        }
    }
}
