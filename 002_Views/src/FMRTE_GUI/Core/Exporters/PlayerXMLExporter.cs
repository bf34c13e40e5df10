/*
 * Exports a list of players to one XML file each on a background thread, reporting progress
 * through the IProgressOperation events. The caller builds it with the players, target folder and
 * window title, subscribes to the events, then calls Start. worker_DoWork sets Total, then for
 * each player writes the file, updates CurrentText and increments Current, and each of those
 * setters raises its event. CancelAsync only sets a flag that the loop reads after each export,
 * and Complete is raised when the worker finishes, whether the loop reached the end or stopped on
 * cancel.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FMRTE_GUI.Core.Exporters
{
    class PlayerXMLExporter : IProgressOperation
    {
        private bool _indeterminate = false;
        private int _total;
        private int _current;
        private string _currentText;
        private string _title;
        private bool _isCancelationPending;

        private List<Player> listPlayers;
        private string folderPath;

        public PlayerXMLExporter(List<Player> players, string folder, string WindowTitle)
        {
            _title = WindowTitle;
            _total = 0;
            _current = 0;
            _isCancelationPending = false;
            listPlayers = players;
            folderPath = folder;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Setting Total first raises ProgressTotalChanged before any per-player progress, so
            // listeners can size their bar first; for example, 250 players gives a range of 0 to
            // 250. This runs on the worker's thread, so every event raised from this method
            // reaches its handlers on that thread.
            Total = listPlayers.Count;
            Exception exception = null;
            string player_id_tag;
            // Case-insensitive so that names differing only in letter case, which map to the same
            // Windows file, still count as duplicates.
            HashSet<string> usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Player p in listPlayers)
            {
                // The file name is the displayed name plus ".xml". Players who share a displayed
                // name get a numbered suffix so each keeps its own file.
                player_id_tag = PlayerCSVExporter.UniqueFileName(usedNames, p.DisplayedName);
                // The out parameter is assigned by every call, so exception reflects this player
                // only. A failure is reported in the text and the loop moves on to the next
                // player.
                p.ExportToXML(folderPath + "\\" + player_id_tag + ".xml", out exception);
                // Checked after the export, so the player in progress when CancelAsync is called
                // is still written, but its message and count are not reported.
                if (_isCancelationPending) return;
                CurrentText = exception == null
                    ? "Exported " + player_id_tag + " to [database]\\extras\\players_xml\\" + player_id_tag + ".xml"
                    : "Failed to export " + player_id_tag + ": " + exception.Message;
                // Goes through the setter, which raises ProgressChanged; after the last player
                // Current equals Total.
                Current++;
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after every finished run, including one that stopped on cancel.
            this.OnComplete(EventArgs.Empty);
        }

        protected virtual void OnProgressChanged(EventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);
        }

        protected virtual void OnProgressTotalChanged(EventArgs e)
        {
            if (ProgressTotalChanged != null)
                ProgressTotalChanged(this, e);
        }

        protected virtual void OnComplete(EventArgs e)
        {
            if (Complete != null)
                Complete(this, e);
        }

        protected virtual void OnProgressIndeterminateChanged(EventArgs e)
        {
            if (ProgressIndeterminateChanged != null)
                ProgressIndeterminateChanged(this, e);
        }

        #region IProgressOperation Members

        public bool Indeterminate
        {
            get
            {
                return _indeterminate;
            }
            private set
            {
                _indeterminate = value;
                OnProgressChanged(EventArgs.Empty);
            }
        }

        public string Title
        {
            get { return _title; }
            private set { _title = value; }
        }

        public int Total
        {
            get { return _total; }
            private set
            {
                _total = value;
                OnProgressTotalChanged(EventArgs.Empty);
            }
        }

        public string CurrentText
        {
            get { return _currentText; }
            private set
            {
                _currentText = value;
                OnProgressChanged(EventArgs.Empty);
            }
        }

        public int Current
        {
            get { return _current; }
            private set
            {
                _current = value;
                OnProgressChanged(EventArgs.Empty);
            }
        }

        public void Start()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        public void CancelAsync()
        {
            _isCancelationPending = true;
        }

        public event EventHandler ProgressChanged;

        public event EventHandler ProgressTotalChanged;

        public event EventHandler ProgressIndeterminateChanged;

        public event EventHandler Complete; 
        #endregion
    }
}
