using System.Windows;

namespace Views
{
	/// <inheritdoc />
	///  <summary>
	///  Логика взаимодействия для FirstPage3.xaml
	///  </summary>
	public partial class FirstPage3
	{
		/// <summary>
		/// Loads the markup from FirstPage3.xaml; the control has no layout until this runs.
		/// </summary>
		public FirstPage3()
		{
			InitializeComponent();
		}
	}
}
