namespace FMRTE_GUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;

    using FMRTE_Framework.DataManagment;
    using FMRTE_Framework.GameObjects;
    using FMRTE_Framework.Offsets;
    using FMRTE_Framework.Settings;
    using FMRTE_GUI.Core.Exporters;
    using FMRTE_GUI.windows;

    /// <summary>
    /// How the editor reaches the game's memory: from its own process, or from inside the game's.
    /// </summary>
    internal enum FMProcessType
    {
        EXTERNAL_DLL,
        INTERNAL
    }

    /// <summary>
    /// What the last load of the game ended in.
    /// </summary>
    internal enum GameLoadResult
    {
        NotLoaded,
        Loaded,
        AccessDenied,
        NotDetected
    }

    internal enum GameResponse
    {
        OK,
        LOAD_POSTPONED
    }

    internal enum SessionState
    {
        Closed,
        Loading,
        Open
    }

    /// <summary>
    /// The memory method. Standard reads through the game process, Kernel is refused, and StopAll
    /// blocks every load after an invalid save game.
    /// </summary>
    internal enum HackerType
    {
        Standard,
        Kernel,
        StopAll
    }

    /// <summary>
    /// The loaded game as the main window reaches it: attaches to the game through the framework,
    /// reads its lists, and hands them to the searches, menus and pages. As an operation it drives
    /// the progress window while the game loads.
    /// </summary>
    internal class FMDataContext : IProgressOperation
    {
        public static SessionState State = SessionState.Closed;
        public static HackerType MemoryManager = HackerType.Standard;

        public wndProgressBarInterface progressBar;

        public List<Player> Players { get { return ObjectManager.Players; } }
        public List<Staff> Staff { get { return ObjectManager.NonPlayingStaff; } }
        public List<Gamer> Gamers { get { return ObjectManager.Gamers; } }
        public List<Club> Clubs { get { return ObjectManager.Clubs; } }
        public List<Nation> Nations { get { return ObjectManager.Countries; } }
        public List<City> Cities { get { return ObjectManager.Cities; } }
        public List<League> Leagues { get { return ObjectManager.Competitions; } }
        public List<Injury> Injuries { get { return ObjectManager.Injuries; } }
        public List<Stadium> Stadiums { get { return ObjectManager.Stadiums; } }
        public List<Agent> Agents { get { return ObjectManager.Agents; } }
        public List<Official> Officials { get { return ObjectManager.Officials; } }
        public List<Weather> Weathers { get { return ObjectManager.Weathers; } }
        public List<Award> Awards { get { return ObjectManager.Awards; } }
        public List<MediaSource> MediaSources { get { return ObjectManager.MediaSources; } }

        private GameLoadResult loadResult = GameLoadResult.NotLoaded;

        public FMProcessType MemoryAccessSource { get; private set; }

        public GameResponse LastGameResponse { get; private set; }

        public bool IsLoadingRemainingData { get; set; }

        public bool IsBusy
        {
            get { return State == SessionState.Loading || IsLoadingRemainingData; }
        }

        public GameLoadResult GetLoadResult()
        {
            return loadResult;
        }

        /// <summary>
        /// Loads the running game. With a progress window the window starts the load once it is
        /// shown and closes when it completes; without one the load runs here.
        /// </summary>
        public void LoadFM_Game(FMProcessType processType, string file_path, Type supportedGame)
        {
            MemoryAccessSource = processType;
            if (progressBar != null)
                progressBar.setShowDialog();
            else
                Load();
        }

        /// <summary>
        /// Attaches to the game and reads every list. A game that is not running gives NotDetected,
        /// one the system refuses to open gives AccessDenied, one with no save game loaded (or of a
        /// build the editor does not support) NotLoaded.
        /// </summary>
        private void Load()
        {
            State = SessionState.Loading;
            try
            {
                // With no game attached, or one that exited since the last load, the game is
                // searched for again.
                if (ProcessManager.FMProcess == null || ProcessManager.FMProcess.Process.HasExited)
                {
                    ProcessManager.isLoaded = GameLoadedStatus.UNKNOWN;
                    if (!ProcessManager.gameDetected)
                    {
                        loadResult = GameLoadResult.NotDetected;
                        return;
                    }
                }
                ProcessManager.FMProcess = ProcessManager.LoadProcess(FMRTESettings.Config.FMVersion);
                if (ProcessManager.FMProcess.Pointer == IntPtr.Zero)
                {
                    loadResult = GameLoadResult.AccessDenied;
                    return;
                }
                // FMGameData hands the picked build to the game objects and reads their lists.
                if (!new FMGameData().validSaveGame)
                {
                    loadResult = GameLoadResult.NotLoaded;
                    return;
                }
                LastGameResponse = GameResponse.OK;
                loadResult = ObjectManager.DataLoaded == GameLoadedStatus.Loaded ? GameLoadResult.Loaded : GameLoadResult.NotLoaded;
            }
            finally
            {
                State = loadResult == GameLoadResult.Loaded ? SessionState.Open : SessionState.Closed;
            }
        }

        /// <summary>
        /// Reads every list from the game again, so objects the game added or removed show up. The
        /// framework reads the lists together, so the flag changes nothing.
        /// </summary>
        public void CleanAllCachedObjects(bool persons)
        {
            ObjectManager.dataUpdate();
        }

        /// <summary>
        /// Called once the person types were detected again: the persons are read anew under their
        /// types.
        /// </summary>
        public void renameCachedPersons(bool reload)
        {
            if (reload)
                ObjectManager.dataUpdate();
        }

        /// <summary>
        /// Rates every player once, so the search lists and pages find the ratings ready. The trace
        /// times the whole load of the remaining data.
        /// </summary>
        public void PreloadPlayerRatings(TraceTime trace)
        {
            foreach (Player player in Players)
            {
                if (player.PlayerRating.ActualBestPos == null) { }
            }
        }

        /// <summary>
        /// Marks the remaining data as loaded once the ratings are in.
        /// </summary>
        public void UpdatePlayerRatings()
        {
            IsLoadingRemainingData = false;
        }

        /// <summary>
        /// The size of each loaded list, for the error log.
        /// </summary>
        public static StringBuilder GetListStats()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Players: " + ObjectManager.Players.Count);
            sb.AppendLine("Staff: " + ObjectManager.NonPlayingStaff.Count);
            sb.AppendLine("Clubs: " + ObjectManager.Clubs.Count);
            sb.AppendLine("Nations: " + ObjectManager.Countries.Count);
            sb.AppendLine("Competitions: " + ObjectManager.Competitions.Count);
            return sb;
        }

        #region IProgressOperation
        public string Title
        {
            get { return "Loading the game"; }
        }

        public int Total { get { return 0; } }

        public int Current { get { return 0; } }

        public bool Indeterminate { get { return true; } }

        public string CurrentText { get { return string.Empty; } }

        /// <summary>
        /// Loads the game on a worker thread; Complete is raised when it is done.
        /// </summary>
        public void Start()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate { Load(); };
            worker.RunWorkerCompleted += delegate { if (Complete != null) Complete(this, EventArgs.Empty); };
            if (ProgressIndeterminateChanged != null)
                ProgressIndeterminateChanged(this, EventArgs.Empty);
            worker.RunWorkerAsync();
        }

        public void CancelAsync()
        {
        }

        public event EventHandler ProgressChanged;
        public event EventHandler ProgressIndeterminateChanged;
        public event EventHandler ProgressTotalChanged;
        public event EventHandler Complete;
        #endregion
    }
}
