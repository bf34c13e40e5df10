/*
 * Loads person A by memory address, lets the user pick person B through a search dialog, and swaps
 * their club and national-team posts through a StaffRules object. Every refresh runs the same
 * chain: the updatePersonInfo methods fill and show each side's groups, checkCompatibility picks
 * SwapTypeLeft and SwapTypeRight from the two contract lists and the Swap check boxes, and
 * validateSwap tests whether the roles to be exchanged match and sets the valid flag. The
 * staffSwap object, the valid and swapped flags and the group backgrounds are state shared by
 * these methods, so load must run before a B pick or a check box change. save acts only once valid
 * is true, runs the swap once per pairing, and reports failures in the notes box and in a modal
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using GarsaNia.Managers;
using GarsaNia;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using FMRTE_GUI.windows;



namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for staff_swap.xaml
    /// </summary>
    partial class staff_swap : basePage
    {
        /// <summary>
        /// Holds both chosen people and the two swap modes; load replaces it, so no choice survives
        /// loading a new person A.
        /// </summary>
        StaffRules staffSwap = null;
        /// <summary>
        /// Set as soon as save starts a swap, so later saves do nothing until a new B is picked or
        /// load runs again.
        /// </summary>
        private bool swapped = false;
        /// <summary>
        /// Result of the last validateSwap run; save throws while it is false, and load resets it
        /// so a freshly loaded page cannot be saved before a compatibility check has run.
        /// </summary>
        private bool valid = false;

        /// <summary>
        /// Backgrounds signal state: green for a chosen swap, red for a role mismatch, no selection
        /// or an error, yellow when the two people hold different numbers of contracts. An alpha of
        /// 155 out of 255 keeps each brush partly transparent, so the labels on top stay readable.
        /// </summary>
        System.Windows.Media.SolidColorBrush green = new SolidColorBrush(System.Windows.Media.Color.FromArgb(155, 53, 164, 53));
        System.Windows.Media.SolidColorBrush red = new SolidColorBrush(System.Windows.Media.Color.FromArgb(155, 176, 47, 47));
        System.Windows.Media.SolidColorBrush yellow = new SolidColorBrush(System.Windows.Media.Color.FromArgb(155, 170, 176, 47));

        public staff_swap()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the page for the person whose MemoryAddress equals ptr, found by scanning
        /// the loaded staff. The Swap boxes and B groups stay hidden until checkCompatibility
        /// shows them again, and valid starts false so save refuses to run before a check.
        /// </summary>
        public override void load(int ptr)
        {
            valid = false;

            // Clear out the text fields
           txtNotes.Text = string.Empty;
            grpNotes.Visibility = System.Windows.Visibility.Hidden;
            grpClubB.Visibility = System.Windows.Visibility.Hidden;
            chkSwapClub.Visibility = System.Windows.Visibility.Hidden;
            chkSwapNation.Visibility = System.Windows.Visibility.Hidden;
            grpNationalTeamB.Visibility = System.Windows.Visibility.Hidden;
            // A new rules object for each load drops the previous B and both swap modes along with
            // it.
            this.staffSwap = new StaffRules();
            this.swapped = false;
            this.staffSwap.StaffA = ObjectManager.NonPlayingStaff.Find((FMRTE_Framework.GameObjects.Staff st) => st.MemoryAddress == ptr);

            updatePersonInfo_A();

            // Nothing will be loaded in the B portion
            if (this.staffSwap.StaffB == null)
            {
                // clear out the person
                this.txtPersonNameB.Content = string.Empty;
            }
            else
            {
                // With a B present, its side is filled first, and then checkCompatibility colours
                // the pair and writes the notes.
                updatePersonInfo_B();
                checkCompatibility();
            }
        }

        /// <summary>
        /// Updates only the A side
        /// </summary>
        void updatePersonInfo_A()
        {
            // Reset background
            this.grpNationalTeamA.Background = null;
            // All four backgrounds are cleared here, B's included, because the colours describe
            // the pair and have to be recomputed by checkCompatibility after any change.
            this.grpNationalTeamB.Background = null;
            this.grpClubA.Background = null;
            this.grpClubB.Background = null;

            // Both groups start hidden and are shown only for the contracts A holds; their labels
            // are not cleared, so older text stays in them but out of sight.
            this.grpClubA.Visibility = System.Windows.Visibility.Hidden;
            this.grpNationalTeamA.Visibility = System.Windows.Visibility.Hidden;

            // A null StaffA, for example when no staff has the address given to load, leaves both
            // groups hidden and the name label unchanged.
            if (this.staffSwap.StaffA != null)
            {
                this.txtPersonNameA.Content = this.staffSwap.StaffA.DisplayedName;

                // Load national team details
                if (this.staffSwap.StaffA.HasNationalTeamContract)
                {
                    // HasNationalTeamContract guards the NationalTeam.Club dereference, and the
                    // role label shows NationalTeamJob as its text.
                    this.txtNationalTeamA.Content = this.staffSwap.StaffA.NationalTeam.Club.Name;
                    this.txtNationalTeamRoleA.Content = this.staffSwap.StaffA.NationalTeamJob;
                    this.grpNationalTeamA.Visibility = System.Windows.Visibility.Visible;
                }

                // Load club details
                if (this.staffSwap.StaffA.HasContract)
                {
                    // The club side follows the same pattern, reading Contract instead of the
                    // national-team data.
                    this.txtClubNameA.Content = this.staffSwap.StaffA.Contract.Club.Name;
                    this.txtClubRoleA.Content = this.staffSwap.StaffA.ContractJob;
                    this.grpClubA.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Updates only the B side
        /// </summary>
        void updatePersonInfo_B()
        {
            // Mirrors updatePersonInfo_A for B but leaves the backgrounds alone, and it clears the
            // name label first so a null StaffB shows a blank name.
            this.grpNationalTeamB.Visibility = System.Windows.Visibility.Hidden;
            this.grpClubB.Visibility = System.Windows.Visibility.Hidden;

            this.txtPersonNameB.Content = string.Empty;

            if (this.staffSwap.StaffB != null)
            {
                this.txtPersonNameB.Content = this.staffSwap.StaffB.DisplayedName;

                // Load national team details
                if (this.staffSwap.StaffB.HasNationalTeamContract)
                {
                    this.txtNationalTeamB.Content = this.staffSwap.StaffB.NationalTeam.Club.Name;
                    this.txtNationalTeamRoleB.Content = this.staffSwap.StaffB.NationalTeamJob;
                    this.grpNationalTeamB.Visibility = System.Windows.Visibility.Visible;
                }

                // Load club details
                if (this.staffSwap.StaffB.HasContract)
                {
                    // B's club group appears only when HasContract is true, the same flag
                    // checkCompatibility reads when choosing Club modes.
                    this.txtClubNameB.Content = this.staffSwap.StaffB.Contract.Club.Name;
                    this.txtClubRoleB.Content = this.staffSwap.StaffB.ContractJob;
                    this.grpClubB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// The markup wires this to both Checked and Unchecked on the two Swap boxes, so every
        /// toggle recomputes modes, colours and validity from scratch.
        /// </summary>
        private void chkItem_Changed(object sender, RoutedEventArgs e)
        {
            this.checkCompatibility();
        }

        /// <summary>
        /// Sets SwapTypeLeft for A and SwapTypeRight for B by comparing the sizes of their
        /// Contracts lists, colours the groups, writes the notes, then hands off to validateSwap.
        /// Equal counts above one let the Swap boxes decide; one contract each lets the held
        /// contract types decide; unequal counts give None to an empty side and Both to the other,
        /// or else pair a contract type both hold.
        /// </summary>
        private void checkCompatibility()
        {
            // Reset state
            this.staffSwap.SwapTypeLeft = SwapMode.None;
            // Both modes return to None and the boxes hide before any branch runs, so a path that
            // sets nothing, such as two empty lists, leaves the pair at None and None.
            this.staffSwap.SwapTypeRight = SwapMode.None;
            this.grpNotes.Visibility = System.Windows.Visibility.Hidden;
            this.chkSwapClub.Visibility = System.Windows.Visibility.Hidden;
            this.chkSwapNation.Visibility = System.Windows.Visibility.Hidden;

            // With either side missing nothing else runs and valid keeps its last value; save
            // still stops on its own null check.
            if (this.staffSwap.StaffA != null && this.staffSwap.StaffB != null)
            {
                // Special case when selecting the same staff member for swap
                if (this.staffSwap.StaffA.MemoryAddress == this.staffSwap.StaffB.MemoryAddress)
                {
                    this.staffSwap.StaffB = null;
                    updatePersonInfo_B();
                    this.txtNotes.Text = mainFrm.getString("staff_swap_same_person");
                    this.grpNotes.Visibility = System.Windows.Visibility.Visible;

                    return;
                }

                // reset the background
                this.grpNationalTeamA.Background = null;
                this.grpNationalTeamB.Background = null;
                this.grpClubA.Background = null;
                this.grpClubB.Background = null;

                // Get the lists 
                List<Contract> contractsA = this.staffSwap.StaffA.Contracts;
                List<Contract> contractsB = this.staffSwap.StaffB.Contracts;

                // They both have nation teams or clubs
                if (contractsA != null && contractsB != null && contractsA.Count == contractsB.Count)
                {
                    // Only this path shows the Swap boxes; IsChecked is a nullable bool, so each
                    // test compares with true or false explicitly.
                    if (contractsA.Count > 1)
                    {
                        // They both have club and national team contracts
                        this.chkSwapClub.Visibility = System.Windows.Visibility.Visible;
                        this.chkSwapNation.Visibility = System.Windows.Visibility.Visible;

                        if (this.chkSwapClub.IsChecked == true && this.chkSwapNation.IsChecked == false)
                        {
                            // just the club
                            this.grpClubA.Background = green;
                            this.grpClubB.Background = green;
                            this.staffSwap.SwapTypeLeft = SwapMode.Club;
                            this.staffSwap.SwapTypeRight = SwapMode.Club;

                            this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + ": Transferring "
                                + this.staffSwap.StaffA.ContractJob + " at " + this.staffSwap.StaffA.Contract.Club.Name
                                + " and " + this.staffSwap.StaffB.DisplayedName + ": Transferring "
                                + this.staffSwap.StaffB.ContractJob + " at " + this.staffSwap.StaffB.Contract.Club.Name
                                + ".";
                        }
                        else if (this.chkSwapNation.IsChecked == true && this.chkSwapClub.IsChecked == false)
                        {
                            // just the nation
                            this.grpNationalTeamA.Background = green;
                            this.grpNationalTeamB.Background = green;

                            this.staffSwap.SwapTypeLeft = SwapMode.NationalTeam;
                            this.staffSwap.SwapTypeRight = SwapMode.NationalTeam;

                            this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + ": Transferring "
                                + this.staffSwap.StaffA.NationalTeamJob + " at " + this.staffSwap.StaffA.NationalTeamContract.Club.Name
                                + " and " + this.staffSwap.StaffB.DisplayedName + ": Transferring "
                                + this.staffSwap.StaffB.NationalTeamJob + " at " + this.staffSwap.StaffB.NationalTeamContract.Club.Name
                                + ".";
                        }
                        else if (this.chkSwapNation.IsChecked == true && this.chkSwapClub.IsChecked == true)
                        {
                            // both
                            this.grpClubA.Background = green;
                            this.grpClubB.Background = green;
                            this.grpNationalTeamA.Background = green;
                            this.grpNationalTeamB.Background = green;

                            this.staffSwap.SwapTypeLeft = SwapMode.Both;
                            // Both against Both matches no branch in validateSwap, so no roles are
                            // compared and the swap counts as valid.
                            this.staffSwap.SwapTypeRight = SwapMode.Both;

                            this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + " Swapping with "
                                + this.staffSwap.StaffB.DisplayedName + ".";
                        }
                        else
                        {
                            // None chosen
                            this.grpClubA.Background = red;
                            this.grpClubB.Background = red;
                            this.grpNationalTeamA.Background = red;
                            this.grpNationalTeamB.Background = red;

                            // Both modes stay None here, so validateSwap replaces this note with
                            // the staff_swap_both_swap text and leaves valid true.
                            this.txtNotes.Text = mainFrm.getString("staff_swap_none_selected");
                        }

                    }
                    else if (contractsA.Count == 1)
                    {
                        // Only one contract to deal with; either a national team or a domestic team and only one of either, with both having a national team
                        this.grpNationalTeamA.Background = green;
                        this.grpNationalTeamB.Background = green;
                        this.grpClubA.Background = green;
                        this.grpClubB.Background = green;

                        // Each person holds exactly one contract here, and the four checks below
                        // choose which posts are exchanged. Example: A with only a club and B with
                        // only a national-team post gives Club on the left and NationalTeam on the
                        // right, and validateSwap then compares A's ContractJob with B's
                        // NationalTeamJob.
                        string roleLeft = string.Empty;
                        string roleRight = string.Empty;
                        string teamLeft = string.Empty;
                        string teamRight = string.Empty;

                        // The mixed club and national-team cases are tested before the same-type
                        // cases; if none matches, the four strings stay empty and both modes stay
                        // None.
                        if (this.staffSwap.StaffA.HasContract && this.staffSwap.StaffB.HasNationalTeamContract)
                        {
                            this.staffSwap.SwapTypeLeft = SwapMode.Club;
                            this.staffSwap.SwapTypeRight = SwapMode.NationalTeam;

                            teamLeft = this.staffSwap.StaffA.Contract.Club.Name;
                            teamRight = this.staffSwap.StaffB.NationalTeamContract.Club.Name;

                            roleLeft = this.staffSwap.StaffA.ContractJob;
                            roleRight = this.staffSwap.StaffB.NationalTeamJob;
                        }
                        else if (this.staffSwap.StaffB.HasContract && this.staffSwap.StaffA.HasNationalTeamContract)
                        {
                            this.staffSwap.SwapTypeLeft = SwapMode.NationalTeam;
                            this.staffSwap.SwapTypeRight = SwapMode.Club;

                            teamLeft = this.staffSwap.StaffA.NationalTeamContract.Club.Name;
                            teamRight = this.staffSwap.StaffB.Contract.Club.Name;

                            roleLeft = this.staffSwap.StaffA.NationalTeamJob;
                            roleRight = this.staffSwap.StaffB.ContractJob;

                        }
                        else if (this.staffSwap.StaffB.HasContract && this.staffSwap.StaffA.HasContract)
                        {
                            this.staffSwap.SwapTypeLeft = SwapMode.Club;
                            this.staffSwap.SwapTypeRight = SwapMode.Club;

                            teamLeft = this.staffSwap.StaffA.Contract.Club.Name;
                            teamRight = this.staffSwap.StaffB.Contract.Club.Name;

                            roleLeft = this.staffSwap.StaffA.ContractJob;
                            roleRight = this.staffSwap.StaffB.ContractJob;
                        }
                        else if(this.staffSwap.StaffB.HasNationalTeamContract && this.staffSwap.StaffA.HasNationalTeamContract)
                        {
                            this.staffSwap.SwapTypeLeft = SwapMode.NationalTeam;
                            this.staffSwap.SwapTypeRight = SwapMode.NationalTeam;

                            teamLeft = this.staffSwap.StaffA.NationalTeamContract.Club.Name;
                            teamRight = this.staffSwap.StaffB.NationalTeamContract.Club.Name;

                            roleLeft = this.staffSwap.StaffA.NationalTeamJob;
                            roleRight = this.staffSwap.StaffB.NationalTeamJob;
                        }

                        // The note is built from the four strings chosen above; validateSwap
                        // replaces it when the roles differ.
                        this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + ": Transferring "
                         + roleLeft + " at " + teamLeft
                         + " and " + this.staffSwap.StaffB.DisplayedName + ": Transferring "
                         + roleRight + " at " + teamRight
                         + ".";
                    }
                }
                else
                {
                    // Unequal counts reach this branch; yellow marks that the two people do not
                    // hold the same set of posts, and every case below overwrites the colours only
                    // through validateSwap.
                    this.grpNationalTeamA.Background = yellow;
                    this.grpNationalTeamB.Background = yellow;
                    this.grpClubA.Background = yellow;
                    this.grpClubB.Background = yellow;

                    // one contract
                    if (contractsA.Count == 0 && contractsB.Count > 1)
                    {
                        // The side with no contracts gets None and the other gets Both, which
                        // matches no branch in validateSwap, so valid stays true and the note
                        // describes A replacing B.
                        this.staffSwap.SwapTypeLeft = SwapMode.None;
                        this.staffSwap.SwapTypeRight = SwapMode.Both;

                        this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + " (without a domestic club) to replace "
                            + this.staffSwap.StaffB.DisplayedName + "." + Environment.NewLine
                            + "Replace " + this.staffSwap.StaffB.DisplayedName + "'s national team role.";
                    }
                    else if (contractsB.Count == 0 && contractsA.Count > 1)
                    {
                        this.staffSwap.SwapTypeLeft = SwapMode.Both;
                        this.staffSwap.SwapTypeRight = SwapMode.None;

                        this.txtNotes.Text = this.staffSwap.StaffB.DisplayedName + " (without a domestic club) to replace "
                            + this.staffSwap.StaffA.DisplayedName + "." + Environment.NewLine
                            + "Replace " + this.staffSwap.StaffA.DisplayedName + "'s national team role.";
                    }
                    else if (contractsA.Count == 0 && contractsB.Count == 1)
                    {
                        this.staffSwap.SwapTypeLeft = SwapMode.None;
                        this.staffSwap.SwapTypeRight = SwapMode.Both;

                        // With a single contract, B's club is named when it has one, otherwise its
                        // national-team post. Example: B with only a national-team job names that
                        // job and that team.
                        string role = (this.staffSwap.StaffB.HasContract) ? this.staffSwap.StaffB.ContractJob : this.staffSwap.StaffB.NationalTeamJob;
                        string team = (this.staffSwap.StaffB.HasContract) ? this.staffSwap.StaffB.Contract.Club.Name : this.staffSwap.StaffB.NationalTeamContract.Club.Name;


                        this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + " (without a domestic club) to replace "
                           + this.staffSwap.StaffB.DisplayedName + ": Transferring "
                           + role + " at " + team + ". Allow "
                           + this.staffSwap.StaffB.DisplayedName + " to fill the vacancy.";

                    }
                    else if (contractsB.Count == 0 && contractsA.Count == 1)
                    {
                        this.staffSwap.SwapTypeLeft = SwapMode.Both;
                        this.staffSwap.SwapTypeRight = SwapMode.None;

                        // The same choice for A, used when B holds no contracts.
                        string role = (this.staffSwap.StaffA.HasContract) ? this.staffSwap.StaffA.ContractJob : this.staffSwap.StaffA.NationalTeamJob;
                        string team = (this.staffSwap.StaffA.HasContract) ?  this.staffSwap.StaffA.Contract.Club.Name : this.staffSwap.StaffA.NationalTeamContract.Club.Name;

                        this.txtNotes.Text = this.staffSwap.StaffB.DisplayedName + " (without a domestic club) to replace "
                           + this.staffSwap.StaffA.DisplayedName + ": Transferring "
                            + role + " at " + team + ". Allow "
                           + this.staffSwap.StaffA.DisplayedName + " to fill the vacancy.";

                    }
                    else if (this.staffSwap.StaffA.HasContract && this.staffSwap.StaffB.HasContract)
                    {
                        // Remaining cases have unequal non-zero counts, for example A with two
                        // contracts and B with one; only a contract type both hold is paired, and
                        // validateSwap then requires matching roles.
                        this.staffSwap.SwapTypeLeft = SwapMode.Club;
                        this.staffSwap.SwapTypeRight = SwapMode.Club;

                        this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + ": Transferring "
                            + this.staffSwap.StaffA.ContractJob + " at " + this.staffSwap.StaffA.Contract.Club.Name
                            + " and " + this.staffSwap.StaffB.DisplayedName + ": Transferring "
                            + this.staffSwap.StaffB.ContractJob + " at " + this.staffSwap.StaffB.Contract.Club.Name;
                    }
                    else if (this.staffSwap.StaffB.HasNationalTeamContract && this.staffSwap.StaffA.HasNationalTeamContract)
                    {
                        // Reached when no shared club contract exists but both hold national-team
                        // posts.
                        this.staffSwap.SwapTypeLeft = SwapMode.NationalTeam;
                        this.staffSwap.SwapTypeRight = SwapMode.NationalTeam;

                        this.txtNotes.Text = this.staffSwap.StaffA.DisplayedName + ": Transferring "
                           + this.staffSwap.StaffA.NationalTeamJob + " at " + this.staffSwap.StaffA.NationalTeamContract.Club.Name
                           + " and " + this.staffSwap.StaffB.DisplayedName + ": Transferring "
                           + this.staffSwap.StaffB.NationalTeamJob + " at " + this.staffSwap.StaffB.NationalTeamContract.Club.Name;
                    }
                }

                // Runs after every pair that is not the same person, so valid always matches the
                // modes just chosen.
                this.validateSwap();
            }
        }

        /// <summary>
        /// Determines if a swap operation is valid; the default is to only allow a swap operation when the roles are the same or similar.
        /// </summary>
        private void validateSwap()
        {
            // Default is a valid swap
            this.valid = true;

            // Each mode pair is checked by comparing the role strings that would be exchanged, and
            // groups not involved lose their colour so only the affected pair stays highlighted.
            // Both, or None against Both, matches no branch, so valid stays true.
            if (this.staffSwap.SwapTypeLeft == SwapMode.Club && this.staffSwap.SwapTypeRight == SwapMode.Club)
            {
                // roles must be the same
                this.grpNationalTeamA.Background = null;
                this.grpNationalTeamB.Background = null;

                // The roles are strings, so != is an exact, case-sensitive comparison; any
                // difference in spelling or case marks the swap invalid.
                if (this.staffSwap.StaffA.ContractJob != this.staffSwap.StaffB.ContractJob)
                {
                    this.txtNotes.Text = mainFrm.getString("staff_swap_roles_to_fix");
                    this.grpClubA.Background = red;
                    this.grpClubB.Background = red;
                    this.valid = false;
                }
            }
            else if (this.staffSwap.SwapTypeLeft == SwapMode.NationalTeam && this.staffSwap.SwapTypeRight == SwapMode.NationalTeam)
            {
                // National team jobs
                this.grpClubA.Background = null;
                this.grpClubB.Background = null;

                if (this.staffSwap.StaffA.NationalTeamJob != this.staffSwap.StaffB.NationalTeamJob)
                {
                    this.txtNotes.Text = mainFrm.getString("staff_swap_roles_to_fix");
                    this.grpNationalTeamA.Background = red;
                    this.grpNationalTeamB.Background = red;
                    this.valid = false;
                }
            }
            else if (this.staffSwap.SwapTypeLeft == SwapMode.Club && this.staffSwap.SwapTypeRight == SwapMode.NationalTeam)
            {
                // Club on A against national team on B: A's club role must equal B's national-team
                // role, so only those two groups keep a colour.
                this.grpNationalTeamA.Background = null;
                this.grpClubB.Background = null;

                // Cross check here
                if (this.staffSwap.StaffA.ContractJob != this.staffSwap.StaffB.NationalTeamJob)
                {
                    this.txtNotes.Text = mainFrm.getString("staff_swap_roles_to_fix");
                    this.grpClubA.Background = red;
                    this.grpNationalTeamB.Background = red;
                    this.valid = false;
                }
            }
            else if (this.staffSwap.SwapTypeLeft == SwapMode.NationalTeam && this.staffSwap.SwapTypeRight == SwapMode.Club)
            {
                // Cross check here
                this.grpNationalTeamB.Background = null;
                // The mirror case compares B's club role with A's national-team role.
                this.grpClubA.Background = null;
                if (this.staffSwap.StaffB.ContractJob != this.staffSwap.StaffA.NationalTeamJob)
                {
                    this.txtNotes.Text = mainFrm.getString("staff_swap_roles_to_fix");
                    this.grpClubB.Background = red;
                    this.grpNationalTeamA.Background = red;
                    this.valid = false;
                }
            }
            else if (this.staffSwap.SwapTypeLeft == SwapMode.None && this.staffSwap.SwapTypeRight == SwapMode.None)
            {
                // No chosen mode still counts as valid here; this text replaces any note
                // checkCompatibility wrote.
                this.txtNotes.Text = mainFrm.getString("staff_swap_both_swap");
            }

            // The notes group appears only when some branch left text in the box.
            if (this.txtNotes.Text.Length > 0)
            {
                this.grpNotes.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Performs the swap once for the current pair and returns the success text, or reports the
        /// problem and returns an empty string. Checks run in order: valid must be true, then both
        /// people must be present.
        /// </summary>
        public override string save()
        {
            try
            {
                if (this.valid == false)
                {
                    throw new Exception(mainFrm.getString("staff_swap_fix_issues"));
                }

                if (this.swapped == false)
                {
                    if (this.staffSwap.StaffA == null || this.staffSwap.StaffB == null)
                    {
                        throw new Exception(mainFrm.getString("staff_swap_no_input"));
                    }

                    // The flag is set before Swap is called, so a Swap that throws or returns
                    // false still blocks further saves until a new B is chosen or load runs.
                    this.swapped = true;
                    // Swap's result controls the success note, the green colouring and the
                    // success text returned below.
                    bool done = this.staffSwap.Swap(this.staffSwap.StaffA, this.staffSwap.StaffB, this.staffSwap.SwapTypeLeft, this.staffSwap.SwapTypeRight);
                    if (done == true)
                    {
                        this.txtNotes.Text = mainFrm.getString("staff_swap_success");
                        this.grpClubA.Background = green;
                        this.grpClubB.Background = green;
                        this.grpNationalTeamA.Background = green;
                        this.grpNationalTeamB.Background = green;
                    }

                    // Both sides are reloaded so the labels show each person's posts as read after
                    // the exchange.
                    this.updatePersonInfo_A();
                    this.updatePersonInfo_B();

                    if (done == true)
                        return mainFrm.getString("staff_swap_success");
                }
            }
            catch (Exception ex)
            {
                string message = string.Empty;

                // SwapException kinds map to localized texts; any other kind leaves message empty,
                // so only the error code line is shown.
                if (ex is SwapException)
                {
                    switch (((SwapException)ex).ExceptionType)
                    {
                        case ExceptionKind.SETTINGS_NOT_LOADED:
                            message = mainFrm.getString("staff_swap_error_settings");
                            break;

                        case ExceptionKind.PARSE_ERROR:
                            message = mainFrm.getString("staff_swap_error_read");
                            break;

                        case ExceptionKind.STATE:
                            message = mainFrm.getString("staff_swap_roles_to_fix");
                            break;
                    }
                    // The code is appended for every SwapException, so the dialog shows it even
                    // when no text matched the kind.
                    message += Environment.NewLine + "Error Code: " + ((SwapException)ex).Code  + " :(";
                }
                else
                {
                    // Other exceptions, including the two thrown above for an invalid or
                    // incomplete pair, show their own message and are written to the error log.
                    message = ex.Message;
                    mainFrm.createErrorLog(ex);
                }

                this.grpClubA.Background = red;
                this.grpClubB.Background = red;
                this.grpNationalTeamA.Background = red;
                this.grpNationalTeamB.Background = red;

                this.txtNotes.Text = message;
                this.txtNotes.Visibility = Visibility.Visible;

                // The dialog shows only a confirm button, so it serves as an acknowledgement;
                // ShowDialog blocks until it is closed.
                wndShowWarning np = new wndShowWarning();
                np.SetTitle = "staff_swap_error";
                np.SetText = message;
                np.EnableCheckBox = false;
                np.EnableOKButton = true;
                np.EnableCancelButton = false;
                np.SetOKButtonText = "ok";
                np.ShowDialog();

            }

            // Reached after an error, when Swap returned false, or when the current pair was
            // already swapped.
            return string.Empty;
        }

        /// <summary>
        /// Opens a staff search and, when the user confirms with an integer key, looks B up by
        /// MemoryAddress and refreshes the whole page.
        /// </summary>
        private void btnChangeStaffB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames srch = new wnd_searchNames();
                srch.lblTitle.Content = mainFrm.getString("staff_swap_open_search");
                srch.lblInfo.Content = mainFrm.getString("staff_swap_open_search_prompt");
                srch.searchType = wnd_searchNames.SearchType.Staff;
                // ShowDialog returns a nullable bool, so == true also rejects a cancelled or
                // closed window, and the is int check guards the cast below.
                if (srch.ShowDialog() == true && srch.returnObj is int)
                {
                    // Pull from global
                    this.staffSwap.StaffB = ObjectManager.NonPlayingStaff.Find((FMRTE_Framework.GameObjects.Staff st) => st.MemoryAddress == (int)srch.returnObj);
                    // A new B starts a fresh pairing, which allows save to swap again.
                    this.swapped = false;

                    // Update the labels
                    this.updatePersonInfo_A();
                    // A is refreshed too because updatePersonInfo_A resets every group background
                    // before checkCompatibility colours them again.
                    this.updatePersonInfo_B();
                    this.checkCompatibility();
                }

                return;
            }
            catch (Exception ex)
            {
                // Any failure while searching or refreshing goes to a plain message box rather
                // than to the page notes.
                MessageBox.Show(ex.Message);
            }
        }

        private void FirstName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {}

        private void FirstName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {}
    }
}
