using System.Windows;

namespace Mini_FMRTE 
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>

	public partial class App : Application
	{
	}
}
