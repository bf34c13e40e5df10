/*
 * Shows a club's player clauses in a list and lets the user edit the selected clause in one of
 * three groups: appearance money, player buy-back or sell-on. load builds the appearance-type
 * combo, binds the list and selects the first clause. The selection handler reads listClauses and
 * passes the index to showClause, which shows the matching group, fills its labels and binds its
 * text boxes to that clause. save reads the same clausesList at the list's current index and
 * passes the visible group to SaveFields.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI.Pages {

	/// <summary>
	/// Interaction logic for club_playersClauses.xaml
	/// </summary>
	internal partial class club_playersClauses : basePage {
		public club_playersClauses()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Club built from the pointer given to load; stays null until load runs.
		/// </summary>
		private FMRTE_Framework.GameObjects.Club currentC = null;
		/// <summary>
		/// Used as the list's ItemsSource, so positions here match listClauses indices; showClause
		/// and save both index it with SelectedIndex.
		/// </summary>
		System.Collections.Generic.List<FMRTE_Framework.GameObjects.PlayerClause> clausesList = null;

		/// <summary>
		/// Builds the combo before binding the list, because setting SelectedIndex raises
		/// SelectionChanged, and showClause then sets cmbAppType.SelectedValue. That needs the
		/// items to be present already. An empty or null clause list selects nothing, so every group
		/// stays collapsed.
		/// </summary>
		public override void load(int ptr) {
			currentC = new FMRTE_Framework.GameObjects.Club(ptr);
			fillCombo();
			clausesList = currentC.PlayersClauses;
			try {
				listClauses.ItemsSource = clausesList;
				grpAppearenceMoney.Visibility = Visibility.Collapsed;
				grpPlayerBuyBack.Visibility = Visibility.Collapsed;
				grpSellOnClause.Visibility = Visibility.Collapsed;
				if (clausesList != null && clausesList.Count > 0) {
					listClauses.SelectedIndex = 0;
				}
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// Clears the combo first so that calling load again does not add the items twice. Each
		/// item pairs an AppearenceType with its localized text. DisplayMemberPath shows the text.
		/// SelectedValuePath makes SelectedValue the enum itself, which showClause sets and save
		/// reads back.
		/// </summary>
		private void fillCombo() {
			cmbAppType.Items.Clear();
			cmbAppType.Items.Add(new System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.AppearenceType, string>(FMRTE_Framework.GameObjects.AppearenceType.AfterLeagueAppearences, mainFrm.getString("clsDesc.AfterLeagueAppearence")));
			cmbAppType.Items.Add(new System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.AppearenceType, string>(FMRTE_Framework.GameObjects.AppearenceType.International, mainFrm.getString("clsDesc.International")));
			cmbAppType.Items.Add(new System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.AppearenceType, string>(FMRTE_Framework.GameObjects.AppearenceType.MinimumLeagueGoals, mainFrm.getString("clsDesc.MinLeagueGoals")));
			cmbAppType.Items.Add(new System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.AppearenceType, string>(FMRTE_Framework.GameObjects.AppearenceType.PerLeagueAppearence, mainFrm.getString("clsDesc.PerLeagueAppearence")));
			cmbAppType.Items.Add(new System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.AppearenceType, string>(FMRTE_Framework.GameObjects.AppearenceType.Unknown, mainFrm.getString("app.CB.index.Unknown")));
			cmbAppType.DisplayMemberPath = "Value";
			cmbAppType.SelectedValuePath = "Key";
		}

		/// <summary>
		/// Acts only on the clause selected now. With no list or no selection it writes nothing and
		/// still returns the success message. The branch is chosen by the clause's ClauseType, so
		/// it matches the group that showClause made visible.
		/// </summary>
		public override string save() {
			if (clausesList != null) {
				int ind = listClauses.SelectedIndex;

				if (ind > -1) {
					FMRTE_Framework.GameObjects.ClauseType type = clausesList[ind].ClauseType;

					if (type == FMRTE_Framework.GameObjects.ClauseType.AppearenceMoney) {
						FMRTE_Framework.Converters.Common.SaveFields(0, grpAppearenceMoney);
						// Unboxes the combo's SelectedValue to the enum. This depends on
						// showClause having set the combo from this clause's AppearenceType.
						clausesList[ind].AppearenceType = (FMRTE_Framework.GameObjects.AppearenceType)(cmbAppType.SelectedValue);
					}
					else if (type == FMRTE_Framework.GameObjects.ClauseType.PlayerBuyBack) {
						FMRTE_Framework.Converters.Common.SaveFields(0, grpPlayerBuyBack);
					}
					else if (type == FMRTE_Framework.GameObjects.ClauseType.SellOnClause) {
						FMRTE_Framework.Converters.Common.SaveFields(0, grpSellOnClause);
					}
				}
			}

			return mainFrm.getString("saveMsg.SuccessMessage");
		}

		/// <summary>
		/// Index -1 means no selection, for example after ItemsSource is replaced, and is not
		/// forwarded.
		/// </summary>
		private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (listClauses.SelectedIndex != -1) {
				showClause(listClauses.SelectedIndex);
			}
		}

		/// <summary>
		/// Each handled type makes exactly one group visible, sets that group's currency symbol and
		/// club name, and binds its text boxes to the clause. Because UpdateSourceTrigger is
		/// Explicit, typed text does not reach the clause on its own. A clause type outside the
		/// three leaves the groups as they were.
		/// </summary>
		private void showClause(int index) {
			if (clausesList.Count > 0 && clausesList[index] != null) {
				FMRTE_Framework.GameObjects.ClauseType type = clausesList[index].ClauseType;

				if (type == FMRTE_Framework.GameObjects.ClauseType.AppearenceMoney) {
					grpAppearenceMoney.Visibility = Visibility.Visible;
					grpPlayerBuyBack.Visibility = Visibility.Collapsed;
					grpSellOnClause.Visibility = Visibility.Collapsed;

					lblCurrency1.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
					lblApp_Club.Content = clausesList[index].Club.Name;
					cmbAppType.SelectedValue = clausesList[index].AppearenceType;

					FMRTE_Framework.GameObjects.AppearenceType clauseApp = clausesList[index].AppearenceType;

					// Label wording follows the appearance type. AfterLeagueAppearences and
					// International share appearance labels, PerLeagueAppearence uses per-league
					// wording, and MinimumLeagueGoals switches both labels to goals.
					if (clauseApp == FMRTE_Framework.GameObjects.AppearenceType.AfterLeagueAppearences
						|| clauseApp == FMRTE_Framework.GameObjects.AppearenceType.International) {
						lblValueNeeded.Content = mainFrm.getString("msg.appearences");
						lblValueActual.Content = mainFrm.getString("msg.actualAppearences");
					}
					else if (clauseApp == FMRTE_Framework.GameObjects.AppearenceType.PerLeagueAppearence) {
						lblValueNeeded.Content = mainFrm.getString("msg.perLeagueAppearences");
						lblValueActual.Content = mainFrm.getString("msg.actualAppearences");
					}
					else if (clauseApp == FMRTE_Framework.GameObjects.AppearenceType.MinimumLeagueGoals) {
						lblValueNeeded.Content = mainFrm.getString("msg.leagueGoals");
						lblValueActual.Content = mainFrm.getString("msg.actualLeagueGoals");
					}
					else if (clauseApp == FMRTE_Framework.GameObjects.AppearenceType.Unknown) {
						lblValueNeeded.Content = mainFrm.getString("app.CB.index.Unknown");
						lblValueActual.Content = mainFrm.getString("app.CB.index.Unknown");
					}

					// Bindings are rebuilt on every call. Setting DataContext to the clause makes
					// the path "Value" resolve against that clause's property.
					txtApp_Value.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("Value") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
					txtApp_Value.DataContext = clausesList[index];

					txtApp_ValueNeeded.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("ValueNeeded") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
					txtApp_ValueNeeded.DataContext = clausesList[index];

					txtApp_ValueActual.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("ValueActual") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
					txtApp_ValueActual.DataContext = clausesList[index];
					// Returning here skips the buy-back and sell-on checks that follow.
					return;
				}

				if (type == FMRTE_Framework.GameObjects.ClauseType.PlayerBuyBack) {
					grpAppearenceMoney.Visibility = Visibility.Collapsed;
					grpPlayerBuyBack.Visibility = Visibility.Visible;
					grpSellOnClause.Visibility = Visibility.Collapsed;

					lblCurrency2.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
					lblBuyBack_Club.Content = clausesList[index].Club.Name;
					// The buy-back amount binds to the same Value property that appearance money
					// and sell-on use; only the group it sits in differs.
					txtBuyBackValue.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("Value") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
					txtBuyBackValue.DataContext = clausesList[index];
					return;
				}

				if (type == FMRTE_Framework.GameObjects.ClauseType.SellOnClause) {
					grpAppearenceMoney.Visibility = Visibility.Collapsed;
					grpPlayerBuyBack.Visibility = Visibility.Collapsed;
					grpSellOnClause.Visibility = Visibility.Visible;

					lblCurrency.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
					lblSellOn_Club.Content = clausesList[index].Club.Name;
					// A sell-on clause binds two fields: Percentage, and Value for the amount
					// shown next to lblCurrency.
					txtPercentage.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("Percentage") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
					txtPercentage.DataContext = clausesList[index];

					txtSignedFor.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("Value") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
					txtSignedFor.DataContext = clausesList[index];
					return;
				}
			}
		}

		/// <summary>
		/// Has no body, so picking another appearance type changes no labels; they update only when
		/// showClause runs again.
		/// </summary>
		private void cmbAppType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
		}
	}
}
