/*
 * Shows and edits a person's retirement record. load builds the person from a pointer, keeps their
 * retirement record, and shows its date as day/month/year in British culture along with the name.
 * The player search can replace the person before save. save then writes the parsed date and that
 * person's row number into the same record, so load must run first.
 */
using System;
using System.Linq;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for person_retire.xaml
    /// </summary>
    internal partial class person_retire : FMRTE_GUI.Pages.basePage
    {
        public person_retire()
        {
            InitializeComponent();
        }

        Person currentP;
        /// <summary>
        /// Stays null when the loaded person has no retirement record, which tells save to skip the
        /// date.
        /// </summary>
        Retire currentR;

        public override void load(int ptr)
        {
            currentP = new Person(ptr);
            // A person without a retirement record keeps no record of the person loaded before.
            currentR = null;

            try
            {
                if (currentP.RetireDate != null)
                {
                    grpLoan.Visibility = Visibility.Visible;

                    currentR = currentP.RetireDate;
                    // The time of day is dropped and the date is shown as two-digit day and month
                    // with a four-digit year, the same culture save parses with.
                    retireDate.Text = currentR.Date.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-GB"));
                    lblPlayer.Content = currentP.DisplayedName;
                }
                else
                    grpLoan.Visibility = Visibility.Hidden;
            }
            catch (Exception)
            {
            }
        }

        public override string save()
        {
            // Runs before the null check, so the page's other fields are saved even when there is
            // no retirement record.
            FMRTE_Framework.Converters.Common.SaveFields(0, this);
            // With no retirement record there is no date to save.
            if (currentR == null)
                return mainFrm.getString("person_retire_saved");

            DateTime outDate;
            if (DateTime.TryParse(retireDate.Text, System.Globalization.CultureInfo.CreateSpecificCulture("en-GB"), System.Globalization.DateTimeStyles.None, out outDate))
            {
                currentR.Date = outDate;
                // After a player change, this moves the record to the newly chosen player.
                currentR.PlayerSID = currentP.ItemRowNumber;
            }
            else
            {
                //Remove the player from being retiring
                currentP.IsRetiring = false;

                // Text that fails to parse, including an empty box, sets both dates to 1 January
                // 1900 and the player to -1.
                currentR.Date = new DateTime(1900, 1, 1);
                currentR.StartDate = new DateTime(1900, 1, 1);
                currentR.PlayerSID = -1;
            }

            return mainFrm.getString("person_retire_saved");
        }

        private void btnChangePlayer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FMRTE_GUI.windows.wnd_searchNames d = new windows.wnd_searchNames();
                d.lblTitle.Content = mainFrm.getString("person_retire_changePlayer");
                d.lblInfo.Content = mainFrm.getString("person_retire_changePlayerInfo");
                d.searchType = windows.wnd_searchNames.SearchType.Players;

                if (d.ShowDialog() == true && d.returnObj is int)
                {
                    // Only the person is replaced. currentR still points to the record loaded
                    // earlier.
                    currentP = new Player((int)d.returnObj);
                    lblPlayer.Content = currentP.DisplayedName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);                
            }
        }
    }
}
