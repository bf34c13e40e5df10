using System.Windows.Controls;

namespace Views
{
	/// <inheritdoc cref="UserControl" />
	/// <summary>
	/// Логика взаимодействия для FourthPage3.xaml
	/// </summary>
	public partial class FourthPage3
	{
		/// <summary>
		/// Builds the visual tree from FourthPage3.xaml before the control is used.
		/// </summary>
		public FourthPage3()
		{
			InitializeComponent();
		}
	}
}
