namespace FMRTE_GUI.Pages
{
	using System;
	using System.Windows;
	using System.Windows.Baml2006;
	using System.Windows.Controls;

    using FMRTE_GUI.windows;
    using FMRTE_Framework;
    using FMRTE_Framework.Converters;
    using FMRTE_Framework.GameObjects;

    /// <summary>
    /// Interaction logic for player_retire.xaml
    /// </summary>
    public partial class player_retire : basePage
    {
        #region Functions
        Player currentP;
        Retire currentR;

        /// <summary>
        /// Initializes a new instance of the <see cref="player_retire"/> class.
        /// </summary>
        public player_retire()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Method used to load the content of the page
        /// </summary>
        /// <param name="ptr">
        /// Pointer to the Player
        /// </param>
        public override void load(int ptr)
        {
            this.currentP = new Player(ptr);
            try
            {
                // With no retire entry the group is hidden and currentR is cleared; the date and
                // label are left as they were.
                if (this.currentP.RetireDate == null)
                {
                    currentR = null;
                    grpLoan.Visibility = Visibility.Hidden;
                }
                else
                {
                    currentR = this.currentP.RetireDate;
                    grpLoan.Visibility = Visibility.Visible;

                    // The date is shown in the es-ES short format and save parses it with the same
                    // culture, so both must change together. For example, 5 March 2030 shows as
                    // "05/03/2030".
                    retireDate.Text = this.currentR.Date.Date.ToString("d", System.Globalization.CultureInfo.CreateSpecificCulture("es-ES"));
                    lblPlayer.Content = this.currentP.DisplayedName;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Method used for obtain a <see cref="string"/> to confirm that we want to save the changes
        /// </summary>
        /// <remarks>
        /// If this method is not overided a default message will be used
        /// </remarks>
        /// <returns></returns>
        public override string save()
        {
            Common.SaveFields(0, this);

            if (this.currentR == null)
            {
                return mainFrm.getString("/MainWindow/Attributes/RetireDates/SaveMessage/@Name");
            }

            DateTime d;
            // Parsing "05/03/2030" gives 5 March, not 3 May.
            if (DateTime.TryParse(retireDate.Text, System.Globalization.CultureInfo.CreateSpecificCulture("es-ES"), System.Globalization.DateTimeStyles.None, out d))
            {
                this.currentR.Date = d;
                // The entry is tied to currentP, which btnChangePlayer may have replaced, so
                // saving moves the date to the chosen player.
                this.currentR.PlayerSID = currentP.SID;
            }
            else
            {
                // Text that does not parse writes 1 January 1900 and PlayerSID -1 instead of
                // keeping the old values.
                this.currentR.Date = new DateTime(1900, 1, 1);
                this.currentR.PlayerSID = -1;
            }

            return mainFrm.getString("/MainWindow/Attributes/RetireDates/SaveMessage/@Name");
        }

        #region Events

        /// <summary>
        /// Handles the Click event of the btnChangePlayer control.
        /// </summary>
        /// <param name="sender">The <see cref="object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnChangePlayer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames nameSearch = new wnd_searchNames();
                //Change labels to better reflect search for player
                nameSearch.lblTitle.Content = mainFrm.getString("/MainWindow/Swap/SearchPlayer/@Name");
                nameSearch.lblInfo.Content = mainFrm.getString("/MainWindow/Swap/TypeNameOfPlayer/@Name");
                //Set search parameters
                nameSearch.searchType = wnd_searchNames.SearchType.Players;
                //Show dialog and return player pointer
                bool? dlgResult = nameSearch.ShowDialog();
                if (dlgResult == true)
                {
                    // Only an int result is used. Any other result leaves the current player as it
                    // was.
                    if (nameSearch.returnObj is int)
                    {
                        // Only the player and label change here. The retire entry and date text
                        // are untouched until save.
                        this.currentP = new Player((int)nameSearch.returnObj);
                        lblPlayer.Content = this.currentP.DisplayedName;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #endregion
    }
}
