/*
 * Code-behind for the empty popup page in the XAML. The page is internal and sealed, and its
 * Unloaded event is wired to a handler that performs no action.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Management;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace Dialogs
{
	internal sealed partial class ToolbarPage : Page
	{
		private void RootPage_Unloaded(object sender, RoutedEventArgs e)
		{
		}
	}
}
