using System.CodeDom.Compiler;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;
using System.Windows.Markup;
using System.Runtime.Versioning;
using System.Xaml;
namespace FMRTE_GUI.windows
{
	internal class wnd_editKit : Window, IComponentConnector
	{
		public Kit kit;

		internal Image paper_top_left;

		internal Image paper_top_right;

		internal Image paper_top_middle;

		internal Image paper_middle_left;

		internal Image paper_middle_middle;

		internal Image papper_middle_right;

		internal Image paper_bottom_left;

		internal Image paper_bottom_middle;

		internal Image papper_bottom_right;

		internal ListBox listBoxProp;

		internal Button btnSave;

		internal Button btnCancel;

		internal Label lblTitle;

		internal userControlKitItem previewKit;

		internal Grid grid1;

		internal Button btnBackground;

		internal Label lblBackground;

		internal Button btnForeground;

		internal Label lblForeground;

		internal Button btnTrim;

		internal Label lblTrim;

		internal Label lblKitStyle;

		internal Label lblCurrentStyle;

		internal Button btnPrevStyle;

		internal Button btnNextStyle;

		private bool _contentLoaded;

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			base.DragMove();
		}

		public void setKit(Kit kit)
		{
			this.kit = kit;
			this.btnBackground.Background = new SolidColorBrush(kit.Background);
			this.btnForeground.Background = new SolidColorBrush(kit.Foreground);
			this.btnTrim.Background = new SolidColorBrush(kit.Trim);
			this.previewKit.loadKit(kit);
			this.lblCurrentStyle.Content = kit.Type;
		}

		private void btnNextStyle_Click(object sender, RoutedEventArgs e)
		{
			if (kit.Type < 33)
			{
				kit.Type++;
				previewKit.loadKit(kit);
				btnPrevStyle.IsEnabled = true;
				lblCurrentStyle.Content = kit.Type;
			}
			if (kit.Type == 33)
			{
				btnNextStyle.IsEnabled = false;
			}
		}

		private void btnPrevStyle_Click(object sender, RoutedEventArgs e)
		{
			if (kit.Type > 1)
			{
				kit.Type--;
				previewKit.loadKit(kit);
				btnNextStyle.IsEnabled = true;
				lblCurrentStyle.Content = kit.Type;
			}
			if (kit.Type == 1)
			{
				btnPrevStyle.IsEnabled = false;
			}
		}

		private void btnBackground_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
			colorDialog.Color = System.Drawing.Color.FromArgb(this.kit.Background.R, this.kit.Background.G, this.kit.Background.B);
			colorDialog.ShowDialog();
			this.kit.Background = System.Windows.Media.Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
			this.btnBackground.Background = new SolidColorBrush(this.kit.Background);
			this.previewKit.loadKit(this.kit);
		}

		private void btnForeground_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
			colorDialog.Color = System.Drawing.Color.FromArgb(this.kit.Foreground.R, this.kit.Foreground.G, this.kit.Foreground.B);
			colorDialog.ShowDialog();
			this.kit.Foreground = System.Windows.Media.Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
			this.btnForeground.Background = new SolidColorBrush(this.kit.Foreground);
			this.previewKit.loadKit(this.kit);
		}

		private void btnTrim_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
			colorDialog.Color = System.Drawing.Color.FromArgb(this.kit.Trim.R, this.kit.Trim.G, this.kit.Trim.B);
			colorDialog.ShowDialog();
			this.kit.Trim = System.Windows.Media.Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
			this.btnTrim.Background = new SolidColorBrush(this.kit.Trim);
			this.previewKit.loadKit(this.kit);
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
		}

		private void lblTitle_Loaded(object sender, RoutedEventArgs e)
		{
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			this.previewKit.imgEffect.Source = null;
			this.previewKit.imgKit.Source = null;
			this.previewKit.imgKit = null;
			this.previewKit.imgEffect = null;
			this.previewKit = null;
			this.btnBackground.Background = null;
			this.btnBackground = null;
			this.btnForeground.Background = null;
			this.btnForeground = null;
			this.btnTrim.Background = null;
			this.btnTrim = null;
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri(gj.cig(-748126057), UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				((wnd_editKit)target).Unloaded += new RoutedEventHandler(this.Window_Unloaded);
				return;
			case 2:
				this.paper_top_left = (Image)target;
				return;
			case 3:
				this.paper_top_right = (Image)target;
				return;
			case 4:
				this.paper_top_middle = (Image)target;
				return;
			case 5:
				this.paper_middle_left = (Image)target;
				return;
			case 6:
				this.paper_middle_middle = (Image)target;
				return;
			case 7:
				this.papper_middle_right = (Image)target;
				return;
			case 8:
				this.paper_bottom_left = (Image)target;
				return;
			case 9:
				this.paper_bottom_middle = (Image)target;
				return;
			case 10:
				this.papper_bottom_right = (Image)target;
				return;
			case 11:
				this.listBoxProp = (ListBox)target;
				return;
			case 12:
				this.btnSave = (Button)target;
				this.btnSave.Click += new RoutedEventHandler(this.btnSave_Click);
				return;
			case 13:
				this.btnCancel = (Button)target;
				this.btnCancel.Click += new RoutedEventHandler(this.btnCancel_Click);
				return;
			case 14:
				this.lblTitle = (Label)target;
				this.lblTitle.Loaded += new RoutedEventHandler(this.lblTitle_Loaded);
				return;
			case 15:
				this.previewKit = (userControlKitItem)target;
				return;
			case 16:
				this.grid1 = (Grid)target;
				return;
			case 17:
				this.btnBackground = (Button)target;
				this.btnBackground.Click += new RoutedEventHandler(this.btnBackground_Click);
				return;
			case 18:
				this.lblBackground = (Label)target;
				return;
			case 19:
				this.btnForeground = (Button)target;
				this.btnForeground.Click += new RoutedEventHandler(this.btnForeground_Click);
				return;
			case 20:
				this.lblForeground = (Label)target;
				return;
			case 21:
				this.btnTrim = (Button)target;
				this.btnTrim.Click += new RoutedEventHandler(this.btnTrim_Click);
				return;
			case 22:
				this.lblTrim = (Label)target;
				return;
			case 23:
				this.lblKitStyle = (Label)target;
				return;
			case 24:
				this.lblCurrentStyle = (Label)target;
				return;
			case 25:
				this.btnPrevStyle = (Button)target;
				this.btnPrevStyle.Click += new RoutedEventHandler(this.btnPrevStyle_Click);
				return;
			case 26:
				this.btnNextStyle = (Button)target;
				this.btnNextStyle.Click += new RoutedEventHandler(this.btnNextStyle_Click);
				return;
			}
			this._contentLoaded = true;
		}
	}
}
