/*
 * A WPF popup for editing action presets that ActionManager holds and saves as XML files.
 * Initialize fills every control from ActionManager, and selecting the first preset loads it into
 * kvPreset, after which setAction copies its name, category and flag into the preset fields.
 * Picking an entry in listActions loads that action into fmCurrentAction and the action fields.
 * Save Action edits the preset object in place, and Save writes the preset out and calls
 * Initialize again.
 */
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

		/// <summary>
		/// The preset being edited. Its Value is null until a preset is selected or created, which
		/// the handlers check, and an empty Key marks a new preset that has no file yet.
		/// </summary>
		KeyValuePair<string, ActionManagerExporter> kvPreset;
		/// <summary>
		/// The action the action fields edit; once picked from listActions it is the listed object
		/// itself, so changes to it alter the preset's list directly.
		/// </summary>
		FMRTE_Framework.ActionsCenter.FMAction fmCurrentAction;
		/// <summary>
		/// Set once an action is started or picked; btnSaveAction_Click does nothing while it is
		/// false.
		/// </summary>
		private bool visible;

		public wndActionsManager() {
			fmCurrentAction = new FMRTE_Framework.ActionsCenter.FMAction();
			visible=false;
			InitializeComponent();
			// The checkbox stays hidden but still carries LoadOnStartup: Initialize reads the
			// setting into it and btnSearch_Click writes it back.
			cbSysMenuOpen.Visibility=Visibility.Collapsed;
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			// Lets the borderless popup be dragged by pressing anywhere on it.
			this.DragMove();
		}

		
		/// <summary>
		/// Called when the window is set up, after a save and after loading a file, so it rebuilds
		/// every list rather than adding to it.
		/// </summary>
		public void Initialize() {
			cbSysMenuOpen.IsChecked=FMRTE_Framework.ActionsCenter.ActionManager.LoadOnStartup;
			fmCurrentAction = new FMRTE_Framework.ActionsCenter.FMAction();

			txtPresetName.Text=FMRTE_Framework.ActionsCenter.ActionManager.SearchAction("Default");

			// action
			txtActionName.Text="";
			txtActionKey.Text="";
			cmbActionCategory.Items.Clear();
			foreach (DestinationType destination in Enum.GetValues(typeof(DestinationType)))
				cmbActionCategory.Items.Add(destination);

			// preset
			listCommands.ItemsSource=null;
			// Clearing ItemsSource first makes the list re-read the collection even when
			// ActionManager returns the same instance.
			listCommands.ItemsSource=FMRTE_Framework.ActionsCenter.ActionManager.Actions;
			// Items are key/value pairs: the key is the selected value and the value is the text
			// shown.
			listCommands.SelectedValuePath="Key";
			listCommands.DisplayMemberPath="Value";
			
			cmbPresetCategory.ItemsSource=null;
			cmbPresetCategory.ItemsSource=FMRTE_Framework.ActionsCenter.ActionManager.GetAllActionCategories();

			// Selecting index 0 raises listCommands_SelectionChanged, which loads the first preset
			// into kvPreset and the fields.
			listCommands.SelectedIndex = 0;
		}

		private void setAction() {
			if(kvPreset.Value!=null) {
				txtPresetName.Text=kvPreset.Value.Command;
				cmbPresetCategory.SelectedItem=kvPreset.Value.Category;
				cbUseExcludeExtensions.IsChecked=kvPreset.Value.Registered;
				listActions.ItemsSource=null;
				listActions.ItemsSource=kvPreset.Value.Actions.Actions;
			}
		}

		private void cmbObjectType_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			refreshActionValue();
		}

		/// <summary>
		/// The new action belongs to no preset until Save Action adds it.
		/// </summary>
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
			// The empty key makes btnSave_Click create a new file instead of rewriting an existing
			// one.
			kvPreset=new KeyValuePair<string, ActionManagerExporter>("",new ActionManagerExporter());
			listActions.ItemsSource=null;
			listActions.ItemsSource=kvPreset.Value.Actions.Actions;
			fmCurrentAction = new FMRTE_Framework.ActionsCenter.FMAction();
			txtPresetName.Text=FMRTE_Framework.ActionsCenter.ActionManager.SearchAction("Default");
			cbUseExcludeExtensions.IsChecked=false;
			if(cmbPresetCategory.Items.Count>0) {
				cmbPresetCategory.SelectedIndex=0;
			}
		}

		private void btnSearch_Click(object sender,RoutedEventArgs e) {
			FMRTE_Framework.ActionsCenter.ActionManager.LoadOnStartup = cbSysMenuOpen.IsChecked.Value;
			// Setting DialogResult closes the popup as accepted.
			DialogResult=true;
		}

		/// <summary>
		/// Lists the attributes the chosen kind of object has, for the action to change.
		/// </summary>
		private void refreshActionValue() {
			if(cmbActionCategory.SelectedItem is DestinationType) {
				// A throwaway FMAction is built only to map the chosen destination to a type; a
				// null type clears the attribute list.
				Type type = new FMRTE_Framework.ActionsCenter.FMAction { Destination = (DestinationType)cmbActionCategory.SelectedItem }.getTypeOfDestination();
				cmbActionValue.ItemsSource = type == null ? null : FMRTE_Framework.Converters.Common.GetClassProps(type);
			}
		}

		private void listCommands_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			if(listCommands.SelectedItem is KeyValuePair<string, ActionManagerExporter>) {
				kvPreset=(KeyValuePair<string, ActionManagerExporter>)listCommands.SelectedItem;
				setAction();
			}
		}

		private void listActions_SelectionChanged(object sender,SelectionChangedEventArgs e) {
			if(listActions.SelectedItem is FMRTE_Framework.ActionsCenter.FMAction) {
				fmCurrentAction=(FMRTE_Framework.ActionsCenter.FMAction)listActions.SelectedItem;
				cmbActionCategory.SelectedItem=fmCurrentAction.Destination;
				cmbActionValue.SelectedItem=fmCurrentAction.Attribute;
				txtActionKey.Text=fmCurrentAction.Value;
				visible=true;
			}
		}

		private void txtObjectValue_TextChanged(object sender,TextChangedEventArgs e) {
			// The value is copied on every keystroke, so a listed action changes before Save
			// Action is pressed.
			if(fmCurrentAction!=null) fmCurrentAction.Value=txtActionKey.Text;
		}

		/// <summary>
		/// Puts the action in the fields into the preset shown, once.
		/// </summary>
		private void btnSaveAction_Click(object sender,RoutedEventArgs e) {
			if(!visible||kvPreset.Value==null||!(cmbActionCategory.SelectedItem is DestinationType)||cmbActionValue.SelectedItem==null)
				return;
			fmCurrentAction.Destination=(DestinationType)cmbActionCategory.SelectedItem;
			fmCurrentAction.Attribute=cmbActionValue.SelectedItem.ToString();
			fmCurrentAction.Value=txtActionKey.Text;
			// An action already in the list is left where it is, so re-saving an edited action
			// does not add it twice.
			if(!kvPreset.Value.Actions.Actions.Contains(fmCurrentAction))
				kvPreset.Value.Actions.addAction(fmCurrentAction);
			listActions.ItemsSource=null;
			listActions.ItemsSource=kvPreset.Value.Actions.Actions;
		}

		private void btnDeleteAction_Click(object sender,RoutedEventArgs e) {
			if(kvPreset.Value!=null&&listActions.SelectedItem is FMRTE_Framework.ActionsCenter.FMAction) {
				kvPreset.Value.Actions.remAction((FMRTE_Framework.ActionsCenter.FMAction)listActions.SelectedItem);
				listActions.ItemsSource=null;
				listActions.ItemsSource=kvPreset.Value.Actions.Actions;
			}
		}

		/// <summary>
		/// Writes the preset shown: a loaded one to its own file, a new one as a new file of the
		/// presets folder.
		/// </summary>
		private void btnSave_Click(object sender,RoutedEventArgs e) {
			if(kvPreset.Value==null||txtPresetName.Text.Trim().Equals(""))
				return;
			kvPreset.Value.Command=txtPresetName.Text.Trim();
			kvPreset.Value.Category=cmbPresetCategory.SelectedItem as string ?? "";
			kvPreset.Value.Registered=cbUseExcludeExtensions.IsChecked==true;
			// For example, a new preset named Goal is written to ActionsCenter\Goal.xml under the
			// application folder; a loaded preset is saved by its command name.
			if(kvPreset.Key.Equals(""))
				FMRTE_Framework.ActionsCenter.ActionManager.createAndSaveNewAction(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"ActionsCenter",kvPreset.Value.Command+".xml"),kvPreset.Value);
			else
				FMRTE_Framework.ActionsCenter.ActionManager.saveActionXMLFile(kvPreset.Value.Command);
			// Re-running Initialize reloads the presets and selects the first one again.
			Initialize();
		}

		private void btnLoadXML_Click(object sender,RoutedEventArgs e) {
			Microsoft.Win32.OpenFileDialog dlg=new Microsoft.Win32.OpenFileDialog { DefaultExt=".xml",Filter="XML|*.xml" };
			// The lists are rebuilt only if the dialog is confirmed and deserializeFile returns
			// true.
			if(dlg.ShowDialog()==true&&FMRTE_Framework.ActionsCenter.ActionManager.deserializeFile(dlg.FileName))
				Initialize();
		}

		private void btnNewCategory_Click(object sender,RoutedEventArgs e) {
			// if txtPresetCategory.Text is not empty and the category doesnt already exists
			if(!(FMRTE_Framework.ActionsCenter.ActionManager.GetAllActionCategories().Contains(txtPresetCategory.Text.ToUpper())||txtPresetCategory.Text.Equals(""))) {
				FMRTE_Framework.ActionsCenter.ActionManager.StoreActionCategory(txtPresetCategory.Text);
				cmbPresetCategory.ItemsSource=null;
				cmbPresetCategory.ItemsSource=FMRTE_Framework.ActionsCenter.ActionManager.GetAllActionCategories();
				txtPresetCategory.Text="";
			}
		}


	}
}
