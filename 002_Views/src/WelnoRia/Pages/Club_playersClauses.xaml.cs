/*
 * Shows and edits one club's player contract clauses on a page. load wraps the given pointer in a
 * Club, fills the appearance-type combo and lists the club's PlayersClauses in listClauses.
 * Selecting a clause passes its index to showClause, which makes one of three groups visible
 * (appearance money, buy-back, sell-on) and binds that group's text boxes to the clause. save uses
 * the same selected index to decide which group to hand to Common.SaveFields. Both methods
 * therefore rely on clausesList and listClauses staying in the order set by the last load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using System.Collections.Generic;
using FMRTE_Framework.Converters;
using System.Windows.Data;
using System.Windows.Controls.Primitives;


namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for club_playersClauses.xaml
    /// </summary>
    public partial class club_playersClauses : basePage
    {
        /// <summary>
        /// Club built from the pointer given to load; it is replaced on every load.
        /// </summary>
        Club currentC;
        /// <summary>
        /// Read once per load; showClause and save both index into it with
        /// listClauses.SelectedIndex, so its order must match the list's items.
        /// </summary>
        List<PlayerClause> clausesList;

        public club_playersClauses()
        {
            InitializeComponent();
            // All three clause groups start hidden, so nothing shows until a clause is selected.
            grpAppearenceMoney.Visibility = System.Windows.Visibility.Collapsed;
            grpPlayerBuyBack.Visibility = System.Windows.Visibility.Collapsed;
            grpSellOnClause.Visibility = System.Windows.Visibility.Collapsed;
        }


        public override void load(int ptr)
        {
            currentC = new Club(ptr);
            // The combo is filled before any clause can be shown, because showClause sets
            // cmbAppType.SelectedValue and needs entries with matching keys to exist.
            fillCombo();
            clausesList = currentC.PlayersClauses;

            try
            {
                listClauses.ItemsSource = clausesList;
                // The groups are collapsed again so a clause from a previously loaded club does
                // not stay visible when the new list is empty or null.
                grpAppearenceMoney.Visibility = System.Windows.Visibility.Collapsed;
                grpPlayerBuyBack.Visibility = System.Windows.Visibility.Collapsed;
                grpSellOnClause.Visibility = System.Windows.Visibility.Collapsed;

                if (clausesList != null)
                    if (clausesList.Count > 0)
                    {
                        // Setting SelectedIndex raises SelectionChanged, which is how a clause
                        // reaches showClause; an empty or null list leaves every group hidden.
                        listClauses.SelectedIndex = 0;
                    }
            }
            catch (Exception)
            {
            }
        }

        private void fillCombo()
        {
            // Clearing first stops repeated load calls from adding the five entries twice.
            cmbAppType.Items.Clear();
            // Each entry pairs an AppearenceType with its localized text from mainFrm.getString.
            cmbAppType.Items.Add(new KeyValuePair<AppearenceType, string>(AppearenceType.AfterLeagueAppearences,
                mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Type/AfterLeagueAppearances/@Name")));

            cmbAppType.Items.Add(new KeyValuePair<AppearenceType, string>(AppearenceType.International,
                mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Type/AfterInternationalAppearances/@Name")));

            cmbAppType.Items.Add(new KeyValuePair<AppearenceType, string>(AppearenceType.MinimumLeagueGoals,
                mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Type/MinimumLeagueGoals/@Name")));

            cmbAppType.Items.Add(new KeyValuePair<AppearenceType, string>(AppearenceType.PerLeagueAppearence,
                mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Type/PerLeagueAppearances/@Name")));

            cmbAppType.Items.Add(new KeyValuePair<AppearenceType, string>(AppearenceType.Unknown,
                mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Type/Unknown/@Name")));

            // The combo shows the text (Value) while SelectedValue works with the enum (Key), so
            // showClause can assign a clause's AppearenceType directly.
            cmbAppType.DisplayMemberPath = "Value";
            cmbAppType.SelectedValuePath = "Key";
        }

        public override string save()
        {
            // Only the group that belongs to the selected clause's type is passed to
            // Common.SaveFields. The localized save message is returned in every case, including a
            // null list or no selection.
            if (clausesList != null)
            {
                int ptr = listClauses.SelectedIndex;

                if (ptr > -1)
                {
                    // Index -1 is excluded above, so this reads the clause that listClauses
                    // currently shows as selected.
                    ClauseType cType = clausesList[ptr].Type;

                    if (cType == ClauseType.AppearenceMoney)
                    {
                        Common.SaveFields(0, grpAppearenceMoney);
                    }
                    else if (cType == ClauseType.PlayerBuyBack)
                    {
                        Common.SaveFields(0, grpPlayerBuyBack);
                    }
                    else if(cType == ClauseType.SellOnClause)
                    {
                        Common.SaveFields(0, grpSellOnClause);
                    }
                    
                }
                

            }

            return mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/SaveMessage/@Name");

        }

        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, and that case is skipped so
            // showClause never indexes with -1.
            if (listClauses.SelectedIndex != -1)
            {
                showClause(listClauses.SelectedIndex);
            }
        }

        /// <summary>
        /// Callers pass listClauses.SelectedIndex. A null entry is skipped, and a Type other than
        /// the three handled ones leaves the groups' visibility as it was.
        /// </summary>
        private void showClause(int index)
        {
            if (clausesList.Count > 0 && (clausesList[index]) != null)
            {
                ClauseType clauseType = clausesList[index].Type;

                if (clauseType == ClauseType.AppearenceMoney)
                {
                    grpAppearenceMoney.Visibility = System.Windows.Visibility.Visible;
                    grpPlayerBuyBack.Visibility = System.Windows.Visibility.Collapsed;
                    grpSellOnClause.Visibility = System.Windows.Visibility.Collapsed;

                    // The currency symbol and club name are set on every display because the same
                    // labels are reused for each clause.
                    lblCurrency1.Content = Common.GetCurrentCurrencySymb();
                    lblApp_Club.Content = clausesList[index].Club.Name;
                    // Because SelectedValuePath is Key, this selects the combo entry whose
                    // AppearenceType matches the clause's.
                    cmbAppType.SelectedValue = clausesList[index].AppearenceType;

                    // The two labels are reworded by type. Both threshold types read
                    // needed/appearances, per-appearance reads total/appearances, goals read
                    // needed/already scored, and Unknown puts the unknown text in both.
                    switch (clausesList[index].AppearenceType)
                    {
                        case AppearenceType.AfterLeagueAppearences:
                        case AppearenceType.International:
                            lblValueNeeded.Content = mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/AppearencesNeeded/@Name");
                            lblValueActual.Content = mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Appearences/@Name");
                            break;
                        case (AppearenceType.PerLeagueAppearence):
                            lblValueNeeded.Content =  mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/AppearencesTotal/@Name");
                            lblValueActual.Content =  mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Appearences/@Name");
                            break;
                        case (AppearenceType.MinimumLeagueGoals):
                            lblValueNeeded.Content =  mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/GoalsNeeded/@Name");
                            lblValueActual.Content =  mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/GoalsAlreadyScored/@Name");
                            break;
                        case AppearenceType.Unknown:
                            lblValueNeeded.Content =  mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Type/Unknown/@Name");
                            lblValueActual.Content =  mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/AppearenceMoney/Type/Unknown/@Name");
                            break;
                    }

                    // With an Explicit trigger, WPF writes the text back to the clause only when
                    // UpdateSource is called on the binding, so typing alone does not change the
                    // clause. A fresh binding is set on each display, and the DataContext then
                    // points it at the selected clause.
                    txtApp_Value.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtApp_Value.DataContext = clausesList[index];


                    // NeededValue and ActualValue are the two amounts whose meaning the labels
                    // above describe for the current appearance type.
                    txtApp_ValueNeeded.SetBinding(TextBox.TextProperty, new Binding("NeededValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtApp_ValueNeeded.DataContext = clausesList[index];
                    txtApp_ValueActual.SetBinding(TextBox.TextProperty, new Binding("ActualValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtApp_ValueActual.DataContext = clausesList[index];

                    


                }
                else if (clauseType == ClauseType.PlayerBuyBack)
                {

                    grpAppearenceMoney.Visibility = System.Windows.Visibility.Collapsed;
                    grpPlayerBuyBack.Visibility = System.Windows.Visibility.Visible;
                    grpSellOnClause.Visibility = System.Windows.Visibility.Collapsed;

                    lblCurrency2.Content = Common.GetCurrentCurrencySymb();
                    lblBuyBack_Club.Content = clausesList[index].Club.Name;
                    // The buy-back amount is the clause's Value, bound the same explicit way as in
                    // the appearance group.
                    txtBuyBackValue.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtBuyBackValue.DataContext = clausesList[index];
                }
                else if (clauseType == ClauseType.SellOnClause)
                {

                    grpAppearenceMoney.Visibility = System.Windows.Visibility.Collapsed;
                    grpPlayerBuyBack.Visibility = System.Windows.Visibility.Collapsed;
                    grpSellOnClause.Visibility = System.Windows.Visibility.Visible;

                    lblCurrency.Content = Common.GetCurrentCurrencySymb();
                    lblSellOn_Club.Content = clausesList[index].Club.Name;

                    // Percentage and Value use the same explicit binding; txtSignedFor shows the
                    // clause's Value.
                    txtPercentage.SetBinding(TextBox.TextProperty, new Binding("Percentage") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtPercentage.DataContext = clausesList[index];
                    txtSignedFor.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtSignedFor.DataContext = clausesList[index];
                }
            }
        }

        private void cmbAppType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

    }
}
