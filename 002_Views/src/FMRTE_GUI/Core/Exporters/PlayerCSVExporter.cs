using System.ComponentModel;
using System.Windows;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Core;

namespace FMRTE_GUI.Core.Exporters
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class for the player CSV exporter.
    /// </summary>
    class PlayerCSVExporter : IProgressOperation
    {
        #region Public Events

        /// <summary>
        /// The event that is raised when the progress is changed.
        /// </summary>
        public event EventHandler ProgressChanged;

        /// <summary>
        /// The event that is raised when the progress total is changed.
        /// </summary>
        public event EventHandler ProgressTotalChanged;

        /// <summary>
        /// The event that is raised when the progress indeterminate value is changed.
        /// </summary>
        public event EventHandler ProgressIndeterminateChanged;

        /// <summary>
        /// The event that is raised when the operation has completed.
        /// </summary>
        public event EventHandler Complete;

        #endregion // Public Events

        #region Private Fields

        /// <summary>
        /// To store the indeterminate flag when reporting progress.
        /// </summary>
        private bool _indeterminate = false;

        /// <summary>
        /// Total progress.
        /// </summary>
        private int _total;

        /// <summary>
        /// Current progress.
        /// </summary>
        private int _current;

        /// <summary>
        /// The current text showing the progress (for example: "Exporting player 23 of 100",
        /// while _current would be 23 and _total would be 100)
        /// </summary>
        private string _currentText;

        /// <summary>
        /// The window title.
        /// </summary>
        private string _title;

        /// <summary>
        /// To store the progress cancelation condition.
        /// </summary>
        private bool _isCancelationPending;

        /// <summary>
        /// List of Player object used for the conversion.
        /// </summary>
        List<Player> listPlayers;

        /// <summary>
        /// Folder path to where the CSV files are written.
        /// </summary>
        string folderPath;

        #endregion // Private Fields

        #region Construstors

        /// <summary>
        /// Initialize the progress parameters.
        /// </summary>
        /// <param name="WindowTitle"></param>
        public PlayerCSVExporter(List<Player> players, string folder, string WindowTitle)
        {
            // Total and Current start at 0, and Total is only set once the worker starts running.
            this._title = WindowTitle;
            this._total = 0;
            this._current = 0;
            this._isCancelationPending = false;
            this.listPlayers = players;
            this.folderPath = folder;
        }

        #endregion // Constructors

        #region Private Methods

        /// <summary>
        /// Does the worker's tasks
        /// </summary>
        /// <summary>
        /// The name itself the first time, then the name with " (2)", " (3)" and so on, so
        /// players who share a displayed name each keep their own file.
        /// </summary>
        internal static string UniqueFileName(HashSet<string> usedNames, string name)
        {
            string fileName = name;
            for (int n = 2; !usedNames.Add(fileName); n++)
            {
                fileName = name + " (" + n + ")";
            }
            return fileName;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the BackgroundWorker thread, so every progress event raised from here
            // reaches handlers off the UI thread. WPF handlers must marshal through the dispatcher
            // before touching controls.
            this.Total = this.listPlayers.Count;
            Exception ex = null;
            HashSet<string> usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (Player player in listPlayers)
            {

                string playerName = player.DisplayedName;
                // One file is written per player in folderPath, named by the displayed name.
                // Players who share a displayed name get a numbered suffix so each keeps its own file.
                string fileName = UniqueFileName(usedNames, playerName);
                player.ExportToCSV(folderPath + @"\" + fileName + ".csv", out ex);
                if (ex != null)
                {
                    throw ex;
                }

                // Cancellation is checked only after the current player's file is written, so a
                // cancel takes effect between players. Returning early still raises Complete
                // through RunWorkerCompleted.
                if (_isCancelationPending)
                {
                    return;
                }

                this.CurrentText = "Converting color image of " + playerName + " [" + playerName + "]";

                // Current counts players already written. It reaches Total only when the loop is
                // not cancelled.
                this.Current++;
            }
        }

        /// <summary>
        /// Fires the completion event, when the worker has completed.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this on the synchronization context captured by
            // RunWorkerAsync, which is the UI thread when Start is called from WPF. The progress
            // events do not get this.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, this._title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            this.OnComplete(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the ProgressChanged event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProgressChanged(EventArgs e)
        {
            if (this.ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the ProgressTotalChanged event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProgressTotalChanged(EventArgs e)
        {
            if (this.ProgressTotalChanged != null)
            {
                ProgressTotalChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the ProgressIndeterminateChanged event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProgressIndeterminateChanged(EventArgs e)
        {
            if (this.ProgressIndeterminateChanged != null)
            {
                ProgressIndeterminateChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the Complete event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnComplete(EventArgs e)
        {
            if (this.Complete != null)
            {
                Complete(this, e);
            }
        }

        #endregion // Private Methods

        #region Public Properties

        /// <summary>
        /// Gets and sets if the progress is indeterminate (if you want to hide the progress value).
        /// </summary>
        public bool Indeterminate
        {
            get { return this._indeterminate; }
            private set { this._indeterminate = value; OnProgressChanged(EventArgs.Empty); }
        }

        /// <summary>
        /// Gets and sets the window title.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            private set { this._title = value; }
        }

        /// <summary>
        /// Gets and sets the total progress.
        /// </summary>
        public int Total
        {
            get { return this._total; }
            private set { this._total = value; OnProgressTotalChanged(EventArgs.Empty); }
        }

        /// <summary>
        /// Gets and sets the current text showing the progress (for example: "Exporting player 23 of 100",
        /// while _current would be 23 and _total would be 100)
        /// </summary>
        public string CurrentText
        {
            get { return this._currentText; }
            private set { this._currentText = value; OnProgressChanged(EventArgs.Empty); }
        }

        /// <summary>
        /// Gets and sets the current progress.
        /// </summary>
        public int Current
        {
            get { return this._current; }
            private set { this._current = value; OnProgressChanged(EventArgs.Empty); }
        }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Starts executing the progress operation.
        /// </summary>
        public void Start()
        {
            // Each call creates a new worker. WorkerSupportsCancellation is not set, so cancelling
            // goes through _isCancelationPending instead of the worker's own cancel.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Cancels the progress the operation.
        /// </summary>
        public void CancelAsync()
        {
            // Only sets the flag that the export loop reads after each player. A file write
            // already under way still completes.
            this._isCancelationPending = true;
        }

        #endregion // Public Methods

    }
}
