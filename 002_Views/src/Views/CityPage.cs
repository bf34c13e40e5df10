using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Norvatec.Windows.Enums;
using Fmrte.Mvvm.ViewModels.Search;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using Norvatec.Windows.Wpf.Windows;
namespace Views
{
	internal class CityPage : AttributeEditor2, IPageHost, Norvatec.Windows.Wpf.Pages.Interfaces.ISavablePage, System.Windows.Markup.IComponentConnector
	{
		private FMRTE_Framework.GameObjects.LocalRegion _selectedRegion;
		
		private MainWindow mainWindow;
		
		private Address _oldPosition = new Address(0); 

		internal System.Windows.Controls.GroupBox grpLoan;

		internal System.Windows.Controls.TextBlock lblLoanTitle;

		internal System.Windows.Controls.TextBox txtAltitude;

		internal System.Windows.Controls.TextBox txtLongitude;

		internal System.Windows.Controls.TextBox txtLatitude;

		internal System.Windows.Controls.TextBox txtPopulation;

		internal System.Windows.Controls.ComboBox cmbNation;

		internal System.Windows.Controls.TextBox txtDescription;

		internal System.Windows.Controls.Button clkLbl_Language;

		internal System.Windows.Controls.Button btnSearch;

		internal System.Windows.Controls.TextBox txtName;

		private bool _contentLoaded;

		public CityPage() { InitializeComponent(); mainWindow = MainWindow.GetInstance(); }
		
		public void LoadPage(FMRTE_Framework.GameObjects.BaseObject container, params object[] obj)
		{
			_selectedRegion = container as FMRTE_Framework.GameObjects.LocalRegion;
			SetupRegionCb();
			
			try
			{
				_oldPosition = new Address(0);
				
				var txt_prov = _selectedRegion.ID.ToString(); 
				
				if (txt_prov == null)
				{
					txt_prov = ""; 
				}
				
				txtDescription.Text = txt_prov;

				txtName.Text = _selectedRegion.Name; 
				
				if (_selectedRegion.Language != null)
				{
					clkLbl_Language.Content = _selectedRegion.Language.Name;
					clkLbl_Language.Tag = _selectedRegion.Language;
				}
				
				txtPopulation.DataContext = _selectedRegion;
				
				txtPopulation.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Population") { UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
				
				var val = _selectedRegion.Nation;
				if (val != null)
				{
					cmbNation.SelectedValue = val.ID;
				}
				else
				{
					cmbNation.SelectedValue = null; 
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		public string SavePageChanges()
		{
			if (_selectedRegion != null)
			{
				PageNavigator.p(0, this);
				
				if (cmbNation.SelectedItem != null)
				{
					_selectedRegion.Nation = cmbNation.SelectedItem as Nation; 
				}
				
				if (_oldPosition != new Address(0))
				{
					_selectedRegion.Language = new Language(_oldPosition.Value); 
				}
			}
			
			return "";
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/ForgeOfEmpires;V24.4.0.27;component/overrides/localregion/localregionview.xaml", System.UriKind.Relative);

			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.grpLoan = ((System.Windows.Controls.GroupBox)(target));
				return;
			case 2:
				this.lblLoanTitle = ((System.Windows.Controls.TextBlock)(target));
				return;
			case 3:
				this.txtAltitude = ((System.Windows.Controls.TextBox)(target));
				return;
			case 4:
				this.txtLongitude = ((System.Windows.Controls.TextBox)(target));
				return;
			case 5:
				this.txtLatitude = ((System.Windows.Controls.TextBox)(target));
				return;
			case 6:
				this.txtPopulation = ((System.Windows.Controls.TextBox)(target));
				return;
			case 7:
				this.cmbNation = ((System.Windows.Controls.ComboBox)(target));
				return;
			case 8:
				this.txtDescription = ((System.Windows.Controls.TextBox)(target));
				return;
			case 9:
			this.clkLbl_Language = ((System.Windows.Controls.Button)(target));
			this.clkLbl_Language.Click += new System.Windows.RoutedEventHandler(this.OnLanguageClick);
			return;
			case 10:
			this.btnSearch = ((System.Windows.Controls.Button)(target));
			this.btnSearch.Click += new System.Windows.RoutedEventHandler(this.btnSearch_Click);
			return;
			case 11:
				this.txtName = ((System.Windows.Controls.TextBox)(target));
				return;
			}
			this._contentLoaded = true;
		}
		
		private void SetupRegionCb()
		{
			cmbNation.ItemsSource = null;
			cmbNation.Items.Clear(); 
			
			var currentContext = _selectedRegion.GameContext; 
			var nations = currentContext.Nations;
			
			cmbNation.ItemsSource = nations.OrderBy(p => p.Name).ToList(); 
			cmbNation.SelectedValuePath = "ID";
			cmbNation.DisplayMemberPath = "Name";
		}
		
		private async void btnSearch_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SearchItemsViewModel viewModel = new SearchItemsViewModel(_selectedRegion?.GameContext, SearchItemType.Language);
			
			viewModel.SetLabelSelectors(string.Concat("Name", "Ref"));
			viewModel.SetSubLabelSelectors(string.Concat("Name", "Ref"));

			DispatcherAccessor.Current.ShowSearchItems(viewModel, new Action<SearchItemResultViewModel>(OnLanguageSelected), null);
		}
		
		private void OnLanguageClick(object sender, System.Windows.RoutedEventArgs e)
		{
			if (clkLbl_Language.Tag != null)
			{
				mainWindow.ShowObjectDetails(clkLbl_Language.Tag as BaseObject, true);
			}
		}
		
		private void OnLanguageSelected(Fmrte.Mvvm.ViewModels.Search.SearchItemResultViewModel vm)
		{
			if (vm != null)
			{
				_oldPosition = vm.Address;
				
				Language language = vm.Item as Language;
				
				clkLbl_Language.Content = language.Name;
				clkLbl_Language.Tag = language;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		internal System.Delegate CreateDelegate(System.Type delegateType, string handler)
		{
			return System.Delegate.CreateDelegate(delegateType, this, handler);
		}
	}
}
