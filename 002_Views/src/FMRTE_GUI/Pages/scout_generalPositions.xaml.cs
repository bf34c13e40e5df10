using System;
using FMRTE_Framework.DataManagment;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;


namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for scout_generalPositions.xaml
    /// </summary>
    partial class scout_generalPositions : basePage
    {
        public scout_generalPositions()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // If this fails, the named controls may stay null, and a later load would then
                // fail inside its own catch.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate { System.Windows.MessageBox.Show(ex.Message, "Erreur", MessageBoxButton.OK, MessageBoxImage.Error); return null; }, null);
            }

        }

        /// <summary>
        /// Rates each general position for the object at ptr. The current value goes to
        /// usrCtrl_currentPos and the potential value to usrCtrl_potenPos, and both are also
        /// written to the matching text boxes.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                Player o;
                // An address of a loaded player-staff is read as a PlayerStaff, and any other address
                // as a plain Player.
                if (!(ObjectManager.Players.Find(p => p.MemoryAddress == ptr) is PlayerStaff))
                    o = new Player(ptr);
                else
                    o = new PlayerStaff(ptr);

                PlayerRating pr = null;
                // Scout data is set up on first use, before any rating is asked for.
                if (Scout.GeneralPositions == null)
                    Scout.InitScout();

                PlayerStatic p = new PlayerStatic(o);

                EnumPlayerGeneralPositions gk = EnumPlayerGeneralPositions.GK;
                pr = Scout.getGeneralPositionRating(ref p, gk);
                usrCtrl_currentPos.setGeneralPosition(gk, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(gk, pr.PotentialRating);
                // The .NET format string has no special meaning for "%", so the boxes show a
                // literal "%%" (62 becomes "62%%"). colorizeRatings strips that same "%%" before
                // parsing, so the two must stay in step.
                txtGK.Text = string.Format("{0}%%", pr.ActualRating); txtGKPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions sw = EnumPlayerGeneralPositions.SW;
                pr = Scout.getGeneralPositionRating(ref p, sw);
                usrCtrl_currentPos.setGeneralPosition(sw, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(sw, pr.PotentialRating);
                txtSW.Text = string.Format("{0}%%", pr.ActualRating); txtSWPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions cb = EnumPlayerGeneralPositions.CB;
                pr = Scout.getGeneralPositionRating(ref p, cb);
                usrCtrl_currentPos.setGeneralPosition(cb, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(cb, pr.PotentialRating);
                txtCB.Text = string.Format("{0}%%", pr.ActualRating); txtCBPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions fb = EnumPlayerGeneralPositions.FB;
                pr = Scout.getGeneralPositionRating(ref p, fb);
                usrCtrl_currentPos.setGeneralPosition(fb, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(fb, pr.PotentialRating);
                txtFB.Text = string.Format("{0}%%", pr.ActualRating); txtFBPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions wb = EnumPlayerGeneralPositions.WB;
                pr = Scout.getGeneralPositionRating(ref p, wb);
                usrCtrl_currentPos.setGeneralPosition(wb, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(wb, pr.PotentialRating);
                txtWB.Text = string.Format("{0}%%", pr.ActualRating); txtWBPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions dm = EnumPlayerGeneralPositions.DM;
                pr = Scout.getGeneralPositionRating(ref p, dm);
                usrCtrl_currentPos.setGeneralPosition(dm, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(dm, pr.PotentialRating);
                txtDM.Text = string.Format("{0}%%", pr.ActualRating); txtDMPot.Text = string.Format("{0}%%", pr.PotentialRating);


                EnumPlayerGeneralPositions m = EnumPlayerGeneralPositions.M;
                pr = Scout.getGeneralPositionRating(ref p, m);
                usrCtrl_currentPos.setGeneralPosition(m, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(m, pr.PotentialRating);
                txtM.Text = string.Format("{0}%%", pr.ActualRating); txtMPot.Text = string.Format("{0}%%", pr.PotentialRating);


                EnumPlayerGeneralPositions wm = EnumPlayerGeneralPositions.WM;
                pr = Scout.getGeneralPositionRating(ref p, wm);
                usrCtrl_currentPos.setGeneralPosition(wm, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(wm, pr.PotentialRating);
                txtWM.Text = string.Format("{0}%%", pr.ActualRating); txtWMPot.Text = string.Format("{0}%%", pr.PotentialRating);


                EnumPlayerGeneralPositions am = EnumPlayerGeneralPositions.AM;
                pr = Scout.getGeneralPositionRating(ref p, am);
                usrCtrl_currentPos.setGeneralPosition(am, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(am, pr.PotentialRating);
                txtAM.Text = string.Format("{0}%%", pr.ActualRating); txtAMPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions wg = EnumPlayerGeneralPositions.WG;
                pr = Scout.getGeneralPositionRating(ref p, wg);
                usrCtrl_currentPos.setGeneralPosition(wg, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(wg, pr.PotentialRating);
                // The WG rating fills the txtWing boxes.
                txtWing.Text = string.Format("{0}%%", pr.ActualRating); txtWingPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions fs = EnumPlayerGeneralPositions.FS;
                pr = Scout.getGeneralPositionRating(ref p, fs);
                usrCtrl_currentPos.setGeneralPosition(fs, pr.ActualRating); usrCtrl_potenPos.setGeneralPosition(fs, pr.PotentialRating);
                txtFS.Text = string.Format("{0}%%", pr.ActualRating); txtFSPot.Text = string.Format("{0}%%", pr.PotentialRating);

                EnumPlayerGeneralPositions ts = EnumPlayerGeneralPositions.TS;
                PlayerRating ts_rating = Scout.getGeneralPositionRating(ref p, ts);
                // At this point pr still holds the FS rating, so TS is marked on a diagram only
                // when it beats FS there. FS must therefore stay the call directly before TS. The
                // TS text boxes always show the TS values.
                if (ts_rating.ActualRating > pr.ActualRating)
                    usrCtrl_currentPos.setGeneralPosition(ts, ts_rating.ActualRating);

                if (ts_rating.PotentialRating > pr.PotentialRating)
                    usrCtrl_potenPos.setGeneralPosition(ts, ts_rating.PotentialRating);
                txtTS.Text = string.Format("{0}%%", ts_rating.ActualRating); txtTSPot.Text = string.Format("{0}%%", ts_rating.PotentialRating);
                p = null;
                // This must run after every text box is filled, because it reads the colour back
                // from the displayed text.
                colorizeRatings(grid1);
            }
            catch (Exception ex)
            {
                // Errors are queued on the dispatcher rather than rethrown, so a failed load
                // leaves the page partly filled instead of ending the caller.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate { System.Windows.MessageBox.Show(ex.Message, "Erreur", MessageBoxButton.OK, MessageBoxImage.Error); return null; }, null);
            }

        }

        private void colorizeRatings(Grid g)
        {
            try
            {
                foreach (UIElement item in g.Children)
                {
                    // Each rating row is a nested Grid, so recursion is needed to reach its
                    // TextBoxes. The Rectangle and the TextBlock labels match neither branch and
                    // are skipped.
                    if (item is Grid)
                        colorizeRatings(item as Grid);
                    else if (item is TextBox)
                    {
                        string txt = (item as TextBox).Text.Replace("%%", string.Empty);
                        // This throws on empty or non-numeric text, which means every TextBox
                        // inside the grid must already hold a rating. On a throw, the catch
                        // reports it, and boxes not yet reached keep their old colour.
                        double value = double.Parse(txt);


                        // Branches are tried in order and the first match wins. For example, 40
                        // gives VeryLow, 45 gives Low, 48 gives Normal, 67 gives Good, 74 gives
                        // VeryGood, and 75 or more gives Excellent.
                        if (value <= 40)
                            (item as TextBox).Foreground = mainFrm.Colors_Scout_VeryLowRating;
                        else if (value <= 45)
                            (item as TextBox).Foreground = mainFrm.Colors_Scout_LowRating;
                        else if (value <= 50)
                            (item as TextBox).Foreground = mainFrm.Colors_Scout_NormalRating;
                        else if (value < 68)
                            (item as TextBox).Foreground = mainFrm.Colors_Scout_GoodRating;
                        else if (value < 75)
                            (item as TextBox).Foreground = mainFrm.Colors_Scout_VeryGoodRating;
                        else
                            (item as TextBox).Foreground = mainFrm.Colors_Scout_ExcellentRating;

                    }
                }
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Windows.Threading.DispatcherOperationCallback)delegate { System.Windows.MessageBox.Show(ex.Message, "Erreur", MessageBoxButton.OK, MessageBoxImage.Error); return null; }, null);
            }
        }
    }
}
