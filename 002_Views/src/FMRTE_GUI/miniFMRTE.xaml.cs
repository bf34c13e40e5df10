/*
 * A small always-on-top-style companion window that watches the framework's globally active game
 * object and shows details for it when it is a player. A background thread polls
 * Global.ActiveObject once a second. On a change it marshals onto the UI thread either to fill and
 * show the player grid or to hide it. Closing only hides the window and stops the thread, so
 * startCurrentObjectThread must be called again after the window is shown anew.
 */
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for miniFMRTE.xaml
    /// </summary>
    internal partial class miniFMRTE : Window
    {
        /// <summary>
        /// Last object pushed to the UI; compared against Global.ActiveObject to detect a change.
        /// </summary>
        private BaseObject currentObject;
        /// <summary>
        /// Polling thread; any earlier one is aborted before a new one starts, so at most one runs
        /// per window.
        /// </summary>
        private System.Threading.Thread threadCurrentObj;
        public delegate void BasicDelegate();

        public miniFMRTE()
        {
            InitializeComponent();
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }

        public void startCurrentObjectThread()
        {
            // Restarting replaces the old poller instead of running two side by side.
            if (this.threadCurrentObj != null)
                this.threadCurrentObj.Abort();

            this.threadCurrentObj = new System.Threading.Thread(() => threadCurrentObj_DoWork());
            // Background, so it does not keep the process alive after the main window exits.
            this.threadCurrentObj.IsBackground = true;
            this.threadCurrentObj.Start();
        }

        private void threadCurrentObj_DoWork()
        {
            while (true)
            {
                // Acts only on a change to a non-null object; if the active object becomes null
                // the last display stays as it is.
                if ((this.currentObject == null || this.currentObject != Global.ActiveObject) && Global.ActiveObject != null)
                {
                    this.currentObject = Global.ActiveObject;
                    if (this.currentObject != null)
                    {
                        // Dispatch is by runtime type name, so only an object whose class is named
                        // exactly Player fills the grid.
                        switch (this.currentObject.GetType().Name)
                        {
                            case "Player":
                                // Invoke blocks this thread until the UI update finishes, because
                                // controls may only be touched on their dispatcher thread.
                                this.stackPanel.Dispatcher.Invoke(new BasicDelegate(this.loadShowPlayer));
                                break;
                            default:
                                this.stackPanel.Dispatcher.Invoke(new BasicDelegate(this.hideInformation));
                                break;
                        }
                    }
                }
                //Make the thread sleep for 1 second, it's useless to check the current object all the time
                System.Threading.Thread.Sleep(1000);
            }
        }

        private void hideInformation()
        {
            this.gPlayer.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void loadShowPlayer()
        {
            // Safe to cast only because the caller checked the type name first.
            Player p = (Player)this.currentObject;

            // Ratings and ID are copied once as text, unlike the bound fields below, so they show
            // the values from when the player was selected.
            this.txtPotRating.Text = string.Format("{0}", p.PlayerRating.PotentialRating); //Show PotentialRating
            this.txtCurRating.Text = string.Format("{0}", p.PlayerRating.ActualRating); //Show ActualRating
            // WPF TextBox.Text bindings default to two-way, so edits in these boxes are written
            // back to the player.
            this.txtCA.DataContext = p; //Our binding source is the player
            this.txtCA.SetBinding(TextBox.TextProperty, new Binding("CurrentAbility")); //Set Current Ability
            this.txtPA.DataContext = p; //Our binding source is the player
            this.txtPA.SetBinding(TextBox.TextProperty, new Binding("PotentialAbility")); //Set Potential Ability
            this.txtID.Text = string.Format("{0}", p.ID); //Show ID
            this.txtMatchExercise.DataContext = p; //Our binding source is the player
            this.txtMatchExercise.SetBinding(TextBox.TextProperty, new Binding("MatchSharpness"));
            this.txtFitness.DataContext = p; //Our binding source is the player
            this.txtFitness.SetBinding(TextBox.TextProperty, new Binding("Fitness"));
            this.txtValue.DataContext = p;
            this.txtValue.SetBinding(TextBox.TextProperty, new Binding("Value"));
            this.txtMorale.DataContext = p;
            this.txtMorale.SetBinding(TextBox.TextProperty, new Binding("Morale"));
            this.txtJadeness.DataContext = p;
            this.txtJadeness.SetBinding(TextBox.TextProperty, new Binding("Jadedness"));

            this.gPlayer.Visibility = System.Windows.Visibility.Visible;
        }

        private void miniFMRTE1_Closing(object sender, CancelEventArgs e)
        {
            if (this.threadCurrentObj != null)
                this.threadCurrentObj.Abort();
            this.threadCurrentObj = null;
            // Cancelling the close keeps this window instance alive for reuse; it is hidden
            // instead.
            e.Cancel = true;
            this.Visibility = Visibility.Hidden;
        }

        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Goes through the Closing handler, so this hides the window rather than destroying
            // it.
            this.Close();
        }

        private void btnMinimize_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
    }
}
