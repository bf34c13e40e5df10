/*
 * Swaps two players between their clubs from an editor page. load binds the page to the player at
 * a given pointer, resets any earlier selection and enables the swap group only when that player
 * has a contract. The search button opens a name-search dialog to choose the second player. save
 * then exchanges the two players' team addresses, puts each in the other's place in any squad list
 * that holds them (for both regular and loan clubs) and exchanges their contracts. The swapped
 * flag, reset by load, keeps a second save on the same pair from running again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for player_swap.xaml
    /// </summary>
    internal partial class player_swap : basePage
    {
        public player_swap()
        {
            InitializeComponent();
        }

        // current player
        Player currentP;
        // other player
        Player otherP;

        /// <summary>
        /// Set after a completed swap so that a repeated save only reports that the swap was
        /// already done.
        /// </summary>
        bool swapped;

        public override void load(int ptr)
        {
            // A pointer that matches an entry in the global staff-player list is wrapped as
            // PlayerStaff, otherwise as a plain Player.
            PlayerStaff staff = Globals.playerStaff.Find(p => p.MemoryAddress == ptr);
            if (staff != null)
                this.currentP = new PlayerStaff(ptr);
            else
                this.currentP = new Player(ptr);
            // Cleared on each load so that a selection or swap made for the previous player does
            // not carry over.
            swapped = false;
            otherP = null;
            try
            {
                bool hasContract = currentP.HasContract;
                if (hasContract)
                {
                    // If player has a contract
                    grpSwap.Header = mainFrm.getString("lvlt_playerswap");
                    grpSwap.IsEnabled = true;
                    txtSwapOriginal.Content = currentP.DisplayedName;
                    txtSwapFromOriginal.Content = currentP.Contract.Club.Name;
                    txtSwapWith.Content = mainFrm.getString("txt_selectPlayer");
                    txtSwapWithFrom.Content = String.Empty;
                }
                else
                {
                    // If player doesn't have a contract
                    grpSwap.IsEnabled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        public override string save()
        {
            string output;
            // With no second player chosen, nothing is changed and the prompt text is returned as
            // the result message.
            if (otherP == null)
                return mainFrm.getString("txt_selectPlayer");
            if (!swapped)
            {
                // Both addresses are read before either is written. Otherwise the second
                // assignment would copy the value that was just overwritten, leaving both players
                // with the same address.
                uint otherP_ptr=otherP.TeamAddress;
                uint currentP_ptr=currentP.TeamAddress;

                otherP.TeamAddress = currentP_ptr;
                currentP.TeamAddress = otherP_ptr;

                if (currentP.HasContract)
                {
                    // A positive result is used as the address of a squad whose entry for currentP
                    // is replaced by otherP; zero or less skips the step.
                    int swp_team = (int)currentP.Contract.Club.IsPlayerWithTeam(currentP);
                    if (swp_team > 0)
                    {   // Swap in team list
                        Team swp_today = new Team(swp_team);
                        swp_today.ReplacePlayer(currentP, otherP);
                    }
                }
                if (otherP.HasContract)
                {
                    int swp_team = (int)otherP.Contract.Club.IsPlayerWithTeam(otherP);
                    if (swp_team > 0)
                    {
                        Team swp_today = new Team(swp_team);
                        swp_today.ReplacePlayer(otherP, currentP);
                    }
                }
                // Loan clubs get the same squad replacement as the contract clubs above.
                if (currentP.HasLoanContract)
                {
                    int swp_team = (int)currentP.LoanContract.Club.IsPlayerWithTeam(currentP);
                    if (swp_team > 0)
                    {
                        Team swp_today = new Team(swp_team);
                        swp_today.ReplacePlayer(currentP, otherP);
                    }
                }
                if (otherP.HasLoanContract)
                {
                    int swp_team = (int)otherP.LoanContract.Club.IsPlayerWithTeam(otherP);
                    if (swp_team > 0)
                    {
                        Team swp_today = new Team(swp_team);
                        swp_today.ReplacePlayer(otherP, currentP);
                    }
                }
                
                // Contracts are exchanged only after the squad lookups, so each Contract.Club
                // above still refers to the player's original club.
                currentP.SwapContracts(otherP);
                swapped = true;
                output = mainFrm.getString("bbl_playerswapped");
            }
            else
            {
                output = mainFrm.getString("bbl_playerswapped_already");
            }
            return output;
        }

        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames srch = new wnd_searchNames();

                srch.lblTitle.Content = mainFrm.getString("lblt_searchPlayersTitle");
                srch.lblInfo.Content = mainFrm.getString("lbl_searchPlayersText");
                srch.searchType = wnd_searchNames.SearchType.Players;

                var result = srch.ShowDialog();
                if (result == true)
                {
                   // Only an int result is taken as the chosen player's pointer; any other
                   // returned value leaves the selection unchanged.
                   if (srch.returnObj is int)
                   {
                       otherP = new Player((int)srch.returnObj);
                       txtSwapWith.Content = otherP.DisplayedName;
                       // When the chosen player has no contract, the club label is left as it was.
                       if (otherP.HasContract)
                           txtSwapWithFrom.Content = otherP.Contract.Club.Name;
                   }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FirstName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }


        private void FirstName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }


    }
}
