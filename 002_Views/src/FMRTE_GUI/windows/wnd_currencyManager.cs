using FMRTE_Framework.Settings;
using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Runtime.Versioning;
using System.Xaml;
using GarsaNia.Managers;
namespace FMRTE_GUI.windows
{
	internal class wnd_currencyManager : Window, IComponentConnector
	{
		private Currency currentC;

		internal Image paper_top_left;

		internal Image paper_top_right;

		internal Image paper_top_middle;

		internal Image paper_middle_left;

		internal Image paper_middle_middle;

		internal Image papper_middle_right;

		internal Image paper_bottom_left;

		internal Image paper_bottom_middle;

		internal Image papper_bottom_right;

		internal Button btnOk;

		internal Label lblTitle;

		internal ComboBox cmbCurrency;

		internal Label lblCurrency;

		internal Label lblCurrency_Copy;

		internal Label lblCurrency_Copy1;

		internal TextBox txtName;

		internal TextBox txtSymbol;

		internal TextBox txtValue;

		internal Button btnNew;

		internal Button btnNew_Copy;

		internal Button btnNew_Copy1;

		private bool _contentLoaded;

		public wnd_currencyManager()
		{
			InitializeComponent();
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			base.DragMove();
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
		}

		public void load()
		{
			try
			{
				this.fillCurrencyCombo();
			}
			catch (Exception ex)
			{
				mainFrm.createErrorLog(ex);
			}
		}

		private void fillCurrencyCombo()
		{
			this.cmbCurrency.Items.Clear();
			foreach (Currency currency in FMRTESettings.Config.Currencies)
			{
				this.cmbCurrency.Items.Add(currency);
			}
			if (FMRTESettings.Config.Currency != null)
			{
				this.cmbCurrency.SelectedItem = FMRTESettings.Config.Currency;
			}
		}

		private void btnNew_Click(object sender, RoutedEventArgs e)
		{
			this.currentC = new Currency();
			this.txtName.Text = string.Empty;
			this.txtSymbol.Text = string.Empty;
			this.txtValue.Text = gj.cig(-748126206);
		}

		private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (this.cmbCurrency.Items.Count == 1 || FMRTESettings.Config.Currencies.Count == 1)
				{
					MessageBox.Show(gj.cig(-748126153), gj.cig(-748033575), MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				else
				{
					if (this.cmbCurrency.SelectedItem != null)
					{
						FMRTESettings.Config.Currencies.Remove((Currency)this.cmbCurrency.SelectedItem);
						if (FMRTESettings.Config.Currency == null)
						{
							FMRTESettings.Config.Currency = FMRTESettings.Config.Currencies[0];
						}
						FMRTESettings.Config.Save();
					}
					this.fillCurrencyCombo();
					this.cmbCurrency.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
				{
					MessageBox.Show(gj.cig(-748055408), gj.cig(-748055317), MessageBoxButton.OK, MessageBoxImage.Hand);
					return null;
				}, null);
				mainFrm.createErrorLog(ex);
			}
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.currentC.Name = this.txtName.Text;
				this.currentC.Symbol = this.txtSymbol.Text;
				double value;
				this.txtValue.Text = this.txtValue.Text.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
				if (double.TryParse(this.txtValue.Text, out value))
				{
					this.currentC.Value = value;
				}
				else
				{
					this.currentC.Value = 1.0;
				}
				Currency currency = FMRTESettings.Config.Currencies.Find((Currency p) => p.Name == this.txtName.Text);
				if (currency == null)
				{
					FMRTESettings.Config.Currencies.Add(this.currentC);
				}
				else
				{
					currency.Value = this.currentC.Value;
					currency.Symbol = this.currentC.Symbol;
				}
				FMRTESettings.Config.Save();
				this.fillCurrencyCombo();
			}
			catch (Exception ex)
			{
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
				{
					MessageBox.Show(gj.cig(-748055408), gj.cig(-748055317), MessageBoxButton.OK, MessageBoxImage.Hand);
					return null;
				}, null);
				mainFrm.createErrorLog(ex);
			}
		}

		private void cmbCurrency_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this.cmbCurrency.SelectedItem != null)
			{
				this.currentC = (Currency)this.cmbCurrency.SelectedItem;
				this.showCurrency();
			}
		}

		private void showCurrency()
		{
			this.txtName.Text = this.currentC.Name;
			this.txtSymbol.Text = this.currentC.Symbol;
			this.txtValue.Text = string.Concat(this.currentC.Value);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri(gj.cig(-748126113), UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.paper_top_left = (Image)target;
				return;
			case 2:
				this.paper_top_right = (Image)target;
				return;
			case 3:
				this.paper_top_middle = (Image)target;
				return;
			case 4:
				this.paper_middle_left = (Image)target;
				return;
			case 5:
				this.paper_middle_middle = (Image)target;
				return;
			case 6:
				this.papper_middle_right = (Image)target;
				return;
			case 7:
				this.paper_bottom_left = (Image)target;
				return;
			case 8:
				this.paper_bottom_middle = (Image)target;
				return;
			case 9:
				this.papper_bottom_right = (Image)target;
				return;
			case 10:
				this.btnOk = (Button)target;
				this.btnOk.Click += new RoutedEventHandler(this.btnOk_Click);
				return;
			case 11:
				this.lblTitle = (Label)target;
				return;
			case 12:
				this.cmbCurrency = (ComboBox)target;
				this.cmbCurrency.SelectionChanged += new SelectionChangedEventHandler(this.cmbCurrency_SelectionChanged);
				return;
			case 13:
				this.lblCurrency = (Label)target;
				return;
			case 14:
				this.lblCurrency_Copy = (Label)target;
				return;
			case 15:
				this.lblCurrency_Copy1 = (Label)target;
				return;
			case 16:
				this.txtName = (TextBox)target;
				return;
			case 17:
				this.txtSymbol = (TextBox)target;
				return;
			case 18:
				this.txtValue = (TextBox)target;
				return;
			case 19:
				this.btnNew = (Button)target;
				this.btnNew.Click += new RoutedEventHandler(this.btnNew_Click);
				return;
			case 20:
				this.btnNew_Copy = (Button)target;
				this.btnNew_Copy.Click += new RoutedEventHandler(this.btnRemove_Click);
				return;
			case 21:
				this.btnNew_Copy1 = (Button)target;
				this.btnNew_Copy1.Click += new RoutedEventHandler(this.btnSave_Click);
				return;
			}
			this._contentLoaded = true;
		}
	}
}
