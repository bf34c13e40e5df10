/*
 * Shows details of whatever game object AppServices.acq() returns, in a window that can be dragged
 * from any point. StartRefresh starts a background thread that polls acq() once a second. When the
 * result differs from the last object seen, a Player fills the text boxes on the UI thread and
 * shows the details grid; any other type hides the grid. Closing only hides the window and stops
 * polling, so StartRefresh must be called again to resume updates.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Effects;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Utilities;
using FMRTE_Framework.ViewModels;
using System.Threading;
using Dialogs;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for FloatingBar.xaml
    /// </summary>
    internal sealed partial class FloatingBar : Window
    {
        /// <summary>
        /// The last object displayed. The polling thread writes it, and the UI-thread lambdas read
        /// it when they run.
        /// </summary>
        private BaseObject bufferObject;
        private Thread dataSyncThread;

        /// <summary>
        /// Calling DragMove on every left-button press lets the window be moved by dragging
        /// anywhere that does not handle the press itself.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        public FloatingBar()
        {
            InitializeComponent();
        }
        public void StartRefresh()
        {
            // Any earlier polling thread is aborted first, so only one thread ever updates the
            // window. Background status means the thread does not keep the process alive.
            if (dataSyncThread != null)
                dataSyncThread.Abort();

            dataSyncThread = new Thread(CheckTracker);
            dataSyncThread.IsBackground = true;
            dataSyncThread.Start();
        }

        public delegate void UiInvokeAction();

        private void CheckTracker()
        {
            while (true)
            {
                // Acts only when acq() returns a non-null object that compares unequal to the
                // stored one. A null result leaves the previous display in place.
                if ((bufferObject == null || bufferObject != AppServices.acq()) && AppServices.acq() != null)
                {
                    bufferObject = AppServices.acq();

                    if (bufferObject != null)
                    {
                        var objectType = bufferObject.GetType().Name;

                        // Switching on the runtime type name means only a class named exactly
                        // Player shows details; a subclass takes the default branch.
                        switch (objectType)
                        {
                            case "Player":
                                // Invoke blocks this thread until the UI thread has applied the
                                // update, because controls may only be changed on the thread that
                                // owns them.
                                ContentStack.Dispatcher.Invoke(new UiInvokeAction(() =>
                                {
                                    var player = (Player) bufferObject;

                                    // Ratings are copied once as text, so a potential rating of
                                    // 150 shows as "(150)" and does not refresh while the same
                                    // object stays selected.
                                    PotentialRatingTextBox.Text = "(" + player.PlayerRating.PotentialRating + ")";
                                    ActualRatingTextBox.Text = "(" + player.PlayerRating.ActualRating + ")";

                                    NameTextBox.DataContext = player;
                                    // These boxes bind to property paths on the player instead of
                                    // copying values. A path the player lacks leaves the box empty
                                    // without throwing.
                                    NameTextBox.SetBinding(TextBox.TextProperty, new Binding("PlayerClubCoreDisplay"));

                                    SurnameTextBox.DataContext = player;
                                    SurnameTextBox.SetBinding(TextBox.TextProperty, new Binding("_ClubName"));

                                    IdTextBox.Text = "" + player.ID;

                                    StatsTextBox.DataContext = player;
                                    StatsTextBox.SetBinding(TextBox.TextProperty, new Binding("_StadiumDisplay"));

                                    ContractEndTextBox.DataContext = player;
                                    ContractEndTextBox.SetBinding(TextBox.TextProperty, new Binding("_NationDisplay"));

                                    ValueTextBox.DataContext = player;
                                    ValueTextBox.SetBinding(TextBox.TextProperty, new Binding("_Nation"));

                                    ContractTextBox.DataContext = player;
                                    ContractTextBox.SetBinding(TextBox.TextProperty, new Binding("_BirthdayDisplay"));
                                    
                                    StatsDetailTextBox.DataContext = player;
                                    StatsDetailTextBox.SetBinding(TextBox.TextProperty, new Binding("_PotentialValue"));

                                    DetailsGrid.Visibility = Visibility.Visible;
                                }));

                                break;
                            default:
                                ContentStack.Dispatcher.Invoke(new UiInvokeAction(() => { DetailsGrid.Visibility = Visibility.Collapsed; }));
                                break;
                        }
                    }
                }

                // This sleep sets the polling interval, so a new object appears within about a
                // second.
                Thread.Sleep(1000);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void RootWindow_Closing(object sender, CancelEventArgs e)
        {
            if (dataSyncThread != null)
                dataSyncThread.Abort();

            dataSyncThread = null;
            // The close is cancelled and the window hidden, so the same instance can be shown
            // again. The buttons reach this handler through Close.
            e.Cancel = true;
            Visibility = Visibility.Hidden;
        }
    }
}
