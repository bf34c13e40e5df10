/*
 * Rotates a fixed set of sponsor ads on a button. Init must run first to build the list and reset
 * the cursor. Each NextSponsor call then advances the cursor cyclically, runs showSponsor on the
 * control's dispatcher to swap the button image, and returns that sponsor's duration.
 * currentSponsor is the state shared between rotation and the click handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Diagnostics;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userAddsSponsors.xaml
    /// </summary>
    partial class userAddsSponsors : System.Windows.Controls.UserControl
    {
        public delegate void BasicDelegate();

        public const int SLEEP_TIME = 60;
        /// <summary>
        /// Returned by NextSponsor in place of a duration when rotation fails.
        /// </summary>
        public const int TIME_OF_ADDS = -1;
        public bool IsRunning = false;
        List<RealSponsor> adds;
        int lastIndex;

        BitmapImage bi3;
        RealSponsor currentSponsor = null;

        public userAddsSponsors()
        {
            InitializeComponent();
        }   

        public void Init()
        {
            adds = new List<RealSponsor>();
            adds.Add(new RealSponsor("Érték Tankfront", "http://www.tankfront.example/games/", 10, "worldoftanks2.jpg"));
            adds.Add(new RealSponsor("Érték Studio Partner", "http://www.studiopartner.example/forums/comments.php?DiscussionID=1021", 10, "sponsor1.jpg"));
            adds.Add(new RealSponsor("Érték Studio Partner", "http://www.studiopartner.example/forums/comments.php?DiscussionID=1057", 10, "sponsor2.jpg"));
            adds.Add(new RealSponsor("Érték Studio Partner", "http://www.studiopartner.example/forums/comments.php?DiscussionID=1057", 10, "sponsor3.jpg"));
            lastIndex = -1;
        }

        private void showSponsor()
        {
            try
            {
                bi3 = null;
                bi3 = new BitmapImage();

                bi3.BeginInit();
                // Pack URI into the Sponsors resources of the FMRTE_Framework assembly, so
                // ImageName must match an embedded file. A missing file throws, and the catch
                // below reports it.
                bi3.UriSource = new Uri("pack://application:,,,/FMRTE_Framework;component/Resources/Sponsors/" + this.currentSponsor.ImageName);
                bi3.EndInit();
                this.button.Content = bi3;
                this.button.Width = bi3.Width;

                bi3.Freeze();
                bi3 = null;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Hiba történt a reklámok animációja közben: " + ex.Message);
            }
        }

        /// <summary>
        /// Wraps around. With four entries, a cursor of 3 gives 3+1 &gt;= 4, so the cursor resets
        /// to 0, and the starting -1 also yields 0. If Init was never called or the list is empty,
        /// the exception is caught, the cursor is set to 0 and TIME_OF_ADDS is returned.
        /// </summary>
        public int NextSponsor()
        {
            int toRet;

            try
            {
                if (lastIndex + 1 >= adds.Count)
                {
                    lastIndex = 0;
                }
                else if (lastIndex >= 0)
                {
                    lastIndex++;
                }
                else
                {
                    lastIndex = 0;
                }

                currentSponsor = adds[lastIndex];
                // Invoke blocks until showSponsor has run on the UI thread, so this method can be
                // called from a non-UI thread.
                this.Dispatcher.Invoke(new BasicDelegate(showSponsor));
                toRet = currentSponsor.Duration;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Hiba történt a reklámok animációja közben: " + ex.Message);
                lastIndex = 0;
                toRet = TIME_OF_ADDS;
            }

            return toRet;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any failure is ignored, including a click before any sponsor has been shown.
                System.Diagnostics.Process.Start(this.currentSponsor.Url);
            }
            catch (Exception)
            {
            }
        }
    }
}
