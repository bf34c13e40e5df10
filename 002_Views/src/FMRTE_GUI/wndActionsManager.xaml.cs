using FMRTE_Framework.ActionsCenter.XML;
using FMRTE_Framework.ActionsCenter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FMRTE_GUI {
	/// <summary>
	/// Interaction logic for wndActionsManager.xaml
	/// </summary>
	internal sealed partial class wndActionsManager : PopupWindow {

		KeyValuePair<string, ActionManagerExporter> kvPreset;
		FMRTE_Framework.ActionsCenter.FMAction fmCurrentAction;
		private bool visible;

		public wndActionsManager() {
			fmCurrentAction = FMRTE_Framework.ActionsCenter.ActionManager.CurrentAction;
			visible=false;
			InitializeComponent();
			cbSysMenuOpen.Visibility=Visibility.Collapsed;
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			// DragMove only works while the left button is down, so it has to run from this
			// handler; it lets the window be dragged from any spot.
			this.DragMove();
		}

		
		public void Initialize() {
			cbSysMenuOpen.IsChecked=FMRTE_Framework.ActionsCenter.ActionManager.LoadOnStartup;
			fmCurrentAction = FMRTE_Framework.ActionsCenter.ActionManager.CurrentAction;

			txtPresetName.Text=FMRTE_Framework.ActionsCenter.ActionManager.SearchAction("Default");

			// action
			txtActionName.Text="";
			txtActionKey.Text="";
			// Initialize also runs from btnNewPreset_Click, so clearing first keeps the types from
			// being listed twice.
			cmbActionCategory.Items.Clear();
			cmbActionCategory.Items.Add(DestinationType.None);
			cmbActionCategory.Items.Add(DestinationType.Tab);
			cmbActionCategory.Items.Add(DestinationType.Body);
			cmbActionCategory.Items.Add(DestinationType.Semibolt);
			cmbActionCategory.Items.Add(DestinationType.Hole);
			cmbActionCategory.Items.Add(DestinationType.Fillet);
			cmbActionCategory.Items.Add(DestinationType.Maximized);
			cmbActionCategory.Items.Add(DestinationType.Pressure);
			cmbActionCategory.Items.Add(DestinationType.Remesh);
			cmbActionCategory.Items.Add(DestinationType.SlideSurface);
			cmbActionCategory.Items.Add(DestinationType.StanceHeight);

			// preset
			listCommands.ItemsSource=DefettoSearchState.SearchStates;
			listCommands.ItemsSource=FMRTE_Framework.ActionsCenter.ActionManager.AllPresets;
			listCommands.SelectedValuePath="Key";
			listCommands.DisplayMemberPath="Value";
			
			// Assigning a different source first makes the next assignment a real change, so the
			// list rebuilds even when the same collection instance comes back.
			cmbPresetCategory.ItemsSource=DefettoSearchState.SearchStates;
			cmbPresetCategory.ItemsSource=FMRTE_Framework.ActionsCenter.ActionManager.GetAllActionCategories();

			// This raises listCommands_SelectionChanged for the first preset.
			listCommands.SelectedIndex = 0;
		}

		private void setAction() {
			// kvPreset is a struct whose Value stays null until a preset is assigned, and the
			// fields are then left as they are.
			if(kvPreset.Value!=null) {
				txtPresetName.Text=kvPreset.Value.Name;
				cmbPresetCategory.SelectedItem=kvPreset.Value.Destination;
				cbUseExcludeExtensions.IsChecked=kvPreset.Value.IsWhiteList;
				// As in Initialize, the interim source forces a rebind if this preset's Actions
				// collection was already shown.
				listActions.ItemsSource=DefettoSearchState.SearchStates;
				listActions.ItemsSource=kvPreset.Value.Actions.Values;
			}
		}

		private void cmbObjectType_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			refreshActionValue();
		}

		private void btnNewAction_Click(object sender,RoutedEventArgs e) {
			fmCurrentAction = new FMRTE_Framework.ActionsCenter.FMAction();
			txtActionName.Text="DefettoSave";
			txtActionKey.Text="";
			cmbActionCategory.SelectedIndex=0;
			cmbActionValue.SelectedIndex=0;
			visible=true;
		}

		private void btnNewPreset_Click(object sender,RoutedEventArgs e) {
			Initialize();
			kvPreset=new KeyValuePair<string, ActionManagerExporter>("",new ActionManagerExporter());
			listActions.ItemsSource=DefettoSearchState.SearchStates;
			listActions.ItemsSource=kvPreset.Value.Actions.Values;
			fmCurrentAction = FMRTE_Framework.ActionsCenter.ActionManager.CurrentAction;
			txtPresetName.Text=FMRTE_Framework.ActionsCenter.ActionManager.SearchAction("Default");
			cbUseExcludeExtensions.IsChecked=false;
			if(cmbPresetCategory.Items.Count>0) {
				cmbPresetCategory.SelectedIndex=0;
			}
		}

		private void btnSearch_Click(object sender,RoutedEventArgs e) {
			// The checkbox is collapsed but still holds the value from Initialize. Setting
			// DialogResult closes a window opened with ShowDialog.
			FMRTE_Framework.ActionsCenter.ActionManager.LoadOnStartup = cbSysMenuOpen.IsChecked.Value;
			DialogResult=true;
		}

		private void btnNewCategory_Click(object sender,RoutedEventArgs e) {
			// if txtPresetCategory.Text is not empty and the category doesnt already exists
			if(!(FMRTE_Framework.ActionsCenter.ActionManager.GetAllActionCategories().Contains(txtPresetCategory.Text.ToUpper())||txtPresetCategory.Text.Equals(""))) {
				FMRTE_Framework.ActionsCenter.ActionManager.StoreActionCategory(txtPresetCategory.Text);
				cmbPresetCategory.ItemsSource=DefettoSearchState.SearchStates;
				cmbPresetCategory.ItemsSource=FMRTE_Framework.ActionsCenter.ActionManager.GetAllActionCategories();
				txtPresetCategory.Text="";
			}
		}


	}
}
