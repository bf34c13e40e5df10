/*
 * Shows and edits one player's contract and any loan contract on a WPF page. load finds the player
 * by memory address, fills the combo boxes, copies dates, squad number and statuses into controls,
 * binds the money and happiness boxes, and builds one child control per unhappiness motive, clause
 * and bonus. save writes the parsed text boxes and combo selections back to that same player, then
 * has each child control save itself. The player kept in currentP is shared by every method, so
 * load must run before save or any button handler.
 */
namespace FMRTE_GUI.Pages
{
	using System;
	using FMRTE_Framework.DataManagment;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using FMRTE_GUI.UserControls;
	using FMRTE_Framework.GameObjects;
	using FMRTE_Framework.Converters;
	using System.Windows.Media.Effects;
	using System.Windows.Threading;
	using System.Globalization;

	/// <summary>
	/// Interaction logic for player_contract.xaml
	/// </summary>
	internal partial class player_contract : basePage {
		public player_contract()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Set by load and read by save and the button handlers; null until load runs or if no
		/// player matches the address.
		/// </summary>
		private Player currentP;
		
		public override void load(int ptr) {
			Player p;
			DateTime date;
			
			// Runs first so the combo boxes hold their keyed items before SelectedValue is set
			// further down.
			fillCombos();
			
			// The first lookup keeps the match only if it is a PlayerStaff; if it is not, the
			// second lookup takes it as a plain Player. If no player has this address, currentP
			// stays null and the first member access throws, which the catch below shows in a
			// message box.
			currentP = p = ObjectManager.Players.Find(x => x.MemoryAddress == ptr) as PlayerStaff;
			
			if (p == null)
				currentP = ObjectManager.Players.Find(x => x.MemoryAddress == ptr);

			try {
				if (currentP.HasContract) {
					grpContract.Header = mainFrm.getString("k104") + " at " + currentP.Contract.Club.Name + ")";
					
					grpContract.IsEnabled = true;
					
					date = currentP.Contract.ContractStarted;
					// Dates are written day first with the en-GB culture, the same format save
					// uses to parse them back.
					dateStarted.Text = date.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
					date = currentP.Contract.ContractExpiryDate;
					dateExpires.Text = date.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
					date = currentP.JoinedClubDate;
					dateJoined.Text = date.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
					
					sbyte sqNumber;
					
					// Only numbers above -2 are written to the box; for lower numbers the box is
					// cleared.
					if ((sqNumber = currentP.Number) > -2) {
						txtSquadNumber.Text = "" + sqNumber;
					} else {
						txtSquadNumber.Text = "";
					}
					
					lblContractWagesSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(true);
					lblContractAskingValueSymb.Content = lblContractValueSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
					txtContractWages.DataContext = currentP.Contract;
					// An Explicit trigger means typed text reaches Wage only when UpdateSource is
					// called on this binding; nothing in this page calls it directly.
					txtContractWages.SetBinding(TextBox.TextProperty, new Binding("Wage") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
					
					txtContractAskingValue.DataContext = currentP;
					txtContractAskingValue.SetBinding(TextBox.TextProperty, new Binding("AskValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
					
					txtContractValue.DataContext = currentP;
					txtContractValue.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
					
					// Selection matches by key, so the value must be boxed as the same type as the
					// item keys (byte here, TeamStatus on the next line).
					cmbContractType.SelectedValue = currentP.Contract.ContractType;
					cmbTeamStatus.SelectedValue = currentP.Contract.TeamStatus;
					
					TransferStatus transfSt = currentP.Contract.TransferStatus;
					// The loan and transfer parts are cast to int because those combo keys are
					// int; a boxed enum would not equal any key.
					cmbLoanStatus.SelectedValue = (int)transfSt.Loan;
					cmbTransferStatus.SelectedValue = (int)transfSt.Transfer;
					
					txtHappines.DataContext = currentP.Contract;
					txtHappines.SetBinding(TextBox.TextProperty, new Binding("Happiness") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
					
					stackUnhappy.Children.Clear();
					
					if (currentP.Contract.NumberOfUnhappinessMotives > 0 && currentP.Contract.Unhappiness != null) {
						foreach (PlayerUnhappiness p1 in currentP.Contract.Unhappiness) {
							if (p1 != null) {
								// Each child control gets its model object before load is called,
								// so load can read from it.
								userUnhappiness ucUnhappiness = new userUnhappiness();
								ucUnhappiness.unhappiness = p1;
								
								stackUnhappy.Children.Add(ucUnhappiness);
								ucUnhappiness.Visibility = Visibility.Visible;
								ucUnhappiness.load();
							}
						}
					}
					
					clausulesStack.Children.Clear();
					
					btnNewClausule.Visibility = currentP.Contract.NumberOfClausules < currentP.Contract.MaxClausules ? Visibility.Visible : Visibility.Collapsed;
					
					if (currentP.Contract.NumberOfClausules > 0 && currentP.Contract.Clausules != null) {
						// The New clause button is shown while the count is below MaxClausules.
						if (currentP.Contract.NumberOfClausules < currentP.Contract.MaxClausules) {
							btnNewClausule.Visibility = Visibility.Visible;
						}
						foreach (Clausule c in currentP.Contract.Clausules) {
							if (c != null) {
								userClausule ucClausule = new userClausule();
								ucClausule.clausule = c;
								
								clausulesStack.Children.Add(ucClausule);
								ucClausule.Visibility = Visibility.Visible;
								ucClausule.load();
							}
						}
					}
					
					bonusStack.Children.Clear();
					
					if (currentP.Contract.NumberOfBonus > 0 && currentP.Contract.Bonus != null) {
						foreach (Bonus b in currentP.Contract.Bonus) {
							if (b != null) {
								userContractBonus ucBonus = new userContractBonus();
								ucBonus.bonus = b;
								
								bonusStack.Children.Add(ucBonus);
								ucBonus.Visibility = Visibility.Visible;
								ucBonus.load();
							}
						}
					}
				} else
					grpContract.IsEnabled = false;
				
				if (currentP.HasLoanContract) {
					grpLoan.Visibility = Visibility.Visible;
					grpLoan.Header = mainFrm.getString("k104") + " at " + currentP.LoanContract.Club.Name + ")";
					
					date = currentP.LoanContract.ContractStarted;
					loanStarted.Text = date.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
					date = currentP.LoanContract.ContractExpiryDate;
					loanExpires.Text = date.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
					
					lblLoanWagesSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(true);
					lblAgreedPriceSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
					txtLoanAgreedPrice.DataContext = currentP.LoanContract;
					txtLoanAgreedPrice.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
					
					txtLoanWages.DataContext = currentP.LoanContract;
					txtLoanWages.SetBinding(TextBox.TextProperty, new Binding("Wage") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
					
					// The loan's source club is the club of the main contract, not of the loan
					// contract.
					txtLoanFrom.Text = currentP.Contract.Club.Name;
				} else
					grpLoan.Visibility = Visibility.Collapsed;
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Returns the localized success text, or an empty string if any step throws.
		/// </summary>
		public override string save() {
			string outMsg;

			try {
				// Called before any field below is written.
				Common.SaveFields(0, this);
				DateTime date;

				if (currentP.HasContract) {
					sbyte sqNumber;

					// Text that does not parse as an sbyte, such as an empty box or "200" (above
					// 127), leaves Number unchanged.
					if (sbyte.TryParse(txtSquadNumber.Text, out sqNumber) && sqNumber != currentP.Number)
						currentP.Number = sqNumber;
					
					// A date that does not parse in day/month/year form is skipped, leaving the
					// stored date as it was.
					if (DateTime.TryParse(dateStarted.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out date))
						currentP.Contract.ContractStarted = date;
					
					if (DateTime.TryParse(dateExpires.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out date))
						currentP.Contract.ContractExpiryDate = date;
					
					if (DateTime.TryParse(dateJoined.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out date))
						currentP.JoinedClubDate = date;
					
					// The child controls write their own models; the loop relies on every child in
					// each stack being of the listed control type.
					foreach (userUnhappiness ucUnhappiness in stackUnhappy.Children) {
						if (ucUnhappiness != null) {
							ucUnhappiness.save();
						}
					}
					
					foreach (userClausule ucClausule in clausulesStack.Children) {
						if (ucClausule != null) {
							ucClausule.save();
						}
					}
					
					foreach (userContractBonus ucBonus in bonusStack.Children) {
						if (ucBonus != null) {
							ucBonus.save();
						}
					}
				}
				
				if (currentP.HasLoanContract) {
					if (DateTime.TryParse(loanStarted.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out date))
						currentP.LoanContract.ContractStarted = date;
					
					if (DateTime.TryParse(loanExpires.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out date))
						currentP.LoanContract.ContractExpiryDate = date;
				}
				
				// Team status, transfer status and contract type are written after the contract
				// and loan blocks, each only when its combo has a selection.
				if (cmbTeamStatus.SelectedValue != null)
					currentP.Contract.TeamStatus = (TeamStatus)cmbTeamStatus.SelectedValue;
				
				// Both parts are needed because a new TransferStatus is built from scratch; if
				// either combo has no selection, neither part is written.
				if (cmbLoanStatus.SelectedValue != null && cmbTransferStatus.SelectedValue != null) {
					TransferStatus transfSt = new TransferStatus();
					transfSt.Loan = (TransfStatus)cmbLoanStatus.SelectedValue;
					transfSt.Transfer = (TransfStatus)cmbTransferStatus.SelectedValue;
					currentP.Contract.TransferStatus = transfSt;
				}
				
				if (cmbContractType.SelectedValue != null)
					currentP.Contract.ContractType = (byte)cmbContractType.SelectedValue;
				
				outMsg = mainFrm.getString("k153");
			} catch (Exception ex) {
				// The error box is queued on the dispatcher rather than shown here, so save
				// returns at once after logging.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate {
					                                                                                                       MessageBox.Show("Save error", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
					                                                                                                       return null;
				                                                                                                       }), null);
				mainFrm.createErrorLog(ex);
				
				outMsg = String.Empty;
			}
			
			return outMsg;
		}

		private void fillCombos() {
			// Each list is cleared before filling, so calling load again does not duplicate items.
			cmbContractType.Items.Clear();
			cmbContractType.Items.Add(new KeyValuePair<byte, string>(6, mainFrm.getString("k86")));
			cmbContractType.Items.Add(new KeyValuePair<byte, string>(3, mainFrm.getString("k85")));
			cmbContractType.Items.Add(new KeyValuePair<byte, string>(0, mainFrm.getString("k87")));
			cmbContractType.Items.Add(new KeyValuePair<byte, string>(1, mainFrm.getString("k88")));
			cmbContractType.Items.Add(new KeyValuePair<byte, string>(2, mainFrm.getString("k89")));

			// Items show their text through Value, while SelectedValue reads and writes the Key,
			// which is what load and save exchange with the contract.
			cmbContractType.DisplayMemberPath = "Value";
			cmbContractType.SelectedValuePath = "Key";

			cmbTeamStatus.Items.Clear();
			cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Indispensable, mainFrm.getString("k90")));
			cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.FirstTeam, mainFrm.getString("k91")));
			cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.SquadRotation, mainFrm.getString("k92")));
			cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Backup, mainFrm.getString("k93")));
			cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.HotProspect, mainFrm.getString("k94")));
			cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.DecentYoung, mainFrm.getString("k95")));
			cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.NotNeeded, mainFrm.getString("k96")));

			cmbTeamStatus.DisplayMemberPath = "Value";
			cmbTeamStatus.SelectedValuePath = "Key";

			cmbTransferStatus.Items.Clear();
			// These keys are the values stored for the transfer part of TransferStatus; the loan
			// list below uses its own set of keys.
			cmbTransferStatus.Items.Add(new KeyValuePair<int, string>(1, mainFrm.getString("k83")));
			cmbTransferStatus.Items.Add(new KeyValuePair<int, string>(4, mainFrm.getString("k80")));
			cmbTransferStatus.Items.Add(new KeyValuePair<int, string>(8, mainFrm.getString("k79")));
			cmbTransferStatus.Items.Add(new KeyValuePair<int, string>(16, mainFrm.getString("k78")));
			cmbTransferStatus.DisplayMemberPath = "Value";
			cmbTransferStatus.SelectedValuePath = "Key";

			cmbLoanStatus.Items.Clear();
			cmbLoanStatus.Items.Add(new KeyValuePair<int, string>(0, mainFrm.getString("k80")));
			cmbLoanStatus.Items.Add(new KeyValuePair<int, string>(2, mainFrm.getString("k83")));
			cmbLoanStatus.Items.Add(new KeyValuePair<int, string>(64, mainFrm.getString("k81")));

			cmbLoanStatus.DisplayMemberPath = "Value";
			cmbLoanStatus.SelectedValuePath = "Key";
		}

		private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e) {
		}

		private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e) {
		}

		private void btnSelectAll_Click(object sender, RoutedEventArgs e) {
		}

		/// <summary>
		/// Sets the end date box of every unhappiness control to the in-game date.
		/// </summary>
		private void btnClear_Click(object sender, RoutedEventArgs e) {
			userUnhappiness ucUnhappiness;

			foreach (object obj in stackUnhappy.Children) {
				if ((ucUnhappiness = obj as userUnhappiness) != null)
					ucUnhappiness.enddate.Text = Global.IngameDate.ToShortDateString().Replace('-', '/');
			}
		}

		private void btnNewClausule_Click(object sender, RoutedEventArgs e) {
			try {
				// The returned clause may be null, and in that case no control is added.
				Clausule newClausule = currentP.Contract.AddNewClausule();
				
				// The button's visibility is recomputed after adding, so it hides once the count
				// reaches MaxClausules.
				if (currentP.Contract.NumberOfClausules >= currentP.Contract.MaxClausules)
					btnNewClausule.Visibility = Visibility.Collapsed;
				else
					btnNewClausule.Visibility = Visibility.Visible;

				if (newClausule != null) {
					userClausule newUcClausule = new userClausule();
					
					newUcClausule.clausule = newClausule;
					
					// The new control is added to the same stack that save walks, so the new
					// clause is saved with the others.
					clausulesStack.Children.Add(newUcClausule);
					newUcClausule.Visibility = Visibility.Visible;
					newUcClausule.load();
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
				mainFrm.createErrorLog(ex);
			}
		}

		private void btnNewBonus_Click(object sender, RoutedEventArgs e) {
		}
	}
}
